/*
 * Passive common-class skill that raises magic resistance by 5 points per skill level, up to level
 * 25. The learnable check allows first learning and then further levels until the cap.
 * Serialization writes the base data followed by a version number, which Read must find equal to 1
 * before it validates the level.
 */
using System;
using System.IO;

namespace RpgParameters {
    /// <summary>
    /// 魔法抵抗スキルパラメータ(SkillParamMagicResistance)の実装
    /// </summary>
    public class SkillParamMagicResistance : SkillParamLearningLevel {
        public const int MaxLevel = 25;
        public const int MagicResistanceBase = 0;

        /// <summary>スキルのタイプ</summary>
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        /// <summary>スキルのカテゴリ</summary>
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;
        /// <summary>スキルの種類</summary>
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CC_MagicResist;


        public static readonly string SName = "魔法抵抗";
        public static readonly string SDetails = "魔法耐性が上昇するスキル。\n" +
                        "魔法耐性が上昇することで一部の魔法(基本的にダメージを与える魔法以外)が効かなくなる確率が高くなる。\n" +
                        "スキルレベルが高くなるほど魔法耐性が上昇する。最大スキルレベルは" + MaxLevel.ToString() + "\n" +
                        "修得していればレベルアップ時に自動でスキルレベルは上がるが、" +
                        "クラスによってスキルレベルの上がる速度は異なる。\n" +
                        "レベルアップ時のスキル選択で明示的に指定することで余分にスキルレベルを上げることもできる。";

        public SkillParamMagicResistance() {
        }


        #region プロパティ
        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassCommon; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.CC_MagicResist; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }
        #endregion

        #region 個別プロパティ(オーバーライド用)
        public virtual int MagicResist() {
            // Level 25 gives 125 and level 0 gives 0; subclasses may override this scale.
            return skill_level * 5;
        }

        #endregion

        #region IO

        public override void Write(BinaryWriter w) {
            base.Write(w);

            // The version follows the base data; Read expects this order.
            int version = 1;
            w.Write(version);
        }

        public override void Read(BinaryReader r) {
            base.Read(r);

            int version = r.ReadInt32();
            // Anything but version 1 throws; after that, a level over 25 is also rejected.
            if (version != 1) throw new Exception("バージョンの不一致 SkillParamMagicResistance");

            // データのエラーのチェック
            if (skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamMagicResistance");
        }
        /// <summary>
        /// 新しく作成して読み込む
        /// </summary>
        public static SkillParamMagicResistance ReadCreate(BinaryReader r) {
            // Default construction followed by Read restores the level from the stream.
            SkillParamMagicResistance sp = new SkillParamMagicResistance();
            sp.Read(r);
            return sp;
        }
        #endregion


        #region クローン
        public override object Clone() {
            // すべてのメンバーをコピーして作成する
            SkillParamMagicResistance sp = new SkillParamMagicResistance();
            // The level is the only per-instance state copied; everything else is constant.
            sp.skill_level = skill_level;
            return sp;
        }
        #endregion


        #region 静的メンバー
        public static bool IsLearnable(CharStatus cs) {
            // 未修得なら修得可能
            SkillParamMagicResistance sp = (SkillParamMagicResistance)(cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.CC_MagicResist));
            // Not learned yet, so first learning is allowed.
            if (sp == null) return true;

            // 修得済なら限界まで習熟度があげられる
            if (sp.SkillLevel >= MaxLevel) return false;
            // Levels 0 to 24 can still rise; level 25 cannot.
            return true;
        }

        #endregion
    }
}
