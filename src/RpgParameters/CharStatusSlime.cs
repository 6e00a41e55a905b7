/*
 * Builds slime enemies and defines how they take damage, resist attacks and drop rewards.
 * CreateSlime assembles the common slime: base stats from CreateBpSlime, a condition table,
 * skills, a body-slam weapon and full HP. Each variant creator starts from that slime, attaches
 * hit/block callbacks or a fire annex to its weapon, re-runs SetupEnemyParam with its own values
 * and records its kind in slime_kind. The overrides read slime_kind and the freezing and stone
 * conditions. Slimes are immune to criticals unless frozen or stoned, Flaming slimes ignore fire
 * and cold, and physical damage is halved after reduction.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters
{
	/// <summary>
	/// スライム
	/// </summary>
	public class CharStatusSlime : CharStatusMonster
	{
		#region スライムの種類
		/// <summary>
		/// スライムの種類
		/// </summary>
		public enum SlimeKinds
		{
			/// <summary>
			/// Normal is the first member, so it is the default value of slime_kind and what
			/// CreateSlime leaves in place; only the variant creators set another kind.
			/// </summary>
			Normal,				// 普通(薄緑
			Poison,				// 毒（毒々しい緑
			Disease,			// 病気（青
			Flaming,			// 炎(赤
			ConditionAttack,	// 状態変化攻撃(ほぼ黒
		}

		#endregion

		#region メンバ

		/// <summary>
		/// スライムの種類
		/// </summary>
		protected SlimeKinds slime_kind;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CharStatusSlime()
			: base()
		{
		}

		#endregion

		#region 生成メソッド

		/// <summary>
		/// BaseParameter生成
		/// </summary>
		/// <param name="nLvl"></param>
		/// <returns></returns>
		public static BaseParameter CreateBpSlime(int nLvl)
		{
			BaseParameter bp = new BaseParameter();
			// 生命体
			bp.Race = BaseParameter.Races.Slime;
			// Only Strength and Vitality grow with level; e.g. nLvl 5 gives Strength 20+10=30 and
			// Vitality 100+15=115, while every other stat stays fixed.
			bp.Strength = 20 + nLvl * 2;
			bp.Agility = 10;
			bp.Dexterity = 10;
			bp.Vitality = 100 + nLvl * 3;
			bp.Intelligence = 10;
			bp.Spiritual = 10;
			bp.Charisma = 10;
			bp.Luck = 50;
			return bp;

		}

		/// <summary>
		/// 生成
		/// </summary>
		/// <param name="nLvl"></param>
		/// <returns></returns>
		public static CharStatusSlime CreateSlime(int nLvl)
		{
			CharStatusSlime c = new CharStatusSlime();
			BaseParameter bp = CreateBpSlime(nLvl);

			// SetupCondition must run before UpdateConditionAvailable further down, because that
			// method reads the CharCondition table created here.
			c.SetupCondition();
			c.SetupAction();

			c.SetupEnemyParam(10, nLvl, 0, 5);

			// スキル
			c.Skills.Create();

			// 種族専用感じに
			c.CurrentClass = CharStatus.Classes.Unknown;
			c.UnknownLevel = 1;

			c.BaseParam = bp;
			c.SkillInitialSet();
			c.Skills.SetSkill(SkillParameter.SkillKinds.WpDashOneself ,c);
			c.SkillLevelUp(nLvl);
			// Raises the body-slam skill once for each even level from 2 to nLvl; e.g. nLvl 5 adds
			// two raises (levels 2 and 4), and nLvl 1 adds none.
			for (int iLvl = 2; iLvl <= nLvl; iLvl++)
			{
				if (iLvl % 2 == 0)
				{
					c.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpDashOneself, c);
				}
			}

			// 武器パラメータ作成
			WeaponParamSpecialized w = new WeaponParamSpecialized();
			w.ItemName = "体当たり";
			w.WeaponKind = WeaponParameter.WeaponKinds.DashOneself;
			w.AttackHit = 10;
			w.MinDamage = 1;
			w.MaxDamage = 4;
			w.CriticalProbability = 5;
			w.CriticalRate = 2;
			w.WeightRank = 30;

			// A slime carries only the body-slam weapon; the armor and shield slots are explicitly
			// set to null.
			ArmorParameter a = null;
			ShieldParameter s = null;

			c.WeaponParamMain = w;
			c.ArmorParame = a;
			c.ShieldParam = s;

			// 状態変化有効無効
			c.UpdateConditionAvailable();

			// HP,MPを最大値にしとく
			c.Recovery();

			// Magic setup and the HP assignment come after Recovery; HitPoint is then set to the
			// overridden MaxHitPoint, 20 + CharLevel*10.
			c.SetupMagics();

			// ヒットポイント最大値セット
			c.HitPoint = c.MaxHitPoint;

			return c;

		}

		/// <summary>
		/// 毒スライム生成
		/// </summary>
		/// <param name="nLvl"></param>
		/// <returns></returns>
		public static CharStatusSlime CreatePoisonSlime(int nLvl)
		{
			// Variants reuse the full common build, so everything CreateSlime set stays unless it
			// is changed below.
			CharStatusSlime c = CreateSlime(nLvl);

			// The cast holds because CreateSlime stores a WeaponParamSpecialized as the main
			// weapon; the callback is bound to this slime, so the poison difficulty follows its
			// CharLevel.
			WeaponParamSpecialized w = (WeaponParamSpecialized)c.WeaponParamMain;
			w.HittedFunk = c.HitPoison;

			// SetupEnemyParam runs a second time with this variant's values, after the call inside
			// CreateSlime.
			c.SetupEnemyParam(20, nLvl, 0, 5);

			c.slime_kind = SlimeKinds.Poison;

			return c;
		}

		/// <summary>
		/// 病気スライム生成
		/// </summary>
		/// <param name="nLvl"></param>
		/// <returns></returns>
		public static CharStatusSlime CreateDiseaseSlime(int nLvl)
		{
			CharStatusSlime c = CreateSlime(nLvl);

			WeaponParamSpecialized w = (WeaponParamSpecialized)c.WeaponParamMain;
			// Disease is applied both when the body slam hits and when it is blocked; BlockDisease
			// just forwards to HitDisease.
			w.HittedFunk = c.HitDisease;
			w.BlockedFunk = c.BlockDisease;

			c.SetupEnemyParam(15, nLvl, 0, 10);

			c.slime_kind = SlimeKinds.Disease;

			return c;
		}

		/// <summary>
		/// 炎スライム生成
		/// </summary>
		/// <param name="nLvl"></param>
		/// <returns></returns>
		public static CharStatusSlime CreateFlamingSlime(int nLvl)
		{
			CharStatusSlime c = CreateSlime(nLvl);

			WeaponParamSpecialized w = (WeaponParamSpecialized)c.WeaponParamMain;
			// Replaces any annex list with a new one holding only Flaming; unlike the other
			// variants, no hit callback is set.
			w.AnnexList = new List<WeaponParameter.WeaponAnnexTypes>(1);
			w.AnnexList.Add(WeaponParameter.WeaponAnnexTypes.Flaming);

			c.slime_kind = SlimeKinds.Flaming;

			// The last argument scales with level here (nLvl*2, e.g. 10 at level 5) instead of the
			// fixed 5 or 10 that the poison and disease creators pass.
			c.SetupEnemyParam(25, nLvl, 0, nLvl*2);
			return c;
		}

		/// <summary>
		/// 状態変化攻撃スライム生成
		/// </summary>
		/// <param name="nLvl"></param>
		/// <returns></returns>
		public static CharStatusSlime CreateConditionAttackSlime(int nLvl)
		{
			CharStatusSlime c = CreateSlime(nLvl);

			WeaponParamSpecialized w = (WeaponParamSpecialized)c.WeaponParamMain;
			// A hit rolls from a level-dependent set of conditions (HitCondition), and a block
			// rolls a fixed three-way choice (BlockCondition).
			w.HittedFunk = c.HitCondition;

			w.BlockedFunk = c.BlockCondition;

			c.SetupEnemyParam(30, nLvl, 0, nLvl*2);

			c.slime_kind = SlimeKinds.ConditionAttack;

			return c;
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 最大ヒットポイント
		/// </summary>
		public override int MaxHitPoint
		{
			get
			{
				// Vitality and BaseParam are not used here: e.g. CharLevel 3 gives 20+30=50.
				return 20 + this.CharLevel * 10;
			}
		}
		#endregion

		#region メソッド

		/// <summary>
		/// 各状態変化の設定
		/// </summary>
		public override void SetupCondition()
		{
			// Replaces the whole condition table with a fresh one, dropping any conditions set
			// earlier.
			this.CharCondition = new CharConditions();
			this.CharCondition.Create();
		}

		/// <summary>
		/// 状態変化用有効無効設定
		/// </summary>
		public override void UpdateConditionAvailable()
		{
			// 状態異常はすべて無効
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Disease).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Fear).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Sleep).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Tiredness).IsAvailable = false;
			// Only these six kinds are switched off; Freezing, Stone and the rest keep the
			// availability that CharConditions.Create gave them.
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Undead).IsAvailable = false;

		}

		/// <summary>
		/// 防御した時に回復するヒットポイント
		/// </summary>
		/// <param name="is_defence"></param>
		/// <returns></returns>
		public override int GetDefenseRecover(bool is_defence, RpgLogger log = null)
		{
			// is_defence and log are not read: the heal is always Vitality + 100, e.g. 215 for
			// Vitality 115.
			int nCure = Vitality + 100;

			return nCure;
		}

		/// <summary>
		/// ダメージ軽減
		/// </summary>
		/// <param name="is_defense"></param>
		/// <returns></returns>
		public override int GetDamageReduction(bool is_defense, RpgLogger log = null)
		{
			// 凍状態
			if (ConditionParamFreezing.IsFreezing(this))
			{
				// A frozen slime loses its whole damage reduction.
				return 0;
			}

			// Otherwise the reduction equals CharLevel, e.g. 3 at level 3.
			return this.CharLevel;
		}

		/// <summary>
		/// 物理ダメージを受ける
		/// </summary>
		/// <param name="dmg">受けるダメージ</param>
		/// <param name="is_magic">魔法ダメージか</param>
		/// <param name="is_enable_dr">ダメージ軽減有効か</param>
		/// <param name="is_defense">防御状態</param>
		/// <param name="is_crit">必殺か</param>
		/// <param name="log"></param>
		public override bool PhysicalDamage(int dmg, bool is_magic, bool is_enable_dr, bool is_defense, bool is_crit, RpgLogger log = null)
		{
			// ダメージを受けない
			if (this.IsConditionDead)
			{
				// A dead slime takes nothing and returns false, the same result as being killed by
				// this hit.
				if (log != null)
				{
					if (this.CharCondition.IsUndead)
					{
						log.AddLine(this.CharName + "は破壊されている");
					}
					else
					{
						log.AddLine(this.CharName + "は死んでいる");
					}
				}
				return false;
			}

			// Awaken runs before any damage is applied, even when the hit ends up doing nothing.
			Awaken();

			// ダメージ軽減
			if (is_enable_dr)
			{
				int dr;

				dr = GetDamageReduction(is_defense, log);

				if (log != null)
				{
					log.AddDetails("(ダメージ = " + dmg.ToString() + ")");
					log.AddLineDetails("(ダメージ軽減 = " + dr.ToString() + ")");
				}

				// Reduction is subtracted before halving; the result may go negative, which the
				// check below treats as no damage.
				dmg -= dr;
			}

			// スライムは物理ダメージは受けにくい
			dmg /= 2;

			// Halving truncates toward zero: dmg 12 with reduction 3 gives 9/2 = 4, and any value
			// from -1 to 1 becomes 0, so a hit of 1 after reduction does nothing. is_magic and
			// is_crit are not read.
			if (dmg <= 0)
			{
				if (log != null)
				{
					log.AddLine(this.CharName + "はダメージを受けなかった");
				}
				// A harmless hit still counts as survived.
				return true;
			}

			if (log != null)
			{
				log.AddLine(this.CharName + "は" + dmg.ToString() + "のダメージ");
			}

			HitPoint -= dmg;

			// 死んだ
			if (HitPoint <= 0)
			{
				// HP is clamped at 0 before SetConditionDead, so it never stays negative.
				HitPoint = 0;

				// 条件死亡
				SetConditionDead();
				if (log != null)
				{
					if (this.CharCondition.IsUndead)
					{
						log.AddLine(this.CharName + "は破壊された");
					}
					else
					{
						log.AddLine(this.CharName + "は死んだ");
					}
				}
				// False signals that the slime died from this hit.
				return false;

			}

			return true;

		}

		/// <summary>
		/// 物理（魔法系と弓系を除いた）致命攻撃判定
		/// </summary>
		/// <param name="cp">致命判定値 (0～)</param>
		/// <param name="rnd">"</param>
		/// <param name="log">"</param>
		/// <returns>対象の物理防御の有無</returns>
		public override bool JudgeCritical(int cp, Random rnd, RpgLogger log = null)
		{
			// 凍状態
			if (ConditionParamFreezing.IsFreezing(this))
			{
				// Frozen and stoned slimes get a true result straight away; otherwise the base
				// class decides.
				return true;
			}
			// 石状態
			if (ConditionParamStone.GetCondition(this).IsEnableCondition)
			{
				return true;
			}

			return base.JudgeCritical(cp, rnd, log);
		}

		/// <summary>
		/// クリティカルが発動しない
		/// </summary>
		/// <returns></returns>
		public override bool IsCriticalImmunity()
		{
			// 凍状態は攻撃できる
			if (ConditionParamFreezing.IsFreezing(this))
			{
				return false;
			}

			// 石状態は攻撃できる
			if (ConditionParamStone.GetCondition(this).IsEnableCondition)
			{
				return false;
			}

			// Every slime that is neither frozen nor stoned is immune to criticals, which pairs
			// with the JudgeCritical override above.
			return true;

		}

		/// <summary>
		/// 炎ダメージ
		/// </summary>
		/// <param name="dmg">受けるダメージ</param>
		/// <param name="log"></param>
		/// <returns>生存している</returns>
		public override bool FireDamage(int dmg, RpgLogger log = null)
		{
			// Flaming slimes take no fire damage; they return false only if already dead, in
			// keeping with the result meaning "alive".
			if (this.slime_kind == SlimeKinds.Flaming)
			{
				if (this.IsConditionDead)
				{
					return false;
				}
				if (log != null)
				{
					log.AddLine(this.CharName + "は炎ダメージを受けなかった");
				}
				return true;
			}
			return base.FireDamage(dmg, log);
		}

		/// <summary>
		/// 炎耐久値
		/// </summary>
		/// <param name="log"></param>
		/// <returns></returns>
		public override int GetFireResist(RpgLogger log = null)
		{
			// The same rule holds for every kind, including Flaming: e.g. CharLevel 4 gives 40.
			int resist = this.CharLevel * 10;

			return resist;
		}


		/// <summary>
		/// 冷気ダメージ
		/// </summary>
		/// <param name="dmg">受けるダメージ</param>
		/// <param name="log"></param>
		/// <returns>生存している</returns>
		public override bool ColdDamage(int dmg, RpgLogger log = null)
		{
			if (this.slime_kind == SlimeKinds.Flaming)
			{
				if (this.IsConditionDead)
				{
					return false;
				}
				if (log != null)
				{
					log.AddLine(this.CharName + "は冷気ダメージを受けなかった");
				}
				return true;
			}

			// Non-flaming slimes take cold damage through the base class first; freezing is tried
			// only if they survive.
			bool is_continue = base.ColdDamage(dmg, log);

			// 生存していないと凍らない
			if (!is_continue)
			{
				return false;
			}

			// 凍らせる(ダメージがHPの1/10以上にならないとだめ)
			int over_dmg = this.HitPoint / 10;

			int freezing_dmg;

			// 凍る値=ダメージ-過少ダメージ値
			freezing_dmg = dmg - over_dmg;
			// The threshold uses HitPoint after the damage: with 40 HP left and dmg 7, over_dmg is
			// 4 and freezing_dmg is 3, so SetCondition gets 3+3 = 6; a dmg of 4 or less would not
			// freeze.
			if (freezing_dmg > 0)
			{
				//凍状態付加
				ConditionParamFreezing c = (ConditionParamFreezing)this.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Freezing);
				c.FreezeLvl = ConditionParamFreezing.FreezingLevels.Freezing;
				c.SetCondition(this, freezing_dmg + 3, null, null);
				if (log != null)
				{
					log.AddLine(this.CharName + "は凍りついた");
				}
			}

			// A survivor returns true whether or not it froze.
			return true;
		}

		/// <summary>
		/// 発見能力
		/// </summary>
		/// <returns></returns>
		public override int GetSense()
		{
			// Sense grows by 10 per level from 50, e.g. 80 at level 3; hide for non-flaming kinds
			// follows the same slope from 20.
			return CharLevel * 10 + 50;
		}

        /// <summary>
        /// 隠匿能力
        /// </summary>
        /// <returns></returns>
        public override int GetHide()
		{
			// 炎は見つけやすい
			if (this.slime_kind == SlimeKinds.Flaming)
			{
				// Flaming slimes have a fixed hide of 10 regardless of level.
				return 10;
			}

			return CharLevel * 10 + 20;
		}

		/// <summary>
		/// 報酬アイテム
		/// </summary>
		/// <param name="rnd"></param>
		/// <returns></returns>
		public override ItemParameter GetRewardItem(Random rnd)
		{
			switch (slime_kind)
			{
				case SlimeKinds.Poison:
				case SlimeKinds.Disease:
					// Poison and Disease share one drop; Flaming and ConditionAttack pass
					// CharLevel/2, e.g. 2 at level 5.
					return PotionParameter.CreateRemovePotion(rnd);
				case SlimeKinds.Flaming:
					return PotionParameter.CreateResistPotion(rnd, CharLevel / 2);
				case SlimeKinds.ConditionAttack:
					return PotionParameter.CreateEnhancePotion(rnd, CharLevel / 2);

				default:
					// Normal, and any kind not listed, drops a jewel priced 50 + 0..99 +
					// CharLevel, e.g. 54 to 153 at level 4.
					int nPrice = 50 + rnd.Next(100) + CharLevel;
					return new JewelryParameter(nPrice);
			}
		}

		/// <summary>
		/// 毒攻撃
		/// </summary>
		/// <param name="cs_atk"></param>
		/// <param name="cs_def"></param>
		/// <param name="is_critical"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		public void HitPoison(CharStatus cs_atk, CharStatus cs_def, bool is_critical, System.Random rnd, RpgLogger log)
		{
			// Difficulty is 20 per level of this slime, e.g. 60 at level 3; the log lines appear
			// only when SetPoison reports success.
			int diff = this.CharLevel * 20;

			if (ConditionParamPoison.SetPoison(cs_def, diff))
			{
				if (log != null)
				{
					log.AddLine(cs_def.CharName + "は毒を受けた");
					log.AddLineDetails("(毒難易度 = " + diff.ToString() + ")");
				}
			}
		}

		/// <summary>
		/// 病気攻撃
		/// </summary>
		/// <param name="cs_atk"></param>
		/// <param name="cs_def"></param>
		/// <param name="is_critical"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		public void HitDisease(CharStatus cs_atk, CharStatus cs_def, bool is_critical, System.Random rnd, RpgLogger log)
		{
			// Uses the same difficulty rule as HitPoison: 20 per level of this slime.
			int diff = this.CharLevel * 20;

			if (ConditionParamDisease.SetDisease(cs_def, diff))
			{
				if (log != null)
				{
					log.AddLine(cs_def.CharName + "は病気になった");
					log.AddLineDetails("(病気難易度 = " + diff.ToString() + ")");
				}
			}
		}

		/// <summary>
		/// 病気攻撃（防御側
		/// </summary>
		/// <param name="cs_atk"></param>
		/// <param name="cs_def"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		public void BlockDisease(CharStatus cs_atk, CharStatus cs_def, System.Random rnd, RpgLogger log)
		{
			// Blocking applies disease exactly as a hit would; is_critical is passed as false, but
			// HitDisease does not read it.
			HitDisease(cs_atk, cs_def, false, rnd, log);
		}

		/// <summary>
		/// 状態変化攻撃
		/// </summary>
		/// <param name="cs_atk"></param>
		/// <param name="cs_def"></param>
		/// <param name="is_critical"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		public void HitCondition(CharStatus cs_atk, CharStatus cs_def, bool is_critical, System.Random rnd, RpgLogger log)
		{
			// less = CharLevel/2 bounds the roll, so higher levels unlock more conditions: case k
			// is reachable only when CharLevel >= 2k+2. At CharLevel 0 or 1, less is 0 and
			// Random.Next(0) returns 0, so only fear is possible. CharLevel 6 gives fear, poison
			// or disease, and stone (the default case) first appears at CharLevel 16.
			int less = this.CharLevel / 2;
			int diff;
			switch (rnd.Next(less))
			{
				case 0:
					diff = this.CharLevel;

					// Fear receives CharLevel and ten times that as its two values.
					if (ConditionParamFear.SetFear(cs_def, diff, diff * 10))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は恐怖した");
						}
					}

					break;
				case 1:
					// Poison here has a random difficulty from 0 to CharLevel*10-1, unlike the
					// fixed CharLevel*20 used by HitPoison.
					diff = rnd.Next(this.CharLevel * 10);

					if (ConditionParamPoison.SetPoison(cs_def, diff))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は毒を受けた");
						}
					}

					break;

				case 2:
					diff = rnd.Next(this.CharLevel * 10);

					if (ConditionParamDisease.SetDisease(cs_def, diff))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は病気になった");
						}
					}
					break;

				case 3:
					diff = this.CharLevel;

					if (ConditionParamTiredness.SetTiredness(cs_def, diff))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は疲労した");
						}
					}
					break;

				case 4:
					// Curse takes no difficulty value.
					if (ConditionParamCurse.SetCurse(cs_def))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は呪いにかかった");
						}
					}

					break;

				case 5:
					diff = this.CharLevel * 2;

					// Sleep also receives rnd for its own roll.
					if (ConditionParamSleep.SetSleep(cs_def, diff, rnd))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は眠った");
						}
					}

					break;

				case 6:
					diff = rnd.Next(this.CharLevel * 10);

					if (ConditionParamParalysis.SetParalysis(cs_def, diff))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は麻痺した");
						}
					}

					break;

				default:
					diff = rnd.Next(this.CharLevel * 10);
					if (ConditionParamStone.SetStone(cs_def, diff))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は石になった");
						}
					}

                    break;
			}
		}

		/// <summary>
		/// 状態変化防御側防御
		/// </summary>
		/// <param name="cs_atk"></param>
		/// <param name="cs_def"></param>
		/// <param name="rnd"></param>
		/// <param name="log"></param>
		public void BlockCondition(CharStatus cs_atk, CharStatus cs_def, System.Random rnd, RpgLogger log)
		{
			int diff;
			// There are three equal outcomes: fear, nothing (case 1) or disease, so a block has a
			// one-in-three chance of no effect.
			switch (rnd.Next(3))
			{
				case 0:
					diff = this.CharLevel;
					if (ConditionParamFear.SetFear(cs_def, diff, diff * 10))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は恐怖した");
						}
					}

					break;
				case 1:
					break;
				case 2:
					diff = rnd.Next(this.CharLevel * 10);
					if (ConditionParamDisease.SetDisease(cs_def, diff))
					{
						if (log != null)
						{
							log.AddLine(cs_def.CharName + "は病気になった");
						}
					}
					break;
			}
		}
		#endregion
	}
}
