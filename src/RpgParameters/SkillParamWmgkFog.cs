/*
 * Rank-2 wizard spell cast on the enemy group that puts a low-visibility condition on its members.
 * UseMagic checks usability and rolls for success. On success it computes one duration from skill
 * level and the caster's wizard magic modifier, then applies it to every enemy member. A failed
 * roll and a successful cast each spend one remaining use, and a failed usability check spends
 * none in this method. Serialization adds a version int of 1 after the base data, and Clone
 * carries over the level and both use counters.
 */
using System;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// 魔道「霧」
    /// </summary>
    public class SkillParamWmgkFog : SkillParamMagic
    {
        public static readonly string SName = "フォッグ";
        public static readonly string SDetails = "霧を召喚して敵グループの視界を悪くし攻撃をあたりにくくする魔法。\n" +
            "スキルレベルが高いほど視界不良が継続する時間が増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        public const int MaxLevel = 5;
        public const SkillTypes SType = SkillTypes.Magic;
        public const SkillCategories SCategory = SkillCategories.ClassWizard;
        public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
        public const SkillKinds SKind = SkillKinds.Wmgk_Fog;

        public SkillParamWmgkFog() { }
        public SkillParamWmgkFog(CharStatus cs) : base(cs) { }

        public override SkillParameter.SkillTypes SkillType { get { return SkillTypes.Magic; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillCategories.ClassWizard; } }
        public override SkillParamMagic.MagicClasses MagicClass { get { return MagicClasses.WizardMagic; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SkillKinds.Wmgk_Fog; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.EnemyGroup; } }
        public override int EffectiveRange { get { return 3; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }
        public override int MagicRank { get { return 2; } }
        public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.AttackCondition; } }

        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            if (!IsUsable(cs_own, log)) return false;

            // log is dereferenced without a null check, so a logger must be supplied.
            log.AddLine(MagicName + "を使用する");
            //魔法は失敗した
            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                RemainsUses -= 1;
                return false;
            }

            // Duration t: SkillLevel 2 with a wizard modifier of 45 gives 2 * 3 + 45 / 10 = 6 + 4
            // = 10.
            int t = SkillLevel * 3 + cs_own.GetWizardMagicMod(false) / 10;
            foreach (CharStatus cs in enegrp.Members)
            {
                // Every member of enegrp is passed, and the log line appears only where
                // SetLowVisibility returns true.
                if (ConditionParamLowVisibility.SetLowVisibility(cs, t))
                {
                    log.AddLine(cs.CharName + "は視界不良になった");
                }
            }

            //使用可能回数は減らす
            RemainsUses -= 1;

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
            if (ver != 1) throw new System.Exception("バージョンの不一致 SkillParamWmgkFog");
            if (skill_level > MaxLevel) throw new System.Exception("読み込みエラー SkillParamWmgkFog");
        }

        public static SkillParamWmgkFog ReadCreate(BinaryReader r)
        {
            SkillParamWmgkFog s = new SkillParamWmgkFog();
            s.Read(r);
            return s;
        }

        public override object Clone()
        {
            SkillParamWmgkFog s = new SkillParamWmgkFog();

            s.skill_level = skill_level;
            // Both use counters are copied along with the level, so the clone keeps the same
            // remaining casts.
            s.max_uses = max_uses;
            s.remains_uses = remains_uses;

            return s;
        }

        public static bool IsLearnable(CharStatus cs)
        {
            // The learned skill is cast to this type. Not yet learned means learnable, and once
            // learned it stays learnable below MaxLevel 5.
            SkillParamWmgkFog s = (SkillParamWmgkFog)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_Fog);
            if (s == null) return true;
            if (s.SkillLevel >= MaxLevel) return false;
            return true;
        }

        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Wmgk_Fog);
        }
    }
}
