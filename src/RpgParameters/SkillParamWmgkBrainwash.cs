/*
 * Defines a wizard spell that puts a single enemy under domination for a number of turns, or frees
 * an ally who is already dominated. UseMagic checks the target and usability, rolls for casting
 * success, then compares a difficulty roll against the target's magic resistance before touching
 * domination state. Undead targets always resist. Persistence writes base data plus a version
 * marker of 1 and rejects another version or a level above 5 on read, while Clone copies level and
 * use counts.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.IO;

namespace RpgParameters
{
	public class SkillParamWmgkBrainwash : SkillParamMagic
	{
		public static readonly string SName = "ブレインウォッシュ";
		public static readonly string SDetails = "魔法使用対象を洗脳する魔法。\n" +
			"洗脳を受けた者は仲間を攻撃するようになる。" +
			"アンデッドには効かない。\n" +
			"スキルレベルが高いほど魔法が効く確率が増える。" +
			"最大スキルレベルは"+MaxLevel.ToString();
		public  const int MaxLevel = 5;

		public const SkillParameter.SkillTypes SType = SkillParameter.SkillTypes.Magic;
		public const SkillParameter.SkillCategories SCategory = SkillParameter.SkillCategories.ClassWizard;
		public const SkillParamMagic.MagicClasses SMagicClass = SkillParamMagic.MagicClasses.WizardMagic;
		public const SkillParameter.SkillKinds SKind = SkillParameter.SkillKinds.Wmgk_Brainwash;
		
		public SkillParamWmgkBrainwash() : base()
		{

		}
		public SkillParamWmgkBrainwash(CharStatus cs) : base(cs)
		{

		}

		public override SkillParameter.SkillTypes SkillType { get { return SkillParameter.SkillTypes.Magic; } }
		public override SkillParameter.SkillCategories SkillCategory { get { return SkillParameter.SkillCategories.ClassWizard; } }
		public override SkillParameter.SkillKinds Skillkind { get { return SkillParameter.SkillKinds.Wmgk_Brainwash; } }
		public override SkillParamMagic.MagicClasses MagicClass { get { return SkillParamMagic.MagicClasses.WizardMagic; } }

		public override string SkillName { get { return SName; } }
		public override string SkillDetails { get { return SDetails; } }
		public override SkillParamMagic.ApplyTargetModes ApplyTargetMode {
			get { return SkillParamMagic.ApplyTargetModes.EnemyMember; }
		}
		public override int EffectiveRange { get { return 3; } }
		public override int MaxSkillLevel { get { return MaxLevel; } }
		public override int MagicRank { get { return 5; } }
		public override SkillParamMagic.MagicEffectKinds MagicEffect {
			get { return MagicEffectKinds.AttackDamage; }
		}

		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target,
		                              CharGroup mygrp, CharGroup enegrp,
		                              System.Random rnd, RpgLogger log)
		{
			// A missing target or an unusable spell returns false before anything is logged or
			// spent.
			if (cs_target == null) return false;
			if (!IsUsable(cs_own, log)) return false;
			log.AddLine(cs_target.CharName + "に" + MagicName + "を使用する");

			// Unlike the two checks above, a failed casting roll spends a use before returning
			// false.
			if (!IsMagicSuccess(cs_own, rnd, log)) {
				log.AddLine(cs_own.CharName + "は魔法を失敗した");
				--RemainsUses;
				return false;
			}

			int skill_level = SkillLevel;
			// A lich caster always acts at the maximum level, so domination lasts 15 turns;
			// otherwise it lasts three turns per level, e.g. 6 at level 2.
			if (ConditionParamLich.IsLich(cs_own)) skill_level = MaxSkillLevel;
			if (!cs_target.IsConditionDead) {
				int def = MagicDifficultyBase(cs_own);
				// v ranges from def+1 to def+100, since Next(100) yields 0 to 99.
				int v = def + rnd.Next(100)+1;
				int cnd = cs_target.GetMagicResist();
				// Any positive resistance is raised by 50, while a resistance of 0 stays 0.
				// Example: def 30 and Next 40 give v 71, so resistance 10 becomes 60 and the spell
				// takes hold, while resistance 25 becomes 75 and it fails.
				if (cnd > 0) cnd += 50;
				if (cnd < v && !cs_target.CharCondition.IsUndead) {
					// On an ally the spell works as a cure: it only removes existing domination
					// and has no effect otherwise.
					if (mygrp.Members.Contains(cs_target)) {
						if (ConditionParamDominated.IsDominated(cs_target)) {
							ConditionParamDominated.ResetDominated(cs_target);
							log.AddLine(cs_target.CharName + "は敵の支配から開放された");
						} else {
							log.AddLine(cs_target.CharName + "には効かなかった");
						}
					} else {
						// When domination is applied, a current action that is a
						// FightActionImpedable is also flagged as impeded.
						if(ConditionParamDominated.SetDominatedTurn(cs_target,skill_level*3,true)){
							log.AddLine(cs_target.CharName + "は洗脳された");
							FightAction fa = cs_target.FightActions.CurrentAction;
							if(fa is FightActionImpedable)
							{
								FightActionImpedable fai = (FightActionImpedable)fa;
								fai.IsImpeded = true;
							}
						} else {
							log.AddLine(cs_target.CharName + "には効かなかった");
						}
					}
				} else log.AddLine(cs_target.CharName + "には効かなかった");
			}
			// A dead target, a resisted roll or an ally without domination still costs a use and
			// returns true.
			--RemainsUses;
			return true;
		}

		public override void Write(BinaryWriter w)
		{
			base.Write(w);
			int ver = 1;
			w.Write(ver);
		}

		public override void Read(BinaryReader r)
		{
			base.Read(r);
			int ver = r.ReadInt32();
			if (ver != 1)  throw new Exception("バージョンの不一致 SkillParamWmgkBrainwash");
			if (skill_level > MaxLevel) {
				throw new Exception("読み込みエラー SkillParamWmgkBrainwash");
			}
		}

		public static SkillParamWmgkBrainwash ReadCreate(BinaryReader r)
		{
			SkillParamWmgkBrainwash t = new SkillParamWmgkBrainwash();
			t.Read(r);
			return t;
		}

		public override object Clone()
		{
			SkillParamWmgkBrainwash t = new SkillParamWmgkBrainwash();
			t.skill_level = this.skill_level;
			t.max_uses = this.max_uses;
			t.remains_uses = this.remains_uses;
			return t;
		}
				
		/// <summary>習得可能かのチェック</summary>
		public static bool IsLearnable(CharStatus cs)
		{
			SkillParamWmgkBrainwash ms = (SkillParamWmgkBrainwash)
				cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_Brainwash);
			if (ms == null) return true;
			if (ms.SkillLevel >= MaxLevel) return false;
			return true;
		}
		
		/// <summary>習得済みかのチェック</summary>
		public static bool IsLearnedSkill(CharStatus cs)
		{
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Wmgk_Brainwash);
		}
	}
}
