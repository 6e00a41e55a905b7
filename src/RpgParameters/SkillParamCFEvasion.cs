/*
 * Defines the fighter's passive evasion skill, levels 0 to 15, which adds ten evasion points per
 * learned level. IsLearnable gates the next level on agility and character level, and GetEvasion
 * reads the learned instance from the character's skill list. Write and Read append a version int
 * after the base data; a load with another version, or with a level above MaxLevel, throws.
 */
using System;
namespace RpgParameters
{
/****************************************
 * 戦士の回避強化
 ***************************************/
public class SkillParamCFEvasion : SkillParamLearningLevel
{
	public const int	MaxLevel = 15;	// この技能の最大習得レベル
	public const	SkillTypes	   SType = SkillTypes.Passive;	// 技能の種類 概要
	public const	SkillCategories SCategory = SkillCategories.ClassFighter;	// 技能の分類

	public const SkillKinds	  SKind = SkillKinds.CF_Evasion;	// 判定に使用する技能の種別
	public static readonly string SName = "戦士の回避強化";
	public static readonly string SDetails =
			"攻撃を回避する能力、通常攻撃・一部の魔法・一部の罠を回避する。\n" +
			"スキルレベルが高いほど回避する確率は上がる。" +
			"最大スキルレベルは" + MaxLevel.ToString();


	public SkillParamCFEvasion() : base() {}

	public override SkillTypes SkillType { get { return SkillTypes.Passive; } }
	public override SkillCategories SkillCategory { get { return SkillCategories.ClassFighter; } }
	public override SkillKinds Skillkind { get { return SkillKinds.CF_Evasion; } }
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
		// Read mirrors Write: base data first, then version 1, and any other value aborts the
		// load.
		int version = r.ReadInt32();
		if (version != 1) { throw new System.Exception("バージョンの不一致 SkillParamCFEvasion"); }

		// skill_level is filled by base.Read, so this cap check only works after it.
		if (skill_level > MaxLevel) { throw new System.Exception("読み込みエラー SkillParamCFEvasion"); }
	}
	public static SkillParamCFEvasion ReadCreate(System.IO.BinaryReader r)
	{
		SkillParamCFEvasion obj = new SkillParamCFEvasion();
		obj.Read(r);
		return obj;
	}

	// 複製を作る
	public override object Clone()
	{
		SkillParamCFEvasion cln = new SkillParamCFEvasion();
		cln.skill_level = this.skill_level;
		return cln;
	}

    //////////////////////////////////////
    // 技能の情報を取得する処理
	//////////////////////////////////////

	// 習得可能判定処理
	public static bool IsLearnable(CharStatus cs)
	{
		// Requirements scale with the level already held. At level 3 the next level needs agility
		// of at least 60 and character level 6, while a new learner needs agility 30 and no level.
		int now_level = GetSkillLevel(cs, SkillKinds.CF_Evasion);
		if (now_level >= MaxLevel) { return false; }

		// 敏捷さは要求スキルレベル*10+30以上
		if (cs.BaseParam.Agility < (now_level*10+30)) { return false; }

		// キャラクターレベルは要求スキルレベルの2倍以上
		if ( cs.CharLevel < (now_level*2)) { return false; }

		return true;
	}
	// 引数csのキャラが習得済みかどうか
	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillKinds.CF_Evasion);
	}

	// 回避加算値を取得する
	public static int GetEvasion(CharStatus cs)
	{
		if (IsLearnedSkill(cs) == false) { return 0; }

		SkillParamLearningLevel sk = (SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.CF_Evasion];
		// Ten points per level, so level 4 gives 40; an unlearned skill returns 0 before this cast
		// is reached.
		return sk.SkillLevel*10;
	}
}
}
