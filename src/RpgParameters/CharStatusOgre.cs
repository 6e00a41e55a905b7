/*
 * Builds ogre enemies of a given level in four variants (fighter, berserker, wizard and priest)
 * and returns one of an ogre's equipped items at random as a reward. Every factory follows the
 * same sequence. It makes a base-parameter block from level-scaled formulas and runs the
 * condition, action, enemy-parameter and skill setup. It then sets the class at level 1, applies
 * SkillLevelUp(lvl) and adds extra skills for each level threshold passed. Finally it equips gear,
 * calls UpdateConditionAvailable and Recovery, and sets up magics. Wizard and priest also pick
 * their set spells by level band.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace RpgParameters
{
	/// <summary>
	/// Adds no state of its own: the constructor only chains to CharStatusHumanoid, and the static
	/// factories below do all ogre-specific configuration on a fresh instance.
	/// </summary>
	public class CharStatusOgre : CharStatusHumanoid {
		public CharStatusOgre () : base ()
		{
		}


		#region 2nd ogre template

/*** Fighter ***/
		public static BaseParameter CreateBpOgreFighter(int lvl)
		{
			// Strength, agility and vitality scale with level and the rest stay fixed. At lvl 10
			// this gives Strength 120, Agility 40 and Vitality 70, with Dexterity, Intelligence,
			// Spiritual and Charisma at 30 and Luck at 50. The berserker factory reuses this same
			// block.
			BaseParameter bp = new BaseParameter ();

			bp.Race = BaseParameter.Races.Ogre;

			bp.Strength		= 100 + lvl * 2;
			bp.Agility		= 30 + lvl;
			bp.Dexterity	= 30;
			bp.Vitality		= 50 + lvl * 2;
			bp.Intelligence	= 30;
			bp.Spiritual	= 30;
			bp.Charisma		= 30;
			bp.Luck			= 50;

			return bp;
		}

		/// <summary>
		/// SkillInitialSet and SkillLevelUp run only after CurrentClass, the class level and
		/// BaseParam are assigned, the same order every factory here keeps.
		/// </summary>
		public static CharStatus CreateOgreFighter(int lvl){

			CharStatusOgre cs = new CharStatusOgre ();
			BaseParameter bp = CreateBpOgreFighter (lvl);
			
			//initial settings
			cs.SetupCondition ();
			cs.SetupAction ();
			// The last argument grows with level: lvl 1 gives 7, lvl 10 gives 25 and lvl 20 gives
			// 45. All four factories pass the same arguments here.
			cs.SetupEnemyParam (50, lvl, 25, lvl * 2 + 5);
			cs.Skills.Create ();	

			//skillsetting
			cs.CurrentClass = CharStatus.Classes.Fighter;
			cs.FighterLevel = 1;
			cs.BaseParam = bp;
			cs.SkillInitialSet ();	
			cs.SkillLevelUp (lvl);
			// Each gate is checked on its own, so every threshold at or below lvl adds a call. A
			// kind listed at several thresholds is passed again each time: at lvl 20, RS_Strength
			// is passed three times (4, 12, 20) and CF_HitPoint twice (11, 15). A lvl of 0 or
			// below passes no gate.
			if(lvl >= 1 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_AttackSwapStr, cs);
			}
			if(lvl >= 3 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr, cs);
			}
			if(lvl >= 4 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
			}
			if(lvl >= 5 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 7 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, cs);
			}
			if(lvl >= 8 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Attack, cs);
			}
			if(lvl >= 9 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Impediment, cs);
			}
			if(lvl >= 11 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_HitPoint, cs);
			}
			if(lvl >= 12 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
			}
			if(lvl >= 13 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, cs);
			}
			if(lvl >= 15 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_HitPoint, cs);
			}
			if(lvl >= 16 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Attack, cs);
			}
			if(lvl >= 17 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Impediment, cs);
			}
			if(lvl >= 19 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 20 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
			}

			//equip item
			WeaponParameter wp = WeaponParameter.CreateWeapon (WeaponParameter.WeaponTypes.Close, lvl);
			ArmorParameter ap = ArmorParameter.CreateArmor (ArmorParameter.ArmorKinds.LeatherArmor, lvl);
			ShieldParameter sp = ShieldParameter.CreateShield (lvl);

			cs.WeaponParamMain = wp;
			cs.ArmorParame = ap;
			// The shield is always built but is equipped only when the main weapon, created by
			// type Close rather than by kind, is not two-handed.
			if (!wp.IsTwoHanded) {
				cs.ShieldParam = sp;
			}


			// The equipped weapon object itself also goes into the baggage, alongside a separately
			// created great bow of the same level.
			cs.BaggageItems.Add (wp);
			WeaponParameter wp2 = WeaponParameter.CreateWeapon (WeaponParameter.WeaponKinds.GreatBow, lvl);
			cs.BaggageItems.Add (wp2);

			// These run once skills and all gear are in place, so they act on the finished
			// character.
			cs.UpdateConditionAvailable ();
			cs.Recovery ();

			//magics
			cs.SetupMagics ();

			return cs;
		}


