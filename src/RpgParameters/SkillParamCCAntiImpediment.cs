/*
 * A passive class-common skill that lowers the chance of being impeded after taking a hit in
 * battle, with levels up to MaxLevel. Serialization writes a version number after the base data,
 * and reading rejects any other version or a level above the maximum. Static helpers decide
 * whether another level can be learned and turn the learned level into the anti-impediment value
 * read by combat code.
 */
using System;

namespace RpgParameters
{
    // 妨害への耐性
    public class SkillParamCCAntiImpediment : SkillParamLearningLevel
    {
        // 説明文
        public static readonly string SName = "妨害への耐性";
        /// <summary>
        /// MaxLevel is a const, so its value is already fixed when this text is built even though
        /// it is declared below.
        /// </summary>
        public static readonly string SDetails = "戦闘時に敵の攻撃を受けた場合、行動を妨害される場合がある。\n"
            + "妨害された場合、攻撃や魔法などの行動ができなくなるが、このスキルは妨害される確率を減らすものである。\n"
            + "スキルレベルが高いほど妨害される確率は減る。最大スキルレベルは" + MaxLevel.ToString();

        // 最大スキルレベル
        public const int MaxLevel = 10;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;

        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;

        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CC_AntiImpediment;

        public SkillParamCCAntiImpediment()
        {
        }

        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Passive; }
        }

        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassCommon; }
        }

        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillParameter.SkillKinds.CC_AntiImpediment; }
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

        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);

            // The version goes after the base data, and Read consumes the fields in the same
            // order.
            int nVersion = 1;
            w.Write(nVersion);
        }

        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int nVersion = r.ReadInt32();
            if (nVersion != 1)
                throw new Exception("バージョンの不一致 SkillParamCCAntiImpediment");
            // A stored level above MaxLevel is treated as corrupt data and loading stops with an
            // exception.
            if (skill_level > MaxLevel)
                throw new Exception("読み込みエラー SkillParamCCAntiImpediment");
        }

        public static SkillParamCCAntiImpediment ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamCCAntiImpediment sk =
                new SkillParamCCAntiImpediment();
            sk.Read(r);
            return sk;
        }

        public override object Clone()
        {
            SkillParamCCAntiImpediment sk =
                new SkillParamCCAntiImpediment();
            // Only the level is copied; the skill has no other state of its own.
            sk.skill_level = this.skill_level;
            return sk;
        }

        public static bool IsLearnable(CharStatus cs)
        {
            int nLevel = GetSkillLevel(cs, SkillParameter.SkillKinds.CC_AntiImpediment);

            // Learning stops at the maximum: at level 10 no further level is offered.
            if (nLevel >= MaxLevel)
                return false;

            // The character level must be at least twice the current skill level: with skill level
            // 3, CharLevel 6 or more is needed to learn level 4.
            if (cs.CharLevel < nLevel * 2)
                return false;

            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CC_AntiImpediment);
        }

        // 妨害度を返す
        public static int GetAntiImpediment(CharStatus cs)
        {
            if (!IsLearnedSkill(cs))
                return 0;
            // The direct dictionary lookup relies on the IsLearnedSkill check above.
            SkillParamLearningLevel spll = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CC_AntiImpediment];
            // The level is scaled by MaxLevel: level 4 gives 40, and level 10 gives 100.
            return spll.SkillLevel * MaxLevel;
        }
    }

}
