/*
 * Defines a wizard-class magic skill that fires one cold ray at one enemy. After the usability and
 * casting checks, a single evasion save decides whether the ray hits. Hit damage is the sum of
 * several ColdDamageBase rolls, and a target that survives may be left chilled or frozen depending
 * on how that damage compares with its Vitality. Each cast that reaches the casting roll consumes
 * one use, and a caster for whom IsLich is true fires at MaxSkillLevel. Write and Read persist
 * base state plus a version int of 1, and Read rejects levels above MaxLevel.
 */
using System;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// WMGK コールドレイ
    /// </summary>
    public class SkillParamWmgkColdRay : SkillParamMagic
    {
        /// <summary>
        /// IsLearnable tests the literal 5, so it must change together with this constant.
        /// </summary>
        public const int MaxLevel = 5;

        public static readonly string SName = "コールドレイ";
        public static readonly string SDetails =
            "魔法使用対象を冷凍光線で攻撃する魔法。\n冷気ダメージを与え凍ることもある。回避されることもある。"
            + "\nスキルレベルが高いほどダメージが高く凍る確率が増え回避される確率が減る。最大スキルレベルは" + MaxLevel;

        /// <summary>
        /// These constants repeat the literals returned by the overrides below; keep the two in
        /// step.
        /// </summary>
        public const SkillTypes SType = SkillTypes.Magic;
        public const SkillCategories  SCategory = SkillCategories.ClassWizard;
        public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
        public const SkillKinds SKind = SkillKinds.Wmgk_ColdRay;

        public SkillParamWmgkColdRay() : base() { }
        public SkillParamWmgkColdRay(CharStatus cs) : base(cs) { }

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
            get { return SkillKinds.Wmgk_ColdRay; }
        }

        public override string SkillDetails 
        {
            get { return SDetails; }
        }

        public override string SkillName 
        { 
            get { return SName; } 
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

        public override int MagicRank
        {
            get { return 2; }
        }

        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackDamage; }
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
            // A null target returns false with no log line and no use consumed.
            if (cs_target == null) return false;

            if (!this.IsUsable(cs_own, log)) return false;
            // The announcement is logged before the casting roll, so it also appears when the cast
            // fails.
            log.AddLine(cs_target.CharName + "に" + MagicName + "を使用する");

            // A failed casting roll consumes one use and returns false.
            if (!this.IsMagicSuccess(cs_own, rnd, log))
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                this.RemainsUses -= 1;
                return false;
            }

            // A caster for whom IsLich is true fires at MaxSkillLevel, which is 5, whatever level
            // was learned.
            int total_lvl = SkillLevel;
            if (ConditionParamLich.IsLich(cs_own))
            {
                total_lvl = MaxSkillLevel;
            }

            // One evasion save covers the whole ray, passing 3 where IceShot passes 0. An evaded
            // ray still costs one use and returns true.
            if (!this.EvasionSave(cs_own, 3, cs_target, rnd, log))
            {
                int dmg = 0;
                // The ray sums total_lvl + 2 ColdDamageBase rolls: 3 at level 1, and 7 for a level
                // 5 caster or a lich.
                for (int i = 0; i < total_lvl + 2; i++)
                {
                    dmg += this.ColdDamageBase(cs_own, rnd, log);
                }
                // A false return from ColdDamage is handled as the target having died; only a true
                // return goes on to the freezing check.
                bool is_die = cs_target.ColdDamage(dmg, log);
                if (!is_die)
                {
                    log.AddLine(cs_target.CharName + "は死んだ");
                }
                else
                {
                    // The freezing condition is fetched and cast to ConditionParamFreezing, and it
                    // is applied only when IsAvailable is true.
                    ConditionParamFreezing cpf
                        = (ConditionParamFreezing)cs_target.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Freezing);
                    if (cpf.IsAvailable)
                    {
                        // The thresholds compare total damage with Vitality. With Vitality 40,
                        // damage 45 freezes, damage 25 exceeds 40 / 2 = 20 and chills, and damage
                        // 20 or less changes nothing. The division is integer, so Vitality 41 also
                        // halves to 20.
                        int vit = cs_target.Vitality;
                        if (dmg > vit)
                        {
                            // SetCondition receives total_lvl + 3, which is 6 at level 3, and the
                            // freeze level is assigned only after that call.
                            cpf.SetCondition(cs_target, total_lvl + 3, rnd, log);
                            cpf.FreezeLvl = ConditionParamFreezing.FreezingLevels.Freezing;
                        }
                        else if (dmg > vit / 2)
                        {
                            cpf.SetCondition(cs_target, total_lvl + 3, rnd, log);
                            // A target already at Freezing is not lowered to Chilled by this
                            // weaker hit.
                            if (cpf.FreezeLvl != ConditionParamFreezing.FreezingLevels.Freezing)
                            {
                                cpf.FreezeLvl = ConditionParamFreezing.FreezingLevels.Chilled;
                            }
                        }
                    }
                }
            }
            else
            {
                log.AddLine(cs_target.CharName+ "は回避した");
            }

            // Every path past the casting roll costs exactly one use: hit, kill or evasion.
            this.RemainsUses -= 1;
            return true;
        }


        /// <summary>
        /// パラメータ情報のストリームへの書き込み。
        /// </summary>
        /// <param name="w">&lt;BinaryWriter&gt;</param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // The base state precedes the version int, matching the order Read consumes.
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
            // Base fields are read first, then the version int, which must be 1 or an exception is
            // thrown.
            base.Read(r);
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new System.Exception("バージョンの不一致 SkillParamWmgkColdRay");
            }

            // A stored level above MaxLevel throws rather than being clamped.
            if (this.skill_level > MaxLevel)
            {
                throw new System.Exception("読み込みエラー SkillParamWmgkColdRay");
            }
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public static new SkillParamWmgkColdRay ReadCreate(System.IO.BinaryReader r)
        {
            // The object is built with the parameterless constructor and filled by Read; read
            // errors propagate and nothing is returned.
            SkillParamWmgkColdRay crr = new SkillParamWmgkColdRay();
            crr.Read(r);
            return crr;
        }


        /// <summary>
        /// このオブジェクトを複製する。
        /// </summary>
        /// <returns>複製</returns>
        public override object Clone()
        {
            // Only level, maximum uses and remaining uses are copied into the new object.
            SkillParamWmgkColdRay crr = new SkillParamWmgkColdRay();
            crr.skill_level = this.skill_level;
            crr.max_uses = this.max_uses;
            crr.remains_uses = this.remains_uses;
            return crr;
        }

        #region 静的メソッド
        public static bool IsLearnable(CharStatus cs)
        {
            // A null result means not learned and counts as learnable. The cast assumes this class
            // is stored under this kind.
            SkillParamWmgkColdRay crr
                = (SkillParamWmgkColdRay)cs.Skills.GetLearnedSkill(SkillKinds.Wmgk_ColdRay);
            if (crr == null) return true;
            // Learning stops at level 5.
            if (crr.SkillLevel >= 5) return false;
            return true;
        }
        
        /// <summary>
        /// キャラクタがこのスキル能力を持つかどうか調べる。
        /// </summary>
        /// <param name="cs">キャラクタ状態 &lt;CharStatus&gt;</param>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Wmgk_ColdRay);
        }
        #endregion
    }
}
