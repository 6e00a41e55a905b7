/*
 * Implements charm as a turn-based condition that undead or berserk characters resist. The
 * resistance test runs both when the condition is applied and on every update, so berserk gained
 * later cancels an existing charm. Otherwise all turn handling is left to ConditionParamTurn.
 */
using System;
using System.Windows.Forms;

namespace RpgParameters
{
public class ConditionParamCharm: ConditionParamTurn
{
	public static readonly string CDetails = "敵を攻撃することができなくなる。\n数ターンで回復する。";

	public ConditionParamCharm() {}

	// properties ==================================
	public override ConditionParameter.ConditionKinds ConditionKind { get { return ConditionParameter.ConditionKinds.Charm; } }
	public override string ConditionName{ get { return "魅了"; } }

	// methods ======================================
	
	public override bool SetCondition(CharStatus cs, int n, Random rnd, RpgLogger log=null)
	{
		// Resistance is tested before the base applies any turns, so a resistant target returns
		// false with its state left untouched.
		if (IsResistCharm(cs)) { return false; }
		return base.SetCondition(cs, n, rnd, log);
	}
	public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log=null)
	{
		// Rechecked on each update so a character who becomes berserk or undead while charmed is
		// freed at once: the condition is reset and false returned instead of running the base
		// countdown.
		if (IsResistCharm(cs))
		{
			ResetCondition(cs);
			return false;
		}
		return base.UpdateCondition(cs, rnd, log);
	}
	public override Object Clone() 
	{
		ConditionParamCharm o=new ConditionParamCharm();
		o.is_available = this.is_available;
		o.past_turn = this.past_turn;
		return o;
	}

	// static methods ================================
	public static ConditionParamCharm GetCondition(CharStatus cs)
	{
		return (ConditionParamCharm)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Charm);
	}
	public static bool SetCharm(CharStatus cs, int nTurn)
	{
		ConditionParamCharm con=GetCondition(cs);
		return con.SetCondition(cs, nTurn, null, null);
	}
	public static bool IsResistCharm(CharStatus cs)
	{
		if (ConditionParamUndead.IsUndead(cs)) { return true; }
		// Any positive berserk level grants immunity; GetBerserk already yields 0 when berserk is
		// not enabled.
		if (ConditionParamBerserk.GetBerserk(cs) > 0) { return true; }
		return false;
	}
}
}
