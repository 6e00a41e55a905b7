/*
 * Keeps the player's saved state: the character roster, gold, equipment items and quest items. It
 * also writes that state to, and reads it from, a binary stream. Write emits a fixed ID string,
 * format version 2, then characters, gold, items and quest items in that order; Read checks the ID
 * and dispatches on the version, since version 1 data ends before the quest block. ReturnHome
 * moves a party's pickups into the shared stock. The SampleCreate methods build level-1 starter
 * characters with fixed stat bonuses, skills and cheap gear, and return them without adding them
 * to the roster.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RpgParameters;

namespace RDrpg {
	public class PlayerData { //書き込み順番の管理
		
		public const int MaxItemNum = 200;
		
		/// <summary>
		/// Written as raw characters with no length prefix; Read reads back exactly
		/// AppFileID.Length characters and compares, so changing this string makes every earlier
		/// save file fail the check.
		/// </summary>
		public const string AppFileID = "RDrpg_Ver1";

		/// <summary>
		/// Null until Create or Read runs; IsExistName and Write both treat null as an empty
		/// roster.
		/// </summary>
		protected List<CharStatus> player_chars;
		public List<RpgParameters.CharStatus> PlayerChars {
			get { return this.player_chars; } 
			set { this.player_chars = value; }
		}
		
		/// <summary>
		/// Create resets gold to this same value of 100.
		/// </summary>
		protected int player_gold = 100; //何度か100を使用する
		public int PlayerGold { 
			get { return this.player_gold; } 
			set { this.player_gold = value; }
		}
		
		/// <summary>
		/// ReturnHome calls AddRange on this list directly, so it must not be null when a party
		/// returns.
		/// </summary>
		protected List<ItemParameter> player_items = new List<ItemParameter>(); //基本的に武具
		public List<RpgParameters.ItemParameter> PlayerItems {
			get { return this.player_items; }
			set { this.player_items = value; }
		}
		
		protected List<QuestItem> quest_items = new List<QuestItem>();		
		public List<RpgParameters.QuestItem> QuestItems { 
			get { return this.quest_items; } 
			set { this.quest_items = value; }
		}

		
		
		/// <summary>
		/// Leaves the roster null; call Create for a new game or Read to load a save before using
		/// the lists.
		/// </summary>
		public PlayerData () {
		}

		/// <summary>
		/// Replaces every list with a new empty one rather than clearing it, so references obtained
		/// earlier through the properties keep the old contents.
		/// </summary>
		public void Create () {
			this.player_gold = 100;
			this.player_chars = new List<CharStatus>();
			this.player_items = new List<ItemParameter>();
			this.quest_items = new List<QuestItem>();
		}
		
		/// <summary>
		/// Linear scan using exact, case-sensitive string equality; for example, with a roster
		/// holding "Ann", a query for "ann" returns false.
		/// </summary>
		public bool IsExistName (string nm) {
			if (this.player_chars == null) return false;
			foreach (CharStatus cs in this.player_chars) {
				if (cs.CharName == nm) {
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Adds the party's gold to the stock and then zeroes it, so a second call does not count
		/// it twice; for example, stock 100 plus picked-up 30 gives 130, and the party is left with
		/// 0.
		/// </summary>
		public void ReturnHome (CharGroup cg) {
			this.PlayerGold += cg.PickedUpGold;
			cg.PickedUpGold = 0;
			
			// AddRange copies the item references before Clear empties the party list, so the
			// items survive in PlayerItems.
			this.PlayerItems.AddRange(cg.PickedUpItems);
			cg.PickedUpItems.Clear();
		}
		
		/// <summary>
		/// The byte order here must match Read and readVer1 step for step, because the stream
		/// carries no field tags.
		/// </summary>
		public virtual void Write (BinaryWriter w) {
			w.Write(AppFileID.ToCharArray());
			// Version 2 is the version 1 layout plus a trailing quest-item block; a new layout
			// needs a new number and a matching case in Read.
			int file_version = 2;
			w.Write(file_version);

			// A null list is written as count 0, so the reader always finds a count and reloads it
			// as an empty list rather than null.
			if (this.player_chars == null) {
				w.Write(0);
			} else {
				w.Write(this.player_chars.Count);
				foreach (CharStatus cs in this.player_chars) {
					cs.Write(w);
				}
			}
			
			// Gold sits between the character block and the item block, the position readVer1
			// expects.
			w.Write(this.player_gold);
			
			if (this.player_items == null) {
				w.Write(0);
			} else {
				w.Write(this.player_items.Count);
				foreach (ItemParameter ip in this.player_items) {
					ip.Write(w);
				}
			}
			// The quest block comes last because it is the only part that version 1 files lack.
			if (this.quest_items == null) {
				w.Write(0);
			} else {
				w.Write(this.quest_items.Count);
				foreach (QuestItem qi in this.quest_items) {
					qi.Write(w);
				}
			}
		}
		/// <summary>
		/// Loads into this instance, reusing any existing lists and replacing their contents.
		/// </summary>
		public virtual void Read (BinaryReader r) {
			char[] AFIDarray = r.ReadChars(AppFileID.Length);
			string readAFID = new string(AFIDarray);
			// A wrong or truncated marker throws before anything else is read, so the current
			// state is left unchanged.
			if (readAFID != AppFileID) {
				throw new Exception("このプログラムのデータファイルではありません");
			}
			int file_version = r.ReadInt32();
			switch(file_version) {
			// Version 1 data ends after the items, so quest items are reset to an empty list
			// instead of being read.
			case 1:
				this.readVer1(r);
				this.quest_items = new List<QuestItem>();
				break;			
			case 2:
				this.readVer1(r);
				// The quest count follows the shared version 1 layout.
				int qic = r.ReadInt32();
				if (this.quest_items == null) {
					this.quest_items = new List<QuestItem>(qic);
				} else {
					this.quest_items.Clear();
					// Count is 0 after Clear, so any non-negative count is accepted here; a
					// negative count makes List throw ArgumentOutOfRangeException, as the
					// constructor above does.
					this.quest_items.Capacity = qic;
				}
				for(int i = 0;i<qic;i++) {
					// Each entry is rebuilt through RpgQuestItem.ReadCreate, so loaded quest items
					// are of that type, while Write calls each item's own Write.
					RpgQuestItem rq = RpgQuestItem.ReadCreate(r);
					this.quest_items.Add(rq);
				}
				break;
			// Any other version, including a newer one, throws here after the characters are
			// untouched.
			default:
				throw new Exception("バージョンの不一致 PlayerData");
			}
		}
		/// <summary>
		/// Reads the part shared by both versions: character count and characters, gold, then item
		/// count and items, with each list cleared and refilled in place.
		/// </summary>
		private void readVer1(BinaryReader r) {
			int p_count = r.ReadInt32();
			if (this.player_chars == null) {
				this.player_chars = new List<CharStatus>(p_count);
			} else {
				this.player_chars.Clear();
				this.player_chars.Capacity = p_count;
			}
			for (int i = 0;i<p_count;i++) {
				CharStatus new_cs = CharStatus.ReadCreate(r);
				this.player_chars.Add(new_cs);
			}
			
			this.player_gold = r.ReadInt32();
			
			int item_count = r.ReadInt32();
			if (this.player_items == null) {
				this.player_items = new List<ItemParameter>(item_count);
			} else {
				this.player_items.Clear();
				this.player_items.Capacity = item_count;
			}
			for(int i = 0;i<item_count;i++) {
				ItemParameter ip = ItemParameter.ReadCreate(r);
				this.player_items.Add(ip);
			}
		}
		
		/// <summary>
		/// Setup order matters. The skill, condition and action structures are created first, then
		/// class, level and race base stats; skills are learned after that and equipment after the
		/// skills. The finishing calls run last, once everything they may read from the character
		/// is set.
		/// </summary>
		public CharStatus SampleCreateFighterHum(string nm) {
			CharStatus new_char = new CharStatus();
			//初期化　ここまでは共通
			new_char.Skills.Create();
			new_char.SetupCondition();
			new_char.SetupAction();
			
			new_char.CurrentClass = RpgParameters.CharStatus.Classes.Fighter;
			
			new_char.FighterLevel = 1;
			
			new_char.BaseParam = BaseParameter.CreateHuman();

			// Fixed starting bonuses on top of the human base: Strength +40 and Vitality +20. The
			// zero additions keep the row of stats explicit for tuning.
			new_char.BaseParam.Strength += 40;
			new_char.BaseParam.Agility += 0;
			new_char.BaseParam.Dexterity += 0;
			new_char.BaseParam.Vitality += 20;
			new_char.BaseParam.Intelligence += 0;
			new_char.BaseParam.Spiritual += 0;
			new_char.BaseParam.Charisma += 0;
			new_char.BaseParam.Luck += 0;
			
			new_char.BaseParam.CharName = nm;
			
			
			// Race skills come first and class skills second; a null result means nothing to add
			// and is skipped.
			List<SkillParameter.SkillKinds> tmp_skills = CharSkills.AutoNewLearningRaceSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}
		
			tmp_skills = CharSkills.AutoNewLearningClassSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}		
				
			// Granted outright in addition to the automatically learned race and class skills.
			new_char.Skills.SetSkill(SkillParameter.SkillKinds.CF_AttackSwapStr, new_char);
			
			
			WeaponParameter wp =  WeaponParameter.CreateWeapon(
				WeaponParameter.WeaponKinds.ShortSword, 
				WeaponParameter.QualityTypes.Cheap, 
				WeaponParameter.WeaponAnnexTypes.Nothing,
				WeaponParameter.WeaponAnnexTypes.Nothing);

			ArmorParameter ap =  ArmorParameter.CreateArmor(
				ArmorParameter.ArmorKinds.ClothArmor, 
				ArmorParameter.QualityTypes.Cheap, 
				ArmorParameter.ArmorAnnexTypes.Nothing,
				ArmorParameter.ArmorAnnexTypes.Nothing);
				
			ShieldParameter sp =  ShieldParameter.CreateShield(
				ShieldParameter.ShieldKinds.Small, 
				ShieldParameter.QualityTypes.Cheap, 
				ShieldParameter.ShieldAnnexTypes.Nothing,
				ShieldParameter.ShieldAnnexTypes.Nothing);
			
			// The same objects go into the baggage and the equipped slots below, so equipped gear
			// also counts as carried baggage.
			new_char.BaggageItems.Add(wp);
			new_char.BaggageItems.Add(ap);
			new_char.BaggageItems.Add(sp);
			

			
			new_char.WeaponParamMain = wp;
			new_char.ArmorParame = ap;
			new_char.ShieldParam = sp;
			
			// Runs only after stats, skills and equipment are all in place, followed by Recovery
			// and then SetupMagics.
			new_char.UpdateConditionAvailable();
			new_char.Recovery();
					
			new_char.SetupMagics();
			
			return new_char;
		}
		/// <summary>
		/// Same build as the human fighter except for the dwarf base stats and a Vitality bonus of
		/// +10 instead of +20.
		/// </summary>
		public CharStatus SampleCreateFighterDwa(string nm) {
			CharStatus new_char = new CharStatus();
			//初期化　ここまでは共通
			new_char.Skills.Create();
			new_char.SetupCondition();
			new_char.SetupAction();
			
			new_char.CurrentClass = RpgParameters.CharStatus.Classes.Fighter;
			
			new_char.FighterLevel = 1;
			
			new_char.BaseParam = BaseParameter.CreateDwarf();

			new_char.BaseParam.Strength += 40;
			new_char.BaseParam.Agility += 0;
			new_char.BaseParam.Dexterity += 0;
			new_char.BaseParam.Vitality += 10;
			new_char.BaseParam.Intelligence += 0;
			new_char.BaseParam.Spiritual += 0;
			new_char.BaseParam.Charisma += 0;
			new_char.BaseParam.Luck += 0;

			new_char.BaseParam.CharName = nm;
			
			
			List<SkillParameter.SkillKinds> tmp_skills = CharSkills.AutoNewLearningRaceSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}

			tmp_skills = CharSkills.AutoNewLearningClassSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}		
				
			new_char.Skills.SetSkill(SkillParameter.SkillKinds.CF_AttackSwapStr, new_char);
			
			
			WeaponParameter wp = WeaponParameter.CreateWeapon(
				WeaponParameter.WeaponKinds.ShortSword, 
				WeaponParameter.QualityTypes.Cheap, 
				WeaponParameter.WeaponAnnexTypes.Nothing,
				WeaponParameter.WeaponAnnexTypes.Nothing);

			ArmorParameter ap = ArmorParameter.CreateArmor(
				ArmorParameter.ArmorKinds.ClothArmor, 
				ArmorParameter.QualityTypes.Cheap, 
				ArmorParameter.ArmorAnnexTypes.Nothing,
				ArmorParameter.ArmorAnnexTypes.Nothing);

			ShieldParameter sp =  ShieldParameter.CreateShield(
				ShieldParameter.ShieldKinds.Small, 
				ShieldParameter.QualityTypes.Cheap, 
				ShieldParameter.ShieldAnnexTypes.Nothing,
				ShieldParameter.ShieldAnnexTypes.Nothing);
			
			new_char.BaggageItems.Add(wp);
			new_char.BaggageItems.Add(ap);
			new_char.BaggageItems.Add(sp);
			

			
			new_char.WeaponParamMain = wp;
			new_char.ArmorParame = ap;
			new_char.ShieldParam = sp;
			
			new_char.UpdateConditionAvailable();
			new_char.Recovery();
	
			new_char.SetupMagics();

			return new_char;
		}
		/// <summary>
		/// Same bonuses and gear as the human fighter, applied on the minotaur base stats.
		/// </summary>
		public CharStatus SampleCreateFighterMino(string nm) {
			CharStatus new_char = new CharStatus();
			//初期化　ここまでは共通
			new_char.Skills.Create();
			new_char.SetupCondition();
			new_char.SetupAction();
			
			new_char.CurrentClass = RpgParameters.CharStatus.Classes.Fighter;
			
			new_char.FighterLevel = 1;
			
			new_char.BaseParam = BaseParameter.CreateMinotaur();

			new_char.BaseParam.Strength += 40;
			new_char.BaseParam.Agility += 0;
			new_char.BaseParam.Dexterity += 0;
			new_char.BaseParam.Vitality += 20;
			new_char.BaseParam.Intelligence += 0;
			new_char.BaseParam.Spiritual += 0;
			new_char.BaseParam.Charisma += 0;
			new_char.BaseParam.Luck += 0;
			
			new_char.BaseParam.CharName = nm;
			
			
			List<SkillParameter.SkillKinds> tmp_skills = CharSkills.AutoNewLearningRaceSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}
		
			tmp_skills = CharSkills.AutoNewLearningClassSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}		
				
			new_char.Skills.SetSkill(SkillParameter.SkillKinds.CF_AttackSwapStr, new_char);
			
			
			WeaponParameter wp =  WeaponParameter.CreateWeapon(
				WeaponParameter.WeaponKinds.ShortSword, 
				WeaponParameter.QualityTypes.Cheap, 
				WeaponParameter.WeaponAnnexTypes.Nothing,
				WeaponParameter.WeaponAnnexTypes.Nothing);

			ArmorParameter ap =  ArmorParameter.CreateArmor(
				ArmorParameter.ArmorKinds.ClothArmor, 
				ArmorParameter.QualityTypes.Cheap, 
				ArmorParameter.ArmorAnnexTypes.Nothing,
				ArmorParameter.ArmorAnnexTypes.Nothing);
				
			ShieldParameter sp =  ShieldParameter.CreateShield(
				ShieldParameter.ShieldKinds.Small, 
				ShieldParameter.QualityTypes.Cheap, 
				ShieldParameter.ShieldAnnexTypes.Nothing,
				ShieldParameter.ShieldAnnexTypes.Nothing);
			
			new_char.BaggageItems.Add(wp);
			new_char.BaggageItems.Add(ap);
			new_char.BaggageItems.Add(sp);
			

			
			new_char.WeaponParamMain = wp;
			new_char.ArmorParame = ap;
			new_char.ShieldParam = sp;
			
			new_char.UpdateConditionAvailable();
			new_char.Recovery();
			
			new_char.SetupMagics();

			return new_char;
		}
		/// <summary>
		/// Elf wizard: Intelligence +40 and Vitality +10, plus three directly granted skills, a
		/// staff and a robe, and no shield.
		/// </summary>
		public CharStatus SampleCreateWizElf(string nm) {
			CharStatus new_char = new CharStatus();
			//初期化　ここまでは共通
			new_char.Skills.Create();
			new_char.SetupCondition();
			new_char.SetupAction();
			
			new_char.CurrentClass = RpgParameters.CharStatus.Classes.Wizard;
			new_char.WizardLevel = 1;
			
			new_char.BaseParam = BaseParameter.CreateElf();

			new_char.BaseParam.Strength += 0;
			new_char.BaseParam.Agility += 0;
			new_char.BaseParam.Dexterity += 0;
			new_char.BaseParam.Vitality += 10;
			new_char.BaseParam.Intelligence += 40;
			new_char.BaseParam.Spiritual += 0;
			new_char.BaseParam.Charisma += 0;
			new_char.BaseParam.Luck += 0;

			new_char.BaseParam.CharName = nm;
			
			List<SkillParameter.SkillKinds> tmp_skills = CharSkills.AutoNewLearningRaceSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}
		
			tmp_skills = CharSkills.AutoNewLearningClassSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}		
				
			new_char.Skills.SetSkill(SkillParameter.SkillKinds.Nmgk_Curse, new_char);
			new_char.Skills.SetSkill(SkillParameter.SkillKinds.Nmgk_Paralyze, new_char);
			new_char.Skills.SetSkill(SkillParameter.SkillKinds.Nmgk_Death, new_char);
			
			WeaponParameter wp = WeaponParameter.CreateWeapon(
				WeaponParameter.WeaponKinds.Staff, 
				WeaponParameter.QualityTypes.Cheap, 
				WeaponParameter.WeaponAnnexTypes.Nothing,
				WeaponParameter.WeaponAnnexTypes.Nothing);

			ArmorParameter ap = ArmorParameter.CreateArmor(
				ArmorParameter.ArmorKinds.Robe, 
				ArmorParameter.QualityTypes.Cheap, 
				ArmorParameter.ArmorAnnexTypes.Nothing,
				ArmorParameter.ArmorAnnexTypes.Nothing);
			
			new_char.BaggageItems.Add(wp);
			new_char.BaggageItems.Add(ap);

			
			new_char.WeaponParamMain = wp;
			new_char.ArmorParame = ap;
			// Set to null explicitly, so the wizard starts with no shield equipped.
			new_char.ShieldParam = null;
			
			new_char.UpdateConditionAvailable();
			new_char.Recovery();
			
			new_char.SetupMagics();

			return new_char;
		}
		/// <summary>
		/// Human priest: Spiritual +40 and Vitality +20, with only the automatically learned
		/// skills, plus a staff and a robe.
		/// </summary>
		public CharStatus SampleCreatePriestHum(string nm) {
			CharStatus new_char = new CharStatus();
			//初期化　ここまでは共通
			new_char.Skills.Create();
			new_char.SetupCondition();
			new_char.SetupAction();
			
			new_char.CurrentClass = RpgParameters.CharStatus.Classes.Priest;
			new_char.PriestLevel = 1;
			
			new_char.BaseParam = BaseParameter.CreateHuman();

			new_char.BaseParam.Strength += 0;
			new_char.BaseParam.Agility += 0;
			new_char.BaseParam.Dexterity += 0;
			new_char.BaseParam.Vitality += 20;
			new_char.BaseParam.Intelligence += 0;
			new_char.BaseParam.Spiritual += 40;
			new_char.BaseParam.Charisma += 0;
			new_char.BaseParam.Luck += 0;
			
			new_char.BaseParam.CharName = nm;
			

			List<SkillParameter.SkillKinds> tmp_skills = CharSkills.AutoNewLearningRaceSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}
		
			tmp_skills = CharSkills.AutoNewLearningClassSkill(new_char);
			if (tmp_skills != null) {
				new_char.Skills.SetSkills(tmp_skills, new_char);
			}		

			WeaponParameter wp = WeaponParameter.CreateWeapon(
				WeaponParameter.WeaponKinds.Staff, 
				WeaponParameter.QualityTypes.Cheap, 
				WeaponParameter.WeaponAnnexTypes.Nothing,
				WeaponParameter.WeaponAnnexTypes.Nothing);

			ArmorParameter ap =  ArmorParameter.CreateArmor(
				ArmorParameter.ArmorKinds.Robe, 
				ArmorParameter.QualityTypes.Cheap, 
				ArmorParameter.ArmorAnnexTypes.Nothing,
				ArmorParameter.ArmorAnnexTypes.Nothing);
			
			new_char.BaggageItems.Add(wp);
			new_char.BaggageItems.Add(ap);
			
			
			new_char.WeaponParamMain = wp;
			new_char.ArmorParame = ap;
			// No shield is created for the priest, and the slot is set to null explicitly.
			new_char.ShieldParam = null;
			
			new_char.UpdateConditionAvailable();
			new_char.Recovery();
			
			new_char.SetupMagics();
			
			return new_char;
		}
	}
}
