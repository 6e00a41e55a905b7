/*
 * A wizard spell that tries to brainwash every living member of the enemy group. UseMagic checks
 * IsUsable, announces the cast, and rolls for casting success. It then fixes a rank and, for each
 * living member, compares a rolled difficulty with that member's resistance; undead are never
 * affected. A member that is also in the caster's own group is freed from domination rather than
 * dominated. Others are dominated for rank times 3 turns, and their current action is flagged
 * impeded when possible. RecalcMaxUses derives the number of uses from the caster's magic modifier
 * and the skill level.
 */
using System;
using System.IO;


namespace RpgParameters
{
	/// <summary>
	/// SkillParamWmgkBrainwashAll の概要の説明です。
	/// ブレインウォッシュオール
	/// </summary>
	public class SkillParamWmgkBrainwashAll : SkillParamMagic
	{
		public static readonly string SName = "ブレインウォッシュオール";
		public static readonly string SDetails = "敵グループを洗脳する魔法。\n" +
			"洗脳を受けた者は仲間を攻撃するようになる。アンデッドには効かない。\n" +
			"スキルレベルが高いほど魔法が効く確率が増える。最大スキルレベルは"+MaxLevel.ToString();
		public const int MaxLevel = 5;

		public const SkillTypes SType = SkillTypes.Magic;
		public const SkillCategories SCategory = SkillCategories.ClassWizard;
		public const MagicClasses SMagicClass = MagicClasses.WizardMagic;
		public const SkillKinds SKind = SkillKinds.Wmgk_BrainwashAll;

		public SkillParamWmgkBrainwashAll() : base() {  }
		public SkillParamWmgkBrainwashAll(CharStatus cs) : base(cs)
		{
		}

		public override SkillTypes SkillType { get { return SkillTypes.Magic; } }
		public override SkillCategories SkillCategory { get { return SkillCategories.ClassWizard; } }
		public override MagicClasses MagicClass { get { return MagicClasses.WizardMagic; } }
		public override SkillKinds Skillkind{get{return SkillKinds.Wmgk_BrainwashAll;}}
		public override string SkillName { get { return SName; } }
		public override string SkillDetails { get { return SDetails; } }
		public override ApplyTargetModes ApplyTargetMode { get { return ApplyTargetModes.EnemyGroup; } }
		public override int EffectiveRange { get { return 3; } }
		public override int MaxSkillLevel { get { return MaxLevel; } }
		public override int BaseUses { get { return 1; } }
		public override int MagicRank { get { return 6; } }

		public override MagicEffectKinds MagicEffect { get { return MagicEffectKinds.AttackCondition; } }

		/// <summary>
		/// Integer arithmetic works as follows. A modifier of 130 gives 80, then 1, so at skill
		/// level 3 MaxUses is 1+1+3-1 = 4. Any modifier of 99 or below contributes 0.
		/// </summary>
		public override void RecalcMaxUses(CharStatus cs)
		{
			int a = GetMagicMod(cs,true);
			a -= 50;
			if(a < 0)
			{
				a = 0;
			}
			a /= 50;

			MaxUses = BaseUses +  a + SkillLevel-1;
		}

