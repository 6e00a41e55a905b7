/*
 * Skill rules for the elf race. AutoNewLearningSkill grants a fixed set of weapon skills and
 * racial skills, but only at character level 1, and each one is filtered through
 * CharSkills.IsNewLearnableSkill. AutoLevelUpSkill returns null, so elves get no automatic skill
 * increases. SelectLearnableSkill offers choices only at every fourth level. It collects racial
 * stat skills, the fighter weapon, armor and shield lists from ClassFighter, and two CC skills,
 * each filtered through CharSkills.IsLearnableSkill.
 */
using System.Collections.Generic;

namespace RpgParameters
{
    public class RaceElf
    {
        public RaceElf() { }
        /// <summary>
        /// This returns null, not an empty list, so callers must handle null.
        /// </summary>
        public static List<SkillParameter.SkillKinds> AutoLevelUpSkill(CharStatus cs)
        {
            return null;
        }
        public static List<SkillParameter.SkillKinds> AutoNewLearningSkill(CharStatus cs)
        {
            List<SkillParameter.SkillKinds> nlist = new List<SkillParameter.SkillKinds>();
            // At any level other than 1 the result is an empty list, not null.
            if (cs.CharLevel == 1)
            {
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpShortSword))
                {
                    nlist.Add(SkillParameter.SkillKinds.WpShortSword);
                }
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpRapier))
                {
                    nlist.Add(SkillParameter.SkillKinds.WpRapier);
                }
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpBow))
                {
                    nlist.Add(SkillParameter.SkillKinds.WpBow);
                }
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpGreatBow))
                {
                    nlist.Add(SkillParameter.SkillKinds.WpGreatBow);
                }
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.RElf_NightVision))
                {
                    nlist.Add(SkillParameter.SkillKinds.RElf_NightVision);
                }
                if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.RElf_SleepResist))
                {
                    nlist.Add(SkillParameter.SkillKinds.RElf_SleepResist);
                }
            }
            return nlist;
        }
        public static List<SkillParameter.SkillKinds> SelectLearnableSkill(CharStatus cs)
        {
            // Levels 4, 8 and 12 continue past this check, while level 5 returns null. Level 0
            // also passes, because 0 % 4 is 0.
            if ((cs.CharLevel % 4) != 0)
            {
                return null;
            }
            List<SkillParameter.SkillKinds> nlist = new List<SkillParameter.SkillKinds>();
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RElf_HitPoint))
            {
                nlist.Add(SkillParameter.SkillKinds.RElf_HitPoint);
            }
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RElf_Agility))
            {
                nlist.Add(SkillParameter.SkillKinds.RElf_Agility);
            }
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RElf_Intelligence))
            {
                nlist.Add(SkillParameter.SkillKinds.RElf_Intelligence);
            }
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RElf_Charisma))
            {
                nlist.Add(SkillParameter.SkillKinds.RElf_Charisma);
            }
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.RElf_DecreaseArmorMagicPenalty))
            {
                nlist.Add(SkillParameter.SkillKinds.RElf_DecreaseArmorMagicPenalty);
            }
            // These ClassFighter helpers append their candidates straight into nlist, after the
            // racial skills and before the CC skills.
            ClassFighter.LearnableWeaponSkills(nlist, cs);
            ClassFighter.LearnableArmorSkills(nlist, cs);
            ClassFighter.LearnableShieldSkills(nlist, cs);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_AntiImpediment))
            {
                nlist.Add(SkillParameter.SkillKinds.CC_AntiImpediment);
            }
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist))
            {
                nlist.Add(SkillParameter.SkillKinds.CC_MagicResist);
            }
            return nlist;
        }

    }
}
