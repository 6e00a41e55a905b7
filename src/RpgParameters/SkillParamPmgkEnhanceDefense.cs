/*
 * Defines a priest spell, up to level 5, that raises one living ally's defense for a number of
 * turns. UseMagic validates the target and the caster. It then stores a turn count and a bonus,
 * both from the base class's calculations, in the target's EnhanceDefense condition entry and
 * spends one use. RecalcMaxUses derives the use pool from magic power and level, and Clone copies
 * the level and use counters. Read and Write chain to the base before the version int; Read
 * rejects any version other than 1 and any level above 5.
 */
using System;
using System.IO;

namespace RpgParameters
{
    //僧侶魔法 エンハンスディフェンス
    public class SkillParamPmgkEnhanceDefense : SkillParamPmgkEnhanceBase
    {
        #region 定数設定

        public const int MaxLevel = 5;    //エンハンスディフェンスの最大レベル
        public static readonly String SName = "ディフェンスアップ";
        public static readonly String SDetails = "魔法使用対象の防御値を一定時間上昇させる僧侶魔法。\n" +
            "スキルレベルが高いほど防御値が増え、継続する時間が延びる。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;  //魔法のジャンル
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;  //僧侶魔法
        public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_EnhanceDefense;  //この魔法のスキル項目
        #endregion

        #region 基本メソッド

        public SkillParamPmgkEnhanceDefense()
        { }
        /// <summary>
        /// Hands the character to the base constructor; ReadCreate and Clone use the parameterless
        /// form.
        /// </summary>
        public SkillParamPmgkEnhanceDefense(CharStatus cs) : base(cs) { }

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
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Pmgk_EnhanceDefense; } }
        //スキルの名称
        public override String SkillName { get { return SName; } }
        //スキルの解説
        public override String SkillDetails { get { return SDetails; } }
        //魔法使用対象の種類
        public override SkillParamMagic.ApplyTargetModes ApplyTargetMode { get { return SkillParamMagic.ApplyTargetModes.MyMember; } }
        //魔法の基本使用回数(スキルレベル１の時の使用回数）
        public override int BaseUses { get { return 5; } }
        //最大スキルレベルの取得（スキルを覚える場合）
        public override int MaxSkillLevel { get { return MaxLevel; } }

        #endregion

        #region 使用メソッド(SkillParamMagic)

        //最大使用回数の再計算（魔法魔法）
        public override void RecalcMaxUses(CharStatus cs)
        {
            int mod = GetMagicMod(cs, true);     //魔法力

            //最大使用回数計算
            mod -= 50;
            if (mod < 0) mod = 0;
            // Magic power under 100 adds nothing; 150 gives (150-50)/50 = 2 extra uses.
            mod /= 50;
            // Level 2 with power 150 gives 5 + 2 + 4 = 11 uses; each level adds two.
            this.MaxUses = this.BaseUses + mod + this.SkillLevel * 2;
        }

        //魔法の使用
        //cs_target = null：対象全体
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp,
            Random rnd, RpgLogger log)
        {
            // Only a single member can be targeted, so null returns false before any use is spent.
            if (cs_target == null)
                return false;       //対象は全体しかない魔法

            // Dead targets are reported and skipped without consuming a use.
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため" + this.MagicName + "は使えなかった");
                return false;
            }

            //使用能力の確認(認証)
            if (!IsUsable(cs_own, log))
            {
                // Failing IsUsable leaves RemainsUses untouched; IsUsable gets the logger for its
                // own message.
                return false;
            }

            //状態を取得する
            ConditionParamEnhance cp = (ConditionParamEnhance)cs_target.CharCondition.ConditionParams[
                (int)ConditionParameter.ConditionKinds.EnhanceDefense];
            // If the entry is not available, the spell still spends a use but leaves the target
            // unchanged.
            if (cp.IsAvailable)
            {   //パラメータが実効値
                //事前に行う処理、状態の取得など
                //魔法効果時間
                int turn = CalcEnhanceTurn(cs_own, 0, log);

                //魔法防御強化値
                int point = CalcEnhancePoint(cs_own, 0, log);

                //本質的な処理
                cp.SetCondition(cs_target, turn, point, log);

                log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用して防御強化を与えた");
            }
            else
            {   //実効値ではない場合には、効果はない。
                log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用したが変化はなかった");
            }

            // Both branches reach this line, so any cast past IsUsable costs one use and returns
            // true.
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
            base.Write(w);          //SkillParamPmgkEnhanceBase

            int ver = 1;
            // This version marker is what Read checks after the base data.
            w.Write(ver);
        }
        public override void Read(BinaryReader r)
        {
            int ver;

            //親クラスの入出力
            base.Read(r);           //SkillParamPmgkEnhanceBase

            //親クラスの読み込みが上手くいったので、自分用のデータを読み込む
            ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 " +
                    "SkillParamPmgkEnhanceDefense");
            }
            // base.Read has set skill_level by this point; a level over 5 throws.
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー " +
                    "SkillParamPmgkEnhanceDefense");
            }
        }

        //読み込みながらインスタンスを新規作成
        //すでに型名がわかっていないといけない。（型名の読み込みは、SkillParamで行ったのち。）
        public static SkillParamPmgkEnhanceDefense ReadCreate(BinaryReader r)
        {
            SkillParamPmgkEnhanceDefense newp = new SkillParamPmgkEnhanceDefense();
            newp.Read(r);
            return newp;
        }

        //複製作成
        public override object Clone()
        {
            SkillParamPmgkEnhanceDefense newp = new SkillParamPmgkEnhanceDefense();
            newp.skill_level = this.skill_level;    //別途調査して問題はないはず。
            // The level and both use counters carry over, so a copy keeps its remaining casts.
            newp.max_uses = this.max_uses;
            newp.remains_uses = this.remains_uses;

            return newp;
        }

        //所得できるか調べる
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamPmgkEnhanceDefense findp =
                (SkillParamPmgkEnhanceDefense)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_EnhanceDefense);
            // The first level needs nothing beyond not already having the spell.
            if (findp == null)
                return true;      //未所得の場合には、所得可能
            // Further levels stop at the cap of 5.
            if (findp.SkillLevel >= MaxLevel)
                return false;     //最大スキルレベルならスキルを増やすことはできない。
            return true;          //所得可能
        }

        //既に所得しているか調べる
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_EnhanceDefense);
        }

        #endregion
    }
}
