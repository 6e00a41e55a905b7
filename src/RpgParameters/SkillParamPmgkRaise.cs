/*
 * Defines a priest spell, usable in camp, that revives an ally who is dead or undead. UseMagic
 * checks for a target and for the caster's ability to cast. If either the dead or the undead
 * condition is set, it clears both together and sets hit points to a tenth of the maximum plus
 * one. This method makes no success roll, and it spends one use whether or not anything changed.
 * RecalcMaxUses derives the number of uses from the caster's magic modifier and the spell level.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamPmgkRaise : SkillParamMagic
    {
        public readonly static string SName = "レイズ";
        public readonly static string SDetails
            = "魔法使用対象を蘇生する僧侶魔法。" +
              "死亡またはアンデッドにしか効かない。\n";

        /// <summary>
        /// This cap is checked on load and by IsLearnable; it also adds up to four extra uses
        /// through RecalcMaxUses.
        /// </summary>
        public const int MaxLevel = 5;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
        public const SkillKinds SKind = SkillKinds.Pmgk_Raise;

        public SkillParamPmgkRaise()
            : base()
        {
        }

        public SkillParamPmgkRaise(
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
                return ApplyTargetModes.DeadMyMember;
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

        public override int BaseUses
        {
            get { return 1; }
        }

        public override int MagicRank
        {
            get { return 4; }
        }

        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            get { return SkillParamMagic.MagicEffectKinds.CureCondition; }
        }

        public override void RecalcMaxUses(CharStatus cs)
        {
            int a = GetMagicMod(cs, true);
            // Each full 50 points of modifier above 50 adds one use, and a modifier at or below 50
            // adds none. Example: a modifier of 160 becomes 110 and then 2, so at skill level 3
            // MaxUses = 1 + 2 + 3 − 1 = 5.
            a -= 50;
            if (a < 0) a = 0;
            a /= 50;
            // At skill level 1 with a modifier of 50 or less, the result is BaseUses, which is 1.
            this.MaxUses = BaseUses + a + this.SkillLevel - 1;
        }

        public override bool UseMagic(
            CharStatus cs_own,
            CharStatus cs_target,
            CharGroup mygrp,
            CharGroup enegrp,
            Random rnd,
            RpgLogger log)
        {
            // A null target returns false before any use is spent.
            if (cs_target == null)
                return false;

            // Casting ability is checked only after a target exists, so a null target never
            // reaches IsUsable.
            if (!IsUsable(cs_own, log))
                return false;

            // ConditionParams is indexed by the condition kind cast to int.
            ConditionParameter cp_dead =
                cs_target.CharCondition.ConditionParams
                [(int)ConditionParameter.ConditionKinds.Dead];
            ConditionParameter cp_undead =
                cs_target.CharCondition.ConditionParams
                [(int)ConditionParameter.ConditionKinds.Undead];

            // The spell acts if either condition is set; a target that is neither dead nor undead
            // only gets the no-change log line.
            if (cp_dead.IsEnableCondition
                || cp_undead.IsEnableCondition)
            {
                // Both conditions are cleared even when only one of them was set.
                cp_dead.ResetCondition(cs_target);
                cp_undead.ResetCondition(cs_target);

                // Integer division: a target with 95 maximum hit points comes back with 95 / 10 +
                // 1 = 10, and a maximum below 10 still gives 1.
                cs_target.HitPoint = cs_target.MaxHitPoint / 10 + 1;

                log.AddLine(cs_target.CharName + "に" + this.MagicName
                        + "を使用して"
                        + "生き返った");
            }
            else
            {
                log.AddLine(cs_target.CharName + "に"
                    + this.MagicName + "を使用したが変化はなかった");
            }

            // The use is spent whether or not the target was revived.
            this.RemainsUses -= 1;
            return true;
        }


        // I/O用

        // ParameterTooltipで状態参照しているため、下記を更新する場合は、
        // そちらも変更する必要がある。
        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int v = 1;
            w.Write(v);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int v = r.ReadInt32();
            if (v != 1) throw new Exception("バージョンの不一致 " + "SkillParamPmgkRaise");
            // A version other than 1, or a level above 5, aborts the load.
            if (skill_level > MaxLevel)
                throw new Exception("読み込みエラー " + "SkillParamPmgkRaise");
        }

        public static SkillParamPmgkRaise ReadCreate(BinaryReader r)
        {
            SkillParamPmgkRaise param = new SkillParamPmgkRaise();
            param.Read(r);
            return param;
        }

        public override object Clone()
        {
            SkillParamPmgkRaise param
                = new SkillParamPmgkRaise();
            param.skill_level = this.skill_level;
            param.max_uses = this.max_uses;
            // The level and both use counters are copied, so a clone keeps the current charges.
            param.remains_uses = this.remains_uses;
            return param;
        }

        // スキルを新規習得可能か
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamPmgkRaise param =
                (SkillParamPmgkRaise)
                cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_Raise);
            // No learned entry means the spell can be learned.
            if (param == null)
                return true;
            // Example: a learned spell at level 5 is refused; any lower level can still be raised.
            if (param.SkillLevel >= SkillParamPmgkRaise.MaxLevel)
                return false;
            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_Raise);
        }
    }
}
