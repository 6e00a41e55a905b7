/*
 * Defines the elf racial passive that raises agility by ten per learned level, up to level 2.
 * IsLearnable requires only character level, and GetAgility turns the learned level into the stat
 * bonus. Write and Read append a version int after the base data, rejecting other versions or
 * levels above MaxLevel.
 */
using System;

namespace RpgParameters
{
/****************************************
 * エルフの敏捷
 ***************************************/
public class SkillParamRElfAgility : SkillParamLearningLevel
{
	public const int	MaxLevel = 2;	// この技能の最大習得レベル
	public const	SkillTypes	   SType = SkillTypes.Passive;
	public const	SkillCategories SCategory = SkillCategories.RaceElf;
	public const	SkillKinds	  SKind = SkillKinds.RElf_Agility;
	public static readonly string SName = "エルフの敏捷さ";
	public static readonly string SDetails =
			"ステータスパラメータの敏捷さが増える。\n" +
			"スキルレベルが高いほど敏捷さが増える。" +
			"最大スキルレベルは" + MaxLevel.ToString();


	public SkillParamRElfAgility() : base() {}

	public override SkillTypes SkillType { get { return SkillTypes.Passive; } }
	public override SkillCategories SkillCategory { get { return SkillCategories.RaceElf; } }
	public override SkillKinds Skillkind { get { return SkillKinds.RElf_Agility; } }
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
		// Write emits version 1 after the base data, so the version is read at the same position;
		// any other value aborts.
		if (version != 1) { throw new System.Exception("バージョンの不一致 SkillParamRElfAgility"); }

		// Runs after base.Read fills skill_level, so a save above level 2 fails the load.
		if (skill_level > MaxLevel) { throw new System.Exception("読み込みエラー SkillParamRElfAgility"); }
	}
	public static SkillParamRElfAgility ReadCreate(System.IO.BinaryReader r)
	{
		SkillParamRElfAgility obj = new SkillParamRElfAgility();
		obj.Read(r);
		return obj;
	}

	// 複製を作る
	public override object Clone()
	{
		SkillParamRElfAgility cln = new SkillParamRElfAgility();
		cln.skill_level = this.skill_level;
		return cln;
	}

    //////////////////////////////////////
    // 技能の情報を取得する処理
	//////////////////////////////////////

	// 習得可能判定処理
	public static bool IsLearnable(CharStatus cs)
	{
		// Only character level is checked. At level 0 the first level needs character level 4, at
		// level 1 the second needs 8, and at level 2 learning stops.
		int now_level = GetSkillLevel(cs, SkillKinds.RElf_Agility);
		if (now_level >= MaxLevel) { return false; }

		// キャラクターレベルは要求スキルレベルの4倍以上
		if ( cs.CharLevel < (now_level*4+4)) { return false; }

		// 引数csのキャラが習得可能かどうか
		return true;
	}
	// 引数csのキャラが習得済みかどうか
	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillKinds.RElf_Agility);
	}

    // 敏捷ステータスを取得する
	public static int GetAgility(CharStatus cs)
	{
		if (IsLearnedSkill(cs) == false) { return 0; }

		SkillParamLearningLevel sk =
			(SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.RElf_Agility];
		// Level 1 adds 10 and level 2 adds 20; a character without the skill gets 0 without the
		// SkillList lookup.
		return (sk.SkillLevel*10);
	}
}
}
