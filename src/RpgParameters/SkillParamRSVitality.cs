/*
 * Passive racial skill that adds 10 vitality per skill level, up to level 25. IsLearnable defers
 * to the inherited three-argument check with this kind and cap. GetVitality returns 0 for
 * characters without the skill. Serialization writes the base data and then version 1, and Read
 * rejects other versions and over-cap levels.
 */
using System;
using System.IO;

namespace RpgParameters {
    /// <summary>
    /// 特殊(種族)の生命力スキルパラメータ(SkillParamRSVitality)の実装
    /// </summary>
    public class SkillParamRSVitality : SkillParamLearningLevel {
        public const int MaxLevel = 25;

        /// <summary>スキルのタイプ</summary>
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        /// <summary>スキルのカテゴリ</summary>
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceSpecial;
        /// <summary>スキルの種類</summary>
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RS_Vitality;

        public static readonly string SName = "特殊(種族)の生命力";

        public SkillParamRSVitality() {
        }


        #region プロパティ
        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.RaceSpecial; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.RS_Vitality; } }
        public override string SkillName { get { return SName; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }
        #endregion

        #region IO

        public override void Write(BinaryWriter w) {
            base.Write(w);

            int version = 1;
            // Written after the base data, matching the order Read uses.
            w.Write(version);
        }

        public override void Read(BinaryReader r) {
            base.Read(r);

            int version = r.ReadInt32();
            // Only version 1 loads; then a level above 25 throws.
            if (version != 1) throw new Exception("バージョンの不一致 SkillParamRSVitality");

            // データのエラーのチェック
            if (skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamRSVitality");
        }

        /// <summary>
        /// 新しく作成して読み込む
        /// </summary>
        public static SkillParamRSVitality ReadCreate(BinaryReader r) {
            // Default construction followed by Read restores the level.
            SkillParamRSVitality sp = new SkillParamRSVitality();
            sp.Read(r);
            return sp;
        }
        #endregion


        #region クローン
        public override object Clone() {
            // すべてのメンバーをコピーして作成する
            SkillParamRSVitality sp = new SkillParamRSVitality();
            // Only the level is copied; kind and cap are constants.
            sp.skill_level = skill_level;
            return sp;
        }
        #endregion


        #region 静的メンバー

        public static bool IsLearnable(CharStatus cs) {
            // Passes this skill's kind and cap to the inherited check.
            return IsLearnable(cs, SkillParameter.SkillKinds.RS_Vitality, MaxLevel);
        }

        /// <summary>特殊(種族)の生命力を習得しているかどうか</summary>
        public static bool IsLearnedSkill(CharStatus cs) {
            if (cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RS_Vitality)) return true;
            return false;
        }

        /// <summary>特殊(種族)の生命力による生命力補正値の取得</summary>
        public static int GetVitality(CharStatus cs) {
            // Characters without the skill get no bonus.
            if (!IsLearnedSkill(cs)) return 0;
            // Cast to the learning-level base, so any learning-level entry stored under this kind
            // works here.
            SkillParamLearningLevel sp = (SkillParamLearningLevel)(cs.Skills.SkillList[SkillParameter.SkillKinds.RS_Vitality]);
            // Level 7 gives 70 and level 25 gives 250.
            return sp.SkillLevel * 10;
        }


        #endregion

    }
}
