/*
 * Defines the fighter's passive hit-point skill, levelled from 1 up to 5. The next level depends
 * only on character level, with no stat requirement. GetAddHP turns the learned level into a flat
 * bonus of 3 HP per level. Instance members serialize and clone the level behind a version 1 tag.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
public class SkillParamCFHitPoint: SkillParamLearningLevel
{
	public static readonly string SName = "戦士の体力";
	public static readonly string SDetails = "ヒットポイントが増える。\nスキルレベルが高いほどヒットポイントが増える。最大スキルレベルは" + MaxLevel.ToString();
	public const int MaxLevel = 5;
	public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
	public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
	public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_HitPoint;

	public SkillParamCFHitPoint() {}

	public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
	public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassFighter; } }
	public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.CF_HitPoint; } }

	public override string SkillName { get { return SName; } }
	public override string SkillDetails { get{ return SDetails; } }
	public override int MaxSkillLevel { get{ return MaxLevel; } }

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
		if (ver != 1) { throw new Exception("バージョンの不一致 SkillParamCFHitPoint"); }
		// The base Read fills skill_level first; a stored level above 5 is rejected.
		if (skill_level > MaxLevel) { throw new Exception("読み込みエラー SkillParamCFHitPoint"); }
	}

	public static SkillParamCFHitPoint ReadCreate(BinaryReader r)
	{
		SkillParamCFHitPoint s = new SkillParamCFHitPoint();
		s.Read(r);
		return s;
	}

	public override Object Clone() 
	{
		SkillParamCFHitPoint o=new SkillParamCFHitPoint();
		o.skill_level = this.skill_level;
		return o;
	}

	public static bool IsLearnable(CharStatus cs)
	{
		// The next level needs CharLevel ≥ 2·lv+2 for current level lv: lv 0 needs 2, lv 4 needs
		// 10, and lv 5 stops further learning.
		int lv=SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CF_HitPoint);
		if (lv >= MaxLevel) { return false; }
		if (cs.CharLevel < lv*2+2) { return false; } 

		return true;
	}

	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_HitPoint);
	}

	public static int GetAddHP(CharStatus cs)
	{
		if (!IsLearnedSkill(cs)) { return 0; }
		SkillParamCFHitPoint o=(SkillParamCFHitPoint)cs.Skills.SkillList[SkillParameter.SkillKinds.CF_HitPoint];
		// Gives 3 HP per skill level, e.g. level 5 gives 15; 0 when not learned.
		return o.SkillLevel * 3;
	}
}
}
