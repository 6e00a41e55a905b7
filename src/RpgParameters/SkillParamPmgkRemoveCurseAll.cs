/*
 * Priest spell, usable in camp, that clears the curse condition from every living member of the
 * caster's group. It checks only IsUsable, with no success roll, and spends one use per cast
 * however many members it cured. It is saved after the base data with version 1.
 */
using System;
using System.IO;

namespace RpgParameters
{
	public class SkillParamPmgkRemoveCurseAll : SkillParamMagic
	{
		public const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_RemoveCurseAll;
		
		public static readonly string SName = "リムーブカースオール";
		public static readonly string SDetails =
			"味方グループの呪いを取り除く僧侶魔法。\n";

		public SkillParamPmgkRemoveCurseAll()
			: base()
		{
		}
		public SkillParamPmgkRemoveCurseAll(CharStatus cs)
			: base(cs)
		{
		}

		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParamPmgkRemoveCurseAll.SType; }
		}
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParamPmgkRemoveCurseAll.SCategory; }
		}
		public override SkillParamMagic.MagicClasses MagicClass
		{
			get { return SkillParamPmgkRemoveCurseAll.SMagicClass; }
		}
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParamPmgkRemoveCurseAll.SKind; }
		}
		public override string SkillName
		{
			get { return SkillParamPmgkRemoveCurseAll.SName; }
		}
		public override string SkillDetails
		{
			get { return SkillParamPmgkRemoveCurseAll.SDetails; }
		}

		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode
		{
			// The group in mygrp, not cs_target, decides who is affected.
			get { return SkillParamMagic.ApplyTargetModes.MyGroup; }
		}
		public override int MaxSkillLevel
		{
			get { return SkillParamPmgkRemoveCurseAll.MaxLevel; }
		}

		public override bool IsUsableCamp
		{
			get { return true; }
		}

		public override int MagicRank
		{
			get { return 4; }
		}
		public override SkillParamMagic.MagicEffectKinds MagicEffect
		{
			get { return SkillParamMagic.MagicEffectKinds.CureCondition; }
		}

		public override bool UseMagic(
			CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			if (!IsUsable(cs_own, log))
			{
				// When the spell is not usable, nothing is logged and no use is spent.
				return false;
			}

			foreach (CharStatus cs in mygrp.Members)
			{
				// Dead members are skipped silently and are neither cured nor logged.
				if (cs.IsConditionDead) { continue; }
				// Indexing by the kind's int value relies on ConditionParams being laid out in
				// ConditionKinds order.
				ConditionParameter cond = cs.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Curse];
				// Each living member gets one log line, whether cured or unchanged.
				if (cond.IsEnableCondition)
				{
					cond.ResetCondition(cs);
					log.AddLine(cs.CharName + "に" + this.MagicName + "を使用して呪いは治った");
				}
				else
				{
					log.AddLine(cs.CharName + "に" + this.MagicName + "を使用したが変化はなかった");
				}
			}

			// One use per cast, even when no member was cursed or the group is empty.
			this.RemainsUses -= 1;

			// Once IsUsable passes, true is the only return value.
			return true;
		}


		// クラス ==============================
		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int ver = 1;
			// Read expects exactly this int right after the base data.
			w.Write(ver);
		}
		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1) { throw (new Exception("バージョンの不一致 SkillParamPmgkRemoveCurseAll")); }
			// The base read fills skill_level first; a value above 5 rejects the stream.
			if (this.skill_level > SkillParamPmgkRemoveCurseAll.MaxLevel) { throw (new Exception("読み込みエラー SkillParamPmgkRemoveCurseAll")); }
		}
		public static SkillParamPmgkRemoveCurseAll ReadCreate(BinaryReader r)
		{
			SkillParamPmgkRemoveCurseAll skill = new SkillParamPmgkRemoveCurseAll();
			skill.Read(r);
			return skill;
		}
		public override object Clone()
		{
			SkillParamPmgkRemoveCurseAll skill = new SkillParamPmgkRemoveCurseAll();
			skill.skill_level = this.skill_level;
			skill.max_uses = this.max_uses;
			// Copies the level and both use counts, so a clone keeps its remaining casts.
			skill.remains_uses = this.remains_uses;
			return skill;
		}
		public static bool IsLearnable(CharStatus cs)
		{
			// No stat requirement: an unlearned skill is learnable, and a learned one stays
			// learnable until level 5.
			SkillParamPmgkRemoveCurseAll p = (SkillParamPmgkRemoveCurseAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveCurseAll);
			if (p == null) { return true; }

			if (p.SkillLevel >= SkillParamPmgkRemoveCurseAll.MaxLevel) { return false; }
			return true;
		}
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveCurseAll);
		}

	}
}
