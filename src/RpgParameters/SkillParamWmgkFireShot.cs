/*
 * A single-target fire spell for the wizard class. It fixes the skill's identity, target rule and
 * range, and derives its use count from the caster's magic modifier and skill level. On casting it
 * fires one shot per skill level at one enemy; each shot is either evaded or deals fire damage.
 * Write and Read add a version marker after the base data, and ReadCreate rebuilds an instance
 * from a stream.
 */
using System;
using System.IO;

namespace RpgParameters
{
	//魔法
	public class SkillParamWmgkFireShot : SkillParamMagic
    {
        /// <summary>
        /// Cap on skill level. Read and IsLearnable check against it, and it sets the shot count
        /// for a Lich caster.
        /// </summary>
        public const int MaxLevel = 5;
        public const SkillKinds SKind = SkillKinds.Wmgk_FireShot;
        public const SkillTypes SType = SkillTypes.Magic;
        public const SkillCategories SCategory = SkillCategories.ClassWizard;
        public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
        public static readonly string SName = "ファイヤーショット";
        public static readonly string SDetails = "魔法使用対象を火の玉で攻撃する魔法。\n"
        + "スキルレベルが高いほどダメージが高く火の発射数が増え回避される確率が減る。"
        + "最大スキルレベルは" + MaxLevel.ToString();

        public SkillParamWmgkFireShot() : base() { }
        public SkillParamWmgkFireShot(CharStatus cs) : base(cs) { }
        public override SkillTypes SkillType
        {
            get { return SkillTypes.Magic; }
        }
        public override SkillCategories SkillCategory
        {
            get { return SkillCategories.ClassWizard; }
        }
        public override MagicClasses MagicClass
        {
            get { return MagicClasses.WizardMagic; }
        }
        public override SkillKinds Skillkind
        {
            get { return SkillKinds.Wmgk_FireShot; }
        }
        public override string SkillName
        {
            get { return SName; }
        }
        public override string SkillDetails
        {
            get { return SDetails; }
        }
        //有効な使用対象範囲
        public override ApplyTargetModes ApplyTargetMode
        {
            get { return ApplyTargetModes.EnemyMember; }
        }
        //使用有効な範囲
        public override int EffectiveRange
        {
            get { return 3; }
        }
        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }


        //魔法の効果
        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackDamage; }
        }
        //最大使用回数の修正。再計算する
        public override void RecalcMaxUses(CharStatus cs)
        {
            // Only the part of the magic modifier above 50 counts, in steps of 30 with integer
            // division. Example: a modifier of 140 gives (140 - 50) / 30 = 3, so at skill level 2
            // MaxUses = BaseUses + 3 + 4. A modifier of 50 or less adds nothing.
            int mag_mod = GetMagicMod(cs, true);
            mag_mod -= 50;
            if (mag_mod < 0)
            {
                mag_mod = 0;
            }
            //魔法攻撃と同様に使用回数決定
            mag_mod /= 30;
            MaxUses = BaseUses + mag_mod + SkillLevel * 2;
        }

        //! 攻撃魔法
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp,
            Random rnd, RpgLogger log)
        {
            // A null target or a failed IsUsable check returns false without spending a use, while
            // a failed casting roll does spend one. From here on, log is used directly, so it must
            // not be null.
            if (cs_target == null) { return false; }
            //使用できるか
            if (!IsUsable(cs_own, log))
            {
                return false;
            }
            log.AddLine(cs_target.CharName + "に" + MagicName + "を使用する");
            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                //残り使用回数の減少
                RemainsUses -= 1;
                return false;
            }

            // Fires one shot per skill level, or MaxSkillLevel shots (5) when the caster is a
            // Lich.
            int num = SkillLevel;
            //  リッチの場合はレベルMax
            if (ConditionParamLich.IsLich(cs_own))
            {
                num = MaxSkillLevel;
            }

            for (int p = 0; p < num; p++)
            {
                // Evasion is rolled separately for each shot. FireDamage returning false means the
                // target died, so the remaining shots are not fired.
                if (!EvasionSave(cs_own, 0, cs_target, rnd, log))
                {
                    int damage = FireDamageBase(cs_own, rnd, log);
                    if (!cs_target.FireDamage(damage, log))
                    {
                        log.AddLine(cs_target.CharName + "は死んだ");
                        break;
                    }
                }
                else
                {
                    log.AddLine(cs_target.CharName + "は回避した");
                }
            }

            //残り使用回数の減少
            RemainsUses -= 1;
            // Exactly one use has been spent for the whole cast, however many shots hit or were
            // evaded.
            return true;
        }

        public override void Write(System.IO.BinaryWriter w)
        {
            base.Write(w);
            // Version marker written after the base data. Read expects exactly 1 in the same
            // position.
            int b = 1;
            w.Write(b);
        }
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            int b = r.ReadInt32();
            if (b != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamWmgkFireShot");
            }
            // A stored level above MaxLevel (5) is rejected as a read error.
            if (skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamWmgkFireShot");
            }
      }
        public static SkillParamWmgkFireShot ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamWmgkFireShot p = new SkillParamWmgkFireShot();
            p.Read(r);
            return p;
        }

        public override Object Clone()
        {
            // Copies only the level and the two use counters; any other base state keeps its
            // default-constructor value.
            SkillParamWmgkFireShot p = new SkillParamWmgkFireShot();
            p.skill_level = this.skill_level;
            p.max_uses = this.max_uses;
            p.remains_uses = this.remains_uses;
            return p;
        }

        //習得できる事
        public static bool IsLearnable(CharStatus cs)
        {
            // The cast assumes the skill stored under Wmgk_FireShot is this class. The skill is
            // learnable when it is not yet learned (null) or its level is still below MaxLevel.
            SkillParamWmgkFireShot sd = (SkillParamWmgkFireShot)
                cs.Skills.GetLearnedSkill(SkillKinds.Wmgk_FireShot);
            if (sd == null)
            {
                return true;
            }
            else
            {
                //最大レベルまで行ったら、もう習得できない
                if (sd.SkillLevel >= MaxLevel)
                {
                    return false;
                }
                return true;
            }
        }
        //習得済みのスキルか
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Wmgk_FireShot);
        }
    }

}
