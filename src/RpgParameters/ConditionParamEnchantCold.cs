/*
 * Condition that adds a cold attack for a few turns. Clone builds a new instance of the same kind
 * and copies the availability flag, elapsed turns and enchant value into it.
 */
namespace RpgParameters {
    public class ConditionParamEnchantCold : ConditionParamEnchantBase {

		public static readonly string CDetails = "冷気攻撃を追加。\n攻撃に冷気攻撃が追加される。\n数ターンで終了。";

		public ConditionParamEnchantCold() {

		}

		public override ConditionParameter.ConditionKinds ConditionKind {
			get { return ConditionKinds.EnchantCold; }
		}

		public override string ConditionName {
			get { return "冷気攻撃"; }
		}

		public override object Clone() {
			ConditionParamEnchantCold cp = new ConditionParamEnchantCold();
			cp.is_available	= this.is_available;
			cp.past_turn		= this.past_turn;
			cp.enchant_value	= this.enchant_value;
			return cp;
		}
	}
}
