/*
 * Defines a wizard-class magic skill that, when cast on one enemy, sums random damage scaled by
 * skill level and passes it to the target's AffectNegativeEnergy. UseMagic runs its gates in a
 * fixed order: target present, target alive, IsUsable, then the casting roll. Only a cast that
 * reaches the casting roll consumes one of RemainsUses. Write and Read persist the base state
 * followed by a version int that must be 1, and Read rejects a stored level above MaxLevel. The
 * static helpers report whether the skill can still be learned and whether a character holds it.
 */
using System;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// NMGK ネクロタッチ
    /// </summary>
    public class SkillParamNmgkNecroTouch : SkillParamMagic
    {
        /// <summary>
        /// Upper bound used in four places: MaxSkillLevel, the per-roll random range in UseMagic,
        /// the Read range check and IsLearnable. Changing it changes all four at once.
        /// </summary>
        public const int MaxLevel = 10;

        public static readonly string SName = "ネクロタッチ";
        public static readonly string SDetails =
            "魔法使用対象にダメージを与える死霊魔法。対象がアンデッドの場合は回復になる。"
            + "\n死霊魔法耐性がある場合には効果はない。"
            + "\nスキルレベルが高いほど与えるダメージが増える。最大スキルレベルは" + MaxLevel;

        /// <summary>
        /// These constants mirror the values the overrides below return as literals, so a change to
        /// one must be repeated in the other.
        /// </summary>
        public const SkillTypes SType = SkillTypes.Magic;
        public const SkillCategories  SCategory = SkillCategories.ClassWizard;
        public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
        public const SkillKinds SKind = SkillKinds.Nmgk_NecroTouch;

        public SkillParamNmgkNecroTouch() : base() { }
        public SkillParamNmgkNecroTouch(CharStatus cs) : base(cs) { }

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
            get { return SkillKinds.Nmgk_NecroTouch; }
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
            get { return 1; }
        }

        public override int MaxSkillLevel
        {
            get
            {
                return MaxLevel;
            }
        }

        public override bool IsUsableCamp
        {
            get { return true; }
        }

        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.NagativeHP; }
        }

        /// <summary>
        /// スキルを使う
        /// </summary>
        /// <param name="cs_own">使用者の&lt;CharStatus&gt;</param>
        /// <param name="cs_target">ターゲットの&lt;CharStatus&gt;</param>
        /// <param name="mygrp">使用者のパーティ</param>
        /// <param name="enegrp">ターゲットのパーティ</param>
        /// <param name="log">&lt;RpgLogger&gt;  ロガー</param>
        /// <returns>使えたら true</returns>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // A null target fails without logging anything and without consuming a use.
            if (cs_target == null) return false;
            // The dead-target check comes before IsUsable, so the refusal is logged but
            // RemainsUses is left untouched.
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
                return false;
            }

            if (!this.IsUsable(cs_own, log)) return false;
            // Unlike the earlier refusals, a failed casting roll still costs one use before
            // returning false.
            if (!this.IsMagicSuccess(cs_own, rnd, log))
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                this.RemainsUses -= 1;
                return false;
            }


            // A caster for whom ConditionParamLich.IsLich is true casts at MaxSkillLevel, which is
            // 10, whatever level was learned.
            int total_lvl = SkillLevel;
            if (ConditionParamLich.IsLich(cs_own))
            {
                total_lvl = MaxSkillLevel;
            }

            // Each of total_lvl rolls adds rnd.Next(MaxLevel), which is 0 to 9, plus total_lvl. At
            // level 3 that is three rolls of 3 to 12, so 9 to 36 in all. At level 0 the loop does
            // not run and dmg stays 0.
            int dmg = 0;
            for (int i = 0; i < total_lvl; i++)
            {
                dmg += rnd.Next(MaxLevel) + total_lvl;
            }

            // 負のエネルギーを与えるので、容姿に擬態していても効く
            cs_target.AffectNegativeEnergy(dmg, log);

            // Only a cast that got past the casting roll reaches here; it consumes one use and
            // reports success.
            this.RemainsUses -= 1;
            return true;
        }

        /// <summary>
        /// パラメータ情報のストリームへの書き込み。
        /// </summary>
        /// <param name="w">&lt;BinaryWriter&gt;</param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // Base state is written first and the version int after it; Read consumes them in this
            // same order.
            base.Write(w);
            int ver = 1;
            w.Write(ver);
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// このメソッドを呼ぶ前に型情報は読み込んでいる。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public override void Read(System.IO.BinaryReader r)
        {
            // Reading must mirror Write: base fields first, then the version int, which must equal
            // 1 or an exception is thrown.
            base.Read(r);
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new System.Exception("バージョンの不一致 SkillParamNmgkNecroTouch");
            }

            // A stored level above MaxLevel is treated as bad data and throws rather than being
            // clamped.
            if (this.skill_level > MaxLevel)
            {
                throw new System.Exception("読み込みエラー SkillParamNmgkNecroTouch");
            }
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public static new SkillParamNmgkNecroTouch ReadCreate(System.IO.BinaryReader r)
        {
            // The instance is built with the parameterless constructor and filled from the stream,
            // so any exception from Read reaches the caller and no object is returned.
            SkillParamNmgkNecroTouch crr = new SkillParamNmgkNecroTouch();
            crr.Read(r);
            return crr;
        }

        /// <summary>
        /// このオブジェクトを複製する。
        /// </summary>
        /// <returns>複製</returns>
        public override object Clone()
        {
            // Only level, maximum uses and remaining uses are copied; any other state stays as the
            // parameterless constructor leaves it.
            SkillParamNmgkNecroTouch crr = new SkillParamNmgkNecroTouch();
            crr.skill_level = this.skill_level;
            crr.max_uses = this.max_uses;
            crr.remains_uses = this.remains_uses;
            return crr;
        }

        #region 静的メソッド
        public static bool IsLearnable(CharStatus cs)
        {
            // The cast assumes the entry stored under this kind is this class. A null result means
            // the skill is not learned yet, which counts as learnable.
            SkillParamNmgkNecroTouch crr
                    = (SkillParamNmgkNecroTouch)cs.Skills.GetLearnedSkill(SkillKinds.Nmgk_NecroTouch);
            if (crr == null) return true;
            // Once the learned level reaches MaxLevel, no further learning is allowed.
            if (crr.SkillLevel >= MaxLevel) return false;
            return true;
        }

        /// <summary>
        /// キャラクタがこのスキル能力を持つかどうか調べる。
        /// </summary>
        /// <param name="cs">キャラクタ状態 &lt;CharStatus&gt;</param>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Nmgk_NecroTouch);
        }
        #endregion
    }
}
