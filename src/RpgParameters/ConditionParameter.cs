/*
 * Root of every status effect. It defines the kind enum, an availability flag, and the abstract
 * contract each status fulfils: kind, display name, whether it is active, apply, per-turn update,
 * reset and clone. Subclasses choose how activity is measured, either by turns or by difficulty.
 * GetConditionDetails maps a kind to the description text held by its status class. The enum
 * values also serve as array indices, as the fire-resist spell shows when it reads ConditionParams
 * by (int)ResistFire.
 */
using System;
using System.Windows.Forms;

namespace RpgParameters {
    // 状態異常パラメータの親
    public abstract class ConditionParameter : ICloneable {

        // 状態異常の種類
        public enum ConditionKinds {
            // 通常
            Fear		= 0,	// 恐怖
            /// <summary>
            /// The values run from 0 to 48 without gaps, so a kind cast to int can index a per-kind
            /// array.
            /// </summary>
            Poison		= 1,	// 毒
            Disease		= 2,	// 病気
            Tiredness	= 3,	// 疲労
            Curse		= 4,	// 呪い
            Sleep		= 5,	// 眠り
            Paralysis	= 6,	// 麻痺
            Stone		= 7,	// 石化
            Flaming		= 8,	// 炎上
            Freezing	= 9,	// 凍結

            // 局地的な特殊耐性
            ResistFire				= 10,	// 炎耐性
            ResistCold				= 11,	// 氷耐性
            ResistMagic				= 12,	// 魔力耐性
            ResistNegativeEnergy	= 13,	// 負のエネルギー耐性

            // 局地的な属性付与
            EnchantFire				= 14,	// 炎付与
            EnchantCold				= 15,	// 氷付与

            // 全体的な特殊耐性
            EnhanceAttack		= 16,		// 攻撃成功補正
            EnhanceDefense		= 17,		// 防御回避補正
            EnhanceDamage		= 18,		// ダメージ補正
            EnhanceDamageReduction	= 19,	// ダメージ軽減補正
            EnhanceStrength			= 20,	// 筋力増大
            EnhanceAgility			= 21,	// 敏捷増大
            EnhanceDexterity		= 22,	// 器用増大
            EnhanceVitality			= 23,	// 生命増大
            EnhanceIntelligence		= 24,	// 知力増大
            EnhanceSpiritual		= 25,	// 精神力増大
            EnhanceCharisma			= 26,	// 魅力増大
            EnhanceLuck				= 27,	// 幸運増大
            StatusDamageStrength	= 28,	// 筋力減少
            StatusDamageAgility		= 29,	// 敏捷減少
            StatusDamageDexterity	= 30,	// 器用減少
            StatusDamageVitality	= 31,	// 生命減少
            StatusDamageIntelligence= 32,	// 知力減少
            StatusDamageSpiritual	= 33,	// 精神力減少
            StatusDamageCharisma	= 34,	// 魅力減少
            StatusDamageLuck		= 35,	// 幸運減少

            // 視界不良
            LowVisibility			= 36,	// 視界低下
            Blindness				= 37,	// 盲目
            ResistLowVisibility		= 38,	// 視界低下耐性
            ResistBlindness			= 39,	// 盲目耐性

            /// <summary>
            /// ReflectionPhysical is the kind that ConditionParamReflectionPhysical reports and
            /// uses to find itself in a character's conditions.
            /// </summary>
            ReflectionPhysical		= 40,	// 物理攻撃反射

            Mirage					= 41,	// 幻惑

            Charm					= 42,	// 魅了
            Dominated				= 43,	// 支配

            Brainwashing			= 44,	// 洗脳
            Lich					= 45,	// リッチ
            Berserk					= 46,	// 狂乱
            Dead					= 47,	// 死亡
            /// <summary>
            /// Undead is the last value, so adding a new kind after it leaves every existing index
            /// unchanged. NumConditionKinds counts the enum names and therefore grows by itself.
            /// </summary>
            Undead					= 48,	// アンデッド
        }
        // 状態異常の数
        public static readonly int NumConditionKinds = Enum.GetNames( typeof( ConditionKinds ) ).Length;

        /// <summary>
        /// The kind identifies a status for lookups, and the name is also what ToString returns for
        /// display.
        /// </summary>
        public abstract ConditionKinds ConditionKind { get; }
        public abstract string ConditionName { get; }

        /// <summary>
        /// Defaults to true, so a status can be applied until something disables it. The
        /// SetCondition overrides shown return false while it is cleared, and Clone copies it.
        /// </summary>
        protected bool is_available = true;


        public ConditionParameter() {
        }


        // 利用可能かどうか（設定によって利用させられない状態異常を作るための措置）
        public virtual bool IsAvailable {
            get { return is_available; }
            set { is_available = value; }
        }

