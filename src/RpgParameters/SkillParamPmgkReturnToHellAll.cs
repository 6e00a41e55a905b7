/*
 * Defines a priest spell, built on the demon-spell base, that acts on every member of the enemy
 * group at once. After the caster check, a single success roll covers the whole cast. Each living
 * member is then judged separately, and a passing judgement sets that member's condition to dead
 * through SetConditionDead. One use is spent on a failed roll or after the loop. RecalcMaxUses
 * derives the number of uses from the magic modifier and the spell level, with the same formula as
 * the raise spell.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamPmgkReturnToHellAll : SkillParamPmgkDemonBase
    {
        public readonly static string SName = "リターントゥヘルオール";
        public readonly static string SDetails
            = "敵グループを退散させる僧侶魔法。\n" +
              "デーモンにしか効かない。\n" +
              "スキルレベルが高いほど魔法が効く確率が増える。" +
              "最大スキルレベルは" + MaxLevel.ToString();

        /// <summary>
        /// This cap is checked on load and by IsLearnable; it also adds up to four uses through
        /// RecalcMaxUses.
        /// </summary>
        public const int MaxLevel = 5;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
        public const SkillKinds SKind = SkillKinds.Pmgk_ReturnToHellAll;

        public SkillParamPmgkReturnToHellAll()
        {
        }

        public SkillParamPmgkReturnToHellAll(CharStatus cs)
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
            get { return SkillKinds.Pmgk_ReturnToHellAll; }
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
            get { return ApplyTargetModes.EnemyGroup; }
        }

        public override int EffectiveRange
        {
            get { return 3; }
        }

        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        public override int BaseUses
        {
            get { return 1; }
        }

        public override int MagicRank
        {
            get { return 6; }
        }

        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackCondition; }
        }

        public override void RecalcMaxUses(CharStatus cs)
        {
            int a = GetMagicMod(cs, true);
            // Only full steps of 50 above a modifier of 50 count. Example: a modifier of 99 gives
            // 0 extra, so a level-1 spell has 1 + 0 + 1 − 1 = 1 use; a modifier of 200 at level 5
            // gives 1 + 3 + 5 − 1 = 8.
            a -= 50;
            if (a < 0) a = 0;
            a /= 50;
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
            // When the caster cannot cast, the method returns false without spending a use.
            if (!IsUsable(cs_own, log)) return false;

            // 魔法成功判定

            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                // One failed roll cancels the effect on the whole group.
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                // A failed cast still costs one use.
                this.RemainsUses -= 1;
                return false;
            }

            // 対象への効果

            foreach (CharStatus tcs in enegrp.Members)
            {
                // Members who are already dead are logged and skipped without a Judge roll.
                if (tcs.IsConditionDead)
                {
                    log.AddLine(tcs.CharName + "は死んでいる");
                    continue;
                }
                // Each living member gets its own Judge roll, so in one cast some members may be
                // removed while others are not.
                if (Judge(cs_own, tcs, rnd, 0, log))
                {
                    // A successful judgement is recorded as the Dead condition on that member.
                    tcs.CharCondition.SetConditionDead(tcs);
                    log.AddLine(tcs.CharName + "は元の世界に還された");
                }
                else
                {
                    log.AddLine(tcs.CharName + "には効かなかった");
                }
            }

            // One use is spent per cast however many members were affected, and an empty group
            // still costs a use.
            this.RemainsUses -= 1;
            return true;
        }


        // I/O用

        // ParameterTooltipで状態参照しているため、下記を更新する場合は、
        // そちらも変更する必要がある。
        public override void Write(BinaryWriter w)
        {
            // Base data first, then the version int; Read reads in the same order.
            base.Write(w);

            int v = 1;
            w.Write(v);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int v = r.ReadInt32();
            // A version other than 1, or a stored level above 5, aborts the load with an
            // exception.
            if (v != 1) throw new Exception("バージョンの不一致 " + "SkillParamPmgkReturnToHellAll");
            if (skill_level > MaxLevel)
                throw new Exception("読み込みエラー " + "SkillParamPmgkReturnToHellAll");
        }

        public static SkillParamPmgkReturnToHellAll ReadCreate(BinaryReader r)
        {
            SkillParamPmgkReturnToHellAll param = new SkillParamPmgkReturnToHellAll();
            param.Read(r);
            return param;
        }

        public override object Clone()
        {
            SkillParamPmgkReturnToHellAll param
                = new SkillParamPmgkReturnToHellAll();
            param.skill_level = this.skill_level;
            param.max_uses = this.max_uses;
            // Both use counters are copied along with the level.
            param.remains_uses = this.remains_uses;
            return param;
        }

        // スキルを新規習得可能か
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamPmgkReturnToHellAll param
                = (SkillParamPmgkReturnToHellAll)
                    cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_ReturnToHellAll);

            // A null result is treated as not yet learned and is learnable.
            if (param == null)
                return true;
            // Example: at level 5 learning is refused; below 5 the spell can be raised.
            if (param.SkillLevel >= SkillParamPmgkReturnToHellAll.MaxLevel)
                return false;

            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_ReturnToHellAll);
        }
    }
}
