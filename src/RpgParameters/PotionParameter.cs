/*
 * A potion item made of a CustomPotionIDs kind and a level of at least 1. The kind sets the name
 * suffix, price, usable scenes, description and effect, with the ids grouped into healing (Heal),
 * curing (RemoveBlindness to RemoveNegativeEnergy) and timed effects (the resist and enhance
 * ranges). UseItem applies the effect to a character. Write and ReadCreatePotion store the kind
 * and level after the base data. The Create methods pick a random kind within one group.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// 薬 パラメータクラス
	/// </summary>
	public class PotionParameter : ItemParameter
	{
		/// <summary>
		/// 薬の種類
		/// </summary>
		public enum CustomPotionIDs : int
		{
			/// <summary>
			/// The numeric order matters, because IsResist, IsEnhance and the Create methods all
			/// depend on these contiguous ranges.
			/// </summary>
			Heal = 0,					//!<回復薬

			RemoveBlindness = 1,		//!<目薬
			RemovePoison = 2,			//!<毒消し
			RemoveDisease = 3,			//!<病気治し
			RemoveParalysis = 4,		//!<麻痺治し
			RemoveStone = 5,			//!<石化治し
			RemoveSleep = 6,			//!<気付け薬
			RemoveFear = 7,				//!<恐怖治し
			RemoveCurse = 8,			//!<呪い解き
			RemoveTiredness = 9,		//!<疲労回復薬
			RemoveNegativeEnergy = 10,	//!<能力低下治し

			ResistFire = 11,			//!<耐火薬
			ResistCold = 12,			//!<耐冷薬
			ResistMagic = 13,			//!<魔法抵抗薬
			ResistNegativeEnergy = 14,	//!<耐死霊薬

			EnhanceAttack = 15,			//!<攻撃強化薬
			EnhanceDefense = 16,		//!<防御強化薬
			EnhanceDamage = 17,			//!<ダメージ強化薬
			EnhanceDamageReduction = 18,//!<ダメージ軽減薬
		}

		/// <summary>
		/// 薬の種類
		/// </summary>
		protected CustomPotionIDs custom_id;
		/// <summary>
		/// 薬の強さ
		/// </summary>
		protected int potion_level = 1;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="id">薬の種類</param>
		/// <param name="lvl">薬の強さ(1以上)</param>
		public PotionParameter(CustomPotionIDs id, int lvl)
		{
			custom_id = id;
			// Any level below 1, including 0 and negative values, becomes 1.
			potion_level = (lvl < 1) ? 1 : lvl;
			// Only leveled kinds show their level: Heal at level 2 has "2" appended to its name,
			// while cure potions keep the bare name.
			ItemName = GetPotionName(id) + ((id == CustomPotionIDs.Heal || IsResist || IsEnhance) ? potion_level.ToString() : "");
		}

		protected bool IsResist { get { return custom_id >= CustomPotionIDs.ResistFire && custom_id <= CustomPotionIDs.ResistNegativeEnergy; } }
		/// <summary>
		/// The range has no upper bound, so it covers EnhanceDamageReduction and any larger value.
		/// </summary>
		protected bool IsEnhance { get { return custom_id >= CustomPotionIDs.EnhanceAttack; } }

		/// <summary>
		/// 回復と治療の薬はキャンプでも使える。耐性と強化は戦闘中のみ
		/// </summary>
		public override ItemParameter.ItemTypes ItemType
		{
			get
			{
				if (IsResist || IsEnhance) { return ItemTypes.UsableFight; }
				// The flags are ORed together, so heal and cure potions report both scenes.
				return ItemTypes.UsableFight | ItemTypes.UsableCamp;
			}
		}
		public override ItemParameter.ItemKinds ItemKind { get { return ItemKinds.Potion; } }
		public override int UnderLevel { get { return potion_level; } }

		/// <summary>
		/// 価格
		/// </summary>
		public override int Price
		{
			get
			{
				// The Heal price grows with the square of the level, so level 3 costs 20*3*3 =
				// 180. Resist and enhance potions cost 100 per level, and cure potions a flat 100.
				if (custom_id == CustomPotionIDs.Heal) { return 20 * potion_level * potion_level; }
				if (IsResist || IsEnhance) { return 100 * potion_level; }
				return 100;
			}
		}

		/// <summary>
		/// 薬の名前
		/// </summary>
		public static string GetPotionName(CustomPotionIDs id)
		{
			switch (id)
			{
				case CustomPotionIDs.Heal: return "回復薬";
				case CustomPotionIDs.RemoveBlindness: return "目薬";
				case CustomPotionIDs.RemovePoison: return "毒消し";
				case CustomPotionIDs.RemoveDisease: return "病気治し";
				case CustomPotionIDs.RemoveParalysis: return "麻痺治し";
				case CustomPotionIDs.RemoveStone: return "石化治し";
				case CustomPotionIDs.RemoveSleep: return "気付け薬";
				case CustomPotionIDs.RemoveFear: return "恐怖治し";
				case CustomPotionIDs.RemoveCurse: return "呪い解き";
				case CustomPotionIDs.RemoveTiredness: return "疲労回復薬";
				case CustomPotionIDs.RemoveNegativeEnergy: return "能力低下治し";
				case CustomPotionIDs.ResistFire: return "耐火薬";
				case CustomPotionIDs.ResistCold: return "耐冷薬";
				case CustomPotionIDs.ResistMagic: return "魔法抵抗薬";
				case CustomPotionIDs.ResistNegativeEnergy: return "耐死霊薬";
				case CustomPotionIDs.EnhanceAttack: return "攻撃強化薬";
				case CustomPotionIDs.EnhanceDefense: return "防御強化薬";
				case CustomPotionIDs.EnhanceDamage: return "ダメージ強化薬";
				// Covers EnhanceDamageReduction and any value not listed above.
				default: return "ダメージ軽減薬";
			}
		}

		/// <summary>
		/// 薬の説明
		/// </summary>
		public string PotionDetails
		{
			get
			{
				// This range matches the amount UseItem heals; level 2 reads 20 to 39.
				if (custom_id == CustomPotionIDs.Heal) { return "HPを" + (potion_level * 10).ToString() + "～" + (potion_level * 20 - 1).ToString() + "回復する。"; }
				if (custom_id == CustomPotionIDs.RemoveNegativeEnergy) { return "低下した能力値を元に戻す。"; }
				// RemoveKind is the default, and timed kinds switch to EffectKind. The duration
				// shown, level*3 turns, is the same turn count that UseItem passes.
				ConditionParameter.ConditionKinds ck = RemoveKind;
				if (IsResist || IsEnhance) { ck = EffectKind; }
				string s = ConditionParameter.GetConditionDetails(ck);
				if (IsResist || IsEnhance) { return "次の状態になる(" + (potion_level * 3).ToString() + "ターン):\n" + s; }
				return "次の状態を治す:\n" + s;
			}
		}

		/// <summary>
		/// 治療する状態
		/// </summary>
		protected ConditionParameter.ConditionKinds RemoveKind
		{
			get
			{
				switch (custom_id)
				{
					case CustomPotionIDs.RemoveBlindness: return ConditionParameter.ConditionKinds.Blindness;
					case CustomPotionIDs.RemovePoison: return ConditionParameter.ConditionKinds.Poison;
					case CustomPotionIDs.RemoveDisease: return ConditionParameter.ConditionKinds.Disease;
					case CustomPotionIDs.RemoveParalysis: return ConditionParameter.ConditionKinds.Paralysis;
					case CustomPotionIDs.RemoveStone: return ConditionParameter.ConditionKinds.Stone;
					case CustomPotionIDs.RemoveSleep: return ConditionParameter.ConditionKinds.Sleep;
					case CustomPotionIDs.RemoveFear: return ConditionParameter.ConditionKinds.Fear;
					case CustomPotionIDs.RemoveCurse: return ConditionParameter.ConditionKinds.Curse;
					// Covers RemoveTiredness and every kind not listed, including non-cure kinds,
					// so the result is meaningful only for cure potions.
					default: return ConditionParameter.ConditionKinds.Tiredness;
				}
			}
		}

		/// <summary>
		/// 付与する状態
		/// </summary>
		protected ConditionParameter.ConditionKinds EffectKind
		{
			get
			{
				switch (custom_id)
				{
					case CustomPotionIDs.ResistFire: return ConditionParameter.ConditionKinds.ResistFire;
					case CustomPotionIDs.ResistCold: return ConditionParameter.ConditionKinds.ResistCold;
					case CustomPotionIDs.ResistMagic: return ConditionParameter.ConditionKinds.ResistMagic;
					case CustomPotionIDs.ResistNegativeEnergy: return ConditionParameter.ConditionKinds.ResistNegativeEnergy;
					case CustomPotionIDs.EnhanceAttack: return ConditionParameter.ConditionKinds.EnhanceAttack;
					case CustomPotionIDs.EnhanceDefense: return ConditionParameter.ConditionKinds.EnhanceDefense;
					case CustomPotionIDs.EnhanceDamage: return ConditionParameter.ConditionKinds.EnhanceDamage;
					// Covers EnhanceDamageReduction and every unlisted kind, so the result is
					// meaningful only for resist and enhance potions.
					default: return ConditionParameter.ConditionKinds.EnhanceDamageReduction;
				}
			}
		}

		/// <summary>
		/// 薬を使う
		/// </summary>
		/// <param name="cs">使う対象</param>
		/// <param name="rnd">乱数</param>
		/// <param name="log">ログ</param>
		/// <returns>使ったか(使った薬はなくなる)</returns>
		public bool UseItem(CharStatus cs, Random rnd, RpgLogger log)
		{
			// A dead target returns false before any use is logged, so under the return contract
			// the potion isn't consumed.
			if (cs.IsConditionDead)
			{
				if (log != null) { log.AddLine(cs.CharName + "は死んでいる"); }
				return false;
			}
			if (log != null) { log.AddLine(cs.CharName + "は" + ItemName + "を使った"); }

			// Every timed effect shares this duration; at level 2 it lasts 6 turns.
			int turn = potion_level * 3;
			switch (custom_id)
			{
				case CustomPotionIDs.Heal:
					// The amount is level*10 plus Random.Next(level*10), which adds 0 to
					// level*10-1, so level 2 heals 20 to 39. RecoveryHitPoint's result is returned
					// unchanged.
					return cs.RecoveryHitPoint(potion_level * 10 + rnd.Next(potion_level * 10), log);
				case CustomPotionIDs.RemoveNegativeEnergy:
					// Resets every condition kind whose value lies from StatusDamageStrength to
					// StatusDamageLuck inclusive, which depends on those kinds being contiguous in
					// the enum. This case always returns true.
					for (ConditionParameter.ConditionKinds k = ConditionParameter.ConditionKinds.StatusDamageStrength; k <= ConditionParameter.ConditionKinds.StatusDamageLuck; k++)
					{
						cs.CharCondition.GetCondition(k).ResetCondition(cs);
					}
					if (log != null) { log.AddLine(cs.CharName + "はステータスが回復した"); }
					return true;
				case CustomPotionIDs.ResistFire:
					return ConditionParamResistFire.SetResistFire(cs, turn, potion_level, log);
				case CustomPotionIDs.ResistCold:
					return ConditionParamResistCold.SetResistCold(cs, turn, potion_level, log);
				case CustomPotionIDs.ResistMagic:
					// Magic resistance gets ten times the level, for example 30 at level 3, while
					// fire and cold get the level itself.
					return ConditionParamResistMagic.SetResistMagic(cs, turn, potion_level * 10, log);
				case CustomPotionIDs.ResistNegativeEnergy:
					return ConditionParamResistNegativeEnergy.SetResistNegativeEnergy(cs, turn);
				case CustomPotionIDs.EnhanceAttack:
					return ConditionParamEnhance.SetAttack(cs, turn, potion_level, log);
				case CustomPotionIDs.EnhanceDefense:
					return ConditionParamEnhance.SetDefense(cs, turn, potion_level, log);
				case CustomPotionIDs.EnhanceDamage:
					return ConditionParamEnhance.SetDamage(cs, turn, potion_level, log);
				case CustomPotionIDs.EnhanceDamageReduction:
					return ConditionParamEnhance.SetDamageReduction(cs, turn, potion_level, log);
			}

			// Only the cure kinds other than RemoveNegativeEnergy, plus any unlisted value, reach
			// this point, because every other case returns inside the switch.
			ConditionParameter cp = cs.CharCondition.GetCondition(RemoveKind);
			if (cp.IsEnableCondition)
			{
				cp.ResetCondition(cs);
				if (log != null) { log.AddLine(cs.CharName + "は" + cp.ConditionName + "が治った"); }
			}
			else if (log != null)
			{
				log.AddLine(cs.CharName + "には効果がなかった");
			}
			// Returns true even when nothing was cured, so a cure potion is used up either way.
			return true;
		}

		/// <summary>
		/// 治療薬を作る(スライムの報酬)
		/// </summary>
		public static PotionParameter CreateRemovePotion(Random rnd)
		{
			// n = 10 - 1 + 1 = 10, so Random.Next yields 0 to 9 and picks one of the ten cure
			// kinds at level 1.
			int n = (int)CustomPotionIDs.RemoveNegativeEnergy - (int)CustomPotionIDs.RemoveBlindness + 1;
			return new PotionParameter(CustomPotionIDs.RemoveBlindness + rnd.Next(n), 1);
		}

		/// <summary>
		/// 耐性薬を作る(スライムの報酬)
		/// </summary>
		public static PotionParameter CreateResistPotion(Random rnd, int lvl)
		{
			int n = (int)CustomPotionIDs.ResistNegativeEnergy - (int)CustomPotionIDs.ResistFire + 1;
			// n = 14 - 11 + 1 = 4, so one of the four resist kinds is chosen at the given level.
			return new PotionParameter(CustomPotionIDs.ResistFire + rnd.Next(n), lvl);
		}

		/// <summary>
		/// 強化薬を作る(スライムの報酬)
		/// </summary>
		public static PotionParameter CreateEnhancePotion(Random rnd, int lvl)
		{
			int n = (int)CustomPotionIDs.EnhanceDamageReduction - (int)CustomPotionIDs.EnhanceAttack + 1;
			// n = 18 - 15 + 1 = 4, so one of the four enhance kinds is chosen.
			return new PotionParameter(CustomPotionIDs.EnhanceAttack + rnd.Next(n), lvl);
		}

		public override void Write(BinaryWriter w)
		{
			// Base fields are written first, then version 1, the kind and the level;
			// ReadCreatePotion starts reading at the version.
			base.Write(w);
			int ver = 1;
			w.Write(ver);
			w.Write((int)custom_id);
			w.Write(potion_level);
		}

		public static PotionParameter ReadCreatePotion(BinaryReader r)
		{
			int ver = r.ReadInt32();
			// Any version other than 1 throws, so the version number has to change in Write and
			// here together.
			if (ver != 1) { throw new Exception("バージョンの不一致 PotionParameter"); }
			CustomPotionIDs id = (CustomPotionIDs)r.ReadInt32();
			int lvl = r.ReadInt32();
			// Building through the constructor clamps the level again and rebuilds the name.
			return new PotionParameter(id, lvl);
		}

		/// <summary>
		/// The clone is rebuilt from the kind and level, so its name is recomputed rather than
		/// copied.
		/// </summary>
		public override Object Clone() { return new PotionParameter(custom_id, potion_level); }
	}
}
