/*
 * Defines a priest spell that tries to paralyse one enemy member, built on a demon-spell base
 * class. UseMagic first checks that the caster can cast, then rolls for spell success. For a
 * living target it then runs the inherited Judge, and when that passes it asks the paralysis
 * condition to apply with a difficulty from MagicDifficultyBase. A use is spent on a failed cast
 * and after any resolved cast, and each outcome is written to the log. Saving and loading wrap the
 * base data with a version int, and cloning copies the level and both use counters.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamPmgkParalyzeDemon : SkillParamPmgkDemonBase
    {
        public readonly static string SName = "パラライズデーモン";
        public readonly static string SDetails
            = "魔法使用対象を麻痺させる僧侶魔法。" +
              "悪魔にしか効かない。\n" +
              "スキルレベルが高いほど魔法が効く確率が増える。" +
              "最大スキルレベルは" + MaxLevel.ToString();

        /// <summary>
        /// This cap on the spell level is checked on load and by IsLearnable.
        /// </summary>
        public const int MaxLevel = 5;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
        public const SkillKinds SKind = SkillKinds.Pmgk_ParalyzeDemon;

        public SkillParamPmgkParalyzeDemon()
        {
        }

        public SkillParamPmgkParalyzeDemon(CharStatus cs)
            : base(cs)
        {
        }

        public override SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Magic; }
        }

        public override SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassPriest; }
        }

        public override MagicClasses MagicClass
        {
            get { return SkillParamMagic.MagicClasses.PriestMagic; }
        }

        public override SkillKinds Skillkind
        {
            get { return SkillKinds.Pmgk_ParalyzeDemon; }
        }

        public override string SkillName
        {
            get { return SName; }
        }

        public override string SkillDetails
        {
            get { return SDetails; }
        }

        public override ApplyTargetModes ApplyTargetMode
        {
            get { return ApplyTargetModes.EnemyMember; }
        }

        public override int EffectiveRange
        {
            // The range is fixed at 3 regardless of skill level.
            get { return 3; }
        }

        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        public override int MagicRank
        {
            get { return 4; }
        }

        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackCondition; }
        }

        public override bool UseMagic(
            CharStatus cs_own,
            CharStatus cs_target,
            CharGroup mygrp,
            CharGroup enegrp,
            Random rnd,
            RpgLogger log)
        {
            // When the caster cannot cast, nothing is spent and false is returned.
            if (!IsUsable(cs_own, log)) return false;

            // 魔法成功判定

            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                // The spell failed its success roll before reaching any target.
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                // A failed cast still consumes one use before returning false.
                this.RemainsUses -= 1;
                return false;
            }

            // 対象への効果

            if (cs_target.IsConditionDead)
            {
                // A dead target gets no Judge roll, but the use at the end is still spent and true
                // is returned.
                log.AddLine(cs_target.CharName + "は死んでいる");
            }
            else if (Judge(cs_own, cs_target, rnd, 0, log))
            {
                // The paralysis difficulty is derived from the caster through the base class.
                // SetParalysis can still return false, and that is logged the same way as a failed
                // Judge.
                int d = MagicDifficultyBase(cs_own, 0, log);
                if (ConditionParamParalysis.SetParalysis(cs_target, d))
                {
                    log.AddLine(cs_target.CharName + "は麻痺した");
                }
                else
                {
                    log.AddLine(cs_target.CharName + "には効かなかった");
                }
            }
            else
            {
                log.AddLine(cs_target.CharName + "には効かなかった");
            }

            // This line is reached after a dead target, a failed judgement or a success alike, so
            // every cast that passed the success roll costs one use and returns true.
            this.RemainsUses -= 1;
            return true;
        }


        // I/O用

        // ParameterTooltipで状態参照しているため、下記を更新する場合は、
        // そちらも変更する必要がある。
        public override void Write(BinaryWriter w)
        {
            // Base data is written first, then the version int; Read expects this order.
            base.Write(w);

            int v = 1;
            w.Write(v);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            // A version other than 1, or a stored level above 5, aborts the load with an
            // exception.
            int v = r.ReadInt32();
            if (v != 1) throw new Exception("バージョンの不一致 " + "SkillParamPmgkParalyzeUndead");
            if (skill_level > MaxLevel)
                throw new Exception("読み込みエラー " + "SkillParamPmgkParalyzeUndead");
        }

        public static SkillParamPmgkParalyzeDemon ReadCreate(BinaryReader r)
        {
            SkillParamPmgkParalyzeDemon param = new SkillParamPmgkParalyzeDemon();
            param.Read(r);
            return param;
        }

        public override object Clone()
        {
            SkillParamPmgkParalyzeDemon param
                = new SkillParamPmgkParalyzeDemon();
            param.skill_level = this.skill_level;
            // Magic clones copy the maximum and remaining use counts as well as the level, so a
            // copy keeps the caster's current charges.
            param.max_uses = this.max_uses;
            param.remains_uses = this.remains_uses;
            return param;
        }

        // スキルを新規習得可能か
        public static bool IsLearnable(CharStatus cs)
        {
            // A null result is treated as not yet learned and is learnable; a non-null entry of
            // another type would make the cast throw.
            SkillParamPmgkParalyzeDemon param =
                (SkillParamPmgkParalyzeDemon)
                cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_ParalyzeDemon);
            if (param == null)
                return true;
            // Example: a spell at level 4 can still be raised; at level 5 it cannot.
            if (param.SkillLevel >= SkillParamPmgkParalyzeDemon.MaxLevel)
                return false;
            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_ParalyzeDemon);
        }
    }
}
