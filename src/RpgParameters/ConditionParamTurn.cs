/*
 * Base for statuses counted in remaining turns. A status is active while the count is positive, an
 * application keeps the larger of the current and new counts, and each update takes one turn off
 * without going below zero.
 */
using System;
using System.Windows.Forms;

namespace RpgParameters {
    // 状態異常 経過ターン数使用型
    public abstract class ConditionParamTurn : ConditionParameter {

        protected int past_turn;


        public ConditionParamTurn() {
        }

        /** 経過ターン */
        public virtual int PastTurn {
            get { return past_turn; }
            set { past_turn = value; }
        }

        // この状態異常の効果があるか
        public override bool IsEnableCondition {
            get {
                if( past_turn > 0 ) {
                    return true;
                }
                return false;
            }
        }


        // 状態異常をかける
        public override bool SetCondition( CharStatus cs, int n, Random rnd, RpgLogger log = null ) {
            if( IsAvailable == false ) {
                return false;
            }

            // With 2 turns left, applying 5 sets 5, while applying 1 keeps 2.
            if( past_turn < n ) {
                past_turn = n;
            }
            return true;
        }

        // 状態異常を更新
        public override bool UpdateCondition( CharStatus cs, Random rnd, RpgLogger log = null ) {
            // The guard keeps the count at zero, so updating an expired status leaves it expired
            // and does not make it negative.
            if( past_turn > 0 ) {
                past_turn--;
            }

            return true;
        }

        // 状態異常の解除
        public override void ResetCondition( CharStatus cs ) {
            past_turn = 0;
        }

    }
}
