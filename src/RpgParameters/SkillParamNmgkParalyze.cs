/*
 * Defines the paralysis spell as a wizard magic skill of rank 3 and range 3, aimed at one enemy
 * member and capped at level 5. UseMagic checks usability, logs the cast and rolls for casting
 * success. It then compares a difficulty roll with the target's magic resistance and, on success
 * against a living target that is not undead, asks ConditionParamParalysis to apply paralysis with
 * the caster's base difficulty. Every cast that passes the usability check spends one use, whether
 * it fails, misses or hits, and log is written to without a null check. The clone also carries use
 * counts.
 */
using System;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// 麻痺魔法
    /// </summary>
    public class SkillParamNmgkParalyze : SkillParamMagic
    {
        /// <summary>
        /// 最大のスキルレベル
        /// </summary>
        public const int MaxLevel = 5;

        /// <summary>
        /// スキル種別
        /// </summary>
        public const SkillParameter.SkillTypes SType = SkillTypes.Magic;

        /// <summary>
        /// スキルカテゴリー
        /// </summary>
        public const SkillParameter.SkillCategories SCategory =
            SkillCategories.ClassWizard;

        /// <summary>
        /// 魔法種別
        /// </summary>
        public const SkillParamMagic.MagicClasses SMagicClass =
            MagicClasses.WizardMagic;

        /// <summary>
        /// スキル種類
        /// </summary>
        public const SkillParameter.SkillKinds SKind = SkillKinds.Nmgk_Paralyze;

        /// <summary>
        /// スキル名前
        /// </summary>
        public static readonly string SName = "パラライズ";

        /// <summary>
        /// スキル説明内容
        /// </summary>
        public static readonly string SDetails =
            "魔法使用対象を麻痺させる死霊魔法。\n" +
            "麻痺するとステータスにペナルティが与えられ、行動不能になる。\n" +
            "スキルレベルが高いほど魔法が効く確率が増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SkillParamNmgkParalyze()
            : base()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SkillParamNmgkParalyze(CharStatus cs)
            : base(cs)
        {
        }

        /// <summary>
        /// スキルの種別
        /// </summary>
        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillTypes.Magic; }
        }

        /// <summary>
        /// スキルの属するカテゴリ
        /// </summary>
        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillCategories.ClassWizard; }
        }

        /// <summary>
        /// 魔法のクラス
        /// </summary>
        public override MagicClasses MagicClass
        {
            get { return MagicClasses.WizardMagic; }
        }

        /// <summary>
        /// スキルの種類
        /// </summary>
        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillKinds.Nmgk_Paralyze; }
        }

        /// <summary>
        /// スキルの名前
        /// </summary>
        public override string SkillName
        {
            get { return SName; }
        }

        /// <summary>
        /// スキルの説明文
        /// </summary>
        public override string SkillDetails
        {
            get { return SDetails; }
        }

        /// <summary>
        /// 魔法を適用する対象の種別
        /// </summary>
        public override ApplyTargetModes ApplyTargetMode
        {
            get { return ApplyTargetModes.EnemyMember; }
        }

        /// <summary>
        /// 有効範囲
        /// </summary>
        public override int EffectiveRange
        {
            // Range and rank are both fixed at 3 at every skill level.
            get { return 3; }
        }

        /// <summary>
        /// 最大のスキルレベル
        /// </summary>
        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        /// <summary>
        /// 魔法の位階
        /// </summary>
        public override int MagicRank
        {
            get { return 3; }
        }

        /// <summary>
        /// 魔法の効果の種別
        /// </summary>
        public override MagicEffectKinds MagicEffect
        {
            get { return MagicEffectKinds.AttackCondition; }
        }

        /// <summary>
        /// 魔法を使用する
        /// </summary>
        public override bool UseMagic(
            CharStatus cs_own, CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp,
            Random rnd, RpgLogger log)
        {
            //使用できるかチェック
            if (!this.IsUsable(cs_own, log))
                return false;

            //魔法名を出力
            log.AddLine(this.MagicName + "を使用する");

            //変成判定
            if (!this.IsMagicSuccess(cs_own, rnd, log))
            {
                //詠唱失敗
                log.AddLine(cs_own.CharName + "は魔法を失敗した");

                //残り回数を減らす
                this.RemainsUses--;
                // A failed cast still spends one use before returning false.
                return false;
            }

            //スキルレベルを取得
            int skilllvl = this.SkillLevel;

            //リッチ状態ならスキルレベルを最大にする
            if (ConditionParamLich.IsLich(cs_own))
                skilllvl = this.MaxSkillLevel;

            //呪文抵抗値の計算
            int mdbase = this.MagicDifficultyBase(cs_own);

            //魔法の対象を麻痺させる
            if (!cs_target.IsConditionDead)
            {
                //対象の呪文抵抗値を計算する
                int dc = mdbase + rnd.Next(100) + 1;
                // dc is the base difficulty plus 1 to 100, and any positive resistance gets 50
                // added. With mdbase 40 and a roll of 30, dc is 70: resistance 15 becomes 65 and
                // the spell goes through, while resistance 25 becomes 75 and it fails. Resistance
                // 0 stays 0.
                int dcr = cs_target.GetMagicResist();
                if (dcr > 0)
                    dcr += 50;

                //呪文抵抗判定
                if (dcr < dc && !cs_target.CharCondition.IsUndead)
                {
                    //ダイスを振る
                    rnd.Next(skilllvl + 1);

                    //麻痺させる
                    if (ConditionParamParalysis.SetParalysis(cs_target, mdbase))
                        log.AddLine(cs_target.CharName + "は麻痺した");
                    else
                        log.AddLine(cs_target.CharName + "には効かなかった");
                }
                else
                {
                    // Reached when resistance is not below dc or the target is undead. A dead
                    // target skips the whole block with no message, yet the use below is still
                    // spent and true is returned.
                    log.AddLine(cs_target.CharName + "には効かなかった");
                }
            }

            //残り回数を減らす
            this.RemainsUses--;

            //成功
            return true;
        }

        /// <summary>
        /// 書き込む
        /// </summary>
        public override void Write(BinaryWriter w)
        {
            //基本クラス
            base.Write(w);

            //バージョン
            int version = 1;
            // Written after the base data; Read checks it in the same spot.
            w.Write(version);
        }

        /// <summary>
        /// 読み込む
        /// </summary>
        public override void Read(BinaryReader r)
        {
            //基本クラス
            base.Read(r);

            //バージョン
            int version = r.ReadInt32();
            // Anything other than version 1 throws, and so does a loaded level above 5.
            if (version != 1)
                throw (new Exception("バージョンの不一致 SkillParamNmgkParalyze"));

            //読み込み結果を検査する
            if (this.skill_level > MaxLevel)
                throw (new Exception("読み込みエラー SkillParamNmgkParalyze"));

        }

        /// <summary>
        /// 読み込みコンストラクタ
        /// </summary>
        public static SkillParamNmgkParalyze ReadCreate(BinaryReader r)
        {
            // Creates an empty spell and fills it from the stream.
            SkillParamNmgkParalyze ret = new SkillParamNmgkParalyze();
            ret.Read(r);
            return ret;
        }

        /// <summary>
        /// クローンを作成する
        /// </summary>
        public override object Clone()
        {
            SkillParamNmgkParalyze clone = new SkillParamNmgkParalyze();
            clone.skill_level = this.skill_level;
            // Unlike the passive skills, the clone carries max_uses and remains_uses as well as
            // the level.
            clone.max_uses = this.max_uses;
            clone.remains_uses = this.remains_uses;
            return clone;
        }

        /// <summary>
        /// 新たに習得できるか
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            // Learning has no stat or level requirement here: an unlearned spell can always be
            // learned, and a learned one can be raised until it reaches level 5.
            SkillParamNmgkParalyze prm = 
                (SkillParamNmgkParalyze)cs.Skills.GetLearnedSkill(SkillKinds.Nmgk_Paralyze);

            //習得していないなら新たに習得できる
            if (prm == null)
                return true;

            //すでに最大まで習得しているなら習得できない
            if (prm.SkillLevel >= MaxLevel)
                return false;

            return true;
        }

        /// <summary>
        /// 習得済みかどうか
        /// </summary>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Nmgk_Paralyze);
        }
    }
}
