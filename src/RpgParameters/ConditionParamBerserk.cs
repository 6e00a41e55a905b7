/*
 * Tracks berserk as a turn value plus a level. Applying it again only ever raises either value,
 * and a reset sets both to 0. The static helpers look up the character's own instance by condition
 * kind. GetBerserk reports its level, or 0 while the condition is not enabled, so any positive
 * result means the character is berserk.
 */
using System;
using System.Windows.Forms;

namespace RpgParameters
{
public class ConditionParamBerserk: ConditionParamTurn
{
	public static readonly string CDetails = "狂暴化することで一時的に一部のステータスが強化される。\n" +
			"また行動の妨害を受けない。精神支配を受けない。麻痺しない。寝ない。\n数ターンで終了。";
	protected int cond_level=1;

	public ConditionParamBerserk() {}

	// properties ==================================
	public override ConditionParameter.ConditionKinds ConditionKind { get { return ConditionParameter.ConditionKinds.Berserk; } }
	public override string ConditionName{ get { return "狂暴化"; } }

	public int BerserkLevel
	{ 
		get { return cond_level; } 
		set { cond_level = value; }
	}

	// methods ======================================
	
	public virtual bool SetCondition(CharStatus cs, int nTurn, int nLvl, RpgLogger log=null)
	{
		// New applications merge instead of overwrite: the larger turn value and the larger level
		// are each kept independently, e.g. current (turns 2, level 3) plus SetCondition(5, 1)
		// gives turns 5, level 3; the call always returns true.
		if (past_turn < nTurn)
		{
			past_turn = nTurn;
		}
		if(cond_level < nLvl)
		{
			cond_level = nLvl;
		}
		return true;
	}
	public override void ResetCondition(CharStatus cs)
	{
		past_turn = 0;
		cond_level = 0;
	}
	public override Object Clone() 
	{
		ConditionParamBerserk o=new ConditionParamBerserk();
		o.is_available = this.is_available;
		o.past_turn = this.past_turn;
		o.cond_level = this.cond_level;
		return o;
	}

	// static methods ================================
	public static ConditionParamBerserk GetCondition(CharStatus cs)
	{
		// The cast assumes the slot registered for ConditionKinds.Berserk holds a
		// ConditionParamBerserk; any other type there throws InvalidCastException.
		return (ConditionParamBerserk)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Berserk);
	}
	public static bool SetBerserk(CharStatus cs, int nTurn, int nLvl)
	{
		ConditionParamBerserk con=GetCondition(cs);
		return con.SetCondition(cs, nTurn, nLvl, null);
	}
	public static int GetBerserk(CharStatus cs)
	{
		ConditionParamBerserk con=GetCondition(cs);
		// Returning 0 for a disabled condition lets callers such as IsResistCharm treat "level >
		// 0" as "currently berserk".
		if (!con.IsEnableCondition) { return 0; }
		return con.BerserkLevel;
	}
}
}
