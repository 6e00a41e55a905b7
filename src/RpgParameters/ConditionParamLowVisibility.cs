/*
 * A turn-limited condition that makes attacks miss more often. ConditionParamTurn does the turn
 * counting, but this class checks resistance before both setting and updating. A resisted
 * character cannot gain the condition, and if it already has it, the next update clears it. The
 * static helpers find this character's instance in its condition list and act on that shared
 * object.
 */
using System;

namespace RpgParameters
{
    public class ConditionParamLowVisibility : ConditionParamTurn
    {
        /// <summary>
        /// The description text shown to the player for this condition.
        /// </summary>
        public static readonly string CDetails = "攻撃があたりにくくなる。" +
            "\n" + "数ターンで回復する。ナイトスコープ魔法で治すことも可能。";
        public ConditionParamLowVisibility() { }
        public override ConditionParameter.ConditionKinds ConditionKind { get { return ConditionParameter.ConditionKinds.LowVisibility; } }
        public override string ConditionName { get { return "視界不良"; } }
        /// <summary>
        /// If the character resists, the base turn logic is never reached, so the turn count is
        /// left unchanged and false is returned.
        /// </summary>
        public override bool SetCondition(CharStatus cs, int n, Random rnd, RpgLogger log = null)
        {
            if (IsResistLowVisibility(cs))
            {
                return false;
            }
            return base.SetCondition(cs, n, rnd, log);
        }
        /// <summary>
        /// Resistance gained after the condition was applied, for example from a later resist
        /// effect, resets the condition here and skips the base turn update.
        /// </summary>
        public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            if (IsResistLowVisibility(cs))
            {
                ResetCondition(cs);
                return false;
            }
            return base.UpdateCondition(cs, rnd, log);
        }
        /// <summary>
        /// Only is_available and past_turn are copied into the new instance.
        /// </summary>
        public override object Clone()
        {
            ConditionParamLowVisibility cpe = new ConditionParamLowVisibility();
            cpe.is_available = is_available;
            cpe.past_turn = past_turn;
            return cpe;
        }
        /// <summary>
        /// This casts the entry stored under LowVisibility, so that slot must hold this type or the
        /// cast throws InvalidCastException.
        /// </summary>
        public static ConditionParamLowVisibility GetCondition(CharStatus cs)
        {
            return (ConditionParamLowVisibility)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.LowVisibility);
        }
        /// <summary>
        /// Passes a null Random and no logger, so nothing is logged from this call.
        /// </summary>
        public static bool SetLowVisibility(CharStatus cs, int nTurn)
        {
            ConditionParamLowVisibility cond = GetCondition(cs);
            return cond.SetCondition(cs, nTurn, null);
        }
        public static bool IsLowVisibility(CharStatus cs)
        {
            ConditionParamLowVisibility cond = GetCondition(cs);
            return cond.IsEnableCondition;
        }
        public static bool IsResistLowVisibility(CharStatus cs)
        {
            if (ConditionParamResistLowVisibility.IsResistLowVisibility(cs))
            {
                return true;
            }
            return false;
        }
    }
}
