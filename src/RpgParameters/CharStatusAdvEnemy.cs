/*
 * Builds preset enemies that have a race and a class, one factory per race and class pair, and
 * gives them a reward roll and a per-turn combat decision. Each CreateBp helper starts from a race
 * base taken from BaseParameter and adds fixed offsets plus offsets that grow with level. The
 * matching Create factory runs one shared setup order on a new instance: it stores that base,
 * grants skills by level thresholds, picks equipment by level, then calls Recovery and
 * SetupMagics. GetRewardItem returns one of the three equipment slots at random, and Tactics goes
 * through a fixed priority list to set a single action on FightActions each turn.
 */
using System;

namespace RpgParameters
{
	/// <summary>
	///戦闘時に選択できないNPCなどの職業持ち敵
	/// </summary>
	public class CharStatusAdvEnemy : CharStatusEnemy
	{
		/// <summary>
		/// Does no setup of its own; the static Create factories below perform every setup step on
		/// the new instance before returning it.
		/// </summary>
		public CharStatusAdvEnemy()
		{
		}

		/// <summary>
		/// ベースパラメータ作成：人間戦士
		/// </summary>
		public static BaseParameter CreateBpHumanFighter(int lvl)
		{
			// Race base first, then fighter offsets. For lvl 5, Strength gains 20 + 5*3 = 35 and
			// Spiritual gains 20 + 5*2 = 30, while Agility and Vitality get a flat 20 at any
			// level.
			BaseParameter bp = BaseParameter.CreateHuman();
			//戦士向け補正
			bp.Strength += 20 + lvl * 3;
			bp.Agility += 20;
			bp.Vitality += 20;
			bp.Spiritual += 20 + lvl * 2;

			return bp;
		}

		/// <summary>
		/// ベースパラメータ作成：ドワーフ戦士
		/// </summary>
		public static BaseParameter CreateBpDwarfFighter(int lvl)
		{
			// Here Dexterity scales instead of Spiritual. For lvl 4, Strength gains 20 + 12 = 32,
			// Dexterity gains 20 + 8 = 28, and Agility gets only a flat 10.
			BaseParameter bp = BaseParameter.CreateDwarf();
			//戦士向け補正
			bp.Strength += 20 + lvl * 3;
			bp.Agility += 10;
			bp.Dexterity += 20 + lvl * 2;
			bp.Vitality += 20;

			return bp;
		}

		/// <summary>
		/// ベースパラメータ作成：エルフ戦士
		/// </summary>
		public static BaseParameter CreateBpElfFighter(int lvl)
		{
			// Agility takes the largest scaling for this fighter. For lvl 10, Agility gains 30 +
			// 30 = 60 and Strength gains 20 + 20 = 40, while Vitality stays at a flat 10.
			BaseParameter bp = BaseParameter.CreateElf();
			//戦士向け補正
			bp.Strength += 20 + lvl * 2;
			bp.Agility += 30 + lvl * 3;
			bp.Vitality += 10;

			return bp;
		}

		/// <summary>
		/// ベースパラメータ作成：ミノタウロス戦士
		/// </summary>
		public static BaseParameter CreateBpMinoFighter(int lvl)
		{
			// Strength has the steepest slope of all the builders. For lvl 10 it gains 30 + 50 =
			// 80, while Agility and Vitality each get a flat 20.
			BaseParameter bp = BaseParameter.CreateMinotaur();
			//戦士向け補正
			bp.Strength += 30 + lvl * 5;
			bp.Agility += 20;
			bp.Vitality += 20;

			return bp;
		}

		/// <summary>
		/// ベースパラメータ作成：エルフ魔法使い
		/// </summary>
		public static BaseParameter CreateBpElfWizard(int lvl)
		{
			// Every offset here scales with lvl. For lvl 10, Intelligence gains 30 + 30 = 60,
			// Agility gains 20 + 10 = 30 and Spiritual gains 10 + 10 = 20.
			BaseParameter bp = BaseParameter.CreateElf();
			//魔法使い向け補正
			bp.Intelligence += 30 + lvl * 3;
			bp.Agility += 20 + lvl * 1;
			bp.Spiritual += 10 + lvl;

			return bp;
		}

