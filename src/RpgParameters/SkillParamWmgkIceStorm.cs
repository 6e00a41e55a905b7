/*
 * Implements a wizard spell that deals cold damage to each member of the enemy group. UseMagic
 * checks usability and the casting roll; a failed roll spends a use and returns false. On success
 * each member gets its own damage total, the sum of skill level + 1 calls to ColdDamageBase, with
 * a lich caster treated as level 5. Damage goes to living members through their ColdDamage method,
 * and a whole cast costs exactly one use. Save data is the base data followed by a version int of
 * 1.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamWmgkIceStorm : SkillParamMagic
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
        public const SkillKinds SKind = SkillKinds.Wmgk_IceStorm;

        #region //////// アクセッサ ////////
        // スキル名
        public static readonly String SName = "アイスストーム";

        // スキル詳細
        public static readonly string SDetails =
            "敵グループを冷気で攻撃する魔法。" +
            "\nスキルレベルが高いほどダメージが増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();
        #endregion


        #region //////// コンストラクタ ////////
        // デフォルトコンストラクタ
        public SkillParamWmgkIceStorm()
        {
        }

        // コンストラクタ
        public SkillParamWmgkIceStorm(CharStatus cs)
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
        public override SkillKinds Skillkind { get { return SkillKinds.Wmgk_IceStorm; } }

        // スキル名を取得する
        public override string SkillName { get { return SName; } }

        // スキル詳細を取得する
        public override string SkillDetails { get { return SDetails; } }

        // 魔法の適用対象を取得する
        public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.EnemyGroup; } }

        // 最大習得レベルを取得する
        public override int MaxSkillLevel { get { return MaxLevel; } }
		
        // 魔法ランクを取得する
        public override int MagicRank { get { return 3; } }

        // 魔法効果を取得する
        public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.AttackDamage; } }
        #endregion


        #region //////// メソッド ////////
        // 魔法を使用する
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // An unusable skill returns false with no log line and no use spent.
            if (!IsUsable(cs_own, log))
                return false;

            log.AddLine(MagicName + "を使用する");
            // A failed casting roll ends the cast before any damage is rolled.
            if (!IsMagicSuccess(cs_own, rnd, log))			// 魔法習得判定
            {
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                // The failed attempt still costs one use.
                this.RemainsUses -= 1;
                return false;
            }

            // ダメージ計算
            int skill_lvl = this.SkillLevel;
            // A lich caster uses MaxSkillLevel, 5, instead of its learned level.
            if (ConditionParamLich.IsLich(cs_own))	//リッチはMAXレベル扱い
                skill_lvl = this.MaxSkillLevel;
            // Damage is rolled separately for each member, so enemies take different amounts.
            foreach (CharStatus ecs in enegrp.Members)
            {
                int dmg = 0;
                // Level 2 gives 3 calls to ColdDamageBase per member, and a lich gives 6.
                for (int i = 0; i < skill_lvl + 1; i++)
                {
                    // The rolls happen before the dead check, so dead members also draw from rnd
                    // and call ColdDamageBase.
                    dmg += this.ColdDamageBase(cs_own, rnd, log);
                }
                // Only living members receive the damage.
                if (!ecs.IsConditionDead)
                    ecs.ColdDamage(dmg, log);
            }
            // One use per cast, however many enemies were hit.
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

            // Version 1 follows the base data; Read accepts only this value.
            int ver = 1;
            w.Write(ver);
        }

        // 入力
        public override void Read(BinaryReader r)
        {
            // Base fields are read first, in the order Write used.
            base.Read(r);

            // バージョン
            int ver = r.ReadInt32();
            // Any other version throws before the level check.
            if (ver != 1)
                throw new Exception("バージョンの不一致 SkillParamWmgkIceStorm");

            // 整合性判定
            if (this.skill_level > SkillParamWmgkIceStorm.MaxLevel)
                throw new Exception("読み込みエラー SkillParamWmgkIceStorm");
        }

        // Readスタティックメソッド
        public static SkillParamWmgkIceStorm ReadCreate(BinaryReader r)
        {
            // The parameterless instance is filled entirely by Read.
            SkillParamWmgkIceStorm skp = new SkillParamWmgkIceStorm();
            skp.Read(r);
            return skp;
        }

        #endregion

        #region //////// クローン ////////
        // Clone<br>
        // メンバ変数をすべてコピーしたオブジェクトを生成して返す
        public override object Clone()
        {
            // The new instance holds the same level, maximum uses and remaining uses.
            SkillParamWmgkIceStorm skp = new SkillParamWmgkIceStorm();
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
            SkillParamWmgkIceStorm sp
                = (SkillParamWmgkIceStorm)cs.Skills.GetLearnedSkill(SkillKinds.Wmgk_IceStorm);
            if (sp == null)			// 未習得
                return true;
            // Level 5 stops further learning; levels below it can still rise.
            if (sp.SkillLevel >= SkillParamWmgkIceStorm.MaxLevel)	// 習得済みMAXLVの場合は習得不可
                return false;
            return true;
        }

        // IsLearnedSkillスタティックメソッド
        public static bool IsLearnedSkill(CharStatus cs)
        {
            // Delegates to the character's skill list, using this spell's kind.
            return cs.Skills.IsLearnedSkill(SkillKinds.Wmgk_IceStorm);
        }
        #endregion
    }
}