		public override bool UseMagic(CharStatus cs_own, CharStatus cs_target, CharGroup mygrp, CharGroup enegrp, Random rnd, RpgLogger log)
		{
			if (!IsUsable(cs_own,log)) return false;

			log.AddLine(MagicName + "を使用する");

			//魔法詠唱
			if(!IsMagicSuccess(cs_own,rnd,log))
			{
				//魔法アクション失敗
				log.AddLine(cs_own.CharName+"は魔法を失敗した");
				// A failed casting roll still spends a use, unlike a refusal by IsUsable.
				this.RemainsUses--;
				return false;
			}

			//パラメータ
			int rnk = SkillLevel;
			// A Lich caster always casts at MaxSkillLevel, which is 5, whatever its learned level.
			if(ConditionParamLich.IsLich(cs_own))
			{
				// リッチ
				rnk = MaxSkillLevel;
			}

			//敵グループ全員に効果
			int mag_di = MagicDifficultyBase(cs_own,0,null); //魔法難易度
			// The base difficulty is computed once per cast. Each member then adds its own roll of
			// 1 to 100, because rnd.Next(100) yields 0 to 99 and 1 is added.
			foreach(CharStatus mbr in enegrp.Members)
			{
				if(mbr.IsConditionDead) continue;

				//難易度計算
				int di = mag_di + rnd.Next(100)+1;

				//抵抗
				int re = mbr.GetMagicResist(null);
				// Only positive resistance gets the +50, while zero or negative resistance is used
				// as is. For example, with base 40 and a roll of 70 the difficulty is 110: a
				// resistance of 50 becomes 100 and is beaten, but 65 becomes 115 and resists.
				if(re > 0)
				{
					//抵抗+50
					re += 50;
				}

				//処理
				if( re < di && !mbr.CharCondition.IsUndead)
				{
					//抵抗値より難易度が高い かつ 非アンデッド
					if(mygrp.Members.Contains(mbr))
					{
						// A member found in the caster's own group is only released if it is
						// currently dominated; otherwise the spell has no effect on it.
						if(ConditionParamDominated.IsDominated(mbr))
						{
							ConditionParamDominated.ResetDominated(mbr);
							log.AddLine(mbr.CharName+"は敵の支配から開放された");
						}
						else
						{
							//効果なし
							log.AddLine(mbr.CharName+"には効かなかった");
						}
					}
					else if(ConditionParamDominated.SetDominatedTurn(mbr,rnk*3,true))
					{
						//targetは洗脳された
						log.AddLine(mbr.CharName+"は洗脳された");
						// This is reached when SetDominatedTurn accepted rnk*3 turns, which is 3
						// at rank 1 and 15 at rank 5. Only an action of the FightActionImpedable
						// type gets the impeded flag.
						FightAction fa = mbr.FightActions.CurrentAction;
						if( fa is FightActionImpedable )
						{
							//行動の中断許可
							FightActionImpedable fia = (FightActionImpedable)fa;
							fia.IsImpeded = true;
						}
					}
					else
					{
						//効果なし
						log.AddLine(mbr.CharName+"には効かなかった");
					}
				}
				else
				{
					//抵抗により魔法効果なし
					log.AddLine(mbr.CharName+"には効かなかった");
				}
			}

			// One use is spent per completed cast, however many members were affected.
			this.RemainsUses--;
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
			if(ver != 1) throw new Exception("バージョンの不一致 SkillParamWmgkBrainwashAll");

			// Levels above MaxLevel in saved data abort loading.
			if(skill_level > MaxLevel) throw new Exception("読み込みエラー SkillParamWmgkBrainwashAll");

		}

		public static SkillParamWmgkBrainwashAll ReadCreate(BinaryReader r)
		{
			//データ読み込みによるインスタンスの生成
			SkillParamWmgkBrainwashAll nw = new SkillParamWmgkBrainwashAll();
			nw.Read(r);
			return nw;
		}

		public override System.Object Clone()
		{
			// Level and both use counts are copied; other base state keeps its defaults.
			SkillParamWmgkBrainwashAll newObj = new SkillParamWmgkBrainwashAll();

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
			SkillParamWmgkBrainwashAll mgk =
				(SkillParamWmgkBrainwashAll)
				cs.Skills.GetLearnedSkill(SkillParameter.SkillKinds.Wmgk_BrainwashAll);

			// An unlearned spell is learnable, and level 5 or above blocks further learning.
			if(mgk == null)
			{
				//wmgk_brainwash - Allは未習得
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
			// wmgk_brainwash - Allをすでに習得しているならtrue
			return cs.Skills.IsLearnedSkill(SkillParameter.SkillKinds.Wmgk_BrainwashAll);
		}
	}
}
