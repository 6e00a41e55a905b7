/*
 * Defines a passive racial skill whose learned level adds strength to a character: GetStrength
 * returns ten points per level, and zero when the skill is not in the character's list. It derives
 * from SkillParamLearningLevel and delegates learnability to that class's static check with
 * MaxLevel. It serializes the base state followed by a version int that must be 1.
 */
using System;
using RpgParameters;

namespace RpgParameters
{
    /// <summary>
    /// RS 特殊(種族)の力強さ
    /// </summary>
    public class SkillParamRSStrength : SkillParamLearningLevel
    {
        /// <summary>
        /// Upper bound used by MaxSkillLevel, the Read range check and IsLearnable. At 25,
        /// GetStrength tops out at 250.
        /// </summary>
        public const int MaxLevel = 25;
        public static readonly string SName = "特殊(種族)の力強さ";

        public const SkillTypes SType = SkillTypes.Passive;
        public const SkillCategories  SCategory = SkillCategories.RaceSpecial;
        public const SkillKinds SKind = SkillKinds.RS_Strength;

        #region 基本アクセス
        public SkillParamRSStrength() : base() { }

        public override SkillTypes SkillType
        {
            get { return SkillTypes.Passive; }
        }

        public override SkillCategories SkillCategory
        {
            get { return SkillCategories.RaceSpecial; }
        }

        public override SkillKinds Skillkind 
        {
            get { return SkillKinds.RS_Strength; }
        }

        public override string SkillName 
        { 
            get { return SName; } 
        }

        public override int MaxSkillLevel
        {
            get
            {
                return MaxLevel;
            }
        }
        #endregion

        /// <summary>
        /// パラメータ情報のストリームへの書き込み。
        /// </summary>
        /// <param name="w">&lt;BinaryWriter&gt;</param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // Base state first, then the version int, in the order Read expects.
            base.Write(w);
            int ver = 1;
            w.Write(ver);
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// このメソッドを呼ぶ前に型情報は読み込んでいる。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public override void Read(System.IO.BinaryReader r)
        {
            // Base fields are read first, then the version int; any value other than 1 throws.
            base.Read(r);
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new System.Exception("バージョンの不一致 SkillParamRSStrength");
            }

            // A stored level above 25 is rejected with an exception.
            if (this.skill_level > MaxLevel)
            {
                throw new System.Exception("読み込みエラー SkillParamRSStrength");
            }
        }

        /// <summary>
        /// パラメータ情報のストリームからの読み込み。
        /// </summary>
        /// <param name="r">&lt;BinaryReader&gt;</param>
        public static new SkillParamRSStrength ReadCreate(System.IO.BinaryReader r)
        {
            SkillParamRSStrength crr = new SkillParamRSStrength();
            crr.Read(r);
            return crr;
        }

        /// <summary>
        /// スキル特化情報を複製する。
        /// </summary>
        public override object Clone()
        {
            // Only the level is copied; no use counts are carried over.
            SkillParamRSStrength crr = new SkillParamRSStrength();
            crr.skill_level = this.skill_level;
            return crr;
        }

        #region 静的メソッド

        /// <summary>
        /// キャラクタがこのスキル能力を習得可能かどうか調べる。
        /// </summary>
        /// <param name="cs">キャラクタ状態 &lt;CharStatus&gt;</param>
        public static bool IsLearnable(CharStatus cs)
        {
            // Learnability is decided by the shared SkillParamLearningLevel check, given this kind
            // and MaxLevel.
            return SkillParamLearningLevel.IsLearnable(cs, SkillKinds.RS_Strength, MaxLevel);
        }

        /// <summary>
        /// キャラクタがこのスキル能力を持つかどうか調べる。
        /// </summary>
        /// <param name="cs">キャラクタ状態 &lt;CharStatus&gt;</param>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillKinds.RS_Strength);
        }

        /// <summary>
        /// キャラクタがこのスキル能力を持ったときの
        /// キャラクタの力強さを返す。
        /// </summary>
        /// <param name="cs">キャラクタ状態 &lt;CharStatus&gt;</param>
        public static int GetStrength(CharStatus cs)
        {
            // IsLearnedSkill is checked first so that the SkillList lookup below only runs for a
            // kind that is present.
            if (!IsLearnedSkill(cs)) return 0;

            SkillParamLearningLevel spr
                = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RS_Strength];
            // Strength is ten per level: level 7 gives 70, and level 0 gives 0.
            return spr.SkillLevel * 10;
        }
        #endregion
    }
}
