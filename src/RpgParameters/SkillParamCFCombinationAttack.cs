/*
 * Passive fighter skill that raises how many times a melee attack strikes, capped at skill level
 * 3. IsLearnable gates each new level on base agility, and GetCombinationNum turns the learned
 * level and current agility into the attack count. Write and Read store the inherited
 * learning-level data followed by a version number, and Read rejects any level above the cap.
 */
using System;
using System.IO;

namespace RpgParameters {
    /// <summary>
    /// 戦士系連続攻撃スキルパラメータ(SkillParamCFCombinationAttack)の実装
    /// </summary>
    public class SkillParamCFCombinationAttack : SkillParamLearningLevel {
        public const int MaxLevel = 3;

        /// <summary>スキルのタイプ</summary>
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        /// <summary>スキルのカテゴリ</summary>
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
        /// <summary>スキルの種類</summary>
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_CombinationAttack;

        public static readonly string SName = "連続攻撃";
        public static readonly string SDetails = "近接攻撃の攻撃回数が増えるスキル。\n" + 
                        "習得には敏捷さが必要。最大スキルレベルは" + MaxLevel.ToString();

        public SkillParamCFCombinationAttack() {
        }


        #region プロパティ
        public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
        public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassFighter; } }
        public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.CF_CombinationAttack; } }
        public override string SkillName { get { return SName; } }
        public override string SkillDetails { get { return SDetails; } }
        public override int MaxSkillLevel { get { return MaxLevel; } }
        #endregion

        #region IO

        public override void Write(BinaryWriter w) {
            base.Write(w);

            // Written after the base data so Read finds it at the same position.
            int version = 1;
            w.Write(version);
        }

        public override void Read(BinaryReader r) {
            base.Read(r);

            int version = r.ReadInt32();
            // Only version 1 is accepted; any other value throws before the level check runs.
            if (version != 1) throw new Exception("バージョンの不一致 SkillParamCFCombinationAttack");

            // データのエラーのチェック
            if (skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamCFCombinationAttack");
        }
        /// <summary>
        /// 新しく作成して読み込む
        /// </summary>
        public static SkillParamCFCombinationAttack ReadCreate(BinaryReader r) {
            // Builds with the default constructor and then restores the level from the stream.
            SkillParamCFCombinationAttack sp = new SkillParamCFCombinationAttack();
            sp.Read(r);
            return sp;
        }
        #endregion


        #region クローン
        public override object Clone() {
            // すべてのメンバーをコピーして作成する
            SkillParamCFCombinationAttack sp = new SkillParamCFCombinationAttack();
            // Only the level is copied, because kind, name and limits all come from constants.
            sp.skill_level = skill_level;
            return sp;
        }
        #endregion


        #region 静的メンバー

        public static bool IsLearnable(CharStatus cs) {
            // 習熟度が最大より小さいなら修得できる
            int lv = SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CF_CombinationAttack);
            // A character already at level 3 cannot learn more.
            if (lv >= MaxLevel) return false;
            // 習熟できるだけの敏捷さがあるか
            if (cs.BaseParam.Agility < (lv * 50 + 100)) return false;
            // Required agility grows by 50 per level: 100 for the first level, 150 for the second
            // and 200 for the third, checked against base agility.
            return true;
        }
        /// <summary>
        /// 連続攻撃スキルを習得しているかどうか
        /// </summary>
        public static bool IsLearnedSkill(CharStatus cs) {
            if (cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_CombinationAttack)) return true;
            return false;
        }

        /// <summary>
        /// 戦士の連続攻撃回数を返す
        /// 連続攻撃スキルを持っていない <c>cs</c> に対して使った場合は 1 を返す。
        /// </summary>
        public static int GetCombinationNum(CharStatus cs) {
            // 習得していなかったら常に 1 を返す
            if (!IsLearnedSkill(cs)) return 1;

            // The stored entry is cast to this class, so the skill list must hold this type under
            // this kind.
            SkillParamCFCombinationAttack sp = (SkillParamCFCombinationAttack)(cs.Skills.SkillList[SkillParameter.SkillKinds.CF_CombinationAttack]);

            int num = sp.SkillLevel + 1;
            // At level 2, num is 3 and need is 150.
            int need = num * 50;
            // 敏捷さが不足している場合は敏捷さに応じた回数
            int agl = cs.Agility;
            // Uses current agility rather than the base agility that IsLearnable checks. Agility
            // 120 falls short and gives 120 / 50 = 2 attacks, 150 or more gives 3, and anything
            // below 50 gives 0.
            if (agl < need) return agl / 50;
            return num;
        }
        #endregion
    }
}
