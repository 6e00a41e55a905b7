/*
 * Defines a common-class spell that gives every living member of the caster's own group a timed
 * reduction of fire damage. UseMagic first asks the base class whether the caster can cast it. It
 * then computes one duration and one reduction amount from the caster and hands the same pair to
 * each member's ResistFire condition, logging each outcome. The spell reaches up to five levels
 * and is saved after the base class data with a version number; its static helpers decide
 * learnability from the level already held.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamCOMmgkResistFireAll : SkillParamCOMmgkResistBase
    {
        public static readonly string SName = "レジストファイヤーオール";
        public static readonly string SDetails =
            "味方グループ全員の炎ダメージを一定時間軽減させる魔法。\n" +
            "スキルレベルが高くなるほど軽減するダメージが増え、継続する時間が延びる。" +
            "最大スキルレベルは" + MaxLevel.ToString() + "\n";

        // 最大スキルレベル
        public const int MaxLevel = 5;

        // スキルの種類
        public const SkillTypes SType = SkillTypes.Magic;
        // スキルの分類
        public const SkillCategories SCategory = SkillCategories.ClassCommon;
        // 魔法の分類
        public const MagicClasses SMagicClass = MagicClasses.CommonMagic;
        // スキルの種類
        public const SkillKinds SKind = SkillKinds.COMmgk_ResistFireAll;

        // コンストラクタ
        public SkillParamCOMmgkResistFireAll()
        {
        }

        /// <summary>
        /// 使用者のステータスを考慮して作成する
        /// </summary>
        /// <param name="cs">使用者のステータス</param>
        public SkillParamCOMmgkResistFireAll(CharStatus cs)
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
            get { return SkillParameter.SkillCategories.ClassCommon; }
        }

        // 魔法の分類プロパティ
        public override SkillParamMagic.MagicClasses MagicClass
        {
            get { return SkillParamMagic.MagicClasses.CommonMagic; }
        }

        // スキルの種類プロパティ
        public override SkillKinds Skillkind
        {
            get { return SkillParameter.SkillKinds.COMmgk_ResistFireAll; }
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
            get { return SkillParamMagic.ApplyTargetModes.MyGroup; }
        }

        // 最大習得レベル
        public override int MaxSkillLevel
        {
            get
            {
                return MaxLevel;
            }
        }

        // 魔法ランク
        public override int MagicRank
        {
            get { return 3; }
        }


        // 魔法の実行
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
        {
            // 魔法が効果があるかどうか
            if (!IsUsable(cs_own, log))
            {
                // Nothing is spent when the caster cannot cast; IsUsable receives the log, so any
                // reason for refusal is recorded there.
                return false;
            }

            // 魔法の効果時間を計算する
            int ret = this.CalcResistTurn(cs_own, 0, log);

            // 魔法の炎ダメージ軽減を計算する
            int ret2 = this.CalcResistFCPoint(cs_own, 0, log);

            // Duration and reduction were computed once before this loop, so every member receives
            // the same values regardless of their own stats.
            foreach (CharStatus cs_my in mygrp.Members)
            {
                if (cs_my.IsConditionDead)
                {
                    // Dead members are skipped without a log line.
                    continue;
                }

                // The condition is looked up by the integer value of ConditionKinds.ResistFire and
                // then cast, so that slot must hold a ConditionParamResistFire.
                ConditionParamResistFire res_fire = (ConditionParamResistFire)cs_my.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.ResistFire];
                if (res_fire.IsAvailable)
                {
                    res_fire.SetCondition(cs_my, ret,ret2, log);
                    log.AddLine(cs_my.CharName + "に" + MagicName + "を使用して炎抵抗を与えた");
                }
                else
                {
                    // When the condition reports it is not available, the member is left unchanged
                    // and only a no-change line is logged.
                    log.AddLine(cs_my.CharName + "に" + MagicName + "を使用したが変化はなかった");
                }
            }

            // 使用回数は減らす
            RemainsUses--;
            // One use is spent per cast, not per member. The result is true even if no member
            // changed, for example when every member is dead.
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
            // The version is read only after the base data, mirroring Write; a version other than
            // 1 or a stored level above 5 throws.
            int version = r.ReadInt32();
            if (version != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamCOMmgkResistFireAll");
            }

            // 以下、簡易読み込みエラー診断
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamCOMmgkResistFireAll");
            }
        }

        // データの読み込みをしてインスタンスを作成する
        public static SkillParamCOMmgkResistFireAll ReadCreate(BinaryReader r)
        {
            SkillParamCOMmgkResistFireAll p = new SkillParamCOMmgkResistFireAll();
            p.Read(r);
            return p;
        }

        // クローン
        public override object Clone()
        {
            SkillParamCOMmgkResistFireAll ret = new SkillParamCOMmgkResistFireAll();
            ret.skill_level = this.skill_level;
            // Unlike the passive skills, a spell clone also carries its maximum and remaining use
            // counts.
            ret.max_uses = this.max_uses;
            ret.remains_uses = this.remains_uses;
            return ret;
        }

        // 習得可能かどうか
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamCOMmgkResistFireAll s = (SkillParamCOMmgkResistFireAll)cs.Skills.GetLearnedSkill(SkillKinds.COMmgk_ResistFireAll);
            // No learned entry means the spell is not yet known, so it can be learned. After that,
            // each next level is allowed until level 5, with no character level requirement.
            if (s == null)
            {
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
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.COMmgk_ResistFireAll);
        }
    }
}
