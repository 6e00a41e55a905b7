/*
 * A human racial passive that raises Dexterity and has only one level. IsLearnable allows it once
 * the character reaches level 4. GetDexterity gives 10 when the skill is learned and 0 otherwise.
 * The skill is saved as base data followed by version 1, and a loaded level above 1 is rejected.
 */
using System;

namespace RpgParameters
{
    public class SkillParamRHumDexterity : SkillParamLearningLevel
    {
        public static readonly string SName = "人間の器用さ";
        public static readonly string SDetails = "ステータスパラメータの器用さが増える。" + "\n" + "スキルレベルが高いほど器用さが増える。" + "最大スキルレベルは" + MaxLevel.ToString() + "";
        public const int MaxLevel = 1;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceHuman;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RHum_Dexterity;
        public SkillParamRHumDexterity() { }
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
        /// The version must be 1, and the level must not be above 1.
        /// </summary>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int v = r.ReadInt32();
            if (v != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamRHumDexterity");
            }
            // The literal 1 here is the same as MaxLevel.
            if (skill_level > 1)
            {
                throw new Exception("読み込みエラー SkillParamRHumDexterity");
            }
        }
        public static SkillParamRHumDexterity ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamRHumDexterity skill = new SkillParamRHumDexterity();
            skill.Read(r);
            return skill;
        }
        /// <summary>
        /// Only skill_level is copied.
        /// </summary>
        public override object Clone()
        {
            SkillParamRHumDexterity skill = new SkillParamRHumDexterity();
            skill.skill_level = skill_level;
            return skill;
        }
        /// <summary>
        /// n can only be 0 or 1. At 0, the skill needs character level 4 or more. At 1, it is at
        /// the cap and can never be learned again.
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            int n = GetSkillLevel(cs, SKind);
            if (n >= MaxLevel)
            {
                return false;
            }
            if (cs.CharLevel < n * 4 + 4)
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
        /// This returns 10 when the skill is learned and 0 otherwise.
        /// </summary>
        public static int GetDexterity(CharStatus cs)
        {
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }
            // The entry is cast to the base SkillParamLearningLevel, so only SkillLevel is read.
            SkillParamLearningLevel skill = (SkillParamLearningLevel)cs.Skills.SkillList[SKind];
            return skill.SkillLevel * 10;
        }
    }
}
