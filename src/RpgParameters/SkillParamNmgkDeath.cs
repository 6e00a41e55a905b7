/*
 * Defines a wizard spell, up to five levels with a base of one use, that tries to kill a single
 * enemy within range 3 outright. UseMagic checks the caster and rolls for casting success. It then
 * compares a card, made from the caster's difficulty base plus a roll of 1 to 100, against the
 * target's magic resistance. A target under negative energy protection, or flagged undead, is
 * never killed. Serialization, cloning and learnability follow the common spell pattern.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamNmgkDeath:SkillParamMagic
    {
        public static readonly string SName = "デス";
        public static readonly string SDetails = "魔法使用対象を即死させる死霊魔法。\n" +
            "死霊魔法耐性がある場合には効果はない。\n" +
            "スキルレベルが高いほど魔法が効く確率が増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        // 最大スキルレベル
        public const int MaxLevel = 5;

        // スキルの種類
        public const SkillTypes SType = SkillTypes.Magic;
        // スキルの分類
        public const SkillCategories SCategory = SkillCategories.ClassWizard;
        // 魔法の分類
        public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
        // スキルの海種類
        public const SkillKinds SKind = SkillKinds.Nmgk_Death;

        // コンストラクタ
        public SkillParamNmgkDeath()
        {
        }

        /// <summary>
        /// 使用者のステータスを考慮して作成する
        /// </summary>
        /// <param name="cs">使用者のステータス</param>
        public SkillParamNmgkDeath(CharStatus cs)
            : base(cs)
        {
        }

        // スキルの種類プロパティ
        public override SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Magic; }
        }

        // スキルの分類プロパティ
        public override SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassWizard; }
        }

        // 魔法の分類プロパティ
        public override SkillParamMagic.MagicClasses MagicClass
        {
            get { return SkillParamMagic.MagicClasses.WizardMagic; }
        }

        // スキルの種類プロパティ
        public override SkillKinds Skillkind
        {
            get { return SkillParameter.SkillKinds.Nmgk_Death; }
        }

        // スキル名プロパティ
        public override string SkillName
        {
            get { return SName; }
        }

        // スキル詳細プロパティ
        public override string SkillDetails
        {
            get { return SDetails; }
        }

        // 魔法の適用対象
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            get { return SkillParamMagic.ApplyTargetModes.EnemyMember; }
        }

        // 有効範囲(どこから届くか)
        public override int EffectiveRange
        {
            get { return 3; }
        }

        // 最大習得レベル
        public override int MaxSkillLevel
        {
            get
            {
                return MaxLevel;
            }
        }

        // 基本使用回数プロパティ
        public override int BaseUses
        {
            get
            {
                return 1;
            }
        }
        // 魔法ランク
        public override int MagicRank
        {
            get { return 5; }
        }

        // 魔法の効果種別
        public override MagicEffectKinds MagicEffect
        {
            get { return SkillParamMagic.MagicEffectKinds.AttackCondition; }
        }

        // 魔法の実行
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // スキルが使用できない場合は、何もしない
            if (!IsUsable(cs_own, log))
            {
                // A caster who cannot cast spends nothing. Once this check passes, every path
                // below spends exactly one use.
                return false;
            }

            log.AddLine(MagicName + "を使用する");

            // 魔法使用に成功しないときには、ここで失敗する
            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                // A failed casting roll still costs a use but returns false, the same result as an
                // unusable spell.
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                // 使用回数は減らす
                RemainsUses--;
                return false;
            }


            // 魔法の製作度を計算しておく
            int difficulty_base = this.MagicDifficultyBase(cs_own, 0, null);

            // 対照が生きている場合のみ効く
            if (!cs_target.IsConditionDead)
            {
                // ネガティブエナジー防御時には魔法は無効化される
                if (ConditionParamResistNegativeEnergy.IsResistNegativeEnergy(cs_target))
                {
                    // いかなかったので、特に何もしない
                    log.AddLine(cs_target.CharName + "には効かなかった");
                }
                else
                {
                    // この魔法が効く確率を求める
                    int card = difficulty_base + rnd.Next(100) + 1;

                    int cs_target_resist = cs_target.GetMagicResist(null);

                    // A positive resistance is raised by 50; zero or below is left unchanged.
                    if (cs_target_resist > 0)
                    {
                        // アンデッド以外の魔法耐性は50増やしておく
                        cs_target_resist += 50;
                    }

                    // Example: with difficulty_base 30 the card is 31 to 130, and a resistance of
                    // 40 becomes 90. The target dies only when rnd.Next gives 60 to 99, 40 chances
                    // in 100. With resistance 0 this card always wins, but an undead target
                    // survives every roll.
                    if (cs_target_resist < card && (!cs_target.CharCondition.IsUndead))
                    {
                        // 魔法が効いたので、即死
                        cs_target.CharCondition.SetConditionDead(cs_target);
                        log.AddLine(cs_target.CharName + "は死んだ");
                    }
                    else
                    {
                        // いかなかったので、特に何もしない
                        log.AddLine(cs_target.CharName + "には効かなかった");
                    }
                }
            }
            // 使用回数は減らす
            RemainsUses--;
            // Dead, protected, resisting and killed targets all reach this point; each case spends
            // one use and reports the cast as done.
            return true;
        }

        // 詳細データを書き込む
        public override void Write(BinaryWriter w)
        {
            base.Write(w);
            int version = 1;
            w.Write(version);
        }

        // 詳細データを読み込む
        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int version = r.ReadInt32();
            // Read mirrors Write: base data first, then version 1; any other version, or a stored
            // level above 5, throws.
            if (version != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamNmgkDeath");
            }

            // 以下、簡易読み込みエラー診断
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamNmgkDeath");
            }
        }

        // データの読み込みをしてインスタンスを作成する
        public static SkillParamNmgkDeath ReadCreate(BinaryReader r)
        {
            SkillParamNmgkDeath p = new SkillParamNmgkDeath();
            p.Read(r);
            return p;
        }

        // クローン
        public override object Clone()
        {
            SkillParamNmgkDeath ret = new SkillParamNmgkDeath();
            ret.skill_level = this.skill_level;
            ret.max_uses = this.max_uses;
            // The clone copies the level and both use counts.
            ret.remains_uses = this.remains_uses;
            return ret;
        }

        // 習得可能かどうか
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamNmgkDeath s = (SkillParamNmgkDeath)cs.Skills.GetLearnedSkill(SkillKinds.Nmgk_Death);
            if (s == null)
            {
                // An unlearned spell can be learned; a learned one can be raised only until level
                // 5.
                return true;
            }
            if (s.SkillLevel >= MaxLevel)
            {
                return false;
            }
            return true;
        }

        // 習得済みかどうか判定
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Nmgk_Death);
        }
    }
}
