/*
 * Defines a passive special-race skill that raises agility by 10 per skill level, up to level 25.
 * It has no use counts, so Clone copies only the level. Serialisation adds a version number after
 * the base data, and Read rejects levels above MaxLevel. Learnability is handed to the inherited
 * IsLearnable overload with this kind and cap, and GetAgility returns the bonus for a character.
 */
using System;
using System.IO;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// Race Special 特殊(種族)の敏捷さ
    /// </summary>
    public class SkillParamRSAgility : SkillParamLearningLevel
    {
        #region  クラス条数

        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public const int MaxLevel = 25;
        /// <summary>
        /// 固有のスキル識別
        /// </summary>
        public static readonly string SName = "特殊(種族)の敏捷さ";
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillTypes SType = SkillTypes.Passive;
        /// <summary>
        /// スキルの種類
        /// </summary>
        public const SkillCategories SCategory = SkillCategories.RaceSpecial;
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillKinds SKind = SkillKinds.RS_Agility;

        #endregion
        #region スキルパラメータ
        /// <summary>
        /// スキル種別
        /// </summary>
        public override SkillTypes SkillType
        {
            get { return SkillTypes.Passive; }
        }
        /// <summary>
        /// スキルの種類
        /// </summary>
        public override SkillCategories SkillCategory
        {
            get { return SkillCategories.RaceSpecial; }
        }
        /// <summary>
        /// スキル識別
        /// </summary>
        public override SkillKinds Skillkind
        {
            get { return SkillKinds.RS_Agility; }
        }
        /// <summary>
        /// スキル名
        /// </summary>
        public override string SkillName
        {
            get { return SkillParamRSAgility.SName; }
        }
        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public override int MaxSkillLevel
        {
            get
            {
                return SkillParamRSAgility.MaxLevel;
            }
        }
        //----------シリアライズとクローン

        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="w"></param>
        public override void Write(BinaryWriter w)
        {
            // The version number follows the base data, and Read expects it in the same order.
            base.Write(w);
            int itv = 1; //!<バージョン
            w.Write(itv);
        }
        /// <summary>
        /// 読み込んで設定
        /// </summary>
        /// <param name="r"></param>
        public override void Read(BinaryReader r)
        {
            base.Read(r);
            int itv = r.ReadInt32();
            if (itv != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamRSAgility");
            }
            // A stored level above 25 aborts the load instead of being clamped.
            if (this.skill_level > SkillParamRSAgility.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamRSAgility");
            }
        }
        /// <summary>
        /// 読み込んで作成
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static SkillParamRSAgility ReadCreate(BinaryReader r)
        {
            // Starts from a default instance and lets Read fill in the stored values.
            SkillParamRSAgility sp = new SkillParamRSAgility();
            sp.Read(r);
            return sp;
        }
        /// <summary>
        /// クローンの作成
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Only the level is copied, because this passive skill keeps no use counts.
            SkillParamRSAgility sg = new SkillParamRSAgility();
            sg.skill_level = this.skill_level;
            return sg;
        }

        #endregion
        #region クラスメソッド

        /// <summary>
        /// スキルを取れるかどうか
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnable(CharStatus cs)
        {
            // Passes this kind and the cap of 25 to the base class overload, which makes the
            // decision.
            return IsLearnable(cs, SkillKinds.RS_Agility, SkillParamRSAgility.MaxLevel);
        }
        /// <summary>
        /// 習っているかどうか
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.RS_Agility);
        }
        /// <summary>
        /// クラスメソッドで習得スキルを取ってみて敏捷さ増分を取得する
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static int GetAgility(CharStatus cs)
        {
            // A character without the skill gets 0 before SkillList is indexed.
            if (!IsLearnedSkill(cs)) { return 0; }
            // The entry is cast to the base SkillParamLearningLevel, since only SkillLevel is read
            // from it.
            SkillParamLearningLevel sp =
                (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RS_Agility];
            // Each level adds 10, so the cap of 25 gives 250.
            return sp.SkillLevel * 10;
        }

        #endregion
    }
}
