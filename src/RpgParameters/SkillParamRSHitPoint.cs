/*
 * Passive race-special hit-point skill, learnable up to level 25. GetAddHP returns SkillLevel * 10
 * extra HP, for example 250 at level 25, and 0 when the skill is not learned. Serialization writes
 * the base data and then version 1. Read expects that same order and throws on another version or
 * on a level above MaxLevel.
 */
using System;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// 種族特殊「体力」
    /// </summary>
    public class SkillParamRSHitPoint : SkillParamLearningLevel
    {
        public static readonly string SName = "特殊(種族)の体力";

        public const int MaxLevel = 25;
        public const SkillTypes SType = SkillTypes.Passive;
        public const SkillCategories SCategory = SkillCategories.RaceSpecial;
        public const SkillKinds SKind = SkillKinds.RS_HitPoint;

        public SkillParamRSHitPoint() { }

        public override SkillParameter.SkillTypes SkillType { get { return SkillTypes.Passive; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillCategories.RaceSpecial; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SkillKinds.RS_HitPoint; } }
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
            if (ver != 1) throw new System.Exception("バージョンの不一致 SkillParamRSHitPoint");
            // The level bound is checked after base.Read has set skill_level.
            if (skill_level > MaxLevel) throw new System.Exception("読み込みエラー SkillParamRSHitPoint");
        }

        public static SkillParamRSHitPoint ReadCreate(BinaryReader r)
        {
            SkillParamRSHitPoint s = new SkillParamRSHitPoint();
            s.Read(r);
            return s;
        }

        /// <summary>
        /// Only the level is carried into the copy.
        /// </summary>
        public override object Clone()
        {
            SkillParamRSHitPoint s = new SkillParamRSHitPoint();

            s.skill_level = skill_level;

            return s;
        }

        /// <summary>
        /// Learnability is decided by the shared base helper, given this kind and the cap of 25.
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            return IsLearnable(cs, SkillKinds.RS_HitPoint, MaxLevel);
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RS_HitPoint);
        }

        public static int GetAddHP(CharStatus cs)
        {
            //種族特殊「体力」を習得していなければ0
            if (!IsLearnedSkill(cs)) return 0;

            // IsLearnedSkill has already confirmed the entry, so the lookup by kind finds it.
            SkillParamLearningLevel se = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RS_HitPoint];

            return se.SkillLevel * 10;
        }
    }
}
