/*
 * Tracks a barrier on a character that reflects physical attacks and stays active only while both
 * a turn count and a reflection count are positive. Turn counting comes from ConditionParamTurn,
 * and this class adds the reflection count. SetReflection sets both counts on the instance that
 * the character's condition collection returns. ExpendReflection takes one reflection from that
 * same instance, so the barrier ends when either count reaches zero.
 */
using System;
using System.Windows.Forms;

namespace RpgParameters {
	// 物理攻撃反射
    public class ConditionParamReflectionPhysical : ConditionParamTurn {

        public static readonly string CDetails = "バリア\n自分への物理攻撃を相手に跳ね返す。\n数回跳ね返すか数ターンで終了。";


        private int reflect_num;

        public ConditionParamReflectionPhysical() {
        }


        public override ConditionKinds ConditionKind {
            get { return ConditionKinds.ReflectionPhysical; }
        }
        public override string ConditionName {
            get { return "物理攻撃反射"; }
        }
        public override bool IsEnableCondition {
            get {
                // Both counts must be positive, so whichever runs out first ends the barrier; for
                // example, 3 turns left with 0 reflections left reports the barrier as disabled.
                if( ( past_turn > 0 ) && ( ReflectNum > 0) ) {
                    return true;
                }
                return false;
            }
        }
        // 反射回数
        public int ReflectNum {
            get { return reflect_num; }
            set { reflect_num = value; }
        }


        /** 物理攻撃反射状態をかける */
        public virtual bool SetCondition( CharStatus cs, int nturn, int nref, Random rnd, RpgLogger log = null ) {
            // The reflection count is replaced outright, while the base call only raises the turn
            // count when the new value is larger.
            ReflectNum = nref;
            return base.SetCondition( cs, nturn, rnd, log );
        }

        // 状態異常の解除
        public override void ResetCondition( CharStatus cs ) {
            // Clears both counts but leaves is_available unchanged, so the barrier can still be
            // applied again later.
            past_turn = 0;
            ReflectNum = 0;
        }


        public override object Clone() {
            // Copies availability and both counts into a new instance, because they are plain
            // value fields.
            ConditionParamReflectionPhysical cp = new ConditionParamReflectionPhysical();
            cp.is_available = is_available;
            cp.past_turn = past_turn;
            cp.ReflectNum = ReflectNum;
            return cp;
        }


        // 状態異常の取得
        public static ConditionParamReflectionPhysical GetCondition( CharStatus cs ) {
            // The cast assumes that the character's entry for ReflectionPhysical holds an instance
            // of this class.
            return (ConditionParamReflectionPhysical)cs.CharCondition.GetCondition( ConditionKinds.ReflectionPhysical );
        }
        // 物理攻撃反射に設定
        public static bool SetReflection( CharStatus cs, int nTurn, int nRef ) {
            ConditionParamReflectionPhysical cpl = GetCondition( cs );
            // Null Random and logger are passed, and the turn-based SetCondition shown does not
            // use either of them.
            return cpl.SetCondition( cs, nTurn, nRef, null, null );
        }

        // 物理攻撃反射を失う
        public static bool ExpendReflection( CharStatus cs )  {
            ConditionParamReflectionPhysical cpl = GetCondition( cs );
            // Only decrements while the barrier is active, so this path never pushes the count
            // below zero; true means one reflection was consumed.
            if( cpl.IsEnableCondition ) {
                cpl.ReflectNum--;
                return true;
            }
            return false;
        }
    }
}
