/*
 * Rank-4 wizard spell cast on the caster's own group that grants resistance to low visibility.
 * After the usability and success checks, it fetches each member's low-visibility-resistance
 * condition. When that condition reports itself available, it sets the condition with a duration
 * from CalcLongTurn; otherwise it only logs that nothing changed. One use is spent per cast, on a
 * failed roll or a success, regardless of how many members were affected. Read and Write add a
 * version int of 1 after the base data, and Clone copies the level and use counters.
 */
using System;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// 魔導「ナイトスコープオール」
    /// </summary>
    public class SkillParamWmgkNightScopeAll : SkillParamCOMmgkResistBase
    {
        public static readonly string SName = "ナイトスコープオール";
        public static readonly string SDetails = "味方グループに一時的に暗視能力を与える魔法。\n" +
            "暗視能力によって視界不良耐性を得ることができる。\n" +
            "スキルレベルが高いほど魔法が継続する時間が延びる。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        public const int MaxLevel = 5;
        public const SkillTypes SType = SkillTypes.Magic;
        public const SkillCategories SCategory = SkillCategories.ClassWizard;
        public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
        public const SkillKinds SKind = SkillKinds.Wmgk_NightScopeAll;

        public SkillParamWmgkNightScopeAll() { }
        public SkillParamWmgkNightScopeAll(CharStatus cs) : base(cs) { }

        public override SkillParameter.SkillTypes SkillType { get { return SkillTypes.Magic; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillCategories.ClassWizard; } }
        public override SkillParamMagic.MagicClasses MagicClass { get { return MagicClasses.WizardMagic; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SkillKinds.Wmgk_NightScopeAll; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.MyGroup; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }
        public override int MagicRank { get { return 4; } }

        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // When the caster cannot use the spell, this method spends no use. Here and below, log
            // is dereferenced without a null check, so it must not be null.
            if (!IsUsable(cs_own, log)) return false;

            //魔法は失敗した
            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                RemainsUses -= 1;
                return false;
            }

            foreach (CharStatus cs in mygrp.Members)
            {
                // The condition slot at index 38 must hold a ConditionParamResistLowVisibility, or
                // the cast throws InvalidCastException.
                ConditionParamResistLowVisibility cond = (ConditionParamResistLowVisibility)cs.CharCondition.ConditionParams[38];
                if (cond.IsAvailable)
                {
                    // The duration comes from the caster through the inherited CalcLongTurn, with
                    // 0 and null as its extra arguments, and is recomputed for each member.
                    int t = CalcLongTurn(cs_own, 0, null);
                    cond.SetCondition(cs, t, rnd, log);

                    log.AddLine(cs.CharName + "に" + MagicName + "を使用して視界不良耐性を得た");
                }
                else
                {
                    log.AddLine(cs.CharName + "に" + MagicName + "を使用したが変化はなかった");
                }
            }

            //使用可能回数は減らす
            RemainsUses -= 1;

            // Returns true after a successful cast even when no member's condition changed.
            return true;
        }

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
            if (ver != 1) throw new System.Exception("バージョンの不一致 SkillParamWmgkNightScopeAll");
            // The level bound is checked after base.Read has set skill_level.
            if (skill_level > MaxLevel) throw new System.Exception("読み込みエラー SkillParamWmgkNightScopeAll");
        }

        public static SkillParamWmgkNightScopeAll ReadCreate(BinaryReader r)
        {
            SkillParamWmgkNightScopeAll s = new SkillParamWmgkNightScopeAll();
            s.Read(r);
            return s;
        }

        public override object Clone()
        {
            SkillParamWmgkNightScopeAll s = new SkillParamWmgkNightScopeAll();

            s.skill_level = skill_level;
            // Use counters are copied with the level, so the clone keeps the same remaining casts.
            s.max_uses = max_uses;
            s.remains_uses = remains_uses;

            return s;
        }

        public static bool IsLearnable(CharStatus cs)
        {
            // The learned skill is cast to this type. Not yet learned means learnable, and once
            // learned it stays learnable below MaxLevel 5.
            SkillParamWmgkNightScopeAll s = (SkillParamWmgkNightScopeAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_NightScopeAll);
            if (s == null) return true;
            if (s.SkillLevel >= MaxLevel) return false;
            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Wmgk_NightScopeAll);
        }
    }
}
