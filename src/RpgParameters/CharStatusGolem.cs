/*
 * Builds golem monsters of three kinds, clay, stone and iron, and defines how they take damage,
 * drop loot and choose targets. CreateGolem takes base stats from CreateBpGolem, learns claw and
 * damage skills by level, and gives a natural claw weapon whose numbers depend on the kind, with a
 * hit handler only for stone. The overrides make the golem unaffected by the listed conditions and
 * by non-critical physical, fire, cold and energy effects. Loot is freshly generated rather than
 * taken from carried equipment, and the iron kind prefers enemies whose stone condition is active.
 */
using System;

namespace RpgParameters
{
	/// <summary>
	/// ゴーレムのキャラクターステータスクラス
	/// </summary>
	public class CharStatusGolem : CharStatusMonster
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CharStatusGolem()
		{
		}

		/// <summary>
		/// ゴーレムの種類
		/// </summary>
		public enum GolemKinds
		{
			/// <summary>粘土</summary>
			Clay,
			/// <summary>岩</summary>
			Stone,
			/// <summary>金属</summary>
			Iron,
		}
		/// <summary>ステータス作成に使うゴーレムの種類</summary>
		protected GolemKinds golem_kind;

		/// <summary>
		/// ゴーレムリビング作成
		/// </summary>
		/// <param name="gk">ゴーレムの種類</param>
		public static BaseParameter CreateBpGolem(int lvl, GolemKinds gk)
		{
			BaseParameter bp = new BaseParameter();

			bp.Race = BaseParameter.Races.Golem;
			// Strength and vitality scale with level; at level 5 strength is 90 and vitality 85.
			bp.Strength = 80 + lvl * 2;
			// Stone gains 2 dexterity and iron 2 agility per level, while clay, the default
			// branch, gains 1 of each; at level 5 agility/dexterity are 20/30, 30/20 and 25/25.
			switch (gk)
			{
				case GolemKinds.Stone:
					bp.Agility = 20;
					bp.Dexterity = 20 + lvl * 2;
					break;
				case GolemKinds.Iron:
					bp.Agility = 20 + lvl * 2;
					bp.Dexterity = 20;
					break;
				default:
					bp.Agility = 20 + lvl;
					bp.Dexterity = 20 + lvl;
					break;
			}
			bp.Vitality = 80 + lvl;
			bp.Intelligence = 20;
			bp.Spiritual = 20;
			bp.Charisma = 20;
			bp.Luck = 30;

			return bp;
		}

