/*
 * Defines a passive fighter skill, learned by training up to level 5, that yields a counter-attack
 * rate. It is stored as the parent's data followed by a version int that must be 1, and a level
 * above 5 is rejected on load. IsLearnable gates each next level on base Dexterity and character
 * level. GetCounterRate turns the stored level into a rate, after lowering it to what the
 * character's current Dexterity supports.
 */
using System;

using System.IO;              // BinaryWriter/BinaryReader ファイル入出力

namespace RpgParameters
{
    //戦士カウンター攻撃
    //相手の攻撃を受け流し攻撃する
    public class SkillParamCFCounterAttack : SkillParamLearningLevel
    {
        #region 定数

        public const int MaxLevel = 5;
        
        //スキル名と解説
        public static readonly String SName = "カウンター攻撃";
        public static readonly String SDetails = "防御時、相手の攻撃を受け流したときに発動し攻撃する。\n" +
            "スキルレベルが高いほど発動する確率は上がる。\n" +
            "習得には器用さが必要。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        //スキルの種類
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        //スキルカテゴリ
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;

        //スキルを分類する列挙子
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_CounterAttack;  //このスキルの項目

        #endregion

        #region コンストラクタ

        public SkillParamCFCounterAttack()
        { }

        #endregion

        #region プロパティ

        //基本特性値参照
        //スキルタイプ
        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
        //スキルカテゴリ
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassFighter; } }
        //スキルの種類の列挙
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.CF_CounterAttack; } }
        //スキルの名称
        public override String SkillName { get { return SName; } }
        //スキルの解説
        public override String SkillDetails { get { return SDetails; } }
        //最大スキルレベルの取得（スキルを覚える場合）
        public override int MaxSkillLevel { get { return MaxLevel; } }

        #endregion

        #region 登録と消去(SkillParameter）

        //クラスの内容を入出力する
        //スキル位置IDは読み込まない。setSkillIDで外部から設定する。
        public override void Write(BinaryWriter w)
        {
            //親クラスの入出力
            base.Write(w);                  //SkillParamLearningLevel

            int ver = 1;
            // Read expects this version right after the parent's data.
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
                    "SkillParamCFCounterAttack");
            }
            // Runs after base.Read sets skill_level; a level above 5 throws.
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー " +
                    "SkillParamCFCounterAttack");
            }
        }

        //読み込みながらインスタンスを新規作成
        //すでに型名がわかっていないといけない。（型名の読み込みは、SkillParamで行ったのち。）
        public static SkillParamCFCounterAttack ReadCreate(BinaryReader r)
        {
            SkillParamCFCounterAttack newp = new SkillParamCFCounterAttack();
            newp.Read(r);
            return newp;
        }

        //複製作成
        public override Object Clone()
        {
            SkillParamCFCounterAttack newp = new SkillParamCFCounterAttack();
            // Only the level is carried over to the copy.
            newp.skill_level = this.skill_level;    //別途調査して問題はないはず。

            return newp;
        }

        //所得できるか調べる
        public static bool IsLearnable(CharStatus cs)
        {
            //ポイント所得でなく、修行所得なので、スキルレベルが上がる条件で調べる
            int level = SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CF_CounterAttack);
            if (level >= MaxLevel)
                return false;
            // Base Dexterity must reach level*20+30 for the next level: 30 for the first and 110
            // when moving past level 4.
            if (cs.BaseParam.Dexterity < (level * 20 + 30))     //所得に必要な器用さ
                return false;
            // Character level must be at least three times the current skill level; level 0 has no
            // requirement.
            if (cs.CharLevel < (level * 3))                     //所得に必要なキャラクターレベル
                return false;
            return true;
        }

        //既に所得しているか調べる
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_CounterAttack);
        }

        //カウンター攻撃の取得
        public static int GetCounterRate(CharStatus cs)
        {
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }

            //正常な状態でない場合
            if (!cs.IsConditionEnable || cs.Strength <= 0 || cs.Dexterity <= 0)
            {
                return 0;
            }

            //スキルレベルを取得する
            SkillParamCFCounterAttack sps = (SkillParamCFCounterAttack)cs.Skills.SkillList[SkillParameter.SkillKinds.CF_CounterAttack];
            int skilllev = sps.SkillLevel;

            // Same Dexterity threshold as IsLearnable, but compared with the character's current
            // Dexterity instead of the base parameter.
            int cdex = skilllev * 20 + 30;     //スキルを取得できる条件にある値を調べる 器用さ
            int dex = cs.Dexterity;            //キャラクターの器用さ

            //現在の器用さで使えるスキルレベルに下げる
            if (dex < cdex)
            {
                // Gives the largest level the current Dexterity supports: at level 4 (needs 110)
                // with Dexterity 75, (75-30)/20 = 2. Dexterity of 10 or less gives -1 after
                // integer division toward zero, which is clamped to 0.
                skilllev = (dex - 30) / 20;
                if (skilllev < 0)
                    skilllev = 0;
            }

            // The rate is 10 per effective level, so it ranges from 0 to 50.
            return skilllev * 10;
        }

        #endregion
    }
}
