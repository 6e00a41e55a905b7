/*
 * Base for turn-limited battle conditions that also carry a resistance value used against spells
 * aimed at the bearer. SetCondition only ever raises the stored turn count and resistance, so
 * repeated applications keep the strongest. ResetCondition clears both when the bearer leaves
 * battle.
 */
namespace RpgParameters {
    /// <summary>
    /// 抵抗力指数つきの戦闘状態異常（継続回数つき）のパラメータの親クラス
    /// </summary>
    public abstract class ConditionParamResistBase : ConditionParamTurn {
        /// <summary>対象にかける魔法の抵抗力として使用する</summary>
        protected int resist_value;

        public ConditionParamResistBase() : base() { }

        /// <summary>抵抗力</summary>
        public int ResistValue { get { return resist_value; } }

        #region 共通メソッド

        /// <summary>
        /// 魔法抵抗力、同等魔法耐性、使用の難易度判定に関係してくる
        /// </summary>
        public virtual bool SetCondition(CharStatus cs, int nTurn, int nResist, RpgLogger log=null) {
            // When IsAvailable is false, nothing is stored and false is returned.
            if (!IsAvailable) return false;

            // Keeps the larger of old and new for each value: a stored 2 turns and resist 30,
            // followed by a call with 5 and 20, leaves 5 turns and resist 30.
            if (past_turn < nTurn) past_turn = nTurn;
            if (resist_value < nResist) resist_value = nResist;
            return true;
        }

        /// <summary>
        /// 戦闘から離れた場合に呼び出す
        /// 継続時間が経過していた場合は通常状態に戻る
        /// </summary>
        public override void ResetCondition(CharStatus cs) {
            past_turn = 0;
            resist_value = 0;
        }

        #endregion

    }



}
