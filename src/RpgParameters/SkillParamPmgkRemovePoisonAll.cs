/*
 * Holds the priest spell that cures poison across the caster's whole group and can be used in
 * camp. UseMagic checks IsUsable, then walks the group, resets any active poison and logs the
 * result for each living member, and spends one use per cast. Serialization adds a version number
 * after the base data, and Clone copies the level and use counts.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
	/*
	 * プリースト魔法「リムーブポイゾンオール」
	 */
	public class SkillParamPmgkRemovePoisonAll:SkillParamMagic
	{
		public static readonly string		SName = "リムーブポイゾンオール";
		public static readonly string		SDetails = "味方グループを解毒する僧侶魔法。\n";
		public const int					MaxLevel = 5;						// スキルの最大レベル
		public const SkillParameter.SkillTypes 	SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassPriest;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.PriestMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Pmgk_RemovePoisonAll;

		public SkillParamPmgkRemovePoisonAll():base(){}
		public SkillParamPmgkRemovePoisonAll(CharStatus cs):base(cs){}

		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParameter.SkillTypes.Magic; }
		}
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParameter.SkillCategories.ClassPriest; }
		}
		public override MagicClasses MagicClass
		{
			get { return SkillParamMagic.MagicClasses.PriestMagic; }
		}
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.Pmgk_RemovePoisonAll; }
		}
		public override string SkillName
		{
			get { return SName; }
		}
		public override string SkillDetails
		{
			get { return SDetails; }
		}
		public override ApplyTargetModes ApplyTargetMode
		{
			get { return SkillParamMagic.ApplyTargetModes.MyGroup; }
		}
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}
		public override bool IsUsableCamp
		{
			get { return true; }
		}
		public override int MagicRank
		{
			get { return 4; }	// 消費精神力
		}
		public override MagicEffectKinds MagicEffect
		{
			get { return SkillParamMagic.MagicEffectKinds.CureCondition; }	// 状態異常回復
		}

		public override bool UseMagic(CharStatus cs_own,CharStatus cs_target,
			CharGroup mygrp,CharGroup enegrp,Random rnd,RpgLogger log)
		{
			//
			//	使用可能チェック
			//
			if(IsUsable(cs_own,log) == false){
				// Returns before any effect or any use is spent when the caster cannot cast. No
				// success roll follows, so a usable cast always takes effect.
				return false;
			}
			//
			//	味方全員に使用
			//
			foreach(CharStatus member in mygrp.Members){
				// Dead members are skipped without a log line.
				if(member.IsConditionDead == false){
					// Indexes ConditionParams by the Poison enum value, so that list must hold
					// each condition at the position of its kind.
					ConditionParameter condparam = member.CharCondition.ConditionParams[(int)ConditionParameter.ConditionKinds.Poison];
					if(condparam.IsEnableCondition == true){
						condparam.ResetCondition(member);
						log.AddLine(member.CharName + "に" + MagicName + "を使用して毒は治った");
					}
					else{
						log.AddLine(member.CharName + "に" + MagicName + "を使用したが変化はなかった");
					}
				}
			}
			// One use is spent per cast however many members were cured, including none.
			RemainsUses--;
			return true;
		}

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int nVersion = 1;
			w.Write(nVersion);
		}
		public override void Read(System.IO.BinaryReader r)
		{
			base.Read(r);
			int nVersion = r.ReadInt32();
			if(nVersion != 1){ throw new Exception("バージョンの不一致 SkillParamPmgkRemovePoisonAll"); }
			// Rejects saved data above level 5.
			if(skill_level > MaxLevel){ throw new Exception("読み込みエラー SkillParamPmgkRemovePoisonAll"); }
		}

		public static SkillParamPmgkRemovePoisonAll ReadCreate(System.IO.BinaryReader r)
		{
			SkillParamPmgkRemovePoisonAll skillparam = new SkillParamPmgkRemovePoisonAll();
			skillparam.Read(r);
			return skillparam;
		}
		public override object Clone()
		{
			SkillParamPmgkRemovePoisonAll skillparam = new SkillParamPmgkRemovePoisonAll();
			skillparam.skill_level = skill_level;
			// Copies both the maximum and the remaining uses so the clone keeps the same charges.
			skillparam.max_uses = max_uses;
			skillparam.remains_uses = remains_uses;
			return skillparam;
		}
		/*
		 * 新しく獲得できるかチェック
		 */
		public static bool IsLearnable(CharStatus cs)
		{
			// No learned copy means the spell can be learned; a learned copy can still be raised
			// until it reaches level 5.
			SkillParamPmgkRemovePoisonAll magic = (SkillParamPmgkRemovePoisonAll)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemovePoisonAll);
			if (magic == null)
			{
				return true;
			}
			if (magic.SkillLevel >= MaxLevel)
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		/*
		 * 獲得済みかチェック
		 */
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Pmgk_RemovePoisonAll);
		}
	}
}
