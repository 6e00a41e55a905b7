/*
 * A priest spell that raises attack damage for the whole caster's group for a number of turns.
 * UseMagic works out the duration and the bonus once, using the base class's CalcEnhanceTurn and
 * CalcEnhancePoint. It then applies ConditionParamEnhance to each living member whose enhance slot
 * is available, logs the result for each member, and spends one charge. Serialization, cloning and
 * learnability follow the same pattern as the other magic skills.
 */
using System;

namespace RpgParameters
{
    public class SkillParamPmgkEnhanceDamageAll : SkillParamPmgkEnhanceBase
    {
        public static readonly string SName = "オフェンスプラスオール";
        public static readonly string SDetails = "味方グループの攻撃ダメージを一定時間上昇させる僧侶魔法。" + "\n" + "スキルレベルが高いほどダメージが増え、継続する時間が延びる。" + "最大スキルレベルは" + MaxLevel.ToString() + "";
        public const int MaxLevel = 5;
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_EnhanceDamageAll;
        public SkillParamPmgkEnhanceDamageAll() { }
        public SkillParamPmgkEnhanceDamageAll(CharStatus cs) : base(cs) { }
        public override SkillParameter.SkillTypes SkillType { get { return SType; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SCategory; } }
        public override SkillParamMagic.MagicClasses MagicClass { get { return SMagicClass; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SKind; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }
        /// <summary>
        /// The target is the caster's own group, so mygrp supplies the members.
        /// </summary>
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return SkillParamMagic.ApplyTargetModes.MyGroup; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }

        /// <summary>
        /// The base number of uses is 1.
        /// </summary>
        public override int BaseUses { get { return 1; } }
        public override int MagicRank { get { return 3; } }

        /// <summary>
        /// This method has no success roll. It returns false only when IsUsable fails, and then no
        /// charge is spent.
        /// </summary>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, System.Random rnd, RpgLogger log)
        {
            if (!IsUsable(cs_own, log))
            {
                return false;
            }
            // The duration and bonus are worked out once before the loop, so every member gets the
            // same values. Both calls pass 0 as the second argument.
            int nTurn = CalcEnhanceTurn(cs_own, 0, log);
            int nPoint = CalcEnhancePoint(cs_own, 0, log);
            foreach (CharStatus cs in mygrp.Members)
            {
                // Dead members are skipped without a log line.
                if (cs.IsConditionDead)
                {
                    continue;
                }
                // The condition is read by the fixed index 18 and then cast. That slot must hold a
                // ConditionParamEnhance or the cast throws.
                ConditionParamEnhance cpe = (ConditionParamEnhance)cs.CharCondition.ConditionParams[18];
                // An unavailable slot only logs that nothing changed. The loop still continues
                // with the other members.
                if (cpe.IsAvailable)
                {
                    // This uses the overload that takes a turn count and a bonus point value.
                    cpe.SetCondition(cs, nTurn, nPoint, log);
                    log.AddLine(cs.CharName + "に" + MagicName + "を使用して攻撃ダメージ強化を与えた");
                }
                else
                {
                    log.AddLine(cs.CharName + "に" + MagicName + "を使用したが変化はなかった");
                }
            }
            // Exactly one charge is spent per cast, however many members were affected, even none.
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
                throw new Exception("バージョンの不一致 SkillParamPmgkEnhanceDamageAll");
            }
            if (skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamPmgkEnhanceDamageAll");
            }
        }
        public static SkillParamPmgkEnhanceDamageAll ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamPmgkEnhanceDamageAll skill = new SkillParamPmgkEnhanceDamageAll();
            skill.Read(r);
            return skill;
        }
        public override object Clone()
        {
            SkillParamPmgkEnhanceDamageAll skill = new SkillParamPmgkEnhanceDamageAll();
            skill.skill_level = skill_level;
            skill.max_uses = max_uses;
            skill.remains_uses = remains_uses;
            return skill;
        }
        /// <summary>
        /// An unlearned skill is always learnable. After that, the only limit is MaxLevel 5.
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamPmgkEnhanceDamageAll skill;
            skill = (SkillParamPmgkEnhanceDamageAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_EnhanceDamageAll);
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
            return cs.Skills.IsLearnedSkill(SKind);
        }
    }
}
