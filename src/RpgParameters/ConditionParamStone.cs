/*
 * Petrification status built on the difficulty base. Stone resistance on worn armor or shield
 * blocks the status from being applied, and it also clears an active petrification during an
 * update. Otherwise each update rolls 1 to 100, adds the character's Vitality, and recovers once
 * that sum exceeds the difficulty.
 */
using System;
using System.Windows.Forms;

namespace RpgParameters {
    // 石化
    public class ConditionParamStone : ConditionParamSave {

        public static readonly string CDetails = "行動不能になる。\n" + 
                "物理攻撃のダメージ軽減が上がる。受ける攻撃がすべてクリティカル判定(急所攻撃)になる。\n" +
                "生命力で判定して回復する。魔法で治すことも可能。";

        public ConditionParamStone() {
        }

        public override ConditionKinds ConditionKind {
            get { return ConditionKinds.Stone; }
        }

        public override string ConditionName {
            get { return "石化"; }
        }

        /** 状態異常設定 */
        public override bool SetCondition( CharStatus cs, int n, Random rnd, RpgLogger log = null ) {
            // Checked before the base call, so resistant equipment blocks petrification whatever
            // the availability flag says.
            if( IsResistStone( cs ) ) {
                return false;
            }
            return base.SetCondition( cs, n, rnd, log );
        }

        /** 状態を更新 */
        public override bool UpdateCondition( CharStatus cs, Random rnd, RpgLogger log = null ) {
            if( this.IsEnableCondition == false ) {
                return true;
            }
            // Returns false only when equipment clears an active petrification, which tells
            // callers this apart from a normal update.
            if( IsResistStone( cs ) ) {
                // 石化防止は状態をクリアする
                ResetCondition( cs );
                return false;
            }

            // Next(100) yields 0 to 99, so d ranges from 1 to 100.
            int d = rnd.Next( 100 ) + 1;
            // The comparison is strict: with difficulty 80 and Vitality 30, a roll of 51 gives 81
            // and recovers, while a roll of 50 gives 80 and stays petrified.
            if( SaveDifficulty < ( d + cs.Vitality ) ) {
                if( log != null ) {
                    log.AddLine( cs.CharName + "は石化から回復した" );
                }
                // Zero difficulty makes IsEnableCondition false, which has the same effect as
                // ResetCondition here.
                SaveDifficulty = 0;
                return true;
            }
            return true;
        }


        public override object Clone() {
            ConditionParamStone cp = new ConditionParamStone();
            cp.is_available = is_available;
            cp.save_difficulty = save_difficulty;
            return cp;
        }


        // 状態異常の取得
        public static ConditionParamStone GetCondition( CharStatus cs ) {
            return (ConditionParamStone)cs.CharCondition.GetCondition( ConditionKinds.Stone );
        }

        // 石化の状態異常を設定する
        public static bool SetStone( CharStatus cs, int dc ) {
            ConditionParamStone cp = GetCondition( cs );
            // Null Random and logger are safe on this path, because neither the resistance check
            // nor the base SetCondition uses them.
            return cp.SetCondition( cs, dc, null, null );
        }


        /** 石化対策効果を持った防具を装備しているか */
        public static bool IsResistStone( CharStatus cs ) {
            // Either armor or shield alone is enough to grant resistance.
            if( ArmorParameter.GetResistStone( cs.ArmorParame ) ) {
                return true;
            }
            if( ShieldParameter.GetResistStone( cs.ShieldParam ) ) {
                return true;
            }
            return false;
        }
    }
}
