/*
 * Defines a leveled passive thief-class skill whose level is capped at 25 and is turned into a
 * release value of ten points per level. Saving appends a version int of 1 after the base data.
 * Loading checks both that version and that the stored level does not exceed the cap. Learnability
 * is handed to the inherited IsLearnable overload with this skill's kind and cap. GetRelease
 * returns 0 when the skill is not learned.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamCTRelease : SkillParamLearningLevel
    {
        public readonly static string SName = "盗賊の解除";
        public readonly static string SDetails
            = "罠・鍵の解除。\n" +
              "スキルレベルが高いほど" +
              "難易度の高い罠・鍵の解除ができる。" +
              "最大スキルレベルは" + MaxLevel.ToString();

        /// <summary>
        /// This single cap feeds the details text, MaxSkillLevel, the load check and the
        /// learnability test.
        /// </summary>
        public const int MaxLevel = 25;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassThief;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CT_Release;

        public SkillParamCTRelease()
        {
        }

        public override SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Passive; }
        }

        public override SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassThief; }
        }

        public override SkillKinds Skillkind
        {
            get { return SkillKinds.CT_Release; }
        }

        public override string SkillName
        {
            get { return SName; }
        }

        public override string SkillDetails
        {
            get
            {
                return SDetails;
            }
        }

        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }


        // I/O用

        // ParameterTooltipで状態参照しているため、下記を更新する場合は、
        // そちらも変更する必要がある。
        public override void Write(BinaryWriter w)
        {
            // The write order (base data, then the version int) must match the read order in Read.
            base.Write(w);

            int v = 1;
            w.Write(v);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int v = r.ReadInt32();
            // A version other than 1, or a stored level above 25, aborts the load with an
            // exception.
            if (v != 1) throw new Exception("バージョンの不一致 " + "SkillParamCTRelease");
            if (skill_level > MaxLevel)
                throw new Exception("読み込みエラー " + "SkillParamCTRelease");
        }

        public static SkillParamCTRelease ReadCreate(BinaryReader r)
        {
            SkillParamCTRelease param = new SkillParamCTRelease();
            param.Read(r);
            return param;
        }

        public override object Clone()
        {
            SkillParamCTRelease param = new SkillParamCTRelease();
            // Only the level is copied to the clone.
            param.skill_level = this.skill_level;
            return param;
        }


        // 習得判定等

        public static bool IsLearnable(CharStatus cs)
        {
            // This skill's kind and cap are passed to the shared base overload, which holds the
            // actual rules for raising the level.
            return IsLearnable(cs, SkillParameter.SkillKinds.CT_Release,
                SkillParamCTRelease.MaxLevel);
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CT_Release);
        }

        public static int GetRelease(CharStatus cs)
        {
            // An unlearned skill returns 0 without touching the skill list.
            if (!IsLearnedSkill(cs))
                return 0;

            // The cast to the leveled base type throws if the stored entry is of another type.
            SkillParamLearningLevel param
                = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.CT_Release];
            // Example: level 1 yields 10 and level 25 yields 250.
            return param.SkillLevel * 10;
        }
    }
}
