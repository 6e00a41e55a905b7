/*
 * Holds the fire-resistance condition. The character's condition set holds one instance per kind:
 * SetResistFire looks that instance up and delegates to SetCondition, and GetResistFire reads its
 * strength back. Clone copies the availability flag, the elapsed turns and the resist value into a
 * fresh instance.
 */
namespace RpgParameters
{
	/// <summary>
	/// 耐火　パラメータクラス
	/// </summary>
	public class ConditionParamResistFire : ConditionParamResistBase
	{
		#region メンバ
		/// <summary>
		/// 説明
		/// </summary>
		public static readonly string CDetails = "火炎攻撃のダメージを軽減する。\n" +
			"数ターンで終了。";
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConditionParamResistFire()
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
			get { return ConditionParameter.ConditionKinds.ResistFire; }
		}


		/// <summary>
		/// 名前
		/// </summary>
		public override string ConditionName
		{
			get { return "耐火"; }
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 条件をといてクローンの作成
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			ConditionParamResistFire c = new ConditionParamResistFire();
			c.is_available = this.is_available;

			c.past_turn = this.past_turn;
			c.resist_value = this.resist_value;

			return c;
		}

		/// <summary>
		/// 耐火付加
		/// </summary>
		/// <param name="cs">発動者</param>
		/// <param name="nTurn">ターン数</param>
		/// <param name="nResist">耐火レベル</param>
		/// <returns>成功したか</returns>
		public static bool SetResistFire(CharStatus cs, int nTurn, int nResist, RpgLogger log = null)
		{
			// The cast requires the condition registered for ResistFire to be this class; any
			// other type throws InvalidCastException.
			ConditionParamResistFire c = (ConditionParamResistFire)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistFire);
			return c.SetCondition(cs, nTurn, nResist, log);

		}

		/// <summary>
		/// 耐火判定
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static int GetResistFire(CharStatus cs)
		{
			ConditionParamResistFire c = (ConditionParamResistFire)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistFire);

			// If either check fails the result is 0, so the stored resist_value is returned only
			// while the condition is both available and enabled.
			if (!c.IsAvailable)
			{
				return 0;
			}

			if (!c.IsEnableCondition)
			{
				return 0;
			}

			return c.ResistValue;
		}
		#endregion
	}
}
