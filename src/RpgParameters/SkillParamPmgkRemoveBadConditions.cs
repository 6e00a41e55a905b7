/*
 * A priest spell that clears a single party member's abnormal conditions, and it can also be cast
 * in camp. UseMagic checks the target first: a null or dead target is turned away before IsUsable
 * is consulted, so these refusals cost no use. It then walks a fixed list of condition slots,
 * resetting each active one and logging a line for it, and finally spends one use. Write and Read
 * add a version number after the base class data. ReadCreate and Clone build new instances from a
 * reader or from this one's level and use counts, while IsLearnable and IsLearnedSkill check a
 * character's skill list.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// SkillParamPmgkRemoveBadConditions の概要の説明です。
	/// リムーブバッドコンディション
	/// </summary>
	public class SkillParamPmgkRemoveBadConditions : SkillParamMagic
	{
		public static readonly string SName = "リムーブバッドコンディション";
		public static readonly string SDetails = "魔法使用対象の異状を取り除く僧侶魔法。\n"+
			" 死亡・アンデッドは取り除かれない。\n";

		/// <summary>
		/// Read throws when a stored level exceeds this cap. IsLearnable compares against the
		/// literal 5 rather than this constant, so a change here must be mirrored there.
		/// </summary>
		public const int MaxLevel = 5;

		/// <summary>
		/// These constants repeat what the override properties below return, so they can be read
		/// without an instance. Keep both sets in step.
		/// </summary>
		public const SkillTypes SType = SkillTypes.Magic;
		public const SkillCategories SCategory = SkillCategories.ClassPriest;
		public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
		public const SkillKinds SKind = SkillKinds.Pmgk_RemoveBadConditions;

		public SkillParamPmgkRemoveBadConditions() : base() {  }
		public SkillParamPmgkRemoveBadConditions(CharStatus cs) : base(cs)
		{
		}

		public override SkillTypes SkillType { get { return SkillTypes.Magic; } }
		public override SkillCategories SkillCategory { get { return SkillCategories.ClassPriest; } }
		public override MagicClasses MagicClass { get { return MagicClasses.PriestMagic; } }
		public override SkillKinds Skillkind{get{return SkillKinds.Pmgk_RemoveBadConditions;}}
		public override string SkillName { get { return SName; } }
		public override string SkillDetails { get { return SDetails; } }
		/// <summary>
		/// MyMember means UseMagic acts on cs_target alone and ignores the rest of the group.
		/// </summary>
		public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.MyMember; } }
		public override int MaxSkillLevel { get { return MaxLevel; } }
		public override bool IsUsableCamp { get { return true; } }
		public override int MagicRank { get { return 4; } }

		public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.CureCondition; } }


		/// <summary>
		/// There is no success roll and no resistance check, so a cast that passes the checks below
		/// always runs and returns true, even if the target had nothing to clear.
		/// </summary>
		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			// A null target returns false with no log line and no use spent.
			if(cs_target == null) return false;

			// This check comes before IsUsable, so trying the spell on a dead target logs a
			// message but costs nothing. Death is not among the slots reset below, so this spell
			// never clears it.
			if(cs_target.IsConditionDead)
			{
				log.AddLine(cs_target.CharName+"は死んでいるため"+MagicName+"は使えなかった");
				return false;
			}

			// When the caster cannot use the spell, it returns false before any condition is
			// touched or any use is spent.
			if (!IsUsable(cs_own,log)) return false;

			// 状態異常全部取り消し

			ConditionParameter cp;

			//呪われ
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Curse];
			// Each block fetches a slot by its ConditionKinds index and resets it only if it is
			// active, so inactive conditions log nothing. For example, a target that is both
			// poisoned and asleep gets two lines, the antidote line and then the waking line, in
			// this listed order.
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は呪いが解けた");
			}
			//病気が治る
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Disease];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は病気が治った");
			}
			//恐怖取り除き
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Fear];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は恐怖が取り除かれた");
			}
			//麻痺回復
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Paralysis];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は麻痺から回復した");
			}
			//毒が治る
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Poison];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は解毒した");
			}
			//石化回復
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Stone];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は石化から回復した");
			}
			//盲目回復
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Blindness];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は目が治った");
			}
			//精神支配が解ける
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Dominated];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は精神支配から抜け出した");
			}
			//魅了が解ける
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Charm];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は魅了状態から抜け出した");
			}
			//凍え回復
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Freezing];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は凍えから回復した");
			}
			//起き上がり
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Sleep];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は目が覚めた");
			}
			//疲労回復
			cp = cs_target.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Tiredness];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"は疲労が回復した");
			}

			//各ステータス減少回復
			cp = cs_target.CharCondition.ConditionParams[29];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"はステータスが回復した");
			}
			cp = cs_target.CharCondition.ConditionParams[34];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"はステータスが回復した");
			}
			cp = cs_target.CharCondition.ConditionParams[30];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"はステータスが回復した");
			}
			cp = cs_target.CharCondition.ConditionParams[32];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"はステータスが回復した");
			}
			cp = cs_target.CharCondition.ConditionParams[35];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"はステータスが回復した");
			}
			cp = cs_target.CharCondition.ConditionParams[33];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"はステータスが回復した");
			}
			cp = cs_target.CharCondition.ConditionParams[28];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"はステータスが回復した");
			}
			cp = cs_target.CharCondition.ConditionParams[31];
			if(cp.IsEnableCondition)
			{
				cp.ResetCondition(cs_target);
				log.AddLine(cs_target.CharName+"はステータスが回復した");
			}

			// The use is spent only after every reset, and it is spent on every cast that gets
			// this far, even one that cleared nothing.
			RemainsUses--;

			return true;
		}

		/// <summary>
		/// The version number is written after the base data; Read consumes the data in the same
		/// order.
		/// </summary>
		public override void Write(BinaryWriter w)
		{
			base.Write(w);

			int ver = 1;

			//Version
			w.Write(ver);
		}

		public override void Read(BinaryReader r)
		{
			base.Read(r);

			int ver = r.ReadInt32();
			// Any stored version other than 1 aborts loading with an exception.
			if(ver != 1) throw new Exception("バージョンの不一致 SkillParamPmgkRemoveBadConditions");

			// This check runs after base.Read has filled skill_level, so corrupt or out-of-range
			// saved data is rejected here.
			if(skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamPmgkRemoveBadConditions");

		}

		/// <summary>
		/// Builds an instance with the parameterless constructor, so no character is attached, then
		/// fills it from the stream.
		/// </summary>
		public static SkillParamPmgkRemoveBadConditions ReadCreate(BinaryReader r)
		{
			//データ読み込みによるインスタンスの生成
			SkillParamPmgkRemoveBadConditions nw = new SkillParamPmgkRemoveBadConditions();
			nw.Read(r);
			return nw;
		}

		/// <summary>
		/// Only the level and the two use counts are carried over; any other base state keeps its
		/// constructor default.
		/// </summary>
		public override System.Object Clone()
		{
			SkillParamPmgkRemoveBadConditions newObj = new SkillParamPmgkRemoveBadConditions();

			newObj.skill_level = this.skill_level;
			newObj.max_uses = this.max_uses;
			newObj.remains_uses = this.remains_uses;

			return newObj;
		}

        /// <summary>
        /// この魔法を習得可能かどうか
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
		public static bool IsLearnable(CharStatus cs)
		{
			//スキル取得時の条件を判定する
			SkillParamPmgkRemoveBadConditions mgk =
				(SkillParamPmgkRemoveBadConditions)
				cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveBadConditions);

			// A null result means the spell is not learned yet, so it can be learned. At level 5
			// or above it is refused, and any level below that, such as 3, returns true.
			if(mgk == null)
			{
				//Pmgk_RemoveBadConditionsは未習得
				return true;
			}
			else if(mgk.SkillLevel >= 5)
			{
				//すでに最大レベル
				return false;
			}
			return true;
		}

        /// <summary>
        /// スキルを習得しているかどうか
        /// </summary>
        /// <param name="cs"></param>
        /// <returns></returns>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			// Pmgk_RemoveBadConditionsをすでに習得しているならtrue
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveBadConditions);
		}
	}
}
