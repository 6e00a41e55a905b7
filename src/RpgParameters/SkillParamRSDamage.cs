/*
 * Defines a race-special passive whose damage bonus is the learned level itself, from 0 to 25. It
 * overrides no SkillDetails and leaves the learnability rule to the inherited three-argument
 * IsLearnable, passing its kind and MaxLevel. Write and Read add a version int after the base data
 * and reject other versions or levels above 25.
 */
using System;

namespace RpgParameters
{
/****************************************
 * 特殊(種族)の攻撃ダメージ強化
 ***************************************/
public class SkillParamRSDamage : SkillParamLearningLevel
{
	public const int	MaxLevel = 25;
	public const	SkillTypes	   SType = SkillTypes.Passive;
	public const	SkillCategories SCategory = SkillCategories.RaceSpecial;
	public const	SkillKinds	  SKind = SkillKinds.RS_Damage;
	public static readonly string SName = "特殊(種族)の攻撃ダメージ強化";

	public SkillParamRSDamage() : base() {}

	public override SkillTypes SkillType { get { return SkillTypes.Passive; } }
	public override SkillCategories SkillCategory { get { return SkillCategories.RaceSpecial; } }
	public override SkillKinds Skillkind { get { return SkillKinds.RS_Damage; } }
	public override string SkillName { get { return SName; } }
	public override int MaxSkillLevel{get {return MaxLevel;}}

	//////////////////////////////////////
    // 入出力処理
	//////////////////////////////////////
	// 保存する
	public override void Write(System.IO.BinaryWriter w)
	{
		base.Write(w);
		int version =1;
		w.Write(version);
	}
	// 読み込む
	public override void Read(System.IO.BinaryReader r)
	{
		base.Read(r);
		int version = r.ReadInt32();
		if (version != 1) { throw new System.Exception("バージョンの不一致 SkillParamRSDamage"); }

		// Checked after base.Read has filled skill_level, so a save above 25 aborts the load.
		if (skill_level > MaxLevel) { throw new System.Exception("読み込みエラー SkillParamRSDamage"); }
	}
	public static SkillParamRSDamage ReadCreate(System.IO.BinaryReader r)
	{
		SkillParamRSDamage obj = new SkillParamRSDamage();
		obj.Read(r);
		return obj;
	}

	// 複製を作る
	public override object Clone()
	{
		SkillParamRSDamage cln = new SkillParamRSDamage();
		cln.skill_level = this.skill_level;
		return cln;
	}

    //////////////////////////////////////
    // 技能の情報を取得する処理
	//////////////////////////////////////

	// 習得可能判定処理
	public static bool IsLearnable(CharStatus cs)
	{
		// Delegates to the base overload with this skill's kind and cap, so the learning rules
		// live there.
		return IsLearnable(cs, SkillKinds.RS_Damage, MaxLevel);
	}
	// 引数csのキャラが習得済みかどうか
	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillKinds.RS_Damage);
	}

    // ダメージを取得する
	public static int GetDamage(CharStatus cs)
	{
		if (IsLearnedSkill(cs) == false) { return 0; }

		SkillParamLearningLevel sk = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RS_Damage];
		// The level is the damage amount, so level 7 adds 7; 0 when the skill is not learned.
		return sk.SkillLevel;
	}
}
}
