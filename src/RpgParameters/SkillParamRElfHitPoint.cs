/*
 * An elf racial passive that adds hit points, with a maximum of 5 levels. IsLearnable gates each
 * next level on character level alone. GetAddHP returns the skill level as it is, not multiplied
 * by ten. The skill is saved as base data followed by version 1, and the level is checked against
 * 5 when read back.
 */
using System;

namespace RpgParameters
{
    public class SkillParamRElfHitPoint : SkillParamLearningLevel
    {
        public static readonly string SName = "エルフの体力";
        public static readonly string SDetails = "ヒットポイントが増える。" + "\n" + "スキルレベルが高いほどヒットポイントが増える。" + "最大スキルレベルは" + MaxLevel.ToString() + "";
        public const int MaxLevel = 5;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceElf;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RElf_HitPoint;
        public SkillParamRElfHitPoint() { }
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
        /// This throws if the version is not 1 or if the loaded level is above 5.
        /// </summary>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int v = r.ReadInt32();
            if (v != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamRElfHitPoint");
            }
            if (skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamRElfHitPoint");
            }
        }
        public static SkillParamRElfHitPoint ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamRElfHitPoint skill = new SkillParamRElfHitPoint();
            skill.Read(r);
            return skill;
        }
        /// <summary>
        /// Only skill_level is copied.
        /// </summary>
        public override object Clone()
        {
            SkillParamRElfHitPoint skill = new SkillParamRElfHitPoint();
            skill.skill_level = skill_level;
            return skill;
        }
        /// <summary>
        /// n is the current level, and the check is for raising it to n+1. Level 0 needs character
        /// level 2, level 2 needs 6, and level 4 needs 10 to reach the cap of 5.
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            int n = GetSkillLevel(cs, SKind);
            if (n >= MaxLevel)
            {
                return false;
            }
            if (cs.CharLevel < n * 2 + 2)
            {
                return false;
            }
            return true;
        }
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SKind);
        }
        /// <summary>
        /// This returns 0 to 5: the raw skill level, or 0 if the skill is unlearned.
        /// </summary>
        public static int GetAddHP(CharStatus cs)
        {
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }
            SkillParamRElfHitPoint skill = (SkillParamRElfHitPoint)cs.Skills.SkillList[SKind];
            return skill.SkillLevel;
        }
    }
}
