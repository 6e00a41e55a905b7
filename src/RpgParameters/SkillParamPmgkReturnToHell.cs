/*
 * Implements a rank-5 priest spell that targets one enemy and kills it when Judge succeeds, that
 * is, when the target is a demon and the roll beats its resistance. UseMagic checks in order:
 * whether the spell can be used, whether the cast succeeds, whether the target is already dead,
 * then Judge. A failed cast and every completed cast each use up one remaining use. Serialization
 * adds a version number after the base data. Clone copies the level and both use counters.
 * IsLearnable allows learning while the skill is absent or below MaxLevel.
 */
using System;
using System.IO;

namespace RpgParameters
{
    // 僧侶の魔法リターントゥヘル
    public class SkillParamPmgkReturnToHell : SkillParamPmgkDemonBase
    {
        /// <summary>
        /// Level cap, shared by MaxSkillLevel, the details text, Read's validation and IsLearnable.
        /// </summary>
        public const int MaxLevel = 5;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_ReturnToHell;

        // コンストラクタ -------------------------
        // デフォルト
        public SkillParamPmgkReturnToHell()
            : base()
        {
        }

        // 指定キャラクターの状態よりコンストラクタ
        public SkillParamPmgkReturnToHell(CharStatus cs)
            : base(cs)
        {
        }



        // プロパティ ---------------------

        // SkillParameter
        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillParamPmgkReturnToHell.SType; }
        }

        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParamPmgkReturnToHell.SCategory; }
        }

        public override SkillParamMagic.MagicClasses MagicClass
        {
            get { return SkillParamPmgkReturnToHell.SMagicClass; }
        }

        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillParamPmgkReturnToHell.SKind; }
        }

        public static readonly string SName = "リターントゥヘル";


        /// <summary>
        /// MaxLevel is concatenated into the text at type initialization.
        /// </summary>
        public static readonly string SDetails = "魔法使用対象を退散させる僧侶魔法。\n" +
            "デーモンにしか効かない。\n" +
            "スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + MaxLevel.ToString();

        public override string SkillName
        {
            get { return SkillParamPmgkReturnToHell.SName; }
        }

        public override string SkillDetails
        {
            get { return SkillParamPmgkReturnToHell.SDetails; }
        }

        // SkillParamMagic
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            get { return ApplyTargetModes.EnemyMember; }
        }  // 対象は敵メンバー

        public override int EffectiveRange
        {
            get { return 3; }
        }

        // SkillParamLearningLevel
        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        // 魔法ランク
        public override int MagicRank
        {
            get { return 5; }
        }

        /// <summary>
        /// Returns the same effect kind that SkillParamPmgkDemonBase already supplies.
        /// </summary>
        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackCondition; }
        }

        /// <summary>
        /// 魔法を使用する
        /// </summary>
        /// <param name="cs_own">使用者</param>
        /// <param name="cs_target">対象者</param>
        /// <param name="mygrp"></param>
        /// <param name="enegrp"></param>
        /// <param name="rnd"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp
            , Random rnd, RpgLogger log)
        {
            // When IsUsable refuses, the method returns false without consuming a use.
            if (IsUsable(cs_own, log) == false) return false;

            // 魔法成功判定(変身判定)
            if (IsMagicSuccess(cs_own, rnd, log) == false)
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                // A failed cast still costs one use, and the method returns false.
                this.RemainsUses -= 1;	// 魔法を失敗しても減る
                return false;
            }

            // A dead target only gets a log line; control then falls through, so the use is
            // consumed and true is returned.
            if (cs_target.IsConditionDead == true)
            {
                log.AddLine(cs_target.CharName + "は死んでいる");
            }
            else if (this.Judge(cs_own, cs_target, rnd, 0, log) == true)
            {
                // 未死亡でデーモンならば
                cs_target.CharCondition.SetConditionDead(cs_target);
                // Reached only after Judge returned true and the target's condition was set to
                // dead.
                log.AddLine(cs_target.CharName + "は元の世界に還された");
            }
            else
            {
                // Reached both for non-demon targets and for failed resistance rolls, because
                // Judge returns false in both cases.
                log.AddLine(cs_target.CharName + "には効かなかった");
            }

            // Reached after every successful cast, whether the target was dead, banished or
            // unaffected, so each of these outcomes costs one use.
            this.RemainsUses -= 1;	// 使用可能残り回数を減らす
            return true;
        }

        // パラメータI/O ------------------------------------
        #region パラメータI/O

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int ver = 1;
            w.Write(ver);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            // Only version 1 is accepted. The level check that follows runs after the base data
            // has been read.
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamPmgkReturnToHell");
            }

            // スキルレベルのチェック
            if (this.skill_level > SkillParamPmgkReturnToHell.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamPmgkReturnToHell");
            }
        }

        public static SkillParamPmgkReturnToHell ReadCreate(BinaryReader r)
        {
            SkillParamPmgkReturnToHell skp = new SkillParamPmgkReturnToHell();
            skp.Read(r);
            return skp;
        }

        /// <summary>
        /// Unlike the passive skills, the clone also copies max_uses and remains_uses, so the copy
        /// keeps the same count of uses left.
        /// </summary>
        public override object Clone()
        {
            SkillParamPmgkReturnToHell skp = new SkillParamPmgkReturnToHell();
            skp.skill_level = this.skill_level;
            skp.max_uses = this.max_uses;
            skp.remains_uses = this.remains_uses;

            return skp;
        }

        #endregion

        /// <summary>
        /// 習得可能判定
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnable(CharStatus cs)
        {
            // GetLearnedSkill gives null when the skill is not learned; that case is handled next.
            SkillParamPmgkReturnToHell skp = (SkillParamPmgkReturnToHell)cs.Skills.GetLearnedSkill(SKind);
            if (skp == null)
            {
                // A character without the skill can always learn it; no character level condition
                // is applied here.
                return true;
            }

            // 既に取得済みならLevelチェック
            if (skp.SkillLevel >= MaxLevel)
            {
                // Level 5 or more gives false and level 4 gives true, so learning can raise the
                // level up to the cap.
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 習得済み判定
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParamPmgkReturnToHell.SKind);
        }
    }
}
