/*
 * Defines a priest spell, up to level 5, that puts each affected member of the enemy group into
 * the dead state. cs_target and mygrp are not read. Casting must pass IsUsable and a success roll,
 * and a failed roll costs a use. Each living member that Judge accepts is then set dead through
 * its condition object, with no further save. RecalcMaxUses gives a smaller pool than the
 * single-target spells, and persistence chains to the base before a version int that must be 1.
 */
using System;
using System.IO;              // BinaryWriter/BinaryReader ファイル入出力

namespace RpgParameters
{
    //僧侶魔法 ピュリファイソウルオール
    public class SkillParamPmgkPurifySoulAll : SkillParamPmgkUndeadBase
    {
        #region 定数設定

        public const int MaxLevel = 5;    //ピュリファイソウルオールの最大レベル
        public static readonly String SName = "ピュリファイソウルオール";
        public static readonly String SDetails = "敵グループを浄化する僧侶魔法。" +
            "アンデッドにしか効かない。\n" +
            "スキルレベルが高いほど魔法が効く確率が増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;  //魔法のジャンル
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;  //僧侶魔法
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_PurifySoulAll;  //この魔法のスキル項目

        #endregion

        #region 基本メソッド

        public SkillParamPmgkPurifySoulAll()
        { }
        /// <summary>
        /// Forwards the character to the base constructor; the parameterless form serves ReadCreate
        /// and Clone.
        /// </summary>
        public SkillParamPmgkPurifySoulAll(CharStatus cs) : base(cs) { }

        #endregion

        #region プロパティ

        //魔法進化したときに変化するプロパティ
        //基本特性値参照
        //スキルタイプ
        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
        //スキルカテゴリ
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassPriest; } }
        //魔法分類
        public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.PriestMagic; } }
        //スキルの種類の列挙
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Pmgk_PurifySoulAll; } }
        //スキルの名称
        public override String SkillName { get { return SName; } }
        //スキルの解説
        public override String SkillDetails { get { return SDetails; } }
        //魔法使用対象の種類
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return SkillParamMagic.ApplyTargetModes.EnemyGroup; } }
        //効果範囲
        public override int EffectiveRange { get { return 3; } }
        //最大スキルレベルの取得（スキルを覚える場合）
        public override int MaxSkillLevel { get { return MaxLevel; } }
        //魔法の基本使用回数(スキルレベル１の時の使用回数）
        public override int BaseUses { get { return 1; } }
        //魔法ランク（1:ヒール、リカバ等、2:ファイア、アイス等、3:ダメージ・麻痺等、4:大ダメージ・石化等、5:封印等）
        public override int MagicRank { get { return 5; } }
        //魔法の効果
        public override SkillParamMagic.MagicEffectKinds MagicEffect { get { return SkillParamMagic.MagicEffectKinds.AttackCondition; } }

        #endregion

        #region 使用メソッド(SkillParamMagic)

        //最大使用回数の再計算（魔法魔法）
        public override void RecalcMaxUses(CharStatus cs)
        {
            int mod = GetMagicMod(cs, true);     //魔法力

            //最大使用回数計算
            mod -= 50;
            if (mod < 0) mod = 0;
            // Magic power below 100 adds no uses; 200 gives (200-50)/50 = 3.
            mod /= 50;
            // Adds one use per level above the first: base 1, power 200 and level 2 give 1 + 3 + 2
            // - 1 = 5, while level 1 with low power gives 1.
            this.MaxUses = this.BaseUses + mod + this.SkillLevel - 1;
        }

        //魔法の使用
        //cs_target = null：対象全体
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, 
            Random rnd, RpgLogger log)
        {
            //使用能力の確認(認証)
            if (!IsUsable(cs_own, log))
            {
                // No use is spent when IsUsable rejects the caster.
                return false;
            }

            //魔法が<失敗>した場合
            if (!IsMagicSuccess(cs_own, rnd, log))
            {
                // A failed success roll costs a use and returns false before any enemy is
                // affected.
                log.AddLine(cs_own.CharName + "は魔法を失敗した");

                RemainsUses--;   //魔法使用回数を減らす。

                return false;      //ここで終了
            }

            //魔法の使用
            foreach (CharStatus cs_ene in enegrp.Members)
            {
                //グループに属するキャラクターを調べる
                if (cs_ene.IsConditionDead)
                {
                    // Dead members are skipped with a log line.
                    log.AddLine(cs_ene.CharName + "は死んでいる");
                    continue;            //次のキャラクターへ
                }

                //効かない場合は表示して次のキャラへ行く
                if (!Judge(cs_own, cs_ene, rnd, 0, log))
                {
                    // Judge is the only per-target check; members it accepts are set dead
                    // directly.
                    log.AddLine(cs_ene.CharName + "には効かなかった");
                    continue;
                }

                //本質的な処理
                //通常タイプの処理
                //死亡状態にする
                cs_ene.CharCondition.SetConditionDead(cs_ene);
                // Unlike the paralysis spell there is no difficulty or save after Judge, so every
                // accepted member is logged as purified.
                log.AddLine(cs_ene.CharName + "は浄化された");
            }

            // One use is spent per successful cast, whatever the group size.
            RemainsUses--;   //魔法使用回数を減らす。

            return true;
        }

        #endregion

        #region 登録と消去(SkillParameter）

        //クラスの内容を入出力する
        //スキル位置IDは読み込まない。setSkillIDで外部から設定する。
        public override void Write(BinaryWriter w)
        {
            //親クラスの入出力
            base.Write(w);    //SkillParamMagic

            int ver = 1;
            // Read checks this version marker after the base data.
            w.Write(ver);
        }
        public override void Read(BinaryReader r)
        {
            int ver;

            //親クラスの入出力
            base.Read(r);   //SkillParamMagic

            //親クラスの読み込みが上手くいったので、自分用のデータを読み込む
            ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 " +
                    "SkillParamPmgkPurifySoulAll");
            }
            // Runs after base.Read has set skill_level; a level above 5 throws.
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー " +
                    "SkillParamPmgkPurifySoulAll");
            }
        }

        //読み込みながらインスタンスを新規作成
        //すでに型名がわかっていないといけない。（型名の読み込みは、SkillParamで行ったのち。）
        public static SkillParamPmgkPurifySoulAll ReadCreate(BinaryReader r)
        {
            SkillParamPmgkPurifySoulAll newp = new SkillParamPmgkPurifySoulAll();
            newp.Read(r);
            return newp;
        }

        //複製作成
        public override object Clone()
        {
            SkillParamPmgkPurifySoulAll newp = new SkillParamPmgkPurifySoulAll();
            newp.skill_level = this.skill_level;    //別途調査して問題はないはず。
            // The level and both use counters are copied together, so the clone keeps its
            // remaining casts.
            newp.max_uses = this.max_uses;
            newp.remains_uses = this.remains_uses;

            return newp;
        }

        //所得できるか調べる
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamPmgkPurifySoulAll findp =
                (SkillParamPmgkPurifySoulAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_PurifySoulAll);

            // The first level is always learnable.
            if (findp == null)
                return true;      //未所得の場合には、所得可能

            // The cap of 5 stops further levels.
            if (findp.SkillLevel >= MaxLevel)
                return false;     //最大スキルレベルならスキルを増やすことはできない。

            return true;          //所得可能
        }

        //既に所得しているか調べる
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_PurifySoulAll);
        }

        #endregion
    }
}
