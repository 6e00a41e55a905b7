/*
 * Builds skeleton enemies at a requested level and changes how they take cold damage and what they
 * drop. CreateBpSkeleton turns the level into base stats. Both factories feed those stats into one
 * fixed setup order: conditions and actions, enemy parameters, the skill list, fighter class, base
 * stats, initial skills, level-based skill growth, a level-gated skill ladder, equipment, then
 * availability, recovery, magic setup and full hit points. The fighter and the archer differ only
 * in the weapon skill the ladder raises and in their gear. ColdDamage divides incoming damage by
 * half the character level, with a floor of 1, and GetRewardItem returns the main weapon as the
 * drop.
 */
using System;

namespace RpgParameters
{
    /// <summary>
    /// モンスターのステータスクラス
    /// </summary>
    public class CharStatusSkeleton : CharStatusUndead
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CharStatusSkeleton()
            : base()
        {
            // Runs after the base constructor, so every skeleton starts with AttackParams null
            // whatever the base set.
            this.AttackParams = null;
        }

        /// <summary>
        /// スケルトンの基本パラメータ
        /// </summary>
        public static BaseParameter CreateBpSkeleton(int lvl)
        {
            BaseParameter bp = new BaseParameter();

            bp.Race = BaseParameter.Races.Undead;

             //ベースのパラメータを上げる
            bp.Strength = 40 + lvl;
            // Agility and Dexterity gain two points per level, while Strength gains one; at level
            // 5 that gives Strength 45, Agility 70 and Dexterity 70.
            bp.Agility = 60 + lvl * 2;
            bp.Dexterity = 60 + lvl * 2;
            // Vitality and the remaining stats stay fixed at every level.
            bp.Vitality = 30;
            bp.Intelligence = 20;
            bp.Spiritual = 20;
            bp.Charisma = 20;
            bp.Luck = 50;

            return bp;
        }

