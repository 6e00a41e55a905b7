/*
 * Mirage is a turn-based condition that only supplies its kind, name and clone, leaving the timing
 * to the ConditionParamTurn base. Static helpers fetch the character's instance from CharCondition
 * to start it for nTurn turns or to test whether it is active.
 */
namespace RpgParameters
{
	/*
	 * 虚像状態
	 */
	public class ConditionParamMirage:ConditionParamTurn
	{
		public static readonly string		CDetails = "自分の分身がある状態。\n" +
			"自分の分身を身代わりにして相手の攻撃をかわす。\n" +
			"通常攻撃が命中する確率を半分にする。\n" +
			"数ターンで終了。";

		public ConditionParamMirage():base(){}

		public override ConditionKinds ConditionKind
		{
			get { return ConditionParameter.ConditionKinds.Mirage; }
		}

		public override string ConditionName
		{
			get { return "虚像"; }
		}

		public override object Clone()
		{
			// Copies availability and the remaining turn count so the clone keeps the same timing.
			ConditionParamMirage condition = new ConditionParamMirage();
			condition.is_available = this.is_available;
			condition.past_turn = this.past_turn;
			return condition;
		}

		public static ConditionParamMirage GetCondition(CharStatus cs)
		{
			return (ConditionParamMirage)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Mirage);
		}
		/*
		 * 虚像を発生
		 */
		public static bool SetMirage(CharStatus cs,int nTurn)
		{
			ConditionParamMirage condition = GetCondition(cs);
			return condition.SetCondition(cs,nTurn,null);
		}
		/*
		 * 虚像状態かチェック
		 */
		public static bool IsMirage(CharStatus cs)
		{
			ConditionParamMirage condition = GetCondition(cs);
			return condition.IsEnableCondition;
		}
	}
}
