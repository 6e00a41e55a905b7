/*
 * Holds a character's learned skills in a SortedList keyed by SkillParameter.SkillKinds, with one
 * SkillParameter object per kind, and answers questions about learning, levelling, equipment and
 * saving against that list. A new instance has no list until Create or Read runs, so one of them
 * must come first; Clone also builds its copy through Create. SetSkill is the single factory that
 * turns a kind into its parameter object, and SetSkills, AddOrLevelupSkill and AddOrLevelupSkills
 * all send unowned kinds through it. The equipment methods map a weapon, armor or shield kind to a
 * skill kind and look that key up. The static methods read a character's list through CharStatus,
 * or forward to race and class helpers whose kind lists can be fed back into these adders.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RpgParameters {

	///スキルリスト
	public class CharSkills : ICloneable {
		///スキルリスト
		protected SortedList<SkillParameter.SkillKinds, SkillParameter> skill_list;
		///コンストラクタ
		public CharSkills() {
		}

		//プロパティ
		public SortedList<SkillParameter.SkillKinds, SkillParameter> SkillList {
			// Returns the live list, not a copy, so a caller that adds or removes entries changes
			// this character's skills directly; Clone relies on this to fill the new instance. It
			// is null until Create or Read has run.
			get { return skill_list; }
		}

		//基本的なメソッド

		///デフォルトインスタンスを生成する。
		public void Create() {
			// Replaces any existing list with an empty one, which drops every learned skill. The
			// constructor leaves skill_list null, so this method or Read must run before any
			// lookup, SetSkill call or Write.
			skill_list = new SortedList<SkillParameter.SkillKinds, SkillParameter>();
		}

		///指定したスキルを習得済みかどうか。
		public bool IsLearnedSkill(SkillParameter.SkillKinds sk) {
			// A kind counts as learned only when it is a key in the list. The stored value is not
			// inspected, so a freshly added entry and a fully levelled one both give true. Throws
			// NullReferenceException if neither Create nor Read has run yet.
			if (skill_list.ContainsKey(sk)) {
				return true;
			} else {
				return false;
			}
		}

		///習得済みの指定したスキルパラメータを返す。
		///まだ習得していなければnull。
		public SkillParameter GetLearnedSkill(SkillParameter.SkillKinds sk) {
			// Membership is checked first because the SortedList indexer throws
			// KeyNotFoundException for a missing key; callers must treat the null result as "not
			// learned" before using the returned object.
			if (IsLearnedSkill(sk)) {
				return skill_list[sk];
			} else {
				return null;
			}
		}

		///習得できるスキルリストの中からスキルを新たに習得する。
		public void SetSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
			//スキル決定
			foreach (SkillParameter.SkillKinds sk in slst) {
				// Each kind goes through SetSkill, so kinds already learned, including a kind
				// repeated later in the same list, are skipped instead of making SortedList.Add
				// throw. An empty list leaves the skills unchanged, and the list is processed in
				// its given order.
				SetSkill(sk, cs);
			}
		}

		///指定したスキルを新たに習得する。
		public void SetSkill(SkillParameter.SkillKinds sk, CharStatus cs) {
			//まだ習得していないスキルなら追加する
			if (IsLearnedSkill(sk)) { return; }
			// Picks the SkillParameter subclass for the kind. The early return above is needed
			// because SortedList.Add throws ArgumentException on an existing key. Weapon, armor
			// and shield kinds pass the kind itself, so one class serves a whole group; spell
			// kinds receive cs so their objects can read the character's status when built; fixed
			// passive bonuses take no argument. For example, WpBow yields new
			// SkillParamWeapon(WpBow), while Pmgk_Cure2 yields new SkillParamPmgkCure(cs, 2).
			switch (sk) {
				//武器技能
				case SkillParameter.SkillKinds.WpDagger:
					// Every Wp kind stores a SkillParamWeapon built from the same kind.
					// GetWeaponAttackMod later casts entries found under these keys back to
					// SkillParamWeapon, so a different type stored here would make that cast fail.
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpStaff:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpMace:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpClub:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpGreatClub:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpShortSword:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpLongSword:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpGreatSword:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpRapier:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpAxe:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpBattleAxe:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpGreatAxe:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpHammer:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpGreatHammer:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpThrowing:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpBow:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpGreatBow:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpCrossBow:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpGreatCrossBow:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpClaw:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpFang:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;
				case SkillParameter.SkillKinds.WpDashOneself:
					skill_list.Add(sk, new SkillParamWeapon(sk));
					break;

				//鎧技能
				case SkillParameter.SkillKinds.AmRobe:
					// Armor kinds all become SkillParamArmor objects constructed with their own
					// kind; GetArmorDefenceMod casts whatever it finds under these keys to that
					// type.
					skill_list.Add(sk, new SkillParamArmor(sk));
					break;
				case SkillParameter.SkillKinds.AmCloth:
					skill_list.Add(sk, new SkillParamArmor(sk));
					break;
				case SkillParameter.SkillKinds.AmLeather:
					skill_list.Add(sk, new SkillParamArmor(sk));
					break;
				case SkillParameter.SkillKinds.AmChain:
					skill_list.Add(sk, new SkillParamArmor(sk));
					break;
				case SkillParameter.SkillKinds.AmScale:
					skill_list.Add(sk, new SkillParamArmor(sk));
					break;
				case SkillParameter.SkillKinds.AmPlate:
					skill_list.Add(sk, new SkillParamArmor(sk));
					break;

				//盾技能
				case SkillParameter.SkillKinds.ShdSmall:
					// Shield kinds all become SkillParamShield objects; GetShieldDefenceMod relies
					// on this type when it casts the entry it finds.
					skill_list.Add(sk, new SkillParamShield(sk));
					break;
				case SkillParameter.SkillKinds.ShdLarge:
					skill_list.Add(sk, new SkillParamShield(sk));
					break;
				case SkillParameter.SkillKinds.ShdGreat:
					skill_list.Add(sk, new SkillParamShield(sk));
					break;

				//共通パッシブスキル
				case SkillParameter.SkillKinds.CC_MagicResist:
					// The shared magic resistance passive is built without the character, unlike
					// the spell entries that follow.
					skill_list.Add(sk, new SkillParamMagicResistance());
					break;

				//モンクの僧兵魔法
				case SkillParameter.SkillKinds.Pmgk_Cure1:
					// The single-target cure tiers share one class and differ only in the second
					// argument: Pmgk_Cure1 passes 1, Pmgk_Cure2 passes 2 and Pmgk_Cure3 passes 3.
					// Each tier is still a separate key, so a character can hold several tiers at
					// once.
					skill_list.Add(sk, new SkillParamPmgkCure(cs, 1));
					break;
				case SkillParameter.SkillKinds.Pmgk_Cure2:
					skill_list.Add(sk, new SkillParamPmgkCure(cs, 2));
					break;
				case SkillParameter.SkillKinds.Pmgk_Cure3:
					skill_list.Add(sk, new SkillParamPmgkCure(cs, 3));
					break;
				case SkillParameter.SkillKinds.Pmgk_CureMax:
					break;
				case SkillParameter.SkillKinds.Pmgk_CureAll1:
					// The party-wide cure tiers follow the same pattern with SkillParamPmgkCureAll
					// and tier numbers 1 to 3, stored under their own keys apart from the
					// single-target tiers.
					skill_list.Add(sk, new SkillParamPmgkCureAll(cs, 1));
					break;
				case SkillParameter.SkillKinds.Pmgk_CureAll2:
					skill_list.Add(sk, new SkillParamPmgkCureAll(cs, 2));
					break;
				case SkillParameter.SkillKinds.Pmgk_CureAll3:
					skill_list.Add(sk, new SkillParamPmgkCureAll(cs, 3));
					break;
				case SkillParameter.SkillKinds.Pmgk_CureMaxAll:
					break;
				case SkillParameter.SkillKinds.Pmgk_RemovePoison:
					// Each status-removal spell has its own class constructed with cs. The All
					// variants further down are separate classes and separate keys, not a flag on
					// the single-target ones.
					skill_list.Add(sk, new SkillParamPmgkRemovePoison(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveParalysis:
					skill_list.Add(sk, new SkillParamPmgkRemoveParalysis(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveDisease:
					skill_list.Add(sk, new SkillParamPmgkRemoveDisease(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveCurse:
					skill_list.Add(sk, new SkillParamPmgkRemoveCurse(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveStone:
					skill_list.Add(sk, new SkillParamPmgkRemoveStone(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveFear:
					skill_list.Add(sk, new SkillParamPmgkRemoveFear(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveBadConditions:
					skill_list.Add(sk, new SkillParamPmgkRemoveBadConditions(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemovePoisonAll:
					skill_list.Add(sk, new SkillParamPmgkRemovePoisonAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveParalysisAll:
					skill_list.Add(sk, new SkillParamPmgkRemoveParalysisAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveDiseaseAll:
					skill_list.Add(sk, new SkillParamPmgkRemoveDiseaseAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveCurseAll:
					skill_list.Add(sk, new SkillParamPmgkRemoveCurseAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveStoneAll:
					skill_list.Add(sk, new SkillParamPmgkRemoveStoneAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveFearAll:
					skill_list.Add(sk, new SkillParamPmgkRemoveFearAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll:
					skill_list.Add(sk, new SkillParamPmgkRemoveBadConditionsAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_Raise:
					// Raise is built from cs like the other monk spells.
					skill_list.Add(sk, new SkillParamPmgkRaise(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_RaiseAndCure:
					break;
				case SkillParameter.SkillKinds.Pmgk_RaiseAndCureMax:
					break;
				case SkillParameter.SkillKinds.Pmgk_EnhanceAttack:
					// The four enhancement spells each have a single-target class here and an All
					// class below; learning one does not grant the other.
					skill_list.Add(sk, new SkillParamPmgkEnhanceAttack(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_EnhanceDefense:
					skill_list.Add(sk, new SkillParamPmgkEnhanceDefense(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_EnhanceDamage:
					skill_list.Add(sk, new SkillParamPmgkEnhanceDamage(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_EnhanceDamageReduction:
					skill_list.Add(sk, new SkillParamPmgkEnhanceDamageReduction(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_EnhanceAttackAll:
					skill_list.Add(sk, new SkillParamPmgkEnhanceAttackAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_EnhanceDefenseAll:
					skill_list.Add(sk, new SkillParamPmgkEnhanceDefenseAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_EnhanceDamageAll:
					skill_list.Add(sk, new SkillParamPmgkEnhanceDamageAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_EnhanceDamageReductionAll:
					skill_list.Add(sk, new SkillParamPmgkEnhanceDamageReductionAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_EnhanceEverything:
					break;
				case SkillParameter.SkillKinds.Pmgk_ParalyzeUndead:
					// The anti-undead and anti-demon spells each come in a single-target and an
					// All form, every one a distinct class and key built from cs.
					skill_list.Add(sk, new SkillParamPmgkParalyzeUndead(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_ReturnToDust:
					skill_list.Add(sk, new SkillParamPmgkReturnToDust(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_PurifySoul:
					skill_list.Add(sk, new SkillParamPmgkPurifySoul(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_ParalyzeUndeadAll:
					skill_list.Add(sk, new SkillParamPmgkParalyzeUndeadAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_ReturnToDustAll:
					skill_list.Add(sk, new SkillParamPmgkReturnToDustAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_PurifySoulAll:
					skill_list.Add(sk, new SkillParamPmgkPurifySoulAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_ParalyzeDemon:
					skill_list.Add(sk, new SkillParamPmgkParalyzeDemon(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_ReturnToHell:
					skill_list.Add(sk, new SkillParamPmgkReturnToHell(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_ParalyzeDemonAll:
					skill_list.Add(sk, new SkillParamPmgkParalyzeDemonAll(cs));
					break;
				case SkillParameter.SkillKinds.Pmgk_ReturnToHellAll:
					skill_list.Add(sk, new SkillParamPmgkReturnToHellAll(cs));
					break;

				//魔術師の魔導魔法
				case SkillParameter.SkillKinds.Wmgk_MagicShot:
					// Each wizard spell class takes cs. AddOrLevelupSkill later calls
					// RecalcMaxUses(cs) on magic entries, so the character passed in at each stage
					// is what their use counts are computed from.
					skill_list.Add(sk, new SkillParamWmgkMagicShot(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_FireShot:
					skill_list.Add(sk, new SkillParamWmgkFireShot(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_IceShot:
					skill_list.Add(sk, new SkillParamWmgkIceShot(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_EnchantWeaponFire:
					skill_list.Add(sk, new SkillParamWmgkEnchantWeaponFire(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_EnchantWeaponCold:
					skill_list.Add(sk, new SkillParamWmgkEnchantWeaponCold(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_FireBall:
					skill_list.Add(sk, new SkillParamWmgkFireBall(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_ColdRay:
					skill_list.Add(sk, new SkillParamWmgkColdRay(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_ForceMissile:
					skill_list.Add(sk, new SkillParamWmgkForceMissile(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_FireStorm:
					skill_list.Add(sk, new SkillParamWmgkFireStorm(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_IceStorm:
					skill_list.Add(sk, new SkillParamWmgkIceStorm(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_Sleep:
					skill_list.Add(sk, new SkillParamWmgkSleep(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage:
					skill_list.Add(sk, new SkillParamWmgkReflectionOfPhysicalDamage(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_Fog:
					// Fog, DustStrom and Mirage are each separate classes and keys, built from cs
					// like the other wizard spells.
					skill_list.Add(sk, new SkillParamWmgkFog(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_DustStrom:
					skill_list.Add(sk, new SkillParamWmgkDustStrom(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_Mirage:
					skill_list.Add(sk, new SkillParamWmgkMirage(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_NightScope:
					// NightScope and MagicGoggle each have a single-target and an All form stored
					// under separate keys.
					skill_list.Add(sk, new SkillParamWmgkNightScope(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_NightScopeAll:
					skill_list.Add(sk, new SkillParamWmgkNightScopeAll(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_MagicGoggle:
					skill_list.Add(sk, new SkillParamWmgkMagicGoggle(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_MagicGoggleAll:
					skill_list.Add(sk, new SkillParamWmgkMagicGoggleAll(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_Morass:
					break;
				case SkillParameter.SkillKinds.Wmgk_Marionettes:
					break;
				case SkillParameter.SkillKinds.Wmgk_Handstand:
					break;
				case SkillParameter.SkillKinds.Wmgk_MutateStone:
					skill_list.Add(sk, new SkillParamWmgkMutateStone(cs));
					break;

				//ネクロマンサーの黒魔法
				case SkillParameter.SkillKinds.Nmgk_NecroTouch:
					// Necromancer spells follow the same construction pattern as the other spell
					// groups, one class per kind, each built from cs.
					skill_list.Add(sk, new SkillParamNmgkNecroTouch(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_Fear:
					skill_list.Add(sk, new SkillParamNmgkFear(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_Paralyze:
					skill_list.Add(sk, new SkillParamNmgkParalyze(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_ParalyzeAll:
					skill_list.Add(sk, new SkillParamNmgkParalyzeAll(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_Curse:
					skill_list.Add(sk, new SkillParamNmgkCurse(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_CurseAll:
					skill_list.Add(sk, new SkillParamNmgkCurseAll(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_Death:
					skill_list.Add(sk, new SkillParamNmgkDeath(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_DeathAll:
					skill_list.Add(sk, new SkillParamNmgkDeathAll(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_EnergyAbsorb:
					break;
				case SkillParameter.SkillKinds.Nmgk_ControlUndead:
					skill_list.Add(sk, new SkillParamNmgkControlUndead(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_ControlUndeadAll:
					skill_list.Add(sk, new SkillParamNmgkControlUndeadAll(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_DeadToUndead:
					skill_list.Add(sk, new SkillParamNmgkDeadToUndead(cs));
					break;
				case SkillParameter.SkillKinds.Nmgk_MutateLich:
					skill_list.Add(sk, new SkillParamNmgkMutateLich(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_Charm:
					// These Wmgk charm, domination and brainwash kinds sit in this block but are
					// built the same way as the other spell kinds, each with cs, and in both
					// single-target and All forms.
					skill_list.Add(sk, new SkillParamWmgkCharm(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_CharmAll:
					skill_list.Add(sk, new SkillParamWmgkCharmAll(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_PsychoDominate:
					skill_list.Add(sk, new SkillParamWmgkPsychoDominate(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_PsychoDominateAll:
					skill_list.Add(sk, new SkillParamWmgkPsychoDominateAll(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_Brainwash:
					skill_list.Add(sk, new SkillParamWmgkBrainwash(cs));
					break;
				case SkillParameter.SkillKinds.Wmgk_BrainwashAll:
					skill_list.Add(sk, new SkillParamWmgkBrainwashAll(cs));
					break;

				//占い師の占星魔法
				case SkillParameter.SkillKinds.COMmgk_ResistFire:
					// The resistance spells use one class per element, single-target first and
					// then the All forms, all built from cs.
					skill_list.Add(sk, new SkillParamCOMmgkResistFire(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_ResistCold:
					skill_list.Add(sk, new SkillParamCOMmgkResistCold(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_ResistMagic:
					skill_list.Add(sk, new SkillParamCOMmgkResistMagic(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy:
					skill_list.Add(sk, new SkillParamCOMmgkResistNegativeEnergy(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_ResistFireAll:
					skill_list.Add(sk, new SkillParamCOMmgkResistFireAll(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_ResistColdAll:
					skill_list.Add(sk, new SkillParamCOMmgkResistColdAll(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_ResistMagicAll:
					skill_list.Add(sk, new SkillParamCOMmgkResistMagicAll(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll:
					skill_list.Add(sk, new SkillParamCOMmgkResistNegativeEnergyAll(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_ResistEverything:
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceStrength:
					// The single-target attribute boosts come from static factory methods on one
					// class, one per attribute, rather than from separate subclasses; CreateStr
					// through CreateLuck each take cs.
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatus.CreateStr(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceAgility:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatus.CreateAgi(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceDexterity:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatus.CreateDex(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceVitality:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatus.CreateVit(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligence:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatus.CreateInt(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritual:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatus.CreateSpr(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceCharisma:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatus.CreateChr(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceLuck:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatus.CreateLuck(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceStrengthAll:
					// The All variants use the parallel factory methods on
					// SkillParamCOMmgkEnhanceStatusAll, which keeps them separate entries from the
					// single-target boosts of the same attribute.
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatusAll.CreateStr(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceAgilityAll:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatusAll.CreateAgi(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceDexterityAll:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatusAll.CreateDex(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceVitalityAll:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatusAll.CreateVit(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligenceAll:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatusAll.CreateInt(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritualAll:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatusAll.CreateSpr(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceCharismaAll:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatusAll.CreateChr(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceLuckAll:
					skill_list.Add(sk, SkillParamCOMmgkEnhanceStatusAll.CreateLuck(cs));
					break;
				case SkillParameter.SkillKinds.COMmgk_EnhanceStatusEverything:
					break;

				//戦士の戦技
				case SkillParameter.SkillKinds.CF_HitPoint:
					// Fighter techniques are parameterless objects. The character is not consulted
					// when they are built; their requirements are checked separately through the
					// static IsLearnable calls in IsLearnableSkill.
					skill_list.Add(sk, new SkillParamCFHitPoint());
					break;
				case SkillParameter.SkillKinds.CF_AttackSwapStr:
					skill_list.Add(sk, new SkillParamCFAttackSwapStr());
					break;
				case SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr:
					skill_list.Add(sk, new SkillParamCFAntiImpedimentSwapStr());
					break;
				case SkillParameter.SkillKinds.CF_TwoHandedFighting:
					skill_list.Add(sk, new SkillParamCFTwoHandedFighting());
					break;
				case SkillParameter.SkillKinds.CF_TwoWeaponFighting:
					skill_list.Add(sk, new SkillParamCFTwoWeaponFighting());
					break;
				case SkillParameter.SkillKinds.CF_ShieldDamageReduction:
					skill_list.Add(sk, new SkillParamCFShieldDamageReduction());
					break;
				case SkillParameter.SkillKinds.CF_Evasion:
					skill_list.Add(sk, new SkillParamCFEvasion());
					break;
				case SkillParameter.SkillKinds.CF_Parry:
					skill_list.Add(sk, new SkillParamCFParry());
					break;
				case SkillParameter.SkillKinds.CF_CriticalProbability:
					skill_list.Add(sk, new SkillParamCFCriticalProbability());
					break;
				case SkillParameter.SkillKinds.CF_CriticalRate:
					skill_list.Add(sk, new SkillParamCFCriticalRate());
					break;
				case SkillParameter.SkillKinds.CF_CombinationAttack:
					skill_list.Add(sk, new SkillParamCFCombinationAttack());
					break;
				case SkillParameter.SkillKinds.CF_CounterAttack:
					skill_list.Add(sk, new SkillParamCFCounterAttack());
					break;
				case SkillParameter.SkillKinds.CF_Strength:
					skill_list.Add(sk, new SkillParamCFStrength());
					break;
				case SkillParameter.SkillKinds.CF_DefenceAction:
					skill_list.Add(sk, new SkillParamCFDefenceAction());
					break;
				case SkillParameter.SkillKinds.CF_DefenceAntiImpediment:
					skill_list.Add(sk, new SkillParamCFDefenceAntiImpediment());
					break;
				case SkillParameter.SkillKinds.CF_PowerAttack:
					break;
				case SkillParameter.SkillKinds.CF_PrecisionAttack:
					break;
				case SkillParameter.SkillKinds.CF_Feint:
					break;
				case SkillParameter.SkillKinds.CF_ThrustAttack:
					break;

				//盗賊の盗技
				case SkillParameter.SkillKinds.CT_HitPoint:
					// Thief techniques are likewise built without the character, one class per
					// kind.
					skill_list.Add(sk, new SkillParamCTHitPoint());
					break;
				case SkillParameter.SkillKinds.CT_Agility:
					skill_list.Add(sk, new SkillParamCTAgility());
					break;
				case SkillParameter.SkillKinds.CT_Dexterity:
					skill_list.Add(sk, new SkillParamCTDexterity());
					break;
				case SkillParameter.SkillKinds.CT_Release:
					skill_list.Add(sk, new SkillParamCTRelease());
					break;
				case SkillParameter.SkillKinds.CT_Sense:
					skill_list.Add(sk, new SkillParamCTSense());
					break;
				case SkillParameter.SkillKinds.CT_Hide:
					skill_list.Add(sk, new SkillParamCTHide());
					break;
				case SkillParameter.SkillKinds.CT_Escape:
					skill_list.Add(sk, new SkillParamCTEscape());
					break;
				case SkillParameter.SkillKinds.CT_CriticalAttack:
					break;

				//魔術師の賢技
				case SkillParameter.SkillKinds.CW_HitPoint:
					// Wizard techniques, including the fire and cold magic enhancements, are
					// parameterless objects.
					skill_list.Add(sk, new SkillParamCWHitPoint());
					break;
				case SkillParameter.SkillKinds.CW_Intelligence:
					skill_list.Add(sk, new SkillParamCWIntelligence());
					break;
				case SkillParameter.SkillKinds.CW_EnhanceMagicFire:
					skill_list.Add(sk, new SkillParamCWEnhanceMagicFire());
					break;
				case SkillParameter.SkillKinds.CW_EnhanceMagicCold:
					skill_list.Add(sk, new SkillParamCWEnhanceMagicCold());
					break;

				//僧侶の聖技
				case SkillParameter.SkillKinds.CP_HitPoint:
					// Priest techniques, including the cure enhancement, are parameterless
					// objects.
					skill_list.Add(sk, new SkillParamCPHitPoint());
					break;
				case SkillParameter.SkillKinds.CP_Spiritual:
					skill_list.Add(sk, new SkillParamCPSpiritual());
					break;
				case SkillParameter.SkillKinds.CP_EnhanceMagicCure:
					skill_list.Add(sk, new SkillParamCPEnhanceMagicCure());
					break;

				//戦闘時のみ作用する発動技能
				case SkillParameter.SkillKinds.CC_AntiImpediment:
					// Combat-only triggered abilities. CB_Berserk is the one entry in this group
					// whose constructor takes cs.
					skill_list.Add(sk, new SkillParamCCAntiImpediment());
					break;
				case SkillParameter.SkillKinds.CC_Impediment:
					skill_list.Add(sk, new SkillParamCCImpediment());
					break;
				case SkillParameter.SkillKinds.CC_Forestalling:
					skill_list.Add(sk, new SkillParamCCForestalling());
					break;
				case SkillParameter.SkillKinds.CC_DefenceDamageReduction:
					skill_list.Add(sk, new SkillParamCCDefenceDamageReduction());
					break;
				case SkillParameter.SkillKinds.CB_Berserk:
					skill_list.Add(sk, new SkillParamCBBerserk(cs));
					break;

				//人の技能
				case SkillParameter.SkillKinds.RHum_HitPoint:
					// Race skills use a distinct class per attribute for each race. The same
					// attribute for two races, such as RHum_Strength and RDwf_Strength, gives
					// separate kinds and separate entries, so holding one has no effect on the
					// other.
					skill_list.Add(sk, new SkillParamRHumHitPoint());
					break;
				case SkillParameter.SkillKinds.RHum_Strength:
					skill_list.Add(sk, new SkillParamRHumStrength());
					break;
				case SkillParameter.SkillKinds.RHum_Agility:
					skill_list.Add(sk, new SkillParamRHumAgility());
					break;
				case SkillParameter.SkillKinds.RHum_Dexterity:
					skill_list.Add(sk, new SkillParamRHumDexterity());
					break;
				case SkillParameter.SkillKinds.RHum_Vitality:
					skill_list.Add(sk, new SkillParamRHumVitality());
					break;
				case SkillParameter.SkillKinds.RHum_Intelligence:
					skill_list.Add(sk, new SkillParamRHumIntelligence());
					break;
				case SkillParameter.SkillKinds.RHum_Spiritual:
					skill_list.Add(sk, new SkillParamRHumSpiritual());
					break;
				case SkillParameter.SkillKinds.RHum_Charisma:
					skill_list.Add(sk, new SkillParamRHumCharisma());
					break;
				case SkillParameter.SkillKinds.RHum_Luck:
					skill_list.Add(sk, new SkillParamRHumLuck());
					break;

				//エルフの技能
				case SkillParameter.SkillKinds.RElf_HitPoint:
					// Elf skills mix attribute bonuses with passives such as the armor magic
					// penalty reduction, sleep resistance and night vision, each in its own class.
					skill_list.Add(sk, new SkillParamRElfHitPoint());
					break;
				case SkillParameter.SkillKinds.RElf_Agility:
					skill_list.Add(sk, new SkillParamRElfAgility());
					break;
				case SkillParameter.SkillKinds.RElf_Intelligence:
					skill_list.Add(sk, new SkillParamRElfIntelligence());
					break;
				case SkillParameter.SkillKinds.RElf_Charisma:
					skill_list.Add(sk, new SkillParamRElfCharisma());
					break;
				case SkillParameter.SkillKinds.RElf_DecreaseArmorMagicPenalty:
					skill_list.Add(sk, new SkillParamRElfDecreaseArmorMagicPenalty());
					break;
				case SkillParameter.SkillKinds.RElf_SleepResist:
					skill_list.Add(sk, new SkillParamRElfSleepResist());
					break;
				case SkillParameter.SkillKinds.RElf_NightVision:
					skill_list.Add(sk, new SkillParamRElfNightVision());
					break;

				//ドワーフの技能
				case SkillParameter.SkillKinds.RDwf_HitPoint:
					// Dwarf attribute skills, each a parameterless object.
					skill_list.Add(sk, new SkillParamRDwfHitPoint());
					break;
				case SkillParameter.SkillKinds.RDwf_Strength:
					skill_list.Add(sk, new SkillParamRDwfStrength());
					break;
				case SkillParameter.SkillKinds.RDwf_Dexterity:
					skill_list.Add(sk, new SkillParamRDwfDexterity());
					break;
				case SkillParameter.SkillKinds.RDwf_Vitality:
					skill_list.Add(sk, new SkillParamRDwfVitality());
					break;
				case SkillParameter.SkillKinds.RDwf_ShieldAttack:
					break;

				//ミノタウロスの技能
				case SkillParameter.SkillKinds.RMino_HitPoint:
					// Minotaur skills, including the damage reduction passive, each a
					// parameterless object.
					skill_list.Add(sk, new SkillParamRMinoHitPoint());
					break;
				case SkillParameter.SkillKinds.RMino_Strength:
					skill_list.Add(sk, new SkillParamRMinoStrength());
					break;
				case SkillParameter.SkillKinds.RMino_Vitality:
					skill_list.Add(sk, new SkillParamRMinoVitality());
					break;
				case SkillParameter.SkillKinds.RMino_DamageReduction:
					skill_list.Add(sk, new SkillParamRMinoDamageReduction());
					break;
				case SkillParameter.SkillKinds.RMino_DamageUp:
					break;
				case SkillParameter.SkillKinds.RMino_ChargeAttack:
					break;

				//要経験値蓄積スキル(Status)
				case SkillParameter.SkillKinds.RS_HitPoint:
					// Experience-accumulating status skills. When these objects are
					// SkillParamLearningLevel instances, AddOrLevelupSkill raises their level by
					// one step per call after they are first added here.
					skill_list.Add(sk, new SkillParamRSHitPoint());
					break;
				case SkillParameter.SkillKinds.RS_Strength:
					skill_list.Add(sk, new SkillParamRSStrength());
					break;
				case SkillParameter.SkillKinds.RS_Agility:
					skill_list.Add(sk, new SkillParamRSAgility());
					break;
				case SkillParameter.SkillKinds.RS_Dexterity:
					skill_list.Add(sk, new SkillParamRSDexterity());
					break;
				case SkillParameter.SkillKinds.RS_Vitality:
					skill_list.Add(sk, new SkillParamRSVitality());
					break;
				case SkillParameter.SkillKinds.RS_Intelligence:
					skill_list.Add(sk, new SkillParamRSIntelligence());
					break;
				case SkillParameter.SkillKinds.RS_Spiritual:
					skill_list.Add(sk, new SkillParamRSSpiritual());
					break;
				case SkillParameter.SkillKinds.RS_Charisma:
					skill_list.Add(sk, new SkillParamRSCharisma());
					break;
				case SkillParameter.SkillKinds.RS_Luck:
					skill_list.Add(sk, new SkillParamRSLuck());
					break;

				//要経験値蓄積スキル(Others)
				case SkillParameter.SkillKinds.RS_Attack:
					// Experience-accumulating combat skills for attack, damage, defense and damage
					// reduction, added the same way as the status ones above.
					skill_list.Add(sk, new SkillParamRSAttack());
					break;
				case SkillParameter.SkillKinds.RS_Damage:
					skill_list.Add(sk, new SkillParamRSDamage());
					break;
				case SkillParameter.SkillKinds.RS_Defense:
					skill_list.Add(sk, new SkillParamRSDefense());
					break;
				case SkillParameter.SkillKinds.RS_DamageReduction:
					skill_list.Add(sk, new SkillParamRSDamageReduction());
					break;

				// A kind with no case here, including Unknown, adds nothing and raises no error,
				// so IsLearnedSkill stays false for it afterwards.
				default:
					break;
			}
		}

		///要経験値蓄積スキルまたは魔法スキルなら、必要経験値で新規習得かレベルアップ。
		public bool AddOrLevelupSkill(SkillParameter.SkillKinds sk, CharStatus cs) {
			//所持済みか
			if (skill_list.ContainsKey(sk)) {
				// The key is known to be present here, so the indexer cannot throw.
				SkillParameter sp = skill_list[sk];

				//要経験値蓄積スキル
				if (sp is SkillParamLearningLevel) {
					// Only learning-level entries can advance. Magic is tested inside that branch,
					// so a SkillParamMagic reached here is also a SkillParamLearningLevel and gets
					// extra bookkeeping for its use counts.
					if (sp is SkillParamMagic) {
						//魔法/特技
						SkillParamMagic spm = (SkillParamMagic)sp;
						//熟練度が最大ではなければ
						if (spm.MaxSkillLevel > spm.SkillLevel) {
							// Example: SkillLevel 2 with MaxSkillLevel 3 passes the check and
							// becomes 3; on the next call, 3 is not below 3, so the method falls
							// through to return false.
							spm.SkillLevel += 1;							//スキルレベルアップ
							// Use counts are recomputed after the level changes, so RecalcMaxUses
							// sees the new level together with the current character status.
							spm.RecalcMaxUses(cs);
							// Refills the remaining uses to the new maximum. Doing this before
							// RecalcMaxUses would copy the old maximum instead.
							spm.RemainsUses = spm.MaxUses;
							return true;
						}
					} else {
						//パッシブスキル
						SkillParamLearningLevel spl = (SkillParamLearningLevel)sp;
						//熟練度が最大ではなければ
						if (spl.MaxSkillLevel > spl.SkillLevel) {
							// Passive learning-level skills only change their level; they have no
							// use counts to refresh.
							spl.SkillLevel += 1;							//スキルレベルアップ
							return true;
						}
					}
				}

				// False covers both a learning-level skill already at its maximum and any owned
				// entry that is not a SkillParamLearningLevel, whose level this method never
				// changes.
				return false;

			} else {
				//所持していない
				SetSkill(sk, cs);
				// An unowned kind is handed to SetSkill, which builds and stores the entry at its
				// initial state; the method reports true once that call returns.
				return true;
			}
		}

		///要経験値蓄積スキルまたは魔法スキルなら、必要経験値で新規習得かレベルアップ。
		public void AddOrLevelupSkills(List<SkillParameter.SkillKinds> slst, CharStatus cs) {
			//スキル決定
			foreach (SkillParameter.SkillKinds sk in slst) {
				// The boolean from each call is discarded, so callers cannot tell which kinds
				// advanced. Because the list is processed in order, a kind that appears twice in
				// slst and that SetSkill stores is added on its first occurrence and levelled once
				// for each later one.
				AddOrLevelupSkill(sk, cs);
			}
		}

		///武器種別からスキル種別を求める
		public SkillParameter.SkillKinds Wpk2Sk(WeaponParameter.WeaponKinds wk) {
			// Several weapon kinds share one skill: ThrowingDagger, ThrowingAxe and ThrowingHammer
			// all give WpThrowing; ShortBow and LongBow give WpBow; LightCrossBow and
			// HeavyCrossBow give WpCrossBow. Learning WpBow therefore makes both bows equippable
			// and gives both the same modifier. Weapon kinds not listed return Unknown.
			switch (wk) {
				case WeaponParameter.WeaponKinds.Dagger:
					return SkillParameter.SkillKinds.WpDagger;
				case WeaponParameter.WeaponKinds.Staff:
					return SkillParameter.SkillKinds.WpStaff;
				case WeaponParameter.WeaponKinds.Mace:
					return SkillParameter.SkillKinds.WpMace;
				case WeaponParameter.WeaponKinds.Club:
					return SkillParameter.SkillKinds.WpClub;
				case WeaponParameter.WeaponKinds.GreatClub:
					return SkillParameter.SkillKinds.WpGreatClub;
				case WeaponParameter.WeaponKinds.ShortSword:
					return SkillParameter.SkillKinds.WpShortSword;
				case WeaponParameter.WeaponKinds.LongSword:
					return SkillParameter.SkillKinds.WpLongSword;
				case WeaponParameter.WeaponKinds.GreatSword:
					return SkillParameter.SkillKinds.WpGreatSword;
				case WeaponParameter.WeaponKinds.Rapier:
					return SkillParameter.SkillKinds.WpRapier;
				case WeaponParameter.WeaponKinds.Axe:
					return SkillParameter.SkillKinds.WpAxe;
				case WeaponParameter.WeaponKinds.BattleAxe:
					return SkillParameter.SkillKinds.WpBattleAxe;
				case WeaponParameter.WeaponKinds.GreatAxe:
					return SkillParameter.SkillKinds.WpGreatAxe;
				case WeaponParameter.WeaponKinds.Hammer:
					return SkillParameter.SkillKinds.WpHammer;
				case WeaponParameter.WeaponKinds.GreatHammer:
					return SkillParameter.SkillKinds.WpGreatHammer;
				case WeaponParameter.WeaponKinds.ThrowingDagger:
				case WeaponParameter.WeaponKinds.ThrowingAxe:
				case WeaponParameter.WeaponKinds.ThrowingHammer:
					return SkillParameter.SkillKinds.WpThrowing;
				case WeaponParameter.WeaponKinds.ShortBow:
				case WeaponParameter.WeaponKinds.LongBow:
					return SkillParameter.SkillKinds.WpBow;
				case WeaponParameter.WeaponKinds.GreatBow:
					return SkillParameter.SkillKinds.WpGreatBow;
				case WeaponParameter.WeaponKinds.LightCrossBow:
				case WeaponParameter.WeaponKinds.HeavyCrossBow:
					return SkillParameter.SkillKinds.WpCrossBow;
				case WeaponParameter.WeaponKinds.GreatCrossBow:
					return SkillParameter.SkillKinds.WpGreatCrossBow;
				case WeaponParameter.WeaponKinds.Fang:
					return SkillParameter.SkillKinds.WpFang;
				case WeaponParameter.WeaponKinds.Claw:
					return SkillParameter.SkillKinds.WpClaw;
				case WeaponParameter.WeaponKinds.DashOneself:
					return SkillParameter.SkillKinds.WpDashOneself;
				default:
					return SkillParameter.SkillKinds.Unknown;
			}
		}
		///防具種別からスキル種別を求める
		public SkillParameter.SkillKinds Apk2Sk(ArmorParameter.ArmorKinds ak) {
			// Maps each armor kind one-to-one to its armor skill, for example ChainMail to
			// AmChain. Any other armor kind returns Unknown.
			switch (ak) {
				case ArmorParameter.ArmorKinds.Robe:
					return SkillParameter.SkillKinds.AmRobe;
				case ArmorParameter.ArmorKinds.ClothArmor:
					return SkillParameter.SkillKinds.AmCloth;
				case ArmorParameter.ArmorKinds.LeatherArmor:
					return SkillParameter.SkillKinds.AmLeather;
				case ArmorParameter.ArmorKinds.ChainMail:
					return SkillParameter.SkillKinds.AmChain;
				case ArmorParameter.ArmorKinds.ScaleArmor:
					return SkillParameter.SkillKinds.AmScale;
				case ArmorParameter.ArmorKinds.PlateArmor:
					return SkillParameter.SkillKinds.AmPlate;
				default:
					return SkillParameter.SkillKinds.Unknown;
			}
		}
		///盾種別からスキル種別を求める
		public SkillParameter.SkillKinds Spk2Sk(ShieldParameter.ShieldKinds sk) {
			// The parameter sk here is a shield kind, not a skill kind. Each of the three shield
			// kinds maps to its own skill, and anything else returns Unknown.
			switch (sk) {
				case ShieldParameter.ShieldKinds.Small:
					return SkillParameter.SkillKinds.ShdSmall;
				case ShieldParameter.ShieldKinds.Large:
					return SkillParameter.SkillKinds.ShdLarge;
				case ShieldParameter.ShieldKinds.Great:
					return SkillParameter.SkillKinds.ShdGreat;
				default:
					return SkillParameter.SkillKinds.Unknown;
			}
		}
		///武器が装備可能か調べる。
		public bool EquipableWeapon(WeaponParameter wp) {
			// Equipability means only that the mapped skill kind is a key in the list. SetSkill
			// stores nothing under Unknown, so a weapon kind without a mapping reports false
			// unless such a key came in through Read or Clone.
			SkillParameter.SkillKinds sk = Wpk2Sk(wp.WeaponKind);
			if (!skill_list.ContainsKey(sk)) {
				return false;
			} else {
				return true;
			}
		}
		///防具が装備可能か調べる。
		public bool EquipableArmor(ArmorParameter ap) {
			// Same rule as for weapons: the armor can be worn only when its mapped armor skill is
			// present.
			SkillParameter.SkillKinds sk = Apk2Sk(ap.ArmorKind);
			if (!skill_list.ContainsKey(sk)) {
				return false;
			} else {
				return true;
			}
		}
		///盾が装備可能か調べる。
		public bool EquipableShield(ShieldParameter sp) {
			// Same rule for shields: the mapped shield skill must be a key in the list.
			SkillParameter.SkillKinds sk = Spk2Sk(sp.ShieldKind);
			if (!skill_list.ContainsKey(sk)) {
				return false;
			} else {
				return true;
			}
		}

		///指定した武器の攻撃力・判定値修正値を求める。
		public int GetWeaponAttackMod(WeaponParameter wp) {
			// A missing skill gives 0, the same as no bonus, rather than an error, so callers can
			// add the result unconditionally.
			SkillParameter.SkillKinds sk = Wpk2Sk(wp.WeaponKind);
			if (!skill_list.ContainsKey(sk)) {
				return 0;
			} else {
				// The cast assumes the entry under a weapon kind is a SkillParamWeapon, as
				// SetSkill creates it; an entry of another type under that key would throw
				// InvalidCastException.
				SkillParamWeapon spw = (SkillParamWeapon)skill_list[sk];
				return spw.AttackMod();
			}
		}

		///指定した防具の防御力修正値を求める。
		public int GetArmorDefenceMod(ArmorParameter ap) {
			// Unskilled armor gives 0; two armor kinds never share a skill, so each modifier is
			// tied to exactly one armor kind.
			SkillParameter.SkillKinds sk = Apk2Sk(ap.ArmorKind);
			if (!skill_list.ContainsKey(sk)) {
				return 0;
			} else {
				// The cast relies on SetSkill storing SkillParamArmor objects under armor keys.
				SkillParamArmor spa = (SkillParamArmor)skill_list[sk];
				return spa.ArmorDefenceMod();
			}
		}

		///指定した盾の防御力修正値を求める。
		public int GetShieldDefenceMod(ShieldParameter sp) {
			// Unskilled shields give 0, the same as no bonus.
			SkillParameter.SkillKinds sk = Spk2Sk(sp.ShieldKind);
			if (!skill_list.ContainsKey(sk)) {
				return 0;
			} else {
				// The cast relies on SetSkill storing SkillParamShield objects under shield keys.
				SkillParamShield spd = (SkillParamShield)skill_list[sk];
				return spd.ShieldDefenceMod();
			}
		}

		//ファイル
		///書込
		public virtual void Write(BinaryWriter w) {
			// Layout: int version 1, int count, then each skill's own record in the list's sorted
			// key order. Read accepts only version 1, so any change to this layout must change the
			// number here and the check in Read together.
			int version = 1;

			//書き込むBST
			w.Write(version);							//int バージョンID

			//Val
			{
				// The count is written up front because nothing here marks where the per-skill
				// records end; Read loops exactly this many times.
				w.Write(skill_list.Count);
				foreach (SkillParameter sp in skill_list.Values) {
					// Each skill writes its own record. SkillParameter.ReadCreate must consume
					// exactly what this produces, or every following record is read misaligned.
					sp.Write(w);
				}
			}

		}
		///読込
		public virtual void Read(BinaryReader r) {
			// Reads fields in the same order Write wrote them.
			int version = r.ReadInt32();				//int バージョンID
			// Any version other than 1 aborts with a plain Exception. skill_list keeps its
			// previous value in that case, because it is only replaced below.
			if (version != 1) { throw new Exception("バージョンの不一致 CharSkills"); }

			//Val
			{
				int count = r.ReadInt32();
				// The old list is discarded and replaced; count is only a capacity hint here. A
				// negative count from a damaged stream makes this constructor throw
				// ArgumentOutOfRangeException.
				skill_list = new SortedList<SkillParameter.SkillKinds, SkillParameter>(count);
				for (int i = 0; i < count; i++) {					//int skill_kind
					// ReadCreate decides the concrete subclass from the stream, so loaded objects
					// do not pass through SetSkill and skip its duplicate guard.
					SkillParameter s = SkillParameter.ReadCreate(r);
					// Keys come from each object's Skillkind. Two records with the same kind make
					// Add throw ArgumentException and leave the list partly filled.
					skill_list.Add(s.Skillkind, s);
				}
			}
		}

		//メソッド
	   ///深いコピー
		public object Clone() {
			// Create gives the copy its own empty list, so entries added below do not touch this
			// instance.
			CharSkills cs = new CharSkills();
			cs.Create();


			//スキルコピー
			foreach (SkillParameter sp in this.SkillList.Values) {
				// Each entry gets its own object from SkillParameter.Clone instead of sharing the
				// reference with this instance.
				SkillParameter sp2 = (SkillParameter)sp.Clone();
				// Keys the copy by the source object's Skillkind, the same way Read keys loaded
				// entries.
				cs.SkillList.Add(sp.Skillkind, sp2);
			}

			// Returned as object to satisfy ICloneable; callers cast it back to CharSkills.
			return cs;
		}

		///新規習得可能なスキルか。
		public static bool IsNewLearnableSkill(CharStatus cs, SkillParameter.SkillKinds sk) {
			// Only checks that the kind is not yet in the character's list, reached through
			// cs.Skills. It does not apply the per-skill requirements that IsLearnableSkill
			// checks, so callers wanting both must call both.
			if (cs.Skills.SkillList.ContainsKey(sk)) {
				return false;
			}
			return true;
		}
		///すでに習得したスキルで、レベルアップ可能なスキルか。新規習得はfalse。
		public static bool IsLevelUpableSkill(CharStatus cs, SkillParameter.SkillKinds sk) {
			// True only for an owned SkillParamLearningLevel below its maximum. For example, level
			// 1 of max 3 gives true and level 3 of 3 gives false; an unowned kind gives false even
			// if it could be newly learned.
			if (cs.Skills.SkillList.ContainsKey(sk)) {
				SkillParameter sp = cs.Skills.SkillList[sk];
				if (sp is SkillParamLearningLevel) {
					SkillParamLearningLevel spll = (SkillParamLearningLevel)sp;
					if (spll.SkillLevel < spll.MaxSkillLevel) { return true; }
				}
			}
			return false;
		}
		///スキルが習得可能か否か。以前のlevelupもtrue、新規習得もtrue。すでに最大熟練度の場合はfalse。
		public static bool IsLearnableSkill(CharStatus cs, SkillParameter.SkillKinds sk) {
			// Forwards to each parameter class's static IsLearnable, which per the method's doc
			// answers for both new learning and level-up. Group classes such as SkillParamWeapon,
			// SkillParamArmor, SkillParamShield, SkillParamPmgkCure and the COMmgk enhance classes
			// also receive sk, because one class answers for several kinds.
			switch (sk) {
				//戦士の戦技
				case SkillParameter.SkillKinds.CF_HitPoint:
					// Fighter technique checks take only the character; each class applies its own
					// requirements.
					return SkillParamCFHitPoint.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_AttackSwapStr:
					return SkillParamCFAttackSwapStr.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_AntiImpedimentSwapStr:
					return SkillParamCFAntiImpedimentSwapStr.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_TwoHandedFighting:
					return SkillParamCFTwoHandedFighting.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_TwoWeaponFighting:
					return SkillParamCFTwoWeaponFighting.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_ShieldDamageReduction:
					return SkillParamCFShieldDamageReduction.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_Evasion:
					return SkillParamCFEvasion.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_Parry:
					return SkillParamCFParry.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_CriticalProbability:
					return SkillParamCFCriticalProbability.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_CriticalRate:
					return SkillParamCFCriticalRate.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_CombinationAttack:
					return SkillParamCFCombinationAttack.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_CounterAttack:
					return SkillParamCFCounterAttack.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_Strength:
					return SkillParamCFStrength.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_DefenceAction:
					return SkillParamCFDefenceAction.IsLearnable(cs);
				case SkillParameter.SkillKinds.CF_DefenceAntiImpediment:
					return SkillParamCFDefenceAntiImpediment.IsLearnable(cs);

				//盗賊の盗技
				case SkillParameter.SkillKinds.CT_HitPoint:
					return SkillParamCTHitPoint.IsLearnable(cs);
				case SkillParameter.SkillKinds.CT_Agility:
					return SkillParamCTAgility.IsLearnable(cs);
				case SkillParameter.SkillKinds.CT_Dexterity:
					return SkillParamCTDexterity.IsLearnable(cs);
				case SkillParameter.SkillKinds.CT_Release:
					return SkillParamCTRelease.IsLearnable(cs);
				case SkillParameter.SkillKinds.CT_Sense:
					return SkillParamCTSense.IsLearnable(cs);
				case SkillParameter.SkillKinds.CT_Hide:
					return SkillParamCTHide.IsLearnable(cs);
				case SkillParameter.SkillKinds.CT_Escape:
					return SkillParamCTEscape.IsLearnable(cs);

				//魔術師の賢技
				case SkillParameter.SkillKinds.CW_HitPoint:
					return SkillParamCWHitPoint.IsLearnable(cs);
				case SkillParameter.SkillKinds.CW_Intelligence:
					return SkillParamCWIntelligence.IsLearnable(cs);
				case SkillParameter.SkillKinds.CW_EnhanceMagicFire:
					return SkillParamCWEnhanceMagicFire.IsLearnable(cs);
				case SkillParameter.SkillKinds.CW_EnhanceMagicCold:
					return SkillParamCWEnhanceMagicCold.IsLearnable(cs);

				//僧侶の聖技
				case SkillParameter.SkillKinds.CP_HitPoint:
					return SkillParamCPHitPoint.IsLearnable(cs);
				case SkillParameter.SkillKinds.CP_Spiritual:
					return SkillParamCPSpiritual.IsLearnable(cs);
				case SkillParameter.SkillKinds.CP_EnhanceMagicCure:
					return SkillParamCPEnhanceMagicCure.IsLearnable(cs);

				//戦闘時のみ作用する発動技能
				case SkillParameter.SkillKinds.CC_AntiImpediment:
					return SkillParamCCAntiImpediment.IsLearnable(cs);
				case SkillParameter.SkillKinds.CC_Impediment:
					return SkillParamCCImpediment.IsLearnable(cs);
				case SkillParameter.SkillKinds.CC_Forestalling:
					return SkillParamCCForestalling.IsLearnable(cs);
				case SkillParameter.SkillKinds.CC_DefenceDamageReduction:
					return SkillParamCCDefenceDamageReduction.IsLearnable(cs);
				case SkillParameter.SkillKinds.CB_Berserk:
					return SkillParamCBBerserk.IsLearnable(cs);

				//人の技能
				case SkillParameter.SkillKinds.RHum_HitPoint:
					// Race skill checks are per class as well; a check for one race's skill
					// answers independently of the character's other race skills.
					return SkillParamRHumHitPoint.IsLearnable(cs);
				case SkillParameter.SkillKinds.RHum_Strength:
					return SkillParamRHumStrength.IsLearnable(cs);
				case SkillParameter.SkillKinds.RHum_Agility:
					return SkillParamRHumAgility.IsLearnable(cs);
				case SkillParameter.SkillKinds.RHum_Dexterity:
					return SkillParamRHumDexterity.IsLearnable(cs);
				case SkillParameter.SkillKinds.RHum_Vitality:
					return SkillParamRHumVitality.IsLearnable(cs);
				case SkillParameter.SkillKinds.RHum_Intelligence:
					return SkillParamRHumIntelligence.IsLearnable(cs);
				case SkillParameter.SkillKinds.RHum_Spiritual:
					return SkillParamRHumSpiritual.IsLearnable(cs);
				case SkillParameter.SkillKinds.RHum_Charisma:
					return SkillParamRHumCharisma.IsLearnable(cs);
				case SkillParameter.SkillKinds.RHum_Luck:
					return SkillParamRHumLuck.IsLearnable(cs);

				//エルフの技能
				case SkillParameter.SkillKinds.RElf_HitPoint:
					return SkillParamRElfHitPoint.IsLearnable(cs);
				case SkillParameter.SkillKinds.RElf_Agility:
					return SkillParamRElfAgility.IsLearnable(cs);
				case SkillParameter.SkillKinds.RElf_Intelligence:
					return SkillParamRElfIntelligence.IsLearnable(cs);
				case SkillParameter.SkillKinds.RElf_Charisma:
					return SkillParamRElfCharisma.IsLearnable(cs);
				case SkillParameter.SkillKinds.RElf_DecreaseArmorMagicPenalty:
					return SkillParamRElfDecreaseArmorMagicPenalty.IsLearnable(cs);
				case SkillParameter.SkillKinds.RElf_SleepResist:
					return SkillParamRElfSleepResist.IsLearnable(cs);
				case SkillParameter.SkillKinds.RElf_NightVision:
					return SkillParamRElfNightVision.IsLearnable(cs);

				//ドワーフの技能
				case SkillParameter.SkillKinds.RDwf_HitPoint:
					return SkillParamRDwfHitPoint.IsLearnable(cs);
				case SkillParameter.SkillKinds.RDwf_Strength:
					return SkillParamRDwfStrength.IsLearnable(cs);
				case SkillParameter.SkillKinds.RDwf_Dexterity:
					return SkillParamRDwfDexterity.IsLearnable(cs);
				case SkillParameter.SkillKinds.RDwf_Vitality:
					return SkillParamRDwfVitality.IsLearnable(cs);

				//ミノタウロスの技能
				case SkillParameter.SkillKinds.RMino_HitPoint:
					return SkillParamRMinoHitPoint.IsLearnable(cs);
				case SkillParameter.SkillKinds.RMino_Strength:
					return SkillParamRMinoStrength.IsLearnable(cs);
				case SkillParameter.SkillKinds.RMino_Vitality:
					return SkillParamRMinoVitality.IsLearnable(cs);
				case SkillParameter.SkillKinds.RMino_DamageReduction:
					return SkillParamRMinoDamageReduction.IsLearnable(cs);

				//要経験値蓄積スキル(Status)
				case SkillParameter.SkillKinds.RS_HitPoint:
					// The experience-accumulating skills decide learnability through their own
					// classes, including whether a further level is still allowed.
					return SkillParamRSHitPoint.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Strength:
					return SkillParamRSStrength.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Agility:
					return SkillParamRSAgility.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Dexterity:
					return SkillParamRSDexterity.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Vitality:
					return SkillParamRSVitality.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Intelligence:
					return SkillParamRSIntelligence.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Spiritual:
					return SkillParamRSSpiritual.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Charisma:
					return SkillParamRSCharisma.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Luck:
					return SkillParamRSLuck.IsLearnable(cs);
				//要経験値蓄積スキル(Others)
				case SkillParameter.SkillKinds.RS_Attack:
					return SkillParamRSAttack.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Damage:
					return SkillParamRSDamage.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_Defense:
					return SkillParamRSDefense.IsLearnable(cs);
				case SkillParameter.SkillKinds.RS_DamageReduction:
					return SkillParamRSDamageReduction.IsLearnable(cs);

				//武器技能
				case SkillParameter.SkillKinds.WpDagger:
				case SkillParameter.SkillKinds.WpStaff:
				case SkillParameter.SkillKinds.WpMace:
				case SkillParameter.SkillKinds.WpClub:
				case SkillParameter.SkillKinds.WpGreatClub:
				case SkillParameter.SkillKinds.WpShortSword:
				case SkillParameter.SkillKinds.WpLongSword:
				case SkillParameter.SkillKinds.WpGreatSword:
				case SkillParameter.SkillKinds.WpRapier:
				case SkillParameter.SkillKinds.WpAxe:
				case SkillParameter.SkillKinds.WpBattleAxe:
				case SkillParameter.SkillKinds.WpGreatAxe:
				case SkillParameter.SkillKinds.WpHammer:
				case SkillParameter.SkillKinds.WpGreatHammer:
				case SkillParameter.SkillKinds.WpThrowing:
				case SkillParameter.SkillKinds.WpBow:
				case SkillParameter.SkillKinds.WpGreatBow:
				case SkillParameter.SkillKinds.WpCrossBow:
				case SkillParameter.SkillKinds.WpGreatCrossBow:
				case SkillParameter.SkillKinds.WpClaw:
				case SkillParameter.SkillKinds.WpFang:
				case SkillParameter.SkillKinds.WpDashOneself:
					// All weapon kinds share one check that is told which kind is being asked
					// about.
					return SkillParamWeapon.IsLearnable(cs, sk);

				//鎧技能
				case SkillParameter.SkillKinds.AmRobe:
				case SkillParameter.SkillKinds.AmCloth:
				case SkillParameter.SkillKinds.AmLeather:
				case SkillParameter.SkillKinds.AmChain:
				case SkillParameter.SkillKinds.AmScale:
				case SkillParameter.SkillKinds.AmPlate:
					// All armor kinds share one check, distinguished by sk.
					return SkillParamArmor.IsLearnable(cs, sk);

				//盾技能
				case SkillParameter.SkillKinds.ShdSmall:
				case SkillParameter.SkillKinds.ShdLarge:
				case SkillParameter.SkillKinds.ShdGreat:
					// All shield kinds share one check, distinguished by sk.
					return SkillParamShield.IsLearnable(cs, sk);

				//共通パッシブスキル
				case SkillParameter.SkillKinds.CC_MagicResist:
					// The shared magic resistance passive is checked against the character alone.
					return SkillParamMagicResistance.IsLearnable(cs);

				//モンクの僧兵魔法
				case SkillParameter.SkillKinds.Pmgk_Cure1:
				case SkillParameter.SkillKinds.Pmgk_Cure2:
				case SkillParameter.SkillKinds.Pmgk_Cure3:
					// The single-target cure tiers share one check; sk tells it which tier is
					// being asked about.
					return SkillParamPmgkCure.IsLearnable(cs, sk);
				case SkillParameter.SkillKinds.Pmgk_CureAll1:
				case SkillParameter.SkillKinds.Pmgk_CureAll2:
				case SkillParameter.SkillKinds.Pmgk_CureAll3:
					// The party-wide cure tiers share one check in the same way.
					return SkillParamPmgkCureAll.IsLearnable(cs, sk);
				case SkillParameter.SkillKinds.Pmgk_RemovePoison:
					return SkillParamPmgkRemovePoison.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveParalysis:
					return SkillParamPmgkRemoveParalysis.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveDisease:
					return SkillParamPmgkRemoveDisease.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveCurse:
					return SkillParamPmgkRemoveCurse.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveStone:
					return SkillParamPmgkRemoveStone.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveFear:
					return SkillParamPmgkRemoveFear.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveBadConditions:
					return SkillParamPmgkRemoveBadConditions.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemovePoisonAll:
					return SkillParamPmgkRemovePoisonAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveParalysisAll:
					return SkillParamPmgkRemoveParalysisAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveDiseaseAll:
					return SkillParamPmgkRemoveDiseaseAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveCurseAll:
					return SkillParamPmgkRemoveCurseAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveStoneAll:
					return SkillParamPmgkRemoveStoneAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveFearAll:
					return SkillParamPmgkRemoveFearAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll:
					return SkillParamPmgkRemoveBadConditionsAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_Raise:
					return SkillParamPmgkRaise.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_EnhanceAttack:
					return SkillParamPmgkEnhanceAttack.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_EnhanceDefense:
					return SkillParamPmgkEnhanceDefense.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_EnhanceDamage:
					return SkillParamPmgkEnhanceDamage.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_EnhanceDamageReduction:
					return SkillParamPmgkEnhanceDamageReduction.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_EnhanceAttackAll:
					return SkillParamPmgkEnhanceAttackAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_EnhanceDefenseAll:
					return SkillParamPmgkEnhanceDefenseAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_EnhanceDamageAll:
					return SkillParamPmgkEnhanceDamageAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_EnhanceDamageReductionAll:
					return SkillParamPmgkEnhanceDamageReductionAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_ParalyzeUndead:
					return SkillParamPmgkParalyzeUndead.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_ReturnToDust:
					return SkillParamPmgkReturnToDust.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_PurifySoul:
					return SkillParamPmgkPurifySoul.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_ParalyzeUndeadAll:
					return SkillParamPmgkParalyzeUndeadAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_ReturnToDustAll:
					return SkillParamPmgkReturnToDustAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_PurifySoulAll:
					return SkillParamPmgkPurifySoulAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_ParalyzeDemon:
					return SkillParamPmgkParalyzeDemon.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_ReturnToHell:
					return SkillParamPmgkReturnToHell.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_ParalyzeDemonAll:
					return SkillParamPmgkParalyzeDemonAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Pmgk_ReturnToHellAll:
					return SkillParamPmgkReturnToHellAll.IsLearnable(cs);

				//魔術師の魔導魔法
				case SkillParameter.SkillKinds.Wmgk_MagicShot:
					return SkillParamWmgkMagicShot.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_FireShot:
					return SkillParamWmgkFireShot.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_IceShot:
					return SkillParamWmgkIceShot.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_EnchantWeaponFire:
					return SkillParamWmgkEnchantWeaponFire.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_EnchantWeaponCold:
					return SkillParamWmgkEnchantWeaponCold.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_FireBall:
					return SkillParamWmgkFireBall.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_ColdRay:
					return SkillParamWmgkColdRay.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_ForceMissile:
					return SkillParamWmgkForceMissile.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_FireStorm:
					return SkillParamWmgkFireStorm.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_IceStorm:
					return SkillParamWmgkIceStorm.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_Sleep:
					return SkillParamWmgkSleep.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_ReflectionOfPhysicalDamage:
					return SkillParamWmgkReflectionOfPhysicalDamage.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_Fog:
					return SkillParamWmgkFog.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_DustStrom:
					return SkillParamWmgkDustStrom.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_Mirage:
					return SkillParamWmgkMirage.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_NightScope:
					return SkillParamWmgkNightScope.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_NightScopeAll:
					return SkillParamWmgkNightScopeAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_MagicGoggle:
					return SkillParamWmgkMagicGoggle.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_MagicGoggleAll:
					return SkillParamWmgkMagicGoggleAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_MutateStone:
					return SkillParamWmgkMutateStone.IsLearnable(cs);

				//ネクロマンサーの黒魔法
				case SkillParameter.SkillKinds.Nmgk_NecroTouch:
					return SkillParamNmgkNecroTouch.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_Fear:
					return SkillParamNmgkFear.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_Paralyze:
					return SkillParamNmgkParalyze.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_ParalyzeAll:
					return SkillParamNmgkParalyzeAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_Curse:
					return SkillParamNmgkCurse.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_CurseAll:
					return SkillParamNmgkCurseAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_Death:
					return SkillParamNmgkDeath.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_DeathAll:
					return SkillParamNmgkDeathAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_ControlUndead:
					return SkillParamNmgkControlUndead.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_ControlUndeadAll:
					return SkillParamNmgkControlUndeadAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_DeadToUndead:
					return SkillParamNmgkDeadToUndead.IsLearnable(cs);
				case SkillParameter.SkillKinds.Nmgk_MutateLich:
					return SkillParamNmgkMutateLich.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_Charm:
					return SkillParamWmgkCharm.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_CharmAll:
					return SkillParamWmgkCharmAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_PsychoDominate:
					return SkillParamWmgkPsychoDominate.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_PsychoDominateAll:
					return SkillParamWmgkPsychoDominateAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_Brainwash:
					return SkillParamWmgkBrainwash.IsLearnable(cs);
				case SkillParameter.SkillKinds.Wmgk_BrainwashAll:
					return SkillParamWmgkBrainwashAll.IsLearnable(cs);
				//占い師の占星魔法
				case SkillParameter.SkillKinds.COMmgk_ResistFire:
					return SkillParamCOMmgkResistFire.IsLearnable(cs);
				case SkillParameter.SkillKinds.COMmgk_ResistCold:
					return SkillParamCOMmgkResistCold.IsLearnable(cs);
				case SkillParameter.SkillKinds.COMmgk_ResistMagic:
					return SkillParamCOMmgkResistMagic.IsLearnable(cs);
				case SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergy:
					return SkillParamCOMmgkResistNegativeEnergy.IsLearnable(cs);
				case SkillParameter.SkillKinds.COMmgk_ResistFireAll:
					return SkillParamCOMmgkResistFireAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.COMmgk_ResistColdAll:
					return SkillParamCOMmgkResistColdAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.COMmgk_ResistMagicAll:
					return SkillParamCOMmgkResistMagicAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.COMmgk_ResistNegativeEnergyAll:
					return SkillParamCOMmgkResistNegativeEnergyAll.IsLearnable(cs);
				case SkillParameter.SkillKinds.COMmgk_EnhanceStrength:
				case SkillParameter.SkillKinds.COMmgk_EnhanceAgility:
				case SkillParameter.SkillKinds.COMmgk_EnhanceDexterity:
				case SkillParameter.SkillKinds.COMmgk_EnhanceVitality:
				case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligence:
				case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritual:
				case SkillParameter.SkillKinds.COMmgk_EnhanceCharisma:
				case SkillParameter.SkillKinds.COMmgk_EnhanceLuck:
					// The eight single-target attribute boosts share one check, mirroring the
					// shared factory class used in SetSkill.
					return SkillParamCOMmgkEnhanceStatus.IsLearnable(cs, sk);
				case SkillParameter.SkillKinds.COMmgk_EnhanceStrengthAll:
				case SkillParameter.SkillKinds.COMmgk_EnhanceAgilityAll:
				case SkillParameter.SkillKinds.COMmgk_EnhanceDexterityAll:
				case SkillParameter.SkillKinds.COMmgk_EnhanceVitalityAll:
				case SkillParameter.SkillKinds.COMmgk_EnhanceIntelligenceAll:
				case SkillParameter.SkillKinds.COMmgk_EnhanceSpiritualAll:
				case SkillParameter.SkillKinds.COMmgk_EnhanceCharismaAll:
				case SkillParameter.SkillKinds.COMmgk_EnhanceLuckAll:
					// The eight All attribute boosts share one check on their own class.
					return SkillParamCOMmgkEnhanceStatusAll.IsLearnable(cs, sk);
				default:
					// A kind without a case here, including Unknown, is never reported learnable
					// by this method.
					return false;
			}
		}

		//変身種族かつ能力に依存して自動習得される技能
		public static List<SkillParameter.SkillKinds> AutoNewLearningRaceSkill(CharStatus cs) {
			// Picks the race helper from cs.BaseParam.Race. A race outside the four listed gives
			// null, so callers that pass the result to SetSkills or AddOrLevelupSkills must check
			// for null first, because foreach over null throws NullReferenceException.
			switch (cs.BaseParam.Race) {
				case BaseParameter.Races.Human:
					return RaceHuman.AutoNewLearningSkill(cs);
				case BaseParameter.Races.Elf:
					return RaceElf.AutoNewLearningSkill(cs);
				case BaseParameter.Races.Dwarf:
					return RaceDwarf.AutoNewLearningSkill(cs);
				case BaseParameter.Races.Minotaur:
					return RaceMinotaur.AutoNewLearningSkill(cs);
				default:
					return null;
			}
		}
		//変身種族かつ能力に依存して自動レベルアップする技能
		public static List<SkillParameter.SkillKinds> AutoLevelUpRaceSkill(CharStatus cs) {
			// Same race dispatch for skills that level up automatically; an unlisted race gives
			// null rather than an empty list.
			switch (cs.BaseParam.Race) {
				case BaseParameter.Races.Human:
					return RaceHuman.AutoLevelUpSkill(cs);
				case BaseParameter.Races.Elf:
					return RaceElf.AutoLevelUpSkill(cs);
				case BaseParameter.Races.Dwarf:
					return RaceDwarf.AutoLevelUpSkill(cs);
				case BaseParameter.Races.Minotaur:
					return RaceMinotaur.AutoLevelUpSkill(cs);
				default:
					return null;
			}
		}
		//変身種族かつ能力に依存して選択習得できる技能
		public static List<SkillParameter.SkillKinds> SelectLearnableRaceSkill(CharStatus cs) {
			// Same race dispatch for skills the player may choose; an unlisted race gives null.
			switch (cs.BaseParam.Race) {
				case BaseParameter.Races.Human:
					return RaceHuman.SelectLearnableSkill(cs);
				case BaseParameter.Races.Elf:
					return RaceElf.SelectLearnableSkill(cs);
				case BaseParameter.Races.Dwarf:
					return RaceDwarf.SelectLearnableSkill(cs);
				case BaseParameter.Races.Minotaur:
					return RaceMinotaur.SelectLearnableSkill(cs);
				default:
					return null;
			}
		}
		//転身職業かつ能力に依存して自動習得される技能
		public static List<SkillParameter.SkillKinds> AutoNewLearningClassSkill(CharStatus cs) {
			// Same pattern keyed by cs.CurrentClass for the four classes handled here; any other
			// class gives null, which callers must check before iterating.
			switch (cs.CurrentClass) {
				case CharStatus.Classes.Fighter:
					return ClassFighter.AutoNewLearningSkill(cs);
				case CharStatus.Classes.Thief:
					return ClassThief.AutoNewLearningSkill(cs);
				case CharStatus.Classes.Wizard:
					return ClassWizard.AutoNewLearningSkill(cs);
				case CharStatus.Classes.Priest:
					return ClassPriest.AutoNewLearningSkill(cs);
				default:
					return null;
			}
		}
		//転身職業かつ能力に依存して自動レベルアップする技能
		public static List<SkillParameter.SkillKinds> AutoLevelUpClassSkill(CharStatus cs) {
			// Class dispatch for automatic level-ups; an unlisted class gives null.
			switch (cs.CurrentClass) {
				case CharStatus.Classes.Fighter:
					return ClassFighter.AutoLevelUpSkill(cs);
				case CharStatus.Classes.Thief:
					return ClassThief.AutoLevelUpSkill(cs);
				case CharStatus.Classes.Wizard:
					return ClassWizard.AutoLevelUpSkill(cs);
				case CharStatus.Classes.Priest:
					return ClassPriest.AutoLevelUpSkill(cs);
				default:
					return null;
			}
		}
		//転身職業かつ能力に依存して選択習得できる技能
		public static List<SkillParameter.SkillKinds> SelectLearnableClassSkill(CharStatus cs) {
			// Class dispatch for selectable skills; an unlisted class gives null.
			switch (cs.CurrentClass) {
				case CharStatus.Classes.Fighter:
					return ClassFighter.SelectLearnableSkill(cs);
				case CharStatus.Classes.Thief:
					return ClassThief.SelectLearnableSkill(cs);
				case CharStatus.Classes.Wizard:
					return ClassWizard.SelectLearnableSkill(cs);
				case CharStatus.Classes.Priest:
					return ClassPriest.SelectLearnableSkill(cs);
				default:
					return null;
			}
		}
	}
}
