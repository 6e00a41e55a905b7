/*
 * Decides which skills a thief-class character gains as its thief level rises, returning three
 * separate lists. AutoLevelUpSkill lists existing skills to raise at the current level.
 * AutoNewLearningSkill lists skills granted outright at level 1. SelectLearnableSkill lists a pool
 * to choose from every fourth level starting at 1. Each candidate passes through a CharSkills
 * check before it is added, and the weapon, armor, shield and common pools come from ClassFighter
 * helpers that append into the same list. All methods are static and nothing is stored on the
 * class.
 */
using System.Collections.Generic;

namespace RpgParameters
{
    /// <summary>
    /// Has no fields and only static methods, so the public constructor creates an object with
    /// nothing to set up.
    /// </summary>
    public class ClassThief
    {
        public ClassThief() { }

        /// <summary>
        /// Returns a new list of skills to raise one step at cs.ThiefLevel, built from four level
        /// patterns laid over each other, and adds a skill only if CharSkills.IsLevelUpableSkill
        /// allows it. For example, level 5 gets CT_Release, the fighter equipment skills, the four
        /// odd-level skills and CC_MagicResist, while level 12 gets only CT_Release and
        /// CC_DefenceDamageReduction.
        /// </summary>
        static public List<SkillParameter.SkillKinds> AutoLevelUpSkill(CharStatus cs)
        {
            List<SkillParameter.SkillKinds> pllst = new List<SkillParameter.SkillKinds>();

            // CT_Release is checked at every level, including levels above 20 where the switch
            // tables add nothing.
            if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CT_Release)) pllst.Add(SkillParameter.SkillKinds.CT_Release);

