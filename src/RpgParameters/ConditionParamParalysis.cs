/*
 * Paralysis condition for a character: it is refused or lifted whenever armor, shield or berserk
 * state gives resistance, and otherwise each update rolls a recovery check against the save
 * difficulty.
 */
using System;

namespace RpgParameters
{
    public class ConditionParamParalysis : ConditionParamSave
    {
        public static readonly string CDetails = "麻痺して動けなくなる。" + "\n" +
            "行動不能になりステータスが低下する。" + "\n" +
            "精神力で判定して回復する。魔法で治すことも可能。";
        public ConditionParamParalysis()
            : base()
        {
        }
        public override ConditionParameter.ConditionKinds ConditionKind
        {
            get { return ConditionParameter.ConditionKinds.Paralysis; }
        }
        public override string ConditionName
        {
            get { return "麻痺"; }
        }
        public override bool SetCondition(CharStatus cs, int n, Random rnd, RpgLogger log = null)
        {
            // A resisting character never reaches the base SetCondition; false tells the caller
            // the condition was not applied.
            if (IsResistParalyze(cs)) return false;
            return base.SetCondition(cs, n, rnd, log);
        }
        public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            // An inactive condition has nothing to check and reports true.
            if (!IsEnableCondition) return true;
            // Resistance gained after the paralysis began, for example by entering berserk, clears
            // the condition and returns false.
            if (IsResistParalyze(cs))
            {
                this.ResetCondition(cs);
                return false;
            }
            // net is 1 to 100. Recovery happens when magic resist plus net exceeds SaveDifficulty
            // + 50, or on any roll of 96 to 100. With SaveDifficulty 20 and resist 10, des is 70
            // and rolls of 61 to 100 recover, a 40% chance.
            int net = rnd.Next(100) + 1;
            int nes = cs.GetMagicResist() + net;
            int des = this.SaveDifficulty + 50; //麻痺の抵抗難易度
            //回復判定
            if (des < nes || net > 95)
            {
                if (log != null) log.AddLine(cs.CharName + "は麻痺から回復した");
                this.SaveDifficulty = 0; //これで判定は終わり。
                return true;
            }
            return true;
        }
        public override object Clone()
        {
            ConditionParamParalysis con = new ConditionParamParalysis();
            con.is_available = this.is_available;
            con.save_difficulty = this.save_difficulty;
            return con;
        }
        public static ConditionParamParalysis GetCondition(CharStatus cs)
        {
            return (ConditionParamParalysis)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Paralysis);
        }
        public static bool SetParalysis(CharStatus cs, int dc)
        {
            ConditionParamParalysis cpp = GetCondition(cs);
            return cpp.SetCondition(cs, dc, null);
        }
        /// <summary>
        /// 麻痺を軽減できる場合は、true
        /// </summary>
        public static bool IsResistParalyze(CharStatus cs)
        {
            // Armor, shield and berserk are checked in turn, and any one of them is enough.
            if (ArmorParameter.GetResistParalyze(cs.ArmorParame)) return true;
            if (ShieldParameter.GetResistParalyze(cs.ShieldParam)) return true;
            if (ConditionParamBerserk.GetBerserk(cs) > 0) return true; //バーサーク中は軽減される。
            return false;
        }
    }
}
