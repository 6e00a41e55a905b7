/*
 * Defines the wizard's passive fire-magic enhancement, levels 0 to 5, whose damage bonus is
 * exposed as the raw learned level. IsLearnable checks the next level against the wizard magic
 * modifier and character level, and GetLevel reads the instance from the character's skill list.
 * Write and Read store a version int after the base data and reject other versions or levels above
 * MaxLevel.
 */
using System;
namespace RpgParameters
{
/****************************************
 * 炎魔法強化
 ***************************************/
public class SkillParamCWEnhanceMagicFire : SkillParamLearningLevel
{
	public const int	MaxLevel = 5;	// この技能の最大習得レベル
	public const	SkillTypes	   SType = SkillTypes.Passive;
	public const	SkillCategories SCategory = SkillCategories.ClassWizard;
	public const	SkillKinds	  SKind = SkillKinds.CW_EnhanceMagicFire;
	public static readonly string SName = "炎魔法強化";
	public static readonly string SDetails =
			"炎系魔法を使用したときにダメージが増える。\n" +
			"スキルレベルが高いほどダメージが増える。" +
			"最大スキルレベルは" + MaxLevel.ToString();


	public SkillParamCWEnhanceMagicFire()  : base(){}

	public override SkillTypes SkillType { get { return SkillTypes.Passive; } }
	public override SkillCategories SkillCategory { get { return SkillCategories.ClassWizard; } }
	public override SkillKinds Skillkind { get { return SkillKinds.CW_EnhanceMagicFire; } }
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
		if (version != 1) { throw new System.Exception("バージョンの不一致 SkillParamCWEnhanceMagicFire"); }

		// Runs after base.Read has filled skill_level, catching saved data above the five-level
		// cap.
		if (skill_level > MaxLevel) { throw new System.Exception("読み込みエラー SkillParamCWEnhanceMagicFire"); }
	}
	public static SkillParamCWEnhanceMagicFire ReadCreate(System.IO.BinaryReader r)
	{
		SkillParamCWEnhanceMagicFire obj = new SkillParamCWEnhanceMagicFire();
		obj.Read(r);
		return obj;
	}

	// 複製を作る
	public override object Clone()
	{
		SkillParamCWEnhanceMagicFire cln = new SkillParamCWEnhanceMagicFire();
		cln.skill_level = this.skill_level;
		return cln;
	}

    //////////////////////////////////////
    // 技能の情報を取得する処理
	//////////////////////////////////////

	// 習得可能判定処理
	public static bool IsLearnable(CharStatus cs)
	{
		// Both thresholds grow with the level held. At level 2 the next level needs a wizard magic
		// modifier of at least 70 and character level 6; a first level needs 50 and no character
		// level.
		int now_level = GetSkillLevel(cs, SkillKinds.CW_EnhanceMagicFire);
		if (now_level >= MaxLevel) { return false; }

		// 知力は要求スキルレベル*10+50以上
		if (cs.GetWizardMagicMod(true) < (now_level*10+50)) { return false; }

		// キャラクターレベルは要求スキルレベルの3倍以上
		if ( cs.CharLevel < (now_level*3)) { return false; }

		// 引数csのキャラが習得可能かどうか
		return true;
	}
	// 引数csのキャラが習得済みかどうか
	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillKinds.CW_EnhanceMagicFire);
	}

    // ダメージ加算値を取得する
	public static int GetLevel(CharStatus cs)
	{
		if (IsLearnedSkill(cs) == false) { return 0; }

		SkillParamLearningLevel sk =
			(SkillParamLearningLevel)cs.Skills.SkillList[SkillKinds.CW_EnhanceMagicFire];

		// Returns the level itself rather than a computed amount, so callers scale the damage from
		// it; 0 means not learned.
		return sk.SkillLevel;
	}
}
}
