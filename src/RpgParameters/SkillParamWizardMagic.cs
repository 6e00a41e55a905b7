/*
 * Defines four standalone spells on SkillParamMagic that share one pattern: fixed metadata exposed
 * through overridden properties, a UseMagic that checks IsUsable first and spends one use per
 * completed cast, versioned Write and Read, ReadCreate, a Clone that copies the level and use
 * counters, and static learnability checks. The two enemy-group spells roll IsMagicSuccess first.
 * Then, for each living enemy, they compare a difficulty-plus-d100 score against that enemy's
 * magic resistance before asking the condition class to apply charm or curse. The two priest
 * spells clear conditions on one ally or on every living member of the caster's group, with no
 * success roll.
 */
using System;
using System.IO;


using RpgParameters;

namespace RpgParameters
{

	/// <summary>
	/// 魅了の魔法。グループ全体にかける
	/// </summary>
	public class SkillParamWmgkCharmAll : SkillParamMagic
	{
		public readonly static string SName = "チャームオール";
		/// <summary>
		/// The details text is built once when the type is initialized and embeds MaxLevel, so
		/// changing MaxLevel also changes the text.
		/// </summary>
		public readonly static string SDetails = "敵グループを魅了して攻撃できなくする魔法。\n" +
			"魅了を受けた者は敵を攻撃できなくなる。論理的な行動をする敵には効かない。アンデッドには効かない。\n" +
			"スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + SkillParamWmgkCharmAll.MaxLevel.ToString();

		public const int MaxLevel = 5;
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_CharmAll;

		public SkillParamWmgkCharmAll()
			: base()
		{ 
		}
		public SkillParamWmgkCharmAll(CharStatus cs)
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
			get { return SkillParamWmgkCharmAll.SName; }
		}
		public override string SkillDetails
		{
			get { return SkillParamWmgkCharmAll.SDetails; }
		}
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
		{
			get
			{
				return SkillParamMagic.ApplyTargetModes.EnemyGroup;
			}
		}
		public override int EffectiveRange
		{
			get
			{
				return 3;
			}
		}
		public override int MaxSkillLevel
		{
			get
			{
				return SkillParamWmgkCharmAll.MaxLevel;
			}
		}
		public override int MagicRank
		{
			get
			{
				return 2;
			}
		}
		public override SkillParamMagic.MagicEffectKinds MagicEffect
		{
			get
			{
				return SkillParamMagic.MagicEffectKinds.AttackCondition;
			}
		}

		// cs_target はターゲットにしない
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
			// If IsUsable rejects the caster, the method returns before any log line and before
			// any use is spent.
			if (IsUsable(cs_own, log) == false) return false;

			log.AddLine(MagicName + "を使用する");

			// A failed roll still spends one use but returns false, so the caller sees a failed
			// cast that cost a use.
			if (IsMagicSuccess(cs_own, rnd, log) == false)
			{// 失敗
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				RemainsUses -= 1;
				return false;
			}

			// This level sets both the intelligence immunity threshold and the charm value passed
			// to SetCharm.
			int use_magic_lvl = this.SkillLevel;
			// A lich caster always casts at MaxSkillLevel; for example, a level 1 lich casts at 5,
			// so the threshold becomes 15 and the charm value 15.
			if (ConditionParamLich.IsLich(cs_own))
			{// リッチの場合は強制的に呪文レベルが最大になる
				use_magic_lvl = this.MaxSkillLevel;
			}

			// Difficulty is computed once per cast, so every enemy faces the same base and only
			// the random roll differs.
			int difficulty = MagicDifficultyBase(cs_own);

