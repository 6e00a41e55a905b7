/*
 * Defines a passive fighter skill for reducing damage taken with a shield, with a level cap of 5.
 * Its properties report a fixed kind, type, category, name, description and cap. Write and Read
 * add a version number after the base data, and Read rejects any other version or a level above
 * the cap. IsLearnable gates each new level on the character level, and GetLevel reports the
 * learned level, or 0 when the skill is unlearned.
 */
using System;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// 盾を使ってのダメージ軽減
    /// </summary>
    public class SkillParamCFShieldDamageReduction : SkillParamLearningLevel
    {
        #region "メンバ"

        /// <summary>
        /// 最大のスキルレベル
        /// </summary>
        public const int MaxLevel = 5;

        /// <summary>
        /// スキル種別
        /// </summary>
        public const SkillParameter.SkillTypes SType = SkillTypes.Passive;

        /// <summary>
        /// スキルカテゴリー
        /// </summary>
        public const SkillParameter.SkillCategories SCategory = SkillCategories.ClassFighter;

        /// <summary>
        /// スキル種類
        /// </summary>
        public const SkillParameter.SkillKinds SKind = SkillKinds.CF_ShieldDamageReduction;

        /// <summary>
        /// スキル名前
        /// </summary>
        public static readonly string SName = "盾を使ってのダメージ軽減";

        /// <summary>
        /// スキル説明内容
        /// </summary>
        public static readonly string SDetails =
            "攻撃を受け、防御判定した場合に受けるダメージを軽減するスキル。\n" +
            "盾を装備しているときのみ、このスキルは有効になる\n" +
            "スキルレベルが高くなるほどダメージを軽減量が上がる。" +
            "最大スキルレベルは" + MaxLevel.ToString() + "\n";

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SkillParamCFShieldDamageReduction()
            : base()
        {
        }

        #endregion

        #region "プロパティ"

        /// <summary>
        /// スキルの種別
        /// </summary>
        public override SkillParameter.SkillTypes SkillType
        {
            // Matches SType, so code reading either the constant or the property sees the same
            // type.
            get { return SkillTypes.Passive; }
        }

        /// <summary>
        /// スキルの属するカテゴリ
        /// </summary>
        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillCategories.ClassFighter; }
        }

        /// <summary>
        /// スキルの種類
        /// </summary>
        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillKinds.CF_ShieldDamageReduction; }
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
        /// 最大のスキルレベル
        /// </summary>
        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        #endregion

        #region "入出力"

        /// <summary>
        /// 書き込む
        /// </summary>
        public override void Write(BinaryWriter w)
        {
            //基本クラス
            base.Write(w);

            //バージョン
            int version = 1;
            // Written after the base data; Read consumes it in the same position, so the two must
            // stay in step.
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
            // Only version 1 is accepted; the level check runs after base.Read has filled
            // skill_level and rejects anything above 5.
            if (version != 1)
                throw (new Exception("バージョンの不一致 SkillParamCFShieldDamageReduction"));

            //読み込み結果を検査する
            if (this.skill_level > MaxLevel)
                throw (new Exception("読み込みエラー SkillParamCFShieldDamageReduction"));

        }

        /// <summary>
        /// 読み込みコンストラクタ
        /// </summary>
        public static SkillParamCFShieldDamageReduction ReadCreate(BinaryReader r)
        {
            // Builds an empty instance and fills it from the stream; any read exception reaches
            // the caller without an object.
            SkillParamCFShieldDamageReduction ret = new SkillParamCFShieldDamageReduction();
            ret.Read(r);
            return ret;
        }

        #endregion

        #region "クローン"

        /// <summary>
        /// クローンを作成する
        /// </summary>
        public override object Clone()
        {
            SkillParamCFShieldDamageReduction clone = new SkillParamCFShieldDamageReduction();
            // Only skill_level is copied to the new instance.
            clone.skill_level = this.skill_level;
            return clone;
        }

        #endregion

        #region "技能の習得"

        /// <summary>
        /// 新たに習得できるか
        /// </summary>
        public static bool IsLearnable(CharStatus cs)
        {
            // lvl is the current level of this skill. The next level needs lvl below 5 and
            // CharLevel of at least three times lvl, so going from 2 to 3 needs character level 6,
            // and going from 4 to 5 needs 12.
            int lvl = SkillParamLearningLevel.GetSkillLevel(cs, SkillKinds.CF_ShieldDamageReduction);

            //最大レベルに達しているなら習得できない
            if (lvl >= MaxLevel)
                return false;

            //現在のレベルが足りないなら習得できない
            if (cs.CharLevel < lvl * 3)
                return false;

            return true;
        }

        #endregion

        #region "技能の効果"

        /// <summary>
        /// 習得済みかどうか
        /// </summary>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.CF_ShieldDamageReduction);
        }

        /// <summary>
        /// 技能レベルを取得する
        /// </summary>
        public static int GetLevel(CharStatus cs)
        {
            // An unlearned skill returns 0 before the list is indexed.
            if (!IsLearnedSkill(cs))
                return 0;

            // Indexes SkillList directly and casts, which relies on the entry stored for this kind
            // being this class.
            SkillParamCFShieldDamageReduction prm =
                (SkillParamCFShieldDamageReduction)cs.Skills.SkillList[SkillKinds.CF_ShieldDamageReduction];

            return prm.SkillLevel;
        }

        #endregion
    }
}
