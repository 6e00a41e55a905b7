/*
 * Tracks a timed cold-resistance level on a character. SetResistCold fetches the character's
 * ResistCold entry from its condition table and starts it with a turn count and a resist level.
 * GetResistCold reads the level back and yields 0 unless the entry is both available and currently
 * active.
 */
namespace RpgParameters
{
	/// <summary>
	/// 耐冷　パラメータクラス
	/// </summary>
	public class ConditionParamResistCold : ConditionParamResistBase
	{
		#region メンバ
		/// <summary>
		/// 説明
		/// </summary>
		public static readonly string CDetails = "冷気攻撃のダメージを軽減する。\n" +
			"数ターンで終了。";
		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConditionParamResistCold()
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
			get { return ConditionParameter.ConditionKinds.ResistCold; }
		}


		/// <summary>
		/// 名前
		/// </summary>
		public override string ConditionName
		{
			get { return "耐冷"; }
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 条件をといてクローンの作成
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			ConditionParamResistCold c = new ConditionParamResistCold();
			c.is_available = this.is_available;

			c.past_turn = this.past_turn;
			// resist_value is copied along with availability and elapsed turns, so a clone keeps
			// the same resist level.
			c.resist_value = this.resist_value;

			return c;
		}

		/// <summary>
		/// 耐冷付加
		/// </summary>
		/// <param name="cs">発動者</param>
		/// <param name="nTurn">ターン数</param>
		/// <param name="nResist">耐冷レベル</param>
		/// <returns>成功したか</returns>
		public static bool SetResistCold(CharStatus cs, int nTurn, int nResist, RpgLogger log = null)
		{
			// The cast relies on the table holding a ConditionParamResistCold under the ResistCold
			// kind.
			ConditionParamResistCold c = (ConditionParamResistCold)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistCold);
			return c.SetCondition(cs, nTurn, nResist, log);

		}

		/// <summary>
		/// 耐冷判定
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static int GetResistCold(CharStatus cs)
		{
			ConditionParamResistCold c = (ConditionParamResistCold)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistCold);

			// Both checks return 0, so an unavailable or inactive entry reads the same as no
			// resistance.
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
