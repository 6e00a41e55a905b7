/*
 * Defines a passive common-class skill, learned by training and capped at level 10, that raises
 * the chance of hindering an opponent's attack or spell. Write and Read chain to
 * SkillParamLearningLevel and then handle this class's own version int. Read rejects any version
 * other than 1 and any level above the cap. ReadCreate builds an instance and fills it from the
 * stream. The static checks look the skill up in a character's skill list.
 */
using System;

using System.IO;              // BinaryWriter/BinaryReader ファイル入出力

namespace RpgParameters
{
    //共通クラス 妨害（妨害する確率が増える）
    public class SkillParamCCImpediment : SkillParamLearningLevel
    {
        #region 定数設定

        /// <summary>
        /// This cap is checked by Read and IsLearnable, and it also serves as the per-level
        /// multiplier in the stat requirement and in GetImpediment.
        /// </summary>
        public const int MaxLevel = 10;
        public static readonly String SName = "妨害";
        public static readonly String SDetails = "攻撃相手の行動(攻撃・魔法)を妨害する確率を高くするスキル\n" +
            "スキルレベルが高いほど妨害する確率が高くなる。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;  //共通
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CC_Impediment;

        #endregion

        #region 基本メソッド

        public SkillParamCCImpediment()
        { }

        #endregion

        #region プロパティ

        //基本特性値参照
        //スキルタイプ
        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
        //スキルカテゴリ
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassCommon; } }
        //スキルの種類の列挙
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.CC_Impediment; } }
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
            base.Write(w);                  //SkillParamLearningLevel

            int ver = 1;
            // Written after the parent's data; Read expects this same value at this position.
            w.Write(ver);
        }
        public override void Read(BinaryReader r)
        {
            int ver;

            //親クラスの入出力
            base.Read(r);                   //SkillParamLearningLevel
            
            //親クラスの読み込みが上手くいったので、自分用のデータを読み込む
            ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 " +
                    "SkillParamCCImpediment");
            }
            // Checked after base.Read has filled skill_level, so a stored level above 10 makes the
            // load fail.
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー " +
                    "SkillParamCCImpediment");
            }
        }

        //読み込みながらインスタンスを新規作成
        //すでに型名がわかっていないといけない。（型名の読み込みは、SkillParamで行ったのち。）
        public static SkillParamCCImpediment ReadCreate(BinaryReader r)
        {
            SkillParamCCImpediment newp = new SkillParamCCImpediment();
            newp.Read(r);
            return newp;
        }

        //複製作成
        public override Object Clone()
        {
            SkillParamCCImpediment newp = new SkillParamCCImpediment();
            // Only the level is copied; any other state stays as the parameterless constructor
            // leaves it.
            newp.skill_level = this.skill_level;    //別途調査して問題はないはず。

            return newp;
        }

        //所得できるか調べる
        public static bool IsLearnable(CharStatus cs)
        {
            //ポイント所得でなく、修行所得なので、スキルレベルが上がる条件で調べる
            int level = SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CC_Impediment);
            // A character already at level 10 cannot advance further.
            if (level >= MaxLevel)
                return false;
            // Either stat can meet the bar: learning fails only when both Strength and
            // Intelligence are below level*10+30, e.g. both under 50 at current level 2.
            if (cs.BaseParam.Strength < (level * MaxLevel + 30) &&
                cs.BaseParam.Intelligence < (level * MaxLevel + 30))     //所得に必要な筋力または知能
                return false;
            // Character level must be at least twice the current skill level, so level 0 has no
            // requirement and level 3 needs character level 6.
            if (cs.CharLevel < (level * 2))     //所得に必要なキャラクターレベル
                return false;
            return true;
        }

        //既に所得しているか調べる
        public static bool IsLearnedSkill(CharStatus cs)
        {
            //ポイント所得でなく、修行所得なので、スキルレベルが上がる条件で調べる
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CC_Impediment);
        }

        //妨害の取得
        public static int GetImpediment(CharStatus cs)
        {
            // A character without the skill gets 0.
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }
            // Reached only after IsLearnedSkill confirms the entry exists; the result is level*10,
            // e.g. 40 at level 4 and 100 at the cap.
            SkillParamLearningLevel sp = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CC_Impediment];
            return sp.SkillLevel * MaxLevel;
        }

        #endregion
    }
}
