/*
 * Defines the wizard passive skill, up to five levels, whose level is tied to cold spell damage.
 * This class only stores the level and exposes it through GetLevel, so how the level changes
 * damage is decided by whatever reads it. Learning the next level requires both a wizard magic
 * modifier and a character level that grow with the level already held. Saving writes the base
 * data and then version 1; loading rejects any other version or a level above five.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamCWEnhanceMagicCold : SkillParamLearningLevel
    {
        public static readonly string SName = "冷気魔法強化";
        public static readonly string SDetails = "冷気系魔法を使用したときにダメージが増える。\n"+
            "スキルレベルが高いほどダメージが増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        // 最大スキルレベル
        public const int MaxLevel = 5;

        // スキルの種類
        public const SkillTypes SType = SkillTypes.Passive;
        // スキルの分類
        public const SkillCategories SCategory = SkillCategories.ClassWizard;
        // スキルの海種類
        public const SkillKinds SKind = SkillKinds.CW_EnhanceMagicCold;

        public SkillParamCWEnhanceMagicCold()
        {
        }

        // スキルの種類プロパティ
        public override SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Passive; }
        }

        // スキルの分類プロパティ
        public override SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassWizard; }
        }


        // スキルの種類プロパティ
        public override SkillKinds Skillkind
        {
            get { return SkillParameter.SkillKinds.CW_EnhanceMagicCold; }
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

        // 最大スキル習得レベル
        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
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
                // The version is checked right after the base data, matching the order Write uses.
                throw new Exception("バージョンの不一致 SkillParamCWEnhanceMagicCold");
            }

            // 以下、簡易読み込みエラー診断
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamCWEnhanceMagicCold");
            }
        }

        // データの読み込みをしてインスタンスを作成する
        public static SkillParamCWEnhanceMagicCold ReadCreate(BinaryReader r)
        {
            SkillParamCWEnhanceMagicCold p = new SkillParamCWEnhanceMagicCold();
            p.Read(r);
            return p;
        }

        // クローン
        public override object Clone()
        {
            SkillParamCWEnhanceMagicCold ret = new SkillParamCWEnhanceMagicCold();
            // Only the level is copied, since this passive skill has no use counts.
            ret.skill_level = this.skill_level;
            return ret;
        }

        // 習得可能かどうか
        public static bool IsLearnable(CharStatus cs)
        {
            int level = SkillParamLearningLevel.GetSkillLevel(cs, SkillKinds.CW_EnhanceMagicCold);
            if (level >= MaxLevel)
            {
                return false;
            }
            // The wizard modifier must reach level*10+50: 50 for the first level, 60 for the
            // second, up to 90 for the fifth.
            if (cs.GetWizardMagicMod(true) < level * 10 + 50)
            {
                return false;
            }
            // The character level must reach level*3. The first level has no character level
            // requirement, and the fifth (from level 4) needs character level 12.
            if (cs.CharLevel < level * 3)
            {
                return false;
            }
            return true;
        }

        // 習得済みかどうか判定
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CW_EnhanceMagicCold);
        }

        // 冷気魔法強化レベルの取り出し
        public static int GetLevel(CharStatus cs)
        {
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }

            SkillParamLearningLevel s = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.CW_EnhanceMagicCold];
            // Returns the raw level, 0 to 5, with 0 for an unlearned skill; the cast assumes the
            // stored entry derives from SkillParamLearningLevel.
            return s.SkillLevel;
        }
    }
}
