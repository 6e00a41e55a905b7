/*
 * Defines a common-class spell that gives one living member of the caster's group a timed
 * protection, stored in the target's ResistNegativeEnergy condition; the Death spell checks that
 * condition before it rolls. Its use count is recomputed from the caster's magic modifier and
 * skill level, on top of a base of five. UseMagic validates the target before the caster, so a
 * null or dead target costs nothing. Serialization, cloning and learnability follow the other
 * spells: base data then version 1, use counts copied, and levels up to five.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamCOMmgkResistNegativeEnergy : SkillParamCOMmgkResistBase
    {
        public static readonly string SName = "レジストネガティブエナジー";
        public static readonly string SDetails = 
            "魔法使用対象者に一部の死霊魔法を一定時間効かなくさせる魔法。\n" +
            "スキルレベルが高くなるほど継続する時間が延びる。" +
            "最大スキルレベルは" + MaxLevel.ToString() + "\n";

        // 最大スキルレベル
        public const int MaxLevel = 5;

        // スキルの種類
        public const SkillTypes SType = SkillTypes.Magic;
        // スキルの分類
        public const SkillCategories SCategory = SkillCategories.ClassCommon;
        // スキルの海種類
        public const SkillKinds SKind = SkillKinds.COMmgk_ResistNegativeEnergy;

        // コンストラクタ
        public SkillParamCOMmgkResistNegativeEnergy()
        {
        }

        /// <summary>
        /// 使用者のステータスを考慮して作成する
        /// </summary>
        /// <param name="cs">使用者のステータス</param>
        public SkillParamCOMmgkResistNegativeEnergy(CharStatus cs)
            : base(cs)
        {
        }

        // スキルの種類プロパティ
        public override SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Magic; }
        }

        // スキルの分類プロパティ
        public override SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassCommon; }
        }

        // 魔法の分類プロパティ
        public override SkillParamMagic.MagicClasses MagicClass
        {
            get { return SkillParamMagic.MagicClasses.CommonMagic; }
        }

        // スキルの種類プロパティ
        public override SkillKinds Skillkind
        {
            get { return SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy; }
        }

        // スキル名プロパティ
        public override string SkillName
        {
            get { return SName; }
        }

        // スキル詳細プロパティ
        public override string SkillDetails
        {
            get { return SDetails; }
        }


        // 魔法の適用対象
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            get { return SkillParamMagic.ApplyTargetModes.MyMember; }
        }

        // 最大習得レベル
        public override int MaxSkillLevel
        {
            get
            {
                return MaxLevel;
            }
        }

        // 基本使用回数プロパティ
        public override int BaseUses
        {
            get
            {
                return 5;
            }
        }
        // 魔法ランク
        public override int MagicRank
        {
            get { return 2; }
        }

        /// <summary>
        /// 最大使用回数の再計算
        /// </summary>
        public override void RecalcMaxUses(CharStatus cs)
        {
            int mm = GetMagicMod(cs, true);

            // Only the part of the modifier above 50 counts, in whole steps of 50. A modifier
            // below 50 adds nothing instead of going negative.
            mm -= 50;
            if (mm < 0)
            {
                mm = 0;
            }
            mm = mm / (50);

            // Example: a modifier of 175 gives (175-50)/50 = 2, so at skill level 3 MaxUses is 5 +
            // 2 + 6 = 13. A modifier of 40 at level 1 gives 5 + 0 + 2 = 7.
            this.MaxUses = this.BaseUses + mm + this.SkillLevel * 2;
        }


        // 魔法の実行
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            if (cs_target == null)
            {
                // A missing target returns false without logging or spending a use.
                return false;
            }

            // 死亡しているキャラクターは対象ではない
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
                // A dead target is logged and refused before IsUsable runs, so no use is spent.
                return false;
            }

            // 魔法が効果があるかどうか
            if (!IsUsable(cs_own, log))
            {
                return false;
            }

            // ネガティブエナジー防御
            ConditionParamResistNegativeEnergy res_ne = (ConditionParamResistNegativeEnergy)cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.ResistNegativeEnergy];
            // The turn count is computed only when the condition can be set, and the random source
            // is passed on to SetCondition.
            if (res_ne.IsAvailable)
            {

                int ret = this.CalcResistTurn(cs_own, 0, log);
                
                res_ne.SetCondition(cs_target,ret,rnd,log);



                log.AddLine(cs_target.CharName + "に" + MagicName + "を使用してネガティブエナジー防御を得た");
            }
            else
            {
                log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
            }

            // 使用回数は減らす
            RemainsUses--;
            // The use is spent whether or not the condition was available, and the cast still
            // counts as done.
            return true;
        }

        // 詳細データを書き込む
        public override void Write(BinaryWriter w)
        {
            base.Write(w);
            int version = 1;
            w.Write(version);
        }

        // 詳細データを読み込む
        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int version = r.ReadInt32();
            if (version != 1)
            {
                // Read mirrors Write: base data first, then version 1; any other version, or a
                // stored level above 5, throws.
                throw new Exception("バージョンの不一致 SkillParamCOMmgkResistNegativeEnergy");
            }

            // 以下、簡易読み込みエラー診断
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamCOMmgkResistNegativeEnergy");
            }
        }

        // データの読み込みをしてインスタンスを作成する
        public static SkillParamCOMmgkResistNegativeEnergy ReadCreate(BinaryReader r)
        {
            SkillParamCOMmgkResistNegativeEnergy p = new SkillParamCOMmgkResistNegativeEnergy();
            p.Read(r);
            return p;
        }

        // クローン
        public override object Clone()
        {
            SkillParamCOMmgkResistNegativeEnergy ret = new SkillParamCOMmgkResistNegativeEnergy();
            ret.skill_level = this.skill_level;
            ret.max_uses = this.max_uses;
            // The clone copies the level and both use counts.
            ret.remains_uses = this.remains_uses;
            return ret;
        }

        // 習得可能かどうか
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamCOMmgkResistNegativeEnergy s = (SkillParamCOMmgkResistNegativeEnergy)cs.Skills.GetLearnedSkill(SkillKinds.COMmgk_ResistNegativeEnergy);
            if (s == null)
            {
                // An unlearned spell can always be learned; after that, only until level 5.
                return true;
            }
            if (s.SkillLevel >= MaxLevel)
            {
                return false;
            }
            return true;
        }

        // 習得済みかどうか判定
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy);
        }
    }
}
