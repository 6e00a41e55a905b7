/*
 * Defines the elf racial passive that raises intelligence by ten per learned level, up to level 2.
 * IsLearnable depends only on character level, and GetIntelligence converts the learned level into
 * the stat bonus. Write and Read place a version int after the base data and reject other versions
 * or levels over the cap.
 */
using System;

namespace RpgParameters
{
/****************************************
 * エルフの知能
 ***************************************/
public class SkillParamRElfIntelligence : SkillParamLearningLevel
{
	public const int	MaxLevel = 2;	// この技能の最大習得レベル
	public const	SkillTypes	   SType = SkillTypes.Passive;
	public const	SkillCategories SCategory = SkillCategories.RaceElf;
	public const	SkillKinds	  SKind = SkillKinds.RElf_Intelligence;
	public static readonly string SName = "エルフの知能";
	public static readonly string SDetails =
			"ステータスパラメータの知能が増える。\n" +
			"スキルレベルが高いほど知能が増える。" +
			"最大スキルレベルは" + MaxLevel.ToString();


	public SkillParamRElfIntelligence() : base() {}

	public override SkillTypes SkillType { get { return SkillTypes.Passive; } }
	public override SkillCategories SkillCategory { get { return SkillCategories.RaceElf; } }
	public override SkillKinds Skillkind { get { return SkillKinds.RElf_Intelligence; } }
	public override string SkillName { get { return SName; } }
	public override string SkillDetails { get { return SDetails; } }
	public override int MaxSkillLevel { get { return MaxLevel; } }
	 // この技能の最大習得レベル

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
		// Read mirrors Write: base data, then version 1; a mismatch throws before any level check.
		if (version != 1) { throw new System.Exception("バージョンの不一致 SkillParamRElfIntelligence"); }

		// skill_level comes from base.Read, so the cap can only be checked afterwards.
		if (skill_level > MaxLevel) { throw new System.Exception("読み込みエラー SkillParamRElfIntelligence"); }
	}
	public static SkillParamRElfIntelligence ReadCreate(System.IO.BinaryReader r)
	{
		SkillParamRElfIntelligence obj = new SkillParamRElfIntelligence();
		obj.Read(r);
		return obj;
	}

	// 複製を作る
	public override object Clone()
	{
		SkillParamRElfIntelligence cln = new SkillParamRElfIntelligence();
		cln.skill_level = this.skill_level;
		return cln;
	}

    //////////////////////////////////////
    // 技能の情報を取得する処理
	//////////////////////////////////////

	// 習得可能判定処理
	public static bool IsLearnable(CharStatus cs)
	{
		// Same schedule as the agility skill: character level 4 for the first level, 8 for the
		// second, and nothing beyond MaxLevel.
		int now_level = GetSkillLevel(cs, SkillKinds.RElf_Intelligence);
		if (now_level >= MaxLevel) { return false; }

		// キャラクターレベルは要求スキルレベルの4倍以上
		if ( cs.CharLevel < (now_level*4+4)) { return false; }

		// 引数csのキャラが習得可能かどうか
		return true;
	}
	// 引数csのキャラが習得済みかどうか
	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillKinds.RElf_Intelligence);
	}

    // 知能ステータスを取得する
	public static int GetIntelligence(CharStatus cs)
	{
		// Checking for the learned skill first keeps the SkillList lookup from running for a kind
		// the character lacks.
		if (IsLearnedSkill(cs) == false) { return 0; }

		SkillParamLearningLevel sk =
			(SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RElf_Intelligence];
		// Level 2 gives 20 intelligence.
		return (sk.SkillLevel*10);
	}
}
}
