/*
 * Marks a character as dead through a single flag. SetCondition turns the flag on only for a
 * positive value, SetConditionDead turns it on unconditionally, and ResetCondition turns it off.
 * Per-turn updates leave it as it is, so death lasts until an explicit reset. Clone copies both
 * the availability and the dead flag.
 */
using System;

namespace RpgParameters
{
    /// <summary>
    /// 死亡している
    /// </summary>
    public class ConditionParamDead : ConditionParameter
    {
        #region "字句"

        /// <summary>
        /// 説明文
        /// </summary>
        public static readonly string CDetails =
            "死んでいる";

        #endregion

        #region "内容"

        /// <summary>
        /// Backs IsEnableCondition; it stays false until one of the set methods runs.
        /// </summary>
        protected bool is_enable;

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConditionParamDead()
            : base()
        {
        }

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 状態の種類
        /// </summary>
        public override ConditionKinds ConditionKind
        {
            get { return global::RpgParameters.ConditionParameter.ConditionKinds.Dead; }
        }

        /// <summary>
        /// 状態の名称
        /// </summary>
        public override string ConditionName
        {
            get { return "死亡"; }
        }

        /// <summary>
        /// 状態になっているか
        /// </summary>
        public override bool IsEnableCondition
        {
            get { return this.is_enable; }
        }

        #endregion

        #region "状態のセット"

        /// <summary>
        /// 状態をセットする
        /// </summary>
        /// <param name="cs"></param>
        /// <param name="n">状態回復値</param>
        /// <param name="rnd"></param>
        /// <returns>実際にセットできたか</returns>
        public override bool SetCondition(CharStatus cs, int n, Random rnd, RpgLogger log = null)
        {
            // A value of zero or less leaves the flag unchanged, yet true is still returned, so
            // the result does not show whether death was applied.
            if (n > 0)
                this.is_enable = true;

            return true;
        }

        /// <summary>
        /// 状態をセットする
        /// </summary>
        public void SetConditionDead()
        {
            this.is_enable = true;
        }

        #endregion

        #region "状態の更新"

        /// <summary>
        /// 永続する状態の更新
        /// </summary>
        public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            // Death has no per-turn effect and never expires here.
            return true;
        }

        /// <summary>
        /// 永続する状態を解除する
        /// </summary>
        public override void ResetCondition(CharStatus cs)
        {
            this.is_enable = false;
        }

	    #endregion

        #region "クローン"

        /// <summary>
        /// クローンを作成する
        /// </summary>
        public override object Clone()
        {
            ConditionParamDead clone = new ConditionParamDead();
            // Both flags are copied so the clone reports the same state.
            clone.is_available = this.is_available;
            clone.is_enable = this.is_enable;
            return clone;
        }

	    #endregion
    }
}
