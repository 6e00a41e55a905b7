/*
 * Defines a wizard spell that tries to kill every living member of the enemy group in one cast,
 * together with its fixed metadata, use-count formula, binary save/load and learn checks. Combat
 * code calls UseMagic, which checks usability and the casting roll, then goes through each enemy.
 * It skips the dead, stops at negative-energy resistance, and otherwise compares a
 * difficulty-plus-d100 roll against the target's magic resistance. RecalcMaxUses sets MaxUses from
 * the caster's magic modifier and skill level, while each cast lowers RemainsUses by one. Write
 * and Read must keep the same order: base data first, then a version int of 1.
 */
using System;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// Single-target kind Nmgk_DeathAll, rank 6, one base use, and it hits the whole enemy group.
    /// </summary>
    public class SkillParamNmgkDeathAll : SkillParamMagic
    {
        // 最大習得レベル
        public const int MaxLevel = 5;

        // スキルの種類
        public const SkillTypes SType = SkillTypes.Magic;

        // スキルのカテゴリ
        public const SkillCategories SCategory = SkillCategories.ClassWizard;

        // 魔法体系
        public const MagicClasses SMagicClass = MagicClasses.WizardMagic;

        // SkillKind
        public const SkillKinds SKind = SkillKinds.Nmgk_DeathAll;

        #region //////// アクセッサ ////////
        // スキル名
        public static readonly String SName = "デスオール";

        // スキル詳細
        public static readonly string SDetails =
            "敵グループを即死させる死霊魔法。" +
            "\n死霊魔法耐性がある場合には効果はない。" +
            "\nスキルレベルが高いほど魔法が効く確率が増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();
        #endregion


        #region //////// コンストラクタ ////////
        // デフォルトコンストラクタ
        public SkillParamNmgkDeathAll()
        {
        }

        // コンストラクタ(有効化習得)
        public SkillParamNmgkDeathAll(CharStatus cs)
            : base(cs)
        {
        }
        #endregion


        #region //////// プロパティ ////////
        // スキルの種類
        public override SkillTypes SkillType { get { return SkillTypes.Magic; } }

        // スキルのカテゴリ
        public override SkillCategories SkillCategory { get { return SkillCategories.ClassWizard; } }

        // 魔法体系
        public override MagicClasses MagicClass { get { return MagicClasses.WizardMagic; } }

        // スキルの種類を取得する
        public override SkillKinds Skillkind { get { return SkillKinds.Nmgk_DeathAll; } }

        // スキル名を取得する
        public override string SkillName { get { return SName; } }

        // スキル詳細を取得する
        public override string SkillDetails { get { return SDetails; } }

        // 魔法の適用対象を取得する
        public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.EnemyGroup; } }

        // 魔法の効果範囲を取得する
        public override int EffectiveRange { get { return 3; } }

        // 最大スキルレベルを取得する
        public override int MaxSkillLevel { get { return MaxLevel; } }
		
        // 使用可能回数を取得する
        public override int BaseUses { get { return 1; } }

        // 魔法ランクを取得する
        public override int MagicRank { get { return 6; } }

        // 魔法効果を取得する
        public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.AttackCondition; } }
        #endregion


        #region //////// メソッド ////////
        // 最大使用回数プロパティを再計算する
        // 魔法MODに走査属性を反映させない
        public override void RecalcMaxUses(CharStatus cs)
        {
            // Only the part of the modifier above 50 counts toward extra uses.
            int md = this.GetMagicMod(cs, true);
            md -= 50;
            if (md < 0)
                md = 0;
            // Integer division, so partial steps are dropped: a modifier of 140 gives (140 - 50) /
            // 50 = 1.
            md /= 50;		// 50ptに対して1
            // Worked example: a modifier of 160 gives 2 extra uses, and at skill level 3 MaxUses
            // is 1 + 2 + 3 - 1 = 5; at level 1 with a modifier of 50 or less it is exactly
            // BaseUses, 1.
            this.MaxUses = this.BaseUses + md + this.SkillLevel - 1;
        }

        // 魔法を使用する
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log) 
        {
            // An unusable skill returns false before any log line and without spending a use.
            if (!IsUsable(cs_own, log))
                return false;

            log.AddLine(MagicName + "を使用する");
            // A failed casting roll still costs one use but returns false.
            if (!IsMagicSuccess(cs_own, rnd, log))			// 魔法習得判定
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                this.RemainsUses -= 1;
                return false;
            }

            // The difficulty base is computed once, so every enemy faces the same base and only
            // the random part differs.
            int mg_diff = MagicDifficultyBase(cs_own, 0, null);
            foreach (CharStatus ecs in enegrp.Members)
            {
                // Members already dead are passed over with no log line.
                if (!ecs.IsConditionDead)
                {
                    // 死霊魔法耐性判定前に判定
                    if (ConditionParamResistNegativeEnergy.IsResistNegativeEnergy(ecs))
                    {
                        log.AddLine(ecs.CharName + "には効かなかった");
                    }
                    else
                    {
                        // Random.Next(100) yields 0 to 99, so rl runs from mg_diff + 1 to mg_diff
                        // + 100.
                        int rl = mg_diff + rnd.Next(100) + 1;
                        int mr = ecs.GetMagicResist(null);
                        // Any positive resistance gets a flat 50 added, so 0 stays 0 but 1 becomes
                        // 51.
                        if (mr > 0)
                            mr += 50;
                        // The roll must strictly exceed the adjusted resistance, and undead never
                        // die here even on a winning roll. Example: mg_diff 40 and a draw of 30
                        // give rl 71, which beats resistance 20 (70) but not 21 (71).
                        bool b = (mr < rl) && (!ecs.CharCondition.IsUndead);
                        if (b)
                        {
                            ecs.CharCondition.SetConditionDead(ecs);
                            log.AddLine(ecs.CharName + "は死んだ");
                        }
                        else
                        {
                            log.AddLine(ecs.CharName + "には効かなかった");
                        }
                    }
                }
            }

            // One use is spent per successful cast, however many enemies died, including none.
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
            // This version number must equal the one Read accepts.
            int ver = 1;
            w.Write(ver);
        }

        // 入力
        public override void Read(BinaryReader r)
        {
            // Base fields are read first, mirroring Write, so the level check below sees the
            // loaded skill_level.
            base.Read(r);

            // バージョン
            int ver = r.ReadInt32();
            // Any other version throws instead of reading an unknown layout.
            if (ver != 1)
                throw new Exception("バージョンの不一致 SkillParamNmgkDeathAll");

            // 整合性判定
            if (this.skill_level > SkillParamNmgkDeathAll.MaxLevel)
                throw new Exception("読み込みエラー SkillParamNmgkDeathAll");
        }

        // Readスタティックメソッド
        public static SkillParamNmgkDeathAll ReadCreate(BinaryReader r)
        {
            // Built with the parameterless constructor and filled from the stream; exceptions from
            // Read pass straight to the caller.
            SkillParamNmgkDeathAll skp = new SkillParamNmgkDeathAll();
            skp.Read(r);
            return skp;
        }

        #endregion

        #region //////// クローン ////////
        // Clone<br>
        // メンバ変数をすべてコピーしたオブジェクトを生成して返す
        public override object Clone()
        {
            // The new instance receives the level, the maximum uses and the remaining uses.
            SkillParamNmgkDeathAll skp = new SkillParamNmgkDeathAll();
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
            // The cast assumes that whatever is stored under this kind is this class.
            SkillParamNmgkDeathAll sp
                = (SkillParamNmgkDeathAll)cs.Skills.GetLearnedSkill(SkillKinds.Nmgk_DeathAll);
            // A character who has not learned the spell can always learn it.
            if (sp == null)			// 未習得
                return true;
            // At level 5 the spell cannot be raised further; levels 1 to 4 can.
            if (sp.SkillLevel >= SkillParamNmgkDeathAll.MaxLevel)	// 習得済みMAXLVの場合は習得不可
                return false;
            return true;
        }

        // IsLearnedSkillスタティックメソッド
        public static bool IsLearnedSkill(CharStatus cs)
        {
            // Delegates to the character's skill list, using this spell's kind.
            return cs.Skills.IsLearnedSkill(SkillKinds.Nmgk_DeathAll);
        }
        #endregion
    }
}
