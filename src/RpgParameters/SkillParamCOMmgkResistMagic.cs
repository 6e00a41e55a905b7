/*
 * Defines a common spell, up to level 5, that gives one living ally a resist-magic condition for a
 * number of turns. UseMagic checks the target and the caster's ability. It then writes a turn
 * count and a resistance value, both from the base class's calculations, into the target's
 * ResistMagic condition entry and spends one use. RecalcMaxUses sizes the use pool from magic
 * power and level. Clone copies the level and both use counters, and Read and Write chain to the
 * base before handling a version int.
 */
using System;
using System.IO;

namespace RpgParameters
{
    //共通魔法 レジストマジック
    public class SkillParamCOMmgkResistMagic : SkillParamCOMmgkResistBase
    {
        #region 定数設定

        public const int MaxLevel = 5;     //レジストマジックの最大レベル
        public static readonly String SName = "レジストマジック";
        public static readonly String SDetails = "魔法使用対象者の魔法耐性を一定時間上昇させる魔法。\n" +
            "魔法耐性が上昇することで一部の魔法(基本的にダメージを与える魔法以外)が効かなくなる確率が高くなる。\n" +
            "スキルレベルが高くなるほど魔法耐性が上昇し、継続する時間が延びる。" +
            "最大スキルレベルは" + MaxLevel.ToString() + "\n";

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;  //魔法のジャンル
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;  //共通魔法
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.COMmgk_ResistMagic;  //この魔法のスキル項目

        #endregion

        #region 基本メソッド

        public SkillParamCOMmgkResistMagic()
        { }
        /// <summary>
        /// Passes the character to the base constructor; ReadCreate and Clone use the parameterless
        /// form.
        /// </summary>
        public SkillParamCOMmgkResistMagic(CharStatus cs) : base(cs) { }

        #endregion

        #region プロパティ

        //魔法進化したときに変化するプロパティ
        //スキルタイプ
        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
        //スキルカテゴリ
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassCommon; } }
        //魔法分類
        public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.CommonMagic; } }
        //スキルの種類の列挙
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.COMmgk_ResistMagic; } }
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
        //魔法ランク
        public override int MagicRank { get { return 2; } }

        #endregion

        #region 使用メソッド(SkillParamMagic)

        //最大使用回数の再計算（魔法魔法）
        public override void RecalcMaxUses(CharStatus cs)
        {
            // GetMagicMod supplies the caster's magic power, which the lines below turn into bonus
            // uses.
            int mod = GetMagicMod(cs, true);     //魔法力

            //最大使用回数計算
            mod -= 50;
            if (mod < 0) mod = 0;
            // Magic power below 100 adds nothing, and each further 50 adds one use: 180 gives
            // (180-50)/50 = 2.
            mod /= 50;
            // With base 5, power 180 and level 3 the pool is 5 + 2 + 6 = 13; each skill level adds
            // two uses.
            this.MaxUses = this.BaseUses + mod + this.SkillLevel * 2;
        }

        //魔法の使用
        //cs_target = null：対象全体
        public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp,
           Random rnd, RpgLogger log)
        {
            // The spell needs a single named target, so a null target is refused before any use is
            // spent.
            if (cs_target == null)
                return false;       //対象は全体しかない魔法

            // A dead target ends the call before IsUsable, so no use is spent.
            if (cs_target.IsConditionDead)
            {
                log.AddLine(cs_target.CharName + "は死んでいるため" + this.MagicName + "は使えなかった");
                return false;
            }

            //使用能力の確認(認証)
            if (!IsUsable(cs_own, log))
            {
                // IsUsable logs its own reason; RemainsUses is not touched.
                return false;
            }

            //状態を取得する
            ConditionParamResistMagic cp = (ConditionParamResistMagic)cs_target.CharCondition.ConditionParams[
                (int)ConditionParameter.ConditionKinds.ResistMagic];
            // When the entry is not available, the spell still spends a use but leaves the target
            // unchanged.
            if (cp.IsAvailable)
            {   //パラメータが実効値
                //事前に行う処理、状態の取得など
                //魔法効果時間
                int turn = CalcResistTurn(cs_own, 0, log);

                //魔法抵抗値
                int point = CalcResistMagicPoint(cs_own, 0, log);

                //本質的な処理
                cp.SetCondition(cs_target, turn, point, log);

                log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用して魔法抵抗を得た");
            }
            else
            {   //実効値ではない場合には、効果はない。
                log.AddLine(cs_target.CharName + "に" + this.MagicName + "を使用したが変化はなかった");
            }

            // Both branches reach this line, so any call that gets past IsUsable spends one use
            // and returns true.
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
            base.Write(w);          //SkillParamCOMmgkResistBase

            int ver = 1;
            // Read checks for this value after the base data.
            w.Write(ver);
        }
        public override void Read(BinaryReader r)
        {
            int ver;

            //親クラスの入出力
            base.Read(r);           //SkillParamCOMmgkResistBase

            //親クラスの読み込みが上手くいったので、自分用のデータを読み込む
            ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 " +
                    "SkillParamCOMmgkResistMagic");
            }
            // skill_level was filled by base.Read; a level above 5 rejects the stream.
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー " +
                    "SkillParamCOMmgkResistMagic");
            }
        }

        //読み込みながらインスタンスを新規作成
        //すでに型名がわかっていないといけない。（型名の読み込みは、SkillParamで行ったのち。）
        public static SkillParamCOMmgkResistMagic ReadCreate(BinaryReader r)
        {
            SkillParamCOMmgkResistMagic newp =
                new SkillParamCOMmgkResistMagic();
            newp.Read(r);
            return newp;
        }

        //複製作成
        public override Object Clone()
        {
            SkillParamCOMmgkResistMagic newp =
                new SkillParamCOMmgkResistMagic();
            newp.skill_level = this.skill_level;    //別途調査して問題はないはず。
            // The copy carries the level and both use counters, so a cloned spell keeps its
            // remaining casts.
            newp.max_uses = this.max_uses;
            newp.remains_uses = this.remains_uses;

            return newp;
        }

        //所得できるか調べる
        public static bool IsLearnable(CharStatus cs)
        {
            SkillParamCOMmgkResistMagic findp =
                (SkillParamCOMmgkResistMagic)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.COMmgk_ResistMagic);

            // With no learned entry, the first level can be taken with no stat or level
            // requirement.
            if (findp == null)
                return true;      //未所得の場合には、所得可能

            // Otherwise another level is allowed until the cap of 5.
            if (findp.SkillLevel >= MaxLevel)
                return false;     //最大スキルレベルならスキルを増やすことはできない。

            return true;          //所得可能
        }

        //既に所得しているか調べる
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.COMmgk_ResistMagic);
        }

        #endregion
    }
}
