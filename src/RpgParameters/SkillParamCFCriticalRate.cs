/*
 * Defines the passive fighter skill that raises critical-hit damage, levelled from 1 up to 3.
 * IsLearnable gates each further level on Dexterity and character level, both rising with the
 * level already held. GetCriticalRate exposes the learned level itself as the value. Instance
 * members serialize and clone the level behind a version 1 tag.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
public class SkillParamCFCriticalRate: SkillParamLearningLevel
{
	public static readonly string SName = "クリティカル強化(ダメージ倍率)";
	public static readonly string SDetails = "攻撃が命中した場合にクリティカル(急所攻撃)であった場合のダメージを上げるスキル。\nスキルレベルが高いほどクリティカル時のダメージが上がる。\n習得には器用さが必要。最大スキルレベルは" + MaxLevel.ToString();
	public const int MaxLevel = 3;
	public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Passive;
	public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassFighter;
	public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.CF_CriticalRate;

	public SkillParamCFCriticalRate() {}

	public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Passive; } }
	public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassFighter; } }
	public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.CF_CriticalRate; } }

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
		if (ver != 1) { throw new Exception("バージョンの不一致 SkillParamCFCriticalRate"); }
		// The base Read fills skill_level first; a level above 3 in the stream is treated as a
		// read error.
		if (skill_level > MaxLevel) { throw new Exception("読み込みエラー SkillParamCFCriticalRate"); }
	}

	public static SkillParamCFCriticalRate ReadCreate(BinaryReader r)
	{
		SkillParamCFCriticalRate s = new SkillParamCFCriticalRate();
		s.Read(r);
		return s;
	}

	public override Object Clone() 
	{
		SkillParamCFCriticalRate o=new SkillParamCFCriticalRate();
		o.skill_level = this.skill_level;
		return o;
	}

	public static bool IsLearnable(CharStatus cs)
	{
		// With current level lv the next level needs Dexterity ≥ 20·lv+30 and CharLevel ≥ 3·lv+3:
		// lv 0 needs 30 and 3, lv 1 needs 50 and 6, lv 2 needs 70 and 9, and lv 3 is refused.
		int lv=SkillParamLearningLevel.GetSkillLevel(cs, SkillParameter.SkillKinds.CF_CriticalRate);
		if (lv >= MaxLevel) { return false; }
		if (cs.BaseParam.Dexterity < lv*20+30) { return false; }
		if (cs.CharLevel < lv*3+3) { return false; } 

		return true;
	}

	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.CF_CriticalRate);
	}

	public static int GetCriticalRate(CharStatus cs)
	{
		if (!IsLearnedSkill(cs)) { return 0; }
		// Casts to the concrete class and returns the raw level (0 to 3), leaving any damage
		// scaling to the caller; characters without the skill get 0.
		SkillParamCFCriticalRate o=(SkillParamCFCriticalRate)cs.Skills.SkillList[SkillParameter.SkillKinds.CF_CriticalRate];
		return o.SkillLevel;
	}
}
}
