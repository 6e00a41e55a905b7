/*
 * Holds a shared base for priest spells that buff one ally, with formulas for buff duration and
 * strength, and one concrete spell that raises an ally's attack value (hit rate). UseMagic checks
 * the target and the caster, then fills the target's EnhanceAttack condition slot with a turn
 * count from CalcEnhanceTurn and a point value from CalcEnhancePoint. RecalcMaxUses sets the use
 * cap, and each completed cast lowers RemainsUses by one. Write and Read append a version number
 * after the base data. ReadCreate and Clone rebuild instances from a stream or from the level and
 * use counters.
 */
using System;
using System.IO;

using RpgParameters;

namespace RpgParameters
{
	/// <summary>
	/// 味方１人の能力を上昇させる魔法のベース
	/// </summary>
	public abstract class SkillParamPmgkEnhanceBase : SkillParamMagic
	{
		// 共通部分
		// 子クラスでMaxLevel SType SCategory SName SDetails SMagicClass SKind  ApplyTargetMode MaxSkillLevel MagicRank  を宣言すること
		// Write,Read,ReadCreate,IsLearnable()を宣言すること


		public SkillParamPmgkEnhanceBase()
		{
		}
		public SkillParamPmgkEnhanceBase(CharStatus cs)
			: base(cs)
		{ 
		}

		#region // 共通処理
		/// <summary>
		/// IsUsableCamp キャンプ時に使う魔法はtrueを返す
		/// </summary>
		public override bool IsUsableCamp
		{
			get
			{// キャンプ時に使用可能
				return true;
			}
		}
		public override SkillParamMagic.MagicEffectKinds MagicEffect
		{
			get
			{
				return SkillParamMagic.MagicEffectKinds.Enhance;
			}
		}

		/// <summary>
		/// 効果時間を計算
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="mod_lvl"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public int CalcEnhanceTurn(CharStatus cs_usr, int mod_lvl = 0, RpgLogger log = null)
		{
			// Duration comes from the base class's short-turn formula, with the same level
			// modifier and log passed through, so buffs from this base share that timing.
			return CalcShortTurn(cs_usr, mod_lvl, log);
		}

		/// <summary>
		/// 攻撃値ポイント
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="mod_lvl"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public int CalcEnhancePoint(CharStatus cs_usr, int mod_lvl = 0, RpgLogger log = null)
		{
			// The priest magic modifier is divided by 10 with integer division, so values 0 to 9
			// add nothing; for example 35 becomes 3.
			int mod = cs_usr.GetPriestMagicMod(false) / 10;
			// Example: SkillLevel 2, mod_lvl 0 and mod 3 give 5 + 2 + 0 + 3 = 10.
			int mp = 5 + this.SkillLevel + mod_lvl + mod;
			return mp;
		}

		/// <summary>
		/// ダメージ値ポイント
		/// </summary>
		/// <param name="cs_usr"></param>
		/// <param name="mod_lvl"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public int CalcEnhanceDmgPoint(CharStatus cs_usr, int mod_lvl = 0, RpgLogger log = null)
		{
			// Depends only on SkillLevel; the caster and mod_lvl do not affect it, so level 4
			// gives 8.
			int dp = SkillLevel * 2;
			return dp;
		}
		#endregion

	}
}


namespace RpgParameters
{
	/// <summary>
	/// 味方１人の攻撃力（命中率）の上昇
	/// </summary>
	public class SkillParamPmgkEnhanceAttack : SkillParamPmgkEnhanceBase
	{
		public readonly static string SName = "オフェンスアップ";
		public readonly static string SDetails = "魔法使用対象の攻撃値(命中率)を一定時間上昇させる僧侶魔法。\n" +
			"スキルレベルが高いほど攻撃値が増え、継続する時間が延びる。最大スキルレベルは" + SkillParamPmgkEnhanceAttack.MaxLevel.ToString();

		public const int MaxLevel = 5;
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_EnhanceAttack;

		public SkillParamPmgkEnhanceAttack()
			: base()
		{ 
		}
		public SkillParamPmgkEnhanceAttack(CharStatus cs)
			: base(cs)
		{ 
		}

