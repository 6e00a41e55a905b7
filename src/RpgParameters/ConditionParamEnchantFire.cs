/*
 * Defines the fire-enchant attack condition, which reports its own kind and display name. Clone
 * builds a fresh instance and copies the availability flag, the elapsed-turn count and the enchant
 * value, so the copy keeps the original's remaining duration and strength.
 */
namespace RpgParameters
{
	/// <summary>
	/// 炎攻撃状態変化クラス
	/// </summary>
	public class ConditionParamEnchantFire : ConditionParamEnchantBase
	{
		/// <summary>状態変化種類の説明文</summary>
		public static readonly string CDetails =
			"炎攻撃を追加。\n" +
			"攻撃に炎攻撃が追加される。\n" +
			"数ターンで終了。";

		/// <summary>コンストラクタ</summary>
		public ConditionParamEnchantFire() : base()
		{
		}

		/// <summary>状態変化の種類</summary>
		public override ConditionParameter.ConditionKinds ConditionKind
		{
			get { return ConditionKinds.EnchantFire; }
		}

		/// <summary>
		/// 状態変化の名称
		/// </summary>
		public override string ConditionName
		{
			get { return "炎攻撃"; }
		}

		/// <summary>状態変化の内容物をコピーして作成する</summary>
		/// <returns>コピーされたインスタンス</returns>
		public override object Clone()
		{
			ConditionParamEnchantFire clon = new ConditionParamEnchantFire();

			// The copy gets the same flag, turn count and enchant value, so it expires on the same
			// turn as the original.
			clon.is_available	= is_available;
			clon.past_turn		= past_turn;
			clon.enchant_value	= enchant_value;

			return clon;
		}

	}
}
