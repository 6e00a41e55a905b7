/*
 * Passive human-race skill with a single level that adds charisma: GetCharisma yields SkillLevel *
 * 10 once the skill is learned, so 10 at its only level, and 0 otherwise. Write stores the base
 * data followed by a version int of 1. Read must consume them in that same order, and it throws on
 * any other version or on a level above 1.
 */
using System;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// 種族「人間」の魅力
    /// </summary>
    public class SkillParamRHumCharisma : SkillParamLearningLevel
    {
        public static readonly string SName = "人間の魅力";
        public static readonly string SDetails = "ステータスパラメータの魅力が増える。\n" +
            "スキルレベルが高いほど魅力が増える。最大スキルレベルは" + MaxLevel.ToString();

        public const int MaxLevel = 1;
        public const SkillTypes SType = SkillTypes.Passive;
        public const SkillCategories SCategory = SkillCategories.RaceHuman;
        public const SkillKinds SKind = SkillKinds.RHum_Charisma;

        public SkillParamRHumCharisma() { }

        public override SkillParameter.SkillTypes SkillType { get { return SkillTypes.Passive; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillCategories.RaceHuman; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SkillKinds.RHum_Charisma; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }
        /// <summary>
        /// 習得できる上限レベル
        /// </summary>
        public override int MaxSkillLevel { get{ return 1; } }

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
            if (ver != 1) throw new System.Exception("バージョンの不一致 SkillParamRHumCharisma");
            // This check runs after base.Read has filled skill_level from the stream.
            if (skill_level > 1) throw new System.Exception("読み込みエラー SkillParamRHumCharisma");
        }

        public static SkillParamRHumCharisma ReadCreate(BinaryReader r)
        {
            SkillParamRHumCharisma s = new SkillParamRHumCharisma();
            s.Read(r);
            return s;
        }

        /// <summary>
        /// Only skill_level is copied into the new instance.
        /// </summary>
        public override object Clone()
        {
            SkillParamRHumCharisma s = new SkillParamRHumCharisma();

            s.skill_level = skill_level;

            return s;
        }

        public static bool IsLearnable(CharStatus cs)
        {
            // Any learned level already reaches the cap of 1, so reaching the level check means sl
            // is 0 and the requirement is a CharLevel of at least 4.
            int sl = GetSkillLevel(cs, SkillKinds.RHum_Charisma);
            if(sl >= 1) return false;
            //魅力は習得時に、習得者のレベルの4レベルが習得条件になる
            if (cs.CharLevel < sl * 4 + 4) return false;
            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RHum_Charisma);
        }

        public static int GetCharisma(CharStatus cs)
        {
            //魅力を習得していなければ0
            if (!IsLearnedSkill(cs)) return 0;

            // IsLearnedSkill has already confirmed the entry, so the lookup by kind finds it.
            SkillParamLearningLevel se = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RHum_Charisma];

            return se.SkillLevel * 10;
        }
    }
}
