/*
 * Holds the wizard fire spell that hits one enemy and may blast others near it. UseMagic checks
 * the target and usability, rolls for success, fixes the effective level, and then lets the target
 * try to evade. A hit sums several fire damage rolls and spreads a weaker blast to nearby living
 * enemies, each of which gets its own evasion save. Serialization adds a version number after the
 * base data, and the static helpers check whether the spell can be learned.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
	/*
	 * メイジ魔法「ファイヤーボール」
	 */
	public class SkillParamWmgkFireBall:SkillParamMagic
	{
		public static readonly string		SName = "ファイヤーボール";
		public static readonly string		SDetails = "魔法使用対象を巨大な火の玉で攻撃する魔法。\n" +
			"炎ダメージを与え爆風が周りに炎ダメージを与えることもある。回避されることもある。\n" +
			"スキルレベルが高いほどダメージが高く回避される確率が減る。最大スキルレベルは" + MaxLevel.ToString();
		public const int					MaxLevel = 5;						// スキルの最大レベル
		public const SkillParameter.SkillTypes 	SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_FireBall;

		public SkillParamWmgkFireBall():base(){}
		public SkillParamWmgkFireBall(CharStatus cs):base(cs){}

		public override SkillParameter.SkillTypes SkillType
		{
			get { return SkillParameter.SkillTypes.Magic; }
		}
		public override SkillParameter.SkillCategories SkillCategory
		{
			get { return SkillParameter.SkillCategories.ClassWizard; }
		}
		public override MagicClasses MagicClass
		{
			get { return SkillParamMagic.MagicClasses.WizardMagic; }
		}
		public override SkillParameter.SkillKinds Skillkind
		{
			get { return SkillParameter.SkillKinds.Wmgk_FireBall; }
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
			get { return SkillParamMagic.ApplyTargetModes.EnemyMember; }
		}
		public override int EffectiveRange
		{
			get { return 3; }
		}
		public override int MaxSkillLevel
		{
			get { return MaxLevel; }
		}
		public override int MagicRank
		{
			get { return 2; }	// 消費精神力
		}
		public override MagicEffectKinds MagicEffect
		{
			get { return SkillParamMagic.MagicEffectKinds.AttackDamage; }
		}

		public override bool UseMagic(CharStatus cs_own,CharStatus cs_target,
			CharGroup mygrp,CharGroup enegrp,Random rnd,RpgLogger log)
		{
			//
			//	対象がいないとき使用失敗
			//
			if(cs_target == null){
				// A missing target fails before any use is spent.
				return false;
			}
			//
			//	使用可能チェック
			//
			if(IsUsable(cs_own,log) == false){
				return false;
			}
			log.AddLine(cs_target.CharName + "に" + MagicName + "を使用する");
			//
			//	魔法に失敗したら終了
			//
			if(IsMagicSuccess(cs_own,rnd,log) == false){
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				// A failed cast still spends a use.
				RemainsUses--;
				return false;
			}
			int nLevel = SkillLevel;
			//
			//	リッチ化の場合は最大レベル
			//
			if(ConditionParamLich.IsLich(cs_own) == true){
				// A lich always casts at level 5, whatever level it has learned.
				nLevel = MaxSkillLevel;
			}
			//
			//	回避できたら効かない
			//
			if(EvasionSave(cs_own,EffectiveRange,cs_target,rnd,log) == false){
				//
				//	ダメージ計算
				//
				int damage = 0;
				// The target takes nLevel + 1 rolls of FireDamageBase: level 2 gives 3 rolls, and
				// a lich gives 6.
				for(int cnt=0;cnt<nLevel+1;cnt++){
					damage += FireDamageBase(cs_own,rnd,log);
				}
				//
				//	ダメージを与える
				//
				if(cs_target.FireDamage(damage,log) == false){
					log.AddLine(cs_target.CharName + "は死んだ");
				}
				//
				//	周囲に爆風があたる
				//
				System.Collections.Generic.List<CharStatus> listnear
					= enegrp.GetNearChars(cs_target,EffectiveRange);
				// Nearby characters come from enegrp within EffectiveRange 3 of the target, so
				// enegrp must be non-null once the target is hit. The target itself and dead
				// characters are skipped.
				foreach(CharStatus mynear in listnear){
					if(mynear == cs_target){ continue; }
					if(mynear.IsConditionDead == true){ continue; }
					log.AddLine(mynear.CharName + "に爆風がくる");
					//
					//	回避をとる
					//
					if(EvasionSave(cs_own,EffectiveRange,mynear,rnd,log) == false){
						//
						//	ダメージを与える
						//
						damage = 0;
						// Blast damage uses one roll fewer than the main hit, so level 2 gives 2
						// rolls per nearby character.
						for(int cnt=0;cnt<nLevel;cnt++){
							damage += FireDamageBase(cs_own,rnd,log);
						}
						if(mynear.FireDamage(damage,log) == false){
							log.AddLine(mynear.CharName + "は死んだ");
						}
					}
					else{
						log.AddLine(mynear.CharName + "は回避した");
					}
				}
			}
			else{
				// When the target evades, there is no blast at all.
				log.AddLine(cs_target.CharName + "は回避した");
			}
			// Any cast that passes the success roll spends one use and returns true, whether the
			// target evaded or not.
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
			if(nVersion != 1){ throw new Exception("バージョンの不一致 SkillParamWmgkFireBall"); }
			// Rejects saved data above level 5.
			if(skill_level > MaxLevel){ throw new Exception("読み込みエラー SkillParamWmgkFireBall"); }
		}

		public static SkillParamWmgkFireBall ReadCreate(System.IO.BinaryReader r)
		{
			SkillParamWmgkFireBall skillparam = new SkillParamWmgkFireBall();
			skillparam.Read(r);
			return skillparam;
		}
		public override object Clone()
		{
			SkillParamWmgkFireBall skillparam = new SkillParamWmgkFireBall();
			skillparam.skill_level = skill_level;
			// Copies the maximum and remaining uses along with the level.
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
			SkillParamWmgkFireBall magic = (SkillParamWmgkFireBall)cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_FireBall);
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
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Wmgk_FireBall);
		}
	}
}