/*** Berserker ***/
		public static CharStatus CreateOgreBerserker(int lvl, Random rnd){
			
			// Shares the fighter's base stats, class and enemy setup. It differs in three ways. It
			// sets berserk_count and gives CB_Berserk before SkillLevelUp. It takes
			// CF_TwoHandedFighting where the fighter takes anti-impediment, impediment or
			// hit-point skills. Its gear is enchanted and drawn with rnd.
			CharStatusOgre cs = new CharStatusOgre ();
			BaseParameter bp = CreateBpOgreFighter (lvl);
			
			//initial settings
			cs.SetupCondition ();
			cs.SetupAction ();
			cs.SetupEnemyParam (50, lvl, 25, lvl * 2 + 5);
			cs.Skills.Create ();	
			
			//skillsetting
			cs.CurrentClass = CharStatus.Classes.Fighter;
			cs.FighterLevel = 1;
			cs.BaseParam = bp;

			// Set before SkillInitialSet and the CB_Berserk SetSkill call, so both run with the
			// count already at 1.
			cs.berserk_count = 1;
			cs.SkillInitialSet ();	
			cs.Skills.SetSkill (SkillParameter.SkillKinds.CB_Berserk, cs);

			cs.SkillLevelUp (lvl);
			if(lvl >= 1 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_AttackSwapStr, cs);
			}
			if(lvl >= 3 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr, cs);
			}
			if(lvl >= 4 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
			}
			// CF_TwoHandedFighting is passed at 5, 9, 11, 15 and 17, so a berserker of lvl 17 or
			// more gets five calls for it.
			if(lvl >= 5 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, cs);
			}
			if(lvl >= 7 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, cs);
			}
			if(lvl >= 8 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Attack, cs);
			}
			if(lvl >= 9 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, cs);
			}
			if(lvl >= 11 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, cs);
			}
			if(lvl >= 12 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
			}
			if(lvl >= 13 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, cs);
			}
			if(lvl >= 15 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, cs);
			}
			if(lvl >= 16 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Attack, cs);
			}
			if(lvl >= 17 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, cs);
			}
			if(lvl >= 19 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 20 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Strength, cs);
			}
			
			//equip item
			List<WeaponParameter.WeaponAnnexTypes> wat = new List<WeaponParameter.WeaponAnnexTypes> (14);
			// These are the candidate weapon enchantments; the list and rnd are handed to
			// CreateAnnexTwoHandedWeapon together with lvl.
			wat.Add (WeaponParameter.WeaponAnnexTypes.Curse);
			wat.Add (WeaponParameter.WeaponAnnexTypes.Dirty);
			wat.Add (WeaponParameter.WeaponAnnexTypes.EnhanceCriticalRate1);
			wat.Add (WeaponParameter.WeaponAnnexTypes.Exhaust);
			wat.Add (WeaponParameter.WeaponAnnexTypes.Paralyze);
			wat.Add (WeaponParameter.WeaponAnnexTypes.Poison);
			wat.Add (WeaponParameter.WeaponAnnexTypes.Scare);
			wat.Add (WeaponParameter.WeaponAnnexTypes.StatusDamageAgility1);
			wat.Add (WeaponParameter.WeaponAnnexTypes.StatusDamageDexterity1);
			wat.Add (WeaponParameter.WeaponAnnexTypes.StatusDamageLuck1);
			wat.Add (WeaponParameter.WeaponAnnexTypes.StatusDamageSpiritual1);
			wat.Add (WeaponParameter.WeaponAnnexTypes.StatusDamageStrength1);
			wat.Add (WeaponParameter.WeaponAnnexTypes.StatusDamageVitality1);
			wat.Add (WeaponParameter.WeaponAnnexTypes.Stone);
			WeaponParameter wp = WeaponParamCustom.CreateAnnexTwoHandedWeapon (lvl, rnd, wat);

			// The light armour uses the same pattern, with eleven resistance candidates.
			List<ArmorParameter.ArmorAnnexTypes> aat = new List<ArmorParameter.ArmorAnnexTypes> (11);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistBlindness);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistCold3);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistCurse);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistDisease);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistFear);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistFire3);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistMagic3);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistNegativeEnergy);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistPoison);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistStone);
			aat.Add(ArmorParameter.ArmorAnnexTypes.ResistTiredness);
			ArmorParameter ap = ArmorParamCustom.CreateAnnexLightArmor (lvl, rnd, aat);

			// ShieldParam is set to null explicitly, so a reward roll of 2 returns null for a
			// berserker.
			ShieldParameter sp = null;
			
			cs.WeaponParamMain  = wp;
			cs.ShieldParam = sp;
			cs.ArmorParame = ap;
			
			
			cs.BaggageItems.Add (wp);
			WeaponParameter wp2 = WeaponParameter.CreateWeapon (WeaponParameter.WeaponKinds.GreatBow, lvl);
			cs.BaggageItems.Add (wp2);
			
			cs.UpdateConditionAvailable ();
			cs.Recovery ();

			//magics
			cs.SetupMagics ();
			// Unlike the fighter, the berserker ends with CB_Berserk in its set-magic list.
			cs.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.CB_Berserk);
	
			return cs;
		}



