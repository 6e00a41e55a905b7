/*
 * Defines a wizard-class magic skill that fires one cold shot per skill level at one enemy. Each
 * shot makes its own evasion save and deals one ColdDamageBase roll. It also overrides
 * RecalcMaxUses so that maximum uses grow with both the caster's magic modifier and the skill
 * level. UseMagic consumes one use per cast that reaches the casting roll, however many shots hit,
 * and stops firing once a shot kills. Write and Read persist base state plus a version int of 1,
 * and Read rejects levels above MaxLevel.
 */
using System;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// WMGK アイスショット
    /// </summary>
    public class SkillParamWmgkIceShot : SkillParamMagic
    {
        /// <summary>
        /// IsLearnable compares with the literal 5, so it must change together with this constant.
        /// </summary>
        public const int MaxLevel = 5;

        public static readonly string SName = "アイスショット";
        public static readonly string SDetails =
            "魔法使用対象を冷気で攻撃する魔法。"
            + "\nスキルレベルが高いほどダメージが高く冷気の発射数が増え回避される確率が減る。最大スキルレベルは" + MaxLevel;

        /// <summary>
        /// The overrides below return these same values as literals; a change must be made in both.
        /// </summary>
        public const SkillTypes SType = SkillTypes.Magic;
        public const SkillCategories  SCategory = SkillCategories.ClassWizard;
        public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
        public const SkillKinds SKind = SkillKinds.Wmgk_IceShot;

        public SkillParamWmgkIceShot() : base() { }
        public SkillParamWmgkIceShot(CharStatus cs) : base(cs) { }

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
            get { return SkillKinds.Wmgk_IceShot; }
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
            get { return 3; }
        }

        public override int MaxSkillLevel
        {
            get
            {
                return MaxLevel;
            }
        }

        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackDamage; }
        }


        /// <summary>
        /// キャラクタの使用可能な魔法の残り使用回数を再計算する。
        /// スキルの重複があったりしたときなどに使用する。
        /// スキル自体は計算していないため、
        /// パラメータが直接代入された場合などは未定義。
        /// </summary>
        /// <param name="cs">&lt;CharStatus&gt; 計算対象のキャラクタ</param>
        public override void RecalcMaxUses(CharStatus cs)
        {
            // The magic modifier counts only above 50, in whole steps of 30: a modifier of 110
            // gives (110 - 50) / 30 = 2, and anything at or below 50 gives 0.
            int mag_mod = GetMagicMod(cs, true);
            mag_mod -= 50;
            if (mag_mod < 0) mag_mod = 0;
            mag_mod /= 30;

            // Each level adds two uses. At level 3 with the modifier above, MaxUses is BaseUses +
            // 2 + 6. Only MaxUses is set here; RemainsUses is left as it is.
            MaxUses = BaseUses + mag_mod + this.SkillLevel * 2;
        }

        /// <summary>
        /// スキルを使う
        /// </summary>
        /// <param name="cs_own">使用者のキャラクタ状態 &lt;CharStatus&gt;</param>
        /// <param name="cs_target">ターゲットのキャラクタ状態 &lt;CharStatus&gt;</param>
        /// <param name="mygrp">使用者のパーティ &lt;CharGroup&gt;</param>
        /// <param name="enegrp">ターゲットのパーティ &lt;CharGroup&gt;</param>
        /// <param name="log">ロガー &lt;RpgLogger&gt;</param>
        /// <returns>使えたら true</returns>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // A null target returns false without logging and without consuming a use.
            if (cs_target == null) return false;

            if (!this.IsUsable(cs_own, log)) return false;
            // The announcement is logged before the casting roll, so a failed cast still shows it.
            log.AddLine(cs_target.CharName + "に" + MagicName + "を使用する");

            // A failed casting roll costs one use and returns false.
            if (!this.IsMagicSuccess(cs_own, rnd, log))
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                this.RemainsUses -= 1;
                return false;
            }

            // A caster for whom IsLich is true fires MaxSkillLevel shots, which is 5.
            int total_lvl = SkillLevel;
            if (ConditionParamLich.IsLich(cs_own))
            {
                total_lvl = MaxSkillLevel;
            }


            // One shot per level, so 3 shots at level 3. At level 0 no shot is fired, yet the use
            // is still consumed.
            for (int i = 0; i < total_lvl; i++)
            {
                // Each shot saves separately, passing 0 where ColdRay passes 3, so some shots can
                // hit while others are evaded.
                if (!this.EvasionSave(cs_own, 0, cs_target, rnd, log))
                {
                    int dmg = this.ColdDamageBase(cs_own, rnd, log);
                    // A false return from ColdDamage is handled as the target dying, and break
                    // stops the remaining shots so that no further damage or evasion lines follow.
                    bool is_die = cs_target.ColdDamage(dmg, log);
                    if (!is_die)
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

            // However many shots hit or missed, the cast costs exactly one use.
            this.RemainsUses -= 1;
            return true;
        }


        /// <summary>
        /// パラメータ情報のストリームへの書き込み。
        /// </summary>
        /// <param name="w">&lt;BinaryWriter&gt;</param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // Base state first, then the version int, in the order Read reads them.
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
            // Base fields are read first, then the version int; a value other than 1 throws.
            base.Read(r);
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new System.Exception("バージョンの不一致 SkillParamWmgkIceShot");
            }

            // A stored level above MaxLevel is rejected with an exception.
            if (this.skill_level > MaxLevel)
            {
                throw new System.Exception("読み込みエラー SkillParamWmgkIceShot");
            }
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public static new SkillParamWmgkIceShot ReadCreate(System.IO.BinaryReader r)
        {
            // The instance is created with the parameterless constructor and filled by Read; any
            // exception reaches the caller.
            SkillParamWmgkIceShot crr = new SkillParamWmgkIceShot();
            crr.Read(r);
            return crr;
        }

        /// <summary>
        /// このオブジェクトを複製する。
        /// </summary>
        /// <returns>複製</returns>
        public override object Clone()
        {
            // Only level, maximum uses and remaining uses are copied; other fields keep the
            // constructor's values.
            SkillParamWmgkIceShot crr = new SkillParamWmgkIceShot();
            crr.skill_level = this.skill_level;
            crr.max_uses = this.max_uses;
            crr.remains_uses = this.remains_uses;
            return crr;
        }


        #region 静的メソッド
        public static bool IsLearnable(CharStatus cs)
        {
            // A null result means the skill is not learned, which counts as learnable. The cast
            // expects this class under this kind.
            SkillParamWmgkIceShot crr
                = (SkillParamWmgkIceShot)cs.Skills.GetLearnedSkill(SkillKinds.Wmgk_IceShot);
            if (crr == null) return true;
            // At level 5 or more the skill can no longer be learned.
            if (crr.SkillLevel >= 5) return false;
            return true;
        }
        
        /// <summary>
        /// キャラクタがこのスキル能力を持つかどうか調べる。
        /// </summary>
        /// <param name="cs">キャラクタ状態 &lt;CharStatus&gt;</param>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Wmgk_IceShot);
        }
        #endregion
    }
}
