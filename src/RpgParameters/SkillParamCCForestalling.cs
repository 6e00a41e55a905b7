/*
 * Defines the passive skill that speeds up turn order, levelled from 1 up to 10. IsLearnable
 * decides whether a character may take the next level from current level, Agility and character
 * level. GetForestalling converts the learned level into a bonus of 10 per level. Instance members
 * serialize and clone the level behind a version 1 tag.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
public class SkillParamCCForestalling: SkillParamLearningLevel
{
	public static readonly string SName = "先手";
	public static readonly string SDetails = "戦闘時の行動する順番が早くなるスキル\nスキルレベルが高いほど順番が早くなる確率が高くなる。最大スキルレベルは" + MaxLevel.ToString();
	public const int MaxLevel = 10;
	public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
	public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassCommon;
	public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CC_Forestalling;

	public SkillParamCCForestalling() {}

	public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
	public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassCommon; } }
	public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.CC_Forestalling; } }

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
		if (ver != 1) { throw new Exception("バージョンの不一致 SkillParamCCForestalling"); }
		// The base Read fills skill_level first; a stored level above 10 is rejected as corrupt
		// data.
		if (skill_level > MaxLevel) { throw new Exception("読み込みエラー SkillParamCCForestalling"); }
	}

	public static SkillParamCCForestalling ReadCreate(BinaryReader r)
	{
		SkillParamCCForestalling s = new SkillParamCCForestalling();
		s.Read(r);
		return s;
	}

	public override Object Clone() 
	{
		SkillParamCCForestalling o=new SkillParamCCForestalling();
		o.skill_level = this.skill_level;
		return o;
	}

	public static bool IsLearnable(CharStatus cs)
	{
		// Requirements for the next level grow with the current level lv: Agility at least
		// 10·lv+30 and CharLevel at least 2·lv. E.g. at lv 2 it needs Agility 50 and CharLevel 4;
		// at lv 10 it is refused outright.
		int lv=SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CC_Forestalling);
		if (lv >= MaxLevel) { return false; }
		if (cs.BaseParam.Agility < lv*MaxLevel+30) { return false; }
		if (cs.CharLevel < lv*2) { return false; } 

		return true;
	}

	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CC_Forestalling);
	}

	public static int GetForestalling(CharStatus cs)
	{
		if (!IsLearnedSkill(cs)) { return 0; }
		SkillParamLearningLevel o=(SkillParamLearningLevel)cs.Skills.SkillList[SkillParameter.SkillKinds.CC_Forestalling];
		// The bonus is the skill level times 10, e.g. level 3 gives 30; characters without the
		// skill get 0.
		return o.SkillLevel * MaxLevel;
	}
}
}
