/*
 * Builds a level-scaled kobold fighter and chooses its loot. CreateKoboldFighter combines
 * CreateBpKoboldFighter's stats with short sword and crossbow skills, extra skills on odd levels,
 * and equipment that is both worn and stored in BaggageItems. GetRewardItem then returns one of
 * the worn pieces.
 */
using System;

namespace RpgParameters
{
	/// <summary>
	/// コボルドのキャラクターステータスクラス
	/// </summary>
	public class CharStatusKobold : CharStatusHumanoid
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CharStatusKobold()
		{
		}

		/// <summary>
		/// ファイターコボルド作成
		/// </summary>
		public static BaseParameter CreateBpKoboldFighter(int lvl)
		{
			BaseParameter bp = new BaseParameter();

			bp.Race = BaseParameter.Races.Humanoid;
			bp.Strength = 40 + lvl * 2;
			bp.Agility = 40;
			bp.Dexterity = 50 + lvl * 2;
			bp.Vitality = 30 + lvl;
			bp.Intelligence = 30;
			bp.Spiritual = 30;
			bp.Charisma = 20;
			bp.Luck = 50;

			return bp;
		}

		/// <summary>
		/// ファイターコボルド作成
		/// </summary>
		public static CharStatus CreateKoboldFighter(int lvl)
		{
			CharStatusKobold cs = new CharStatusKobold();

			BaseParameter bp = CreateBpKoboldFighter(lvl);

			cs.SetupCondition();
			cs.SetupAction();
			cs.SetupEnemyParam(30, lvl, 5, 10);

			cs.Skills.Create();
			cs.CurrentClass = Classes.Fighter;
			cs.FighterLevel = 1;
			cs.BaseParam = bp;
			cs.SkillInitialSet();
			cs.Skills.SetSkill(SkillParameter.SkillKinds.WpShortSword, cs);
			cs.Skills.SetSkill(SkillParameter.SkillKinds.WpCrossBow, cs);
			cs.SkillLevelUp(lvl);

			// 技修得(ファイター技能修得パターンに入力すること)
			int n = 0;
			for (int i = 2; i <= lvl; ++i)
			{
				// Odd levels from 3 cycle evasion, parry and short sword through n: at level 7 the
				// kobold gains one of each, and level 9 starts again with evasion.
				if (i % 2 == 1)
				{
					switch (n)
					{
						case 0: cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, cs); break;
						case 1: cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, cs); break;
						case 2: cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpShortSword, cs); break;
					}
					++n;
					if (n > 2)
						n = 0;
				}
			}
			// 所持アイテム
			WeaponParameter main_wp = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.ShortSword, lvl, null);
			ArmorParameter armor = ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.LeatherArmor, lvl, null);
			ShieldParameter shield = ShieldParameter.CreateShield(ShieldParameter.ShieldKinds.Small, lvl, null);
			cs.WeaponParamMain = main_wp;
			cs.ArmorParame = armor;
			cs.ShieldParam = shield;
			cs.BaggageItems.Add(main_wp);
			cs.BaggageItems.Add(armor);
			cs.BaggageItems.Add(shield);
			// 武器の種類
			WeaponParameter wp = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.LightCrossBow, lvl, null);
			cs.BaggageItems.Add(wp);

			cs.UpdateConditionAvailable();
			cs.Recovery();
			cs.SetupMagics();
			return cs;
		}

		/// <summary>
		/// 打倒した敵が持つアイテムの取得 / 所有アイテムからランダムに取得する
		/// </summary>
		/// <param name="rnd">乱数発生オブジェクト</param>
		/// <returns>取得したアイテム 所有アイテムが無い時はnull</returns>
		public override ItemParameter GetRewardItem(Random rnd)
		{
			// Next(3) gives 0 to 2, each picking one worn piece with equal chance; the crossbow in
			// BaggageItems is not among them.
			int n = rnd.Next(3);
			switch (n)
			{
				case 0: return WeaponParamMain;
				case 1: return ArmorParame;
				case 2: return ShieldParam;
				default: return null;
			}
		}
	}
}
