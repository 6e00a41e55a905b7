/*
 * A priest spell that cures disease across the caster's whole party and can also be cast in camp.
 * UseMagic checks IsUsable, then visits every member of mygrp, skips the dead, and resets the
 * Disease slot where it is active, logging either a cure or no change. It spends exactly one use
 * per cast. Serialization, cloning and the learnability checks follow the same pattern as the
 * other skill classes: a version number after the base data, with levels above MaxLevel rejected.
 */
using System;
using System.IO;


namespace RpgParameters
{
	/// <summary>
	/// SkillParamPmgkRemoveDiseaseAll の概要の説明です。
	/// リムーブディジーズオール
	/// </summary>
	public class SkillParamPmgkRemoveDiseaseAll : SkillParamMagic
	{
		public static readonly string SName = "リムーブディジーズオール";
		public static readonly string SDetails = "味方グループの病気を治療する僧侶魔法。\n";

		public const int MaxLevel = 5;

		public const SkillTypes SType = SkillTypes.Magic;
		public const SkillCategories SCategory = SkillCategories.ClassPriest;
		public const MagicClasses SMagicClass = MagicClasses.PriestMagic;
		public const SkillKinds SKind = SkillKinds.Pmgk_RemoveDiseaseAll;

		public SkillParamPmgkRemoveDiseaseAll() : base() {  }
		public SkillParamPmgkRemoveDiseaseAll(CharStatus cs) : base(cs)
		{
		}

		public override SkillTypes SkillType { get { return SkillTypes.Magic; } }
		public override SkillCategories SkillCategory { get { return SkillCategories.ClassPriest; } }
		public override MagicClasses MagicClass { get { return MagicClasses.PriestMagic; } }
		public override SkillKinds Skillkind{get{return SkillKinds.Pmgk_RemoveDiseaseAll;}}
		public override string SkillName { get { return SName; } }
		public override string SkillDetails { get { return SDetails; } }
		/// <summary>
		/// MyGroup means cs_target is not read by UseMagic; every member of mygrp is processed
		/// instead.
		/// </summary>
		public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.MyGroup; } }
		public override int MaxSkillLevel { get { return MaxLevel; } }
		public override bool IsUsableCamp { get { return true; } }
		public override int MagicRank { get { return 4; } }

		public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.CureCondition; } }


		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			// A failed IsUsable returns false before any member is touched or any use is spent.
			if (!IsUsable(cs_own,log)) return false;

			foreach(CharStatus mbr in mygrp.Members)
			{
				// Dead members are skipped silently, without even a "no change" line.
				if(mbr.IsConditionDead) continue;

				ConditionParameter cp = mbr.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Disease];

				// Each living member gets exactly one log line. For example, with three living
				// members of whom one is diseased, the log shows one cure and two "no change"
				// lines.
				if(cp.IsEnableCondition)
				{
					cp.ResetCondition(mbr);
					log.AddLine(mbr.CharName+"に"+MagicName+"を使用して病気は治った");
				}
				else
				{
					log.AddLine(mbr.CharName+"に"+MagicName+"を使用したが変化はなかった");
				}
			}

			// One use is spent per cast however many members were cured, even when none were.
			RemainsUses--;
			return true;
		}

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
			// Any stored version other than 1 aborts loading.
			if(ver != 1) throw new Exception("バージョンの不一致 SkillParamPmgkRemoveDiseaseAll");

			// The skill level restored by base.Read must not exceed MaxLevel.
			if(skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamPmgkRemoveDiseaseAll");

		}

		public static SkillParamPmgkRemoveDiseaseAll ReadCreate(BinaryReader r)
		{
			//データ読み込みによるインスタンスの生成
			SkillParamPmgkRemoveDiseaseAll nw = new SkillParamPmgkRemoveDiseaseAll();
			nw.Read(r);
			return nw;
		}

		public override System.Object Clone()
		{
			// The clone keeps the level and both use counts; other base state is left at its
			// defaults.
			SkillParamPmgkRemoveDiseaseAll newObj = new SkillParamPmgkRemoveDiseaseAll();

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
			SkillParamPmgkRemoveDiseaseAll mgk =
				(SkillParamPmgkRemoveDiseaseAll)
				cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveDiseaseAll);

			// An unlearned spell is learnable, level 5 or above is not, and any level below that
			// is.
			if(mgk == null)
			{
				//Pmgk_RemoveDiseaseAllは未習得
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
			// Pmgk_RemoveDiseaseAllをすでに習得しているならtrue
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemoveDiseaseAll);
		}
	}
}