			// ターゲットグループ全てにかける
			foreach (var csu in enegrp.Members)
			{
				// The intelligence test runs before the dead check, so a dead member with high
				// intelligence still gets a not-affected line; at level 3, intelligence 14 is
				// immune and 13 is not.
				int u_lvl = csu.Intelligence;
				if (u_lvl > use_magic_lvl + 10)
				{// 知力が魔法のレベルの10以上
					log.AddLine(csu.CharName + "には効かなかった");
					continue;
				}

				if (!csu.IsConditionDead)
				{
					// rnd.Next(100) + 1 gives 1 to 100, so d ranges from difficulty + 1 to
					// difficulty + 100.
					int d = difficulty + rnd.Next(100) + 1;

					// 魔法抵抗
					int mp_resist = csu.GetMagicResist();
					// Any positive resistance is raised by 50 while zero stays zero; for example,
					// resistance 10 becomes 60, and with difficulty 20 and a roll of 45, d = 66
					// beats it.
					if (mp_resist > 0)
					{
						mp_resist += 50;	// 魔法抵抗は10%+50%の効果 0%と50%以上が無い
					}

					// The comparison is strict, so a tie counts as resisted. Undead are never
					// charmed and get the same message as a resisted roll.
					if (mp_resist < d && !csu.CharCondition.IsUndead)
					{
						// SetCharm receives three times the cast level, for example 15 at level 5.
						// A false return is logged the same way as a resisted roll.
						if (ConditionParamCharm.SetCharm(csu, use_magic_lvl * 3) == true)
						{
							log.AddLine(csu.CharName + "は魅了された");
						}
						else
						{
							log.AddLine(csu.CharName + "には効かなかった");
						}
					}
					else
					{
						log.AddLine(csu.CharName + "には効かなかった");
					}
				}
			}
			// One use is spent per cast no matter how many enemies were affected, even when the
			// group is empty.
			RemainsUses -= 1;
			return true;
		}

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int version = 1;
			// The version number follows the base data, which Read relies on to detect a format
			// mismatch.
			w.Write(version);
		}
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int version = r.ReadInt32();
			// Any version other than 1 aborts loading with an exception that names this type.
			if (version != 1) throw new Exception("バージョンの不一致 " + typeof(SkillParamWmgkCharmAll).Name);
			// Saved levels above MaxLevel are treated as corrupt data.
			if (this.skill_level > SkillParamWmgkCharmAll.MaxLevel)
			{
				throw new Exception("読み込みエラー " + typeof(SkillParamWmgkCharmAll).Name);
			}
		}
		public static SkillParamWmgkCharmAll ReadCreate(BinaryReader r)
		{
			// The instance is created without a CharStatus, and Read restores its state from the
			// stream.
			SkillParamWmgkCharmAll p = new SkillParamWmgkCharmAll();
			p.Read(r);
			return p;
		}

		// 複製
		public override object Clone()
		{
			// Only the level, use cap and remaining uses carry over to the new instance.
			SkillParamWmgkCharmAll p = new SkillParamWmgkCharmAll();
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
			// No learned entry means the skill can be learned; otherwise it can be learned only
			// while SkillLevel is below MaxLevel.
			SkillParamWmgkCharmAll ptr = (SkillParamWmgkCharmAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_CharmAll);
			if (ptr == null) return true;
			if (ptr.SkillLevel >= MaxLevel) return false;
			return true;
		}

		// 習得済みか
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Wmgk_CharmAll);
		}
	}


	/// <summary>
	/// 恐怖を取り除く魔法。味方１人
	/// </summary>
	public class SkillParamPmgkRemoveFear : SkillParamMagic
	{
		public readonly static string SName = "リムーブフィア";
		public readonly static string SDetails = "魔法使用対象の恐怖を取り除く僧侶魔法。\n";

		public const int MaxLevel = 5;
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_RemoveFear;

		public SkillParamPmgkRemoveFear()
			: base()
		{ 
		}
		public SkillParamPmgkRemoveFear(CharStatus cs)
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
			get { return SkillParamPmgkRemoveFear.SName; }
		}
		public override string SkillDetails
		{
			get { return SkillParamPmgkRemoveFear.SDetails; }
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
				return SkillParamPmgkRemoveFear.MaxLevel;
			}
		}
		public override bool IsUsableCamp
		{
			get
			{
				// キャンプでも使用可能
				return true;
			}
		}
		public override int MagicRank
		{
			get
			{
				return 2;
			}
		}
		public override SkillParamMagic.MagicEffectKinds MagicEffect
		{
			get
			{
				return SkillParamMagic.MagicEffectKinds.CureCondition;
			}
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
			// A missing target returns false with no log line and no use spent.
			if (cs_target == null) return false;
			if (cs_target.IsConditionDead == true)
			{// 死亡
				// A dead target is rejected before IsUsable, so nothing is spent.
				log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
				return false;
			}
			if (IsUsable(cs_own, log) == false) return false;    // 技能が使用不能

			ConditionParameter cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Fear];
			// The condition is reset only when it is active; otherwise the cast still completes as
			// no change.
			if (cp.IsEnableCondition == true)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用して恐怖は取り除かれた");
			}
			else
			{// 変化なし
				log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
			}
			// The use is spent even when the target had no fear.
			RemainsUses -= 1;
			return true;
		}

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int version = 1;
			w.Write(version);
		}
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int version = r.ReadInt32();
			// Same format rule as the other spells: a single version number after the base data.
			if (version != 1) throw new Exception("バージョンの不一致 " + typeof(SkillParamPmgkRemoveFear).Name);
			if (this.skill_level > SkillParamPmgkRemoveFear.MaxLevel)
			{
				throw new Exception("読み込みエラー " + typeof(SkillParamPmgkRemoveFear).Name);
			}
		}
		public static SkillParamPmgkRemoveFear ReadCreate(BinaryReader r)
		{
			// Read fills in the state of this parameterless instance.
			SkillParamPmgkRemoveFear p = new SkillParamPmgkRemoveFear();
			p.Read(r);
			return p;
		}

		// 複製
		public override object Clone()
		{
			// The copy holds only the level and use counters of this spell.
			SkillParamPmgkRemoveFear p = new SkillParamPmgkRemoveFear();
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
			// Returns true when the spell is not learned yet or is below MaxLevel.
			SkillParamPmgkRemoveFear ptr = (SkillParamPmgkRemoveFear)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveFear);
			if (ptr == null) return true;
			if (ptr.SkillLevel >= MaxLevel) return false;
			return true;
		}

		// 習得済みか
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveFear);
		}
	}



	/// <summary>
	/// 味方の状態異常を取り除く魔法。死亡アンデッドは取り除けない
	/// </summary>
	public class SkillParamPmgkRemoveBadConditionsAll : SkillParamMagic
	{
		public readonly static string SName = "リムーブバッドコンディションオール";
		public readonly static string SDetails = "味方グループの異状を取り除く僧侶魔法。\n" +
			"死亡・アンデッドは取り除かれない。\n";

		public const int MaxLevel = 5;
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll;

		public SkillParamPmgkRemoveBadConditionsAll()
			: base()
		{ 
		}
		public SkillParamPmgkRemoveBadConditionsAll(CharStatus cs)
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
			get { return SkillParamPmgkRemoveBadConditionsAll.SName; }
		}
		public override string SkillDetails
		{
			get { return SkillParamPmgkRemoveBadConditionsAll.SDetails; }
		}
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
		{
			get
			{
				return SkillParamMagic.ApplyTargetModes.MyGroup;
			}
		}
		public override int MaxSkillLevel
		{
			get
			{
				return SkillParamPmgkRemoveBadConditionsAll.MaxLevel;
			}
		}
		public override bool IsUsableCamp
		{
			get
			{
				// キャンプでも使用可能
				return true;
			}
		}
		public override int MagicRank
		{
			get
			{
				return 5;
			}
		}
		public override SkillParamMagic.MagicEffectKinds MagicEffect
		{
			get
			{
				return SkillParamMagic.MagicEffectKinds.CureCondition;
			}
		}

		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			// There is no success roll here; IsUsable alone decides whether the cast happens.
			if (IsUsable(cs_own, log) == false) return false;

			// The spell works on the caster's own group; cs_target is not read.
			foreach (var csu in mygrp.Members)
			{
				// Dead members are skipped entirely. Death and undeath are not among the kinds
				// reset below.
				if (!csu.IsConditionDead)
				{
					// 呪い
					ConditionParameter cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Curse];
					// Each kind is checked and reset separately, so a member with several
					// conditions gets one log line for each condition cleared, in this order.
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は呪いが解けた");
					}

					// 病気
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Disease];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は病気が治った");
					}

					// 恐怖
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Fear];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は恐怖が取り除かれた");
					}

					// 麻痺
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Paralysis];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は麻痺から回復した");
					}
					
					// 毒
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Poison];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は解毒した");
					}
					
					// 石化
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Stone];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は石化から回復した");
					}

					// 失明
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Blindness];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は目が治った");
					}

					// 精神支配
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Dominated];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は精神支配から抜け出した");
					}

					// 魅了
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Charm];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は魅了状態から抜け出した");
					}

					// 凍え
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Freezing];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は凍えから回復した");
					}

					// 眠り
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Sleep];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は目が覚めた");
					}

					// 疲労
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Tiredness];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "は疲労が回復した");
					}

					// ステータス低下系
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.StatusDamageStrength];
					// The eight stat-damage kinds all log the same message, so a member with
					// several lowered stats sees that line once per stat.
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "はステータスが回復した");
					}
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.StatusDamageAgility];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "はステータスが回復した");
					}
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.StatusDamageDexterity];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "はステータスが回復した");
					}
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.StatusDamageCharisma];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "はステータスが回復した");
					}
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.StatusDamageVitality];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "はステータスが回復した");
					}
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.StatusDamageIntelligence];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "はステータスが回復した");
					}
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.StatusDamageSpiritual];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "はステータスが回復した");
					}
					cp = csu.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.StatusDamageLuck];
					if (cp.IsEnableCondition == true) {
						cp.ResetCondition(csu);
						log.AddLine(csu.CharName + "はステータスが回復した");
					}
				}
			}
			
			// One use is spent per cast even if no member had anything to clear.
			RemainsUses -= 1;
			return true;
		}

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int version = 1;
			w.Write(version);
		}
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int version = r.ReadInt32();
			// A version mismatch aborts loading rather than misreading the stream.
			if (version != 1) throw new Exception("バージョンの不一致 " + typeof(SkillParamPmgkRemoveBadConditionsAll).Name);
			// Levels above MaxLevel in saved data are rejected.
			if (this.skill_level > SkillParamPmgkRemoveBadConditionsAll.MaxLevel)
			{
				throw new Exception("読み込みエラー " + typeof(SkillParamPmgkRemoveBadConditionsAll).Name);
			}
		}
		public static SkillParamPmgkRemoveBadConditionsAll ReadCreate(BinaryReader r)
		{
			// Created empty, then filled from the stream by Read.
			SkillParamPmgkRemoveBadConditionsAll p = new SkillParamPmgkRemoveBadConditionsAll();
			p.Read(r);
			return p;
		}

		// 複製
		public override object Clone()
		{
			// Copies only the level, use cap and remaining uses into a new instance.
			SkillParamPmgkRemoveBadConditionsAll p = new SkillParamPmgkRemoveBadConditionsAll();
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
			// Learnable when absent, or when the learned level is still below MaxLevel.
			SkillParamPmgkRemoveBadConditionsAll ptr = (SkillParamPmgkRemoveBadConditionsAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll);
			if (ptr == null) return true;
			if (ptr.SkillLevel >= MaxLevel) return false;
			return true;
		}

		// 習得済みか
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveBadConditionsAll);
		}
	}



	/// <summary>
	/// 呪いの魔法。グループ全体にかける
	/// </summary>
	public class SkillParamNmgkCurseAll : SkillParamMagic
	{
		public readonly static string SName = "カースオール";
		public readonly static string SDetails = "敵グループに呪いをかける死霊魔法。\n" +
			"呪いを受けたものはステータスにペナルティを受け、ヒットポイントを回復させても回復量は半減する。\n" +
			"スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + SkillParamNmgkCurseAll.MaxLevel.ToString();

		public const int MaxLevel = 5;
		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Nmgk_CurseAll;

		public SkillParamNmgkCurseAll()
			: base()
		{ 
		}
		public SkillParamNmgkCurseAll(CharStatus cs)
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
			get { return SkillParamNmgkCurseAll.SName; }
		}
		public override string SkillDetails
		{
			get { return SkillParamNmgkCurseAll.SDetails; }
		}
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
		{
			get
			{
				return SkillParamMagic.ApplyTargetModes.EnemyGroup;
			}
		}
		public override int EffectiveRange
		{
			get
			{
				return 3;
			}
		}
		public override int MaxSkillLevel
		{
			get
			{
				return SkillParamNmgkCurseAll.MaxLevel;
			}
		}
		public override int MagicRank
		{
			get
			{
				return 4;
			}
		}
		public override SkillParamMagic.MagicEffectKinds MagicEffect
		{
			get
			{
				return SkillParamMagic.MagicEffectKinds.AttackCondition;
			}
		}


		// cs_target はターゲットにしない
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
			// IsUsable failure exits before the announcement line and without spending a use.
			if (IsUsable(cs_own, log) == false) return false;

			log.AddLine(MagicName + "を使用する");

			// A failed roll spends one use and returns false.
			if (IsMagicSuccess(cs_own, rnd, log) == false)
			{// 失敗
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				RemainsUses -= 1;
				return false;
			}

			// Unlike CharmAll, there is no lich level override and no intelligence threshold, so
			// only resistance can stop the curse.
			int difficulty = MagicDifficultyBase(cs_own);

			// ターゲットグループ全てにかける
			foreach (var csu in enegrp.Members)
			{
				// Dead members are skipped without any log line.
				if (!csu.IsConditionDead)
				{
					// d is difficulty plus a roll of 1 to 100.
					int d = difficulty + rnd.Next(100) + 1;

					// 魔法抵抗
					int mp_resist = csu.GetMagicResist();
					// Positive resistance gets the same +50 raise as in CharmAll, while zero stays
					// zero.
					if (mp_resist > 0)
					{
						mp_resist += 50;	// 魔法抵抗は10%+50%の効果 0%と50%以上が無い
					}

					// A strict comparison, so ties resist. There is no undead check here, unlike
					// CharmAll.
					if (mp_resist < d)
					{
						// SetCurse takes no level argument, so SkillLevel is not passed on here. A
						// false return is logged the same way as a resisted roll.
						if (ConditionParamCurse.SetCurse(csu) == true)
						{
							log.AddLine(csu.CharName + "は呪われた");
						}
						else
						{
							log.AddLine(csu.CharName + "には効かなかった");
						}
					}
					else
					{
						log.AddLine(csu.CharName + "には効かなかった");
					}
				}
			}
			// One use per completed cast, regardless of how many enemies were cursed.
			RemainsUses -= 1;
			return true;
		}

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int version = 1;
			w.Write(version);
		}
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int version = r.ReadInt32();
			// Only version 1 is accepted.
			if (version != 1) throw new Exception("バージョンの不一致 " + typeof(SkillParamNmgkCurseAll).Name);
			// Saved levels above MaxLevel abort loading.
			if (this.skill_level > SkillParamNmgkCurseAll.MaxLevel)
			{
				throw new Exception("読み込みエラー " + typeof(SkillParamNmgkCurseAll).Name);
			}
		}
		public static SkillParamNmgkCurseAll ReadCreate(BinaryReader r)
		{
			// Parameterless construction, then Read restores the state.
			SkillParamNmgkCurseAll p = new SkillParamNmgkCurseAll();
			p.Read(r);
			return p;
		}

		// 複製
		public override object Clone()
		{
			// Copies only the level and use counters.
			SkillParamNmgkCurseAll p = new SkillParamNmgkCurseAll();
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
			// Learnable when not yet learned, or while the learned level is below MaxLevel.
			SkillParamNmgkCurseAll ptr = (SkillParamNmgkCurseAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Nmgk_CurseAll);
			if (ptr == null) return true;
			if (ptr.SkillLevel >= MaxLevel) return false;
			return true;
		}

		// 習得済みか
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Nmgk_CurseAll);
		}
	}

}
