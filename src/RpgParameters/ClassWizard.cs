/*
 * Holds the wizard's spells in six rank lists and uses WizardLevel to decide which skills are
 * learned or raised automatically and which the player may pick. Ranks open on a three-level
 * cycle. AutoNewLearningSkill adds a rank's new spells at levels 1, 4, 7, 10, 13 and 16,
 * AutoLevelUpSkill raises that rank's learnable spells at the two following levels, and
 * SelectLearnableSkill offers choices at 2, 5, 8, 11, 14 and 17. Each rank has three filter
 * helpers that append to a caller's list using CharSkills.IsLevelUpableSkill, IsNewLearnableSkill
 * or IsLearnableSkill. ClassFighter helpers supply the weapon, armor, shield and common entries.
 */
using System.Collections.Generic;

namespace RpgParameters
{
    /// <summary>
    /// ソーサラー
    /// 魔法の素質がある男性に魔法を習得させて作る
    /// </summary>
    public class ClassWizard
    {
        /// <summary>
        /// The rank lists are public and static, so every caller sees the same lists. Their order
        /// sets the order in which matching spells are appended.
        /// </summary>
        public static List<SkillParameter.SkillKinds> Rank1
            = new List<SkillParameter.SkillKinds>()
            {
                SkillParameter.SkillKinds.Wmgk_MagicShot
                ,SkillParameter.SkillKinds.Wmgk_FireShot
                ,SkillParameter.SkillKinds.Wmgk_IceShot
                ,SkillParameter.SkillKinds.Wmgk_EnchantWeaponFire
                ,SkillParameter.SkillKinds.Wmgk_EnchantWeaponCold
                ,SkillParameter.SkillKinds.Nmgk_NecroTouch
            };
        /// <summary>
        /// Rank 2 opens for new learning at wizard level 4 and for selection from level 5.
        /// </summary>
        public static List<SkillParameter.SkillKinds> Rank2
            = new List<SkillParameter.SkillKinds>()
            {
                SkillParameter.SkillKinds.Wmgk_FireBall
                ,SkillParameter.SkillKinds.Wmgk_ColdRay
                ,SkillParameter.SkillKinds.Wmgk_ForceMissile
                ,SkillParameter.SkillKinds.Nmgk_Fear
                ,SkillParameter.SkillKinds.Wmgk_Sleep
                ,SkillParameter.SkillKinds.COMmgk_EnhanceStrength
                ,SkillParameter.SkillKinds.COMmgk_EnhanceAgility
                ,SkillParameter.SkillKinds.COMmgk_EnhanceDexterity
                ,SkillParameter.SkillKinds.COMmgk_EnhanceVitality
                ,SkillParameter.SkillKinds.COMmgk_EnhanceIntelligence
                ,SkillParameter.SkillKinds.COMmgk_EnhanceSpiritual
                ,SkillParameter.SkillKinds.COMmgk_EnhanceCharisma
                ,SkillParameter.SkillKinds.COMmgk_EnhanceLuck
            };
        /// <summary>
        /// Rank 3 opens for new learning at level 7 and for selection from level 8.
        /// </summary>
        public static List<SkillParameter.SkillKinds> Rank3
            = new List<SkillParameter.SkillKinds>()
            {
                SkillParameter.SkillKinds.Wmgk_FireStorm
                ,SkillParameter.SkillKinds.Wmgk_IceStorm
                ,SkillParameter.SkillKinds.Wmgk_Fog
                ,SkillParameter.SkillKinds.Wmgk_Mirage
                ,SkillParameter.SkillKinds.Wmgk_NightScope
                ,SkillParameter.SkillKinds.Wmgk_MagicGoggle
                ,SkillParameter.SkillKinds.Nmgk_Paralyze
                ,SkillParameter.SkillKinds.Nmgk_Curse
                ,SkillParameter.SkillKinds.COMmgk_EnhanceStrengthAll
                ,SkillParameter.SkillKinds.COMmgk_EnhanceAgilityAll
                ,SkillParameter.SkillKinds.COMmgk_EnhanceDexterityAll
                ,SkillParameter.SkillKinds.COMmgk_EnhanceVitalityAll
                ,SkillParameter.SkillKinds.COMmgk_EnhanceIntelligenceAll
                ,SkillParameter.SkillKinds.COMmgk_EnhanceSpiritualAll
                ,SkillParameter.SkillKinds.COMmgk_EnhanceCharismaAll
                ,SkillParameter.SkillKinds.COMmgk_EnhanceLuckAll
                ,SkillParameter.SkillKinds.COMmgk_ResistFire
                ,SkillParameter.SkillKinds.COMmgk_ResistCold
                ,SkillParameter.SkillKinds.COMmgk_ResistMagic
            };
        /// <summary>
        /// Rank 4 opens for new learning at level 10 and for selection from level 11.
        /// </summary>
        public static List<SkillParameter.SkillKinds> Rank4
            = new List<SkillParameter.SkillKinds>()
            {
                SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage
                ,SkillParameter.SkillKinds.Wmgk_DustStrom
                ,SkillParameter.SkillKinds.Nmgk_ControlUndead
                ,SkillParameter.SkillKinds.Wmgk_PsychoDominate
                ,SkillParameter.SkillKinds.Wmgk_NightScopeAll
                ,SkillParameter.SkillKinds.Wmgk_MagicGoggleAll
                ,SkillParameter.SkillKinds.Nmgk_ParalyzeAll
                ,SkillParameter.SkillKinds.Nmgk_CurseAll
                ,SkillParameter.SkillKinds.Wmgk_MutateStone
                ,SkillParameter.SkillKinds.COMmgk_ResistFireAll
                ,SkillParameter.SkillKinds.COMmgk_ResistColdAll
                ,SkillParameter.SkillKinds.COMmgk_ResistMagicAll
                ,SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy
            };
        /// <summary>
        /// Rank 5 opens for new learning at level 13 and for selection from level 14.
        /// </summary>
        public static List<SkillParameter.SkillKinds> Rank5
            = new List<SkillParameter.SkillKinds>()
            {
                SkillParameter.SkillKinds.Nmgk_ControlUndeadAll
                ,SkillParameter.SkillKinds.Wmgk_PsychoDominateAll
                ,SkillParameter.SkillKinds.Nmgk_Death
                ,SkillParameter.SkillKinds.Nmgk_DeadToUndead
                ,SkillParameter.SkillKinds.Wmgk_Brainwash
                ,SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll
            };
        /// <summary>
        /// Rank 6 opens for new learning at level 16 and for selection from level 17.
        /// </summary>
        public static List<SkillParameter.SkillKinds> Rank6
            = new List<SkillParameter.SkillKinds>()
            {
                SkillParameter.SkillKinds.Nmgk_DeathAll
                ,SkillParameter.SkillKinds.Wmgk_BrainwashAll
                ,SkillParameter.SkillKinds.Nmgk_MutateLich
            };