/*** Wizard ***/
		public static BaseParameter CreateBpOgreWizard(int lvl)
		{
			// At lvl 10 this gives Vitality 60, Intelligence 90 and Spiritual 70. Strength stays
			// at 50, Agility, Dexterity and Charisma at 30, and Luck at 40.
			BaseParameter bp = new BaseParameter ();
			
			bp.Race = BaseParameter.Races.Ogre;
			
			bp.Strength		= 50;
			bp.Agility		= 30;
			bp.Dexterity	= 30;
			bp.Vitality		= 50 + lvl;
			bp.Intelligence	= 70 + lvl * 2;
			bp.Spiritual	= 50 + lvl * 2;
			bp.Charisma		= 30;
			bp.Luck			= 40;
			
			return bp;
		}
		
		public static CharStatus CreateOgreWizard(int lvl){
			
			// Uses the same build order as the fighter, but with wizard class and level, a staff
			// and no armour or shield, a rear best position and a fixed spell list for each level
			// band.
			CharStatusOgre cs = new CharStatusOgre ();
			BaseParameter bp = CreateBpOgreWizard (lvl);
			
			//initial settings
			cs.SetupCondition ();
			cs.SetupAction ();
			cs.SetupEnemyParam (50, lvl, 25, lvl * 2 + 5);
			cs.Skills.Create ();	
			
			//skillsetting
			cs.CurrentClass = CharStatus.Classes.Wizard;
			cs.WizardLevel = 1;
			cs.BaseParam = bp;
			cs.SkillInitialSet ();	
			cs.SkillLevelUp (lvl);

			// Both lvl >= 8 gates run, so lvl 8 adds RS_Vitality and a second CC_AntiImpediment.
			// Across all gates, CC_AntiImpediment is passed at 5, 8, 11, 14 and 17, and
			// RS_HitPoint at 4, 12 and 20.
			if(lvl >= 2 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, cs);
			}
			if(lvl >= 4 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
			}
			if(lvl >= 5 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 8 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Vitality, cs);
			}
			if(lvl >= 8 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 11 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 12 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
			}
			if(lvl >= 14 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 16 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Vitality, cs);
			}
			if(lvl >= 17 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 20 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
			}
			
			//equip item
			WeaponParameter wp = WeaponParameter.CreateWeapon (WeaponParameter.WeaponKinds.Staff, lvl);
			// Armour and shield are null, so two of GetRewardItem's three outcomes return null for
			// this ogre.
			ArmorParameter ap = null;
			ShieldParameter sp = null;
			
			cs.WeaponParamMain = wp;
			cs.ArmorParame = ap;
			cs.ShieldParam = sp;

		
			cs.UpdateConditionAvailable ();
			cs.Recovery ();
			
			//magics
			cs.SetupMagics ();

			//BestPos is rear
			cs.BestPos = CharStatus.FightPositions.Rear;
			
			// Spells are chosen by bands of three levels, and each band's list replaces the lower
			// band's instead of adding to it: lvl 5 gets FireBall, ColdRay and Sleep but not
			// MagicShot. Bands 13–15, 16–18 and 19–20 give the same five spells. A lvl below 1 or
			// above 20 matches no case and leaves the list as SetupMagics left it.
			switch (lvl) {
			case 1: case 2: case 3:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_MagicShot);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_FireShot);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_IceShot);
				break;
			case 4: case 5: case 6:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_FireBall);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_ColdRay);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_Sleep);
				break;
			case 7: case 8: case 9:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_FireBall);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_ColdRay);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_Sleep);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_FireStorm);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_IceStorm);
				break;
			case 10: case 11: case 12:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_PsychoDominate);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_DustStrom);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_Sleep);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_FireStorm);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_IceStorm);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
				break;
			case 13: case 14: case 15:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Nmgk_Death);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_Brainwash);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_FireStorm);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_IceStorm);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
				break;
			case 16: case 17: case 18:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Nmgk_Death);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_Brainwash);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_FireStorm);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_IceStorm);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
				break;
			case 19: case 20:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Nmgk_Death);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_Brainwash);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_FireStorm);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_IceStorm);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
				break;
			}



			return cs;
		}