        /// <summary>
        /// スケルトンファイターを作成する
        /// </summary>
        public static CharStatus CreateSkeletonFighter(int lvl)
        {
            // Each later step works on ret as the earlier steps left it: Skills.Create runs before
            // any skill is set, and BaseParam is assigned before SkillInitialSet and SkillLevelUp
            // are called.
            CharStatusSkeleton ret = new CharStatusSkeleton();
            BaseParameter bp = CreateBpSkeleton(lvl);

            ret.SetupCondition();
            ret.SetupAction();
            // The arguments are 30, the level, 1 and twice the level, so a level 5 skeleton passes
            // 30, 5, 1 and 10.
            ret.SetupEnemyParam(30, lvl, 1, lvl * 2);
            ret.Skills.Create();

            //クラスの設定
            ret.CurrentClass = CharStatus.Classes.Fighter;
            // FighterLevel stays 1 at any requested level; lvl reaches the skills only through
            // SkillLevelUp and the ladder below.
            ret.FighterLevel = 1;

            //パラメータの設定
            ret.BaseParam = bp;

            //スキルの初期習得確認
            ret.SkillInitialSet();

            //回避はレベル1で習得
            ret.Skills.SetSkill(SkillParameter.SkillKinds.CF_Evasion, ret);

            //レベルに応じた技能値の獲得
            ret.SkillLevelUp(lvl);

            //技能習得
            if (lvl >= 2) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Strength, ret);
            // Each threshold adds or raises one skill, and every step up to lvl runs, so level 9
            // makes eight calls. Parry is raised at 3, 9 and 15, and Evasion at 7, 11 and 17 on
            // top of the level 1 set. LongSword is raised at 8, 10, 12, 14 and 16, AntiImpediment
            // at 5, 13 and 19, and Impediment at 18 and 20. Levels above 20 add nothing more.
            if (lvl >= 3) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
            if (lvl >= 4) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Agility, ret);
            if (lvl >= 5) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
            if (lvl >= 6) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Dexterity, ret);
            if (lvl >= 7) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
            if (lvl >= 8) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpLongSword, ret);
            if (lvl >= 9) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
            if (lvl >= 10) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpLongSword, ret);
            if (lvl >= 11) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
            if (lvl >= 12) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpLongSword, ret);
            if (lvl >= 13) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
            if (lvl >= 14) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpLongSword, ret);
            if (lvl >= 15) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
            if (lvl >= 16) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpLongSword, ret);
            if (lvl >= 17) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
            if (lvl >= 18) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Impediment, ret);
            if (lvl >= 19) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
            if (lvl >= 20) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Impediment, ret);

            //初期装備
            WeaponParameter prm1 = WeaponParameter.CreateWeapon(
                WeaponParameter.WeaponKinds.LongSword, lvl);
            // The fighter wears no body armor; the long sword and the large shield are both made
            // at the skeleton's level.
            ArmorParameter prm2 = null;
            ShieldParameter prm3 = ShieldParameter.CreateShield(
                ShieldParameter.ShieldKinds.Large, lvl);
            ret.WeaponParamMain = prm1;
            ret.ArmorParame = prm2;
            ret.ShieldParam = prm3;

            // These run only after the equipment is assigned, so they see the final gear; hit
            // points are then set to the maximum so the enemy starts unhurt.
            ret.UpdateConditionAvailable();
            ret.Recovery();
            ret.SetupMagics();

            ret.HitPoint = ret.MaxHitPoint;

            return ret;
        }

        /// <summary>
        /// スケルトンアーチャーを作成する
        /// </summary>
        public static CharStatus CreateSkeletonArcher(int lvl)
        {
            // Uses the same construction order as the fighter; only the weapon skill in the ladder
            // and the gear differ.
            CharStatusSkeleton ret = new CharStatusSkeleton();
            BaseParameter bp = CreateBpSkeleton(lvl);

            ret.SetupCondition();
            ret.SetupAction();
            ret.SetupEnemyParam(30, lvl, 1, lvl * 2);
            ret.Skills.Create();

            //クラスの設定
            ret.CurrentClass = CharStatus.Classes.Fighter;
            ret.FighterLevel = 1;

            //パラメータの設定
            ret.BaseParam = bp;

            //スキルの初期習得確認
            ret.SkillInitialSet();

            //回避はレベル1で習得
            ret.Skills.SetSkill(SkillParameter.SkillKinds.CF_Evasion, ret);

            //レベルに応じた技能値の獲得
            ret.SkillLevelUp(lvl);

            //技能習得
            if (lvl >= 2) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Strength, ret);
            if (lvl >= 3) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
            if (lvl >= 4) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Agility, ret);
            if (lvl >= 5) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
            if (lvl >= 6) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.RHum_Dexterity, ret);
            if (lvl >= 7) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
            // WpBow takes the LongSword steps of the fighter ladder, at levels 8, 10, 12, 14 and
            // 16.
            if (lvl >= 8) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpBow, ret);
            if (lvl >= 9) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
            if (lvl >= 10) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpBow, ret);
            if (lvl >= 11) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
            if (lvl >= 12) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpBow, ret);
            if (lvl >= 13) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
            if (lvl >= 14) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpBow, ret);
            if (lvl >= 15) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Parry, ret);
            if (lvl >= 16) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpBow, ret);
            if (lvl >= 17) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CF_Evasion, ret);
            if (lvl >= 18) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Impediment, ret);
            if (lvl >= 19) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_AntiImpediment, ret);
            if (lvl >= 20) ret.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CC_Impediment, ret);

            //初期装備
            WeaponParameter prm1 = WeaponParameter.CreateWeapon(
                WeaponParameter.WeaponKinds.LongBow, lvl);
            ArmorParameter prm2 = null;
            // The archer has neither armor nor shield, only the long bow made at its level.
            ShieldParameter prm3 = null;
            ret.WeaponParamMain = prm1;
            ret.ArmorParame = prm2;
            ret.ShieldParam = prm3;

            ret.UpdateConditionAvailable();
            ret.Recovery();
            ret.SetupMagics();

            // As with the fighter, hit points are set to MaxHitPoint after recovery.
            ret.HitPoint = ret.MaxHitPoint;

            return ret;
        }

        /// <summary>
        /// 冷気ダメージ
        /// </summary>
        public override bool ColdDamage(int dmg, RpgLogger log = null)
        {
            //ダメージをレベルの半分で割る
            return base.ColdDamage(dmg / Math.Max(1, this.CharLevel / 2), log);
        }

        /// <summary>
        /// 倒して付加させる報酬アイテムを取得する
        /// </summary>
        public override ItemParameter GetRewardItem(Random rnd)
        {
            //武器を落とす
            return this.WeaponParamMain;
        }
    }
}
