/*
 * Builds zombie enemies as undead fighters whose strength, dexterity and vitality grow with level.
 * CreateZombie follows the same setup order as the ghost factory, with these differences: it uses
 * a plain WeaponParameter claw with no hit callback, sets the main hand only, raises claw and fang
 * at even levels alone, and passes 3 as the third SetupEnemyParam argument. Hit points come from
 * the MaxHitPoint override.
 */
namespace RpgParameters
{
    /// <summary>
    /// ゾンビ
    /// ：不死生物
    /// 肉弾戦闘と精神攻撃
    /// </summary>
    public class CharStatusZombie : CharStatusUndead
    {
        public CharStatusZombie()
            : base()
        {
            AttackParams = null;
        }

        /// <summary>
        /// At lvl 5 this gives Strength 80, Dexterity 30 and Vitality 65; the other stats stay
        /// fixed.
        /// </summary>
        public static BaseParameter CreateBpZombie(int lvl)
        {
            BaseParameter bp = new BaseParameter();
            bp.Race = BaseParameter.Races.Undead;
            bp.Strength = 70 + lvl * 2;
            bp.Agility = 20;
            bp.Dexterity = 20 + lvl * 2;
            bp.Vitality = 60 + lvl;
            bp.Intelligence = 20;
            bp.Spiritual = 20;
            bp.Charisma = 20;
            bp.Luck = 50;
            return bp;
        }

        public static CharStatus CreateZombie(int lvl)
        {
            CharStatusZombie cs = new CharStatusZombie();
            BaseParameter bp = CreateBpZombie(lvl);
            cs.SetupCondition();
            cs.SetupAction();
            cs.SetupEnemyParam(20, lvl, 3, 0);

            cs.Skills.Create();
            cs.CurrentClass = CharStatus.Classes.Unknown;
            cs.UnknownLevel = 1;
            cs.BaseParam = bp;
            cs.SkillInitialSet();
            cs.Skills.SetSkill(SkillParameter.SkillKinds.WpClaw, cs);
            cs.Skills.SetSkill(SkillParameter.SkillKinds.WpFang, cs);

            cs.SkillLevelUp(lvl);
            // 大雑把にレベルレベルだけ追加
            for (int i = 2; i <= lvl; ++i)
            {
                // Only even steps do anything, so lvl 6 raises claw and fang at steps 2, 4 and 6;
                // there is no odd-level feat branch.
                if ((i % 2) == 0)
                {
                    cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpClaw, cs);
                    cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpFang, cs);
                }
            }

            // 武器防具を付ける
            WeaponParameter wp = new WeaponParameter();
            wp.ItemName = "爪";
            wp.WeaponKind = WeaponParameter.WeaponKinds.Claw;
            wp.AttackHit = 10;
            wp.MinDamage = 2;
            wp.MaxDamage = 12;
            wp.CriticalProbability = 5;
            wp.CriticalRate = 2;
            wp.WeightRank = 1;
            ArmorParameter ap = null;
            ShieldParameter shp = null;

            // Only the main hand is set, and the claw is a plain WeaponParameter, so no hit
            // callback is attached here.
            cs.WeaponParamMain = wp;
            cs.ArmorParame = ap;
            cs.ShieldParam = shp;
            cs.UpdateConditionAvailable();
            cs.Recovery();

            cs.SetupMagics();
            cs.HitPoint = cs.MaxHitPoint;
            return cs;
        }

        /// <summary>
        /// 最大ヒットポイント
        /// </summary>
        public override int MaxHitPoint
        {
            get
            {
                // A level 3 zombie gets 20 + 90 = 110 hit points.
                return 20 + CharLevel * 30;
            }
        }
    }
}