        // この状態異常の効果があるか
        public abstract bool IsEnableCondition { get; }


        // 状態異常をかける
        public abstract bool SetCondition( CharStatus cs, int n, Random rnd, RpgLogger log = null );

        // 状態異常を更新
        public abstract bool UpdateCondition( CharStatus cs, Random rnd, RpgLogger log = null );

        // 状態異常の解除
        public virtual void ResetCondition( CharStatus cs ) {
        }


        /** 文字化対応 */
        public override string ToString() {
            return ConditionName;
        }


        // 状態異常の説明取得
        public static string GetConditionDetails( ConditionKinds ck ) {
            // Each case returns text stored on the matching status class, so a new kind needs both
            // a case here and a CDetails on its class.
            switch( ck ) {
            case ConditionKinds.Blindness:
                return ConditionParamBlindness.CDetails;
            case ConditionKinds.Charm:
                return ConditionParamCharm.CDetails;
            case ConditionKinds.Curse:
                return ConditionParamCurse.CDetails;
            case ConditionKinds.Dead:
                return ConditionParamDead.CDetails;
            case ConditionKinds.Disease:
                return ConditionParamDisease.CDetails;
            case ConditionKinds.Dominated:
                return ConditionParamDominated.CDetails;
            case ConditionKinds.EnchantCold:
                return ConditionParamEnchantCold.CDetails;
            case ConditionKinds.EnchantFire:
                return ConditionParamEnchantFire.CDetails;
            // All twelve Enhance kinds share one class, whose CDetails is a method that takes the
            // kind instead of a single static string.
            case ConditionKinds.EnhanceAttack:
            case ConditionKinds.EnhanceDefense:
            case ConditionKinds.EnhanceDamage:
            case ConditionKinds.EnhanceDamageReduction:
            case ConditionKinds.EnhanceStrength:
            case ConditionKinds.EnhanceAgility:
            case ConditionKinds.EnhanceDexterity:
            case ConditionKinds.EnhanceVitality:
            case ConditionKinds.EnhanceIntelligence:
            case ConditionKinds.EnhanceSpiritual:
            case ConditionKinds.EnhanceCharisma:
            case ConditionKinds.EnhanceLuck:
                return ConditionParamEnhance.CDetails( ck );
            case ConditionKinds.Fear:
                return ConditionParamFear.CDetails;
            case ConditionKinds.Freezing:
                return ConditionParamFreezing.CDetails;
            case ConditionKinds.LowVisibility:
                return ConditionParamLowVisibility.CDetails;
            case ConditionKinds.Mirage:
                return ConditionParamMirage.CDetails;
            case ConditionKinds.Paralysis:
                return ConditionParamParalysis.CDetails;
            case ConditionKinds.Poison:
                return ConditionParamPoison.CDetails;
            case ConditionKinds.ReflectionPhysical:
                return ConditionParamReflectionPhysical.CDetails;
            case ConditionKinds.ResistBlindness:
                return ConditionParamResistBlindness.CDetails;
            case ConditionKinds.ResistCold:
                return ConditionParamResistCold.CDetails;
            case ConditionKinds.ResistFire:
                return ConditionParamResistFire.CDetails;
            case ConditionKinds.ResistLowVisibility:
                return ConditionParamResistLowVisibility.CDetails;
            case ConditionKinds.ResistMagic:
                return ConditionParamResistMagic.CDetails;
            case ConditionKinds.ResistNegativeEnergy:
                return ConditionParamResistNegativeEnergy.CDetails;
            case ConditionKinds.Sleep:
                return ConditionParamSleep.CDetails;
            // The eight StatusDamage kinds likewise share one class with a CDetails method keyed
            // by kind.
            case ConditionKinds.StatusDamageStrength:
            case ConditionKinds.StatusDamageAgility:
            case ConditionKinds.StatusDamageDexterity:
            case ConditionKinds.StatusDamageVitality:
            case ConditionKinds.StatusDamageIntelligence:
            case ConditionKinds.StatusDamageSpiritual:
            case ConditionKinds.StatusDamageCharisma:
            case ConditionKinds.StatusDamageLuck:
                return ConditionParamStatusDamage.CDetails( ck );
            case ConditionKinds.Stone:
                return ConditionParamStone.CDetails;
            case ConditionKinds.Tiredness:
                return ConditionParamTiredness.CDetails;
            case ConditionKinds.Undead:
                return ConditionParamUndead.CDetails;
            }
            // Kinds with no case, namely Flaming, Brainwashing, Lich and Berserk, fall through to
            // this placeholder text.
            return "unknown";
        }


        /// <summary>
        /// Each implementation shown builds a new instance and copies its counters and
        /// availability, giving an independent copy.
        /// </summary>
        public abstract object Clone();
    }
}
