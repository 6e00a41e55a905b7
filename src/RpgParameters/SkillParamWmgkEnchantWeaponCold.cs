/*
 * Defines a wizard spell, usable in camp, that gives one ally a temporary cold attack enchantment
 * and clears any fire enchantment. RecalcMaxUses derives the number of uses from BaseUses, the
 * caster's magic modifier and the skill level. UseMagic checks the target, then the caster, then
 * rolls success. Only after that does it set the EnchantCold condition, with a duration from
 * CalcShortTurn and a power from ColdDamageBase. Serialisation adds a version number after the
 * base data, Read rejects levels above MaxLevel, and Clone copies the level and use counts.
 */
using System;
using System.IO;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// エンチャントウエポンコールドスキルのパラメータ
    /// </summary>
    public class SkillParamWmgkEnchantWeaponCold : SkillParamMagic
    {
        #region  クラス条数

        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public const int MaxLevel = 8;
        /// <summary>
        /// 固有のスキル識別
        /// </summary>
        public static readonly string SName = "エンチャントウエポンコールド";
        /// <summary>
        /// 固有スキル説明
        /// </summary>
        public static readonly string SDetails =
            "魔法使用対象者の攻撃に一時的に冷気の攻撃属性を付与する魔法。\n" +
            "スキルレベルが高いほどダメージ高く、継続する時間も延びる。最大スキルレベルは" +
            MaxLevel.ToString();
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillTypes SType = SkillTypes.Magic;
        /// <summary>
        /// スキルの種類
        /// </summary>
        public const SkillCategories SCategory = SkillCategories.ClassWizard;
        /// <summary>
        /// /魔法の種別
        /// </summary>
        public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillKinds SKind = SkillKinds.Wmgk_EnchantWeaponCold;

        #endregion
        #region 初期化

        /// <summary>
        /// レベル0で作る
        /// </summary>
        public SkillParamWmgkEnchantWeaponCold() : base()
        {
        }
        /// <summary>
        /// キャラステータスから作る
        /// </summary>
        /// <param name="cs"></param>
        public SkillParamWmgkEnchantWeaponCold(CharStatus cs) : base(cs)
        {

        }
        #endregion
        #region スキルパラメータ
        /// <summary>
        /// スキル種別
        /// </summary>
        public override SkillTypes SkillType
        {
            get { return SkillTypes.Magic; }
        }
        /// <summary>
        /// スキルの種類
        /// </summary>
        public override SkillCategories SkillCategory
        {
            get { return SkillCategories.ClassWizard; }
        }
        /// <summary>
        /// /魔法の種別
        /// </summary>
        public override MagicClasses MagicClass
        {
            get { return MagicClasses.WizardMagic; }
        }
        /// <summary>
        /// スキル識別
        /// </summary>
        public override SkillKinds Skillkind
        {
            get { return SkillKinds.Wmgk_EnchantWeaponCold; }
        }
        /// <summary>
        /// スキル名
        /// </summary>
        public override string SkillName
        {
            get { return SkillParamWmgkEnchantWeaponCold.SName; }
        }
        /// <summary>
        /// スキル説明
        /// </summary>
        public override string SkillDetails
        {
            get { return SkillParamWmgkEnchantWeaponCold.SDetails; }
        }
        /// <summary>
        /// 魔法適用対象者タイプ
        /// </summary>
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            // MyMember makes cs_target one of the caster's own party, and UseMagic enchants it
            // directly.
            get { return SkillParamMagic.ApplyTargetModes.MyMember; }
        }
        /// <summary>
        /// 魔法の有効射程距離の取得
        /// </summary>
        public override int EffectiveRange
        {
            get
            {
                return 3;
            }
        }
        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public override int MaxSkillLevel
        {
            get
            {
                return SkillParamWmgkEnchantWeaponCold.MaxLevel;
            }
        }
        /// <summary>
        /// 基本1回タイプあたりの使用可能回数
        /// </summary>
        public override int BaseUses
        {
            // Five base uses is the starting value that RecalcMaxUses adds to.
            get { return 5; }
        }
        /// <summary>
        /// キャンプで使用できるか
        /// </summary>
        public override bool IsUsableCamp
        {
            get { return true; }
        }
        /// <summary>
        /// 魔法の効果の種別を取得
        /// </summary>
        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            get { return SkillParamMagic.MagicEffectKinds.Enhance; }
        }
        /// <summary>
        /// 最大使用回数を再計算する
        /// </summary>
        public override void RecalcMaxUses(CharStatus cs)
        {
            int imgmod = GetMagicMod(cs, true);//魔力調整
            // Only the part of the magic modifier above 50 counts, giving one extra use per full
            // 50, and anything at or below 50 gives 0. For example, a modifier of 130 gives
            // (130-50)/50 = 1, so with skill level 3 MaxUses is 5 + 1 + 6 = 12.
            imgmod -= 50;
            if (imgmod < 0) { imgmod = 0; }
            imgmod /= 50;
            this.MaxUses = BaseUses + imgmod + this.SkillLevel * 2;
        }
        /// <summary>
        /// 魔法の使用
        /// </summary>
        /// <param name="cs_own"></param>
        /// <param name="cs_target"></param>
        /// <param name="mygrp"></param>
        /// <param name="enegrp"></param>
        /// <param name="rnd"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public override bool UseMagic(CharStatus cs_own,
            CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp,
            Random rnd, RpgLogger log)
        {
            // A null or dead target returns false before IsUsable, so no use is spent.
            if (cs_target == null) { return false; }
            //対象が死んでいる場合
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
                return false;
            }
            //使用できるか
            if (!IsUsable(cs_own, log))
            {
                // Returns before the success roll, so a refused cast costs nothing.
                return false;
            }
            //成功率
            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                // A failed roll spends one use and leaves the target unchanged.
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                this.RemainsUses--;
                return false;
            }
            //エンチャント状態
            ConditionParamEnchantCold pcpar = (ConditionParamEnchantCold)cs_target.CharCondition.ConditionParams[
                (int)ConditionParameter.ConditionKinds.EnchantCold];
            // IsAvailable on the target's cold condition decides whether the enchant is applied.
            // If it is false, the cast still spends a use and returns true.
            if (pcpar.IsAvailable)
            {
                //炎属性を打ち消す
                ConditionParamEnchantFire pcpar2 = (ConditionParamEnchantFire)cs_target.CharCondition.ConditionParams[
                    (int)ConditionParameter.ConditionKinds.EnchantFire];
                // Fire enchantment is reset first, so after a successful cast the target carries
                // cold and not fire.
                pcpar2.ResetCondition(cs_target);
                //対象への効果を得る
                int sn = CalcShortTurn(cs_own, 0, null);//継続ターン
                int pow = ColdDamageBase(cs_own, null, null);//ダメージ
                // The duration and power are both computed from the caster, not the target, and
                // SetCondition receives them together with the log.
                pcpar.SetCondition(cs_target, sn, pow, log);
                log.AddLine(cs_target.CharName + "に" + MagicName + "を使用して冷気攻撃を得た");
            }
            else
            {
                log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
            }
            // One use is spent per cast, whether or not the enchant was applied.
            this.RemainsUses--; //!<使ったので、回数減
            return true;
        }
        //----------シリアライズとクローン

        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="w"></param>
        public override void Write(BinaryWriter w)
        {
            // The version number follows the base data, and Read expects it in the same order.
            base.Write(w);
            int itv = 1; //!<バージョン
            w.Write(itv);
        }
        /// <summary>
        /// 読み込んで設定
        /// </summary>
        /// <param name="r"></param>
        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int itv = r.ReadInt32();
            if (itv != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamWmgkEnchantWeaponCold");
            }
            // A stored level above MaxLevel (8) aborts the load instead of being clamped.
            if (this.skill_level > SkillParamWmgkEnchantWeaponCold.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamWmgkEnchantWeaponCold");
            }
        }
        /// <summary>
        /// 読み込んで作成
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static SkillParamWmgkEnchantWeaponCold ReadCreate(BinaryReader r)
        {
            // Starts from the level 0 constructor and lets Read fill in the stored values.
            SkillParamWmgkEnchantWeaponCold sp = new SkillParamWmgkEnchantWeaponCold();
            sp.Read(r);
            return sp;
        }
        /// <summary>
        /// クローンの作成
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Copies only the level and the maximum and remaining uses into a new level 0
            // instance.
            SkillParamWmgkEnchantWeaponCold sg = new SkillParamWmgkEnchantWeaponCold();
            sg.skill_level = this.skill_level;
            sg.max_uses = this.max_uses;
            sg.remains_uses = this.remains_uses;
            return sg;
        }

        #endregion
        #region クラスメソッド

        /// <summary>
        /// スキルを取れるかどうか
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnable(CharStatus cs)
        {
            // Null from the lookup means not yet learned, so the skill can be taken. Otherwise it
            // stays learnable until its level reaches 8.
            SkillParamWmgkEnchantWeaponCold sp =
                (SkillParamWmgkEnchantWeaponCold)cs.Skills.GetLearnedSkill(SkillKinds.Wmgk_EnchantWeaponCold);
            if (sp == null)
            {
                return true;
            }
            //上限チェック
            if (sp.SkillLevel >= SkillParamWmgkEnchantWeaponCold.MaxLevel)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 習っているかどうか
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Wmgk_EnchantWeaponCold);
        }

        #endregion
    }
}
