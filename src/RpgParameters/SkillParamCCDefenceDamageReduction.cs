/*
 * Holds the passive class-common skill that reduces damage after a successful defence. Its level
 * is the reduction amount, capped at 25. The instance overrides report the fixed constants, Write
 * and Read add a version number after the base data, and the static helpers check whether the
 * skill can be learned and return the reduction for a character.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/*
	 * クラス共通スキル「防御時ダメージ軽減」のパラメータ
	 */
	public class SkillParamCCDefenceDamageReduction:SkillParamLearningLevel
	{
		public static readonly string		SName = "防御時のダメージ軽減";
		/// <summary>
		/// MaxLevel is a const, so it already has its value when this static string is built.
		/// </summary>
		public static readonly string		SDetails = "攻撃を受け、防御判定した場合に受けるダメージを軽減するスキル。\n" +
			"スキルレベルが高くなるほどダメージを軽減量が上がる。最大スキルレベルは" + MaxLevel.ToString() + "\n" +
			"レベルアップ時に自動でスキルレベルは上がるが、クラスによってスキルレベルの上がる速度は異なる。\n" +
			"レベルアップ時のスキル選択で明示的に指定することで余分にスキルレベルを上げることもできる。";
		public const int					MaxLevel = 25;						// スキルの最大レベル
		public const SkillParameter.SkillTypes 	SType = SkillParameter.SkillTypes.Passive;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CC_DefenceDamageReduction;

		public SkillParamCCDefenceDamageReduction():base(){}

		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParameter.SkillTypes.Passive; }
		}
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParameter.SkillCategories.ClassCommon; }
		}
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.CC_DefenceDamageReduction; }
		}
		public override string SkillName
		{
			get { return SName; }
		}
		public override string SkillDetails
		{
			get { return SDetails; }
		}
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int nVersion = 1;
			// Read expects this version value right after the base data, so changing only one side
			// breaks loading.
			w.Write(nVersion);
		}
		public override void Read(System.IO.BinaryReader r)
		{
			base.Read(r);
			int nVersion = r.ReadInt32();
			if(nVersion != 1){ throw new Exception("バージョンの不一致 SkillParamCCDefenceDamageReduction"); }
			// Rejects saved data whose level is above the cap.
			if(skill_level > MaxLevel){ throw new Exception("読み込みエラー SkillParamCCDefenceDamageReduction"); }
		}

		public static SkillParamCCDefenceDamageReduction ReadCreate(System.IO.BinaryReader r)
		{
			SkillParamCCDefenceDamageReduction skillparam = new SkillParamCCDefenceDamageReduction();
			skillparam.Read(r);
			return skillparam;
		}
		public override object Clone()
		{
			SkillParamCCDefenceDamageReduction skillparam = new SkillParamCCDefenceDamageReduction();
			// Only skill_level is copied onto the new instance.
			skillparam.skill_level = skill_level;
			return skillparam;
		}
		/*
		 * 新しく獲得できるかチェック
		 */
		public static bool IsLearnable(CharStatus cs)
		{
			return IsLearnable(cs,SKind,MaxLevel);
		}
		/*
		 * 獲得済みかチェック
		 */
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CC_DefenceDamageReduction);
		}
		/*
		 * 防御成功時のダメージ軽減量の取得
		 */
		public static int GetDamageReduction(CharStatus cs)
		{
			// An unlearned skill gives 0; otherwise the level is used directly, so level 7 reduces
			// damage by 7. The cast assumes the stored skill is a SkillParamLearningLevel.
			if(IsLearnedSkill(cs) == false){ return 0; }
			SkillParamLearningLevel skill = (SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CC_DefenceDamageReduction];
			return skill.SkillLevel;
		}
	}
}
