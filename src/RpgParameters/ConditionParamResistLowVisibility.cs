/*
 * Turn-limited condition that keeps a character from getting low visibility; static helpers fetch
 * the character's own instance to set it or to test whether it is active.
 */
namespace RpgParameters
{
	public class ConditionParamResistLowVisibility : ConditionParamTurn
	{
		public static readonly string CDetails = "視界不良にならなくする。\n数ターンで終了。";

		public ConditionParamResistLowVisibility() : base() { }

		public override ConditionParameter.ConditionKinds ConditionKind
		{
			get { return ConditionParameter.ConditionKinds.ResistLowVisibility; }
		}
		public override string ConditionName
		{
			get { return "視界不良耐性"; }
		}


		public override object Clone()
		{
			ConditionParamResistLowVisibility con = new ConditionParamResistLowVisibility();
			// A copy carries only availability and the turn count.
			con.is_available = this.is_available;
			con.past_turn = this.past_turn;
			return con;
		}


		// 使用する状態のスルーを取得
		public static ConditionParamResistLowVisibility GetCondition(CharStatus cs)
		{
			// The cast throws InvalidCastException if the entry stored under this kind is of
			// another type.
			return (ConditionParamResistLowVisibility)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistLowVisibility);
		}

		public static bool SetResistLowVisibility(CharStatus cs, int nTurn)
		{
			ConditionParamResistLowVisibility con = ConditionParamResistLowVisibility.GetCondition(cs);
			// Passes null as the random source to the turn-based SetCondition.
			return con.SetCondition(cs, nTurn, null);
		}

		public static bool IsResistLowVisibility(CharStatus cs)
		{
			ConditionParamResistLowVisibility con = ConditionParamResistLowVisibility.GetCondition(cs);
			return con.IsEnableCondition;
		}


	}
}
