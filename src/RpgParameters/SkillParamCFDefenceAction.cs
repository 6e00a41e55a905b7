/*
 * Defines a passive fighter skill whose level is capped at MaxLevel and which strengthens the
 * guard action. GetDefenceAction turns the learned level into a defence bonus, and returns 0 when
 * the skill is not learned. The class stores no data of its own: Write and Read add only a version
 * number after the base class data, and Read also rejects levels above the cap. IsLearnable passes
 * the kind and cap to the base class check.
 */
using System;
using System.IO;

namespace RpgParameters
{
    // 戦士の防御強化スキル
    public class SkillParamCFDefenceAction : SkillParamLearningLevel
    {
        /// <summary>
        /// Upper bound on skill level. Read rejects saved data above it, IsLearnable passes it to
        /// the base check, and the details text embeds it.
        /// </summary>
        public const int MaxLevel = 10;

        public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
        public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
        public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_DefenceAction;

        // コンストラクタ -------------------------
        // デフォルト
        public SkillParamCFDefenceAction() : base()
        {
        }


        // プロパティ ---------------------

        // SkillParameter
        public override SkillParameter.SkillTypes SkillType
        {
            get { return SkillParamCFDefenceAction.SType; }
        }

        public override SkillParameter.SkillCategories SkillCategory
        {
            get { return SkillParamCFDefenceAction.SCategory; }
        }

        public override SkillParameter.SkillKinds Skillkind
        {
            get { return SkillParamCFDefenceAction.SKind; }
        }


        public static readonly string SName = "戦士の防御時の防御強化";

        
        /// <summary>
        /// The level cap is concatenated when the type is initialized, so changing MaxLevel also
        /// changes the text that players see.
        /// </summary>
        public static readonly string SDetails = "戦闘時の行動選択で防御を選択した場合、防御力が上がるスキル。\n" +
            "スキルレベルが高いほど防御力が上がる。最大スキルレベルは" + SkillParamCFDefenceAction.MaxLevel.ToString();
        
        public override string SkillName
        {
            get { return SkillParamCFDefenceAction.SName; }
        }

        public override string SkillDetails
        {
            get { return SkillParamCFDefenceAction.SDetails; }
        }

        // SkillParamLearningLevel
        public override int MaxSkillLevel
        {
            get { return SkillParamCFDefenceAction.MaxLevel; }
        }


        // パラメータI/O ------------------------------------
        #region パラメータI/O

        public override void Write(BinaryWriter w)
        {
            // Base data goes first and the version number after it, so Read must consume the
            // stream in the same order.
            base.Write(w);

            int ver = 1;
            w.Write(ver);
        }

        public override void Read(BinaryReader r)
        {
            base.Read(r);

            // Only version 1 is accepted; any other value throws before the level is checked.
            int ver = r.ReadInt32();
            if (ver != 1)
            {
                throw new Exception("バージョンの不一致 SkillParamCFDefenceAction");
            }

            // スキルレベルのチェック
            if (this.skill_level > SkillParamCFDefenceAction.MaxLevel)
            {
                throw new Exception("読み込みエラー SkillParamCFDefenceAction");
            }
        }

        public static SkillParamCFDefenceAction ReadCreate(BinaryReader r)
        {
            SkillParamCFDefenceAction skp = new SkillParamCFDefenceAction();
            skp.Read(r);
            return skp;
        }

        /// <summary>
        /// Only skill_level is copied; any other state keeps the defaults set by the parameterless
        /// constructor.
        /// </summary>
        public override object Clone()
        {
            SkillParamCFDefenceAction skp = new SkillParamCFDefenceAction();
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
            // Delegates to the base class overload, giving it this skill's kind and cap.
            return IsLearnable(cs, SkillParamCFDefenceAction.SKind, MaxLevel);
        }

        /// <summary>
        /// 習得済み判定
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static bool IsLearnedSkill(CharStatus cs)
        {
            return cs.Skills.IsLearnedSkill(SKind);
        }

        /// <summary>
        /// 戦士の防御時の防御強化
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
        public static int GetDefenceAction(CharStatus cs)
        {
            // Returning 0 for an unlearned skill means SkillList is only indexed when the kind is
            // known to be learned.
            if (IsLearnedSkill(cs) == false)
            {
                return 0;
            }

            // The stored entry is read through the SkillParamLearningLevel base type, which is
            // enough to get SkillLevel.
            SkillParamLearningLevel skp = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CF_DefenceAction];
            // Each level adds 20, so level 3 gives 60 and the cap of 10 gives 200.
            return skp.SkillLevel * 20;
        }
    }
}
