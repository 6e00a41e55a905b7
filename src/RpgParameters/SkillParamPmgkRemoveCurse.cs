/*
 * Defines a priest spell, usable in camp, that lifts a curse from one ally. UseMagic refuses a
 * null or dead target before it checks whether the caster can cast. It then clears the Curse
 * condition if that condition is set. There is no success roll in this method, and one use is
 * spent whenever the spell reaches a living target, cursed or not. Persistence writes a version
 * int after the base data, and IsLearnable allows learning until the level reaches 5.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamPmgkRemoveCurse : SkillParamMagic
    {
        public readonly static string SName = "リムーブカース";
        public readonly static string SDetails
            = "魔法使用対象の呪いを取り除く僧侶魔法。\n";

        /// <summary>
        /// This cap is enforced by the load check and by IsLearnable.
        /// </summary>
        public const int MaxLevel = 5;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
        public const SkillKinds SKind = SkillKinds.Pmgk_RemoveCurse;

        public SkillParamPmgkRemoveCurse()
            : base()
        {
        }

        public SkillParamPmgkRemoveCurse(
            CharStatus cs)
            : base(cs)
        {
        }

        public override SkillTypes SkillType
        {
            get { return SType; }
        }

        public override SkillCategories SkillCategory
        {
            get { return SCategory; }
        }

        public override MagicClasses MagicClass
        {
            get { return SMagicClass; }
        }

        public override SkillKinds Skillkind
        {
            get { return SKind; }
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
            get
            {
                return ApplyTargetModes.MyMember;
            }
        }

        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        public override bool IsUsableCamp
        {
            get { return true; }
        }

        public override int MagicRank
        {
            get { return 3; }
        }

        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            get { return SkillParamMagic.MagicEffectKinds.CureCondition; }
        }

        public override bool UseMagic(
            CharStatus cs_own,
            CharStatus cs_target,
            CharGroup mygrp,
            CharGroup enegrp,
            Random rnd,
            RpgLogger log)
        {
            // 死亡している場合は蘇生以外では効果がない
            if (cs_target == null)
                return false;

            // A dead target is refused with a log line and returns false before IsUsable runs, so
            // no use is spent.
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため"
                    + MagicName + "は使えなかった");
                return false;
            }

            // The caster's ability to cast is tested only after both target checks pass.
            if (!IsUsable(cs_own, log))
                return false;

            // ConditionParams is indexed by the condition kind cast to int.
            ConditionParameter cp =
                cs_target.CharCondition.ConditionParams
                [(int)ConditionParameter.ConditionKinds.Curse];
            // An uncursed target still takes the spell and costs a use; only the log line differs.
            if (cp.IsEnableCondition)
            {
                cp.ResetCondition(cs_target);
                log.AddLine(cs_target.CharName + "に" + this.MagicName
                        + "を使用して呪いは解けた");
            }
            else
            {
                log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用したが"
                    + "変化はなかった");
            }

            // The use is spent on both the cured and the no-change paths.
            this.RemainsUses -= 1;
            return true;
        }


        // I/O用

        // ParameterTooltipで状態参照しているため、下記を更新する場合は、
        // そちらも変更する必要がある。
        public override void Write(BinaryWriter w)
        {
            // Base data first, then the version int, matching the order Read uses.
            base.Write(w);

            int v = 1;
            w.Write(v);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int v = r.ReadInt32();
            if (v != 1) throw new Exception("バージョンの不一致 " + "SkillParamPmgkRemoveCurse");
            // A stored level above 5, like a version other than 1, aborts the load with an
            // exception.
            if (skill_level > MaxLevel)
                throw new Exception("読み込みエラー " + "SkillParamPmgkRemoveCurse");
        }

        public static SkillParamPmgkRemoveCurse ReadCreate(BinaryReader r)
        {
            SkillParamPmgkRemoveCurse param = new SkillParamPmgkRemoveCurse();
            param.Read(r);
            return param;
        }

        public override object Clone()
        {
            SkillParamPmgkRemoveCurse param
                = new SkillParamPmgkRemoveCurse();
            param.skill_level = this.skill_level;
            // Both use counters travel with the level, so a clone keeps the same remaining casts.
            param.max_uses = this.max_uses;
            param.remains_uses = this.remains_uses;
            return param;
        }

        // スキルを新規習得可能か
        public static bool IsLearnable(CharStatus cs)
        {
            // A null result is treated as not yet learned and is learnable; an entry of another
            // type would make the cast throw.
            SkillParamPmgkRemoveCurse param =
                (SkillParamPmgkRemoveCurse)
                cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_RemoveCurse);
            if (param == null)
                return true;
            // Example: level 4 can still be raised to 5; level 5 is refused.
            if (param.SkillLevel >= SkillParamPmgkRemoveCurse.MaxLevel)
                return false;
            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveCurse);
        }
    }
}
