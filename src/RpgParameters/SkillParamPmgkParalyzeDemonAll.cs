/*
 * Defines a priest spell that tries to paralyse every living member of the enemy group, built on
 * SkillParamPmgkDemonBase. The static constants describe the skill without an instance, and the
 * overriding properties return the same values. UseMagic checks usability, rolls overall success
 * once, then judges each enemy in turn and applies paralysis with a strength from
 * MagicDifficultyBase. Write and Read add a version number after the base data, and Read also
 * rejects skill levels above MaxLevel. Clone copies the level and use counts, and the static
 * IsLearnable and IsLearnedSkill query a character's learned skills.
 */
using System;
using System.IO;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// Pracpt Magic パラライズデーモンオール
    /// </summary>
    public class SkillParamPmgkParalyzeDemonAll : SkillParamPmgkDemonBase
    {
        #region  クラス条数

        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public const int MaxLevel = 5;
        /// <summary>
        /// 固有のスキル識別
        /// </summary>
        public static readonly string SName = "パラライズデーモンオール";
        /// <summary>
        /// 固有スキル説明
        /// </summary>
        public static readonly string SDetails =
            "敵グループを麻痺させる僧侶魔法。悪魔にしか効かない。\n" +
            "スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" +
            MaxLevel.ToString();
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillTypes SType = SkillTypes.Magic;
        /// <summary>
        /// スキルの種類
        /// </summary>
        public const SkillCategories SCategory = SkillCategories.ClassPriest;
        /// <summary>
        /// /魔法の種別
        /// </summary>
        public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillKinds SKind = SkillKinds.Pmgk_ParalyzeDemonAll;

        #endregion
        #region 初期化

        /// <summary>
        /// レベル0で作る
        /// </summary>
        public SkillParamPmgkParalyzeDemonAll() : base()
        {
        }
        /// <summary>
        /// キャラステータスから作る
        /// </summary>
        /// <param name="cs"></param>
        public SkillParamPmgkParalyzeDemonAll(CharStatus cs) : base(cs)
        {

        }
        #endregion
        #region スキルパラメータ
        /// <summary>
        /// スキル種別
        /// </summary>
        public override SkillTypes SkillType
        {
            get { return SkillTypes.Magic; }
        }
        /// <summary>
        /// スキルの種類
        /// </summary>
        public override SkillCategories SkillCategory
        {
            get { return SkillCategories.ClassPriest; }
        }
        /// <summary>
        /// /魔法の種別
        /// </summary>
        public override MagicClasses MagicClass
        {
            get { return MagicClasses.PriestMagic; }
        }
        /// <summary>
        /// スキル識別
        /// </summary>
        public override SkillKinds Skillkind
        {
            get { return SkillKinds.Pmgk_ParalyzeDemonAll; }
        }
        /// <summary>
        /// スキル名
        /// </summary>
        public override string SkillName
        {
            get { return SkillParamPmgkParalyzeDemonAll.SName; }
        }
        /// <summary>
        /// スキル説明
        /// </summary>
        public override string SkillDetails
        {
            get { return SkillParamPmgkParalyzeDemonAll.SDetails; }
        }
        /// <summary>
        /// 魔法適用対象者タイプ
        /// </summary>
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
        {
            // EnemyGroup matches UseMagic, which works through enegrp.Members rather than a single
            // target.
            get { return SkillParamMagic.ApplyTargetModes.EnemyGroup; }
        }
        /// <summary>
        /// 魔法の有効射程距離の取得
        /// </summary>
        public override int EffectiveRange
        {
            get
            {
                return 3;
            }
        }
        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public override int MaxSkillLevel
        {
            get
            {
                return SkillParamPmgkParalyzeDemonAll.MaxLevel;
            }
        }
        /// <summary>
        /// 基本1回タイプあたりの使用可能回数
        /// </summary>
        public override int BaseUses
        {
            get { return 1; }
        }
        /// <summary>
        /// 魔法ランク
        /// </summary>
        public override int MagicRank
        {
            // Rank 5 is returned as a fixed value and does not depend on skill level.
            get { return 5; }
        }
        /// <summary>
        /// 魔法の効果の種別を取得
        /// </summary>
        public override SkillParamMagic.MagicEffectKinds MagicEffect
        {
            // AttackCondition marks this as a spell that inflicts a condition rather than damage.
            get { return SkillParamMagic.MagicEffectKinds.AttackCondition; }
        }
        /// <summary>
        /// 魔法の使用
        /// </summary>
        /// <param name="cs_own"></param>
        /// <param name="cs_target"></param>
        /// <param name="mygrp"></param>
        /// <param name="enegrp"></param>
        /// <param name="rnd"></param>
        /// <param name="log"></param>
        /// <returns></returns>
        public override bool UseMagic(CharStatus cs_own,
            CharStatus cs_target,
            CharGroup mygrp, CharGroup enegrp,
            Random rnd, RpgLogger log)
        {
            //使用できるか
            if (!IsUsable(cs_own, log))
            {
                // Returns before any roll, so no use is spent when IsUsable refuses.
                return false;
            }
            //成功率
            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                // A failed overall roll still spends one use and touches no enemy.
                log.AddLine(cs_own.CharName + "は魔法を失敗した");
                this.RemainsUses--;
                return false;
            }
            // Each enemy is handled separately, so one cast can paralyse some members and miss
            // others. Results are only logged and are not returned.
            foreach (CharStatus cs_eny in enegrp.Members)
            {
                // Dead members are logged and skipped without a Judge roll.
                if (cs_eny.IsConditionDead)
                {
                    log.AddLine(cs_eny.CharName + "は死んでいる");
                }
                else if (Judge(cs_own, cs_eny, rnd, 0, log))
                {
                    //成功
                    int sn = MagicDifficultyBase(cs_own, 0, log);
                    // The strength comes from MagicDifficultyBase with a modifier of 0.
                    // SetParalysis returns whether the paralysis took hold, and a false result is
                    // logged the same way as a failed Judge.
                    if (ConditionParamParalysis.SetParalysis(cs_eny, sn))
                    {
                        log.AddLine(cs_eny.CharName + "は麻痺した");
                    }
                    else
                    {
                        log.AddLine(cs_eny.CharName + "には効かなかった");
                    }
                }
                else
                {
                    log.AddLine(cs_eny.CharName + "には効かなかった");
                }
            }
            // One use is spent per cast no matter how many enemies were affected, and true is
            // returned even if none were.
            this.RemainsUses--; //!<使ったので、回数減
            return true;
        }
        //----------シリアライズとクローン

        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="w"></param>
        public override void Write(BinaryWriter w)
        {
            // The version number is written after the base data, so Read must read the base data
            // first and then this number.
            base.Write(w);
            int itv = 1; //!<バージョン
            w.Write(itv);
        }
        /// <summary>
        /// 読み込んで設定
        /// </summary>
        /// <param name="r"></param>
        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int itv = r.ReadInt32();
            if (itv != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamPmgkParalyzeDemonAll");
            }
            // After the version check, a stored level above MaxLevel (5) aborts the load instead
            // of being clamped.
            if (this.skill_level > SkillParamPmgkParalyzeDemonAll.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamPmgkParalyzeDemonAll");
            }
        }
        /// <summary>
        /// 読み込んで作成
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static SkillParamPmgkParalyzeDemonAll ReadCreate(BinaryReader r)
        {
            // Starts from the level 0 constructor and lets Read fill in the stored values.
            SkillParamPmgkParalyzeDemonAll sp = new SkillParamPmgkParalyzeDemonAll();
            sp.Read(r);
            return sp;
        }
        /// <summary>
        /// クローンの作成
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Copies only the level and the maximum and remaining uses into a new level 0
            // instance.
            SkillParamPmgkParalyzeDemonAll sg = new SkillParamPmgkParalyzeDemonAll();
            sg.skill_level = this.skill_level;
            sg.max_uses = this.max_uses;
            sg.remains_uses = this.remains_uses;
            return sg;
        }

        #endregion
        #region クラスメソッド
        /// <summary>
        /// スキルを取れるかどうか
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnable(CharStatus cs)
        {
            // The lookup result is cast straight to this class. Null means the skill is not
            // learned yet, so it can be taken. Otherwise it stays learnable until its level
            // reaches MaxLevel.
            SkillParamPmgkParalyzeDemonAll sp =
                (SkillParamPmgkParalyzeDemonAll)cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_ParalyzeDemonAll);
            if (sp == null)
            {
                return true;
            }
            //上限チェック
            if (sp.SkillLevel >= SkillParamPmgkParalyzeDemonAll.MaxLevel)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 習っているかどうか
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.Pmgk_ParalyzeDemonAll);
        }

        #endregion
    }
}
