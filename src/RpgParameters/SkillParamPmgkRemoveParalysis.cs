/*
 * Defines a priest-class magic skill that clears paralysis from one member of the caster's own
 * party. UseMagic rejects a null or dead target, then checks IsUsable, then resets the paralysis
 * condition if it is active. There is no casting-success roll, so every cast that passes IsUsable
 * consumes one use and returns true, whether or not anything changed. Write and Read store the
 * base state followed by a version int of 1, and Read rejects levels above MaxLevel. The static
 * helpers check learnability and whether the skill is held.
 */
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// PMGK リムーブパラリシス
    /// </summary>
    public class SkillParamPmgkRemoveParalysis : SkillParamMagic
    {
        /// <summary>
        /// IsLearnable compares against the literal 5, so it has to change together with this
        /// constant.
        /// </summary>
        public const int MaxLevel = 5;

        public static readonly string SName = "リムーブパラリシス";
        /// <summary>
        /// Unlike the damage spells' descriptions, this text does not append MaxLevel.
        /// </summary>
        public static readonly string SDetails =
            "魔法使用対象の麻痺を取り除く僧侶魔法。\n";

        /// <summary>
        /// These constants duplicate the literals returned by the overrides below; a change must be
        /// made in both places.
        /// </summary>
        public const SkillTypes SType = SkillTypes.Magic;
        public const SkillCategories  SCategory = SkillCategories.ClassPriest;
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
        public const SkillKinds SKind = SkillKinds.Pmgk_RemoveParalysis;

        public SkillParamPmgkRemoveParalysis() : base() { }
        public SkillParamPmgkRemoveParalysis(CharStatus cs) : base(cs) { }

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
            get { return SkillKinds.Pmgk_RemoveParalysis; }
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
            get { return ApplyTargetModes.MyMember; }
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

        public override int MagicRank
        {
            get
            {
                return 3;
            }
        }

        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.CureCondition; }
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
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, System.Random rnd, RpgLogger log)
        {
            // A null target returns false with no log line and no use consumed.
            if (cs_target == null) return false;

            // The dead check runs before IsUsable, so the refusal is logged but no use is
            // consumed.
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
                return false;
            }

            // No casting roll follows, so once IsUsable passes the spell always takes effect.
            if (!this.IsUsable(cs_own, log)) return false;

            // ConditionParams is indexed by the Paralysis enum value cast to int, so the
            // collection's order must match ConditionKinds.
            ConditionParameter cp
                    = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Paralysis];
            // Only an active paralysis is reset; when none is active, a no-change message is
            // logged and the cast still counts.
            if (cp.IsEnableCondition)
            {
                cp.ResetCondition(cs_target);
                log.AddLine(cs_target.CharName + "に" + MagicName + "を使用して麻痺から回復した");
            }
            else
            {
                log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
            }

            // Both branches reach this line, so one use is consumed even when the target was not
            // paralysed.
            this.RemainsUses -= 1;
            return true;
        }

        /// <summary>
        /// パラメータ情報のストリームへの書き込み。
        /// </summary>
        /// <param name="w">&lt;BinaryWriter&gt;</param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // Base state first, then the version int; Read depends on this order.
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
            // Base fields come first, then the version int, which must be 1 or an exception is
            // thrown.
            base.Read(r);
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new System.Exception("バージョンの不一致 SkillParamPmgkRemoveParalysis");
            }

            // Levels above MaxLevel from the stream throw rather than being clamped.
            if (this.skill_level > MaxLevel)
            {
                throw new System.Exception("読み込みエラー SkillParamPmgkRemoveParalysis");
            }
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public static new SkillParamPmgkRemoveParalysis ReadCreate(System.IO.BinaryReader r)
        {
            // The object is built with the parameterless constructor and filled by Read; a read
            // error propagates and nothing is returned.
            SkillParamPmgkRemoveParalysis crr = new SkillParamPmgkRemoveParalysis();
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
            SkillParamPmgkRemoveParalysis crr = new SkillParamPmgkRemoveParalysis();
            crr.skill_level = this.skill_level;
            crr.max_uses = this.max_uses;
            crr.remains_uses = this.remains_uses;
            return crr;
        }

        #region 静的メソッド
        public static bool IsLearnable(CharStatus cs)
        {
            // A null result means not yet learned and is treated as learnable. The cast assumes
            // the entry under this kind is this class.
            SkillParamPmgkRemoveParalysis crr
                = (SkillParamPmgkRemoveParalysis)cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_RemoveParalysis);
            if (crr == null) return true;
            // At level 5 or more the skill is no longer learnable.
            if (crr.SkillLevel >= 5) return false;
            return true;
        }
        
        /// <summary>
        /// キャラクタがこのスキル能力を持つかどうか調べる。
        /// </summary>
        /// <param name="cs">キャラクタ状態 &lt;CharStatus&gt;</param>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Pmgk_RemoveParalysis);
        }
        #endregion
    }
}
