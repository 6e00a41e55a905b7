/*
 * Implements a wizard support spell, usable in camp, that gives one member of the caster's group a
 * timed fire attack. RecalcMaxUses sets MaxUses from BaseUses, the caster's magic modifier and the
 * skill level. UseMagic rejects a null or dead target, then checks usability and cast success.
 * After that, if the target's fire enchant condition is available, it clears the cold enchant and
 * sets fire with a duration and damage taken from the caster. Serialization adds a version number
 * after the base data, and IsLearnable allows learning up to level 8.
 */
using System;
using System.IO;

namespace RpgParameters
{
    // ウィザードの魔法エンチャントウエポンファイヤー
    // 魔法使用回数は{5+(魔力-50)/50+スキルレベル*2}
    public class SkillParamWmgkEnchantWeaponFire : SkillParamMagic
    {
        /// <summary>
        /// Level cap. Besides limiting learning, each level adds two uses in RecalcMaxUses.
        /// </summary>
        public const int MaxLevel = 8;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_EnchantWeaponFire;

        // コンストラクタ -------------------------
        // デフォルト
        public SkillParamWmgkEnchantWeaponFire()
            : base()
        {
        }

        // 指定キャラクターの状態よりコンストラクタ
        public SkillParamWmgkEnchantWeaponFire(CharStatus cs)
            : base(cs)
        {
        }



        // プロパティ ---------------------

        // SkillParameter
        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillParamWmgkEnchantWeaponFire.SType; }
        }

        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParamWmgkEnchantWeaponFire.SCategory; }
        }

        public override SkillParamMagic.MagicClasses MagicClass
        {
            get { return SkillParamWmgkEnchantWeaponFire.SMagicClass; }
        }

        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillParamWmgkEnchantWeaponFire.SKind; }
        }

        public static readonly string SName = "エンチャントウエポンファイヤー";

        
        public static readonly string SDetails = "魔法使用対象者の攻撃に一時的に火の攻撃属性を付与する魔法。\n" +
            "スキルレベルが高いほどダメージ高く、継続する時間も延びる。最大スキルレベルは" + MaxLevel.ToString();
        
        public override string SkillName
        {
            get { return SkillParamWmgkEnchantWeaponFire.SName; }
        }

        public override string SkillDetails
        {
            get { return SkillParamWmgkEnchantWeaponFire.SDetails; }
        }

        // SkillParamMagic
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            get { return SkillParamMagic.ApplyTargetModes.MyMember; }
        }  // 対象は自分メンバー

        public override int EffectiveRange
        {
            get { return 3; }
        }

        // SkillParamLearningLevel
        public override int MaxSkillLevel
        {
            get { return SkillParamWmgkEnchantWeaponFire.MaxLevel; }
        }

        public override int BaseUses
        {
            // The starting count of uses that RecalcMaxUses builds on.
            get { return 5; }
        }

        public override bool IsUsableCamp
        {
            // Marks this spell as usable in camp, not only in battle.
            get { return true; }
        }

        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.Enhance; }
        }

        /// <summary>
        /// 残り使用可能回数を再計算
        /// </summary>
        /// <param name="cs"></param>
        public override void RecalcMaxUses(CharStatus cs)
        {
            // The modifier above 50 adds one use per full 50, and anything below 50 is clamped to
            // 0, so the bonus is never negative. For example, a modifier of 175 becomes 125, and
            // 125 / 50 gives 2; at skill level 3, MaxUses = 5 + 2 + 6 = 13. A modifier of 99 adds
            // nothing, because the integer division truncates 49 / 50 to 0.
            int m = this.GetMagicMod(cs, true);
            m -= 50;
            if (m < 0) m = 0;
            m /= 50;
            // Only MaxUses is set here; RemainsUses is left unchanged.
            this.MaxUses = this.BaseUses + m + this.SkillLevel * 2;
        }

        /// <summary>
        /// 魔法を使用する
        /// </summary>
        /// <param name="cs_own">使用者</param>
        /// <param name="cs_target">対象者</param>
        /// <param name="mygrp"></param>
        /// <param name="enegrp"></param>
        /// <param name="rnd"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp
            , Random rnd, RpgLogger log)
        {
            // A null or dead target makes the method return false before IsUsable is called, so no
            // use is consumed.
            if (cs_target == null) return false;	// エラー処理
            if (cs_target.IsConditionDead == true)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため" + this.MagicName + "は使えなかった");
                return false;
            }
            if (IsUsable(cs_own, log) == false) return false;

            // 魔法成功判定(変身判定)
            if (IsMagicSuccess(cs_own, rnd, log) == false)
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                // A failed cast costs one use and returns false.
                this.RemainsUses -= 1;	// 魔法を失敗しても減る
                return false;
            }

            // 成功
            ConditionParamEnchantFire cp_f = (ConditionParamEnchantFire)cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.EnchantFire];
            // The condition is picked out of ConditionParams by the enum value cast to int. When
            // IsAvailable is false, the else branch only logs, yet the use is still consumed and
            // true is returned.
            if (cp_f.IsAvailable == true)
            {
                ConditionParamEnchantCold cp_c = (ConditionParamEnchantCold)cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.EnchantCold];
                // The cold enchant is cleared before fire is set, so the target does not keep both
                // enchantments.
                cp_c.ResetCondition(cs_target);	// 冷気付与なら残っている可能性があるのを解除

                // Both the duration and the damage come from the caster, not the target, and the
                // damage also draws on rnd.
                int t = this.CalcShortTurn(cs_own);
                int a = this.FireDamageBase(cs_own, rnd);
                cp_f.SetCondition(cs_target, t, a, log);
                log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用して炎攻撃を得た");
            }
            else
            {
                // 何も起こらない
                log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用したが変化はなかった");
            }

            // One use is consumed on both success paths, whether or not the fire enchant was
            // applied.
            this.RemainsUses -= 1;	// 使用可能残り回数を減らす
            return true;
        }

        // パラメータI/O ------------------------------------
        #region パラメータI/O

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int ver = 1;
            w.Write(ver);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamWmgkEnchantWeaponFire");
            }

            // スキルレベルのチェック
            if (this.skill_level > SkillParamWmgkEnchantWeaponFire.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamWmgkEnchantWeaponFire");
            }
        }

        /// <summary>
        /// A default instance is built and then filled from the stream, so the stream must hold the
        /// full layout that Read expects.
        /// </summary>
        public static SkillParamWmgkEnchantWeaponFire ReadCreate(BinaryReader r)
        {
            SkillParamWmgkEnchantWeaponFire skp = new SkillParamWmgkEnchantWeaponFire();
            skp.Read(r);
            return skp;
        }

        public override object Clone()
        {
            SkillParamWmgkEnchantWeaponFire skp = new SkillParamWmgkEnchantWeaponFire();
            // Both use counters are copied together with the level, so the clone keeps its
            // remaining uses.
            skp.skill_level = this.skill_level;
            skp.max_uses = this.max_uses;
            skp.remains_uses = this.remains_uses;

            return skp;
        }

        #endregion

        /// <summary>
        /// 習得可能判定
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnable(CharStatus cs)
        {
            // Learnable while the skill is absent, or while its level is below 8.
            SkillParamWmgkEnchantWeaponFire skp = (SkillParamWmgkEnchantWeaponFire)cs.Skills.GetLearnedSkill(SKind);
            if (skp == null)
            {
                return true;
            }

            // 既に取得済みならLevelチェック
            if (skp.SkillLevel >= MaxLevel)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 習得済み判定
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParamWmgkEnchantWeaponFire.SKind);
        }
    }
}