            // The listed levels are those from 1 to 20 not divisible by 3, so levels 3, 6, 9, 12,
            // 15, 18 and every level above 20 skip the equipment skills.
            switch (cs.ThiefLevel)
            {
                case 1:
                case 2:
                case 4:
                case 5:
                case 7:
                case 8:
                case 10:
                case 11:
                case 13:
                case 14:
                case 16:
                case 17:
                case 19:
                case 20:
                    // These ClassFighter helpers append into pllst in place, and their call order
                    // fixes the order of the weapon, armor and shield entries in the result.
                    ClassFighter.LevelUpableWeaponSkills(pllst, cs);
                    ClassFighter.LevelUpableArmorSkills(pllst, cs);
                    ClassFighter.LevelUpableShieldSkills(pllst, cs);
                    break;
            }
            // Odd levels add evasion and the three thief skills on top of whatever the switch
            // above added.
            if (cs.ThiefLevel % 2 == 1)
            {
                if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CF_Evasion)) pllst.Add(SkillParameter.SkillKinds.CF_Evasion);
                if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CT_Sense)) pllst.Add(SkillParameter.SkillKinds.CT_Sense);
                if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CT_Escape)) pllst.Add(SkillParameter.SkillKinds.CT_Escape);
                if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CT_Hide)) pllst.Add(SkillParameter.SkillKinds.CT_Hide);
            }
            // Levels 4, 8, 12 and so on add damage reduction; 4, 8, 16 and 20 are also equipment
            // levels, so those levels get both.
            if (cs.ThiefLevel % 4 == 0)
            {
                if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CC_DefenceDamageReduction)) pllst.Add(SkillParameter.SkillKinds.CC_DefenceDamageReduction);
            }
            // Levels 2, 5, 8, 11, 14, 17 and 20 (remainder 2 when divided by 3) add
            // CC_MagicResist; there is no case above 20.
            switch (cs.ThiefLevel)
            {
                case 2:
                case 5:
                case 8:
                case 11:
                case 14:
                case 17:
                case 20:
                    if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist)) pllst.Add(SkillParameter.SkillKinds.CC_MagicResist);
                    break;

            }
            return pllst;
        }

        /// <summary>
        /// Only level 1 yields skills: ten weapon skills, three armor skills, CF_Evasion, the four
        /// CT_ skills and damage reduction, each kept only if CharSkills.IsNewLearnableSkill
        /// passes. Any other level returns an empty list, not null.
        /// </summary>
        static public List<SkillParameter.SkillKinds> AutoNewLearningSkill(CharStatus cs)
        {
            List<SkillParameter.SkillKinds> pllst = new List<SkillParameter.SkillKinds>();

            switch (cs.ThiefLevel)
            {
                case 1:
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpDagger)) pllst.Add(SkillParameter.SkillKinds.WpDagger);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpStaff)) pllst.Add(SkillParameter.SkillKinds.WpStaff);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpMace)) pllst.Add(SkillParameter.SkillKinds.WpMace);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpClub)) pllst.Add(SkillParameter.SkillKinds.WpClub);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpShortSword)) pllst.Add(SkillParameter.SkillKinds.WpShortSword);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpRapier)) pllst.Add(SkillParameter.SkillKinds.WpRapier);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpAxe)) pllst.Add(SkillParameter.SkillKinds.WpAxe);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpThrowing)) pllst.Add(SkillParameter.SkillKinds.WpThrowing);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpBow)) pllst.Add(SkillParameter.SkillKinds.WpBow);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpCrossBow)) pllst.Add(SkillParameter.SkillKinds.WpCrossBow);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmRobe)) pllst.Add(SkillParameter.SkillKinds.AmRobe);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmCloth)) pllst.Add(SkillParameter.SkillKinds.AmCloth);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmLeather)) pllst.Add(SkillParameter.SkillKinds.AmLeather);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CF_Evasion)) pllst.Add(SkillParameter.SkillKinds.CF_Evasion);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CT_Release)) pllst.Add(SkillParameter.SkillKinds.CT_Release);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CT_Sense)) pllst.Add(SkillParameter.SkillKinds.CT_Sense);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CT_Escape)) pllst.Add(SkillParameter.SkillKinds.CT_Escape);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CT_Hide)) pllst.Add(SkillParameter.SkillKinds.CT_Hide);
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CC_DefenceDamageReduction)) pllst.Add(SkillParameter.SkillKinds.CC_DefenceDamageReduction);
                    break;
            }
            return pllst;
        }


        /// <summary>
        /// Returns the pool the player may choose from, or null on levels where no choice is
        /// offered, so unlike the two automatic methods its result must be tested for null. The
        /// pool is filled in this order: weapons, armor, shields, thief skills, then the shared
        /// common skills.
        /// </summary>
        static public List<SkillParameter.SkillKinds> SelectLearnableSkill(CharStatus cs)
        {
            // Only levels 1, 5, 9, 13 and so on pass; for example, level 6 gives 6 % 4 = 2 and
            // returns null.
            if (cs.ThiefLevel % 4 != 1) return null;

            List<SkillParameter.SkillKinds> slst = new List<SkillParameter.SkillKinds>();
            ClassFighter.LearnableWeaponSkills(slst, cs);
            ClassFighter.LearnableArmorSkills(slst, cs);
            ClassFighter.LearnableShieldSkills(slst, cs);
            //盗賊
            AddSelectLearnableSkillThief(slst, cs);
            ClassFighter.AddSelectLearnableSkillCommon(slst, cs);
            return slst;
        }

        //選択可能スキル
        static public void AddSelectLearnableSkillThief(List<SkillParameter.SkillKinds> slst, CharStatus cs)
        {
            // Appends the thief stat and utility skills and then the fighter techniques, each
            // gated by CharSkills.IsLearnableSkill. It does not clear slst, so entries the caller
            // already added stay ahead of these.
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CT_HitPoint)) slst.Add(SkillParameter.SkillKinds.CT_HitPoint);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CT_Agility)) slst.Add(SkillParameter.SkillKinds.CT_Agility);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CT_Dexterity)) slst.Add(SkillParameter.SkillKinds.CT_Dexterity);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CT_Release)) slst.Add(SkillParameter.SkillKinds.CT_Release);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CT_Sense)) slst.Add(SkillParameter.SkillKinds.CT_Sense);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CT_Escape)) slst.Add(SkillParameter.SkillKinds.CT_Escape);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CT_Hide)) slst.Add(SkillParameter.SkillKinds.CT_Hide);
            //戦士
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_TwoWeaponFighting)) slst.Add(SkillParameter.SkillKinds.CF_TwoWeaponFighting);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_Evasion)) slst.Add(SkillParameter.SkillKinds.CF_Evasion);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_Parry)) slst.Add(SkillParameter.SkillKinds.CF_Parry);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_CriticalProbability)) slst.Add(SkillParameter.SkillKinds.CF_CriticalProbability);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_CriticalRate)) slst.Add(SkillParameter.SkillKinds.CF_CriticalRate);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_CombinationAttack)) slst.Add(SkillParameter.SkillKinds.CF_CombinationAttack);
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CF_CounterAttack)) slst.Add(SkillParameter.SkillKinds.CF_CounterAttack);
        }
    }	// ClassThief class
}
