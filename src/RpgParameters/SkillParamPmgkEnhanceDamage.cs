/*
 * Implements a priest buff that raises one ally's attack damage for a number of turns. UseMagic
 * rejects a null or dead target and checks usability, then takes the target's EnhanceDamage
 * condition slot. If that slot is available, it asks the base-class helpers CalcEnhanceTurn and
 * CalcEnhanceDmgPoint for a duration and an amount and sets the condition; otherwise it only logs
 * that nothing changed. Both branches spend a use and return true. RecalcMaxUses adds the magic
 * modifier and the skill level to a base of 5 uses, and the save format appends a version int of 1
 * to the base data.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamPmgkEnhanceDamage : SkillParamPmgkEnhanceBase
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
        public const SkillKinds SKind = SkillKinds.Pmgk_EnhanceDamage;

        #region //////// アクセッサ ////////
        // スキル名
        public static readonly String SName = "オフェンスプラス";

        // スキル詳細
        public static readonly string SDetails =
            "魔法使用対象の攻撃ダメージを一定時間上昇させる僧侶魔法。" +
            "\nスキルレベルが高いほどダメージが増え、継続する時間が延びる。" +
            "最大スキルレベルは" + MaxLevel.ToString();
        #endregion


        #region //////// コンストラクタ ////////
        // デフォルトコンストラクタ
        public SkillParamPmgkEnhanceDamage()
        {
        }

        // コンストラクタ
        public SkillParamPmgkEnhanceDamage(CharStatus cs)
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
        public override SkillKinds Skillkind { get { return SkillKinds.Pmgk_EnhanceDamage; } }

        // スキル名を取得する
        public override string SkillName { get { return SName; } }

        // スキル詳細を取得する
        public override string SkillDetails { get { return SDetails; } }

        // 魔法の適用対象を取得する
        public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.MyMember; } }
        
        // 使用可能回数の最低値を取得する
        // override用
        public override int BaseUses { get { return 5; } }
		
        // 最大スキルレベルを取得する
        public override int MaxSkillLevel { get { return MaxLevel; } }
		
        // 魔法ランクを取得する
        public override int MagicRank { get { return 2; } }
        #endregion


        #region //////// メソッド ////////
        // 最大使用回数プロパティを再計算する
        // 魔法MODに走査属性を反映させない
        public override void RecalcMaxUses(CharStatus cs)
        {
            // The modifier above 50 counts in steps of 50.
            int md = this.GetMagicMod(cs, true);
            md -= 50;
            if (md < 0)
                md = 0;
            // Integer division drops partial steps: a modifier of 150 gives 100 / 50 = 2.
            md /= 50;		// 50ptに対して1
            // Example: BaseUses 5, 2 from the modifier and skill level 3 give 5 + 2 + 6 = 13;
            // level 1 with a modifier of 50 or less gives 7.
            this.MaxUses = this.BaseUses + md + this.SkillLevel * 2;
        }

        // 魔法を使用する
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // A null target returns false with no log line and no use spent.
            if (cs_target == null)
                return false;

            // A dead target is rejected before usability is checked, so no use is spent.
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため" + this.MagicName + "は使えなかった");
                return false;
            }

            // 使用判定処理
            if (!IsUsable(cs_own, log))
                return false;


            // The slot is indexed by the EnhanceDamage condition kind, and the cast assumes it
            // holds a ConditionParamEnhance.
            ConditionParamEnhance Cp 
                = (ConditionParamEnhance)cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.EnhanceDamage];
            // When the slot is not available, only "no change" is logged, yet the cast still
            // counts and spends a use.
            if (Cp.IsAvailable)
            {
                // パラメータ生成
                int ct = this.CalcEnhanceTurn(cs_own, 0, log);
                // Duration and amount both come from the caster, each with 0 as the extra
                // argument.
                int cp = this.CalcEnhanceDmgPoint(cs_own, 0, log);
                // The target's condition receives the turn count and the point value together.
                Cp.SetCondition(cs_target, ct, cp, log);
                log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用して攻撃ダメージ強化を与えた");
            }
            else	//使えない場合
            {
                log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用したが変化はなかった");
            }

            // Reached from both branches, so even a no-effect cast costs a use.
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

            // Version 1 follows the base data and must match Read.
            int ver = 1;
            w.Write(ver);
        }

        // 入力
        public override void Read(BinaryReader r)
        {
            // Base data is read first, so the level check below sees the loaded value.
            base.Read(r);

            // バージョン
            int ver = r.ReadInt32();
            // An unknown version throws instead of guessing the layout.
            if (ver != 1)
                throw new Exception("バージョンの不一致 SkillParamPmgkEnhanceDamage");

            // 整合性判定
            if (this.skill_level > SkillParamPmgkEnhanceDamage.MaxLevel)
                throw new Exception("読み込みエラー SkillParamPmgkEnhanceDamage");
        }

        // Readスタティックメソッド
        public static SkillParamPmgkEnhanceDamage ReadCreate(BinaryReader r)
        {
            // Built with the parameterless constructor, then filled entirely from the stream.
            SkillParamPmgkEnhanceDamage skp = new SkillParamPmgkEnhanceDamage();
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
            SkillParamPmgkEnhanceDamage skp = new SkillParamPmgkEnhanceDamage();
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
            SkillParamPmgkEnhanceDamage sp
                = (SkillParamPmgkEnhanceDamage)cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_EnhanceDamage);
            if (sp == null)			// 未習得
                return true;
            // Level 5 is the cap; lower levels can still be raised.
            if (sp.SkillLevel >= SkillParamPmgkEnhanceDamage.MaxLevel)	// 習得済みMAXLVの場合は習得不可
                return false;
            return true;
        }

        // IsLearnedSkillスタティックメソッド
        public static bool IsLearnedSkill(CharStatus cs)
        {
            // Delegates to the character's skill list, using this buff's kind.
            return cs.Skills.IsLearnedSkill(SkillKinds.Pmgk_EnhanceDamage);
        }
        #endregion
    }
}
