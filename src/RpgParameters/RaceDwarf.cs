/*
 * Builds the dwarf race's skill lists at level-up time. Automatic level-ups return null. Automatic
 * learning offers three weapon skills and magic resistance, but only at level 1. The choosable
 * list exists only on levels divisible by 4. Each entry is added only when its CharSkills check
 * passes, so the order of the checks fixes the list order.
 */
using System.Collections.Generic;

namespace RpgParameters {
    public class RaceDwarf {
        /// <summary>自動でスキルレベルを上げるスキルのリストを作成する</summary>
        public static List<SkillParameter.SkillKinds> AutoLevelUpSkill(CharStatus cs) {
            // Null here means no skill is raised automatically, so callers must accept null.
            return null;
        }

        /// <summary>自動で修得するスキルのリストを作成する</summary>
        public static List<SkillParameter.SkillKinds> AutoNewLearningSkill(CharStatus cs) {
            List<SkillParameter.SkillKinds> ls = new List<SkillParameter.SkillKinds>();

            // 初期のみ
            if (cs.CharLevel == 1) {
                // Each kind uses IsNewLearnableSkill, the first-learning check, whereas the
                // level-up list below uses IsLearnableSkill.
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpAxe)) ls.Add(SkillParameter.SkillKinds.WpAxe);
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpBattleAxe)) ls.Add(SkillParameter.SkillKinds.WpBattleAxe);
            if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpHammer)) ls.Add(SkillParameter.SkillKinds.WpHammer);
            if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist)) ls.Add(SkillParameter.SkillKinds.CC_MagicResist);
            }

            // At any level other than 1, this is an empty list rather than null.
            return ls;
        }

        /// <summary>レベルアップ時に修得可能なスキルのリストを作る</summary>
        public static List<SkillParameter.SkillKinds> SelectLearnableSkill(CharStatus cs) {
            // 条件あり
            if (cs.CharLevel % 4 != 0) return null;

            // Reached only at levels 4, 8, 12 and so on; level 6, for example, already returned
            // null.
            List<SkillParameter.SkillKinds> ls = new List<SkillParameter.SkillKinds>();

            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RDwf_HitPoint)) ls.Add(SkillParameter.SkillKinds.RDwf_HitPoint);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RDwf_Dexterity)) ls.Add(SkillParameter.SkillKinds.RDwf_Dexterity);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RDwf_Strength)) ls.Add(SkillParameter.SkillKinds.RDwf_Strength);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RDwf_Vitality)) ls.Add(SkillParameter.SkillKinds.RDwf_Vitality);

            // Fighter weapon, armor and shield choices are appended to the same list after the
            // racial stat skills, so they appear in that order.
            ClassFighter.LearnableWeaponSkills(ls, cs);
            ClassFighter.LearnableArmorSkills(ls, cs);
            ClassFighter.LearnableShieldSkills(ls, cs);

            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_AntiImpediment)) ls.Add(SkillParameter.SkillKinds.CC_AntiImpediment);
            // Magic resistance is also in the level-1 automatic list; whether it appears here
            // again depends only on IsLearnableSkill.
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist)) ls.Add(SkillParameter.SkillKinds.CC_MagicResist);


            return ls;
        }

    }
}
