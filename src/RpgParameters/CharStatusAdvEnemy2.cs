/*
 * Builds fully equipped enemy combatants and, for instances of this class, decides their reward
 * drop and their action each turn. Each static factory takes a level, with its switches written
 * for 1 to 20, and, except the last-boss factory, a Random. It fills one fresh enemy object in a
 * fixed sequence: condition and action setup, enemy parameters, skill container, class and base
 * stats, initial and level-gated skills, generated equipment, then condition refresh, recovery and
 * magic setup. The spellcaster factories and the last boss then add a level-banded list of spell
 * commands. The Random goes only to the equipment builders. Only the dwarf-gatekeeper factory
 * creates an instance of this class, so GetRewardItem and Tactics here govern only those enemies.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters {

	/// <summary>
	/// 高レベル用のキャラクターステータスクラス。
	/// </summary>
	public class CharStatusAdvEnemy2 : CharStatusAdvEnemy {
		/// <summary>
		/// ドワーフ門番を生成する。
		/// </summary>
		public static CharStatus CreateDwarfGateKeeper(int lvl, Random rnd) {
			// Only this factory instantiates CharStatusAdvEnemy2; every other factory here builds
			// a plain CharStatusAdvEnemy, so the GetRewardItem and Tactics overrides below apply
			// to gatekeepers alone. The local is typed as the base class, so members declared only
			// on this class are not reachable through it in this method.
			CharStatusAdvEnemy enemy = new CharStatusAdvEnemy2();
			// Base stats come from the dwarf-fighter builder, keyed only on lvl. They are held in
			// a local and attached to the enemy only after the skill container, class and fighter
			// level are set.
			BaseParameter bp = CharStatusAdvEnemy.CreateBpDwarfFighter(lvl);

			enemy.SetupCondition();
			enemy.SetupAction();
			// The first argument to SetupEnemyParam drops from 50 to 0 once lvl passes 18: lvl 18
			// still passes 50, lvl 19 passes 0. The other three arguments (lvl, 30, 20) are the
			// same in every factory in this class.
			int guardrate = 50;
			if (lvl > 18)
				guardrate = 0;
			enemy.SetupEnemyParam(guardrate, lvl, 30, 20);

			// Skills.Create runs before any SetSkill or AddOrLevelupSkill call, since all of those
			// go through the Skills object it prepares.
			enemy.Skills.Create();
			// Class and class level are set before SkillInitialSet and SkillLevelUp. The fighter
			// factories set FighterLevel, the spellcasters WizardLevel and the last boss
			// PriestLevel, each to 1.
			enemy.CurrentClass = Classes.Fighter;
			enemy.FighterLevel = 1;
			enemy.BaseParam = bp;

			enemy.SkillInitialSet();
			// The shield skill is granted right after the initial set and before
			// SkillLevelUp(lvl), so even a level-1 gatekeeper has it.
			enemy.Skills.SetSkill(SkillParameter.SkillKinds.CF_ShieldDamageReduction, enemy);

			// After SkillLevelUp, each threshold below requests one more skill once lvl reaches
			// it. The checks are cumulative rather than exclusive, so a high-level enemy passes
			// through every lower block as well. For example, at lvl 11 CF_Parry and
			// CC_MagicResist are each requested three times (at 3, 7 and 11), while RDwf_Dexterity
			// and RDwf_Vitality are each requested once.
			enemy.SkillLevelUp(lvl);
			// Parry and magic resistance come as a pair every four levels starting at 3 (3, 7, 11,
			// 15, 19), so a level-20 gatekeeper requests each of them five times.
			if (lvl >= 3)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_MagicResist, enemy);
			}
			if (lvl >= 4)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_Dexterity, enemy);
			if (lvl >= 5)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, enemy);
			if (lvl >= 7)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_MagicResist, enemy);
			}
			if (lvl >= 8)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_Vitality, enemy);
			if (lvl >= 9)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_ShieldDamageReduction, enemy);
			if (lvl >= 11)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_MagicResist, enemy);
			}
			if (lvl >= 12)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_Dexterity, enemy);
			// CF_HitPoint at 13 and CF_Strength at 17 are single requests that appear in no other
			// block of this method.
			if (lvl >= 13)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_HitPoint, enemy);
			if (lvl >= 15)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_MagicResist, enemy);
			}
			if (lvl >= 16)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_Vitality, enemy);
			if (lvl >= 17)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, enemy);
			if (lvl >= 19)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_MagicResist, enemy);
			}
			// RDwf_HitPoint is requested only at lvl 20, the highest level any switch in this
			// class names, so every gatekeeper below 20 lacks it.
			if (lvl >= 20)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_HitPoint, enemy);

			#region 装備

			// Fourteen weapon annex kinds are passed, with lvl and rnd, to CreateAnnexWeapon for a
			// battle axe. The list only supplies the kinds, and what is done with them is decided
			// inside that call.
			List<WeaponParameter.WeaponAnnexTypes> awa = new List<WeaponParameter.WeaponAnnexTypes>(14);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Curse);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Dirty);
			awa.Add(WeaponParameter.WeaponAnnexTypes.EnhanceCriticalRate1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Exhaust);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Paralyze);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Poison);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Scare);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageAgility1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageDexterity1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageLuck1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageSpiritual1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageStrength1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageVitality1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Stone);
			WeaponParameter weapon = WeaponParamCustom.CreateAnnexWeapon(
				WeaponParameter.WeaponKinds.BattleAxe, lvl, rnd, awa );

			// The armor list always holds blindness and negative-energy resistance, and it adds
			// cold, fire and magic resistance only while lvl is below 18. So lvl 17 passes five
			// kinds and lvl 18 and up pass two. This cutoff uses "< 18" while the SetupEnemyParam
			// rule uses "> 18", so a level-18 gatekeeper gets the short armor list but still the
			// 50 value.
			List<ArmorParameter.ArmorAnnexTypes> arm_awa = new List<ArmorParameter.ArmorAnnexTypes>(5);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistBlindness);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistNegativeEnergy);

			if (lvl < 18)
			{
				arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistCold3);
				arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistFire3);
				arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistMagic3);
			}

			// CreateAnnexHeavyArmor takes no armor-kind argument, unlike the spellcaster
			// factories, which pass Robe to CreateAnnexArmor.
			ArmorParameter armor = ArmorParamCustom.CreateAnnexHeavyArmor( lvl, rnd, arm_awa );

			// Nine shield resistances are listed although capacity for eleven is reserved.
			// Capacity is only the initial allocation, so nine kinds are passed on.
			List<ShieldParameter.ShieldAnnexTypes> shd_awa = new List<ShieldParameter.ShieldAnnexTypes>(11);
			shd_awa.Add(ShieldParameter.ShieldAnnexTypes.ResistCold3);
			shd_awa.Add(ShieldParameter.ShieldAnnexTypes.ResistCurse);
			shd_awa.Add(ShieldParameter.ShieldAnnexTypes.ResistDisease);
			shd_awa.Add(ShieldParameter.ShieldAnnexTypes.ResistFear);
			shd_awa.Add(ShieldParameter.ShieldAnnexTypes.ResistFire3);
			shd_awa.Add(ShieldParameter.ShieldAnnexTypes.ResistMagic3);
			shd_awa.Add(ShieldParameter.ShieldAnnexTypes.ResistPoison);
			shd_awa.Add(ShieldParameter.ShieldAnnexTypes.ResistStone);
			shd_awa.Add(ShieldParameter.ShieldAnnexTypes.ResistTiredness);
			// A large shield is requested, in contrast to the small one the elf assassin carries.
			ShieldParameter shield = ShieldParamCustom.CreateAnnexShield( ShieldParameter.ShieldKinds.Large, lvl, rnd, shd_awa );

			// All three items are both carried in BaggageItems and equipped, so the same objects
			// fill both roles. GetRewardItem later reads the equipped slots, which at creation
			// refer to these objects.
			enemy.BaggageItems.Add( weapon );
			enemy.BaggageItems.Add( armor );
			enemy.BaggageItems.Add( shield );

			enemy.WeaponParamMain = weapon;
			enemy.ArmorParame = armor;
			enemy.ShieldParam = shield;

			#endregion

			// UpdateConditionAvailable and Recovery run only after class, skills and equipment are
			// in place. Every factory here keeps them in this position, followed by SetupMagics.
			enemy.UpdateConditionAvailable();
			enemy.Recovery();

			enemy.SetupMagics();

			return enemy;
		}

		/// <summary>
		/// エルフ暗殺者の初期BPを作る。
		/// </summary>
		public static BaseParameter CreateBpElfAssasin(int lvl)
		{
			// Starts from the elf defaults of BaseParameter.CreateElf and adds level-scaled
			// bonuses. For lvl 10, Strength rises by 20 + 10*2 = 40, Agility by 30 + 10*3 = 60,
			// and Dexterity by a flat 10 at any level.
			BaseParameter bp = BaseParameter.CreateElf();
			bp.Strength += 20 + lvl * 2;
			bp.Agility += 30 + lvl * 3;
			bp.Dexterity += 10;
			return bp;
		}
		/// <summary>
		/// エルフ暗殺者を生成する。
		/// </summary>
		public static CharStatus CreateElfAssasin(int lvl, Random rnd)
		{
			// This creates a plain CharStatusAdvEnemy rather than this class, so the reward and
			// tactics overrides in this file do not apply to the assassin.
			CharStatusAdvEnemy enemy = new CharStatusAdvEnemy();
			BaseParameter bp = CreateBpElfAssasin(lvl);

			enemy.SetupCondition();
			enemy.SetupAction();
			int guardrate = 50;
			if (lvl > 18)
				guardrate = 0;
			enemy.SetupEnemyParam(guardrate, lvl, 30, 20);

			enemy.Skills.Create();
			// CurrentClass is Fighter, with FighterLevel 1, even though the base stats come from
			// the elf-assassin builder rather than a fighter builder.
			enemy.CurrentClass = Classes.Fighter;
			enemy.FighterLevel = 1;
			enemy.BaseParam = bp;

			enemy.SkillInitialSet();
			// Three skills are granted before SkillLevelUp, so CF_Evasion, CF_CombinationAttack
			// and CC_MagicResist are present even at lvl 1 or 2, where no threshold below is
			// reached.
			enemy.Skills.SetSkill(SkillParameter.SkillKinds.CF_Evasion, enemy);
			enemy.Skills.SetSkill(SkillParameter.SkillKinds.CF_CombinationAttack, enemy);
			enemy.Skills.SetSkill(SkillParameter.SkillKinds.CC_MagicResist, enemy);

			// The thresholds repeat in cycles. Two-weapon fighting and forestalling come at 3, 5,
			// 9, 13 and 17; evasion at 3, 7, 11, 15 and 19; hide and sense at every block from 3
			// to 19. For example, at lvl 9 CT_Hide is requested four times (3, 5, 7, 9) and
			// CF_CriticalRate twice (3, 7).
			enemy.SkillLevelUp(lvl);
			if (lvl >= 3)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_CombinationAttack, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_CriticalProbability, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_CriticalRate, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Hide, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, enemy);
			}
			// Racial requests come every four levels: RElf_Agility at 4 and 8, then RS_Luck at 12,
			// 16 and 20.
			if (lvl >= 4)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Agility, enemy);
			if (lvl >= 5)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Hide, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, enemy);
			}
			if (lvl >= 7)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_CriticalRate, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Hide, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, enemy);
			}
			if (lvl >= 8)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Agility, enemy);
			if (lvl >= 9)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Hide, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, enemy);
			}
			if (lvl >= 11)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Hide, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, enemy);
			}
			if (lvl >= 12)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Luck, enemy);
			if (lvl >= 13)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Hide, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, enemy);
			}
			if (lvl >= 15)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_CriticalRate, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Hide, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, enemy);
			}
			if (lvl >= 16)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Luck, enemy);
			if (lvl >= 17)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoWeaponFighting, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Hide, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, enemy);
			}
			if (lvl >= 19)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Hide, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, enemy);
			}
			if (lvl >= 20)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Luck, enemy);


			#region 装備

			// Both rapiers get their own list with the same six kinds. They are separate List
			// objects, so whatever CreateAnnexWeapon does with one list cannot touch the other
			// call's input.
			List<WeaponParameter.WeaponAnnexTypes> waw = new List<WeaponParameter.WeaponAnnexTypes>(6);
			waw.Add(WeaponParameter.WeaponAnnexTypes.Curse);
			waw.Add(WeaponParameter.WeaponAnnexTypes.EnhanceCriticalRate1);
			waw.Add(WeaponParameter.WeaponAnnexTypes.Scare);
			waw.Add(WeaponParameter.WeaponAnnexTypes.EnhanceCriticalProb1);
			waw.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageLuck1);
			waw.Add(WeaponParameter.WeaponAnnexTypes.Stone);
			// The main and left-hand weapons are built by two separate calls that share the same
			// rnd instance.
			WeaponParameter weapon = WeaponParamCustom.CreateAnnexWeapon(
				WeaponParameter.WeaponKinds.Rapier, lvl, rnd, waw );


			List<WeaponParameter.WeaponAnnexTypes> waw_left = new List<WeaponParameter.WeaponAnnexTypes>(6);
			waw_left.Add(WeaponParameter.WeaponAnnexTypes.Curse);
			waw_left.Add(WeaponParameter.WeaponAnnexTypes.EnhanceCriticalRate1);
			waw_left.Add(WeaponParameter.WeaponAnnexTypes.Scare);
			waw_left.Add(WeaponParameter.WeaponAnnexTypes.EnhanceCriticalProb1);
			waw_left.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageLuck1);
			waw_left.Add(WeaponParameter.WeaponAnnexTypes.Stone);
			WeaponParameter weapon_left = WeaponParamCustom.CreateAnnexWeapon(
				WeaponParameter.WeaponKinds.Rapier, lvl, rnd, waw_left );


			// The light-armor list has four fixed resistances at every level, unlike the
			// gatekeeper and minotaur lists, which shrink from lvl 18.
			List<ArmorParameter.ArmorAnnexTypes> aaw = new List<ArmorParameter.ArmorAnnexTypes>(4);
			aaw.Add(ArmorParameter.ArmorAnnexTypes.ResistCold3);
			aaw.Add(ArmorParameter.ArmorAnnexTypes.ResistFire3);
			aaw.Add(ArmorParameter.ArmorAnnexTypes.ResistMagic3);
			aaw.Add(ArmorParameter.ArmorAnnexTypes.ResistNegativeEnergy);
			ArmorParameter armor = ArmorParamCustom.CreateAnnexLightArmor( lvl, rnd, aaw );


			// All eleven shield kinds fill the reserved capacity exactly, two more than the
			// gatekeeper's shield list, adding blindness and negative-energy resistance.
			List<ShieldParameter.ShieldAnnexTypes> saw = new List<ShieldParameter.ShieldAnnexTypes>(11);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistBlindness);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistCold3);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistCurse);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistDisease);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistFear);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistFire3);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistMagic3);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistNegativeEnergy);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistPoison);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistStone);
			saw.Add(ShieldParameter.ShieldAnnexTypes.ResistTiredness);
			ShieldParameter shield = ShieldParamCustom.CreateAnnexShield( ShieldParameter.ShieldKinds.Small, lvl, rnd, saw );

			// All four items are carried even though at most three are equipped below, because the
			// left rapier and the shield compete for the same hand.
			enemy.BaggageItems.Add( weapon );
			enemy.BaggageItems.Add( weapon_left );
			enemy.BaggageItems.Add( armor );
			enemy.BaggageItems.Add( shield );

			enemy.WeaponParamMain = weapon;
			enemy.ArmorParame = armor;
			// IsEquipableLeftWeapon decides between the second rapier and the shield. When it
			// returns true, WeaponParamLeft is set and ShieldParam is not assigned here. Otherwise
			// the shield is worn and the spare rapier stays only in BaggageItems.
			if (enemy.IsEquipableLeftWeapon( weapon_left ))
				enemy.WeaponParamLeft = weapon_left;
			else
				enemy.ShieldParam = shield;

			#endregion

			enemy.UpdateConditionAvailable();
			enemy.Recovery();

			enemy.SetupMagics();

			// The assassin is placed at the front. The gatekeeper and minotaur factories set no
			// BestPos, while the three elf spellcasters and the last boss set Rear.
			enemy.BestPos = FightPositions.Front;

			return enemy;
		}

		/// <summary>
		/// ミノタウロス狂戦士を生成する。
		/// </summary>
		public static CharStatus CreateMinoBerserk(int lvl, Random rnd) {
			CharStatusAdvEnemy enemy = new CharStatusAdvEnemy();
			// The minotaur's stats come from the minotaur-fighter builder, keyed only on lvl, in
			// the same way the gatekeeper uses the dwarf one.
			BaseParameter bp = CharStatusAdvEnemy.CreateBpMinoFighter(lvl);

			enemy.SetupCondition();
			enemy.SetupAction();
			int guardrate = 50;
			if (lvl > 18)
				guardrate = 0;
			enemy.SetupEnemyParam(guardrate, lvl, 30, 20);

			enemy.Skills.Create();
			enemy.CurrentClass = Classes.Fighter;
			enemy.FighterLevel = 1;
			enemy.BaseParam = bp;

			enemy.SkillInitialSet();
			// Two skills are granted before SkillLevelUp, so even a level-1 minotaur has
			// CF_AttackSwapStr and CB_Berserk.
			enemy.Skills.SetSkill(SkillParameter.SkillKinds.CF_AttackSwapStr, enemy);
			enemy.Skills.SetSkill(SkillParameter.SkillKinds.CB_Berserk, enemy);

			enemy.SkillLevelUp(lvl);
			// RS_Damage and RS_DamageReduction come every four levels from 4 (4, 8, 12, 16, 20),
			// paired with RMino_Strength, except at 8 where RMino_DamageReduction is the pair.
			// Two-handed fighting comes at 5, 9, 13, 17 and 19, and CF_Strength at 7, 11 and 15.
			// For example, at lvl 13 CF_TwoHandedFighting and RS_Damage are each requested three
			// times.
			if (lvl >= 3)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr, enemy);
			if (lvl >= 4)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RMino_Strength, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, enemy);
			}
			if (lvl >= 5)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, enemy);
			if (lvl >= 7)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, enemy);
			if (lvl >= 8)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RMino_DamageReduction, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, enemy);
			}
			if (lvl >= 9)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, enemy);
			if (lvl >= 11)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, enemy);
			if (lvl >= 12)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RMino_Strength, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, enemy);
			}
			if (lvl >= 13)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, enemy);
			if (lvl >= 15)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, enemy);
			if (lvl >= 16)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RMino_Strength, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, enemy);
			}
			if (lvl >= 17)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, enemy);
			if (lvl >= 19)
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, enemy);
			if (lvl >= 20)
			{
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RMino_Strength, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, enemy);
				enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_DamageReduction, enemy);
			}


			#region 装備

			// The minotaur's weapon list repeats the gatekeeper's fourteen kinds, but
			// CreateAnnexTwoHandedWeapon takes no weapon kind.
			List<WeaponParameter.WeaponAnnexTypes> awa = new List<WeaponParameter.WeaponAnnexTypes>(14);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Curse);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Dirty);
			awa.Add(WeaponParameter.WeaponAnnexTypes.EnhanceCriticalRate1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Exhaust);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Paralyze);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Poison);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Scare);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageAgility1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageDexterity1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageLuck1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageSpiritual1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageStrength1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.StatusDamageVitality1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.Stone);
			WeaponParameter weapon = WeaponParamCustom.CreateAnnexTwoHandedWeapon( lvl, rnd, awa );

			List<ArmorParameter.ArmorAnnexTypes> arm_awa = new List<ArmorParameter.ArmorAnnexTypes>(5);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistBlindness);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistNegativeEnergy);

			if (lvl < 18)
			{
				arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistCold3);
				arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistFire3);
				arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistMagic3);
			}

			// The armor list follows the gatekeeper's level-18 rule, but the armor is built as
			// light rather than heavy armor.
			ArmorParameter armor = ArmorParamCustom.CreateAnnexLightArmor( lvl, rnd, arm_awa );

			enemy.BaggageItems.Add( weapon );
			enemy.BaggageItems.Add( armor );

			enemy.WeaponParamMain = weapon;
			enemy.ArmorParame = armor;
			// ShieldParam is cleared explicitly, and no shield is created or carried, matching the
			// two-handed weapon.
			enemy.ShieldParam = null;

			#endregion

			enemy.UpdateConditionAvailable();
			enemy.Recovery();

			enemy.SetupMagics();

			return enemy;
		}

		/// <summary>
		/// エルフの魔術師を生成する。
		/// </summary>
		public static CharStatus CreateElfSorcerer(int lvl, Random rnd)
		{
			CharStatusAdvEnemy enemy = new CharStatusAdvEnemy();
			// All three elf spellcasters take their base stats from CreateBpElfWizard and share
			// the robe armor list. They differ in skills, staff annex and spell commands.
			BaseParameter bp = CreateBpElfWizard(lvl);

			enemy.SetupCondition();
			enemy.SetupAction();
			int guardrate = 50;
			if (lvl > 18)
				guardrate = 0;
			enemy.SetupEnemyParam(guardrate, lvl, 30, 20);

			enemy.Skills.Create();
			enemy.CurrentClass = Classes.Wizard;
			enemy.WizardLevel = 1;
			enemy.BaseParam = bp;

			enemy.SkillInitialSet();
			// Unlike the fighters, no skill is granted between SkillInitialSet and SkillLevelUp.
			// All extra skills come from the level walk below.
			enemy.SkillLevelUp(lvl);

			// This walks every level from 2 up to lvl and runs two independent switches at each
			// step: the first for racial skills and CC_Forestalling, the second for wizard skills.
			// Each milestone up to lvl is passed exactly once, and at lvl 1 the loop body never
			// runs. Level 8 matches in both switches, so it grants RElf_Intelligence as well as
			// FireBall and EnhanceMagicFire.
			for (int i = 2; i <= lvl; i++)
			{
				switch (i)
				{
					case 4:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_HitPoint, enemy);
						break;
					case 8:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Intelligence, enemy);
						break;
					case 12:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_HitPoint, enemy);
						break;
					case 16:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Intelligence, enemy);
						break;
					case 20:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, enemy);
						break;
				}

				// For example, at lvl 14 Wmgk_FireShot is requested at 2 and 5, Wmgk_FireBall at 8
				// and 14, CW_EnhanceMagicFire at 8 and 11, CW_Intelligence at 11 and 14, and
				// Wmgk_FireStorm once at 14.
				switch (i)
				{
					case 2:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_FireShot, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_HitPoint, enemy);
						break;
					case 5:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_FireShot, enemy);
						break;
					case 8:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_FireBall, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicFire, enemy);
						break;
					case 11:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicFire, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, enemy);
						break;
					case 14:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_FireBall, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_FireStorm, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_HitPoint, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, enemy);
						break;
					case 17:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicFire, enemy);
						break;
					case 20:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_FireStorm, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicFire, enemy);
						break;
				}
			}


			#region 装備

			// The staff carries a single annex kind, fire-magic enhancement, in line with the fire
			// skills above.
			List<WeaponParameter.WeaponAnnexTypes> awa = new List<WeaponParameter.WeaponAnnexTypes>(1);
			awa.Add( WeaponParameter.WeaponAnnexTypes.EnhanceMagicFire1 );
			WeaponParameter weapon = WeaponParamCustom.CreateAnnexWeapon(
				WeaponParameter.WeaponKinds.Staff, lvl, rnd, awa );

			// Six resistances are used at every level and, for the robe, are identical across the
			// sorcerer, sorceress and necromancer.
			List<ArmorParameter.ArmorAnnexTypes> arm_awa = new List<ArmorParameter.ArmorAnnexTypes>(6);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistStone);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistCurse);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistMagic3);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistDisease);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistFear);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistNegativeEnergy);
			ArmorParameter armor = ArmorParamCustom.CreateAnnexArmor(
				ArmorParameter.ArmorKinds.Robe, lvl, rnd, arm_awa );

			enemy.BaggageItems.Add( weapon );
			enemy.BaggageItems.Add( armor );

			enemy.WeaponParamMain = weapon;
			enemy.ArmorParame = armor;
			// ShieldParam is cleared and no shield is carried, so the staff is the only held item.
			enemy.ShieldParam = null;

			#endregion

			enemy.UpdateConditionAvailable();
			enemy.Recovery();

			enemy.SetupMagics();
			enemy.BestPos = FightPositions.Rear;

			#region 呪文コマンド

			// Spell commands are chosen by lvl in bands of three, with 19 and 20 forming the last
			// band. Any lvl outside 1 to 20 matches no case and adds nothing. The 13–15, 16–18 and
			// 19–20 bands add the same eight spells, and only the 1–3 band includes Wmgk_MagicShot
			// and Wmgk_IceShot.
			switch (lvl)
			{
				case 1:
				case 2:
				case 3:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicShot );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireShot );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_IceShot );
					break;
				case 4:
				case 5:
				case 6:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireBall );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireShot );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_Sleep );
					break;
				case 7:
				case 8:
				case 9:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireBall );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_Sleep );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireStorm );
					break;
				case 10:
				case 11:
				case 12:
					// From lvl 10, MagicGoggleAll, ReflectionOfPhysicalDamage and two resistance
					// spells join the attack spells. From 13, fire and cold resistance are added
					// too, for eight entries in all.
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireBall );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireStorm );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					break;
				case 13:
				case 14:
				case 15:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireBall );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireStorm );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFireAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistColdAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					break;
				case 16:
				case 17:
				case 18:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireBall );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireStorm );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFireAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistColdAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					break;
				case 19:
				case 20:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireBall );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireStorm );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFireAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistColdAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					break;
			}

			#endregion

			return enemy;
		}

		/// <summary>
		/// エルフの魔女を生成する。
		/// </summary>
		public static CharStatus CreateElfSorceress(int lvl, Random rnd)
		{
			CharStatusAdvEnemy enemy = new CharStatusAdvEnemy();
			BaseParameter bp = CreateBpElfWizard(lvl);

			enemy.SetupCondition();
			enemy.SetupAction();
			int guardrate = 50;
			if (lvl > 18)
				guardrate = 0;
			enemy.SetupEnemyParam(guardrate, lvl, 30, 20);

			enemy.Skills.Create();
			enemy.CurrentClass = Classes.Wizard;
			enemy.WizardLevel = 1;
			enemy.BaseParam = bp;

			enemy.SkillInitialSet();
			enemy.SkillLevelUp(lvl);

			// This is the same level walk as the sorcerer's, with cold skills in place of fire.
			// IceShot comes at 2 and 5, ColdRay at 8 and 14, IceStorm at 14 and 20, and
			// CW_EnhanceMagicCold at 8, 11, 17 and 20.
			for (int i = 2; i <= lvl; i++)
			{
				switch (i)
				{
					case 4:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_HitPoint, enemy);
						break;
					case 8:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Intelligence, enemy);
						break;
					case 12:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_HitPoint, enemy);
						break;
					case 16:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Intelligence, enemy);
						break;
					case 20:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, enemy);
						break;
				}

				switch (i)
				{
					case 2:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_IceShot, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_HitPoint, enemy);
						break;
					case 5:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_IceShot, enemy);
						break;
					case 8:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_ColdRay, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicCold, enemy);
						break;
					case 11:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicCold, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, enemy);
						break;
					case 14:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_ColdRay, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_IceStorm, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_HitPoint, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, enemy);
						break;
					case 17:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicCold, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, enemy);
						break;
					case 20:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Wmgk_IceStorm, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicCold, enemy);
						break;
				}
			}


			#region 装備

			// The staff's single annex kind is cold-magic enhancement, matching the cold skills
			// above.
			List<WeaponParameter.WeaponAnnexTypes> awa = new List<WeaponParameter.WeaponAnnexTypes>(1);
			awa.Add( WeaponParameter.WeaponAnnexTypes.EnhanceMagicCold1 );
			WeaponParameter weapon = WeaponParamCustom.CreateAnnexWeapon(
				WeaponParameter.WeaponKinds.Staff, lvl, rnd, awa );

			List<ArmorParameter.ArmorAnnexTypes> arm_awa = new List<ArmorParameter.ArmorAnnexTypes>(6);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistStone);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistCurse);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistMagic3);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistDisease);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistFear);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistNegativeEnergy);
			ArmorParameter armor = ArmorParamCustom.CreateAnnexArmor(
				ArmorParameter.ArmorKinds.Robe, lvl, rnd, arm_awa );

			enemy.BaggageItems.Add( weapon );
			enemy.BaggageItems.Add( armor );

			enemy.WeaponParamMain = weapon;
			enemy.ArmorParame = armor;
			enemy.ShieldParam = null;

			#endregion

			enemy.UpdateConditionAvailable();
			enemy.Recovery();

			enemy.SetupMagics();
			enemy.BestPos = FightPositions.Rear;

			#region 呪文コマンド

			// The banding is the same as the sorcerer's. The 1–3 band is identical to his,
			// FireShot included, and from 4 on ColdRay and IceStorm take the places of FireBall
			// and FireStorm.
			switch (lvl)
			{
				case 1:
				case 2:
				case 3:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicShot );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_FireShot );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_IceShot );
					break;
				case 4:
				case 5:
				case 6:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ColdRay );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_IceShot );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_Sleep );
					break;
				case 7:
				case 8:
				case 9:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ColdRay );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_Sleep );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_IceStorm );
					break;
				case 10:
				case 11:
				case 12:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ColdRay );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_IceStorm );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					break;
				case 13:
				case 14:
				case 15:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ColdRay );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_IceStorm );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFireAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistColdAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					break;
				case 16:
				case 17:
				case 18:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ColdRay );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_IceStorm );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFireAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistColdAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					break;
				case 19:
				case 20:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ColdRay );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_IceStorm );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFireAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistColdAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					break;
			}

			#endregion

			return enemy;
		}


		/// <summary>
		/// エルフのネクロマンサーを生成する。
		/// </summary>
		public static CharStatus CreateElfNecro(int lvl, Random rnd)
		{
			CharStatusAdvEnemy enemy = new CharStatusAdvEnemy();
			BaseParameter bp = CreateBpElfWizard(lvl);

			enemy.SetupCondition();
			enemy.SetupAction();
			int guardrate = 50;
			if (lvl > 18)
				guardrate = 0;
			enemy.SetupEnemyParam(guardrate, lvl, 30, 20);

			enemy.Skills.Create();
			enemy.CurrentClass = Classes.Wizard;
			enemy.WizardLevel = 1;
			enemy.BaseParam = bp;

			enemy.SkillInitialSet();
			enemy.SkillLevelUp(lvl);

			// Necromancy skills grow at 2, 5, 8, 11, 14, 17 and 20. Nmgk_NecroTouch is requested
			// at each of those steps except 20, so a level-17 necromancer has six requests for it.
			// Death and DeadToUndead start at 14, and DeathAll and MutateLich at 17.
			for (int i = 2; i <= lvl; i++)
			{
				switch (i)
				{
					case 4:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_HitPoint, enemy);
						break;
					case 8:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Intelligence, enemy);
						break;
					case 12:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_HitPoint, enemy);
						break;
					case 16:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Intelligence, enemy);
						break;
					case 20:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, enemy);
						break;
				}

				switch (i)
				{
					case 2:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_HitPoint, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_NecroTouch, enemy);
						break;
					case 5:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_NecroTouch, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Fear, enemy);
						break;
					case 8:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_NecroTouch, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Fear, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Paralyze, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Curse, enemy);
						break;
					case 11:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_NecroTouch, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Paralyze, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Curse, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_CurseAll, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_ParalyzeAll, enemy);
						break;
					case 14:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_HitPoint, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_NecroTouch, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_CurseAll, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_ParalyzeAll, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Death, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_DeadToUndead, enemy);
						break;
					case 17:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_NecroTouch, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_Death, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_DeathAll, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_MutateLich, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_DeadToUndead, enemy);
						break;
					case 20:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_DeathAll, enemy);
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.Nmgk_MutateLich, enemy);
						break;
				}
			}


			#region 装備

			// The necromancer's staff gets the same fire-magic annex kind as the sorcerer's.
			List<WeaponParameter.WeaponAnnexTypes> awa = new List<WeaponParameter.WeaponAnnexTypes>(1);
			awa.Add(WeaponParameter.WeaponAnnexTypes.EnhanceMagicFire1);
			WeaponParameter weapon = WeaponParamCustom.CreateAnnexWeapon(
				WeaponParameter.WeaponKinds.Staff, lvl, rnd, awa );

			List<ArmorParameter.ArmorAnnexTypes> arm_awa = new List<ArmorParameter.ArmorAnnexTypes>(6);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistStone);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistCurse);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistMagic3);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistDisease);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistFear);
			arm_awa.Add(ArmorParameter.ArmorAnnexTypes.ResistNegativeEnergy);
			ArmorParameter armor = ArmorParamCustom.CreateAnnexArmor(
				ArmorParameter.ArmorKinds.Robe, lvl, rnd, arm_awa );

			enemy.BaggageItems.Add( weapon );
			enemy.BaggageItems.Add( armor );

			enemy.WeaponParamMain = weapon;
			enemy.ArmorParame = armor;
			enemy.ShieldParam = null;

			#endregion

			enemy.UpdateConditionAvailable();
			enemy.Recovery();

			enemy.SetupMagics();
			enemy.BestPos = FightPositions.Rear;

			#region 呪文コマンド

			// The bands are the same as for the other spellcasters. The 1–3 band has only two
			// entries, 13–15 has seven, and from 16 on Nmgk_DeathAll is added first, ahead of
			// NecroTouch, for eight entries.
			switch (lvl)
			{
				case 1:
				case 2:
				case 3:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicShot );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_NecroTouch );
					break;
				case 4:
				case 5:
				case 6:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_NecroTouch );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Fear );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_Sleep );
					break;
				case 7:
				case 8:
				case 9:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_NecroTouch );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Fear );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Paralyze );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Curse );
					break;
				case 10:
				case 11:
				case 12:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_NecroTouch );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Fear );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_ParalyzeAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_CurseAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					break;
				case 13:
				case 14:
				case 15:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_NecroTouch );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Fear );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_ParalyzeAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_CurseAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Death );
					break;
				case 16:
				case 17:
				case 18:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_DeathAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_NecroTouch );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Fear );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_ParalyzeAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_CurseAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Death );
					break;
				case 19:
				case 20:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_DeathAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_NecroTouch );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Fear );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_ParalyzeAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_CurseAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Wmgk_MagicGoggleAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Nmgk_Death );
					break;
			}

			#endregion

			return enemy;
		}

		/// <summary>
		/// ラストバトルのキャラクター。
		/// </summary>
		public static CharStatus CreateLastBoss(int lvl)
		{
			// There is no Random parameter. The equipment below is built without one, so two
			// bosses of the same lvl get the same items.
			CharStatusAdvEnemy enemy = new CharStatusAdvEnemy();
			// Base stats come from CreateBpHumanPriest, and the class below is Priest with
			// PriestLevel 1.
			BaseParameter bp = CreateBpHumanPriest(lvl);

			enemy.SetupCondition();
			enemy.SetupAction();
			// The first argument is fixed at 0 here instead of following the 50-then-0 level rule
			// of the other factories.
			enemy.SetupEnemyParam(0, lvl, 30, 20);

			enemy.Skills.Create();
			enemy.CurrentClass = Classes.Priest;
			enemy.PriestLevel = 1;
			enemy.BaseParam = bp;

			enemy.SkillInitialSet();
			enemy.SkillLevelUp(lvl);

			// Each even level from 2 to 20 grants one item from the first switch: WpMace at 2, 8,
			// 12, 16 and 20, and a different human stat at 4, 6, 10, 14 and 18. The second switch
			// adds priest skills at 2, 5, 8, 11, 14 and 17. For example, at lvl 8: WpMace twice;
			// RHum_HitPoint, RHum_Strength, CP_HitPoint, CP_Spiritual and CC_AntiImpediment once
			// each.
			for (int i = 2; i <= lvl; i++)
			{
				switch (i)
				{
					case 2:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, enemy);
						break;
					case 4:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_HitPoint, enemy);
						break;
					case 6:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Strength, enemy);
						break;
					case 8:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, enemy);
						break;
					case 10:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Agility, enemy);
						break;
					case 12:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, enemy);
						break;
					case 14:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Dexterity, enemy);
						break;
					case 16:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, enemy);
						break;
					case 18:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Vitality, enemy);
						break;
					case 20:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, enemy);
						break;
				}

				switch (i)
				{
					case 2:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CP_HitPoint, enemy);
						break;
					case 5:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CP_Spiritual, enemy);
						break;
					case 8:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, enemy);
						break;
					case 11:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CP_HitPoint, enemy);
						break;
					case 14:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CP_Spiritual, enemy);
						break;
					case 17:
						enemy.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, enemy);
						break;
				}
			}


			#region 装備

			// The defaults are leather armor and a small shield, and lvl 1 and 2 keep them. Lvl
			// 3–4 upgrade only the shield, 5–6 give chain mail and 7–8 scale armor. Default
			// catches every other value, so lvl 9 and up, and also 0 or negative levels, get plate
			// armor and a large shield.
			ArmorParameter.ArmorKinds armor_kind = ArmorParameter.ArmorKinds.LeatherArmor;
			ShieldParameter.ShieldKinds shield_kind = ShieldParameter.ShieldKinds.Small;
			switch (lvl)
			{
				case 3:
				case 4:
					shield_kind = ShieldParameter.ShieldKinds.Large;
					break;
				case 5:
				case 6:
					armor_kind = ArmorParameter.ArmorKinds.ChainMail;
					shield_kind = ShieldParameter.ShieldKinds.Large;
					break;
				case 7:
				case 8:
					armor_kind = ArmorParameter.ArmorKinds.ScaleArmor;
					shield_kind = ShieldParameter.ShieldKinds.Large;
					break;
				case 1:
				case 2:
					break;
				default:
					armor_kind = ArmorParameter.ArmorKinds.PlateArmor;
					shield_kind = ShieldParameter.ShieldKinds.Large;
					break;
			}
			// The plain CreateWeapon, CreateArmor and CreateShield builders are called with null
			// as the third argument instead of the annex builders, so no annex kinds and no Random
			// are involved.
			WeaponParameter weapon = WeaponParameter.CreateWeapon( WeaponParameter.WeaponKinds.Mace, lvl, null );
			ArmorParameter armor = ArmorParameter.CreateArmor( armor_kind, lvl, null );
			ShieldParameter shield = ShieldParameter.CreateShield( shield_kind, lvl, null );

			enemy.BaggageItems.Add( weapon );
			enemy.BaggageItems.Add( armor );
			enemy.BaggageItems.Add( shield );

			enemy.WeaponParamMain = weapon;
			enemy.ArmorParame = armor;
			enemy.ShieldParam = shield;

			#endregion

			enemy.UpdateConditionAvailable();
			enemy.Recovery();

			enemy.SetupMagics();
			// The boss stands at the rear like the spellcasters, even though it carries a mace and
			// shield.
			enemy.BestPos = FightPositions.Rear;

			#region 呪文コマンド

			// The bands match the elf factories. Cure2 and CureAll1 appear only at 4–6.
			// Single-target fire and cold resistance are used from 4 to 12, and from 13 the list
			// switches to the All forms plus magic and negative-energy resistance, the same seven
			// entries up to 20.
			switch (lvl)
			{
				case 1:
				case 2:
				case 3:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_Cure1 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_EnhanceAttack );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_EnhanceDefense );
					break;
				case 4:
				case 5:
				case 6:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_Cure2 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_CureAll1 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFire );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistCold );
					break;
				case 7:
				case 8:
				case 9:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_Cure3 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_CureAll2 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFire );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistCold );
					break;
				case 10:
				case 11:
				case 12:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_Cure3 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_CureAll3 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFire );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistCold );
					break;
				case 13:
				case 14:
				case 15:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_Cure3 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_CureAll3 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFireAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistColdAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll );
					break;
				case 16:
				case 17:
				case 18:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_Cure3 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_CureAll3 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFireAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistColdAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll );
					break;
				case 19:
				case 20:
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_Cure3 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_CureAll3 );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistFireAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistColdAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistMagicAll );
					enemy.CharMagics.SetMagics.Add( SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll );
					break;
			}

			#endregion

			return enemy;
		}


		/// <summary>
		/// 戦闘後の報酬アイテムを取得する。
		/// </summary>
		public override ItemParameter GetRewardItem(Random rnd)
		{
			// rnd.Next(3) yields 0, 1 or 2 with equal chance, so each equipped slot is returned
			// one time in three and default is never reached. The result is whatever the slot
			// holds at that moment, which is null if that slot is empty.
			switch (rnd.Next( 3 ))
			{
				case 0: return WeaponParamMain;
				case 1: return ArmorParame;
				case 2: return ShieldParam;
				default: return null;
			}
		}


		/// <summary>
		/// 戦闘する時の行動決定戦術。
		/// </summary>
		public override void Tactics(CharGroup belong_grp, CharGroup other_grp, Random rnd)
		{
			// Moving forward takes priority over everything else. When TacticsIsMoveFront says so,
			// the action is set and the turn ends without weapon changes, spells or attacks.
			if (TacticsIsMoveFront(belong_grp, true))
			{
				FightActions.SetActionMoveForward();
				return;
			}

			// Next a weapon change is considered. A non-null result ends the turn with an equip
			// action, before any magic or attack.
			WeaponParameter w_param = TacticsChgWeapon();
			if (w_param != null)
			{
				ShieldParameter s_param = null;
				// A shield is looked up only for a one-handed weapon. With a two-handed weapon,
				// s_param stays null and is passed that way to SetActionEquip.
				if (!w_param.IsTwoHanded)
					s_param = TacticsChgShield();
				FightActions.SetActionEquip( w_param, s_param );
				return;
			}

			// The spellcasting branches are chosen by CurrentClass. A Fighter, which is how the
			// gatekeeper is created, skips both branches and goes straight to the berserk check
			// and the attack.
			if (CurrentClass == Classes.Priest)
			{
				//「守りの」最速度の魔術。
				if (TacticsMagicDefFirst(belong_grp, rnd))
					return;

				//回復魔術。
				if (TacticsMagicCure(belong_grp, rnd))
					return;

				//状態回復魔術。
				if (TacticsMagicCureCondition(belong_grp, rnd))
					return;

				//防御魔術。
				if (this.Position == FightPositions.Front)
				{
					// At the front, the priest tries defensive magic only on a coin flip. Because
					// && short-circuits, a roll of 1 skips TacticsMagicDef and the turn moves on,
					// while a rear priest always tries it.
					if (rnd.Next(2) == 0 && TacticsMagicDef(belong_grp, rnd))
						return;
				}
				else
				{
					if (TacticsMagicDef(belong_grp, rnd))
						return;
				}
			}
			else if (CurrentClass == Classes.Wizard)
			{
				//「守りの」最速度の魔術。
				if (TacticsMagicDefFirst(belong_grp, rnd))
					return;

				//攻撃魔術。
				if (CharStatusEnemy.TacticsMagicAttack(this, other_grp, rnd))
					return;

				//防御魔術。
				if (TacticsMagicDef(belong_grp, rnd))
					return;
			}

			// rnd.Next(3) is drawn on every turn that reaches this point, but
			// TacticsActiveSkillBerserk is called only when the draw is 0. A false return from it
			// falls through to the normal attack.
			if (rnd.Next(3) == 0 && CharStatusEnemy.TacticsActiveSkillBerserk(this))
				return;

			//攻撃対象をランダムに選択。
			CharStatus target = TacticsAttackSelectRandom( other_grp, rnd );
			// When TacticsAttackSelectRandom finds no target, the enemy defends, so every path
			// through Tactics ends with some action set.
			if (target != null)
				FightActions.SetActionAttack( target );
			else
				FightActions.SetActionDefence();
		}
	}
}
