/*
 * A fighter passive parry skill with a maximum of 15 levels. IsLearnable allows each next level
 * only when Dexterity and character level are high enough. GetParry turns the learned level into a
 * parry value of ten per level. Write and Read store a version number after the base data, so a
 * loaded save can be checked for version and level.
 */
using System;

namespace RpgParameters
{
    public class SkillParamCFParry : SkillParamLearningLevel
    {
        public static readonly string SName = "受け流し強化";
        public static readonly string SDetails = "攻撃を受け流す能力。" +
            "\n" + "スキルレベルが高いほど受け流す確率は上がる。" + "最大スキルレベルは" + MaxLevel.ToString() + "";
        public const int MaxLevel = 15;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_Parry;
        public SkillParamCFParry() { }
        public override SkillParameter.SkillTypes SkillType { get { return SType; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SCategory; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SKind; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }

        /// <summary>
        /// The base data is written first, then version 1. Read expects the same order.
        /// </summary>
        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);
            int nVersion = 1;
            w.Write(nVersion);
        }
        /// <summary>
        /// After the base data is read, this throws if the version is not 1 or the loaded level is
        /// above MaxLevel.
        /// </summary>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int v = r.ReadInt32();
            if (v != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamCFParry");
            }
            if (skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamCFParry");
            }
        }
        public static SkillParamCFParry ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamCFParry skill = new SkillParamCFParry();
            skill.Read(r);
            return skill;
        }
        /// <summary>
        /// Only skill_level is copied.
        /// </summary>
        public override object Clone()
        {
            SkillParamCFParry skill = new SkillParamCFParry();
            skill.skill_level = skill_level;
            return skill;
        }
        /// <summary>
        /// n is the current level, and the checks are for raising it to n+1. At level 3 the skill
        /// needs Dexterity of at least 60 and character level of at least 6. At level 0 it needs
        /// only Dexterity of at least 30.
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            int n = GetSkillLevel(cs, SKind);
            if (n >= MaxLevel)
            {
                return false;
            }
            if (cs.BaseParam.Dexterity < n * 10 + 30)
            {
                return false;
            }
            if (cs.CharLevel < n * 2)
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
        /// Level 7 gives 70. An unlearned skill gives 0.
        /// </summary>
        public static int GetParry(CharStatus cs)
        {
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }
            SkillParamCFParry skill = (SkillParamCFParry)cs.Skills.SkillList[SKind];
            return skill.SkillLevel * 10;
        }
    }
}
