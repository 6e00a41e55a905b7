/*
 * Defines a passive fighter skill that adds melee damage while a two-handed close weapon is
 * wielded, capped at level 5. Learning each level needs enough base strength and character level.
 * IsEnableSkill checks both that the skill is learned and that the main weapon fits, and ModDamage
 * turns the learned level and current strength into a flat bonus. Write and Read add a version
 * after the base data, and Read rejects any other version or a level above 5.
 */
using System;
using System.IO;

namespace RpgParameters
{
    /// <summary>
    /// 両手武器戦闘強化
    /// </summary>
    public class SkillParamCFTwoHandedFighting : SkillParamLearningLevel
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
        public const SkillParameter.SkillKinds SKind = SkillKinds.CF_TwoHandedFighting;

        /// <summary>
        /// スキル名前
        /// </summary>
        public static readonly string SName = "両手武器戦闘強化";

        /// <summary>
        /// スキル説明内容
        /// </summary>
        public static readonly string SDetails =
            "近接武器の両手武器で攻撃した場合、与えるダメージが増える。\n" +
            "ダメージは力強さに関係する、力強さが多いほど効果も高い。\n" +
            "スキルレベルが高いほどダメージが増える。\n" +
            "習得するには力強さが必要。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SkillParamCFTwoHandedFighting()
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
            get { return SkillKinds.CF_TwoHandedFighting; }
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
            // The version follows the base data, and Read expects it at that spot.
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
            // Any version other than 1 throws, as does a loaded skill_level above MaxLevel.
            if (version != 1)
                throw (new Exception("バージョンの不一致 SkillParamCFTwoHandedFighting"));

            //読み込み結果を検査する
            if (this.skill_level > MaxLevel)
                throw (new Exception("読み込みエラー SkillParamCFTwoHandedFighting"));

        }

        /// <summary>
        /// 読み込みコンストラクタ
        /// </summary>
        public static SkillParamCFTwoHandedFighting ReadCreate(BinaryReader r)
        {
            // Constructs the skill and then reads it, so a failed read throws instead of returning
            // a partly filled skill.
            SkillParamCFTwoHandedFighting ret = new SkillParamCFTwoHandedFighting();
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
            SkillParamCFTwoHandedFighting clone = new SkillParamCFTwoHandedFighting();
            // Only skill_level is copied.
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
            // Reaching lvl + 1 has three gates: lvl below 5, base Strength of at least lvl × 10 +
            // 30, and CharLevel of at least lvl × 2. From level 2 that means Strength 50 and
            // character level 4, and the first level needs Strength 30. This check reads
            // BaseParam.Strength, while ModDamage uses cs.Strength.
            int lvl = SkillParamLearningLevel.GetSkillLevel(cs, SkillKinds.CF_TwoHandedFighting);

            //最大レベルに達しているなら習得できない
            if (lvl >= MaxLevel)
                return false;

            //力強さが足りないなら習得できない
            if (cs.BaseParam.Strength < (lvl * 10 + 30))
                return false;

            //現在のレベルが足りないなら習得できない
            if (cs.CharLevel < lvl * 2)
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
            return cs.Skills.IsLearnedSkill(SkillKinds.CF_TwoHandedFighting);
        }

        /// <summary>
        /// 有効になっているか
        /// </summary>
        public static bool IsEnableSkill(CharStatus cs)
        {
            //スキルを習得していなければ適用されない
            SkillParameter skill = cs.Skills.GetLearnedSkill(SkillKinds.CF_TwoHandedFighting);
            // A null result means the skill is not learned.
            if (skill == null)
                return false;

            //両手武器を装備していなければ適用されない
            if (cs.WeaponParamMain == null)
                return false;
            WeaponParameter prm = cs.WeaponParamMain;
            // No main weapon, a weapon that is not close, or a one-handed close weapon each
            // disable the bonus.
            if (prm.WeaponType != WeaponParameter.WeaponTypes.Close)
                return false;
            if (prm.IsTwoHanded == false)
                return false;

            return true;
        }

        /// <summary>
        /// ダメージ
        /// </summary>
        public static int ModDamage(CharStatus cs)
        {
            // Returns 0 when the skill is disabled; otherwise the bonus comes from the level cases
            // below, using integer division on current Strength.
            if (!IsEnableSkill(cs))
                return 0;

            SkillParamCFTwoHandedFighting prm =
                (SkillParamCFTwoHandedFighting)cs.Skills.GetLearnedSkill(SkillKinds.CF_TwoHandedFighting);

            // With Strength 60, level 2 gives 60/40+1 = 2, level 3 gives 3, level 4 gives 4 and
            // level 5 gives 5; with Strength 45, level 5 gives 45/15+1 = 4.
            switch (prm.SkillLevel)
            {
                case 2: //追加ダメージ＝力強さ/40+1
                    return cs.Strength / 40 + 1;
                case 3: //追加ダメージ＝力強さ/30+1
                    return cs.Strength / 30 + 1;
                case 4: //追加ダメージ＝力強さ/20+1
                    return cs.Strength / 20 + 1;
                case 5: //追加ダメージ＝力強さ/15+1
                    return cs.Strength / 15 + 1;
            }

            // Level 1, or any level not listed, gives a flat bonus of 1.
            return 1;
        }

        #endregion
    }
}
