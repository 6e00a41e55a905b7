/*
 * Undead status kept as a plain flag instead of a turn count or a save. SetCondition with a
 * positive n turns the flag on, and UpdateCondition does nothing. ResetCondition works the flag
 * out again from the character's race, so a character of the Undead race is still undead after a
 * reset. Other code checks the status through IsUndead, for example the poison resistance check.
 */
using System;

namespace RpgParameters
{
    public class ConditionParamUndead : ConditionParameter
    {
        public static readonly string CDetails = "生ける屍。" +
            "\n" + "回復魔法はダメージになる。死霊魔法で回復することが可能。" + "\n" + "蘇生魔法で戻すことができる。";
        protected bool is_enable;
        public ConditionParamUndead() { }
        public override ConditionParameter.ConditionKinds ConditionKind { get { return ConditionParameter.ConditionKinds.Undead; } }
        public override string ConditionName { get { return "アンデッド"; } }
        public override bool IsEnableCondition { get { return is_enable; } }
        public override bool SetCondition(CharStatus cs, int n, Random rnd, RpgLogger log = null)
        {
            // An n of zero or less leaves the flag as it was, and the method still returns true.
            if (n > 0)
            {
                is_enable = true;
            }
            return true;
        }
        public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            return true;
        }
        /// <summary>
        /// Resetting does not always clear the flag. It follows BaseParam.Race, so it comes back as
        /// true for the Undead race.
        /// </summary>
        public override void ResetCondition(CharStatus cs)
        {
            if (cs.BaseParam.Race == BaseParameter.Races.Undead)
            {
                is_enable = true;
            }
            else
            {
                is_enable = false;
            }
        }
        /// <summary>
        /// Both the availability flag and the enable flag are copied.
        /// </summary>
        public override object Clone()
        {
            ConditionParamUndead cpu = new ConditionParamUndead();
            cpu.is_available = is_available;
            cpu.is_enable = is_enable;
            return cpu;
        }
        public static ConditionParamUndead GetCondition(CharStatus cs)
        {
            return (ConditionParamUndead)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Undead);
        }
        public static bool IsUndead(CharStatus cs)
        {
            return GetCondition(cs).IsEnableCondition;
        }
    }
}
