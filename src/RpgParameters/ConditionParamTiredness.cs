using System;

namespace RpgParameters
{
	/// <summary>
	/// 疲労状態変化クラス
	/// </summary>
	public class ConditionParamTiredness : ConditionParamTurn
	{
		/// <summary>状態変化種類の説明文</summary>
		public static readonly string CDetails =
			"ステータスが低下する。\n" +
			"数ターンで回復する。魔法や薬で治すことも可能。";

		/// <summary>コンストラクタ</summary>
		public ConditionParamTiredness() : base()
		{
		}

		/// <summary>状態変化の種類</summary>
		public override ConditionParameter.ConditionKinds ConditionKind
		{
			get { return ConditionKinds.Tiredness; }
		}

		/// <summary>
		/// 状態変化の名称
		/// </summary>
		public override string ConditionName
		{
			get { return "疲労"; }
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
			// A resisted character never gains tiredness, and the requested turn count is
			// discarded.
			if (IsResistTiredness(cs))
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
			// Resistance gained mid-effect, from equipment or undead state, clears the condition
			// and returns false, so the base countdown does not run that turn.
			if (IsResistTiredness(cs))
			{
				ResetCondition(cs);	// 状態変化のリセット
				return false;
			}

			// 時間経過
			return base.UpdateCondition(cs, rnd, log);
		}

		/// <summary>状態変化の内容物をコピーして作成する</summary>
		/// <returns>コピーされたインスタンス</returns>
		public override object Clone()
		{
			ConditionParamTiredness clon = new ConditionParamTiredness();

			clon.is_available	= is_available;
			// Tiredness holds no state beyond availability and elapsed turns, so only those two
			// are copied.
			clon.past_turn		= past_turn;

			return clon;
		}
		/// <summary>この状態変化の取得</summary>
		/// <param name="cs">対象のパラメーター</param>
		/// <returns>状態変化の取得</returns>
		public static ConditionParamTiredness GetCondition(CharStatus cs)
		{
			return (ConditionParamTiredness)
				cs.CharCondition.GetCondition(ConditionKinds.Tiredness);
		}

		/// <summary>
		/// 疲労状態にする
		/// </summary>
		/// <param name="cs">対象のパラメーター</param>
		/// <param name="nTurn">継続時間</param>
		/// <returns>有効だったか？</returns>
		public static bool SetTiredness(CharStatus cs, int nTurn)
		{
			ConditionParamTiredness cond;
			cond = GetCondition(cs);
			// No Random or log is given, so the base SetCondition receives rnd as null and log as
			// null.
			return cond.SetCondition(cs, nTurn, null);
		}

		/// <summary>
		/// 疲労になるかどうか
		/// </summary>
		/// <param name="cs">対象のパラメーター</param>
		/// <returns>有効だったか？</returns>
		public static bool IsResistTiredness(CharStatus cs)
		{
			// 各種装備による疲労抵抗チェック
			if (ArmorParameter.GetResistTiredness(cs.ArmorParame))
				return true;
			if (ShieldParameter.GetResistTiredness(cs.ShieldParam))
				return true;

			// アンデッド状態
			if (ConditionParamUndead.IsUndead(cs))
				return true;

			// Not resisted only when neither armor, shield nor undead state applies; any one of
			// them is enough to resist.
			return false;
		}
	}
}
