/*
 * Defines a passive minotaur race skill that raises hit points by 4 per skill level. Apart from
 * its fixed properties it has no instance behaviour. Serialisation adds a version number after the
 * base data, and Read rejects stored levels above MaxLevel. IsLearnable allows each new level only
 * once the character's own level is high enough, and GetAddHP returns the hit point bonus for a
 * character.
 */
using System;
using System.IO;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// Race Minotaur ミノタウロスの肉体
    /// </summary>
    public class SkillParamRMinoHitPoint : SkillParamLearningLevel
    {
        #region  クラス条数

        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public const int MaxLevel = 5;
        /// <summary>
        /// 固有のスキル識別
        /// </summary>
        public static readonly string SName = "ミノタウロスの体力";
        /// <summary>
        /// 固有スキル説明
        /// </summary>
        public static readonly string SDetails =
            "ヒットポイントが増える。\n" +
            "スキルレベルが高いほどヒットポイントが増える。最大スキルレベルは" +
            MaxLevel.ToString();
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillTypes SType = SkillTypes.Passive;
        /// <summary>
        /// スキルの種類
        /// </summary>
        public const SkillCategories SCategory = SkillCategories.RaceMinotaur;
        /// <summary>
        /// スキルの種別
        /// </summary>
        public const SkillKinds SKind = SkillKinds.RMino_HitPoint;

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
            get { return SkillCategories.RaceMinotaur; }
        }
        /// <summary>
        /// スキル識別
        /// </summary>
        public override SkillKinds Skillkind
        {
            get { return SkillKinds.RMino_HitPoint; }
        }
        /// <summary>
        /// スキル名
        /// </summary>
        public override string SkillName
        {
            get { return SkillParamRMinoHitPoint.SName; }
        }
        /// <summary>
        /// スキル説明
        /// </summary>
        public override string SkillDetails
        {
            get { return SkillParamRMinoHitPoint.SDetails; }
        }
        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public override int MaxSkillLevel
        {
            get
            {
                return SkillParamRMinoHitPoint.MaxLevel;
            }
        }
        //----------シリアライズとクローン

        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="w"></param>
        public override void Write(BinaryWriter w)
        {
            // The version number is written after the base data, so Read reads base data first and
            // then this number.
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
                throw new Exception("バージョンの不一致 SkillParamRMinoHitPoint");
            }
            // A stored level above MaxLevel (5) aborts the load instead of being clamped.
            if (this.skill_level > SkillParamRMinoHitPoint.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamRMinoHitPoint");
            }
        }
        /// <summary>
        /// 読み込んで作成
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static SkillParamRMinoHitPoint ReadCreate(BinaryReader r)
        {
            SkillParamRMinoHitPoint sp = new SkillParamRMinoHitPoint();
            sp.Read(r);
            return sp;
        }
        /// <summary>
        /// クローンの作成
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The skill has no use counts, so the level is the only state copied.
            SkillParamRMinoHitPoint sg = new SkillParamRMinoHitPoint();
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
            // l_cnt is the character's current level in this skill, obtained through the base
            // class helper.
            int l_cnt = SkillParamLearningLevel.GetSkillLevel(cs, SkillKinds.RMino_HitPoint);
            if (l_cnt >= SkillParamRMinoHitPoint.MaxLevel) { return false; }
            // The next level needs a character level of at least l_cnt*2+2. Level 0 therefore
            // needs character level 2, level 2 needs 6, and level 4 needs 10.
            if (cs.CharLevel < l_cnt * 2 + 2) { return false; }
            return true;
        }
        /// <summary>
        /// 習っているかどうか
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.RMino_HitPoint);
        }
        /// <summary>
        /// クラスメソッドで習得スキルを取ってみてヒットポイント増分を取得する
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static int GetAddHP(CharStatus cs)
        {
            // A character for whom IsLearnedSkill is false gets 0. Only then is SkillList indexed
            // by kind.
            if (!IsLearnedSkill(cs)) { return 0; }
            SkillParamRMinoHitPoint sp =
                (SkillParamRMinoHitPoint)cs.Skills.SkillList[SkillKinds.RMino_HitPoint];
            // Each level adds 4 hit points, so the cap of 5 gives 20.
            return sp.SkillLevel * 4;
        }

        #endregion
    }
}
