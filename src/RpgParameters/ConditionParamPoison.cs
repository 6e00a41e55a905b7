/*
 * A poison condition with a saving throw. Each application adds one to the per-turn damage and
 * passes the save difficulty to ConditionParamSave. On each update the code rolls 1 to 100 and
 * adds Vitality. If that total beats SaveDifficulty, the poison is cleared. Otherwise the
 * character takes PoisonDamage as physical damage. Resistance from armor, shield or undead status
 * blocks new poison and clears poison that is already active.
 */
using System;

namespace RpgParameters
{
    public class ConditionParamPoison : ConditionParamSave
    {
        public static readonly string CDetails = "毒によりダメージを受ける。" +
            "\n" + "ターンごとにダメージを受ける。受ける毒の回数が多いとダメージが大きくなる。" +
            "\n" + "生命力で判定して回復する。魔法や薬で治すことも可能。";
        /// <summary>
        /// This value grows by one with each successful application. The code here resets it to 0
        /// only when a save succeeds in UpdateCondition.
        /// </summary>
        protected int poison_dmg;
        public ConditionParamPoison() { }
        public override ConditionParameter.ConditionKinds ConditionKind { get { return ConditionParameter.ConditionKinds.Poison; } }
        public override string ConditionName { get { return "毒"; } }
        public int PoisonDamage
        {
            get { return poison_dmg; }
            set { poison_dmg = value; }
        }

        public override bool SetCondition(CharStatus cs, int n, Random rnd, RpgLogger log = null)
        {
            if (IsResistPoison(cs))
            {
                return false;
            }
            // The increment happens before the base call, so damage stacks. Two applications
            // before a save deal 2 damage per turn.
            ++poison_dmg;
            return base.SetCondition(cs, n, rnd, log);
        }
        public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            // An inactive condition returns true at once, with no resistance check and no roll.
            if (!IsEnableCondition)
            {
                return true;
            }
            if (IsResistPoison(cs))
            {
                ResetCondition(cs);
                return false;
            }
            // rht_dc is between 1 and 100. With SaveDifficulty 60 and Vitality 15, a roll of 50
            // gives 60 < 65, so the save succeeds. A roll of 45 gives 60 < 60, which is false, so
            // damage is dealt.
            int rht_dc = rnd.Next(100) + 1;
            if (SaveDifficulty < rht_dc + cs.Vitality)
            {
                if (log != null)
                {
                    log.AddLine(cs.CharName + "は毒が抜けた");
                }
                // Zeroing both values means the next application starts the damage stack again
                // from 1.
                SaveDifficulty = 0;
                PoisonDamage = 0;
                return true;
            }
            if (log != null)
            {
                log.AddLine(cs.CharName + "は毒によるダメージを受ける");
            }
            cs.PhysicalDamage(PoisonDamage, false, false, false, false, log);
            return true;
        }
        public override object Clone()
        {
            ConditionParamPoison cpp = new ConditionParamPoison();
            cpp.is_available = is_available;
            cpp.save_difficulty = save_difficulty;
            cpp.PoisonDamage = PoisonDamage;
            return cpp;
        }
        public static ConditionParamPoison GetCondition(CharStatus cs)
        {
            return (ConditionParamPoison)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Poison);
        }
        public static bool SetPoison(CharStatus cs, int dc)
        {
            ConditionParamPoison cond = GetCondition(cs);
            return cond.SetCondition(cs, dc, null);
        }
        /// <summary>
        /// The checks run in order: armor, then shield, then undead status. Any one of them is
        /// enough to resist.
        /// </summary>
        public static bool IsResistPoison(CharStatus cs)
        {
            if (ArmorParameter.GetResistPoison(cs.ArmorParame))
            {
                return true;
            }
            if (ShieldParameter.GetResistPoison(cs.ShieldParam))
            {
                return true;
            }
            if (ConditionParamUndead.IsUndead(cs))
            {
                return true;
            }
            return false;
        }
    }
}
