/*
 * Defines a passive fighter-class skill that has no level of its own. It carries fixed type,
 * category and kind values, a name and a details text, and a one-int version tag that is saved
 * after the base class data. Static helpers decide whether a character may learn it: the skill
 * must be absent from the character's skill set, and the character's base strength must be at
 * least 60.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
    public class SkillParamCFAttackSwapStr : SkillParameter
    {
        public readonly static string SName = "戦士の剣術";
        public readonly static string SDetails
            = "通常、攻撃の命中判定に使用されるステータスパラメータは器用さだが" +
              "このスキルを修得することで力強さが使用されるようになる。";

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
        /// <summary>
        /// The instance properties below return the same values as these constants, so a change to
        /// one needs the matching change in the other.
        /// </summary>
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_AttackSwapStr;

        public SkillParamCFAttackSwapStr()
        {
        }

        public override SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Passive; }
        }

        public override SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassFighter; }
        }

        public override SkillKinds Skillkind
        {
            get { return SkillKinds.CF_AttackSwapStr; }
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


        // I/O用

        // ParameterTooltipで状態参照しているため、下記を更新する場合は、
        // そちらも変更する必要がある。
        public override void Write(BinaryWriter w)
        {
            // The base data is written first and the version int after it. Read consumes them in
            // the same order, so the two methods must change together.
            base.Write(w);

            int v = 1;
            w.Write(v);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int v = r.ReadInt32();
            // Any version other than 1 aborts the load with an exception rather than skipping the
            // record.
            if (v != 1) throw new Exception("バージョンの不一致 " + "SkillParamCFAttackSwapStr");
        }

        public static SkillParamCFAttackSwapStr ReadCreate(BinaryReader r)
        {
            SkillParamCFAttackSwapStr param = new SkillParamCFAttackSwapStr();
            param.Read(r);
            return param;
        }

        public override object Clone()
        {
            // Nothing is copied from this instance; the copy is a freshly constructed object.
            SkillParamCFAttackSwapStr param = new SkillParamCFAttackSwapStr();
            return param;
        }


        // 習得判定等

        public static bool IsLearnable(CharStatus cs)
        {
            // An already learned skill is refused before strength is looked at.
            if (IsLearnedSkill(cs)) return false;

            // Example: a base strength of 59 returns false and 60 returns true.
            if (cs.BaseParam.Strength < 60) return false;

            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(
                SkillParameter.SkillKinds.CF_AttackSwapStr);
        }
    }
}
