/*
 * Implements a wizard spell that tries to mind-control every living, non-undead member of the
 * enemy group, and also handles its level-dependent use count, binary save and load, and cloning.
 * A cast first checks usability and a success roll. For each target it then compares a difficulty
 * roll against the target's magic resistance. If the roll wins, it either clears domination on a
 * target that is also in the caster's group or tries to dominate the target and impede its current
 * action. A use is consumed whether the cast fails its roll or completes.
 */
using System;
using System.IO;

namespace RpgParameters
{
	/// <summary>
	/// サイコドミネートオール
	/// </summary>
	public class SkillParamWmgkPsychoDominateAll : SkillParamMagic {
		//INIT
		public const int MaxLevel = 5;
		public static readonly string SName = "サイコドミネートオール";
		public static readonly string SDetails = "敵グループを精神支配する魔法。"
			+      "\n精神支配を受けた者は仲間を攻撃するようになる。"
				+ "アンデッドには効かない。"
				+ "洗脳よりも効果は低い。"
				+ "\nスキルレベルが高いほど魔法が効く確率が増える。"
				+ "最大スキルレベルは" + SkillParamWmgkPsychoDominateAll.MaxLevel.ToString();

		/// <summary>
		/// These const copies let code read the skill's type, category, magic class and kind
		/// without an instance; the overriding properties below return the same values.
		/// </summary>
		public const SkillTypes SType = SkillTypes.Magic;
		public const SkillCategories SCategory = SkillCategories.ClassWizard;
		public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
		public const SkillKinds SKind = SkillKinds.Wmgk_PsychoDominateAll;

		//CONSTRACTOR

		#region CONSTRACTOR

		public SkillParamWmgkPsychoDominateAll()
			: base() { }

		public SkillParamWmgkPsychoDominateAll(CharStatus cs)
			: base(cs) { }

		#endregion
		//PROPERTY
		#region PROPERTY
		
		public override SkillTypes SkillType {
			get {return SkillTypes.Magic;}
		}
		
		public override SkillCategories SkillCategory {
			get {return SkillCategories.ClassWizard;}
		}
		
		public override MagicClasses MagicClass {
			get {return MagicClasses.WizardMagic;}
		}
		
		public override SkillKinds Skillkind {
			get {return SkillKinds.Wmgk_PsychoDominateAll;}
		}
		
		public override string SkillName {
			get {return SName;}
		}
		
		public override string SkillDetails {
			get {return SDetails;}
		}
		
		public override ApplyTargetModes ApplyTargetMode {
			get {
				return ApplyTargetModes.EnemyGroup;
			}
		}
		
		public override int EffectiveRange {
			get {
				return 3;
			}
		}
		
		public override int MaxSkillLevel {
			get {
				return SkillParamWmgkPsychoDominateAll.MaxLevel;
			}
		}
		
		public override int BaseUses {
			get {
				return 1; 
			}
		}
		
		public override int MagicRank {
			get { return 5; }
		}

		public override MagicEffectKinds MagicEffect {
			get {
				return MagicEffectKinds.AttackCondition;
			}
		}
		
		#endregion

		//METHODS
		#region METHODS
		
		public override void RecalcMaxUses (CharStatus cs)
		{
			// Only the magic modifier above 50 counts, giving one extra use per full 50. A
			// modifier of 160 gives (160 − 50) / 50 = 2, so at SkillLevel 3 MaxUses is 1 + 2 + 3 −
			// 1 = 5. A modifier of 99 or less adds nothing.
			int mmod = this.GetMagicMod (cs, true);
			mmod -= 50;
			if (mmod < 0)
				mmod = 0;
			mmod = mmod / 50;
			
			this.MaxUses = this.BaseUses + mmod + this.SkillLevel - 1;
		}
		
