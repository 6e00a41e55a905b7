/*
 * Defines a priest spell, usable in camp, that clears the disease condition from one member of the
 * caster's side. UseMagic checks the target before the caster's ability to cast and has no success
 * roll. It spends a use whether or not the target was diseased. Read and Write add a version
 * number after the base data, Read rejects levels above MaxLevel, and Clone copies the level and
 * use counts into a new instance. IsLearnable and IsLearnedSkill answer from the character's
 * learned-skill list.
 */
using System;
using System.IO;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// Pracpt Magic リムーブディジーズ
    /// </summary>
    public class SkillParamPmgkRemoveDisease : SkillParamMagic
    {
        #region  クラス条数

        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public const int MaxLevel = 5;
        /// <summary>
        /// 固有のスキル識別
        /// </summary>
        public static readonly string SName = "リムーブディジーズ";
        /// <summary>
        /// 固有スキル説明
        /// </summary>
        public static readonly string SDetails =
            "魔法使用対象の病気を治療する僧侶魔法。\n";
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillTypes SType = SkillTypes.Magic;
        /// <summary>
        /// スキルの種類
        /// </summary>
        public const SkillCategories SCategory = SkillCategories.ClassPriest;
        /// <summary>
        /// /魔法の種別
        /// </summary>
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillKinds SKind = SkillKinds.Pmgk_RemoveDisease;

        #endregion
        #region 初期化

        /// <summary>
        /// レベル0で作る
        /// </summary>
        public SkillParamPmgkRemoveDisease() : base()
        {
        }
        /// <summary>
        /// キャラステータスから作る
        /// </summary>
        /// <param name="cs"></param>
        public SkillParamPmgkRemoveDisease(CharStatus cs) : base(cs)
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
            get { return SkillCategories.ClassPriest; }
        }
        /// <summary>
        /// /魔法の種別
        /// </summary>
        public override MagicClasses MagicClass
        {
            get { return MagicClasses.PriestMagic; }
        }
        /// <summary>
        /// スキル識別
        /// </summary>
        public override SkillKinds Skillkind
        {
            get { return SkillKinds.Pmgk_RemoveDisease; }
        }
        /// <summary>
        /// スキル名
        /// </summary>
        public override string SkillName
        {
            get { return SkillParamPmgkRemoveDisease.SName; }
        }
        /// <summary>
        /// スキル説明
        /// </summary>
        public override string SkillDetails
        {
            get { return SkillParamPmgkRemoveDisease.SDetails; }
        }
        /// <summary>
        /// 魔法適用対象者タイプ
        /// </summary>
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            // MyMember makes cs_target one of the caster's own party, and UseMagic acts on it
            // directly.
            get { return SkillParamMagic.ApplyTargetModes.MyMember; }
        }
        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public override int MaxSkillLevel
        {
            get
            {
                return SkillParamPmgkRemoveDisease.MaxLevel;
            }
        }
        /// <summary>
        /// キャンプで使用できるか
        /// </summary>
        public override bool IsUsableCamp
        {
            // Returning true allows this spell to be cast in camp as well as in battle.
            get { return true; }
        }
        /// <summary>
        /// 魔法ランク
        /// </summary>
        public override int MagicRank
        {
            // Rank 3 is fixed and does not depend on skill level.
            get { return 3; }
        }
        /// <summary>
        /// 魔法の効果の種別を取得
        /// </summary>
        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            get { return SkillParamMagic.MagicEffectKinds.CureCondition; }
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
            // A null target returns false before anything else, so nothing is logged and no use is
            // spent.
            if (cs_target == null) { return false; }
            //対象が死んでいる場合
            if (cs_target.IsConditionDead)
            {
                // A dead target also returns false before IsUsable runs, so the cast costs no use.
                log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
                return false;
            }
            //使用できるか
            if (!IsUsable(cs_own, log))
            {
                return false;
            }
            // ConditionParams is indexed by the ConditionKinds value cast to int, so the Disease
            // entry is read straight from the target's conditions.
            ConditionParameter pcpar = cs_target.CharCondition.ConditionParams[
                (int)ConditionParameter.ConditionKinds.Disease];
            // Because there is no success roll, a usable cast always clears an active disease
            // through ResetCondition.
            if (pcpar.IsEnableCondition)
            {
                pcpar.ResetCondition(cs_target);
                log.AddLine(cs_target.CharName + "に" + MagicName + "を使用して病気は治った");
            }
            else
            {
                log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
            }
            // A use is spent and true is returned even when there was no disease to cure.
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
            // The version number follows the base data, and Read expects it in that same order.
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
                throw new Exception("バージョンの不一致 SkillParamPmgkRemoveDisease");
            }
            // A stored level above MaxLevel (5) aborts the load instead of being clamped.
            if (this.skill_level > SkillParamPmgkRemoveDisease.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamPmgkRemoveDisease");
            }
        }
        /// <summary>
        /// 読み込んで作成
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static SkillParamPmgkRemoveDisease ReadCreate(BinaryReader r)
        {
            SkillParamPmgkRemoveDisease sp = new SkillParamPmgkRemoveDisease();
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
            SkillParamPmgkRemoveDisease sg = new SkillParamPmgkRemoveDisease();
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
            // stays learnable until its level reaches MaxLevel.
            SkillParamPmgkRemoveDisease sp =
                (SkillParamPmgkRemoveDisease)cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_RemoveDisease);
            if (sp == null)
            {
                return true;
            }
            //上限チェック
            if (sp.SkillLevel >= SkillParamPmgkRemoveDisease.MaxLevel)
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
            return cs.Skills.IsLearnedSkill(SkillKinds.Pmgk_RemoveDisease);
        }

        #endregion
    }
}
