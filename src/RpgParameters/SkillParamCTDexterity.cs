/*
 * Defines a leveled passive thief-class skill that adds dexterity. Its level lives in the
 * inherited skill_level field, which Clone copies and Read checks against an upper bound of 3,
 * after the base data and a version int of 1. The static IsLearnable ties each next level to the
 * character's level. GetDexterity turns the learned level into a bonus of ten points per level, or
 * 0 when the skill is not learned.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
    public class SkillParamCTDexterity : SkillParamLearningLevel
    {
        public readonly static string SName = "盗賊の器用さ";
        public readonly static string SDetails
            = "ステータスパラメータの器用さが増える。\n" +
              "スキルレベルが高いほど器用さが増える。" +
              "最大スキルレベルは" + MaxLevel.ToString();

        /// <summary>
        /// This constant is used by SDetails and IsLearnable, while MaxSkillLevel and the Read
        /// check use the literal 3, so changing the cap means changing all of them.
        /// </summary>
        public const int MaxLevel = 3;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassThief;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CT_Dexterity;

        public SkillParamCTDexterity()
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
            get { return SkillKinds.CT_Dexterity; }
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
            get { return 3; }
        }


        // I/O用

        // ParameterTooltipで状態参照しているため、下記を更新する場合は、
        // そちらも変更する必要がある。
        public override void Write(BinaryWriter w)
        {
            // The base data comes first and the version int second; Read expects exactly this
            // order.
            base.Write(w);

            int v = 1;
            w.Write(v);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int v = r.ReadInt32();
            if (v != 1) throw new Exception("バージョンの不一致 " + "SkillParamCTDexterity");
            // A stored level above 3 aborts the load, so a loaded skill never exceeds the cap;
            // level 0 passes this check.
            if (skill_level > 3)
                throw new Exception("読み込みエラー " + "SkillParamCTDexterity");
        }

        public static SkillParamCTDexterity ReadCreate(BinaryReader r)
        {
            SkillParamCTDexterity param = new SkillParamCTDexterity();
            param.Read(r);
            return param;
        }

        public override object Clone()
        {
            SkillParamCTDexterity param = new SkillParamCTDexterity();
            // Only the level is carried over to the copy.
            param.skill_level = this.skill_level;
            return param;
        }


        // 習得判定等

        // スキルを新規習得可能か
        // レベルが上がるに連れて必要レベルが上がる。
        // 　0 -> 1 : Lv4
        // 　1 -> 2 : Lv8
        // 　2 -> 3 : Lv12
        public static bool IsLearnable(CharStatus cs)
        {
            int currentSkillLv =
                GetSkillLevel(cs, SkillParameter.SkillKinds.CT_Dexterity);

            // A skill already at level 3 cannot be raised further, whatever the character's level.
            if (currentSkillLv >= MaxLevel)
                return false;

            // The required character level is 4 × (current skill level + 1). Example: at skill
            // level 1 a character needs level 8, so a level-7 character is refused and a level-8
            // one is accepted.
            if (cs.CharLevel < currentSkillLv * 4 + 4)
                return false;

            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CT_Dexterity);
        }

        public static int GetDexterity(CharStatus cs)
        {
            // The lookup below runs only for a learned skill, so an absent entry returns 0 instead
            // of being read.
            if (!IsLearnedSkill(cs))
                return 0;

            // The entry is cast to the leveled base type; an entry of any other type would make
            // the cast throw InvalidCastException.
            SkillParamLearningLevel param
                = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.CT_Dexterity];
            // Example: skill level 3 gives a dexterity bonus of 30.
            return param.SkillLevel * 10;
        }
    }
}
