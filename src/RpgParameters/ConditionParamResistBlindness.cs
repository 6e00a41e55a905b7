/*
 * Timed blindness resistance: it is set for a number of turns through SetResistBlindness, copied
 * by Clone, and combined with equipment in IsResistBlindness.
 */
namespace RpgParameters
{
    public class ConditionParamResistBlindness : ConditionParamTurn
    {
        public static readonly string CDetails = "盲目にならなくなる。" + "\n" +
            "数ターンで終了。";
        public ConditionParamResistBlindness()
            : base()
        {
        }
        public override ConditionParameter.ConditionKinds ConditionKind
        {
            get { return ConditionParameter.ConditionKinds.ResistBlindness; }
        }
        public override string ConditionName
        {
            get { return "盲目耐性"; }
        }
        public override object Clone()
        {
            ConditionParamResistBlindness con = new ConditionParamResistBlindness();
            // Clone copies the availability flag and the elapsed-turn count.
            con.is_available = this.is_available;
            con.past_turn = this.past_turn;
            return con;
        }
        //==============
        // static
        public static ConditionParamResistBlindness GetCondition(CharStatus cs)
        {
            return (ConditionParamResistBlindness)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.ResistBlindness);
        }
        /// <summary>
        /// 盲目耐性を設定(nTurnターン)
        /// </summary>
        public static bool SetResistBlindness(CharStatus cs, int nTurn)
        {
            ConditionParamResistBlindness crb = GetCondition(cs);
            // The turn count is passed as SetCondition's n, with no random source or log.
            return crb.SetCondition(cs, nTurn, null);
        }
        /// <summary>
        /// 盲目耐性の状態ならtrueが返ります
        /// </summary>
        public static bool IsResistBlindness(CharStatus cs)
        {
            //装備について
            if (ArmorParameter.GetResistBlindness(cs.ArmorParame)) return true;
            // Armor and shield are checked before the timed condition, so equipment grants
            // resistance even when the condition is inactive; the condition counts only while
            // IsEnableCondition is true.
            if (ShieldParameter.GetResistBlindness(cs.ShieldParam)) return true;
            //時間制限について
            ConditionParamResistBlindness con = GetCondition(cs);
            return con.IsEnableCondition;
        }
    }
}
