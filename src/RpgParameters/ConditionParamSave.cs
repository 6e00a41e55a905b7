/*
 * Base for statuses measured by a difficulty value instead of turns. A status is active while its
 * difficulty is positive, a new application can only raise the difficulty, and reset sets it back
 * to zero. UpdateCondition here does nothing, so subclasses supply their own recovery.
 */
using System;
using System.Windows.Forms;

namespace RpgParameters {
    // 状態異常 抵抗値使用型
    public abstract class ConditionParamSave : ConditionParameter {

        protected int save_difficulty;


        public ConditionParamSave() {
        }

        public override bool IsEnableCondition {
            get { return ( save_difficulty > 0 ); }
        }

        // 戻し難さ　回復までにかかる時間の目安
        public virtual int SaveDifficulty {
            get { return save_difficulty; }
            set { save_difficulty = value; }
        }

        /** 状態異常設定 */
        public override bool SetCondition( CharStatus cs, int n, Random rnd, RpgLogger log = null ) {
            if( IsAvailable == false ) {
                return false;
            }

            // The stronger application wins: with 40 stored, applying 30 keeps 40, while applying
            // 60 raises it to 60.
            if( n > save_difficulty ) {
                save_difficulty = n;
            }
            return true;
        }

        /** 状態を更新 */
        public override bool UpdateCondition( CharStatus cs, Random rnd, RpgLogger log = null ) {
            return true;
        }

        /** 状態異常の解除 */
        public override void ResetCondition( CharStatus cs ) {
            save_difficulty = 0;
        }
    }
}
