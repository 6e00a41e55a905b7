/*
 * Builds the minotaur race's skill lists at level-up time, in the same shape as RaceDwarf. There
 * are no automatic skill raises. Three great weapons are offered for automatic learning at level 1
 * only, and a choosable list exists only on levels divisible by 4. Unlike the dwarf, magic
 * resistance is not among the automatic level-1 skills.
 */
using System.Collections.Generic;

namespace RpgParameters {
    public class RaceMinotaur {
        /// <summary>自動でスキルレベルを上げるスキルのリストを作成する</summary>
        public static List<SkillParameter.SkillKinds> AutoLevelUpSkill(CharStatus cs) {
            // Null means nothing is raised automatically.
            return null;
        }

        /// <summary>自動で修得するスキルのリストを作成する</summary>
        public static List<SkillParameter.SkillKinds> AutoNewLearningSkill(CharStatus cs) {
            List<SkillParameter.SkillKinds> ls = new List<SkillParameter.SkillKinds>();

            // 初期のみ
            if (cs.CharLevel == 1) {
                // Uses the first-learning check; a kind that fails it is simply left out.
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpGreatClub)) ls.Add(SkillParameter.SkillKinds.WpGreatClub);
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpGreatAxe)) ls.Add(SkillParameter.SkillKinds.WpGreatAxe);
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpGreatHammer)) ls.Add(SkillParameter.SkillKinds.WpGreatHammer);
            }

            // Empty, not null, at any level other than 1.
            return ls;
        }

        /// <summary>レベルアップ時に修得可能なスキルのリストを作る</summary>
        public static List<SkillParameter.SkillKinds> SelectLearnableSkill(CharStatus cs) {
            // 条件あり
            if (cs.CharLevel % 4 != 0) return null;

            // Level 8 reaches here; level 9 has already returned null.
            List<SkillParameter.SkillKinds> ls = new List<SkillParameter.SkillKinds>();

            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RMino_HitPoint)) ls.Add(SkillParameter.SkillKinds.RMino_HitPoint);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RMino_Strength)) ls.Add(SkillParameter.SkillKinds.RMino_Strength);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RMino_Vitality)) ls.Add(SkillParameter.SkillKinds.RMino_Vitality);
            // Damage reduction takes the place that dexterity holds in the dwarf list.
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RMino_DamageReduction)) ls.Add(SkillParameter.SkillKinds.RMino_DamageReduction);

            // Fighter equipment choices follow the racial skills in the same list.
            ClassFighter.LearnableWeaponSkills(ls, cs);
            ClassFighter.LearnableArmorSkills(ls, cs);
            ClassFighter.LearnableShieldSkills(ls, cs);

            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_AntiImpediment)) ls.Add(SkillParameter.SkillKinds.CC_AntiImpediment);
            // The two common skills close the list.
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist)) ls.Add(SkillParameter.SkillKinds.CC_MagicResist);

            return ls;
        }


    }
}
