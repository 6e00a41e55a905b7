/*
 * Passive race-special dexterity skill, learnable up to level 25, that adds SkillLevel * 10
 * dexterity: 70 at level 7 and at most 250, or 0 when the skill is not learned. Serialization
 * writes the base data and then version 1. Read expects that same order and throws on another
 * version or on a level above MaxLevel.
 */
using System;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// 種族特殊「器用」
    /// </summary>
    public class SkillParamRSDexterity : SkillParamLearningLevel
    {
        public static readonly string SName = "特殊(種族)の器用さ";

        public const int MaxLevel = 25;
        public const SkillTypes SType = SkillTypes.Passive;
        public const SkillCategories SCategory = SkillCategories.RaceSpecial;
        public const SkillKinds SKind = SkillKinds.RS_Dexterity;

        public SkillParamRSDexterity() { }

        public override SkillParameter.SkillTypes SkillType { get { return SkillTypes.Passive; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillCategories.RaceSpecial; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SkillKinds.RS_Dexterity; } }
        public override string SkillName { get { return SName; } }
        /// <summary>
        /// 習得できる上限レベル
        /// </summary>
        public override int MaxSkillLevel { get { return MaxLevel; } }

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            //バージョン
            int ver = 1;
            w.Write(ver);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            //バージョン
            int ver = r.ReadInt32();
            if (ver != 1) throw new System.Exception("バージョンの不一致 SkillParamRSDexterity");
            // The level bound is checked after base.Read has set skill_level.
            if (skill_level > MaxLevel) throw new System.Exception("読み込みエラー SkillParamRSDexterity");
        }

        public static SkillParamRSDexterity ReadCreate(BinaryReader r)
        {
            SkillParamRSDexterity s = new SkillParamRSDexterity();
            s.Read(r);
            return s;
        }

        /// <summary>
        /// Only the level is carried into the copy.
        /// </summary>
        public override object Clone()
        {
            SkillParamRSDexterity s = new SkillParamRSDexterity();

            s.skill_level = skill_level;

            return s;
        }

        /// <summary>
        /// Learnability is decided by the shared base helper, given this kind and the cap of 25.
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            return IsLearnable(cs, SkillKinds.RS_Dexterity, MaxLevel);
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RS_Dexterity);
        }

        public static int GetDexterity(CharStatus cs)
        {
            //習得していなければ0
            if (!IsLearnedSkill(cs)) return 0;

            // IsLearnedSkill has already confirmed the entry, so the lookup by kind finds it.
            SkillParamLearningLevel se = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RS_Dexterity];

            return se.SkillLevel * 10;
        }
    }
}
