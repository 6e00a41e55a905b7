/*
 * A thief passive hide skill with a maximum of 25 levels. Its learnability check uses the
 * inherited generic rule instead of its own stat limits. GetHide turns the learned level into a
 * hide value of ten per level. It is saved the same way as the other learning-level skills: base
 * data, then version 1, with the level checked against MaxLevel on load.
 */
using System;

namespace RpgParameters
{
    public class SkillParamCTHide : SkillParamLearningLevel
    {
        public static readonly string SName = "盗賊の潜伏";
        public static readonly string SDetails = "敵に見つかりにくくなり、奇襲をしたり敵に見つからずに通り抜けれる確率が増える。" +
            "\n" + "敵を見つけるまでの判定にはグループ内の潜伏値の一番低いキャラの値が使用される。" +
            "\n" + "通り抜ける判定はグループ内のキャラ個々で判定する。" +
            "\n" + "スキルレベルが高いほど敵に見つかりにくい。" + "最大スキルレベルは" + MaxLevel.ToString() + "";
        public const int MaxLevel = 25;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassThief;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CT_Hide;
        public SkillParamCTHide() { }
        public override SkillParameter.SkillTypes SkillType { get { return SType; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SCategory; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SKind; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }

        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);
            int nVersion = 1;
            w.Write(nVersion);
        }
        /// <summary>
        /// This throws if the version is not 1 or if the level read by the base class is above 25.
        /// </summary>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int v = r.ReadInt32();
            if (v != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamCTHide");
            }
            if (skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamCTHide");
            }
        }
        public static SkillParamCTHide ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamCTHide skill = new SkillParamCTHide();
            skill.Read(r);
            return skill;
        }
        /// <summary>
        /// Only skill_level is copied.
        /// </summary>
        public override object Clone()
        {
            SkillParamCTHide skill = new SkillParamCTHide();
            skill.skill_level = skill_level;
            return skill;
        }
        /// <summary>
        /// This delegates to the inherited three-argument IsLearnable with this skill's kind and
        /// cap.
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            return IsLearnable(cs, SKind, MaxLevel);
        }
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SKind);
        }
        /// <summary>
        /// Level 12 gives 120. An unlearned skill gives 0.
        /// </summary>
        public static int GetHide(CharStatus cs)
        {
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }
            // The entry is cast to the base SkillParamLearningLevel type, so only SkillLevel is
            // read.
            SkillParamLearningLevel skill = (SkillParamLearningLevel)cs.Skills.SkillList[SKind];
            return skill.SkillLevel * 10;
        }
    }
}
