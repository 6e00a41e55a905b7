/*
 * Provides a timed negative-energy resistance, kept as an entry in the character's condition
 * table. SetResistNegativeEnergy starts the entry for a number of turns through the turn-based
 * base class. IsResistNegativeEnergy answers true if the armor or shield grants the resistance or
 * if the entry is currently active.
 */
namespace RpgParameters
{
	/// <summary>
	/// ネガティブエナジー防御　パラメータクラス
	/// </summary>
	public class ConditionParamResistNegativeEnergy : ConditionParamTurn
	{
		#region メンバ

		/// <summary>
		/// 説明
		/// </summary>
		public static readonly string CDetails = "一部の死霊魔法を無効にする。\n" +
			"数ターンで終了。";

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConditionParamResistNegativeEnergy()
			: base()
		{
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 状態変化の種類
		/// </summary>
		public override ConditionParameter.ConditionKinds ConditionKind
		{
			get { return ConditionParameter.ConditionKinds.ResistNegativeEnergy; }
		}

		/// <summary>
		/// 名前
		/// </summary>
		public override string ConditionName
		{
			get { return "ネガティブエナジー防御"; }
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 条件をといてクローンの作成
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			ConditionParamResistNegativeEnergy c = new ConditionParamResistNegativeEnergy();
			c.is_available = this.is_available;

			c.past_turn = this.past_turn;
			// Only availability and elapsed turns are copied; this class holds no value of its
			// own.
			return c;
		}

		/// <summary>
		/// 状態変化パラメータ取得
		/// </summary>
		/// <param name="cs"></param>
		/// <returns>ネガティブエナジー防御</returns>
		public static ConditionParamResistNegativeEnergy GetCondition(CharStatus cs)
		{
			return (ConditionParamResistNegativeEnergy)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistNegativeEnergy);
		}

		/// <summary>
		/// ネガティブエナジー防御付加
		/// </summary>
		/// <param name="cs">発動者</param>
		/// <param name="nTurn">ターン数</param>
		/// <returns>成功したか</returns>
		public static bool SetResistNegativeEnergy(CharStatus cs, int nTurn)
		{
			ConditionParamResistNegativeEnergy c = ConditionParamResistNegativeEnergy.GetCondition(cs);
			return c.SetCondition(cs, nTurn, null, null);
		}

		/// <summary>
		/// ネガティブエナジー防御判定
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsResistNegativeEnergy(CharStatus cs)
		{
			// Equipment is checked first, so a protecting armor or shield answers true even when
			// the timed condition is not active.
			if (ArmorParameter.GetResistNegativeEnergy(cs.ArmorParame))
			{
				return true;
			}
			if (ShieldParameter.GetResistNegativeEnergy(cs.ShieldParam))
			{
				return true;
			}
			

			// Unlike GetResistCold, availability is not checked here; only IsEnableCondition
			// decides.
			ConditionParamResistNegativeEnergy c = ConditionParamResistNegativeEnergy.GetCondition(cs);
			return c.IsEnableCondition;
		}
		#endregion
	}
}
