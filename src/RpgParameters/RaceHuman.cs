/*
 * Supplies the human race's skill-learning lists at level-up. The two automatic-skill methods
 * always return null, so humans gain no skills that way. SelectLearnableSkill offers choices only
 * on even character levels. On those levels it gathers the nine race stat skills, then weapon,
 * armor and shield masteries through ClassFighter. It then adds skills for each class the
 * character has at least one level in, and finally the common choices.
 */
using System.Collections.Generic;

namespace RpgParameters
{
	/// <summary>
	/// 人間種族クラス
	/// </summary>
	public class RaceHuman
	{
		// 特化能力
		// なし
		public RaceHuman()
		{
		}

		// レベルアップ時、自動習得スキルのスキル習得
		public static List<SkillParameter.SkillKinds> AutoLevelUpSkill(CharStatus cs)
		{
			// Always null, so callers must handle a null list as "no skills".
			return	null;
		}

		// 新規習得可能スキルの自動習得
		public static List<SkillParameter.SkillKinds> AutoNewLearningSkill(CharStatus cs)
		{
			// Also always null; callers see no new skills learned automatically for this race.
			return	null;
		}

		// 選択により習得可能なスキルのリストを取得する
		public static List<SkillParameter.SkillKinds> SelectLearnableSkill(CharStatus cs)
		{
			// レベルアップ時に2回に1回しかスキル選択はない
			if ((cs.CharLevel % 2) != 0)
				return	null;

			// The list is only built on even levels; level 4 reaches here, while level 3 returned
			// null above. Entries appear in the order they are added: stat skills, then masteries,
			// then class skills, then common skills.
			List<SkillParameter.SkillKinds> s_list = new List<SkillParameter.SkillKinds>();

			// HP
			if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RHum_HitPoint))
				s_list.Add(SkillParameter.SkillKinds.RHum_HitPoint);

			// 力
			if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RHum_Strength))
				s_list.Add(SkillParameter.SkillKinds.RHum_Strength);

			// 素早さ
			if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RHum_Agility))
				s_list.Add(SkillParameter.SkillKinds.RHum_Agility);

			// 器用さ
			if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RHum_Dexterity))
				s_list.Add(SkillParameter.SkillKinds.RHum_Dexterity);

			// 生命力
			if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RHum_Vitality))
				s_list.Add(SkillParameter.SkillKinds.RHum_Vitality);

			// 知力
			if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RHum_Intelligence))
				s_list.Add(SkillParameter.SkillKinds.RHum_Intelligence);

			// 精神力
			if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RHum_Spiritual))
				s_list.Add(SkillParameter.SkillKinds.RHum_Spiritual);

			// 魅力
			if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RHum_Charisma))
				s_list.Add(SkillParameter.SkillKinds.RHum_Charisma);

			// 幸運
			if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RHum_Luck))
				s_list.Add(SkillParameter.SkillKinds.RHum_Luck);

			// 武器マスタリー
			ClassFighter.LearnableWeaponSkills(s_list, cs);

			// 防具マスタリー
			ClassFighter.LearnableArmorSkills(s_list, cs);

			// 盾マスタリー
			ClassFighter.LearnableShieldSkills(s_list, cs);

			// 戦士のクラス選択
			if (cs.FighterLevel > 0)
				ClassFighter.AddSelectLearnableSkillFighter(s_list, cs);

			// 盗賊のクラス選択
			if (cs.ThiefLevel > 0)
				ClassThief.AddSelectLearnableSkillThief(s_list, cs);

			// 僧侶のクラス選択
			if (cs.PriestLevel > 0)
				ClassPriest.AddSelectLearnableSkillPriest(s_list, cs);

			// 魔法使いのクラス選択
			if (cs.WizardLevel > 0)
				ClassWizard.AddSelectLearnableSkillWizard(s_list, cs);

			// 共通選択
			ClassFighter.AddSelectLearnableSkillCommon(s_list, cs);

			// The list is returned even if no check added anything, so on even levels callers may
			// get an empty list but never null.
			return s_list;
		}
	}
}
