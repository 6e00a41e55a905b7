/*
 * Casts a spell that tries to dominate every living undead member of the enemy group. One success
 * check covers the whole cast. After that, each undead target faces its own roll against its magic
 * resistance, and then the domination save. A dominated target whose current action can be impeded
 * has that action flagged as impeded. A use is charged whether the success check passes or fails.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
public class SkillParamNmgkControlUndeadAll: SkillParamMagic
{
	public static readonly string SName = "コントロールアンデッドオール";
	public static readonly string SDetails = "敵グループのアンデッドを操って見方にする死霊魔法。\n操っていても途中で解除されることがある。\nスキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは" + MaxLevel.ToString();
	public const int MaxLevel = 5;
	public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
	public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
	public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
	public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Nmgk_ControlUndeadAll;

	public SkillParamNmgkControlUndeadAll() {}
	public SkillParamNmgkControlUndeadAll(CharStatus cs): base(cs) {}

	public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
	public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassWizard; } }
	public override MagicClasses MagicClass { get { return MagicClasses.WizardMagic; } }
	public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Nmgk_ControlUndeadAll; } }

	public override string SkillName { get { return SName; } }
	public override string SkillDetails { get{ return SDetails; } }
	public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.EnemyGroup; } }
	public override int EffectiveRange { get{ return 3; } }
	public override int MaxSkillLevel { get{ return MaxLevel; } }
	public override int BaseUses { get{ return 1; } }
	public override int MagicRank { get{ return 5; } }
	public override MagicEffectKinds MagicEffect { get{ return MagicEffectKinds.AttackCondition; } }

	public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
	{
		// An unusable cast returns false before any log line or use is spent.
		if (!IsUsable(cs_own, log)) { return false; }

		log.AddLine(MagicName + "を使用する");
		// A failed success check still costs a use and returns false, with no target touched.
		if (!IsMagicSuccess(cs_own, rnd, log))
		{
			log.AddLine(cs_own.CharName + "は魔法を失敗した");
			RemainsUses = RemainsUses - 1;
			return false;
		}
		// The difficulty is computed once and serves both as the bonus in each target's roll and
		// as the value passed to the domination save.
		int md = MagicDifficultyBase(cs_own, 0, null);

		foreach (CharStatus cs in enegrp.Members)
		{
			// Only living undead enemies are considered; all other members are skipped without a
			// log line.
			if (!cs.IsConditionDead && cs.CharCondition.IsUndead)
			{
				// Roll r is the difficulty plus 1 to 100; any positive resistance gets 50 added,
				// and the spell takes hold only when resistance is below r. E.g. difficulty 20 and
				// a roll of 40 give r 60: resistance 5 becomes 55 and is beaten, resistance 15
				// becomes 65 and holds.
				int r = md + rnd.Next(100)+1;
				int n = cs.GetMagicResist(null);
				if (n > 0) { n += 50; }
				if (n < r)
				{
				int r2=rnd.Next(SkillLevel+1);
					// Beating the resistance roll is not enough: SetDominatedSave can still
					// refuse, which is logged the same way as a resisted roll.
					if (ConditionParamDominated.SetDominatedSave(cs, md, false))
					{
						log.AddLine(cs.CharName + "を操る");
						FightAction act = cs.FightActions.CurrentAction;
						// Flagging the target's current action as impeded applies only to actions
						// of the impedable type; other actions are left as they are.
						if (act is FightActionImpedable)
						{
							FightActionImpedable actim = (FightActionImpedable)act;
							actim.IsImpeded = true;
						}
					}
					else
					{
						log.AddLine(cs.CharName + "には効かなかった");
					}
				}
				else
				{
					log.AddLine(cs.CharName + "には効かなかった");
				}
			}
		}
		// On a successful cast exactly one use is deducted, regardless of how many undead were
		// affected.
		RemainsUses = RemainsUses - 1;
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
		if (ver != 1) { throw new Exception("バージョンの不一致 SkillParamNmgkControlUndeadAll"); }
		if (skill_level > MaxLevel) { throw new Exception("読み込みエラー SkillParamNmgkControlUndeadAll"); }
	}

	public static SkillParamNmgkControlUndeadAll ReadCreate(BinaryReader r)
	{
		SkillParamNmgkControlUndeadAll s = new SkillParamNmgkControlUndeadAll();
		s.Read(r);
		return s;
	}

	public override Object Clone() 
	{
		SkillParamNmgkControlUndeadAll o=new SkillParamNmgkControlUndeadAll();
		o.skill_level = this.skill_level;
		o.max_uses = this.max_uses;
		o.remains_uses = this.remains_uses;
		return o;
	}

	public static bool IsLearnable(CharStatus cs)
	{
		// An unlearned skill is always learnable; a learned one can be raised until it reaches
		// level 5, with no stat requirement.
		SkillParamNmgkControlUndeadAll o=(SkillParamNmgkControlUndeadAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Nmgk_ControlUndeadAll);
		if (o==null) { return true; }
		if (o.SkillLevel >= MaxLevel) { return false; }
		return true;
	}

	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Nmgk_ControlUndeadAll);
	}
}
}