		/// <summary>
		/// ゴーレムリビング作成
		/// </summary>
		/// <param name="gk">ゴーレムの種類</param>
		public static CharStatus CreateGolem(int lvl, GolemKinds gk)
		{
			CharStatusGolem cs = new CharStatusGolem();

			BaseParameter bp = CreateBpGolem(lvl, gk);

			// Kept on the instance because Tactics reads it later to choose targets.
			cs.golem_kind = gk;

			cs.SetupCondition();
			cs.SetupAction();
			cs.SetupEnemyParam(70, lvl, 0, 20 + lvl);

			cs.Skills.Create();
			cs.CurrentClass = Classes.Unknown;
			cs.UnknownLevel = 1;
			cs.BaseParam = bp;
			cs.SkillInitialSet();
			// Claw is the only weapon skill set before SkillLevelUp.
			cs.Skills.SetSkill(SkillParameter.SkillKinds.WpClaw, cs);
			cs.SkillLevelUp(lvl);

			// 技修得(ファイター技能修得パターンに入力すること)
			for (int i = 2; i <= lvl; ++i)
			{
				// Each even level from 2 adds a claw level; odd levels from 3 add claw for stone,
				// RS_Damage for iron and nothing for clay, so at level 5 stone gets four claw
				// steps, iron two claw and two RS_Damage, and clay two claw.
				if (i % 2 == 0)
				{
					cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpClaw, cs);
				}
				else
				{
					switch (gk)
					{
						case GolemKinds.Stone: cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpClaw, cs); break;
						case GolemKinds.Iron: cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RS_Damage, cs); break;
					}
				}
			}
			// 所持アイテム
			WeaponParamSpecialized wp = new WeaponParamSpecialized();
			// A natural weapon; unlike the kobold, nothing is put into BaggageItems.
			wp.ItemName = "素手";
			wp.WeaponKind = WeaponParameter.WeaponKinds.Claw;
			switch (gk)
			{
				case GolemKinds.Stone:
					wp.AttackHit = 40;
					wp.MinDamage = 2;
					wp.MaxDamage = 8;
					wp.CriticalProbability = 5;
					wp.CriticalRate = 2;
					// Only the stone kind gets a hit handler, bound to this golem so HitStone uses
					// its level.
					wp.HittedFunk = cs.HitStone;
					break;
				case GolemKinds.Iron:
					wp.AttackHit = 20;
					wp.MinDamage = 10;
					wp.MaxDamage = 20;
					wp.CriticalProbability = 10;
					wp.CriticalRate = 4;
					break;
				default:
					wp.AttackHit = 20;
					wp.MinDamage = 2;
					wp.MaxDamage = 8;
					wp.CriticalProbability = 5;
					wp.CriticalRate = 2;
					break;
			}
			wp.WeightRank = 1;
			// The golem wears no armor and no shield.
			ArmorParameter armor = null;
			ShieldParameter shield = null;
			cs.WeaponParamMain = wp;
			cs.ArmorParame = armor;
			cs.ShieldParam = shield;

			// Runs once the status and equipment are assembled, just before Recovery.
			cs.UpdateConditionAvailable();
			cs.Recovery();

			return cs;
		}

		/// <summary>
		/// 使用出来る状態異常の有効可無の更新
		/// </summary>
		public override void UpdateConditionAvailable()
		{
			// Marks fourteen listed conditions unavailable; this override does not call the base
			// version.
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Disease).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Fear).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Sleep).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Tiredness).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Undead).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Paralysis).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Stone).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Flaming).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Freezing).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.LowVisibility).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Blindness).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Charm).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Dominated).IsAvailable = false;
		}

		/// <summary>
		/// 防御ボーナスを含む回復値を取得(死亡状態も含む)
		/// </summary>
		/// <param name="is_defence">防御状態が含まれているか</param>
		/// <param name="log">回復量の計算ログ</param>
		/// <returns>回復量</returns>
		public override int GetDefenseRecover(bool is_defence, RpgLogger log = null)
		{
			// is_defence and log play no part: recovery is vitality plus 20 per level, e.g. 85 + 5
			// × 20 = 185 for vitality 85 at level 5.
			int r = Vitality + CharLevel * 20;

			return r;
		}

		/// <summary>
		/// 物理ダメージ判定
		/// </summary>
		/// <param name="dmg">ダメージ量</param>
		/// <param name="is_magic">魔力の影響があるか</param>
		/// <param name="is_enable_dr">DR有効無効</param>
		/// <param name="is_defense">防御による減算を反映するか</param>
		/// <param name="is_crit">クリティカルダメージか</param>
		/// <param name="log">判定ログ</param>
		/// <returns>結果生存 true : 戦闘可能 / false : 行動不能</returns>
		public override bool PhysicalDamage(int dmg, bool is_magic, bool is_enable_dr, bool is_defense, bool is_crit, RpgLogger log = null)
		{
			// Only critical hits reach the base damage code; any other physical hit leaves the
			// golem unharmed.
			if (is_crit)
				return base.PhysicalDamage(dmg, is_magic, is_enable_dr, is_defense, is_crit, log);

			// A dead golem stays out of action and is logged as destroyed or dead depending on
			// CharCondition.IsUndead.
			if (IsConditionDead)
			{
				if (log != null)
				{
					if (CharCondition.IsUndead)
						log.AddLine(CharName + "は破壊されている");
					else
						log.AddLine(CharName + "は死んでいる");
				}
				return false;
			}
			if (log != null)
				log.AddLine(CharName + "はダメージを受けなかった");

			return true;
		}

		/// <summary>
		/// 炎によるダメージ判定
		/// </summary>
		/// <param name="dmg">炎ダメージ値</param>
		/// <param name="log">判定ログ</param>
		/// <returns>結果生存 true : 戦闘可能 / false : 行動不能</returns>
		public override bool FireDamage(int dmg, RpgLogger log = null)
		{
			// Fire never hurts; the result only reports whether the golem was already dead.
			if (IsConditionDead)
				return false;

			if (log != null)
				log.AddLine(CharName + "は炎ダメージを受けなかった");

			return true;
		}

		/// <summary>
		/// 冷気によるダメージ判定
		/// </summary>
		/// <param name="dmg">冷気のダメージ値</param>
		/// <param name="log">判定ログ</param>
		/// <returns>結果生存 true : 戦闘可能 / false : 行動不能</returns>
		public override bool ColdDamage(int dmg, RpgLogger log = null)
		{
			if (IsConditionDead)
				return false;

			if (log != null)
				log.AddLine(CharName + "は冷気ダメージを受けなかった");

			return true;
		}

		/// <summary>
		/// 正エナジーの影響判定
		/// </summary>
		/// <param name="en">エナジー値 プラスで正エナジーの影響 / マイナスで負エナジーの影響</param>
		/// <param name="log">判定ログ</param>
		/// <returns>結果生存 true : 戦闘可能 / false : 行動不能</returns>
		public override bool AffectPositiveEnergy(int en, RpgLogger log = null)
		{
			// Energy of either sign has no effect; only an existing death gives false.
			return !IsConditionDead;
		}

		/// <summary>
		/// 負エナジーの影響判定
		/// </summary>
		/// <param name="en">エナジー値 プラスで負エナジーの影響 / マイナスで正エナジーの影響</param>
		/// <param name="log">判定ログ</param>
		/// <returns>結果生存 true : 戦闘可能 / false : 行動不能</returns>
		public override bool AffectNegativeEnergy(int en, RpgLogger log = null)
		{
			return !IsConditionDead;
		}

		/// <summary>
		/// 打倒した敵が持つアイテムの取得 / 所有アイテムからランダムに取得する
		/// </summary>
		/// <param name="rnd">乱数発生オブジェクト</param>
		/// <returns>取得したアイテム 所有アイテムが無い時はnull</returns>
		public override ItemParameter GetRewardItem(Random rnd)
		{
			// Next(6) gives 0 to 5: values 0 to 4 generate a level-scaled weapon, armor or shield,
			// and 5 gives jewelry.
			int n = rnd.Next(6);
			switch (n)
			{
				case 0: return WeaponParameter.CreateWeapon(WeaponParameter.WeaponTypes.Close, CharLevel, rnd);
				case 1: return WeaponParameter.CreateWeapon(WeaponParameter.WeaponTypes.Bow, CharLevel, rnd);
				case 2: return WeaponParameter.CreateWeapon(WeaponParameter.WeaponTypes.Shoot, CharLevel, rnd);
				case 3: return ArmorParameter.CreateArmor(CharLevel, rnd);
				case 4: return ShieldParameter.CreateShield(CharLevel, rnd);
				default:
					// Gold is 100 plus a factor of 100 to 199 times level; at level 3 with a roll
					// of 50 it is 150 × 3 + 100 = 550.
					int gold = ((rnd.Next(100) + 100) * CharLevel) + 100;
					return new JewelryParameter(gold);
			}
		}

		/// <summary>
		/// 戦術(戦術シーンでコンピュータが呼ぶ) / 前衛列行動時の例
		/// </summary>
		/// <param name="belong_grp">自分が属するグループ</param>
		/// <param name="other_grp">敵が属するグループ</param>
		/// <param name="rnd">乱数発生用オブジェクト</param>
		public override void Tactics(CharGroup belong_grp, CharGroup other_grp, Random rnd)
		{
			// One turn in six the golem moves forward instead of attacking.
			if (rnd.Next(6) == 0)
			{
				FightActions.SetActionMoveForward();
				return;
			}

			CharStatus target = null;

			// Iron golems scan members in order: first an attackable enemy with an active stone
			// condition, then the first attackable one whose IsConditionEnable is true, and only
			// then a random pick.
			if (golem_kind == GolemKinds.Iron)
			{
				foreach (CharStatus cs in other_grp.Members)
				{
					if (!IsAttackable(cs))
						continue;
					if (ConditionParamStone.GetCondition(cs).IsEnableCondition)
					{
						target = cs;
						break;
					}
				}
				if (target == null)
				{
					foreach (CharStatus cs in other_grp.Members)
					{
						if (!IsAttackable(cs))
							continue;
						if (cs.IsConditionEnable)
						{
							target = cs;
							break;
						}
					}
				}
				if (target == null)
					target = TacticsAttackSelectRandom(other_grp, rnd);
			}
			else
				target = TacticsAttackSelectRandom(other_grp, rnd);

			// With no target found the golem defends, which CharActions turns into Nothing when
			// defence is not selectable.
			if (target != null)
				FightActions.SetActionAttack(target);
			else
				FightActions.SetActionDefence();
		}

		/// <summary>
		/// 感知値を取得(不意を付かれた時などにダメージを発生させないか判定する技能用)
		/// </summary>
		/// <returns>感知</returns>
		public override int GetSense()
		{
			// Sense is 20 per level plus 100, e.g. 160 at level 3.
			return (CharLevel * 20) + 100;
		}

		/// <summary>
		/// 石化攻撃のヒット時の処理
		/// </summary>
		/// <param name="cs_atk">攻撃側</param>
		/// <param name="cs_def">防御側</param>
		/// <param name="is_critical">クリティカルかどうか</param>
		/// <param name="rnd">乱数発生用オブジェクト</param>
		/// <param name="log">ログを書いて貰う</param>
		public void HitStone(CharStatus cs_atk, CharStatus cs_def, bool is_critical, Random rnd, RpgLogger log)
		{
			// Difficulty uses this golem's level, not cs_atk's, at 15 per level, giving 45 at
			// level 3; the log is written only when SetStone reports success.
			int stone = CharLevel * 15;
			if (ConditionParamStone.SetStone(cs_def, stone))
			{
				if (log != null)
				{
					log.AddLine(cs_def.CharName + "は石になった");
					log.AddLineDetails("(石難易度 = " + stone.ToString() + ")");
				}
			}
		}
	}
}
