/*
 * Defines a wizard spell that tries to turn one enemy to stone. UseMagic checks usability, rolls
 * for casting success, then compares a difficulty roll against the target's vitality rather than
 * its magic resistance. On success it hands the difficulty value to the stone condition.
 * Persistence writes base data plus a version marker of 1 and rejects another version or a level
 * above 5 on read, while Clone copies level and use counts.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RpgParameters
{
	public class SkillParamWmgkMutateStone : SkillParamMagic
	{
		public static readonly string SName = "ミューテイトストーン";
		public static readonly string SDetails = "魔法使用対象を石化する魔法。\n" +
			"スキルレベルが高いほど魔法が効く確率が増える。" +
			"最大スキルレベルは"+MaxLevel.ToString();
		public  const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_MutateStone;
		
		public SkillParamWmgkMutateStone() : base()
		{
		}
		public SkillParamWmgkMutateStone(CharStatus cs) : base(cs)
		{

		}

		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassWizard; } }
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Wmgk_MutateStone; } }
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.WizardMagic; } }

		public override string SkillName { get { return SName; } }
		public override string SkillDetails { get { return SDetails; } }
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode {
			get { return SkillParamMagic.ApplyTargetModes.EnemyMember; }
		}
		public override int EffectiveRange { get { return 3; } }
		public override int MaxSkillLevel { get { return MaxLevel; } }
		public override int MagicRank { get { return 4; } }
		public override SkillParamMagic.MagicEffectKinds MagicEffect {
			get { return MagicEffectKinds.AttackCondition; }
		}

		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
		                              CharGroup mygrp, CharGroup enegrp,
		                              System.Random rnd, RpgLogger log)
		{
			if (!IsUsable(cs_own, log)) return false;
			// The log line names only the spell, not the target.
			log.AddLine(MagicName + "を使用する");

			// Unlike a failed usability check, a failed casting roll spends a use before returning
			// false.
			if (!IsMagicSuccess(cs_own, rnd, log)) {
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				--RemainsUses;
				return false;
			}

			// The difficulty is computed once and used twice: as the base of the roll and as the
			// value passed to SetStone.
			int def = MagicDifficultyBase(cs_own);

			if (!cs_target.IsConditionDead) {
				int v = def + rnd.Next(100)+1;
				int cnd = cs_target.Vitality;
				// Positive vitality is raised by 50 before the comparison. Example: def 20 and
				// Next 59 give v 80, so vitality 25 becomes 75 and the spell takes hold, while
				// vitality 35 becomes 85 and it fails.
				if (cnd > 0) cnd += 50;
				if (cnd < v) {
					// SetStone can still refuse, and that is logged the same way as a failed roll.
					if (ConditionParamStone.SetStone(cs_target,def)) {
						log.AddLine(cs_target.CharName + "は石化した");
					} else log.AddLine(cs_target.CharName + "には効かなかった");
				} else log.AddLine(cs_target.CharName + "には効かなかった");
			}
			// A dead target, a resisted roll or a refused petrification still spends a use and
			// returns true.
			--RemainsUses;
			return true;
		}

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
			if (ver != 1)  throw new Exception("バージョンの不一致 SkillParamWmgkMutateStone");
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamWmgkMutateStone");
			}
		}

		public static SkillParamWmgkMutateStone ReadCreate(BinaryReader r)
		{
			SkillParamWmgkMutateStone t = new SkillParamWmgkMutateStone();
			t.Read(r);
			return t;
		}

		public override object Clone()
		{
			SkillParamWmgkMutateStone t = new SkillParamWmgkMutateStone();
			t.skill_level = this.skill_level;
			t.max_uses = this.max_uses;
			t.remains_uses = this.remains_uses;
			return t;
		}
				
		/// <summary>習得可能かのチェック</summary>
		public static bool IsLearnable(CharStatus cs)
		{
			// Learnable until level 5; a null lookup means the spell is not yet learned.
			SkillParamWmgkMutateStone ms = (SkillParamWmgkMutateStone)
				cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_MutateStone);
			if (ms == null) return true;
			if (ms.SkillLevel >= MaxLevel) return false;
			return true;
		}
		
		/// <summary>習得済みかのチェック</summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Wmgk_MutateStone);
		}

	}
}
