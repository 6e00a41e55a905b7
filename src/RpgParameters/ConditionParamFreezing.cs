using System;

namespace RpgParameters
{
	/// <summary>
	/// 凍え状態変化クラス
	/// </summary>
	public class ConditionParamFreezing : ConditionParamTurn
	{
		/// <summary>状態変化種類の説明文</summary>
		public static readonly string CDetails =
			"こごえてステータスが低下する。\n" +
			"凍り付いて行動不能になる場合もある。生命力が低いほど行動不能になりやすい。\n" +
			"数ターンで回復する。レジストコールド魔法や耐冷薬で治すことも可能。";


		/// <summary>凍り付き状態</summary>
		public enum FreezingLevels
		{
			/// <summary>通常状態</summary>
			Normal = 0,
			/// <summary>体が冷える</summary>
			Chilled,
			/// <summary>凍りついた</summary>
			Freezing
		}

		/// <summary>凍え</summary>
		protected FreezingLevels freeze_lvl;

		/// <summary>コンストラクタ</summary>
		public ConditionParamFreezing() : base()
		{
		}

		/// <summary>状態変化の種類</summary>
		public override ConditionParameter.ConditionKinds ConditionKind
		{
			get { return ConditionKinds.Freezing; }
		}

		/// <summary>
		/// 状態変化の名称
		/// </summary>
		public override string ConditionName
		{
			get { return "凍え"; }
		}

		/// <summary>凍え</summary>
		public FreezingLevels FreezeLvl
		{
			get { return freeze_lvl; }
			set { freeze_lvl = value; }
		}

		/// <summary>
		/// 状態変化を設定する
		/// </summary>
		//		cs		: 状態を設定するキャラクターのパラメータ
		//		n		: ターン数
		//		rnd		: 繰り返し数のランダム生成
		//		log		: 状態変化のログ
		/// <returns>変化したか？</returns>
		public override bool SetCondition(CharStatus cs, int n, Random rnd, RpgLogger log = null)
		{
			// Any cold resistance above zero blocks the condition outright, and the turn count n
			// is ignored.
			if (cs.GetColdResist(log) > 0)	// コールド耐性があれば効かない
				return false;

			// 状態変化
			return base.SetCondition(cs, n, rnd, log);
		}

		/// <summary>
		/// 状態を更新する
		/// </summary>
		//		cs		: 状態を設定するキャラクターのパラメータ
		//		rnd		: 繰り返し数のランダム生成
		//		log		: 状態変化のログ
		/// <returns>状態変化をできる環境にあったか？</returns>
		public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
		{
			// 時間経過
			if (past_turn > 0)
			{
				// Gaining cold resistance while frozen ends the condition at once instead of
				// letting the turns count down.
				if (cs.GetColdResist(log) > 0)	// コールド耐性があれば効かない
					past_turn = 0;
				else
					past_turn--;
			}

			// The freeze level drops back to Normal whenever no turns remain, including when
			// past_turn was already zero on entry.
			if (past_turn <= 0)
				freeze_lvl = FreezingLevels.Normal;

			// Always returns true, even when resistance has just cleared the turns.
			return true;
		}

		/// <summary>
		/// 状態変化をリセットする
		/// </summary>
		//		cs		: 状態を設定するキャラクターのパラメータ
		public override void	ResetCondition(CharStatus cs)
		{
			past_turn = 0;
			freeze_lvl = FreezingLevels.Normal;
		}

		/// <summary>状態変化の内容物をコピーして作成する</summary>
		/// <returns>コピーされたインスタンス</returns>
		public override object Clone()
		{
			ConditionParamFreezing clon = new ConditionParamFreezing();

			clon.is_available	= is_available;
			clon.past_turn		= past_turn;
			// freeze_lvl must be copied along with the turn state, or a cloned frozen character
			// would come back Normal.
			clon.freeze_lvl		= freeze_lvl;

			return clon;
		}

		/// <summary>この状態変化の取得</summary>
		/// <param name="cs">対象のパラメーター</param>
		/// <returns>状態変化の取得</returns>
		public static ConditionParamFreezing GetCondition(CharStatus cs)
		{
			// The cast throws if the object registered under Freezing is not this class.
			return (ConditionParamFreezing)
				cs.CharCondition.GetCondition(ConditionKinds.Freezing);
		}

		/// <summary>
		/// 凍りついているか？
		/// </summary>
		/// <param name="cs">対象のパラメーター</param>
		/// <returns>有効だったか？</returns>
		public static bool IsFreezing(CharStatus cs)
		{
			ConditionParamFreezing cond;
			cond = GetCondition(cs);
			// A Freezing level alone does not count; the condition must also report itself
			// enabled.
			if (cond.IsEnableCondition && cond.FreezeLvl==FreezingLevels.Freezing)
				return true;
			return false;
		}
	}
}