		public override bool UseMagic (RpgParameters.CharStatus cs_own, RpgParameters.CharStatus cs_target, RpgParameters.CharGroup mygrp, RpgParameters.CharGroup enegrp, System.Random rnd, RpgParameters.RpgLogger log)
		{
			// An unusable spell returns before anything is logged or spent, but a failed cast
			// below still costs a use.
			if(!this.IsUsable(cs_own, log)){ return false; 	}
			
			log.AddLine (this.MagicName + "を使用する");
			if (!this.IsMagicSuccess (cs_own, rnd, log)) {
				log.AddLine (cs_own.CharName + "は魔法を失敗した");
				this.RemainsUses += -1;
				return false;
			}
			
			int mbase = this.MagicDifficultyBase (cs_own);

			foreach(CharStatus crs in enegrp.Members){ //targets: enemies
				if(!crs.IsConditionDead){//not for dead body
					
					// rval is mbase plus a roll of 1 to 100. Any positive resistance gets a flat
					// +50, so with mbase 20 and resist 30 the target is affected only when rval
					// exceeds 80, which means a roll above 60. A resistance of 0 stays 0 and loses
					// to any rval above 0.
					int rval = mbase + rnd.Next(100) + 1; //1 - 100 + mbase

					int resist = crs.GetMagicResist ();
					if (resist > 0)
						resist += 50;

					// Undead are never affected, whatever the roll.
					if (resist < rval 
					        && !(crs.CharCondition.IsUndead)) {
						
						// A target that is also in the caster's group is never dominated here; the
						// spell only clears an existing domination on it.
						if (mygrp.Members.Contains (crs)) {
							//own charater
							//power up or to normal
							
							if (ConditionParamDominated.IsDominated (crs)) {
								ConditionParamDominated.ResetDominated (crs);
								log.AddLine (crs.CharName + "は敵の支配から開放された");
							}
							else {
								log.AddLine (crs.CharName + "には効かなかった");
							}
							
						}
						else {//enemy charater
							//set dominated
							
							if (ConditionParamDominated.SetDominatedSave (crs, mbase, false)) {
								// SetDominatedSave receives mbase for a further check. Only when
								// it returns true is the target's current action marked as
								// impeded, and only if that action is impedable.
								log.AddLine (crs.CharName + "は精神支配された");
								FightAction fa = crs.FightActions.CurrentAction;
								if (fa is FightActionImpedable)
								{
									((FightActionImpedable)fa).IsImpeded = true;
								}
							}
							else {
								log.AddLine (crs.CharName + "には効かなかった");
							}
							
						}
						
					}
					else {
						log.AddLine (crs.CharName + "には効かなかった");
					}
				}
			}
			
			// Exactly one use is spent per completed cast, however many targets were affected.
			this.RemainsUses += -1;
			return true;
		}
		

		#endregion

		//SERIALIZATION
		#region SERIALIZATION



		public override void Write (BinaryWriter w)
		{
			base.Write (w);
			
			// The version number follows the base fields, and Read expects it in that position.
			int ver = 1;
			w.Write (ver);
		}
		
		public override void Read (BinaryReader r)
		{
			base.Read(r);
			
			int ver = r.ReadInt32 ();
			
			if (ver != 1) { throw new System.Exception ("バージョンの不一致 SkillParamWmgkPsychoDominateAll"); }
			
			// A stored level above MaxLevel is rejected with an exception rather than clamped.
			if(this.skill_level > SkillParamWmgkPsychoDominateAll.MaxLevel){ 
				throw new System.Exception ("読み込みエラー SkillParamWmgkPsychoDominateAll"); 
			}

		}

		/// <summary>
		/// wrapper method for deserialize
		/// </summary>
		/// <returns>The SkillParamWmgkPsychoDominateAll object</returns>
		/// <param name="r">deserialize source</param>
		public static SkillParamWmgkPsychoDominateAll ReadCreate (BinaryReader r)
		{
			
			SkillParamWmgkPsychoDominateAll sp = new SkillParamWmgkPsychoDominateAll();
			sp.Read(r);
			return sp;
		}



		#endregion SERIALIZATION

		#region ICloneable メンバ

		public override object Clone()
		{
			// Only the level and use counts are copied onto a fresh instance made with the
			// parameterless constructor.
			SkillParamWmgkPsychoDominateAll sp = new SkillParamWmgkPsychoDominateAll();
			sp.skill_level	= this.skill_level;
			sp.max_uses		= this.max_uses;
			sp.remains_uses	= this.remains_uses;

			return sp;
		}

		#endregion

		#region STATIC METHODS
		
		public static bool IsLearnable (CharStatus cs)
		{
			// Returns true when the skill is not yet learned or is below MaxLevel, and false once
			// it reaches 5.
			SkillParamWmgkPsychoDominateAll sp = (SkillParamWmgkPsychoDominateAll)cs.Skills.GetLearnedSkill (SkillKinds.Wmgk_PsychoDominateAll);
			
			if (sp == null) {
				return true;
			}
			
			if (sp.SkillLevel >= SkillParamWmgkPsychoDominateAll.MaxLevel) {
				return false;
			}
			
			return true;
		}	

		public static bool IsLearnedSkill (CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill (SkillParameter.SkillKinds.Wmgk_PsychoDominateAll);
		}

		#endregion

	}
}
