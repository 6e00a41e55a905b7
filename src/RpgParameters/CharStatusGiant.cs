/*
 * Builds ready-to-fight giant characters for three roles and picks the weapon a defeated giant
 * drops. Each role has a pair of static methods: a CreateBp method turns a level into a
 * BaseParameter, and the matching Create method runs a fixed setup sequence on a new
 * CharStatusGiant. That sequence stores the stats, applies level-gated skills, arms the giant with
 * a great club and no armor or shield, then restores it and fills its magic list. The setup calls
 * run in the same order in all three builders, and the level argument feeds stats, enemy
 * parameters, skill thresholds, weapon creation and magic brackets alike.
 */
using System;

namespace RpgParameters
{
    /// <summary>
    /// 巨人用のキャラクター
    /// </summary>
    public class CharStatusGiant : CharStatusHumanoid
    {
        public CharStatusGiant()
            : base()
        { }

        //パラメータ
        public static BaseParameter CreateBpGiantFighter(int lvl)
        {
            // Strength and Vitality grow by two per level and Agility by one, while the other
            // stats are fixed; at lvl 10 this gives Strength 140, Agility 40 and Vitality 90.
            BaseParameter bp = new BaseParameter();
            bp.Race = BaseParameter.Races.Giant;
            bp.Strength = 120 + (lvl * 2);
            bp.Agility = 30 + lvl;
            bp.Dexterity = 30;
            bp.Vitality = 70 + (lvl * 2);
            bp.Intelligence = 30;
            bp.Spiritual = 30;
            bp.Charisma = 30;
            bp.Luck = 50;
            return bp;
        }
        //制御クラス
        public static CharStatus CreateGiantFighter(int lvl)
        {
            // The steps below run in a fixed order: conditions and actions are set up, enemy
            // parameters take the level, the skill set is created before any skill is assigned,
            // and BaseParam is stored before SkillInitialSet and the level-gated additions, which
            // all receive cs itself.
            CharStatusGiant cs = new CharStatusGiant();
            BaseParameter bp = CreateBpGiantFighter(lvl);
            cs.SetupCondition();
            cs.SetupAction();
            //クラス作成
            cs.SetupEnemyParam(60, lvl, 50,lvl*3);
            // Skills.Create comes before every skill call below, all of which go through
            // cs.Skills.
            cs.Skills.Create();
            cs.CurrentClass = Classes.Fighter;
            // The role level is set to 1 whatever lvl is; apart from the stats, the requested
            // level reaches the character only through SetupEnemyParam, SkillLevelUp, the
            // thresholds below and the weapon.
            cs.FighterLevel = 1;
            cs.BaseParam = bp;
            cs.SkillInitialSet();
            //レベルアップスキル
            cs.SkillLevelUp(lvl);
            // Each threshold that lvl reaches adds one call, so the checks are cumulative and a
            // kind listed several times is passed repeatedly: at lvl 20, RS_DamageReduction
            // receives five calls (levels 2, 6, 10, 14 and 18) and RS_Strength receives five (4,
            // 8, 12, 16 and 20). A lvl of 0 or below skips every call.
            if (lvl >= 1) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_AttackSwapStr, cs);
            if (lvl >= 2) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, cs);
            if (lvl >= 3) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr, cs);
            if (lvl >= 4) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
            if (lvl >= 5) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, cs);
            if (lvl >= 6) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, cs);
            if (lvl >= 7) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, cs);
            if (lvl >= 8) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
            if (lvl >= 9) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_HitPoint, cs);
            // Level 10 is the only threshold with two effects: besides the third
            // RS_DamageReduction call, CB_Berserk is assigned through SetSkill rather than
            // AddOrLevelupSkill.
            if (lvl >= 10)
            {
                cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, cs);
                cs.Skills.SetSkill(SkillParameter.SkillKinds.CB_Berserk, cs);
            }
            if (lvl >= 11) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, cs);
            if (lvl >= 12) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
            if (lvl >= 13) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, cs);
            if (lvl >= 14) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, cs);
            if (lvl >= 15) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_HitPoint, cs);
            if (lvl >= 16) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
            if (lvl >= 17) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, cs);
            if (lvl >= 18) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, cs);
            if (lvl >= 19) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, cs);
            if (lvl >= 20) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
            //装備
            WeaponParameter wp = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.GreatClub, lvl, null);
            // Giant builders give no armor or shield, so the null values stored here are what the
            // paralysis and blindness resistance checks are passed through ArmorParame and
            // ShieldParam.
            ArmorParameter ap = null;
            ShieldParameter sp = null;
            cs.WeaponParamMain = wp;
            cs.ArmorParame = ap;
            cs.ShieldParam = sp;
            // Runs once the weapon, armor and shield fields are set, followed by Recovery and
            // SetupMagics; all three builders use this same closing order.
            cs.UpdateConditionAvailable();
            cs.Recovery();
            cs.SetupMagics();
            // CB_Berserk goes into the magic list at every level, while the SetSkill call above
            // grants it as a skill only from level 10.
            cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.CB_Berserk);
            return cs;
        }
        //パラメータ
        public static BaseParameter CreateBpGiantWizard(int lvl)
        {
            // Vitality grows by one per level, and Intelligence and Spiritual by two; lvl 10 gives
            // Vitality 60, Intelligence 90 and Spiritual 70, with Strength fixed at 100.
            BaseParameter bp = new BaseParameter();
            bp.Race = BaseParameter.Races.Giant;
            bp.Strength = 100;
            bp.Agility = 30;
            bp.Dexterity = 30;
            bp.Vitality = 50 + (lvl);
            bp.Intelligence = 70 + (lvl * 2);
            bp.Spiritual = 50 + (lvl * 2);
            bp.Charisma = 30;
            bp.Luck = 40;
            return bp;
        }
        //制御クラス
        public static CharStatus CreateGiantWizard(int lvl)
        {
            // Follows the fighter's setup order, with Wizard as CurrentClass and WizardLevel set
            // to 1.
            CharStatusGiant cs = new CharStatusGiant();
            BaseParameter bp = CreateBpGiantWizard(lvl);
            cs.SetupCondition();
            cs.SetupAction();
            //クラス作成
            cs.SetupEnemyParam(60, lvl, 50, lvl * 3);
            cs.Skills.Create();
            cs.CurrentClass = Classes.Wizard;
            cs.WizardLevel = 1;
            cs.BaseParam = bp;
            cs.SkillInitialSet();
            // The wizard and priest builders grant WpGreatClub as a skill explicitly after
            // SkillInitialSet; the fighter builder makes no such call.
            cs.Skills.SetSkill(SkillParameter.SkillKinds.WpGreatClub, cs);
            //レベルアップスキル
            cs.SkillLevelUp(lvl);
            // Two kinds share threshold 2, so lvl 2 makes two calls and lvl 1 makes none.
            // RS_HitPoint is passed at 2, 4, 6, 10, 12, 14, 18 and 20, which is eight calls at lvl
            // 20. CC_AntiImpediment is passed at 5, 8, 11, 14 and 17.
            if (lvl >= 2) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, cs);
            if (lvl >= 2) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
            if (lvl >= 4) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
            if (lvl >= 5) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 6) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
            if (lvl >= 8) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Vitality, cs);
            if (lvl >= 8) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 10) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
            if (lvl >= 11) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 12) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
            if (lvl >= 14) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 14) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
            if (lvl >= 16) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Vitality, cs);
            if (lvl >= 17) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 18) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
            if (lvl >= 20) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
            //装備
            WeaponParameter wp = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.GreatClub, lvl);
            ArmorParameter ap = null;
            ShieldParameter sp = null;
            cs.WeaponParamMain = wp;
            cs.ArmorParame = ap;
            cs.ShieldParam = sp;
            cs.UpdateConditionAvailable();
            cs.Recovery();
            cs.SetupMagics();
            // The wizard and priest builders place the character at the rear; the fighter builder
            // does not assign BestPos.
            cs.BestPos = FightPositions.Rear;
            //魔法習得
            switch (lvl)
            {
                // Each level bracket sets the complete magic list rather than adding to lower
                // brackets, so lvl 4 holds FireBall and ColdRay but none of the level 1 to 3
                // shots. Levels outside 1 to 20 match no case, and no entry is added for them
                // here. From 10 the list also carries MagicGoggleAll and ResistMagicAll, with
                // ResistNegativeEnergy at levels 10 to 12.
                case 1:
                case 2:
                case 3:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicShot);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireShot);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceShot);
                    break;
                case 4:
                case 5:
                case 6:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireBall);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ColdRay);
                    break;
                case 7:
                case 8:
                case 9:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireBall);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ColdRay);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
                    break;
                case 10:
                case 11:
                case 12:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireBall);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ColdRay);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy);
                    break;
                // From 13 the negative energy resistance switches to its All form, and the 13, 16
                // and 19 brackets add the same seven entries.
                case 13:
                case 14:
                case 15:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireBall);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ColdRay);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll);
                    break;
                case 16:
                case 17:
                case 18:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireBall);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ColdRay);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll);
                    break;
                case 19:
                case 20:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireBall);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ColdRay);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll);
                    break;
            }
            return cs;
        }
        //パラメータ
        public static BaseParameter CreateBpGiantPriest(int lvl)
        {
            // Agility and Dexterity grow by one per level and Spiritual by three; lvl 10 gives
            // Agility 40, Dexterity 40 and Spiritual 100, while Vitality stays at 70.
            BaseParameter bp = new BaseParameter();
            bp.Race = BaseParameter.Races.Giant;
            bp.Strength = 100;
            bp.Agility = 30 + (lvl);
            bp.Dexterity = 30 + (lvl);
            bp.Vitality = 70;
            bp.Intelligence = 50;
            bp.Spiritual = 70 + (lvl * 3);
            bp.Charisma = 30;
            bp.Luck = 40;
            return bp;
        }
        //制御クラス
        public static CharStatus CreateGiantPriest(int lvl)
        {
            // Uses the same setup order as the wizard, including the explicit WpGreatClub skill,
            // with Priest as CurrentClass and PriestLevel set to 1.
            CharStatusGiant cs = new CharStatusGiant();
            BaseParameter bp = CreateBpGiantPriest(lvl);
            cs.SetupCondition();
            cs.SetupAction();
            //クラス作成
            cs.SetupEnemyParam(60, lvl, 50, lvl * 3);
            cs.Skills.Create();
            cs.CurrentClass = Classes.Priest;
            cs.PriestLevel = 1;
            cs.BaseParam = bp;
            cs.SkillInitialSet();
            cs.Skills.SetSkill(SkillParameter.SkillKinds.WpGreatClub, cs);
            //レベルアップスキル
            cs.SkillLevelUp(lvl);
            // The sixteen calls fall at the same levels as the wizard's, but RS_Attack (2, 6, 10,
            // 14 and 18) and RS_Damage (4, 8, 12, 16 and 20) take the places of RS_HitPoint and
            // RS_Vitality, giving five calls each at lvl 20.
            if (lvl >= 2) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, cs);
            if (lvl >= 2) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Attack, cs);
            if (lvl >= 4) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, cs);
            if (lvl >= 5) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 6) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Attack, cs);
            if (lvl >= 8) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, cs);
            if (lvl >= 8) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 10) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Attack, cs);
            if (lvl >= 11) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 12) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, cs);
            if (lvl >= 14) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 14) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Attack, cs);
            if (lvl >= 16) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, cs);
            if (lvl >= 17) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
            if (lvl >= 18) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Attack, cs);
            if (lvl >= 20) cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, cs);
            //装備
            WeaponParameter wp = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.GreatClub, lvl, null);
            ArmorParameter ap = null;
            ShieldParameter sp = null;
            cs.WeaponParamMain = wp;
            cs.ArmorParame = ap;
            cs.ShieldParam = sp;
            cs.UpdateConditionAvailable();
            cs.Recovery();
            cs.SetupMagics();
            cs.BestPos = FightPositions.Rear;
            //魔法習得
            switch (lvl)
            {
                // As in the wizard builder, each bracket replaces rather than extends the list.
                // Levels 1 to 3 hold Cure1 and the two Enhance spells. Levels 4 to 12 carry
                // single-target fire and cold resistance, with the Cure and CureAll kinds changing
                // by bracket. From 13, the resistances switch to their All forms alongside three
                // group spells. Levels outside 1 to 20 get no entry here.
                case 1:
                case 2:
                case 3:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure1);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceAttack);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceDefense);
                    break;
                case 4:
                case 5:
                case 6:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure2);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll1);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
                    break;
                case 7:
                case 8:
                case 9:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll2);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
                    break;
                case 10:
                case 11:
                case 12:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll3);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
                    break;
                case 13:
                case 14:
                case 15:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll3);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceDamageReductionAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceDamageAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFireAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistColdAll);
                    break;
                // This bracket holds the same seven entries as 13 to 15 and 19 to 20; only their
                // insertion order differs.
                case 16:
                case 17:
                case 18:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll3);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceDamageReductionAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceDamageAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFireAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistColdAll);
                    break;
                case 19:
                case 20:
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll3);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceDamageReductionAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceDamageAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFireAll);
                    cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistColdAll);
                    break;
            }
            return cs;
        }

        /// <summary>
        /// rnd.Next(4) yields 0 to 3: values 0, 1 and 2 switch to GreatAxe, GreatHammer and
        /// GreatSword, and 3 matches no case and leaves GreatClub, so each of the four kinds has a
        /// one in four chance. The weapon is created with this character's CharLevel.
        /// </summary>
        public override ItemParameter GetRewardItem(Random rnd)
        {
            WeaponParameter.WeaponKinds wk = WeaponParameter.WeaponKinds.GreatClub;
            int n = rnd.Next(4);
            switch (n)
            {
                case 0: wk = WeaponParameter.WeaponKinds.GreatAxe; break;
                case 1: wk = WeaponParameter.WeaponKinds.GreatHammer; break;
                case 2: wk = WeaponParameter.WeaponKinds.GreatSword; break;
            }
            WeaponParameter wp = WeaponParameter.CreateWeapon(wk, this.CharLevel);
            return wp;
        }
    }
}
