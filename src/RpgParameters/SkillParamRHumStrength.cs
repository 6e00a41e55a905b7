/*
 * Defines a passive human-race skill that yields a Strength modifier of 10 per skill level, with
 * one level available. IsLearnable compares the current level with the cap and requires character
 * level 4 or more. IsLearnedSkill asks the character's skill table, and GetStrength converts the
 * stored level into the bonus. Write and Read wrap the base class's data with a version tag of 1,
 * and Read refuses levels above MaxLevel. ReadCreate and Clone produce new instances that carry
 * only the skill level.
 */
namespace RpgParameters
{
    using System;
    using System.IO;

    /// <summary>
    /// スキル「ステータス:力強さUP」
    /// </summary>
    public class SkillParamRHumStrength : SkillParamLearningLevel
    {
        /// <summary>
        /// スキル名
        /// </summary>
        public static readonly string SName = "人間の力強さ";
        /// <summary>
        /// スキル概説
        /// </summary>
        public static readonly string SDetails = "ステータスパラメータの力強さが増える。" +
            "\nスキルレベルが高いほど力強さが増える。" +
            "最大スキルレベルは" + SkillParamRHumStrength.MaxLevel.ToString();
        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public const int MaxLevel = 1;
        /// <summary>
        /// スキルの種類
        /// </summary>
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        /// <summary>
        /// スキルカテゴリ
        /// </summary>
        public const SkillParameter.SkillCategories SCategory
            = SkillParameter.SkillCategories.RaceHuman;
        /// <summary>
        /// スキルの種類列挙子
        /// </summary>
        public const SkillParameter.SkillKinds SKind
            = SkillParameter.SkillKinds.RHum_Strength;

        /// <summary>
        /// ステータス:力強さUP
        /// </summary>
        public SkillParamRHumStrength()
        {

        }

        /// <summary>
        /// スキルの種類
        /// </summary>
        public override SkillParameter.SkillTypes SkillType
        {
            // Returns the same value as the SType constant, so instance and static lookups agree.
            get { return SkillParameter.SkillTypes.Passive; }
        }

        /// <summary>
        /// スキルカテゴリ
        /// </summary>
        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.RaceHuman; }
        }

        /// <summary>
        /// スキルの種類列挙子
        /// </summary>
        public override SkillParameter.SkillKinds Skillkind
        {
            // Matches SKind, the key that IsLearnedSkill and GetStrength use in the skill table.
            get { return SkillParameter.SkillKinds.RHum_Strength; }
        }

        /// <summary>
        /// スキルの名称
        /// </summary>
        public override string SkillName
        {
            get { return SName; }
        }

        /// <summary>
        /// スキルの概説
        /// </summary>
        public override string SkillDetails
        {
            get { return SDetails; }
        }

        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        /// <summary>
        /// バイナリ出力
        /// </summary>
        /// <param name="w">出力ストリーム</param>
        public override void Write(System.IO.BinaryWriter w)
        {
            // The base class data comes first, then this class's version tag; Read must take them
            // in that order.
            base.Write(w);
            int vers_id = 0x01;
            w.Write(vers_id);
            return;
        }

        /// <summary>
        /// バイナリ入力
        /// </summary>
        /// <param name="r">入力ストリーム</param>
        public override void Read(System.IO.BinaryReader r)
        {
            base.Read(r);
            // The version tag is read after the base data, and any value other than 1 throws.
            int vers_id = r.ReadInt32();
            if (vers_id != 0x01)
            {
                throw new System.Exception("バージョンの不一致 SkillParamRHumStrength");
            }
            // skill_level was filled by base.Read, so a stored level above the cap of 1 is
            // rejected here with an Exception.
            if (skill_level > SkillParamRHumStrength.MaxLevel)
            {
                throw new System.Exception("読み込みエラー SkillParamRHumStrength");
            }
            return;
        }

        /// <summary>
        /// バイナリ入力してインスタンスを新規生成し値を設定します。
        /// </summary>
        /// <param name="r">入力ストリーム</param>
        /// <returns>SkillParamRHumStrength</returns>
        public static SkillParamRHumStrength ReadCreate(System.IO.BinaryReader r)
        {
            // Creates a blank instance and fills it with Read. Any read error propagates and no
            // instance is returned.
            SkillParamRHumStrength ret = new SkillParamRHumStrength();
            ret.Read(r);
            return ret;
        }

        #region ICloneable メンバ

        /// <summary>
        /// インスタンスのコピーを実行し、結果を新規のインスタンスとして返します。
        /// </summary>
        /// <returns>複製されたインスタンス</returns>
        public override object Clone()
        {
            SkillParamRHumStrength ret = new SkillParamRHumStrength();
            // Only skill_level is copied into the new instance.
            ret.skill_level = this.skill_level;
            return ret;
        }
        #endregion

        /// <summary>
        /// 条件を満たし習得可能かどうか
        /// </summary>
        /// <param name="cs">習得するキャラクターの情報</param>
        /// <returns>習得可能かどうか</returns>
        public static bool IsLearnable(CharStatus cs)
        {
            // Gets cs's current level in this skill through the base class helper.
            int t_slvl = SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.RHum_Strength);
            // At the cap of 1 the skill cannot be raised further.
            if (t_slvl >= MaxLevel)
            {
                return false;
            }
            // The requirement rises by 4 character levels per skill level. At skill level 0 it is
            // 4, so character level 3 is refused and level 4 is accepted.
            if (cs.CharLevel < (t_slvl * 4 + 4))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// スキルを習得しているかどうか
        /// </summary>
        /// <param name="cs">キャラクタ状態情報</param>
        /// <returns>スキルを習得しているかどうか</returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RHum_Strength);
        }

        /// <summary>
        /// 力強さの修正値を取得する
        /// </summary>
        /// <param name="cs">対象キャラクタ</param>
        /// <returns>力強さ補正値(0=なし)</returns>
        public static int GetStrength(CharStatus cs)
        {
            // A character without the skill gets 0, and the skill list is never indexed.
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }
            // The entry is cast to the learning-level base to read SkillLevel. With the cap of 1,
            // the modifier is 0 or 10.
            SkillParamLearningLevel skl = (SkillParamLearningLevel)(cs.Skills.SkillList[SkillParameter.SkillKinds.RHum_Strength]);
            return (skl.SkillLevel * 10);
        }
    }
}
