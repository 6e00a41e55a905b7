/*
 * Defines a passive special-race skill that yields a Charisma modifier of 10 per skill level, up
 * to level 25. IsLearnable hands the kind and the cap to the base class's shared rule.
 * IsLearnedSkill asks the character's skill table, and GetCharisma converts the stored level into
 * the bonus. Write and Read wrap the base data with a version tag of 1, and Read rejects levels
 * above 25. ReadCreate and Clone build new instances that carry only the skill level.
 */
namespace RpgParameters
{
    using System;
    using System.IO;

    /// <summary>
    /// スキル「ステータス:魅力UP」
    /// </summary>
    public class SkillParamRSCharisma : SkillParamLearningLevel
    {
        /// <summary>
        /// スキル名
        /// </summary>
        public static readonly string SName = "特殊(種族)の魅力";
        /// <summary>
        /// 最大スキルレベル
        /// </summary>
        public const int MaxLevel = 25;
        /// <summary>
        /// スキルの種類
        /// </summary>
        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        /// <summary>
        /// スキルカテゴリ
        /// </summary>
        public const SkillParameter.SkillCategories SCategory
            = SkillParameter.SkillCategories.RaceSpecial;
        /// <summary>
        /// スキルの種類列挙子
        /// </summary>
        public const SkillParameter.SkillKinds SKind
            = SkillParameter.SkillKinds.RS_Charisma;

        /// <summary>
        /// ステータス:魅力UP
        /// </summary>
        public SkillParamRSCharisma()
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
            get { return SkillParameter.SkillCategories.RaceSpecial; }
        }

        /// <summary>
        /// スキルの種類列挙子
        /// </summary>
        public override SkillParameter.SkillKinds Skillkind
        {
            // Matches SKind, the key that IsLearnedSkill and GetCharisma use.
            get { return SkillParameter.SkillKinds.RS_Charisma; }
        }

        /// <summary>
        /// スキルの名称
        /// </summary>
        public override string SkillName
        {
            get { return SName; }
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
            // Base data is written first, then the version tag; Read follows the same order.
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
            // The version tag follows the base data, and anything but 1 throws.
            int vers_id = r.ReadInt32();
            if (vers_id != 0x01)
            {
                throw new System.Exception("バージョンの不一致 SkillParamRSCharisma");
            }
            // skill_level was filled by base.Read, so a level above 25 in the stream is rejected
            // here.
            if (skill_level > SkillParamRSCharisma.MaxLevel)
            {
                throw new System.Exception("読み込みエラー SkillParamRSCharisma");
            }
            return;
        }

        /// <summary>
        /// バイナリ入力してインスタンスを新規生成し値を設定します。
        /// </summary>
        /// <param name="r">入力ストリーム</param>
        /// <returns>SkillParamRSCharisma</returns>
        public static SkillParamRSCharisma ReadCreate(System.IO.BinaryReader r)
        {
            // Creates an empty instance and fills it through Read. Errors propagate and no
            // instance is returned.
            SkillParamRSCharisma ret = new SkillParamRSCharisma();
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
            SkillParamRSCharisma ret = new SkillParamRSCharisma();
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
            // All learnability rules come from the base class helper, given this skill's kind and
            // its cap of 25. This wrapper adds no condition of its own.
            if (!SkillParamLearningLevel.IsLearnable(cs, SkillParameter.SkillKinds.RS_Charisma, SkillParamRSCharisma.MaxLevel))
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
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.RS_Charisma);
        }

        /// <summary>
        /// 魅力の修正値を取得する
        /// </summary>
        /// <param name="cs">対象キャラクタ</param>
        /// <returns>魅力補正値(0=なし)</returns>
        public static int GetCharisma(CharStatus cs)
        {
            // An unlearned skill gives 0 without indexing the skill list.
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }
            // The entry is cast to the learning-level base to read SkillLevel. Level 7 gives 70,
            // and the cap of 25 gives 250.
            SkillParamLearningLevel skl = (SkillParamLearningLevel)(cs.Skills.SkillList[SkillParameter.SkillKinds.RS_Charisma]);
            return (skl.SkillLevel * 10);
        }
    }
}
