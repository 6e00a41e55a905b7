/*
 * Defines a priest spell that raises the attack value of each living member of the caster's own
 * group for a number of turns. Its type, category, kind, magic class and target mode are exposed
 * both as constants and as overrides. UseMagic applies the enhance condition found in each
 * member's condition table. Persistence writes the base data followed by a version marker of 1,
 * and reading rejects any other version or a level above MaxLevel, while the static checks query
 * the character's skill list.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace RpgParameters
{
	public class SkillParamPmgkEnhanceAttackAll : SkillParamPmgkEnhanceBase
	{
		public static readonly string SName = "オフェンスアップオール";
		/// <summary>
		/// MaxLevel is a const, so concatenating it here gives 5 even though the const is declared
		/// after this static field.
		/// </summary>
		public static readonly string SDetails = "味方グループの攻撃値(命中率)を一定時間上昇させる僧侶魔法。\n" +
			"スキルレベルが高いほど攻撃値が増え、継続する時間が延びる。" +
			"最大スキルレベルは"+MaxLevel.ToString();
		public  const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_EnhanceAttackAll;
		
		public SkillParamPmgkEnhanceAttackAll() : base()
		{

		}
		public SkillParamPmgkEnhanceAttackAll(CharStatus cs) : base(cs)
		{

		}

		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassPriest; } }
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Pmgk_EnhanceAttackAll; } }
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.PriestMagic; } }

		public override string SkillName { get { return SName; } }
		public override string SkillDetails { get { return SDetails; } }
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode {
			get { return SkillParamMagic.ApplyTargetModes.MyGroup; }
		}
		public override int MaxSkillLevel { get { return MaxLevel; } }
		public override int BaseUses { get { return 1; } }
		public override int MagicRank { get { return 2; } }


		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
		                              CharGroup mygrp, CharGroup enegrp,
		                              System.Random rnd, RpgLogger log)
		{
			// Turn count and points are computed once from the caster, so every member receives
			// the same values; a failed IsUsable check returns false before any use is spent.
			if (!IsUsable(cs_own, log)) return false;
			int turn = CalcEnhanceTurn(cs_own, 0, log);
			int pt = CalcEnhancePoint(cs_own, 0, log);
			foreach (CharStatus cs in mygrp.Members) {
				if (!cs.IsConditionDead) {
					// Slot 16 of the condition table is cast to ConditionParamEnhance; a different
					// type in that slot would throw InvalidCastException.
					ConditionParamEnhance cp = (ConditionParamEnhance)
						cs.CharCondition.ConditionParams[16];
					if (cp.IsAvailable) {
						cp.SetCondition(cs,turn,pt,log);
						log.AddLine(cs.CharName + "に" +
						            MagicName + "を使用して攻撃値強化を与えた");
					} else {
						log.AddLine(cs.CharName + "に" +
						            MagicName + "を使用したが変化はなかった");
					}
				}
			}

			// One use is spent per cast, not per member, even when no member changed or every
			// member was dead.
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
			if (ver != 1)  throw new Exception("バージョンの不一致 SkillParamPmgkEnhanceAttackAll");
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamPmgkEnhanceAttackAll");
			}
		}

		public static SkillParamPmgkEnhanceAttackAll ReadCreate(BinaryReader r)
		{
			SkillParamPmgkEnhanceAttackAll t = new SkillParamPmgkEnhanceAttackAll();
			t.Read(r);
			return t;
		}

		public override object Clone()
		{
			SkillParamPmgkEnhanceAttackAll t = new SkillParamPmgkEnhanceAttackAll();
			t.skill_level = this.skill_level;
			t.max_uses = this.max_uses;
			t.remains_uses = this.remains_uses;
			return t;
		}
				
		/// <summary>習得可能かのチェック</summary>
		public static bool IsLearnable(CharStatus cs)
		{
			// A null result means the spell is not learned yet, so it is learnable; from level 5
			// upward it is not, e.g. level 4 gives true and level 5 gives false.
			SkillParamPmgkEnhanceAttackAll ms = (SkillParamPmgkEnhanceAttackAll)
				cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_EnhanceAttackAll);
			if (ms == null) return true;
			if (ms.SkillLevel >= 5) return false;
			return true;
		}
		
		/// <summary>習得済みかのチェック</summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_EnhanceAttackAll);
		}
	}
}
