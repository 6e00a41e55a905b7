/*
 * Base for learned spells. It tracks uses per rest as a maximum and a remaining count, picks the
 * caster modifier that applies to the spell's magic class, and supplies the shared rolls and
 * formulas that concrete spells combine in their UseMagic overrides. The caster constructor sizes
 * MaxUses from the native modifier and the level, then fills RemainsUses to match. The spells
 * shown call IsUsable, then IsMagicSuccess, then the damage, duration or save helpers, and finally
 * decrement RemainsUses. MakeTargetables builds candidate lists for the single-target and revive
 * modes, taking enemy control and undead into account.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters
{
	public abstract class SkillParamMagic : SkillParamLearningLevel
	{
		/// <summary>
		/// Used both as the initial capacity of every target list and as the step size that divides
		/// the modifier surplus in RecalcMaxUses.
		/// </summary>
		public const int SelectMemberMax = 30;
		public enum ApplyTargetModes
		{
			Own, MyMember, MyGroup, EnemyMember, EnemyGroup, DeadMyMember, DeadAllMember,
		}
		public enum MagicClasses
		{
			CommonMagic, WizardMagic, PriestMagic
		}
		public enum MagicEffectKinds
		{
			Unknown,
			CureHP,
			CureStatus,
			CureCondition,
			NagativeHP,
			AttackDamage,
			AttackStatus,
			AttackCondition,
			Defense,
			Enhance
		}

		/// <summary>
		/// Per-rest use counts; the derived Clone methods copy both of these together with
		/// skill_level.
		/// </summary>
		protected int max_uses;
		protected int remains_uses;

		// 各魔法クラスに応じてオーバーライドしてください
		public abstract MagicClasses MagicClass { get; }

		public SkillParamMagic() : base() { }

		/// <summary>
		/// 魔法使用回数を算出して設定する
		/// </summary>
		/// <param name="cs"></param>
		public SkillParamMagic(CharStatus cs) : base()
		{
			// skill_level already holds 1 from its initializer at this point, so the first count
			// is computed for level 1, and the remaining uses start full.
			RecalcMaxUses(cs);
			RemainsUses = MaxUses;
		}

		/// <summary>
		/// 特殊技能の種類
		/// </summary>
		public override SkillTypes SkillType
		{
			get { return SkillTypes.Magic; }
		}
		/// <summary>
		/// 魔法の対象となるグループまたは人物
		/// </summary>
		public virtual ApplyTargetModes ApplyTargetMode
		{
			get
			{
				return ApplyTargetModes.Own;
			}
		}

		/// <summary>
		/// 最大使用回数。自分以外なら特に同じでいい
		/// </summary>
		public virtual int MaxUses
		{
			get { return max_uses; }
			set { max_uses = value; }
		}
		/// <summary>
		/// 残り使用回数。
		/// </summary>
		public virtual int RemainsUses
		{
			get { return remains_uses; }
			set { remains_uses = value; }
		}
		/// <summary>
		/// 基準となる使用回数
		/// </summary>
		public virtual int BaseUses
		{
			// The floor of MaxUses, before the modifier and level bonuses are added.
			get { return 3; }
		}

		/// <summary>
		/// 魔法名。自分以外ならこれでいい。
		/// </summary>
		public virtual string MagicName
		{
			get { return SkillName; }
		}
		/// <summary>
		/// 魔法ランク。ランクによって修行可能条件が変わる
		/// </summary>
		public virtual int MagicRank { get { return 1; } }
		/// <summary>
		/// 魔法の効果範囲。
		/// 1-1
		/// </summary>
		public virtual int EffectiveRange { get { return 3; } }
		/// <summary>
		/// Read by the target builders: NagativeHP lets undead allies be picked, and CureHP lets
		/// undead enemies be picked.
		/// </summary>
		public virtual MagicEffectKinds MagicEffect { get { return MagicEffectKinds.Unknown; } }

		/// <summary>
		/// 魔法に対する修正値を算出する
		/// クラス依存魔法では能力値どちらか高い方
		/// </summary>
		/// <param name="cs">魔法使用者</param>
		/// <param name="is_native">修正値上限突破</param>
		/// <returns></returns>
		public virtual int GetMagicMod(CharStatus cs, bool is_native = false)
		{
			// CommonMagic takes the higher of the priest and wizard modifiers, with a tie going to
			// wizard. A class that matches no case yields 0, and is_native is passed through
			// unchanged.
			int mod = 0;

			switch (MagicClass)
			{
				case MagicClasses.CommonMagic:
					int priest = cs.GetPriestMagicMod(is_native);
					int wizard = cs.GetWizardMagicMod(is_native);
					if (priest > wizard)
					{
						mod = priest;
					}
					else
					{
						mod = wizard;
					}
					break;

				case MagicClasses.PriestMagic:
					mod = cs.GetPriestMagicMod(is_native);
					break;

				case MagicClasses.WizardMagic:
					mod = cs.GetWizardMagicMod(is_native);
					break;
			}

			return mod;
		}

		/// <summary>
		/// 使用回数を設定しなおす
		/// </summary>
		/// <param name="cs"></param>
		public virtual void RecalcMaxUses(CharStatus cs)
		{
			// Only the native modifier above 50 counts, in steps of 30. A modifier of 110 gives
			// (110 - 50) / 30 = 2, so at level 1 MaxUses is 3 + 2 + 1 = 6. Any modifier of 79 or
			// less adds nothing.
			int mod = GetMagicMod(cs, true);
			mod -= 50;
			// The clamp keeps a low modifier from subtracting uses below BaseUses plus the level.
			if (mod < 0) { mod = 0; }
			mod /= SelectMemberMax;
			MaxUses = BaseUses + mod + SkillLevel;
		}

		/// <summary>
		/// 魔法使用可能かどうか
		/// 派生クラスでも呼び出してください
		/// </summary>
		/// <param name="cs">使用者</param>
		/// <param name="log">ログ</param>
		/// <returns></returns>
		public virtual bool IsUsable(CharStatus cs, RpgLogger log = null)
		{
			// 使用回数を使い尽くしている
			if (RemainsUses <= 0)
			{
				// Both refusals write to the log only when a logger is passed, and neither one
				// changes the use count.
				if (log != null)
				{
					log.AddLine(MagicName + "は使い尽くされていた");
				}
				return false;
			}

			// 能力不足
			int mod = GetMagicMod(cs, false);
			// The required non-native modifier rises by 10 per rank: rank 1 needs 60 and rank 3
			// needs 80.
			int req = 50 + MagicRank * 10;
			if (mod < req)
			{
				if (log != null)
				{
					log.AddLine(cs.CharName + "は能力不足により" + MagicName + "を使用できない");
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// 魔法を使用する
		/// </summary>
		/// <param name="cs_own">魔法使用者</param>
		/// <param name="cs_target">魔法対象</param>
		/// <param name="mygrp"></param>
		/// <param name="enegrp"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public virtual bool UseMagic(CharStatus cs_own, CharStatus cs_target,
			CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			// The default does nothing and reports success; the concrete spells override it.
			return true;
		}

		/// <summary>
		/// 魔法が成功したかどうか
		/// アイテムを装備していると失敗する可能性がある
		/// 魔法失敗確率 = 鎧魔法消費 + 盾魔法消費
		/// </summary>
		/// <param name="cs"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public virtual bool IsMagicSuccess(CharStatus cs, Random rnd, RpgLogger log = null)
		{
			// ウィザード魔法でないなら無条件に成功
			if (MagicClass != SkillParamMagic.MagicClasses.WizardMagic)
			{
				// Only wizard spells can fail because of equipment.
				return true;
			}

			// 失敗確率基本値の取得
			// D&D依存2
			int pena = 0;
			// The armour and shield penalties are added together, and a missing item adds 0.
			if (cs.ArmorParame != null)
			{
				pena += cs.ArmorParame.UseMagicPenalty;
			}

			if (cs.ShieldParam != null)
			{
				pena += cs.ShieldParam.UseMagicPenalty;
			}

			// スキル
			int skill = SkillParamRElfDecreaseArmorMagicPenalty.GetDecreasePenalty(cs);

			if (log != null)
			{
				log.AddLineDetails("(魔法失敗確率 pena = " + pena.ToString() + ", スキル = " + skill.ToString() + ")");
			}
			// The skill reduction is applied after the raw values are logged. A result of zero or
			// less skips the roll entirely.
			pena -= skill;

			if (pena <= 0)
			{
				return true;
			}

			// The roll is 1..100 and the cast succeeds when the roll exceeds pena. A pena of 30
			// fails on rolls 1 to 30, which is 30% of the time; a pena of 100 or more always
			// fails.
			int rnd100 = rnd.Next(100) + 1;

			if (log != null)
			{
				log.AddLineDetails("(魔法失敗判定 pena - スキル = " + pena.ToString() + ", rnd = " + rnd100.ToString() + ")");
			}

			if (rnd100 > pena)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 魔法ダメージ等算出の基本難易度
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="mod_dc_lvl">スキルレベル差</param>
		/// <returns></returns>
		public virtual int MagicDifficultyBase(CharStatus cs_usr, int mod_dc_lvl = 0, RpgLogger log = null)
		{
			// Half the non-native modifier plus 5 per effective level. For example, modifier 80 at
			// level 2 with mod_dc_lvl 0 gives 40 + 10 = 50.
			int mod = GetMagicMod(cs_usr, false);

			int skill_lvl = SkillLevel;
			// A lich caster is treated as having the spell's MaxSkillLevel. CalcLongTurn and
			// CalcShortTurn repeat this rule.
			if (ConditionParamLich.IsLich(cs_usr))
			{
				skill_lvl = MaxSkillLevel;
			}

			int lvl = skill_lvl + mod_dc_lvl;
			int lvl_mod = lvl * 5;

			int base_dmg = mod / 2; // 件数は100 → 50
			if (log != null)
			{
				log.AddLineDetails("(魔法難易度 能力 = " + mod.ToString()
					+ ", SkillLevel = " + skill_lvl.ToString()
					+ ", mod_dc_lvl = " + mod_dc_lvl.ToString());

				log.AddLineDetails("(魔法難易度 能力mod = " + base_dmg.ToString()
					+ ", lvl_mod = " + lvl_mod.ToString());
			}
			return base_dmg + lvl_mod;
		}

		/// <summary>
		/// 効果L
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="mod_dc_lvl">スキルレベル差</param>
		/// <returns></returns>
		public int CalcLongTurn(CharStatus cs_usr, int mod_dc_lvl = 0, RpgLogger log = null)
		{
			// The long duration is one tenth of the modifier plus 5 per level: modifier 80 at
			// level 2 gives 8 + 10 = 18.
			int mod = GetMagicMod(cs_usr, false);

			int skill_lvl = SkillLevel;
			if (ConditionParamLich.IsLich(cs_usr))
			{
				skill_lvl = MaxSkillLevel;
			}

			int lvl = skill_lvl + mod_dc_lvl;
			int lvl_mod = lvl * 5;

			int base_dmg = mod / 10; // 件数は100 → 10
			if (log != null)
			{
				log.AddLineDetails("(魔法効果時間L 能力 = " + mod.ToString()
					+ ", SkillLevel = " + skill_lvl.ToString()
					+ ", mod_dc_lvl = " + mod_dc_lvl.ToString());

				log.AddLineDetails("(魔法効果時間L 能力mod = " + base_dmg.ToString()
					+ ", lvl_mod = " + lvl_mod.ToString());
			}
			return base_dmg + lvl_mod;
		}

		/// <summary>
		/// 効果S
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="mod_dc_lvl"></param>
		/// <returns></returns>
		public int CalcShortTurn(CharStatus cs_usr, int mod_dc_lvl = 0, RpgLogger log = null)
		{
			// The short duration adds the level once rather than five times: modifier 80 at level
			// 2 gives 8 + 2 = 10.
			int mod = GetMagicMod(cs_usr, false);

			int skill_lvl = SkillLevel;
			if (ConditionParamLich.IsLich(cs_usr))
			{
				skill_lvl = MaxSkillLevel;
			}

			int lvl = skill_lvl + mod_dc_lvl;
			int lvl_mod = lvl;

			int base_dmg = mod / 10; // 件数は100 → 10
			if (log != null)
			{
				log.AddLineDetails("(魔法効果時間S 能力 = " + mod.ToString()
					+ ", SkillLevel = " + skill_lvl.ToString()
					+ ", mod_dc_lvl = " + mod_dc_lvl.ToString());

				log.AddLineDetails("(魔法効果時間S 能力mod = " + base_dmg.ToString()
					+ ", lvl_mod = " + lvl_mod.ToString());
			}
			return base_dmg + lvl_mod;
		}

		/// <summary>
		/// 筋力セーブ
		/// </summary>
		/// <param name="cs"></param>
		/// <param name="mod">補正値</param>
		/// <returns>成否</returns>
		public virtual bool StrengthSave(CharStatus cs, int mod, Random rnd)
		{
			// The save target is 5 per level plus mod plus a roll of 1..100, and Strength must
			// strictly exceed it, so a higher SkillLevel makes the save harder.
			int val = SkillLevel * 5 + mod + rnd.Next(100) + 1;
			if (cs.Strength > val)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 回避セーブ
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="mod_dc_lvl"></param>
		/// <param name="cs_target"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public virtual bool EvasionSave(CharStatus cs_usr, int mod_dc_lvl, CharStatus cs_target, Random rnd, RpgLogger log = null)
		{
			// The target evades when evasion + 50 strictly beats difficulty + 1..100. Evasion 40
			// against difficulty 50 gives 90 > 50 + roll, which holds only on a roll of 39 or
			// less.
			int evasion = cs_target.GetDefenseEvasion();
			int basemod = MagicDifficultyBase(cs_usr, mod_dc_lvl, log);

			if (log != null)
			{
				log.AddLineDetails("(魔法回避 回避 = " + evasion.ToString() + ", 難易度 = " + basemod.ToString() + ")");
			}

			// 乱数
			evasion += 50;
			basemod += (rnd.Next(100) + 1);

			if (log != null)
			{
				log.AddLineDetails("(魔法回避 乱数込み 回避 = " + evasion.ToString() + ", 難易度 = " + basemod.ToString() + ")");
			}

			if (evasion > basemod)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 炎ダメージの基本値
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public virtual int FireDamageBase(CharStatus cs_usr, Random rnd, RpgLogger log = null)
		{
			// The base is 1..10 when rnd is given and a fixed 1 without it. Each level of the
			// enhancement skill adds 2 on top of the weapon bonus.
			int dmg = 1;
			if (rnd != null)
			{
				dmg += rnd.Next(10);
			}
			int wmod = WeaponParameter.GetMagicFire(cs_usr);
			int smod = SkillParamCWEnhanceMagicFire.GetLevel(cs_usr) * 2;
			if (log != null)
			{
				log.AddLineDetails("(炎魔法基本rnd = " + dmg.ToString() + ", 武器mod = " + wmod.ToString() + ", スキルmod = " + smod.ToString() + ")");
			}
			return dmg + wmod + smod;
		}

		/// <summary>
		/// 冷気ダメージの基本値
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public virtual int ColdDamageBase(CharStatus cs_usr, Random rnd, RpgLogger log = null)
		{
			// The same rule as FireDamageBase, using the cold weapon bonus and the cold
			// enhancement skill.
			int dmg = 1;
			if (rnd != null)
			{
				dmg += rnd.Next(10);
			}
			int wmod = WeaponParameter.GetMagicCold(cs_usr);
			int smod = SkillParamCWEnhanceMagicCold.GetLevel(cs_usr) * 2;
			if (log != null)
			{
				log.AddLineDetails("(冷気魔法基本rnd = " + dmg.ToString() + ", 武器mod = " + wmod.ToString() + ", スキルmod = " + smod.ToString() + ")");
			}
			return dmg + wmod + smod;
		}

		/// <summary>
		/// 回復量の基本値
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="bs">基本値</param>
		/// <param name="rrng">乱数範囲</param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public virtual int CureBase(CharStatus cs_usr, int bs, int rrng, Random rnd, RpgLogger log = null)
		{
			// With rnd the base becomes bs..bs+rrng-1. Random.Next returns 0 for an rrng of 0 and
			// throws for a negative rrng.
			if (rnd != null)
			{
				bs += rnd.Next(rrng);
			}
			int wmod = WeaponParameter.GetMagicCure(cs_usr);
			int smod = SkillParamCPEnhanceMagicCure.GetLevel(cs_usr) * 2;
			if (log != null)
			{
				log.AddLineDetails("(回復魔法基本rnd = " + bs.ToString() + ", 武器mod = " + wmod.ToString() + ", スキルmod = " + smod.ToString() + ")");
			}
			return bs + wmod + smod;
		}

		/// <summary>
		/// 対象可能なキャラクター群を算出する。
		/// </summary>
		/// <param name="cs_own">使用者</param>
		/// <param name="mygrp">味方</param>
		/// <param name="enegrp">敵</param>
		/// <returns></returns>
		public virtual List<CharStatus> MakeTargetables(CharStatus cs_own, CharGroup mygrp, CharGroup enegrp)
		{
			// Own, MyGroup and EnemyGroup have no case here and fall through to null, so callers
			// must handle a null list.
			switch (ApplyTargetMode)
			{
				// 相手の誰か1人
				case SkillParamMagic.ApplyTargetModes.EnemyMember:
					return makeTargetableEnemyMember(cs_own, mygrp, enegrp);

				case SkillParamMagic.ApplyTargetModes.MyMember:
					return makeTargetableMyMember(cs_own, mygrp, enegrp);

				case SkillParamMagic.ApplyTargetModes.DeadMyMember:
					return makeTargetableDeadMyMember(cs_own, mygrp, enegrp);

				case SkillParamMagic.ApplyTargetModes.DeadAllMember:
					return makeTargetableDeadAllMember(cs_own, mygrp, enegrp);
			}

			return null;
		}

		protected List<CharStatus> makeTargetableEnemyMember(CharStatus cs_own, CharGroup mygrp, CharGroup enegrp)
		{
			List<CharStatus> lstTarget = new List<CharStatus>(SelectMemberMax);
			// Reach starts at EffectiveRange and drops by 1 from the rear row. At range 3 every
			// living enemy can be picked from either row. At range 2 a rear caster is left with 1,
			// so only front enemies qualify, and a reach of 0 or less selects no enemies at all.
			int pena = EffectiveRange;
			if (cs_own.Position == CharStatus.FightPositions.Rear)
			{
				pena--;
			}
			foreach (CharStatus cs_target in enegrp.Members)
			{
				// Dead enemies are never candidates.
				if (cs_target.IsConditionDead)
				{
					continue;
				}

				if (pena == 1 && cs_target.Position == CharStatus.FightPositions.Front)
				{
					lstTarget.Add(cs_target);
				}
				else if (pena > 1)
				{
					lstTarget.Add(cs_target);
				}
			}

			// 混乱してたら攻撃対象は味方
			foreach (CharStatus cs_target in mygrp.Members)
			{
				// Own members under enemy control are added without any range check, and undead
				// allies are added for NagativeHP spells.
				if (cs_target.CharCondition.IsEnemyControl())
				{
					lstTarget.Add(cs_target);
				}
				else if (MagicEffect == SkillParamMagic.MagicEffectKinds.NagativeHP
					&& cs_target.CharCondition.IsUndead)
				{
					// アンデットブレスとか
					lstTarget.Add(cs_target);
				}
			}

			return lstTarget;
		}

		protected List<CharStatus> makeTargetableMyMember(CharStatus cs_own, CharGroup mygrp, CharGroup enegrp)
		{
			List<CharStatus> lstTarget = new List<CharStatus>(SelectMemberMax);

			// 盲目なら自分のみ
			if (ConditionParamBlindness.IsBlindness(cs_own))
			{
				// A blind caster can pick only themselves.
				lstTarget.Add(cs_own);
				return lstTarget;
			}

			// 対象は自グループと敵グループ
			foreach (CharStatus cs_target in mygrp.Members)
			{
				// Every own member is listed, with no dead or range filter.
				lstTarget.Add(cs_target);
			}

			// enegrp may be null here. Otherwise controlled enemies are added, plus undead enemies
			// for CureHP spells.
			if (enegrp != null)
			{
				foreach (CharStatus cs_target in enegrp.Members)
				{
					if (cs_target.CharCondition.IsEnemyControl())
					{
						lstTarget.Add(cs_target);
					}
					else if (MagicEffect == SkillParamMagic.MagicEffectKinds.CureHP
						&& cs_target.CharCondition.IsUndead)
					{
						// アンデットブレスとか
						lstTarget.Add(cs_target);
					}
				}
			}

			return lstTarget;
		}

		protected List<CharStatus> makeTargetableDeadMyMember(CharStatus cs_own, CharGroup mygrp, CharGroup enegrp)
		{
			List<CharStatus> lstTarget = new List<CharStatus>(SelectMemberMax);

			// Only dead own members qualify.
			foreach (CharStatus cs_target in mygrp.Members)
			{
				if (!cs_target.IsConditionDead)
				{
					continue;
				}

				lstTarget.Add(cs_target);
			}

			return lstTarget;
		}

		protected List<CharStatus> makeTargetableDeadAllMember(CharStatus cs_own, CharGroup mygrp, CharGroup enegrp)
		{
			List<CharStatus> lstTarget = new List<CharStatus>(SelectMemberMax);

			foreach (CharStatus cs_target in mygrp.Members)
			{
				if (!cs_target.IsConditionDead)
				{
					continue;
				}

				lstTarget.Add(cs_target);
			}

			// When an enemy group is given, its dead members are appended after the dead allies.
			if (enegrp != null)
			{
				foreach (CharStatus cs_target in enegrp.Members)
				{
					if (!cs_target.IsConditionDead)
					{
						continue;
					}

					lstTarget.Add(cs_target);
				}
			}
			return lstTarget;
		}

		/// <summary>
		/// Adds the use counts after the level, so level 2 with 3 of 6 uses left renders as
		/// name(2)[3/6].
		/// </summary>
		public override string ToString()
		{
			// 回数をスキル名の後ろに表示する
			return SkillName + "(" + SkillLevel.ToString()
				+ ")[" + RemainsUses.ToString()+ "/" + MaxUses.ToString()+ "]" ;
		}
	}
}
