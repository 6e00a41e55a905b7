/*
 * Blindness is a turn-based condition whose set and update steps first check
 * ConditionParamResistBlindness. Resistance stops it from being applied and clears it if the
 * resistance appears while the character is blind; otherwise the ConditionParamTurn base handles
 * the turns. Static helpers look up the character's instance from CharCondition.
 */
using System;

namespace RpgParameters
{
	/*
	 * 盲目の状態異常
	 */
	public class ConditionParamBlindness:ConditionParamTurn
	{
		public static readonly string		CDetails = "目が見えなくなる。\n" +
			"行動が制限され攻撃やほとんどの魔法が使えなくなる。\n" +
			"数ターンで回復する。魔法や薬で治すことも可能。";

		public ConditionParamBlindness():base(){}

		public override ConditionKinds ConditionKind
		{
			get { return ConditionParameter.ConditionKinds.Blindness; }
		}

		public override string ConditionName
		{
			get { return "盲目"; }
		}

		public override bool SetCondition(CharStatus cs,int n,Random rnd,RpgLogger log=null)
		{
			if(IsResistBlindness(cs) == true){
				return false;
			}
			return base.SetCondition(cs,n,rnd,log);
		}

		public override bool UpdateCondition(CharStatus cs,Random rnd,RpgLogger log=null)
		{
			//
			//	盲目耐性があれば盲目から回復
			//
			if(IsResistBlindness(cs) == true){
				// Clears the condition and reports false, so resistance gained mid-effect ends
				// blindness at once instead of waiting out the remaining turns.
				ResetCondition(cs);
				return false;
			}
			return base.UpdateCondition(cs,rnd,log);
		}

		public override object Clone()
		{
			ConditionParamBlindness condition = new ConditionParamBlindness();
			condition.is_available = this.is_available;
			condition.past_turn = this.past_turn;
			return condition;
		}

		/*
		 * 盲目状態
		 */
		public static ConditionParamBlindness GetCondition(CharStatus cs)
		{
			return (ConditionParamBlindness)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Blindness);
		}
		public static bool SetBlindness(CharStatus cs,int nTurn)
		{
			ConditionParamBlindness condition = GetCondition(cs);
			// Passes null for the Random argument, with nTurn as the turn count.
			return condition.SetCondition(cs,nTurn,null);
		}
		public static bool IsBlindness(CharStatus cs)
		{
			ConditionParamBlindness condition = GetCondition(cs);
			return condition.IsEnableCondition;
		}
		public static bool IsResistBlindness(CharStatus cs)
		{
			if(ConditionParamResistBlindness.IsResistBlindness(cs) == true){ return true; }
			return false;
		}
	}
}
