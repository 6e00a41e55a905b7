using System;

namespace RpgParameters
{
	/// <summary>
	/// 洗脳　パラメータクラス
	/// </summary>
	public class ConditionParamBrainwashing : ConditionParamTurn
	{
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConditionParamBrainwashing()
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
			get { return ConditionParameter.ConditionKinds.Brainwashing; }
		}

		/// <summary>
		/// 名前
		/// </summary>
		public override string ConditionName
		{
			get { return "洗脳"; }
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 状態変化の設定
		/// </summary>
		/// <param name="cs"></param>
		/// <param name="n"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public override bool SetCondition(CharStatus cs, int n, System.Random rnd, RpgLogger log = null)
		{
			// A berserk character cannot be brainwashed; false reports that the condition was not
			// applied.
			if (IsResistBrainwash(cs))
			{
				return false;
			}

			return base.SetCondition(cs, n, rnd, log);
		}

		/// <summary>
		/// ターン経過による状態変化の更新
		/// </summary>
		/// <param name="cs"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public override bool UpdateCondition(CharStatus cs, System.Random rnd, RpgLogger log = null)
		{
			// If berserk starts while the character is brainwashed, the brainwash is cleared at
			// the next turn update and false is returned.
			if (IsResistBrainwash(cs))
			{
				ResetCondition(cs);
				return false;
			}

			return base.UpdateCondition(cs, rnd, log);
		}

		/// <summary>
		/// 条件をといてクローンの作成
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// Only availability and elapsed turns are copied.
			ConditionParamBrainwashing c = new ConditionParamBrainwashing();
			c.is_available = this.is_available;

			c.past_turn = this.past_turn;
			return c;
		}

		/// <summary>
		/// 状態変化パラメータ取得
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static ConditionParamBrainwashing GetCondition(CharStatus cs)
		{
			return (ConditionParamBrainwashing)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Brainwashing);
		}

		/// <summary>
		/// 洗脳付加
		/// </summary>
		/// <param name="cs">発動者</param>
		/// <param name="nTurn">ターン数</param>
		/// <returns>成功したか</returns>
		public static bool SetBrainwash(CharStatus cs, int nTurn)
		{
			ConditionParamBrainwashing c = ConditionParamBrainwashing.GetCondition(cs);
			// rnd and log are passed as null.
			return c.SetCondition(cs, nTurn, null, null);
		}
		
		/// <summary>
		/// 洗脳抵抗判定
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsResistBrainwash(CharStatus cs)
		{
			// 狂戦士中は抵抗あり
			int b = ConditionParamBerserk.GetBerserk(cs);
			// Any positive berserk value counts as resistance.
			if (b > 0)
			{
				return true;
			}

			return false;
		}
		#endregion
	}
}
