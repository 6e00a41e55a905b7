/*
 * Defines a passive elf race skill, capped at level 3, that lowers the failure chance from wearing
 * armour while casting. GetDecreasePenalty converts the learned level into a reduction of 10 per
 * level, and returns 0 when the skill is unlearned. IsLearnable checks both the level cap and a
 * character level requirement that rises with the current skill level. Serialization adds only a
 * version number after the base data, and Clone copies only the skill level.
 */
using System;
using System.IO;

namespace RpgParameters
{
    // エルフの鎧の魔法ペナルティの減少
    public class SkillParamRElfDecreaseArmorMagicPenalty : SkillParamLearningLevel
    {
        /// <summary>
        /// Cap of 3. The details text multiplies it by 10 to state the maximum reduction, which
        /// matches GetDecreasePenalty at full level.
        /// </summary>
        public const int MaxLevel = 3;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.RaceElf;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.RElf_DecreaseArmorMagicPenalty;

        // コンストラクタ -------------------------
        // デフォルト
        public SkillParamRElfDecreaseArmorMagicPenalty() : base()
        {
        }


        // プロパティ ---------------------

        // SkillParameter
        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillParamRElfDecreaseArmorMagicPenalty.SType; }
        }

        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParamRElfDecreaseArmorMagicPenalty.SCategory; }
        }

        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillParamRElfDecreaseArmorMagicPenalty.SKind; }
        }


        public static readonly string SName = "エルフの鎧の魔法ペナルティの減少";

        
        /// <summary>
        /// The text is built at type initialization: it inserts MaxLevel, and MaxLevel * 10 for the
        /// maximum percentage, which is 30 with the current cap.
        /// </summary>
        public static readonly string SDetails = "鎧を装備している状態で魔法を使用すると魔法を失敗する(僧侶魔法は失敗しない)ことがあるが、" +
            "失敗確率を減少させるスキル。\nスキルレベルが高いほど失敗確率が減る。最大スキルレベルは" +
            SkillParamRElfDecreaseArmorMagicPenalty.MaxLevel.ToString() + 
            "で最大" + (SkillParamRElfDecreaseArmorMagicPenalty.MaxLevel * 10).ToString() + "%失敗確率が減少する。";

        public override string SkillName
        {
            get { return SkillParamRElfDecreaseArmorMagicPenalty.SName; }
        }

        public override string SkillDetails
        {
            get { return SkillParamRElfDecreaseArmorMagicPenalty.SDetails; }
        }

        // SkillParamLearningLevel
        public override int MaxSkillLevel
        {
            get { return SkillParamRElfDecreaseArmorMagicPenalty.MaxLevel; }
        }


        // パラメータI/O ------------------------------------
        #region パラメータI/O

        public override void Write(BinaryWriter w)
        {
            base.Write(w);

            int ver = 1;
            w.Write(ver);
        }

        /// <summary>
        /// The stream must contain the base data followed by version 1, as written by Write.
        /// </summary>
        public override void Read(BinaryReader r)
        {
            base.Read(r);

            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamRElfDecreaseArmorMagicPenalty");
            }

            // スキルレベルのチェック
            if (this.skill_level > SkillParamRElfDecreaseArmorMagicPenalty.MaxLevel)
            {
                // Thrown when the saved level exceeds the cap of 3.
                throw new Exception("読み込みエラー SkillParamRElfDecreaseArmorMagicPenalty");
            }
        }

        public static SkillParamRElfDecreaseArmorMagicPenalty ReadCreate(BinaryReader r)
        {
            SkillParamRElfDecreaseArmorMagicPenalty skp = new SkillParamRElfDecreaseArmorMagicPenalty();
            skp.Read(r);
            return skp;
        }

        /// <summary>
        /// Only skill_level is carried over; any other state comes from the parameterless
        /// constructor.
        /// </summary>
        public override object Clone()
        {
            SkillParamRElfDecreaseArmorMagicPenalty skp = new SkillParamRElfDecreaseArmorMagicPenalty();
            skp.skill_level = this.skill_level;

            return skp;
        }

        #endregion

        /// <summary>
        /// 習得可能判定
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnable(CharStatus cs)
        {
            // The current level of this skill kind is read through the base class helper, and that
            // value drives both checks below.
            int l = SkillParamLearningLevel.GetSkillLevel(cs, SkillParamRElfDecreaseArmorMagicPenalty.SKind);
            // A character already at level 3 can learn nothing more.
            if (l >= SkillParamRElfDecreaseArmorMagicPenalty.MaxLevel)
            {
                // 最大レベルならNG
                return false;
            }

            // キャラクターレベルが　低いならNG
            if (cs.CharLevel < (l * 2 + 2))
            {
                // The required character level is current skill level * 2 + 2: skill level 0 needs
                // character level 2, level 1 needs 4, and level 2 needs 6.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 習得済み判定
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SkillParamRElfDecreaseArmorMagicPenalty.SKind);
        }


        /// <summary>
        /// エルフの鎧の魔法ペナルティの減少値取得、未習得なら0
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static int GetDecreasePenalty(CharStatus cs)
        {
            // An unlearned skill gives no reduction, and SkillList is not indexed.
            if (IsLearnedSkill(cs) == false)
            {
                return 0;
            }

            SkillParamLearningLevel skp = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.RElf_DecreaseArmorMagicPenalty];
            // Each level takes off 10, so level 2 gives 20 and level 3 gives 30.
            return skp.SkillLevel * 10;
        }
    }
}
