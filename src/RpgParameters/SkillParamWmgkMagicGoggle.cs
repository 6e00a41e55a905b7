/*
 * Defines a wizard spell, usable in camp, that gives one living ally resistance to blindness for a
 * number of turns. UseMagic checks the target before usability, rolls for casting success, and
 * then sets the blindness resistance condition held in the target's condition table. Persistence
 * writes base data plus a version marker of 1 and rejects another version or a level above 5 on
 * read. Clone copies level and use counts, and the static checks read the character's skill list.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RpgParameters
{
	public class SkillParamWmgkMagicGoggle : SkillParamMagic
	{
		public static readonly string SName = "マジックゴーグル";
		public static readonly string SDetails =
			"魔法使用対象者が盲目にならないようにする魔法。\n" +
			"スキルレベルが高くなるほど継続する時間が延びる。" +
			"最大スキルレベルは" + MaxLevel.ToString()+"\n"
			;
		public  const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_MagicGoggle;
		
		public SkillParamWmgkMagicGoggle() : base()
		{

		}
		public SkillParamWmgkMagicGoggle(CharStatus cs) : base(cs)
		{

		}

		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassWizard; } }
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Wmgk_MagicGoggle; } }
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.WizardMagic; } }

		public override string SkillName { get { return SName; } }
		public override string SkillDetails { get { return SDetails; } }
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode {
			get { return SkillParamMagic.ApplyTargetModes.MyMember; }
		}
		public override int EffectiveRange { get { return 3; } }
		public override int MaxSkillLevel { get { return MaxLevel; } }
		public override bool IsUsableCamp { get { return true; } }
		public override int MagicRank { get { return 3; } }
		public override SkillParamMagic.MagicEffectKinds MagicEffect {
			get { return MagicEffectKinds.CureCondition; }
		}

		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
		                              CharGroup mygrp, CharGroup enegrp,
		                              System.Random rnd, RpgLogger log)
		{
			if (cs_target == null) return false;
			// The dead check comes before IsUsable, so casting on a dead target logs a message and
			// returns false without spending a use.
			if (cs_target.IsConditionDead) {
				log.AddLine(cs_target.CharName + "は死んでいるため" +
				            MagicName + "は使えなかった");
				return false;
			}
			if (!IsUsable(cs_own, log)) return false;
			// A failed casting roll spends a use and returns false, separating it from a cast that
			// went through.
			if (!IsMagicSuccess(cs_own, rnd, log)) {
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				--RemainsUses;
				return false;
			}

			// Slot 39 of the condition table is cast to ConditionParamResistBlindness; a different
			// type in that slot would throw InvalidCastException.
			ConditionParamResistBlindness cp = (ConditionParamResistBlindness)
				cs_target.CharCondition.ConditionParams[39];
			if (cp.IsAvailable) {
				// The duration comes from CalcLongTurn on the caster and is only computed when the
				// condition can be set.
				int turn = CalcLongTurn(cs_own);
				cp.SetCondition(cs_target,turn,rnd,log);
				log.AddLine(cs_target.CharName + "に" +
				            MagicName + "を使用して盲目耐性を得た");
			} else {
				log.AddLine(cs_target.CharName + "に" +
				            MagicName + "を使用したが変化はなかった");
			}
			// The use is spent whether or not the condition changed, and the cast counts as
			// successful either way.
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
			if (ver != 1)  throw new Exception("バージョンの不一致 SkillParamWmgkMagicGoggle");
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamWmgkMagicGoggle");
			}
		}

		public static SkillParamWmgkMagicGoggle ReadCreate(BinaryReader r)
		{
			SkillParamWmgkMagicGoggle t = new SkillParamWmgkMagicGoggle();
			t.Read(r);
			return t;
		}

		public override object Clone()
		{
			SkillParamWmgkMagicGoggle t = new SkillParamWmgkMagicGoggle();
			t.skill_level = this.skill_level;
			t.max_uses = this.max_uses;
			t.remains_uses = this.remains_uses;
			return t;
		}
				
		/// <summary>習得可能かのチェック</summary>
		public static bool IsLearnable(CharStatus cs)
		{
			// Learnable while not yet learned or below level 5, e.g. level 4 gives true and level
			// 5 gives false.
			SkillParamWmgkMagicGoggle ms = (SkillParamWmgkMagicGoggle)
				cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_MagicGoggle);
			if (ms == null) return true;
			if (ms.SkillLevel >= MaxLevel) return false;
			return true;
		}
		
		/// <summary>習得済みかのチェック</summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Wmgk_MagicGoggle);
		}
	}
}
