/*
 * Wizard death-magic spell that tries to curse one enemy. A cast must pass IsUsable and then
 * IsMagicSuccess, and a failed success roll still spends one use. Otherwise a living target is
 * cursed when the caster's difficulty base plus 1–100 beats its magic resistance, which is raised
 * by 50 when above 0. Saving writes the base data and then version 1.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
	public class SkillParamNmgkCurse : SkillParamMagic
	{
		public const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Nmgk_Curse;
		
		public static readonly string SName = "カース";
		public static readonly string SDetails =
			"魔法使用対象に呪いをかける死霊魔法。\n" +
			"呪いを受けたものはステータスにペナルティを受け、ヒットポイントを回復させても回復量は半減する。\n" +
			"スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + SkillParamNmgkCurse.MaxLevel.ToString();

		public SkillParamNmgkCurse()
			: base()
		{
		}
		public SkillParamNmgkCurse(CharStatus cs)
			: base(cs)
		{
		}

		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParamNmgkCurse.SType; }
		}
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParamNmgkCurse.SCategory; }
		}
		public override SkillParamMagic.MagicClasses MagicClass
		{
			get { return SkillParamNmgkCurse.SMagicClass; }
		}
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParamNmgkCurse.SKind; }
		}
		public override string SkillName
		{
			get { return SkillParamNmgkCurse.SName; }
		}
		public override string SkillDetails
		{
			get { return SkillParamNmgkCurse.SDetails; }
		}

		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
		{
			get { return SkillParamMagic.ApplyTargetModes.EnemyMember; }
		}
		public override int EffectiveRange
		{
			get { return 3; }
		}

		public override int MaxSkillLevel
		{
			get { return SkillParamNmgkCurse.MaxLevel; }
		}

		public override int MagicRank
		{
			get { return 3; }
		}
		public override SkillParamMagic.MagicEffectKinds MagicEffect
		{
			get { return SkillParamMagic.MagicEffectKinds.AttackCondition; }
		}

		public override bool UseMagic(
			CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			// When the spell is not usable, the call ends without logging the cast or spending a
			// use.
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
			
			// Taken before the target check, but only the living-target branch uses it.
			int dif = MagicDifficultyBase(cs_own);

			// A dead target gets no roll and no message, yet the cast still spends a use and
			// returns true.
			if (!cs_target.IsConditionDead)
			{
				int rate = dif + rnd.Next(100) + 1;
				int res = cs_target.GetMagicResist();
				// Only positive resistance gets +50. E.g. difficulty 40 and roll 30 give rate 70:
				// resistance 15 becomes 65 and is beaten, while resistance 25 becomes 75 and
				// holds.
				if (res > 0)
				{
					res += 50;
				}

				if (res < rate)
				{
					// SetCurse can still refuse, and that is logged the same way as a resisted
					// cast.
					if (ConditionParamCurse.SetCurse(cs_target))
					{
						log.AddLine(cs_target.CharName + "は呪われた");
					}
					else
					{
						log.AddLine(cs_target.CharName + "には効かなかった");
					}
				}
				else
				{
					log.AddLine(cs_target.CharName + "には効かなかった");
				}
			}

			// Spent whether the curse took hold or not.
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
			// Rejects streams written with another layout version.
			if (ver != 1) { throw (new Exception("バージョンの不一致 SkillParamNmgkCurse")); }
			if (this.skill_level > SkillParamNmgkCurse.MaxLevel) { throw (new Exception("読み込みエラー SkillParamNmgkCurse")); }
		}
		public static SkillParamNmgkCurse ReadCreate(BinaryReader r)
		{
			SkillParamNmgkCurse skill = new SkillParamNmgkCurse();
			skill.Read(r);
			return skill;
		}
		public override object Clone()
		{
			SkillParamNmgkCurse skill = new SkillParamNmgkCurse();
			skill.skill_level = this.skill_level;
			// Copies the level and both use counts, so the clone keeps the remaining casts.
			skill.max_uses = this.max_uses;
			skill.remains_uses = this.remains_uses;
			return skill;
		}
		public static bool IsLearnable(CharStatus cs)
		{
			// No stat or character-level gate: an unlearned skill is always learnable, and a
			// learned one only below level 5.
			SkillParamNmgkCurse p = (SkillParamNmgkCurse)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Nmgk_Curse);
			if (p == null) { return true; }

			if (p.SkillLevel >= SkillParamNmgkCurse.MaxLevel) { return false; }
			return true;
		}
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Nmgk_Curse);
		}

	}
}