		public override SkillParameter.SkillTypes SkillType
		{
			get { return SType; }
		}
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SCategory; }
		}
		public override SkillParamMagic.MagicClasses MagicClass
		{
			get { return SMagicClass; }
		}
		public override SkillParameter.SkillKinds Skillkind
		{
			get
			{
				return SKind;
			}
		}
		public override string SkillName
		{
			get { return SkillParamPmgkEnhanceAttack.SName; }
		}
		public override string SkillDetails
		{
			get { return SkillParamPmgkEnhanceAttack.SDetails; }
		}
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
		{
			get
			{
				return SkillParamMagic.ApplyTargetModes.MyMember;
			}
		}
		public override int MaxSkillLevel
		{
			get
			{
				return SkillParamPmgkEnhanceAttack.MaxLevel;
			}
		}

		public override int BaseUses
		{
			get
			{
				return 5;
			}
		}
		public override int MagicRank
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// 使用回数を再計算
		/// </summary>
		/// <param name="cs"></param>
		public override void RecalcMaxUses(CharStatus cs)
		{
			// Example: a modifier of 130 becomes 80 after subtracting 50, then 1 after dividing by
			// 50; anything below 100 adds 0.
			int mg = GetMagicMod(cs, true);	// 50でボーナス+1
			mg -= 50;
			if (mg < 0) mg = 0;
			mg /= 50;
			// With BaseUses 5, bonus 1 and SkillLevel 3, MaxUses = 5 + 1 + 6 = 12.
			MaxUses = BaseUses + mg + SkillLevel * 2;
		}


		/// <summary>
		/// 魔法を使う
		/// </summary>
		/// <param name="cs_own"></param>
		/// <param name="cs_target"></param>
		/// <param name="mygrp"></param>
		/// <param name="enegrp"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		/// <returns></returns>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			// A missing target fails quietly, with no log line and no use spent.
			if (cs_target == null) return false;
			if (cs_target.IsConditionDead == true)
			{// 死亡
				log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
				return false;
			}
			// The target checks run before IsUsable, so a cast rejected for a dead or missing
			// target never reaches the caster check and costs nothing.
			if (IsUsable(cs_own, log) == false) return false;    // 技能が使用不能

			// The cast assumes the EnhanceAttack slot holds a ConditionParamEnhance; any other
			// type in that slot throws InvalidCastException.
			ConditionParamEnhance cp = (ConditionParamEnhance)cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.EnhanceAttack];
			if (cp.IsAvailable == true)
			{
				// Both values use mod_lvl 0, so only the caster's stats and SkillLevel set the
				// buff.
				int turn = CalcEnhanceTurn(cs_own, 0, log);
				int point = CalcEnhancePoint(cs_own, 0, log);
				cp.SetCondition(cs_target, turn, point, log);
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用して攻撃値強化を与えた");
			}
			else
			{// 変化なし
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
			}
			// A use is spent whether or not the buff was applied, because the else branch still
			// counts as a completed cast.
			RemainsUses -= 1;
			return true;
		}

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			// The version integer follows the base fields, and Read expects exactly this order.
			int version = 1;
			w.Write(version);
		}
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int version = r.ReadInt32();
			if (version != 1) throw new Exception("バージョンの不一致 " + typeof(SkillParamPmgkEnhanceAttack).Name);
			// Loaded levels above MaxLevel are rejected, so corrupt or mismatched save data fails
			// at load time.
			if (this.skill_level > SkillParamPmgkEnhanceAttack.MaxLevel)
			{
				throw new Exception("読み込みエラー " + typeof(SkillParamPmgkEnhanceAttack).Name);
			}
		}
		public static SkillParamPmgkEnhanceAttack ReadCreate(BinaryReader r)
		{
			// Built with the parameterless constructor, so the object gets only the state that
			// Read restores.
			SkillParamPmgkEnhanceAttack p = new SkillParamPmgkEnhanceAttack();
			p.Read(r);
			return p;
		}

		// 複製
		public override object Clone()
		{
			SkillParamPmgkEnhanceAttack p = new SkillParamPmgkEnhanceAttack();
			// Only the level, use cap and remaining uses are copied into a fresh instance made
			// with the parameterless constructor.
			p.skill_level = this.skill_level;
			p.max_uses = this.max_uses;
			p.remains_uses = this.remains_uses;
			return p;
		}


		/// <summary>
		/// キャラクターが習得可能か
		/// </summary>
		/// <param name="cs"></param>
		/// <returns></returns>
		public static bool IsLearnable(CharStatus cs)
		{
			// No learned entry means the first level can be learned; otherwise another level can
			// be learned only while SkillLevel is below MaxLevel.
			SkillParamPmgkEnhanceAttack ptr = (SkillParamPmgkEnhanceAttack)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_EnhanceAttack);
			if (ptr == null) return true;
			if (ptr.SkillLevel >= MaxLevel) return false;
			return true;
		}

		// 習得済みか
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_EnhanceAttack);
		}
	}



}
