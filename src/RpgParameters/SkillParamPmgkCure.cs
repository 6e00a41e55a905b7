/*
 * Implements a priest healing spell that covers three strengths, Cure1 to Cure3, in one class,
 * with the strength held in cure_kind. cure_kind decides the reported Skillkind, the name, the
 * MagicRank and the dice given to CureBase. It is saved after the version number, so a loaded or
 * cloned instance keeps its strength. UseMagic rejects a missing or dead target, checks usability,
 * sums SkillLevel + 1 rolls and hands the total to the target's AffectPositiveEnergy.
 * RecalcMaxUses grows the use count with the magic modifier and with twice the skill level.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamPmgkCure : SkillParamMagic
    {
        // 最大習得レベル
        public const int MaxLevel = 5;

        // スキルの種類
        public const SkillTypes SType = SkillTypes.Magic;

        // スキルのカテゴリ
        public const SkillCategories SCategory = SkillCategories.ClassPriest;

        /// <summary>
        /// Starts as Cure1; only the level constructor and Read change it.
        /// </summary>
        protected SkillKinds cure_kind = SkillKinds.Pmgk_Cure1;

        #region //////// アクセッサ ////////
        // スキル名
        public static String SName(SkillKinds sk)
        {
            // Only the three cure kinds have names; any other kind gives null, and SkillName
            // passes that on.
            switch (sk)
            {
                case SkillKinds.Pmgk_Cure1:
                    return "キュア1";
                case SkillKinds.Pmgk_Cure2:
                    return "キュア2";
                case SkillKinds.Pmgk_Cure3:
                    return "キュア3";
                default:
                    return null;
            }
        }

        // スキル詳細
        public static readonly string SDetails =
            "魔法使用対象のヒットポイントを回復する僧侶魔法。" +
            "アンデッドに使用した場合はダメージを与える。" +
            "\nスキルレベルが高いほど回復量が増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();
        #endregion


        #region //////// コンストラクタ ////////
        // デフォルトコンストラクタ
        public SkillParamPmgkCure()
        {
            // The parameterless constructor sets 5 uses, all remaining; ReadCreate and Clone start
            // from here and then overwrite these values.
            this.MaxUses = 5;
            this.RemainsUses = MaxUses;
        }

        // コンストラクタ(有効化習得)<br>
        public SkillParamPmgkCure(CharStatus cs)
            : base(cs)
        {
        }

        /// <summary>
        /// Maps cure level 1, 2 or 3 to its kind; any other value leaves the Cure1 default.
        /// </summary>
        public SkillParamPmgkCure(CharStatus cs, int cure_lvl)
            : base(cs)
        {
            switch (cure_lvl)
            {
                // Although listed first, the default branch runs only for values other than 1, 2
                // or 3.
                default:
                    break;
                case 1:
                    cure_kind = SkillKinds.Pmgk_Cure1;
                    break;
                case 2:
                    cure_kind = SkillKinds.Pmgk_Cure2;
                    break;
                case 3:
                    cure_kind = SkillKinds.Pmgk_Cure3;
                    break;
            }
        }
        #endregion


        #region //////// プロパティ ////////
        // スキルの種類
        public override SkillTypes SkillType { get { return SkillTypes.Magic; } }

        // スキルのカテゴリ
        public override SkillCategories SkillCategory { get { return SkillCategories.ClassPriest; } }

        // スキルの種類を取得する
        public override SkillKinds Skillkind { get { return this.cure_kind; } }

        // スキル名を取得する
        public override string SkillName { get { return SName(this.Skillkind); } }

        // スキル詳細を取得する
        public override string SkillDetails { get { return SDetails; } }

        // 魔法体系
        public override MagicClasses MagicClass { get { return MagicClasses.PriestMagic; } }

        // 魔法の適用対象を取得する
        public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.MyMember; } }
		
        // 最大スキルレベルを取得する
        public override int MaxSkillLevel { get { return MaxLevel; } }

        // キャンプでの使用
        public override bool IsUsableCamp { get { return true; } }
 
        // 魔法ランクを取得する
        // キュアの強化版を取得された場合ランクはアップする
        public override int MagicRank
        {
            get
            {
                // The rank follows the strength, 1 to 3; an unexpected kind shares the default
                // label and ranks 1.
                switch (this.cure_kind)
                {
                    default:
                    case SkillKinds.Pmgk_Cure1:
                        return 1;
                    case SkillKinds.Pmgk_Cure2:
                        return 2;
                    case SkillKinds.Pmgk_Cure3:
                        return 3;
                }
            }
        }

        // 魔法効果を取得する
        public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.CureHP; } }
        #endregion


        #region //////// メソッド ////////
        // 最大使用回数プロパティを再計算する
        // 魔法MODに走査属性を反映させない
        public override void RecalcMaxUses(CharStatus cs)
        {
            int md = this.GetMagicMod(cs, true);
            md -= 50;
            if (md < 0)
                md = 0;
            // Each full 30 points above 50 adds one use: a modifier of 110 gives 60 / 30 = 2.
            md /= 30;		// 30ptに対して1
            // Example: with that modifier and skill level 2, MaxUses is BaseUses + 2 + 4.
            this.MaxUses = this.BaseUses + md + this.SkillLevel * 2;
        }

        // 魔法を使用する
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // A null target returns false with no log line and no use spent.
            if (cs_target == null)
                return false;

            // A dead target is rejected before the usability check, so no use is spent.
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため" + this.MagicName + "は使えなかった");
                return false;
            }

            // 使用判定処理
            if (!IsUsable(cs_own, log))
                return false;

            // The start values equal Cure1's, so a kind outside the switch heals like Cure1.
            int num = 1;
            int die = 5;
            // hosei is how many times CureBase runs: level 1 gives 2 calls, level 5 gives 6.
            int hosei = this.SkillLevel + 1;
            // Cure1 passes (1, 5), Cure2 (2, 10) and Cure3 (3, 20) to CureBase as num and die.
            switch (this.cure_kind)
            {
                case SkillKinds.Pmgk_Cure1:
                    num = 1;
                    die = 5;
                    break;
                case SkillKinds.Pmgk_Cure2:
                    num = 2;
                    die = 10;
                    break;
                case SkillKinds.Pmgk_Cure3:
                    num = 3;
                    die = 20;
                    break;
            }

            // ダメージ計算
            int db = 0;
            for (int i = 0; i < hosei; i++)
            {
                // Each call draws from the same rnd, so the sum is several independent rolls.
                db += this.CureBase(cs_own, num, die, rnd, log);
            } 

            // The summed amount is passed in a single call, and the target's own handling decides
            // its effect.
            cs_target.AffectPositiveEnergy(db, log);

            // The use is spent only after the amount has been applied.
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

            int ver = 1;
            w.Write(ver);
            // cure_kind goes last, as an int, and Read takes it back in the same position.
            w.Write((int)this.cure_kind);
        }

        // 入力
        public override void Read(BinaryReader r)
        {
            base.Read(r);

            // バージョン
            int ver = r.ReadInt32();
            if (ver != 1)
                throw new Exception("バージョンの不一致 SkillParamPmgkCure");

            // 整合性判定
            if (this.skill_level > SkillParamPmgkCure.MaxLevel)
                throw new Exception("読み込みエラー SkillParamPmgkCure");

            // Read last, after the version and level checks, matching the Write order.
            int i = r.ReadInt32();
            this.cure_kind = (SkillKinds)i;
        }

        // Readスタティックメソッド
        public static SkillParamPmgkCure ReadCreate(BinaryReader r)
        {
            // The constructor's 5 uses are overwritten by the values read from the stream.
            SkillParamPmgkCure skp = new SkillParamPmgkCure();
            skp.Read(r);
            return skp;
        }

        #endregion

        #region //////// クローン ////////
        // Clone<br>
        // メンバ変数をすべてコピーしたオブジェクトを生成して返す
        public override object Clone()
        {
            // Copying cure_kind keeps the copy's strength, name and rank equal to the original's.
            SkillParamPmgkCure skp = new SkillParamPmgkCure();
            skp.cure_kind = this.cure_kind;
            skp.skill_level = this.skill_level;
            skp.max_uses = this.max_uses;
            skp.remains_uses = this.remains_uses;
            return skp;
        }
        #endregion

        #region //////// その他 ////////

        // IsLearnableスタティックメソッド
        public static bool IsLearnable(CharStatus cs, SkillKinds sk)
        {
            // The kind comes from the caller, so each cure strength is checked as its own learned
            // skill.
            SkillParamPmgkCure sp
                = (SkillParamPmgkCure)cs.Skills.GetLearnedSkill(sk);
            if (sp == null)			// 未習得
                return true;
            if (sp.SkillLevel >= SkillParamPmgkCure.MaxLevel)	// 習得済みMAXLVの場合は習得不可
                return false;
            return true;
        }

        #endregion
    }
}
