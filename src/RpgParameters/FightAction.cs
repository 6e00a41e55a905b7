/*
 * Defines a battle action bound to one character. The base action does nothing and logs that it
 * did nothing, and the defend subclass narrows when it can be chosen. SetupAction must run before
 * a battle to store both groups and zero the turn counter, and UpdateAction then advances the
 * counter each turn. ActionName also feeds ActionMessage and ToString, so overriding it changes
 * all three.
 */
using System;
using RpgParameters;

namespace RpgParameters {
    /// <summary>
    /// 戦闘系行動定義クラス
    /// </summary>
    public class FightAction {
        /// <summary>
        /// The acting character. Only the one-argument constructor sets it, and IsActionSelectable
        /// and Execute read it.
        /// </summary>
        protected CharStatus ref_cs;
        protected CharGroup ref_my_grp;
        protected CharGroup ref_enemy_grp;
        /// <summary>
        /// Turns since SetupAction: zeroed there and incremented once per UpdateAction call.
        /// </summary>
        protected int turn_count;

        public FightAction() {
        }

        public FightAction(CharStatus cs) {
            ref_cs = cs;
        }

        public CharStatus RefChar { get { return ref_cs; } }

        #region 仮想プロパティ
        /// <summary>
        /// 行動を行う際の名前を返す
        /// </summary>
        public virtual string ActionName { get { return "何もしない"; } }

        /// <summary>
        /// この行動を現時点で選択できるかどうか
        /// </summary>
        public virtual bool IsActionSelectable {
            get {
                // Selectable only while the character's condition allows acting.
                return ref_cs.IsConditionEnable;
            }
        }
        #endregion


        #region 共通メソッド

        public virtual void SetupAction(CharGroup mg, CharGroup eg) {
            turn_count = 0;
            ref_my_grp = mg;
            ref_enemy_grp = eg;
        }

        public virtual void UpdateAction() {
            turn_count++;
        }

        /// <summary>
        /// 行動の実行
        /// </summary>
        public virtual void Execute(RpgLogger log, Random rnd) {
            // The base action only writes a log line and changes no state.
            log.AddActionExecute(ref_cs.CharName + "は何もしない");
        }

        /// <summary>
        /// 行動が確定した際にメッセージで表示する名前を返す
        /// </summary>
        public virtual string ActionMessage() {
            return ActionName;
        }

        #endregion

        #region ToString オーバーライド
        public override string ToString() {
            // 言語化
            return ActionName;
        }
        #endregion
    }

    /// <summary>
    /// 防御行動クラス
    /// </summary>
    public class FightActionDefence : FightAction {
        public FightActionDefence(CharStatus cs)  : base(cs){ }

        #region プロパティ
        public override string ActionName { get { return "防御"; } }
        
        public override bool IsActionSelectable {
            get {
                // Defending needs the base check to pass and is refused while the character is
                // under enemy control.
                if( !base.IsActionSelectable) return false;
                if( ref_cs.CharCondition.IsEnemyControl()) return false;
                return true;
            }
        }
        #endregion
    }
}
