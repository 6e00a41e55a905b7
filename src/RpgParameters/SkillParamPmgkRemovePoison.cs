/*
 * Defines the priest's rank-2 cure spell, usable at camp on a party member, that clears the poison
 * condition. UseMagic rejects a missing or dead target before checking usability, then resets
 * poison if it is active and spends one use either way. IsLearnable allows learning while the
 * skill is absent or below level 5, and Write and Read add a version int after the base magic
 * data.
 */
using System;
using System.IO;
namespace RpgParameters
{

// リムーブポイゾン
// 僧侶魔法 解毒を行う。
public class SkillParamPmgkRemovePoison : SkillParamMagic
{
	public const int MaxLevel = 5;
	public const	SkillTypes	   SType = SkillTypes.Magic;
	public const	SkillCategories SCategory = SkillCategories.ClassPriest;
	public const	MagicClasses	SMagicClass = MagicClasses.PriestMagic;
	public const	SkillKinds	  SKind = SkillKinds.Pmgk_RemovePoison;
	public static readonly string SName = "リムーブポイゾン";
	public static readonly string SDetails =
			"魔法使用対象を解毒する僧侶魔法。\n";


	public SkillParamPmgkRemovePoison()  : base() {}
	public SkillParamPmgkRemovePoison(CharStatus cs) : base(cs) {}

	public override SkillTypes SkillType { get { return SkillTypes.Magic; } }
	public override SkillCategories SkillCategory { get { return SkillCategories.ClassPriest; } }
	public override MagicClasses MagicClass { get { return MagicClasses.PriestMagic; } }
	public override SkillKinds Skillkind { get { return SkillKinds.Pmgk_RemovePoison; } }
	public override string SkillName { get { return SName; } }
	public override string SkillDetails { get { return SDetails; } }
	public override ApplyTargetModes ApplyTargetMode { 	get { return ApplyTargetModes.MyMember; } }
	public override int MaxSkillLevel { get { return 5; } }
	public override bool IsUsableCamp { get { return true; } }
	public override int MagicRank { get { return 2; } }
	public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.CureCondition; } }

	// 魔法を使用する
	public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, System.Random rnd, RpgLogger log)
	{
		// 対象者が設定されているか判定
		if (cs_target == null) return false;

		// 対象者が死んでいる場合は特殊な処理以外では使えない
		if (cs_target.IsConditionDead)
		{
			// This check comes before IsUsable, so a dead target costs no use; log must be
			// non-null on this path.
			log.AddLine(cs_target.CharName + "は死んでいるため" + MagicName + "は使えなかった");
			return false;
		}

		// 魔法が使用可能か判定 使用できなければ終了
		if (!IsUsable(cs_own, log)) return false;


		/////////////////////////////////////////////
		// 処理 解毒を行う
		/////////////////////////////////////////////
		ConditionParameter cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Poison];
		// The poison entry is picked by casting the condition kind to an index into
		// ConditionParams, so that array's order must follow ConditionKinds.
		if (cp.IsEnableCondition)
		{
			cp.ResetCondition(cs_target);
			log.AddLine(cs_target.CharName + "に" + MagicName + "を使用して解毒した");
		}
		else
		{
			// A cast on an unpoisoned target still succeeds and, below, still spends a use.
			log.AddLine(cs_target.CharName + "に" + MagicName + "を使用したが変化はなかった");
		}

		// 使用回数を減らす
		RemainsUses--;

		// The result is true only after a use is spent; every false return above leaves
		// RemainsUses unchanged.
		return true;
	}

	// 保存する
	public override void Write(System.IO.BinaryWriter w)
	{
		base.Write(w);
		int version = 1;
		w.Write(version);
	}
	// 読み込む
	public override void Read(System.IO.BinaryReader r)
	{
		base.Read(r);
		int version = r.ReadInt32();
		if (version != 1) { throw new Exception("バージョンの不一致 SkillParamPmgkRemovePoison"); }

		// The literal 5 matches MaxLevel; the check runs after base.Read fills skill_level.
		if (skill_level > 5) { throw new Exception("読み込みエラー SkillParamPmgkRemovePoison"); }
	}
	public static SkillParamPmgkRemovePoison ReadCreate(System.IO.BinaryReader r)
	{
		SkillParamPmgkRemovePoison obj = new RpgParameters.SkillParamPmgkRemovePoison();
		obj.Read(r);
		return obj;
	}

	// 複製を作る
	public override object Clone()
	{
		SkillParamPmgkRemovePoison cln = new SkillParamPmgkRemovePoison();
		cln.skill_level = this.skill_level;
		// The use counts are copied with the level so that a cloned spell keeps its charges.
		cln.max_uses = this.max_uses;
		cln.remains_uses = this.remains_uses;
		return cln;
	}

	// 引数csのキャラが習得可能かどうか
	public static bool IsLearnable(CharStatus cs)
	{
		// A null result from GetLearnedSkill means not yet learned, so a first level is learnable;
		// otherwise only levels below 5 qualify.
		SkillParamPmgkRemovePoison rp = (SkillParamPmgkRemovePoison)cs.Skills.GetLearnedSkill(SkillKinds.Pmgk_RemovePoison);
		if (rp == null) {return true;}
		if (rp.SkillLevel >= MaxLevel) {return false;}
		return true;
	}
	// 引数csのキャラが習得済みかどうか
	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillKinds.Pmgk_RemovePoison);
	}
}
}
