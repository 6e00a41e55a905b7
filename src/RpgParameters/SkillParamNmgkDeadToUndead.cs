/*
 * Wizard death-magic spell, with one base use, that raises a dead character as undead. After the
 * usual usable and success checks, the caster's effective level is its skill level, or MaxLevel 5
 * when the caster is a lich. Against a dead target, a level roll decides success; a raised enemy
 * then gets a domination attempt, while a raised ally is simply undead. Each cast that passes
 * IsUsable spends one use.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
	public class SkillParamNmgkDeadToUndead : SkillParamMagic
	{
		public const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Nmgk_DeadToUndead;
		
		public static readonly string SName = "デッドトゥアンデッド";
		public static readonly string SDetails =
			"魔法使用対象をアンデッドにする死霊魔法。\n" +
			"対象は死亡している必要がある。敵・味方に使用することが可能。\n" +
			"敵に使用した場合はコントロールアンデッドを使用されたアンデッドになる。コントロールできずに敵のままの場合もある。\n" +
			"スキルレベルが高いほどHPが多いアンデッドになり、コントロールアンデッドが効く確率が増える。最大スキルレベルは" + SkillParamNmgkDeadToUndead.MaxLevel.ToString();

		public SkillParamNmgkDeadToUndead()
			: base()
		{
		}
		public SkillParamNmgkDeadToUndead(CharStatus cs)
			: base(cs)
		{
		}

		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParamNmgkDeadToUndead.SType; }
		}
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParamNmgkDeadToUndead.SCategory; }
		}
		public override SkillParamMagic.MagicClasses MagicClass
		{
			get { return SkillParamNmgkDeadToUndead.SMagicClass; }
		}
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParamNmgkDeadToUndead.SKind; }
		}
		public override string SkillName
		{
			get { return SkillParamNmgkDeadToUndead.SName; }
		}
		public override string SkillDetails
		{
			get { return SkillParamNmgkDeadToUndead.SDetails; }
		}

		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
		{
			get { return SkillParamMagic.ApplyTargetModes.DeadAllMember; }
		}
		public override int EffectiveRange
		{
			get { return 3; }
		}
		public override int MaxSkillLevel
		{
			get { return SkillParamNmgkDeadToUndead.MaxLevel; }
		}
		public override int BaseUses
		{
			get { return 1; }
		}

		public override int MagicRank
		{
			get { return 5; }
		}
		public override SkillParamMagic.MagicEffectKinds MagicEffect
		{
			get { return SkillParamMagic.MagicEffectKinds.AttackCondition; }
		}

		public override bool UseMagic(
			CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			if (!IsUsable(cs_own, log))
			{
				return false;
			}
			log.AddLine(this.MagicName + "を使用する");

			if (!IsMagicSuccess(cs_own, rnd, log))
			{
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				this.RemainsUses -= 1;
				return false;
			}

			int skill_lv = this.SkillLevel;
			// A lich caster always works at full level, for both the level roll and the energy
			// amount.
			if (ConditionParamLich.IsLich(cs_own))
			{
				skill_lv = this.MaxSkillLevel;
			}

			if (cs_target.IsConditionDead)
			{
				int dif = MagicDifficultyBase(cs_own);
				// Rate is skill_lv plus 0 to dif/10 − 1. E.g. level 3 with dif 50 gives 3–7, so a
				// level-5 target is raised only on rate 6 or 7. With dif from 0 to 9,
				// Random.Next(0) returns 0 and the rate is skill_lv alone.
				int rate = skill_lv + rnd.Next(dif / 10);

				int lv = cs_target.CharLevel;
				// The comparison is strict: a target whose level equals the rate resists.
				if (lv < rate)
				{
					ConditionParameter lich = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Lich];
					// Any lich condition on the target is cleared before undead is set, so it does
					// not carry over.
					lich.ResetCondition(cs_target);
					cs_target.CharCondition.SetConditionUndead(cs_target);
					// Uses its own roll, skill_lv plus 0 to dif − 1, and passes no logger.
					cs_target.AffectNegativeEnergy(skill_lv + rnd.Next(dif), null);
					log.AddLine(cs_target.CharName + "はアンデッドになった");
					// Only members of the enemy group get a domination attempt; a raised ally
					// stays on its side.
					if (enegrp.Members.Contains(cs_target))
					{
						// Domination is tried against the same difficulty value.
						if (ConditionParamDominated.SetDominatedSave(cs_target, dif, false))
						{
							log.AddLine(cs_target.CharName + "を操る");
						}
						else
						{
							log.AddLine(cs_target.CharName + "は操れなかった");
						}
					}
				}
				else
				{
					log.AddLine(cs_target.CharName + "には効かなかった");
				}
			}
			else
			{
				// A living target is unaffected, but the use is still spent below.
				log.AddLine(cs_target.CharName + "には効かなかった");
			}

			this.RemainsUses -= 1;

			return true;
		}


		// クラス ==============================
		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int ver = 1;
			w.Write(ver);
		}
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1) { throw (new Exception("バージョンの不一致 SkillParamNmgkDeadToUndead")); }
			if (this.skill_level > SkillParamNmgkDeadToUndead.MaxLevel) { throw (new Exception("読み込みエラー SkillParamNmgkDeadToUndead")); }
		}
		public static SkillParamNmgkDeadToUndead ReadCreate(BinaryReader r)
		{
			SkillParamNmgkDeadToUndead skill = new SkillParamNmgkDeadToUndead();
			skill.Read(r);
			return skill;
		}
		public override object Clone()
		{
			SkillParamNmgkDeadToUndead skill = new SkillParamNmgkDeadToUndead();
			skill.skill_level = this.skill_level;
			// Copies the level and both use counts.
			skill.max_uses = this.max_uses;
			skill.remains_uses = this.remains_uses;
			return skill;
		}
		public static bool IsLearnable(CharStatus cs)
		{
			SkillParamNmgkDeadToUndead p = (SkillParamNmgkDeadToUndead)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Nmgk_DeadToUndead);
			// As with the other spells here, there is no stat gate; only the level cap stops
			// learning.
			if (p == null) { return true; }

			if (p.SkillLevel >= SkillParamNmgkDeadToUndead.MaxLevel) { return false; }
			return true;
		}
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Nmgk_DeadToUndead);
		}

	}
}
