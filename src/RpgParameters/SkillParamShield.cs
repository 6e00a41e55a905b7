/*
 * One class covers the small, large and great shield skills, and the kind passed to the
 * constructor decides the name and details text. Each level adds 2 defence while shield defence is
 * active, up to level 25. Read validates the level and checks that the kind set at construction
 * lies between the small and great shield kinds, so an instance must be built with its kind before
 * reading.
 */
using System;
using System.IO;

namespace RpgParameters {
    /// <summary>
    /// シールド系スキルパラメータ(SkillParamShield)の親クラス
    /// </summary>
    public class SkillParamShield : SkillParamLearningLevel {
        public const int MaxLevel = 25;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.Shield;
        /// <summary>
        /// Set only by the constructor; Skillkind, the name, the details and Clone all follow it.
        /// </summary>
        protected SkillParameter.SkillKinds skill_kind;

        public SkillParamShield(SkillParameter.SkillKinds sk) {
            skill_kind = sk;
        }

        #region プロパティ

        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.Shield; } }
        public override SkillParameter.SkillKinds Skillkind { get { return skill_kind; } }
        public override string SkillName { get { return SName(Skillkind); } }
        public override string SkillDetails { get { return SDetails(Skillkind); } }
        public override int MaxSkillLevel { get { return MaxLevel; } }

        #endregion

        #region 個別プロパティ(オーバーライド用)

        /// <summary>シールド系防御発動中による防御力ボーナス</summary>
        public virtual int ShieldDefenceMod() {
            // Level 10 gives 20 and level 25 gives 50.
            return skill_level * 2;
        }

        #endregion

        #region IO

        public override void Write(BinaryWriter w) {
            base.Write(w);

            int version = 1;
            // Written after the base data so Read checks it at the same point.
            w.Write(version);
        }

        public override void Read(BinaryReader r) {
            base.Read(r);

            int version = r.ReadInt32();
            if (version != 1) throw new Exception("バージョンの不一致 SkillParamLearningLevel");

            // A level above 25 throws.
            if (skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamShield");

            // Read does not load the kind; it checks the kind given to the constructor against the
            // enum range from ShdSmall to ShdGreat.
            if (Skillkind < SkillParameter.SkillKinds.ShdSmall) throw new Exception("読み込みエラー SkillParamShield");
            if (Skillkind > SkillParameter.SkillKinds.ShdGreat) throw new Exception("読み込みエラー SkillParamShield");
        }

        #endregion

        #region クローン
        public override object Clone() {
            // すべてのメンバーをコピーして作成する

            SkillParamShield sp = new SkillParamShield(skill_kind);
            // The clone is built with the stored kind, so it names the same shield.
            sp.skill_level = skill_level;
            return sp;
        }
        #endregion

        #region 静的メンバー

        #region スキル名称

        public static string SName(SkillParameter.SkillKinds sk) {
            switch (sk) {
                case SkillParameter.SkillKinds.ShdSmall:
                    return "スモールシールド";
                case SkillParameter.SkillKinds.ShdLarge:
                    return "ラージシールド";
                case SkillParameter.SkillKinds.ShdGreat:
                    return "グレートシールド";
            }
            // Any other kind has no name and gets null.
            return null;
        }

        #endregion

        #region スキル詳細説明

        public static string SDetails(SkillParameter.SkillKinds sk) {
            // The text is built around SName, so all three shields share this wording.
            return SName(sk) + "の修得・習熟度。"
                    + "修得することで装備できるようになる。\n"
                    + "スキルレベルが高くなるほど防御力が上がる。"
                    + "最大スキルレベルは" + MaxLevel.ToString() + "\n"
                    + "修得していればレベルアップ時に自動でスキルレベルは上がるが、"
                    + "クラスによってスキルレベルの上がる速度は異なる。\n"
                    + "レベルアップ時のスキル選択で明示的に指定することで余分にスキルレベルを上げることもできる。";
        }

        #endregion

        public static bool IsLearnable(CharStatus cs, SkillParameter.SkillKinds sk) {
            // 未修得なら修得可能
            SkillParamShield sp = (SkillParamShield)(cs.Skills.GetLearnedSkill(sk));
            // Not learned means learnable; the learned entry for the given kind is cast to
            // SkillParamShield.
            if (sp == null) return true;

            // 修得済なら限界まで習熟度があげられる
            if (sp.SkillLevel >= MaxLevel) return false;
            // Levels below 25 can still rise.
            return true;
        }

        #endregion
    }
}