		/// <summary>
		/// ベースパラメータ作成：人間僧侶
		/// </summary>
		public static BaseParameter CreateBpHumanPriest(int lvl)
		{
			// Spiritual gets the largest slope. For lvl 10 it gains 20 + 30 = 50, while Strength
			// gains 20, Vitality gains 30, and Agility and Dexterity get flat 10 and 20.
			BaseParameter bp = BaseParameter.CreateHuman();
			//僧侶向け補正
			bp.Strength += 10 + lvl * 1;
			bp.Agility += 10;
			bp.Dexterity += 20;
			bp.Vitality += 20 + lvl * 1;
			bp.Spiritual += 20 + lvl * 3;

			return bp;
		}



		/// <summary>
		/// 戦士(人間族)のパラメータを作る
		/// </summary>
		public static CharStatus CreateHumanFighter(int lvl)
		{
			// The steps run in a fixed order. First come conditions and actions, then
			// SetupEnemyParam with lvl, then Skills.Create before any skill call, then the class,
			// class level and BaseParam before SkillInitialSet and SkillLevelUp. Only after the
			// equipment slots are filled do UpdateConditionAvailable, Recovery and SetupMagics
			// run. Every factory in this class keeps this relative order.
			CharStatusAdvEnemy ret = new CharStatusAdvEnemy();
			BaseParameter bp = CreateBpHumanFighter(lvl);

			//コンディションの設定
			ret.SetupCondition();
			ret.SetupAction();
			//各種パラメータの設定
			ret.SetupEnemyParam(40, lvl, 30, 20);
			//スキルのインスタンス作成
			ret.Skills.Create();
			//初期装備など
			ret.CurrentClass = CharStatus.Classes.Fighter;
			// The class level starts at 1. The growth that depends on lvl is left to
			// SkillLevelUp(lvl) and the threshold grants below.
			ret.FighterLevel = 1;
			//基本パラメータ保存
			ret.BaseParam = bp;
			//まず初期スキルをセットアップ
			ret.SkillInitialSet();
			//抗魔法レベルは基本レベルで持っている
			ret.Skills.SetSkill(SkillParameter.SkillKinds.CC_MagicResist, ret);
			//レベルに応じた戦士スキルの設定
			ret.SkillLevelUp(lvl);

			//以下は成長別振り分け済みの戦士スキル
			if (lvl >= 2)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_HitPoint, ret);
			// These thresholds add up rather than exclude one another, so a level-6 fighter passes
			// every test from 2 through 6 and gets five grants. Some kinds recur: RHum_HitPoint at
			// 2, 12 and 16, and CC_MagicResist at 7, 13 and 19 on top of the earlier SetSkill
			// call. The same kind therefore reaches AddOrLevelupSkill several times as lvl rises.
			if (lvl >= 3)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_AttackSwapStr, ret);
			if (lvl >= 4)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Spiritual, ret);
			if (lvl >= 5)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
			if (lvl >= 6)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Strength, ret);
			if (lvl >= 7)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_MagicResist, ret);
			if (lvl >= 8)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Agility, ret);
			if (lvl >= 9)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
			if (lvl >= 10)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Dexterity, ret);
			if (lvl >= 11)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
			if (lvl >= 12)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_HitPoint, ret);
			if (lvl >= 13)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_MagicResist, ret);
			if (lvl >= 14)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpLongSword, ret);
			if (lvl >= 15)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
			if (lvl >= 16)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_HitPoint, ret);
			if (lvl >= 17)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
			if (lvl >= 18)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpLongSword, ret);
			if (lvl >= 19)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_MagicResist, ret);
			if (lvl >= 20)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpLongSword, ret);

			//装備、持ち物
			ArmorParameter.ArmorKinds arm = ArmorParameter.ArmorKinds.LeatherArmor;
			ShieldParameter.ShieldKinds sld = ShieldParameter.ShieldKinds.Small;

			// Levels 1–2 keep LeatherArmor and a Small shield, and 3–4 upgrade only the shield to
			// Large. Levels 5–6 get ChainMail and 7–8 get ScaleArmor. Every other value falls to
			// default and gets PlateArmor with a Large shield; this covers 9 and above, and also 0
			// or a negative lvl.
			switch (lvl)
			{
				case 7:
				case 8:
					arm = ArmorParameter.ArmorKinds.ScaleArmor;
					sld = ShieldParameter.ShieldKinds.Large;
					break;
				case 5:
				case 6:
					arm = ArmorParameter.ArmorKinds.ChainMail;
					sld = ShieldParameter.ShieldKinds.Large;
					break;
				case 3:
				case 4:
					sld = ShieldParameter.ShieldKinds.Large;
					break;
				case 1:
				case 2:
					break;
				default:
					arm = ArmorParameter.ArmorKinds.PlateArmor;
					sld = ShieldParameter.ShieldKinds.Large;
					break;
			}

			// Weapon, armor and shield are all created at lvl with a null third argument. Each is
			// added to BaggageItems and also set in its slot.
			WeaponParameter wep = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.LongSword, lvl, null);

			ArmorParameter arp = ArmorParameter.CreateArmor(arm, lvl, null);
			ShieldParameter sldp = ShieldParameter.CreateShield(sld, lvl, null);

			ret.BaggageItems.Add(wep);
			ret.BaggageItems.Add(arp);
			ret.BaggageItems.Add(sldp);

			ret.WeaponParamMain = wep;
			ret.ArmorParame = arp;
			ret.ShieldParam = sldp;

			// Runs only once WeaponParamMain, ArmorParame and ShieldParam are set; Recovery and
			// then SetupMagics follow in that order.
			ret.UpdateConditionAvailable();

			ret.Recovery();
			ret.SetupMagics();

			return ret;
		}

		/// <summary>
		/// 戦士(ドワーフ族)のパラメータを作る
		/// </summary>
		public static CharStatus CreateDwarfFighter(int lvl)
		{
			// Same sequence as the human fighter. It differs in the base parameters, the starting
			// SetSkill kind (CF_ShieldDamageReduction), the threshold list and the BattleAxe
			// weapon.
			CharStatusAdvEnemy ret = new CharStatusAdvEnemy();
			BaseParameter bp = CreateBpDwarfFighter(lvl);

			//コンディションの設定
			ret.SetupCondition();
			ret.SetupAction();
			//各種パラメータの設定
			ret.SetupEnemyParam(40, lvl, 30, 20);
			//スキルのインスタンス作成
			ret.Skills.Create();
			//初期装備など
			ret.CurrentClass = CharStatus.Classes.Fighter;
			ret.FighterLevel = 1;
			//基本パラメータ保存
			ret.BaseParam = bp;
			//まず初期スキルをセットアップ
			ret.SkillInitialSet();
			//ダメージ軽減は基本レベルで持っている
			ret.Skills.SetSkill(SkillParameter.SkillKinds.CF_ShieldDamageReduction, ret);
			//レベルに応じた戦士スキルの設定
			ret.SkillLevelUp(lvl);

			//以下は成長別振り分け済みの戦士スキル
			if (lvl >= 3)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
			// No grant is keyed to 2, 6, 10, 14 or 18, so those levels add nothing here. CF_Parry
			// recurs every four levels, at 3, 7, 11, 15 and 19, so a level-19 dwarf passes it to
			// AddOrLevelupSkill five times.
			if (lvl >= 4)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_Dexterity, ret);
			if (lvl >= 5)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
			if (lvl >= 7)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
			if (lvl >= 8)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_Vitality, ret);
			if (lvl >= 9)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_ShieldDamageReduction, ret);
			if (lvl >= 11)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
			if (lvl >= 12)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_Dexterity, ret);
			if (lvl >= 13)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_HitPoint, ret);
			if (lvl >= 15)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
			if (lvl >= 16)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_Vitality, ret);
			if (lvl >= 17)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, ret);
			if (lvl >= 19)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
			if (lvl >= 20)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RDwf_HitPoint, ret);
			
			//装備、持ち物
			ArmorParameter.ArmorKinds arm = ArmorParameter.ArmorKinds.LeatherArmor;
			ShieldParameter.ShieldKinds sld = ShieldParameter.ShieldKinds.Small;

			// Same level-to-armor table as the human fighter, including the default of PlateArmor
			// and a Large shield for lvl 9 and up or lvl 0 and below.
			switch (lvl)
			{
				case 7:
				case 8:
					arm = ArmorParameter.ArmorKinds.ScaleArmor;
					sld = ShieldParameter.ShieldKinds.Large;
					break;
				case 5:
				case 6:
					arm = ArmorParameter.ArmorKinds.ChainMail;
					sld = ShieldParameter.ShieldKinds.Large;
					break;
				case 3:
				case 4:
					sld = ShieldParameter.ShieldKinds.Large;
					break;
				case 1:
				case 2:
					break;
				default:
					arm = ArmorParameter.ArmorKinds.PlateArmor;
					sld = ShieldParameter.ShieldKinds.Large;
					break;
			}

			WeaponParameter wep = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.BattleAxe, lvl, null);

			ArmorParameter arp = ArmorParameter.CreateArmor(arm, lvl, null);
			ShieldParameter sldp = ShieldParameter.CreateShield(sld, lvl, null);

			ret.BaggageItems.Add(wep);
			ret.BaggageItems.Add(arp);
			ret.BaggageItems.Add(sldp);

			ret.WeaponParamMain = wep;
			ret.ArmorParame = arp;
			ret.ShieldParam = sldp;
			
			ret.UpdateConditionAvailable();

			ret.Recovery();
			ret.SetupMagics();

			return ret;
		}

		/// <summary>
		/// 戦士(エルフ族)のパラメータを作る
		/// </summary>
		public static CharStatus CreateElfFighter(int lvl)
		{
			// Same setup order as the other fighters, starting with CF_Evasion. Unlike them, this
			// fighter keeps LeatherArmor and a Small shield at every level, carries a bow in
			// baggage, and sets BestPos to Both.
			CharStatusAdvEnemy ret = new CharStatusAdvEnemy();
			BaseParameter bp = CreateBpElfFighter(lvl);

			//コンディションの設定
			ret.SetupCondition();
			ret.SetupAction();
			//各種パラメータの設定
			ret.SetupEnemyParam(40, lvl, 30, 20);
			//スキルのインスタンス作成
			ret.Skills.Create();
			//初期装備など
			ret.CurrentClass = CharStatus.Classes.Fighter;
			ret.FighterLevel = 1;
			//基本パラメータ保存
			ret.BaseParam = bp;
			//まず初期スキルをセットアップ
			ret.SkillInitialSet();
			//回避は基本レベルで持っている
			ret.Skills.SetSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
			//レベルに応じた戦士スキルの設定
			ret.SkillLevelUp(lvl);

			//以下は成長別振り分け済みの戦士スキル
			if (lvl >= 3)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Impediment, ret);
			if (lvl >= 4)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Agility, ret);
			if (lvl >= 5)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, ret);
			if (lvl >= 7)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
			if (lvl >= 8)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Agility, ret);
			if (lvl >= 9)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Impediment, ret);
			if (lvl >= 11)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, ret);
			if (lvl >= 12)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_HitPoint, ret);
			// From 13 up, multiples of four grant CC_Impediment and odd levels grant CF_Evasion,
			// while 14 and 18 grant nothing. For lvl 20 this gives CC_Impediment at 16 and 20 and
			// CF_Evasion at 13, 15, 17 and 19. For lvl 12 or lower the loop body never runs.
			for (int i = 13; i <= lvl; i++)
			{
				if (i % 4 == 0)
					ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Impediment, ret);
				else if (i % 2 == 1)
					ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
			}

			//装備、持ち物
			ArmorParameter.ArmorKinds arm = ArmorParameter.ArmorKinds.LeatherArmor;
			ShieldParameter.ShieldKinds sld = ShieldParameter.ShieldKinds.Small;
			// There is no level switch for armor or shield here, so only the item level passed to
			// each Create call changes with lvl.
			WeaponParameter wep = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.Rapier, lvl, null);

			ArmorParameter arp = ArmorParameter.CreateArmor(arm, lvl, null);
			ShieldParameter sldp = ShieldParameter.CreateShield(sld, lvl, null);

			ret.BaggageItems.Add(wep);
			ret.BaggageItems.Add(arp);
			ret.BaggageItems.Add(sldp);

			ret.WeaponParamMain = wep;
			ret.ArmorParame = arp;
			ret.ShieldParam = sldp;
			
			// The bow goes only into BaggageItems and is never assigned to WeaponParamMain, so the
			// Rapier stays the main weapon. Levels 1–4 get a ShortBow and 5–9 a LongBow. Default
			// gives a GreatBow for 10 and up, and also for 0 or a negative lvl.
			switch (lvl)
			{
				case 1:
				case 2:
				case 3:
				case 4:
					WeaponParameter shtb = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.ShortBow, lvl, null);
					ret.BaggageItems.Add(shtb);
					break;
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
					WeaponParameter lgb = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.LongBow, lvl, null);
					ret.BaggageItems.Add(lgb);
					break;
				default:
					WeaponParameter gtb = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.GreatBow, lvl, null);
					ret.BaggageItems.Add(gtb);
					break;
			}
			
			ret.UpdateConditionAvailable();

			ret.Recovery();
			ret.SetupMagics();
			// Set after Recovery and SetupMagics. The human and dwarf fighter factories do not
			// assign BestPos.
			ret.BestPos = CharStatus.FightPositions.Both;
			
			return ret;
		}

		
		/// <summary>
		/// 戦士(ミノタウロス族)のパラメータを作る
		/// </summary>
		public static CharStatus CreateMinoFighter(int lvl)
		{
			// Starts with CF_AttackSwapStr and carries a two-handed GreatAxe with no shield. Only
			// the armor depends on lvl.
			CharStatusAdvEnemy ret = new CharStatusAdvEnemy();
			BaseParameter bp = CreateBpMinoFighter(lvl);

			//コンディションの設定
			ret.SetupCondition();
			ret.SetupAction();
			//各種パラメータの設定
			ret.SetupEnemyParam(40, lvl, 30, 20);
			//スキルのインスタンス作成
			ret.Skills.Create();
			//初期装備など
			ret.CurrentClass = CharStatus.Classes.Fighter;
			ret.FighterLevel = 1;
			//基本パラメータ保存
			ret.BaseParam = bp;
			//まず初期スキルをセットアップ
			ret.SkillInitialSet();
			//攻撃swapstrは基本レベルで持っている
			ret.Skills.SetSkill(SkillParameter.SkillKinds.CF_AttackSwapStr, ret);
			//レベルに応じた戦士スキルの設定
			ret.SkillLevelUp(lvl);

			//以下は成長別振り分け済みの戦士スキル
			if (lvl >= 3)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr, ret);
			if (lvl >= 4)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RMino_Strength, ret);
			if (lvl >= 5)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
			if (lvl >= 7)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, ret);
			if (lvl >= 8)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RMino_DamageReduction, ret);
			if (lvl >= 9)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
			if (lvl >= 11)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Strength, ret);
			if (lvl >= 12)
				ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RMino_Strength, ret);
			// From 13 up, multiples of four grant RMino_DamageReduction (16 and 20) and odd levels
			// grant CF_TwoHandedFighting (13, 15, 17, 19). Levels 14 and 18 add nothing.
			for (int i = 13; i <= lvl; i++)
			{
				if (i % 4 == 0)
					ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RMino_DamageReduction, ret);
				else if (i % 2 == 1)
					ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_TwoHandedFighting, ret);
			}

			//装備、持ち物
			ArmorParameter.ArmorKinds arm = ArmorParameter.ArmorKinds.LeatherArmor;
			// The armor bands match the other fighters, but here 1–4 share one case. Levels 5–6
			// get ChainMail and 7–8 get ScaleArmor, and default gives PlateArmor for 9 and up or 0
			// and below.
			switch (lvl)
			{
				case 5:
				case 6:
					arm = ArmorParameter.ArmorKinds.ChainMail;
					break;
				case 7:
				case 8:
					arm = ArmorParameter.ArmorKinds.ScaleArmor;
					break;
				case 1:
				case 2:
				case 3:
				case 4:
					break;
				default:
					arm = ArmorParameter.ArmorKinds.PlateArmor;
					break;
			}
			// Only weapon and armor are created, so baggage holds two items instead of three.
			WeaponParameter wep = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.GreatAxe, lvl, null);

			ArmorParameter arp = ArmorParameter.CreateArmor(arm, lvl, null);

			ret.BaggageItems.Add(wep);
			ret.BaggageItems.Add(arp);
			
			ret.WeaponParamMain = wep;
			ret.ArmorParame = arp;
			// Explicitly null, so GetRewardItem gives no item when its roll picks the shield slot
			// for this enemy.
			ret.ShieldParam = null;
			
			ret.UpdateConditionAvailable();

			ret.Recovery();
			ret.SetupMagics();

			return ret;
		}

		/// <summary>
		/// ウィザード
		/// </summary>
		public static CharStatus CreateElfWizard(int lvl)
		{
			// Has no starting SetSkill call, unlike the fighters. WizardLevel is set to 1 and
			// growth comes from SkillLevelUp and the loop below.
			CharStatusAdvEnemy ret = new CharStatusAdvEnemy();
			BaseParameter bp = CreateBpElfWizard(lvl);

			ret.SetupCondition();
			ret.SetupAction();
			ret.SetupEnemyParam(40, lvl, 30, 20);
			ret.Skills.Create();

			ret.CurrentClass = CharStatus.Classes.Wizard;
			ret.WizardLevel = 1;
			ret.BaseParam = bp;
			ret.SkillInitialSet();

			//レベルに応じたウィザードスキルの設定
			ret.SkillLevelUp(lvl);

			//以下は成長別振り分け済みのスキル
			for (int i = 2; i <= lvl; i++)
			{
				// Two independent switches run for each level from 2 to lvl. The first is a race
				// track every four levels (4, 8, 12, 16, 20); the second is a class track every
				// three levels from 2 (2, 5, 8, 11, 14, 17). At i = 8 both fire. For lvl 8 this
				// gives five grants: RElf_HitPoint, RElf_Intelligence, CW_HitPoint,
				// CW_EnhanceMagicFire and CW_EnhanceMagicCold. For lvl 1 the loop never runs.
				switch (i)
				{
					case 4:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_HitPoint, ret);
						break;

					case 8:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Intelligence, ret);
						break;

					case 12:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_HitPoint, ret);
						break;

					case 16:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RElf_Intelligence, ret);
						break;

					case 20:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Forestalling, ret);
						break;
				}

				// The class track stops at 17, so levels 18 to 20 add only race grants, at 20.
				switch (i)
				{
					case 2:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_HitPoint, ret);
						break;

					case 5:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicFire, ret);
						break;

					case 8:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_EnhanceMagicCold, ret);
						break;

					case 11:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, ret);
						break;

					case 14:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_HitPoint, ret);
						break;

					case 17:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CW_Intelligence, ret);
						break;
				}
			}

			//装備、持ち物
			WeaponParameter wep = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.Staff, lvl, null);

			// Staff and Robe are fixed kinds, with only their item level following lvl. No shield
			// is made.
			ArmorParameter arp = ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.Robe, lvl, null);

			ret.BaggageItems.Add(wep);
			ret.BaggageItems.Add(arp);

			ret.WeaponParamMain = wep;
			ret.ArmorParame = arp;
			ret.ShieldParam = null;

			ret.UpdateConditionAvailable();

			ret.Recovery();
			ret.SetupMagics();

			// Set before the spell list is filled. The priest factory sets the same position.
			ret.BestPos = CharStatus.FightPositions.Rear;

			// Spells are appended to CharMagics.SetMagics after SetupMagics has run, one list per
			// level band. The bands are three levels wide except 19–20. There is no default case,
			// so a lvl outside 1 to 20 adds no spells here.
			switch (lvl)
			{
				case 19:
				case 20:
					// This band is the 16–18 list plus Wmgk_ForceMissile and Wmgk_Sleep, so a
					// level-19 wizard holds eight entries against six at 16.
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Nmgk_DeathAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_BrainwashAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_DustStrom);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ForceMissile);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Sleep);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
					break;

				case 16:
				case 17:
				case 18:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Nmgk_DeathAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_BrainwashAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_DustStrom);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
					break;
					
				case 13:
				case 14:
				case 15:
					// Band 13–15 uses Nmgk_Death and Wmgk_Brainwash, where 16 and up use the forms
					// named with All.
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Nmgk_Death);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_DustStrom);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Brainwash);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
					break;
					
				case 10:
				case 11:
				case 12:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_PsychoDominate);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_DustStrom);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicGoggleAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MutateStone);
					break;
					
				case 7:
				case 8:
				case 9:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireBall);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ColdRay);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Sleep);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireStorm);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceStorm);
					break;
					
				case 4:
				case 5:
				case 6:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireBall);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_ColdRay);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_Sleep);
					break;
					
				case 1:
				case 2:
				case 3:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_MagicShot);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_FireShot);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Wmgk_IceShot);
					break;
			}
			
			return ret;
		}

		/// <summary>
		/// プリースト
		/// </summary>
		public static CharStatus CreateHumanPriest(int lvl)
		{
			// Same setup order as the wizard: Priest class, PriestLevel 1, no starting SetSkill,
			// and growth from SkillLevelUp plus the loop below.
			CharStatusAdvEnemy ret = new CharStatusAdvEnemy();
			BaseParameter bp = CreateBpHumanPriest(lvl);

			ret.SetupCondition();
			ret.SetupAction();
			ret.SetupEnemyParam(40, lvl, 30, 20);
			ret.Skills.Create();

			ret.CurrentClass = CharStatus.Classes.Priest;
			ret.PriestLevel = 1;
			ret.BaseParam = bp;
			ret.SkillInitialSet();

			//レベルに応じたプリーストスキルの設定
			ret.SkillLevelUp(lvl);

			//以下は成長別振り分け済みのスキル
			for (int i = 2; i <= lvl; i++)
			{
				// On every even level from 2 to 20 this switch grants something. WpMace falls on
				// 2, 8, 12, 16 and 20, and race skills fall on 4, 6, 10, 14 and 18. The second
				// switch adds class skills every three levels from 2 to 17. For lvl 5 the grants
				// are WpMace, RHum_HitPoint, CP_HitPoint and CP_Spiritual, four in all.
				switch (i)
				{
					case 2:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, ret);
						break;

					case 4:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_HitPoint, ret);
						break;

					case 6:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Strength, ret);
						break;

					case 8:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, ret);
						break;

					case 10:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Agility, ret);
						break;

					case 12:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, ret);
						break;

					case 14:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Dexterity, ret);
						break;

					case 16:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, ret);
						break;

					case 18:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Vitality, ret);
						break;

					case 20:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpMace, ret);
						break;
				}

				switch (i)
				{
					case 2:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CP_HitPoint, ret);
						break;

					case 5:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CP_Spiritual, ret);
						break;

					case 8:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
						break;

					case 11:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CP_HitPoint, ret);
						break;

					case 14:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CP_Spiritual, ret);
						break;

					case 17:
						ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
						break;
				}
			}

			//装備、持ち物
			ArmorParameter.ArmorKinds arm = ArmorParameter.ArmorKinds.LeatherArmor;
			ShieldParameter.ShieldKinds sld = ShieldParameter.ShieldKinds.Small;

			// Same level-to-armor table as the human and dwarf fighters, so this priest also wears
			// PlateArmor with a Large shield from lvl 9.
			switch (lvl)
			{
				case 7:
				case 8:
					arm = ArmorParameter.ArmorKinds.ScaleArmor;
					sld = ShieldParameter.ShieldKinds.Large;
					break;
				case 5:
				case 6:
					arm = ArmorParameter.ArmorKinds.ChainMail;
					sld = ShieldParameter.ShieldKinds.Large;
					break;
				case 3:
				case 4:
					sld = ShieldParameter.ShieldKinds.Large;
					break;
				case 1:
				case 2:
					break;
				default:
					arm = ArmorParameter.ArmorKinds.PlateArmor;
					sld = ShieldParameter.ShieldKinds.Large;
					break;
			}

			// The weapon kind Mace matches the WpMace skill granted in the loop above.
			WeaponParameter wep = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.Mace, lvl, null);

			ArmorParameter arp = ArmorParameter.CreateArmor(arm, lvl, null);
			ShieldParameter sldp = ShieldParameter.CreateShield(sld, lvl, null);

			ret.BaggageItems.Add(wep);
			ret.BaggageItems.Add(arp);
			ret.BaggageItems.Add(sldp);

			ret.WeaponParamMain = wep;
			ret.ArmorParame = arp;
			ret.ShieldParam = sldp;

			ret.UpdateConditionAvailable();

			ret.Recovery();
			ret.SetupMagics();

			ret.BestPos = CharStatus.FightPositions.Rear;

			// The bands 13–15, 16–18 and 19–20 add the same seven spells, so the spell list stops
			// changing from 13 on. Bands 4–12 use COMmgk_ResistFire and COMmgk_ResistCold, the
			// kinds without All. As with the wizard, there is no default, so a lvl outside 1 to 20
			// adds none.
			switch (lvl)
			{
				case 19:
				case 20:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll3);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFireAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistColdAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll);
					break;

				case 16:
				case 17:
				case 18:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll3);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFireAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistColdAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll);
					break;

				case 13:
				case 14:
				case 15:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll3);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFireAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistColdAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistMagicAll);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll);
					break;

				case 10:
				case 11:
				case 12:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll3);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
					break;

				case 7:
				case 8:
				case 9:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure3);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll2);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
					break;

				case 4:
				case 5:
				case 6:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure2);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_CureAll1);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistFire);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.COMmgk_ResistCold);
					break;

				case 1:
				case 2:
				case 3:
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_Cure1);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceAttack);
					ret.CharMagics.SetMagics.Add(SkillParameter.SkillKinds.Pmgk_EnhanceDefense);
					break;
			}

			return ret;
		}

		#region "CharStatusインターフェース基本実装"

		/// <summary>
		///報酬の取得
		///ランダムで武器防具の獲得可
		/// </summary>
		public override ItemParameter GetRewardItem(Random rnd)
		{
			int i;

			// rnd.Next(3) returns 0, 1 or 2 with equal chance, so each slot is picked about a
			// third of the time. When the chosen slot is null, as ShieldParam is for the minotaur
			// and the wizard, the result is null.
			i = rnd.Next(3);
			switch (i)
			{
				case 0: return WeaponParamMain;
				case 1: return ArmorParame;
				case 2: return ShieldParam;
			}

			return null;
		}

		/// <summary>
		/// アクションの決定
		/// </summary>
		public override void Tactics(CharGroup belong_grp, CharGroup other_grp, Random rnd)
		{
			//前に行けそうなら行く
			if (TacticsIsMoveFront(belong_grp, true))
			{
				// Moving forward takes the whole turn when TacticsIsMoveFront allows it, so no
				// equipment, magic or attack is considered that turn.
				this.FightActions.SetActionMoveForward();
				return;
			}

			WeaponParameter wep_2;
			ShieldParameter shld_2;

			//装備を変えるか受け流してアクション
			wep_2 = TacticsChgWeapon();
			// A non-null weapon means the turn is spent re-equipping. A shield is looked up only
			// for a one-handed weapon, so a two-handed choice is equipped with shld_2 left null.
			if (wep_2 != null)
			{
				shld_2 = null;
				if (!wep_2.IsTwoHanded)
					shld_2 = TacticsChgShield();

				this.FightActions.SetActionEquip(wep_2, shld_2);
				return;
			}

			//成長別判断
			//僧侶
			if (this.CurrentClass == CharStatus.Classes.Priest)
			{
				//防御魔法が考えられていないなら防御
				if (TacticsMagicDefFirst(belong_grp, rnd)) return;
				//回復判断
				if (TacticsMagicCure(belong_grp, rnd)) return;
				//CCレベル判断
				if (TacticsMagicCureCondition(belong_grp, rnd)) return;
				//後衛なら防御魔法50%でかける
				if (Position == CharStatus.FightPositions.Rear)
				{
					// For a priest the order is first defensive magic, then healing, then
					// condition cures, then defensive magic. Each call that returns true ends the
					// turn. In the rear, rnd.Next(2) yields 0 about half the time, so the last
					// defensive try runs on roughly half the turns that reach it.
					if (rnd.Next(2) == 0)
						if (TacticsMagicDef(belong_grp, rnd)) return;
				}
				else //前衛なら防御魔法
				{
					// Outside the rear the defensive try runs on every turn that reaches this
					// point, with no roll.
					if (TacticsMagicDef(belong_grp, rnd)) return;
				}
			}
			//魔法使い
			else if (this.CurrentClass == CharStatus.Classes.Wizard)
			{
				//防御魔法が考えられていないなら防御
				if (TacticsMagicDefFirst(belong_grp, rnd)) return;
				//魔法攻撃判定
				if (CharStatusEnemy.TacticsMagicAttack(this, other_grp, rnd)) return;
				//防御魔法判断
				if (TacticsMagicDef(belong_grp, rnd)) return;
			}

			//変則的な攻撃にも1/3の確率でチャレンジ
			if (rnd.Next(3) == 0)
			{
				//バーサーカーの発動、バーサーク発動可能なら発動
				if (CharStatusEnemy.TacticsActiveSkillBerserk(this)) return;
			}

			//攻撃対象をランダムに選択
			CharStatus vsEmy = TacticsAttackSelectRandom(other_grp, rnd);

			//うまく選択できれば攻撃
			if (vsEmy != null)
			{
				// Only Priest and Wizard have class branches above. The wizard tries first
				// defensive magic, then a magic attack, then defensive magic. Fighters reach the
				// one-in-three berserk roll right after the equipment check. A null from
				// TacticsAttackSelectRandom skips this attack and falls through to defence.
				this.FightActions.SetActionAttack(vsEmy);
				return;
			}

			// Fallback when no earlier step ended the turn.
			this.FightActions.SetActionDefence();

		}
		#endregion
	}
}
