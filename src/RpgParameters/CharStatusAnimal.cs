/*
 * Builds dog-type animal monsters. CreateBpDog fills the level-scaled base parameters, and
 * CreateHoundDog puts them into a CharStatusAnimal along with fang and sense skills and a fang
 * weapon. GetEscape overrides the escape value for animals.
 */
namespace RpgParameters
{
    public class CharStatusAnimal : CharStatusMonster
    {
        public CharStatusAnimal()
            : base()
        {
        }

        /// <summary>
        /// Strength and Agility grow by 2 per level and Vitality by 1, while the rest stay fixed;
        /// at lvl 5 this gives Strength 40, Agility 60 and Vitality 35.
        /// </summary>
        public static BaseParameter CreateBpDog(int lvl)
        {
            BaseParameter bp = new BaseParameter();

            bp.Race = BaseParameter.Races.Animal;
            bp.Strength = 30 + lvl * 2;
            bp.Agility = 50 + lvl * 2;
            bp.Dexterity = 20;
            bp.Vitality = 30 + lvl;
            bp.Intelligence = 10;
            bp.Spiritual = 20;
            bp.Charisma = 20;
            bp.Luck = 50;

            return bp;
        }

        public static CharStatus CreateHoundDog(int lvl)
        {
            CharStatusAnimal cs = new CharStatusAnimal();
            BaseParameter bp = CreateBpDog(lvl);

            cs.SetupCondition();
            cs.SetupAction();
            cs.SetupEnemyParam(10, lvl, 0, 5);
            cs.Skills.Create();
            cs.CurrentClass = CharStatus.Classes.Unknown;
            cs.UnknownLevel = 1;
            cs.BaseParam = bp;
            cs.SkillInitialSet();

            cs.Skills.SetSkill(SkillParameter.SkillKinds.WpFang, cs);
            cs.Skills.SetSkill(SkillParameter.SkillKinds.CT_Sense, cs);
            // CT_Sense is set and then passed to AddOrLevelupSkill once more right away, so it
            // gets one more raise than the fang skill.
            cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, cs);

            cs.SkillLevelUp(lvl);
            // Only even values of i raise the two skills. At lvl 5 that adds two raises each (i =
            // 2 and 4), and at lvl 1 the loop does not run.
            for (int i = 2; i <= lvl; ++i)
            {
                if (i % 2 == 0)
                {
                    cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.WpFang, cs);
                    cs.Skills.AddOrLevelupSkill(SkillParameter.SkillKinds.CT_Sense, cs);
                }
            }

            // 装備品
            WeaponParameter weapon = new WeaponParameter();
            weapon.ItemName = "牙";
            weapon.WeaponKind = WeaponParameter.WeaponKinds.Fang;
            weapon.AttackHit = 10;
            weapon.MinDamage = 2;
            weapon.MaxDamage = 8;
            weapon.CriticalProbability = 5;
            weapon.CriticalRate = 2;
            weapon.WeightRank = 1;
            ArmorParameter arm = null;
            ShieldParameter shi = null;
            cs.WeaponParamMain = weapon;
            cs.ArmorParame = arm;
            cs.ShieldParam = shi;

            cs.UpdateConditionAvailable();
            cs.Recovery();

            return cs;
        }

        /// <summary>
        /// Escape is CharLevel times 10 plus Agility while IsConditionEnable is true, otherwise 0;
        /// level 3 with Agility 56 gives 86.
        /// </summary>
        public override int GetEscape()
        {
            if (this.IsConditionEnable)
            {
                return this.CharLevel * 10 + this.Agility;
            }
            return 0;
        }
    }
}
