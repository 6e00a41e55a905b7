/*
 * Defines a rank-3 wizard spell aimed at an enemy group, with an effective range of 3. UseMagic
 * checks usability, rolls for success, then computes one low-visibility duration and one blindness
 * duration from the caster. It applies these to each living member of enemy group, and members who
 * fail an evasion save are blinded and, unless berserk, have their current impedable action
 * impeded. Write and Read add a version int after the base magic data.
 */
using System;
using System.IO;
namespace RpgParameters
{

// ダストストーム
// 魔法使い魔法 敵1グループに影響
// 敵グループを視界不良状態にする。
// 敵グループのキャラのうち、回避に失敗したキャラを盲目状態にする。
// 敵グループのキャラのうち、盲目状態になったキャラは発狂していなければ行動が妨害されるようになる。
public class SkillParamWmgkDustStrom : SkillParamMagic
{
	public const int MaxLevel = 5;
	public const SkillTypes	   SType = SkillTypes.Magic;
	public const SkillCategories SCategory = SkillCategories.ClassWizard;
	public const MagicClasses	SMagicClass = MagicClasses.WizardMagic;
	public const SkillKinds	  SKind = SkillKinds.Wmgk_DustStrom;
	public static readonly string SName = "ダストストーム";
	public static readonly string SDetails =
			"砂塵嵐。敵グループの視界を悪くし攻撃をあたりにくくする魔法。\n" +
			"盲目状態にすることもある、盲目になった場合は行動が妨害される。\n" +
			"スキルレベルが高いほど視界不良・盲目が継続する時間が増え、盲目になる確率も増える。" +
			"最大スキルレベルは" + MaxLevel.ToString();


	public SkillParamWmgkDustStrom()  : base() {}
	public SkillParamWmgkDustStrom(CharStatus cs) : base(cs) {}

	public override SkillTypes SkillType { get { return SkillTypes.Magic; } }
	public override SkillCategories SkillCategory { get { return SkillCategories.ClassWizard; } }
	public override MagicClasses MagicClass { get { return MagicClasses.WizardMagic; } }
	public override SkillKinds Skillkind { get { return SkillKinds.Wmgk_DustStrom; } }
	public override string SkillDetails { get { return SDetails; } }
	public override string SkillName { get { return SName; } }
	public override ApplyTargetModes ApplyTargetMode { 	get { return ApplyTargetModes.EnemyGroup; } }
	public override int EffectiveRange { get { return 3; } }
	public override int MaxSkillLevel { get { return 5; } }
	public override int MagicRank { get { return 3; } }
	public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.AttackCondition; } }

	// 魔法を使用する
	public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, System.Random rnd, RpgLogger log)
	{
		// ウィズ魔法が使用可能か判定 使用できなければ終了
		if (!IsUsable(cs_own, log)) return false;

		log.AddLine(MagicName + "を使用する");

		// 魔法の成功失敗判定 失敗した場合は使用回数を減らして終了
		if (!IsMagicSuccess(cs_own, rnd, log))
		{
			log.AddLine(cs_own.CharName + "は魔法を失敗した");
			// A failed cast still spends a use, while an unusable spell returns before anything is
			// spent.
			RemainsUses--;
			return false;
		}

		// 呪文実行者が視界不良状態にする期間を求める
		int visi = CalcLongTurn(cs_own, 0, null);

		// 呪文実行者が盲目状態にする期間を求める
		int blind = CalcShortTurn(cs_own, 0, null);

		// 対象グループ全員　死亡は除く
		foreach(CharStatus cs in enegrp.Members)
		{
			// 死亡している場合
			if (cs.IsConditionDead) { log.AddLine(cs.CharName +"は死んでいる");continue; }

			// 視界不良を付与する
			if ( ConditionParamLowVisibility.SetLowVisibility(cs, visi) )
				{ log.AddLine(cs.CharName +"は視界不良になった");}

			// 盲目状態にする
			if (EvasionSave(cs_own, 1, cs, rnd, log))
			{
			}
			else
			{
				// Reached only when EvasionSave fails; low visibility was already applied whatever
				// the save, and both durations were computed once before the loop, so every target
				// gets the same length.
				if ( ConditionParamBlindness.SetBlindness(cs, blind) )
				{
					log.AddLine(cs.CharName +"は盲目状態になった");
					// 盲目状態にして行動を妨害する
					FightAction fa = cs.FightActions.CurrentAction;
					// Impeding happens only when blindness was newly set, the current action
					// supports impeding, and GetBerserk returns 0; berserk targets are not
					// impeded.
					if (fa is FightActionImpedable && ConditionParamBerserk.GetBerserk(cs) == 0)
                    {
						FightActionImpedable fa_imp = (FightActionImpedable)fa;
						fa_imp.IsImpeded = true;
					}
				}
			}
		}

		// 使用回数を減らす
		RemainsUses--;

		// Reaching here spends exactly one use however many members were affected, even when every
		// member was dead.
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
		if (version != 1) { throw new Exception("バージョンの不一致 SkillParamWmgkDustStrom"); }

		// Checked after base.Read fills skill_level; levels above 5 abort the load.
		if (skill_level > MaxLevel) { throw new Exception("読み込みエラー SkillParamWmgkDustStrom"); }
	}
	public static SkillParamWmgkDustStrom ReadCreate(System.IO.BinaryReader r)
	{
		SkillParamWmgkDustStrom obj = new RpgParameters.SkillParamWmgkDustStrom();
		obj.Read(r);
		return obj;
	}

	// 複製を作る
	public override object Clone()
	{
		SkillParamWmgkDustStrom cln = new SkillParamWmgkDustStrom();
		cln.skill_level = this.skill_level;
		cln.max_uses = this.max_uses;
		// The use counts travel with the level so that the clone keeps its remaining charges.
		cln.remains_uses = this.remains_uses;
		return cln;
	}

	// 引数csのキャラが習得可能かどうか
	public static bool IsLearnable(CharStatus cs)
	{
		// A null result means unlearned and therefore learnable; a learned copy is learnable only
		// below level 5.
		SkillParamWmgkDustStrom wds = (SkillParamWmgkDustStrom)cs.Skills.GetLearnedSkill(SkillKinds.Wmgk_DustStrom);
		if (wds == null) {return true;}
		if (wds.SkillLevel >= MaxLevel) {return false;}
		return true;
	}
	// 引数csのキャラが習得済みかどうか
	public static bool IsLearnedSkill(CharStatus cs)
	{
		return cs.Skills.IsLearnedSkill(SkillKinds.Wmgk_DustStrom);
	}
}
}
