/*
 * Defines a priest-class magic skill that, on a successful cast and a passed Judge check, sets a
 * living target's condition to dead. UseMagic checks IsUsable and the casting roll before it looks
 * at the target. As a result, a dead target still costs a use and returns true, leaving only a log
 * line. Judge is not defined in this class, so it comes from SkillParamPmgkUndeadBase or above.
 * Write and Read store the base state plus a version int of 1, Read rejects levels above MaxLevel,
 * and the static helpers check learnability and whether the skill is held.
 */
using System;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// PMGK ピュリファイソウル
    /// 魂を浄化する
    /// </summary>
    public class SkillParamPmgkPurifySoul : SkillParamPmgkUndeadBase
    {
        /// <summary>
        /// IsLearnable compares against the literal 5 rather than this constant, so the two must
        /// change together.
        /// </summary>
        public const int MaxLevel = 5;

        public static readonly string SName = "ピュリファイソウル";
        public static readonly string SDetails =
            "魔法使用対象を浄化する僧侶魔法。アンデッドにしか効かない。"
            + "\nスキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + MaxLevel;

        /// <summary>
        /// These constants repeat the literals returned by the overrides below; keep both in step.
        /// </summary>
        public const SkillTypes SType = SkillTypes.Magic;
        public const SkillCategories  SCategory = SkillCategories.ClassPriest;
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
        public const SkillKinds SKind = SkillKinds.Pmgk_PurifySoul;

        public SkillParamPmgkPurifySoul() : base() { }
        public SkillParamPmgkPurifySoul(CharStatus cs) : base(cs) { }

        public override SkillTypes SkillType
        {
            get { return SkillTypes.Magic; }
        }

        public override SkillCategories SkillCategory
        {
            get { return SkillCategories.ClassPriest; }
        }

        public override MagicClasses MagicClass 
        {
            get { return MagicClasses.PriestMagic; }
        }

        public override SkillKinds Skillkind 
        {
            get { return SkillKinds.Pmgk_PurifySoul; }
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

        public override int MagicRank
        {
            get
            {
                return 4;
            }
        }

        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackCondition; }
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
            // The usability and casting checks run before cs_target is read, so every cast that
            // passes them is charged a use regardless of the target's state.
            if (!this.IsUsable(cs_own, log)) return false;
            // A failed casting roll consumes one use and returns false.
            if (!this.IsMagicSuccess(cs_own, rnd, log))
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                this.RemainsUses -= 1;
                return false;
            }

            // An already dead target is only logged; the use is still consumed and true is
            // returned.
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいる");
            }
            else
            {
                // Judge decides using the caster, the target and the random source. On success the
                // target is set dead through its own CharCondition; otherwise only a message is
                // logged.
                if (this.Judge(cs_own, cs_target, rnd, 0, log))
                {
                    cs_target.CharCondition.SetConditionDead(cs_target);
                    log.AddLine(cs_target.CharName + "は浄化された");
                }
                else
                {
                    log.AddLine(cs_target.CharName + "には効かなかった");
                }
            }

            // Every path past the casting roll ends here and costs exactly one use: purified,
            // resisted or already dead.
            this.RemainsUses -= 1;
            return true;
        }


        /// <summary>
        /// パラメータ情報のストリームへの書き込み。
        /// </summary>
        /// <param name="w">&lt;BinaryWriter&gt;</param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // Base state is written first and then the version int, matching the order Read
            // expects.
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
            // Base fields are read first, then the version int; anything other than 1 throws.
            base.Read(r);
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new System.Exception("バージョンの不一致 SkillParamPmgkPurifySoul");
            }

            // A stored level above MaxLevel is rejected with an exception instead of being
            // clamped.
            if (this.skill_level > MaxLevel)
            {
                throw new System.Exception("読み込みエラー SkillParamPmgkPurifySoul");
            }
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public static new SkillParamPmgkPurifySoul ReadCreate(System.IO.BinaryReader r)
        {
            // The object is created with the parameterless constructor and then filled by Read,
            // whose exceptions propagate to the caller.
            SkillParamPmgkPurifySoul crr = new SkillParamPmgkPurifySoul();
            crr.Read(r);
            return crr;
        }

        /// <summary>
        /// このオブジェクトを複製する。
        /// </summary>
        /// <returns>複製</returns>
        public override object Clone()
        {
            // The copy carries over only level, maximum uses and remaining uses; other fields keep
            // the parameterless constructor's values.
            SkillParamPmgkPurifySoul crr = new SkillParamPmgkPurifySoul();
            crr.skill_level = this.skill_level;
            crr.max_uses = this.max_uses;
            crr.remains_uses = this.remains_uses;
            return crr;
        }

        #region 静的メソッド
        public static bool IsLearnable(CharStatus cs)
        {
            // A null result means the skill is not learned, which counts as learnable. The cast
            // assumes the stored entry is this class.
            SkillParamPmgkPurifySoul crr
                = (SkillParamPmgkPurifySoul)cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_PurifySoul);
            if (crr == null) return true;
            // Learning stops once the level reaches 5, the same value as MaxLevel.
            if (crr.SkillLevel >= 5) return false;
            return true;
        }
        
        /// <summary>
        /// キャラクタがこのスキル能力を持つかどうか調べる。
        /// </summary>
        /// <param name="cs">キャラクタ状態 &lt;CharStatus&gt;</param>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Pmgk_PurifySoul);
        }
        #endregion
    }
}
