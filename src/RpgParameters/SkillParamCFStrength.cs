/*
 * Defines the fighter passive skill that adds to a character's strength, with up to three levels.
 * It saves and loads its level through the base class's binary format followed by its own version
 * number. Its static helpers check whether a character may learn the next level and how much
 * strength the learned level grants. IsLearnable and GetStrength read the character's skill set,
 * not an instance, so a caller can use them without holding this object.
 */
using System;
using System.IO;

namespace RpgParameters
{
    public class SkillParamCFStrength : SkillParamLearningLevel
    {
        public static readonly string SName = "戦士の力強さ";
        /// <summary>
        /// MaxLevel is a constant, so it is already fixed when this static string is built, and the
        /// text always shows 3.
        /// </summary>
        public static readonly string SDetails = "ステータスパラメータの力強さが増える。\n"+
            "スキルレベルが高いほど力強さが増える。" +
            "最大スキルレベルは" + MaxLevel.ToString();

        // 最大スキルレベル
        public const int MaxLevel = 3;

        // スキルの種類
        public const SkillTypes SType = SkillTypes.Passive;
        // スキルの分類
        public const SkillCategories SCategory = SkillCategories.ClassFighter;
        // スキルの海種類
        public const SkillKinds SKind = SkillKinds.CF_Strength;

        public SkillParamCFStrength()
        {
        }

        // スキルの種類プロパティ
        public override SkillTypes SkillType
        {
            get { return SkillParameter.SkillTypes.Passive; }
        }

        // スキルの分類プロパティ
        public override SkillCategories SkillCategory
        {
            get { return SkillParameter.SkillCategories.ClassFighter; }
        }


        // スキルの種類プロパティ
        public override SkillKinds Skillkind
        {
            get { return SkillParameter.SkillKinds.CF_Strength; }
        }

        // スキル名プロパティ
        public override string SkillName
        {
            get { return SName; }
        }

        // スキル詳細プロパティ
        public override string SkillDetails
        {
            get { return SDetails; }
        }

        // 最大スキル習得レベル
        public override int MaxSkillLevel
        {
            get { return MaxLevel; }
        }

        // 詳細データを書き込む
        public override void Write(BinaryWriter w)
        {
            // The base fields are written first and the version number after them; Read consumes
            // them in this same order, so both methods must change together.
            base.Write(w);
            int version = 1;
            w.Write(version);
        }

        // 詳細データを読み込む
        public override void Read(BinaryReader r)
        {
            base.Read(r);
            // A version other than 1 aborts the load with an exception; a stored level above
            // MaxLevel is then rejected as corrupt data, so a saved level 4 fails to load.
            int version = r.ReadInt32();
            if (version != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamCFStrength");
            }

            // 以下、簡易読み込みエラー診断
            if (this.skill_level > MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamCFStrength");
            }
        }

        // データの読み込みをしてインスタンスを作成する
        public static SkillParamCFStrength ReadCreate(BinaryReader r)
        {
            SkillParamCFStrength p = new SkillParamCFStrength();
            p.Read(r);
            return p;
        }

        // クローン
        public override object Clone()
        {
            SkillParamCFStrength ret = new SkillParamCFStrength();
            // Only the level is copied, because this passive skill keeps no use counts.
            ret.skill_level = this.skill_level;
            return ret;
        }

        // 習得可能かどうか
        public static bool IsLearnable(CharStatus cs)
        {
            // 最大レベルまで習得済みならば習得不可
            int level = SkillParamLearningLevel.GetSkillLevel(cs, SkillKinds.CF_Strength);
            if (level >= MaxLevel)
            {
                return false;
            }
            // Each next level needs a higher character level. Learning level 1 needs character
            // level 4 (0*4+4), level 2 needs 8 and level 3 needs 12; once at level 3, the MaxLevel
            // check above already returns false.
            if (cs.CharLevel < level * 4+4)
            {
                return false;
            }
            return true;
        }

        // 習得済みかどうか判定
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_Strength);
        }

        // 力強さの取り出し
        public static int GetStrength(CharStatus cs)
        {
            if (!IsLearnedSkill(cs))
            {
                return 0;
            }

            // The cast relies on the entry under CF_Strength deriving from
            // SkillParamLearningLevel; each level adds 10, so level 2 yields 20 and an unlearned
            // skill yields 0.
            SkillParamLearningLevel s = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.CF_Strength];
            return s.SkillLevel * 10;
        }
    }
}
