/*
 * Builds a level-scaled insect monster. CreateInsect takes stats from CreateBpInsect, runs the
 * inherited setup steps, and gives the insect the self-dash skill and a fixed body-slam weapon,
 * then sets its hit points. The overrides make the insect immune to six conditions, base its
 * escape value on level plus agility, and derive its single attack from Strength, CharLevel and
 * Luck.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace RpgParameters
{
	/*
	 * 昆虫型モンスター
	 */

	public class CharStatusInsect:CharStatusMonster
	{
		public CharStatusInsect(){}

		/// <summary>
		/// Only Strength and Vitality grow with level, so lvl 5 gives Strength 60 and Vitality 75,
		/// while the other six stats stay fixed.
		/// </summary>
		public static BaseParameter CreateBpInsect(int lvl)
		{
			BaseParameter bp = new BaseParameter();
			bp.Race = BaseParameter.Races.Insect;
			bp.Strength = 50 + lvl * 2;
			bp.Agility = 30;
			bp.Dexterity = 20;
			bp.Vitality = 60 + lvl * 3;
			bp.Intelligence = 10;
			bp.Spiritual = 20;
			bp.Charisma = 20;
			bp.Luck = 30;
			return bp;
		}
		/*
		 * 虫の作成
		 */
		public static CharStatus CreateInsect(int lvl)
		{
			CharStatusInsect chr = new CharStatusInsect();
			BaseParameter bp = CreateBpInsect(lvl);
			//
			//	状態異常セット
			//
			chr.SetupCondition();
			//
			//	行動特性はドロップアウト
			//
			chr.SetupAction();
			//
			//	敵の特性をセット
			//
			chr.SetupEnemyParam(10,lvl,0,0);
			//
			//	スキルはドロップアウト
			//
			chr.Skills.Create();
			//
			//	クラスはUnknown
			//
			chr.CurrentClass = CharStatus.Classes.Unknown;
			chr.UnknownLevel = 1;
			chr.BaseParam = bp;
			chr.SkillInitialSet();
			//
			//	昆虫は体当たり自爆
			//
			chr.Skills.SetSkill(SkillParameter.SkillKinds.WpDashOneself,chr);
			//
			//	スキルレベルアップ
			//
			chr.SkillLevelUp(lvl);
			// AddOrLevelupSkill runs once for each even level from 2 up to lvl, which is lvl/2
			// times: lvl 5 runs it at 2 and 4, and lvl 1 skips the loop.
			for(int cnt=2;cnt<=lvl;cnt++){
				if((cnt % 2) == 0){
					chr.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpDashOneself,chr);
				}
			}
			//
			//	メイン武装
			//
			WeaponParameter weapon = new WeaponParameter();
			weapon.ItemName = "体当たり";
			weapon.WeaponKind = WeaponParameter.WeaponKinds.DashOneself;
			weapon.AttackHit = 10;
			weapon.MinDamage = 2;
			weapon.MaxDamage = 8;
			weapon.CriticalProbability = 5;
			weapon.CriticalRate = 2;
			weapon.WeightRank = 30;
			//
			//	防具
			//
			ArmorParameter	armor = null;
			ShieldParameter	shield = null;
			chr.WeaponParamMain = weapon;
			chr.ArmorParame = armor;
			chr.ShieldParam = shield;
			// UpdateConditionAvailable reads CharCondition, so it has to come after
			// SetupCondition.
			chr.UpdateConditionAvailable();
			chr.Recovery();
			chr.SetupMagics();
			// HitPoint is assigned after Recovery, so this formula gives the starting value: lvl 5
			// gives 40 + 60 = 100.
			chr.HitPoint = 40 + lvl * 12;
			return chr;
		}
		/*
		 * 状態異常のセット
		 */
		public override void SetupCondition()
		{
			CharCondition = new CharConditions();
			CharCondition.Create();
		}
		/*
		 * 状態異常の使用可能設定
		 */
		public override void UpdateConditionAvailable()
		{
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Disease).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Fear).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Sleep).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Tiredness).IsAvailable = false;
			CharCondition.GetCondition(ConditionParameter.ConditionKinds.Undead).IsAvailable = false;
		}
		/*
		 * 逃走度を取得
		 */
		public override int GetEscape()
		{
			// Returns 0 unless IsConditionEnable is true; otherwise CharLevel 3 with Agility 30
			// gives 60.
			if(IsConditionEnable == true){
				return CharLevel * 10 + Agility;
			}
			else{
				return 0;
			}
		}
		/*
		 * 攻撃手段を取得
		 */
		public override List<AttackParameter> GetAttack(RpgLogger log=null)
		{
			List<AttackParameter> atklist = new List<AttackParameter>(1);
			// Uses integer division: Strength 60 at CharLevel 5 gives Attack 85 and damage 6 to
			// 11, and Luck 30 gives a critical chance of 8. The inherited atk_param object is
			// filled in and put in the list; no new object is made.
			atk_param.Attack = Strength + CharLevel * 5;
			atk_param.DamageMin = Strength / 10;
			atk_param.DamageMax = Strength / 10 + 5;
			atk_param.CriticalProbability = 5 + Luck / 10;
			atk_param.CriticalRate = 2;
			atklist.Add(atk_param);
			return atklist;
		}
	}
}
