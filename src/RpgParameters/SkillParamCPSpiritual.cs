/*
 * Passive priest skill that raises a character's spiritual-power stat, learned in up to three
 * levels. IsLearnable allows each next level only once the character's level is high enough, and
 * GetSpiritual turns the current skill level into a flat bonus of ten per level. The remaining
 * properties return fixed descriptive values. Write and Read store the base fields followed by a
 * version number, and Read rejects any other version or a level above the maximum.
 */
using System;
using System.IO;

namespace RpgParameters
{
	public class SkillParamCPSpiritual : SkillParamLearningLevel
	{
        public static readonly string SName = "僧侶の精神力";
        public static readonly string SDetails = "ステータスパラメータの精神力が増える。\n" +
            "スキルレベルが高いほど精神力が増える。" +
            "最大スキルレベルは" + MaxLevel;

        public const int MaxLevel = 3;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CP_Spiritual;

        public SkillParamCPSpiritual() : base()
        {
        }

        // Public Property
        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Passive; }
        }
        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassPriest; }
        }
        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillParameter.SkillKinds.CP_Spiritual; }
        }
        public override string SkillName
        {
            get { return SName; }
        }
        public override string SkillDetails
        {
            get { return SDetails; }
        }
        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }


        //////////////////////////////////////////////////////////////
        // Public Function
        public override void Write(BinaryWriter w)
        {
            base.Write(w);
            // Version 1 follows the base fields and must match what Read checks.
            int ver = 1;
            w.Write(ver);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new System.Exception("バージョンの不一致 " + "SkillParamCPSpiritual");
            }
            // A stored level above 3 is treated as corrupt data.
            if (this.skill_level > MaxLevel)
            {
                throw new System.Exception("読み込みエラー " + "SkillParamCPSpiritual");
            }
        }

        public static SkillParamCPSpiritual ReadCreate(BinaryReader r)
        {
            SkillParamCPSpiritual skill = new SkillParamCPSpiritual();
            skill.Read(r);
            return skill;
        }

        public override object Clone()
        {
            SkillParamCPSpiritual param = new SkillParamCPSpiritual();
            // Only the level is copied.
            param.skill_level = this.skill_level;
            return param;
        }


        public static bool IsLearnable(CharStatus cs)
        {
            int slv = SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CP_Spiritual);
            // A skill already at level 3 cannot rise further.
            if (slv >= MaxLevel)
            {
                return false;
            }
            else
            {
                // Each next level needs character level slv*4+4, so going from 0 to 1 needs
                // character level 4, from 1 to 2 needs 8, and from 2 to 3 needs 12.
                if (cs.CharLevel < slv * 4 + 4)
                {
                    return false;
                }
            }
            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CP_Spiritual);
        }

        public static int GetSpiritual(CharStatus cs)
        {
            if (IsLearnedSkill(cs))
            {
                // The list entry is read directly only after IsLearnedSkill confirms the skill is
                // learned; each level adds 10, so level 3 gives 30.
                SkillParamLearningLevel sparam = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CP_Spiritual];
                return sparam.SkillLevel * 10;
            }
            else
            {
                // Characters who have not learned the skill get no bonus.
                return 0;
            }
        }
    }
}