        /// <summary>
        /// The LevelUpable helpers keep the rank's skills that CharSkills.IsLevelUpableSkill
        /// accepts for cs. Like every filter here, they only append to slst, never clear it, and
        /// keep the rank's order, so one list can gather several ranks.
        /// </summary>
        public static void LevelUpableRank1(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank1)
            {
                if (CharSkills.IsLevelUpableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        public static void LevelUpableRank2(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank2)
            {
                if (CharSkills.IsLevelUpableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        public static void LevelUpableRank3(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank3)
            {
                if (CharSkills.IsLevelUpableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        public static void LevelUpableRank4(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank4)
            {
                if (CharSkills.IsLevelUpableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        public static void LevelUpableRank5(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank5)
            {
                if (CharSkills.IsLevelUpableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        public static void LevelUpableRank6(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank6)
            {
                if (CharSkills.IsLevelUpableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }

        /// <summary>
        /// The NewLearnable helpers filter with IsNewLearnableSkill; AutoNewLearningSkill calls
        /// this one at wizard level 1.
        /// </summary>
        public static void NewLearnableRank1(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank1)
            {
                if (CharSkills.IsNewLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Called by AutoNewLearningSkill at wizard level 4.
        /// </summary>
        public static void NewLearnableRank2(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank2)
            {
                if (CharSkills.IsNewLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Called by AutoNewLearningSkill at wizard level 7.
        /// </summary>
        public static void NewLearnableRank3(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank3)
            {
                if (CharSkills.IsNewLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Called by AutoNewLearningSkill at wizard level 10.
        /// </summary>
        public static void NewLearnableRank4(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank4)
            {
                if (CharSkills.IsNewLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Called by AutoNewLearningSkill at wizard level 13.
        /// </summary>
        public static void NewLearnableRank5(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank5)
            {
                if (CharSkills.IsNewLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Called by AutoNewLearningSkill at wizard level 16.
        /// </summary>
        public static void NewLearnableRank6(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank6)
            {
                if (CharSkills.IsNewLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }

        /// <summary>
        /// The Learnable helpers filter with IsLearnableSkill. AutoLevelUpSkill calls this one at
        /// levels 2 and 3, and AddSelectLearnableSkillWizard calls it from level 2 up.
        /// </summary>
        public static void LearnableRank1(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank1)
            {
                if (CharSkills.IsLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Used by AutoLevelUpSkill at levels 5 and 6, and for selection from level 5.
        /// </summary>
        public static void LearnableRank2(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank2)
            {
                if (CharSkills.IsLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Used by AutoLevelUpSkill at levels 8 and 9, and for selection from level 8.
        /// </summary>
        public static void LearnableRank3(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank3)
            {
                if (CharSkills.IsLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Used by AutoLevelUpSkill at levels 11 and 12, and for selection from level 11.
        /// </summary>
        public static void LearnableRank4(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank4)
            {
                if (CharSkills.IsLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Used by AutoLevelUpSkill at levels 14 and 15, and for selection from level 14.
        /// </summary>
        public static void LearnableRank5(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank5)
            {
                if (CharSkills.IsLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }
        /// <summary>
        /// Used by AutoLevelUpSkill at levels 17 and 18, and for selection from level 17.
        /// </summary>
        public static void LearnableRank6(
            List<SkillParameter.SkillKinds> slst
            , CharStatus cs)
        {
            foreach (var skl in Rank6)
            {
                if (CharSkills.IsLearnableSkill(cs, skl))
                {
                    slst.Add(skl);
                }
            }
        }

        /// <summary>
        /// 自動的につけられるスキルを取得する
        /// スキルレベルを増やせるリスト（スキルの素質、魔法等の系統で、
        /// 必ずスキルレベルを増やすほうが良いのも含める）
        /// </summary>
        public static List<SkillParameter.SkillKinds> AutoLevelUpSkill(CharStatus cs)
        {
            List<SkillParameter.SkillKinds> lst = new List<SkillParameter.SkillKinds>();
            // The first switch covers the two levels after each rank opens: 2 and 3 get rank 1, 5
            // and 6 get rank 2, and so on up to 17 and 18 for rank 6. Levels 1, 4, 7, 10, 13, 16
            // and anything above 18 add no rank spells here.
            switch (cs.WizardLevel)
            {
                case 2:
                case 3:
                    LearnableRank1(lst, cs);
                    break;
                case 5:
                case 6:
                    LearnableRank2(lst, cs);
                    break;
                case 8:
                case 9:
                    LearnableRank3(lst, cs);
                    break;
                case 11:
                case 12:
                    LearnableRank4(lst, cs);
                    break;
                case 14:
                case 15:
                    LearnableRank5(lst, cs);
                    break;
                case 17:
                case 18:
                    LearnableRank6(lst, cs);
                    break;
                default:
                    break;
            }
            // Odd levels 1 to 19 also add whatever weapon, armor and shield skills ClassFighter
            // reports as level-upable. Even levels and levels above 19 skip this step.
            switch (cs.WizardLevel)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 9:
                case 11:
                case 13:
                case 15:
                case 17:
                case 19:
                    ClassFighter.LevelUpableWeaponSkills(lst, cs);
                    ClassFighter.LevelUpableArmorSkills(lst, cs);
                    ClassFighter.LevelUpableShieldSkills(lst, cs);
                    break;
                default:
                    break;
            }
            // MagicResist is checked at every level, so it is listed whenever CharSkills allows it
            // to rise.
            if (CharSkills.IsLevelUpableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist))
            {
                lst.Add(SkillParameter.SkillKinds.CC_MagicResist);
            }
            // Damage reduction is considered only at multiples of 4. For example, level 8 gives
            // rank 3 learnables, no fighter skills since 8 is even, MagicResist if allowed and
            // DefenceDamageReduction if allowed. Level 5 gives rank 2, the fighter skills and
            // MagicResist, but no damage reduction.
            if ((cs.WizardLevel % 4) == 0
                && CharSkills.IsLevelUpableSkill(
                    cs, SkillParameter.SkillKinds.CC_DefenceDamageReduction))
            {
                lst.Add(SkillParameter.SkillKinds.CC_DefenceDamageReduction);
            }
            return lst;
        }
        /// <summary>
        /// 自動的につけられる新しいスキルを取得する
        /// 新しいスキル身につけてレベル1になれるリスト
        /// </summary>
        public static List<SkillParameter.SkillKinds> AutoNewLearningSkill(CharStatus cs)
        {
            List<SkillParameter.SkillKinds> lst = new List<SkillParameter.SkillKinds>();
            // Level 1 seeds the dagger, staff and club weapons, robe armor, MagicResist and the
            // new rank 1 spells. Level 2 adds only damage reduction, which AutoLevelUpSkill later
            // raises at multiples of 4. Any level not listed returns an empty list.
            switch (cs.WizardLevel)
            {
                case 1:
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpDagger))
                    {
                        lst.Add(SkillParameter.SkillKinds.WpDagger);
                    }
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpStaff))
                    {
                        lst.Add(SkillParameter.SkillKinds.WpStaff);
                    }
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.WpClub))
                    {
                        lst.Add(SkillParameter.SkillKinds.WpClub);
                    }
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.AmRobe))
                    {
                        lst.Add(SkillParameter.SkillKinds.AmRobe);
                    }
                    if (CharSkills.IsNewLearnableSkill(cs, SkillParameter.SkillKinds.CC_MagicResist))
                    {
                        lst.Add(SkillParameter.SkillKinds.CC_MagicResist);
                    }
                    NewLearnableRank1(lst, cs);
                    break;
                case 2:
                    if (CharSkills.IsNewLearnableSkill(
                        cs, SkillParameter.SkillKinds.CC_DefenceDamageReduction))
                    {
                        lst.Add(SkillParameter.SkillKinds.CC_DefenceDamageReduction);
                    }
                    break;
                // From level 4 on, a rank's new spells appear only at the first level of its
                // three-level step.
                case 4:
                    NewLearnableRank2(lst, cs);
                    break;
                case 7:
                    NewLearnableRank3(lst, cs);
                    break;
                case 10:
                    NewLearnableRank4(lst, cs);
                    break;
                case 13:
                    NewLearnableRank5(lst, cs);
                    break;
                case 16:
                    NewLearnableRank6(lst, cs);
                    break;
                default:
                    break;
            }
            return lst;
        }
        /// <summary>
        /// ユーザが選べるものを取得する
        /// </summary>
        public static List<SkillParameter.SkillKinds> SelectLearnableSkill(CharStatus cs)
        {
            List<SkillParameter.SkillKinds> lst = new List<SkillParameter.SkillKinds>();
            // Choices come only at levels 2, 5, 8, 11, 14 and 17; any other level returns an empty
            // list.
            switch (cs.WizardLevel)
            {
                case 2:
                case 5:
                case 8:
                case 11:
                case 14:
                case 17:
                    // Wizard entries come first, then ClassFighter's common ones. At these same
                    // levels AutoLevelUpSkill also lists the current rank's learnable spells, so
                    // one spell can appear in both lists.
                    AddSelectLearnableSkillWizard(lst, cs);
                    ClassFighter.AddSelectLearnableSkillCommon(lst, cs);
                    break;
                default:
                    break;
            }
            return lst;
        }
        /// <summary>
        /// Appends the four CW_ skills when learnable, then every rank already open. Rank N is
        /// included once WizardLevel exceeds 3N - 2, so level 5 lists ranks 1 and 2 and level 17
        /// lists all six.
        /// </summary>
        public static void AddSelectLearnableSkillWizard(
            List<SkillParameter.SkillKinds> slst, CharStatus cs)
        {
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CW_HitPoint))
            {
                slst.Add(SkillParameter.SkillKinds.CW_HitPoint);
            }
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CW_Intelligence))
            {
                slst.Add(SkillParameter.SkillKinds.CW_Intelligence);
            }
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CW_EnhanceMagicFire))
            {
                slst.Add(SkillParameter.SkillKinds.CW_EnhanceMagicFire);
            }
            if (CharSkills.IsLearnableSkill(cs, SkillParameter.SkillKinds.CW_EnhanceMagicCold))
            {
                slst.Add(SkillParameter.SkillKinds.CW_EnhanceMagicCold);
            }
            // Called at level 1, this method would add only the CW_ skills, since no rank
            // threshold has been passed.
            if (cs.WizardLevel > 1)
            {
                LearnableRank1(slst, cs);
            }
            if (cs.WizardLevel > 4)
            {
                LearnableRank2(slst, cs);
            }
            if (cs.WizardLevel > 7)
            {
                LearnableRank3(slst, cs);
            }
            if (cs.WizardLevel > 10)
            {
                LearnableRank4(slst, cs);
            }
            if (cs.WizardLevel > 13)
            {
                LearnableRank5(slst, cs);
            }
            if (cs.WizardLevel > 16)
            {
                LearnableRank6(slst, cs);
            }
        }
    }
}
