/*
 * Keeps a character burning for the number of turns held in past_turn. Each update that still
 * leaves turns remaining deals 1 to 5 fire damage, and a line is logged when a logger is given.
 * Clone copies the availability and the turn count.
 */
using System;

namespace RpgParameters
{
    /// <summary>
    /// 炎上
    /// </summary>
    public class ConditionParamFlaming : ConditionParamTurn
    {
        #region "メンバ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConditionParamFlaming()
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
            get { return global::RpgParameters.ConditionParameter.ConditionKinds.Flaming; }
        }

        /// <summary>
        /// 状態の名称
        /// </summary>
        public override string ConditionName
        {
            get { return "炎上"; }
        }

	    #endregion

        #region "状態の更新"

        /// <summary>
        /// 永続する状態の更新
        /// </summary>
        public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            //経過ターン
            if (this.past_turn > 0)
                this.past_turn--;

            //残りターンがなければ何もしない
            if (this.past_turn <= 0)
                return true;

            //状態名を出力
            if (log != null)
                log.AddLine(cs.CharName + "は炎上している");

            //ダメージ
            int dmg = rnd.Next(5)+1;
            // rnd.Next(5) yields 0 to 4, so dmg is 1 to 5. The count drops before the check, so a
            // count of 3 deals damage on two updates: 3 to 2, 2 to 1, then 1 to 0 with no damage.
            cs.FireDamage(dmg, log);

            // True is returned on every path, including after the count is used up.
            return true;
        }

	    #endregion

        #region "クローン"

        /// <summary>
        /// クローンを作成する
        /// </summary>
        public override object Clone()
        {
            ConditionParamFlaming clone = new ConditionParamFlaming();
            clone.is_available = this.is_available;
            clone.past_turn = this.past_turn;
            return clone;
        }

	    #endregion
    }
}