/*** Priest ***/
		public static BaseParameter CreateBpOgrePriest(int lvl)
		{
			// At lvl 10 this gives Agility 40, Vitality 70 and Spiritual 90. Strength and
			// Intelligence stay at 50, Dexterity and Charisma at 30, and Luck at 40.
			BaseParameter bp = new BaseParameter ();
			
			bp.Race = BaseParameter.Races.Ogre;
			
			bp.Strength		= 50;
			bp.Agility		= 30 + lvl;
			bp.Dexterity	= 30;
			bp.Vitality		= 50 + lvl * 2;
			bp.Intelligence	= 50;
			bp.Spiritual	= 70 + lvl * 2;
			bp.Charisma		= 30;
			bp.Luck			= 40;
			
			return bp;
		}
		
		/// <summary>
		/// Uses the same skill gates as the wizard. It differs in its priest class and level, its
		/// mace with leather armour and a large shield, and its healing and resistance spell list.
		/// </summary>
		public static CharStatus CreateOgrePriest(int lvl){
			
			CharStatusOgre cs = new CharStatusOgre ();
			BaseParameter bp = CreateBpOgrePriest (lvl);
			
			//initial settings
			cs.SetupCondition ();
			cs.SetupAction ();
			cs.SetupEnemyParam (50, lvl, 25, lvl * 2 + 5);
			cs.Skills.Create ();	
			
			//skillsetting
			cs.CurrentClass = CharStatus.Classes.Priest;
			cs.PriestLevel = 1;
			cs.BaseParam = bp;
			cs.SkillInitialSet ();	
			cs.SkillLevelUp (lvl);

			if(lvl >= 2 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, cs);
			}
			if(lvl >= 4 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
			}
			if(lvl >= 5 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 8 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Vitality, cs);
			}
			if(lvl >= 8 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 11 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 12 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
			}
			if(lvl >= 14 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 16 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Vitality, cs);
			}
			if(lvl >= 17 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, cs);
			}
			if(lvl >= 20 ){
				cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_HitPoint, cs);
			}
			
			//equip item
			WeaponParameter wp = WeaponParameter.CreateWeapon (WeaponParameter.WeaponKinds.Mace, lvl);
			ArmorParameter ap = ArmorParameter.CreateArmor (ArmorParameter.ArmorKinds.LeatherArmor, lvl);
			// The shield is created by kind and always equipped, unlike the fighter's, which
			// depends on the weapon being one-handed.
			ShieldParameter sp = ShieldParameter.CreateShield (ShieldParameter.ShieldKinds.Large, lvl);
			
			cs.WeaponParamMain = wp;
			cs.ArmorParame = ap;
			cs.ShieldParam = sp;
			
			
			cs.UpdateConditionAvailable ();
			cs.Recovery ();
			
			//magics
			cs.SetupMagics ();
			
			//BestPos is rear
			cs.BestPos = CharStatus.FightPositions.Rear;
			
			// Spells again come in bands of three levels. Pmgk_Raise appears from lvl 13 and
			// COMmgk_ResistMagic from lvl 16, and levels outside 1–20 add no spell.
			switch (lvl) {
			case 1: case 2: case 3:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Cure1);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_EnhanceAttack);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_EnhanceDefense);
				break;
			case 4: case 5: case 6:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Cure2);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_CureAll1);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistFire);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistCold);
				break;
			case 7: case 8: case 9:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Cure3);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_CureAll2);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistFire);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistCold);
				break;
			case 10: case 11: case 12:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Cure3);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_CureAll3);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistFire);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistCold);
				break;
			case 13: case 14: case 15:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Raise);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Cure3);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_CureAll3);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistFire);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistCold);
				break;
			case 16: case 17: case 18:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Raise);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Cure3);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_CureAll3);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistFire);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistCold);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistMagic);
				break;
			case 19: case 20:
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Raise);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_Cure3);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.Pmgk_CureAll3);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistFire);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistCold);
				cs.CharMagics.SetMagics.Add (SkillParameter.SkillKinds.COMmgk_ResistMagic);
				break;
			}
			
			return cs;
		}

		#endregion

		/// <summary>
		/// rnd.Next(3) yields 0, 1 or 2 with equal odds, choosing the main weapon, the armour or
		/// the shield, so the default branch is never reached. The object held in that slot is
		/// returned directly. It may be null, as with the wizard's armour and shield.
		/// </summary>
		public override ItemParameter GetRewardItem(Random rnd)
		{
			int x = rnd.Next(3);
			switch (x) {
			case 0:
				return this.WeaponParamMain;
			case 1:
				return this.ArmorParame;
			case 2:
				return this.ShieldParam;
			default:
				return null;
			}
		}


	}
}
