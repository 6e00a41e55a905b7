/*
 * Defines a passive wizard skill, learned by training up to level 3, that adds 10 intelligence per
 * level. Read and Write chain to SkillParamLearningLevel and then handle a version int that must
 * be 1, and Read also rejects a stored level above 3. IsLearnable decides from character level
 * alone whether the next level can be trained. GetIntelligence reads the stored level back from
 * the character's skill list.
 */
using System;
using System.IO;              // BinaryWriter/BinaryReader ファイル入出力

namespace RpgParameters
{
    //魔術師クラス 知力アップ
    public class SkillParamCWIntelligence : SkillParamLearningLevel
    {
        #region 定数設定

        /// <summary>
        /// This cap is checked by both Read and IsLearnable.
        /// </summary>
        public const int MaxLevel = 3;
        public static readonly String SName = "魔術師の知能";
        public static readonly String SDetails = "ステータスパラメータの知能が増える。\n" +
            "スキルレベルが高いほど知能が増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;  //魔術師クラス
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CW_Intelligence;

        #endregion

        #region 基本メソッド

        public SkillParamCWIntelligence()
        { }

        #endregion

        #region プロパティ

        //基本特性値参照
        //スキルタイプ
        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
        //スキルカテゴリ
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassWizard; } }
        //スキルの種類の列挙
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.CW_Intelligence; } }
        //スキルの名称
        public override String SkillName { get { return SName; } }
        //スキルの解説
        public override String SkillDetails { get { return SDetails; } }
        //最大スキルレベルの取得（スキルを覚える場合）
        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        #endregion

        #region 登録と消去(SkillParameter）

        //クラスの内容を入出力する
        //スキル位置IDは読み込まない。setSkillIDで外部から設定する。
        public override void Write(BinaryWriter w)
        {
            //親クラスの入出力
            base.Write(w);      //SkillParamLearningLevel

            int ver = 1;
            // Read expects this value right after the parent's data.
            w.Write(ver);
        }
        public override void Read(BinaryReader r)
        {
            int ver;

            //親クラスの入出力
            base.Read(r);       //SkillParamLearningLevel
            
            //親クラスの読み込みが上手くいったので、自分用のデータを読み込む
            ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 " +
                    "SkillParamCWIntelligence");
            }
            // Checked after base.Read fills skill_level; a level above 3 makes the load throw.
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー " +
                    "SkillParamCWIntelligence");
            }
        }

        //読み込みながらインスタンスを新規作成
        //すでに型名がわかっていないといけない。（型名の読み込みは、SkillParamで行ったのち。）
        public static SkillParamCWIntelligence ReadCreate(BinaryReader r)
        {
            SkillParamCWIntelligence newp = new SkillParamCWIntelligence();
            newp.Read(r);
            return newp;
        }

        //複製作成
        public override Object Clone()
        {
            SkillParamCWIntelligence newp = new SkillParamCWIntelligence();
            // Only the level is copied to the new instance.
            newp.skill_level = this.skill_level;

            return newp;
        }

        //所得できるか調べる
        public static bool IsLearnable(CharStatus cs)
        {
            //ポイント所得でなく、修行所得なので、スキルレベルが上がる条件で調べる
            int level = SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CW_Intelligence);
            // A character at level 3 cannot advance further.
            if (level >= MaxLevel)
                return false;
            // Each next level needs character level level*4+4: 4 for the first, 8 for the second
            // and 12 for the third. There is no stat requirement.
            if (cs.CharLevel < (level * 4 + 4))     //所得に必要なキャラクターレベル
                return false;
            return true;
        }

        //既に所得しているか調べる
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CW_Intelligence);
        }

        //魔法取得ができるかを確認するのに
        //魔導師の知性の確認
        public static int GetIntelligence(CharStatus cs)
        {
            // A character without the skill contributes 0.
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }
            SkillParamLearningLevel sp = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CW_Intelligence];
            // Gives 10 per level, so from 10 to 30.
            return sp.SkillLevel * 10;
        }

        #endregion
    }
}
