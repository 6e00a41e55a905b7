/*
 * Implements a priest spell that tries to paralyze one enemy within range 3, built on
 * SkillParamPmgkUndeadBase. UseMagic checks usability and the casting roll; a failed roll spends a
 * use and returns false. Against a living target it runs the base-class Judge. If that passes, it
 * takes a save difficulty from GetSaveDifficulty and hands it to
 * ConditionParamParalysis.SetParalysis, whose result decides the log line. A dead target is only
 * logged, yet the cast still spends a use and returns true. Save data is the base data followed by
 * a version int of 1.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamPmgkParalyzeUndead : SkillParamPmgkUndeadBase
    {
        // 最大習得レベル
        public const int MaxLevel = 5;

        // スキルの種類
        public const SkillTypes SType = SkillTypes.Magic;

        // スキルのカテゴリ
        public const SkillCategories SCategory = SkillCategories.ClassPriest;

        // 魔法体系
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;

        // SkillKind
        public const SkillKinds SKind = SkillKinds.Pmgk_ParalyzeUndead;

        #region //////// アクセッサ ////////
        // スキル名
        public static readonly String SName = "パラライズアンデッド";

        // スキル詳細
        public static readonly string SDetails =
            "魔法使用対象を麻痺させる僧侶魔法。" +
            "アンデッドにしか効かない。"+
            "\nスキルレベルが高いほど魔法が効く確率が増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();
        #endregion


        #region //////// コンストラクタ ////////
        // デフォルトコンストラクタ
        public SkillParamPmgkParalyzeUndead()
        {
        }

        // コンストラクタ(有効化習得)
        public SkillParamPmgkParalyzeUndead(CharStatus cs)
            : base(cs)
        {
        }
        #endregion


        #region //////// プロパティ ////////
        // スキルの種類
        public override SkillTypes SkillType { get { return SkillTypes.Magic; } }

        // スキルのカテゴリ
        public override SkillCategories SkillCategory { get { return SkillCategories.ClassPriest; } }

        // 魔法体系
        public override MagicClasses MagicClass { get { return MagicClasses.PriestMagic; } }

        // スキルの種類を取得する
        public override SkillKinds Skillkind { get { return SkillKinds.Pmgk_ParalyzeUndead; } }

        // スキル名を取得する
        public override string SkillName { get { return SName; } }

        // スキル詳細を取得する
        public override string SkillDetails{ get { return SDetails; } }

        // 魔法の適用対象を取得する
        public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.EnemyMember; } }

        // 魔法の効果範囲を取得する
        public override int EffectiveRange { get { return 3; } }
		
        // 最大スキルレベルを取得する
        public override int MaxSkillLevel { get { return MaxLevel; } }

        // 魔法ランクを取得する
        public override int MagicRank { get { return 2; } }

        // 魔法効果を取得する
        public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.AttackCondition; } }
        #endregion


        #region //////// メソッド ////////
        // 魔法を使用する
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // An unusable skill returns false before logging and without spending a use.
            if (!IsUsable(cs_own, log))
                return false;

            // The casting roll comes before any look at the target.
            if (!IsMagicSuccess(cs_own, rnd, log))			// 魔法習得判定
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                // Failure still costs one use and returns false.
                this.RemainsUses -= 1;
                return false;
            }

            // A dead target is only logged; execution falls through to spend a use and return
            // true.
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいる");
            }
            else
            {
                // Judge takes the caster, the target, rnd and 0; a false result means the spell
                // did not take hold.
                if (this.Judge(cs_own, cs_target, rnd, 0, log))
                {
                    // The save difficulty is computed only after Judge passes, so a failed Judge
                    // makes no call to GetSaveDifficulty.
                    int dc = this.GetSaveDifficulty(cs_own, 0, log);
                    // SetParalysis returns whether paralysis was applied, and both outcomes are
                    // logged.
                    if (ConditionParamParalysis.SetParalysis(cs_target, dc))
                    {
                        log.AddLine(cs_target.CharName + "は麻痺した");
                    }
                    else
                    {
                        log.AddLine(cs_target.CharName + "には効かなかった");
                    }
                }
                else
                {
                    log.AddLine(cs_target.CharName + "には効かなかった");
                }
            }


            // Every path past the casting roll ends here, so each completed cast costs exactly one
            // use.
            this.RemainsUses -= 1;
            return true;
        }
        #endregion


        #region //////// 入出力 ////////
        // 出力
        public override void Write(BinaryWriter w)
        {
            // バージョン
            base.Write(w);

            // This version value must match the check in Read.
            int ver = 1;
            w.Write(ver);
        }

        // 入力
        public override void Read(BinaryReader r)
        {
            // Base data is read first, matching the Write order.
            base.Read(r);

            // バージョン
            int ver = r.ReadInt32();
            // An unexpected version throws instead of reading further.
            if (ver != 1)
                throw new Exception("バージョンの不一致 SkillParamPmgkParalyzeUndead");

            // 整合性判定
            if (this.skill_level > SkillParamPmgkParalyzeUndead.MaxLevel)
                throw new Exception("読み込みエラー SkillParamPmgkParalyzeUndead");
        }

        // Readスタティックメソッド
        public static SkillParamPmgkParalyzeUndead ReadCreate(BinaryReader r)
        {
            // Created through the parameterless constructor, then filled from the stream.
            SkillParamPmgkParalyzeUndead skp = new SkillParamPmgkParalyzeUndead();
            skp.Read(r);
            return skp;
        }

        #endregion

        #region //////// クローン ////////
        // Clone<br>
        // メンバ変数をすべてコピーしたオブジェクトを生成して返す
        public override object Clone()
        {
            // The copy receives the level, the maximum uses and the remaining uses.
            SkillParamPmgkParalyzeUndead skp = new SkillParamPmgkParalyzeUndead();
            skp.skill_level = this.skill_level;
            skp.max_uses = this.max_uses;
            skp.remains_uses = this.remains_uses;
            return skp;
        }
        #endregion

        #region //////// その他 ////////

        // IsLearnableスタティックメソッド
        public static bool IsLearnable(CharStatus cs)
        {
            // The cast assumes the entry stored under this kind is this class.
            SkillParamPmgkParalyzeUndead sp
                = (SkillParamPmgkParalyzeUndead)cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_ParalyzeUndead);
            if (sp == null)			// 未習得
                return true;
            // Level 5 is the cap; below it the spell can still be learned again.
            if (sp.SkillLevel >= SkillParamPmgkParalyzeUndead.MaxLevel)	// 習得済みMAXLVの場合は習得不可
                return false;
            return true;
        }

        // IsLearnedSkillスタティックメソッド
        public static bool IsLearnedSkill(CharStatus cs)
        {
            // Delegates to the character's skill list, using this spell's kind.
            return cs.Skills.IsLearnedSkill(SkillKinds.Pmgk_ParalyzeUndead);
        }
        #endregion
    }
}
