/*
 * Casts cold resistance on every living member of the caster's group. The base class works out the
 * turn count and strength once, from the caster. Each member whose cold-resistance condition is
 * available gets those values, and others are only logged. One use is charged per cast however
 * many allies were affected. Serialization, cloning and learnability follow the same pattern as
 * the other levelled skills.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
public class SkillParamCOMmgkResistColdAll: SkillParamCOMmgkResistBase
{
	public static readonly string SName = "レジストコールドオール";
	public static readonly string SDetails = "味方グループ全員の冷気ダメージを一定時間軽減させる魔法。\nスキルレベルが高くなるほど軽減するダメージが増え、継続する時間が延びる。最大スキルレベルは" + MaxLevel.ToString() + "\n";
	public const int MaxLevel = 5;
	public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
	public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;
	public const MagicClasses SMagicClass = MagicClasses.CommonMagic;
	public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.COMmgk_ResistColdAll;

	public SkillParamCOMmgkResistColdAll() {}
	public SkillParamCOMmgkResistColdAll(CharStatus cs): base(cs) {}

	public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
	public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassCommon; } }
	public override MagicClasses MagicClass { get { return MagicClasses.CommonMagic; } }
	public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.COMmgk_ResistColdAll; } }

	public override string SkillName { get { return SName; } }
	public override string SkillDetails { get{ return SDetails; } }
	public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.MyGroup; } }
	public override int MaxSkillLevel { get{ return MaxLevel; } }
	public override int MagicRank { get{ return 3; } }

	public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
	{
		// An unusable cast returns false before anything changes, so no use is consumed.
		if (!IsUsable(cs_own, log)) { return false; }
		// Turn count and strength are computed once per cast, so every ally receives identical
		// values.
		int t = CalcResistTurn(cs_own, 0, log);
		int p = CalcResistFCPoint(cs_own, 0, log);
		foreach (CharStatus cs in mygrp.Members)
		{
			if (!cs.IsConditionDead)
			{
				// The condition array is indexed by the enum value cast to int, and the slot is
				// assumed to hold a ConditionParamResistCold; another type there would throw.
				ConditionParamResistCold cond=(ConditionParamResistCold)cs.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.ResistCold];
				// Allies whose resist-cold condition is not available are left unchanged but still
				// get a log line.
				if (cond.IsAvailable)
				{
					cond.SetCondition(cs, t, p, log);
					log.AddLine(cs.CharName + "に" + MagicName + "を使用して冷気抵抗を与えた");
				}
				else
				{
					log.AddLine(cs.CharName + "に" + MagicName + "を使用したが変化はなかった");
				}
			}
		}
		// The use is deducted once after the loop, even when no ally was changed.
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
		if (ver != 1) { throw new Exception("バージョンの不一致 SkillParamCOMmgkResistColdAll"); }
		if (skill_level > MaxLevel) { throw new Exception("読み込みエラー SkillParamCOMmgkResistColdAll"); }
	}
	
	public static SkillParamCOMmgkResistColdAll ReadCreate(BinaryReader r)
	{
		SkillParamCOMmgkResistColdAll s = new SkillParamCOMmgkResistColdAll();
		s.Read(r);
		return s;
	}

	public override Object Clone() 
	{
		SkillParamCOMmgkResistColdAll o=new SkillParamCOMmgkResistColdAll();
		o.skill_level = this.skill_level;
		// Use counters are copied along with the level so a clone keeps its remaining charges.
		o.max_uses = this.max_uses;
		o.remains_uses = this.remains_uses;
		return o;
	}

	public static bool IsLearnable(CharStatus cs)
	{
		// No stat or level requirement: an unlearned skill is always learnable, and a learned one
		// is learnable until it reaches level 5.
		SkillParamCOMmgkResistColdAll o=(SkillParamCOMmgkResistColdAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.COMmgk_ResistColdAll);
		if (o==null) { return true; }
		if (o.SkillLevel >= MaxLevel) { return false; }
		return true;
	}

	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.COMmgk_ResistColdAll);
	}
}
}
