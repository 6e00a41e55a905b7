/*
 * A wizard necromancy spell that tries to take control of an undead enemy. UseMagic first checks
 * that the spell is usable, then rolls for spell success. For a living undead target, it compares
 * the caster's difficulty plus a 1 to 100 roll against the target's magic resistance. On success
 * it applies ConditionParamDominated and marks the target's current action as impeded when
 * possible. Every cast that passes IsUsable uses up one charge, whether the spell fails, misses or
 * takes effect.
 */
using System;

namespace RpgParameters
{
    public class SkillParamNmgkControlUndead : SkillParamMagic
    {
        public static readonly string SName = "コントロールアンデッド";
        public static readonly string SDetails = "魔法使用対象のアンデッドを操って見方にする死霊魔法。" +
            "\n" + "操っていても途中で解除されることがある。" + "\n" + "スキルレベルが高いほど魔法が効く確率が増える。" + "最大スキルレベルは" + MaxLevel.ToString() + "";
        public const int MaxLevel = 5;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Nmgk_ControlUndead;
        public SkillParamNmgkControlUndead() { }
        public SkillParamNmgkControlUndead(CharStatus cs) : base(cs) { }
        public override SkillParameter.SkillTypes SkillType { get { return SType; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SCategory; } }
        public override SkillParamMagic.MagicClasses MagicClass { get { return SMagicClass; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SKind; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }
        /// <summary>
        /// The spell targets one enemy member, at an effective range of 3.
        /// </summary>
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return SkillParamMagic.ApplyTargetModes.EnemyMember; } }
        public override int EffectiveRange { get { return 3; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }

        public override int MagicRank { get { return 3; } }
        public override SkillParamMagic.MagicEffectKinds MagicEffect { get { return SkillParamMagic.MagicEffectKinds.AttackCondition; } }
        
        /// <summary>
        /// It returns false when the spell is unusable, and no charge is spent then. It also
        /// returns false when the success roll fails, after spending a charge. Otherwise it returns
        /// true, even when the target is unaffected.
        /// </summary>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, System.Random rnd, RpgLogger log)
        {
            if (!IsUsable(cs_own, log))
            {
                return false;
            }
            // log is used here without a null check, so callers must pass a logger.
            log.AddLine(MagicName + "を使用する");
            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                --RemainsUses;
                return false;
            }
            // dc is used twice: as part of the resistance roll, and as the save difficulty passed
            // to the dominated condition.
            int dc = MagicDifficultyBase(cs_own);
            // Only targets that are undead and not dead are eligible. Any other target just logs
            // that the spell had no effect.
            if (cs_target.CharCondition.IsUndead && !cs_target.IsConditionDead)
            {
                int nBase = dc + rnd.Next(100) + 1;
                int nResist = cs_target.GetMagicResist();
                if (nResist > 0)
                {
                    nResist += 50;
                }
                if (nResist < nBase)
                {
                    int nRht = rnd.Next(SkillLevel + 1);
                    // If SetDominatedSave returns false, the spell counts as having no effect,
                    // even though it beat the resistance roll.
                    if (ConditionParamDominated.SetDominatedSave(cs_target, dc, false))
                    {
                        log.AddLine(cs_target.CharName + "を操る");
                        // Only actions of type FightActionImpedable can be flagged. Any other
                        // current action is left as it is.
                        FightAction action = cs_target.FightActions.CurrentAction;
                        if (action is FightActionImpedable)
                        {
                            FightActionImpedable faimp = (FightActionImpedable)action;
                            faimp.IsImpeded = true;
                        }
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
            }
            else
            {
                log.AddLine(cs_target.CharName + "には効かなかった");
            }
            // The charge is spent after all three outcomes: controlled, resisted, or an invalid
            // target.
            --RemainsUses;
            return true;
        }
        
        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);
            int nVersion = 1;
            w.Write(nVersion);
        }
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int v = r.ReadInt32();
            if (v != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamNmgkControlUndead");
            }
            if (skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamNmgkControlUndead");
            }
        }
        public static SkillParamNmgkControlUndead ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamNmgkControlUndead skill = new SkillParamNmgkControlUndead();
            skill.Read(r);
            return skill;
        }
        /// <summary>
        /// The skill level and both use counters are copied, so a clone keeps its remaining
        /// charges.
        /// </summary>
        public override object Clone()
        {
            SkillParamNmgkControlUndead skill = new SkillParamNmgkControlUndead();
            skill.skill_level = skill_level;
            skill.max_uses = max_uses;
            skill.remains_uses = remains_uses;
            return skill;
        }
        /// <summary>
        /// An unlearned skill is always learnable, with no stat or level requirement. After that,
        /// the only limit is MaxLevel.
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamNmgkControlUndead skill;
            skill = (SkillParamNmgkControlUndead)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Nmgk_ControlUndead);
            if (skill == null)
            {
                return true;
            }
            if (skill.SkillLevel >= MaxLevel)
            {
                return false;
            }
            return true;
        }
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Nmgk_ControlUndead);
        }
    }
}
