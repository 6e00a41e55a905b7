/*
 * Models the temporary enhancement conditions that raise a character's attack, defense, damage,
 * damage reduction or one of eight base stats. Each static helper asks the character's
 * CharConditions for the object stored under one enhancement kind, casts it to this type, and then
 * reads, sets or resets it. Set helpers forward a turn count and an amount to the inherited
 * SetCondition. Get helpers return the stored amount only while the condition is enabled and 0
 * otherwise. Reset helpers report and log whether an active effect was removed, and the instance
 * members supply the kind, a display name, a copy and per-kind detail text.
 */
using System;

namespace RpgParameters
{
    /// <summary>
    /// Keeps its kind in its own field, so this one class serves all twelve enhancement kinds;
    /// is_available, past_turn and enchant_value come from the base classes.
    /// </summary>
    public class ConditionParamEnhance : ConditionParamEnchantBase
    {
        /// <summary>
        /// Defaults to EnhanceAttack, but the only constructor always overwrites it with the given
        /// kind. Any kind is accepted without a check, and kinds outside the enhancement set get
        /// the fallback name and detail text.
        /// </summary>
        protected ConditionParameter.ConditionKinds cond_kind = ConditionParameter.ConditionKinds.EnhanceAttack;
        public ConditionParamEnhance(ConditionParameter.ConditionKinds ck) { cond_kind = ck; }

        /// <summary>
        /// Returns the kind chosen at construction, so the value differs from one instance to
        /// another.
        /// </summary>
        override public ConditionParameter.ConditionKinds ConditionKind
        {
            get { return cond_kind; }
        }

        override public String ConditionName
        {
            get
            {
                // Maps each of the twelve enhancement kinds to its Japanese display label; any
                // other kind falls out of the switch to the fallback below.
                switch (cond_kind)
                {
                    case ConditionParameter.ConditionKinds.EnhanceAttack:
                        return "攻撃値強化";
                    case ConditionParameter.ConditionKinds.EnhanceDefense:
                        return "防御強化";
                    case ConditionParameter.ConditionKinds.EnhanceDamage:
                        return "攻撃ダメージ強化";
                    case ConditionParameter.ConditionKinds.EnhanceDamageReduction:
                        return "ダメージ軽減強化";
                    case ConditionParameter.ConditionKinds.EnhanceStrength:
                        return "力強さ強化";
                    case ConditionParameter.ConditionKinds.EnhanceAgility:
                        return "敏捷さ強化";
                    case ConditionParameter.ConditionKinds.EnhanceDexterity:
                        return "器用さ強化";
                    case ConditionParameter.ConditionKinds.EnhanceVitality:
                        return "生命力強化";
                    case ConditionParameter.ConditionKinds.EnhanceIntelligence:
                        return "知能強化";
                    case ConditionParameter.ConditionKinds.EnhanceSpiritual:
                        return "精神力強化";
                    case ConditionParameter.ConditionKinds.EnhanceCharisma:
                        return "魅力強化";
                    case ConditionParameter.ConditionKinds.EnhanceLuck:
                        return "運強化";
                }
                // Fallback for kinds without a case, such as a non-enhancement kind passed to the
                // constructor.
                return "未実装";
            }
        }

        /// <summary>
        /// Builds a new object of the same kind and copies is_available, past_turn and
        /// enchant_value into it, so later writes to the copy's fields leave the original's fields
        /// unchanged.
        /// </summary>
        override public Object Clone()
        {
            ConditionParamEnhance a = new ConditionParamEnhance(cond_kind);
            a.is_available = is_available;
            a.past_turn = past_turn;
            a.enchant_value = enchant_value;
            return a;
        }

        /// <summary>
        /// Hides the base class static of the same name. Looks up the EnhanceAttack entry and
        /// returns its EnchantValue only while IsEnableCondition is true, otherwise 0, so the
        /// result can be summed in without a check; for example, a stored value of 3 yields 3 while
        /// active and 0 once disabled. The cast requires the object stored under this kind to be a
        /// ConditionParamEnhance.
        /// </summary>
        new static public int GetAttack(CharStatus cs)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceAttack);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }

        /// <summary>
        /// Same pattern as GetAttack, reading the EnhanceDefense entry.
        /// </summary>
        new static public int GetDefense(CharStatus cs)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDefense);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }

        /// <summary>
        /// Reads EnhanceDamage, a separate entry from the EnhanceAttack one read above.
        /// </summary>
        new static public int GetDamage(CharStatus cs)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDamage);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }

        /// <summary>
        /// Reads EnhanceDamageReduction, which is stored apart from EnhanceDefense.
        /// </summary>
        new static public int GetDamageReduction(CharStatus cs)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDamageReduction);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }

        /// <summary>
        /// Applies strength enhancement by calling SetCondition on the stored object itself, so the
        /// change lands directly in cs.CharCondition. nturn and nenh pass through unchanged, the
        /// return value is whatever SetCondition reports, and log is forwarded as given, including
        /// null.
        /// </summary>
        static public bool SetStr(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceStrength);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        /// <summary>
        /// This and the setters that follow repeat SetStr and differ only in the kind they look up.
        /// Nothing checks that a method's kind matches its name, so keep them paired when editing.
        /// </summary>
        static public bool SetAgi(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceAgility);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        static public bool SetDex(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDexterity);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        static public bool SetVit(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceVitality);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        static public bool SetInt(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceIntelligence);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        static public bool SetSpr(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceSpiritual);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        static public bool SetChr(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceCharisma);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        static public bool SetLuck(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceLuck);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }

        /// <summary>
        /// The four combat setters use the same forwarding, and their values are read back through
        /// GetAttack, GetDefense, GetDamage and GetDamageReduction rather than through a
        /// CharStatus/CharConditions getter pair.
        /// </summary>
        static public bool SetAttack(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceAttack);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        static public bool SetDefense(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDefense);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        static public bool SetDamage(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDamage);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }
        static public bool SetDamageReduction(CharStatus cs, int nturn, int nenh, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDamageReduction);
            return epoison.SetCondition(cs, nturn, nenh, log);
        }

        /// <summary>
        /// Ends strength enhancement and returns whether it was active just before. The flag is
        /// read before ResetCondition so that both the return value and the log line reflect the
        /// earlier state. For example, an active effect with a log writes one line and returns
        /// true, while an inactive one writes nothing and returns false.
        /// </summary>
        static public bool ResetStr(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceStrength);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if(b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            // Runs whether or not the effect was active.
            epoison.ResetCondition(cs);
            return b;
        }
        /// <summary>
        /// Same sequence as ResetStr; every Reset helper writes the same status-enhancement
        /// message, whichever stat it clears.
        /// </summary>
        static public bool ResetAgi(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceAgility);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }
        static public bool ResetDex(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDexterity);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }
        static public bool ResetVit(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceVitality);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }
        static public bool ResetInt(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceIntelligence);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }
        static public bool ResetSpr(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceSpiritual);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }
        static public bool ResetChr(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceCharisma);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }
        static public bool ResetLuck(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceLuck);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }

        /// <summary>
        /// The combat resets share the stat resets' message text, so the log does not say which
        /// enhancement ended.
        /// </summary>
        static public bool ResetAttack(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceAttack);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }
        static public bool ResetDefense(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDefense);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }
        static public bool ResetDamage(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDamage);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }
        static public bool ResetDamageReduction(CharStatus cs, RpgLogger log = null)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.EnhanceDamageReduction);
            bool b = epoison.IsEnableCondition;
            if (log != null) { if (b) log.AddLine(cs.CharName + "はステータス強化の効果を失った"); }
            epoison.ResetCondition(cs);
            return b;
        }

        /// <summary>
        /// Forwards the character's condition set to the CharConditions overload, so both entry
        /// points share one lookup.
        /// </summary>
        static public int GetStr(CharStatus cs)
        {
            return GetStr(cs.CharCondition);
        }
        /// <summary>
        /// Works from a CharConditions alone, for a caller that has a condition set but no
        /// CharStatus; it returns EnchantValue while enabled and 0 otherwise.
        /// </summary>
        static public int GetStr(CharConditions cc)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cc.GetCondition(ConditionParameter.ConditionKinds.EnhanceStrength);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }
        /// <summary>
        /// The agility through luck getters repeat the GetStr pair, each reading its own
        /// enhancement kind.
        /// </summary>
        static public int GetAgi(CharStatus cs)
        {
            return GetAgi(cs.CharCondition);
        }
        static public int GetAgi(CharConditions cc)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cc.GetCondition(ConditionParameter.ConditionKinds.EnhanceAgility);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }
        static public int GetDex(CharStatus cs)
        {
            return GetDex(cs.CharCondition);
        }
        static public int GetDex(CharConditions cc)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cc.GetCondition(ConditionParameter.ConditionKinds.EnhanceDexterity);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }
        static public int GetVit(CharStatus cs)
        {
            return GetVit(cs.CharCondition);
        }
        static public int GetVit(CharConditions cc)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cc.GetCondition(ConditionParameter.ConditionKinds.EnhanceVitality);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }
        static public int GetInt(CharStatus cs)
        {
            return GetInt(cs.CharCondition);
        }
        static public int GetInt(CharConditions cc)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cc.GetCondition(ConditionParameter.ConditionKinds.EnhanceIntelligence);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }
        static public int GetSpr(CharStatus cs)
        {
            return GetSpr(cs.CharCondition);
        }
        static public int GetSpr(CharConditions cc)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cc.GetCondition(ConditionParameter.ConditionKinds.EnhanceSpiritual);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }
        static public int GetChr(CharStatus cs)
        {
            return GetChr(cs.CharCondition);
        }
        static public int GetChr(CharConditions cc)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cc.GetCondition(ConditionParameter.ConditionKinds.EnhanceCharisma);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }
        static public int GetLuck(CharStatus cs)
        {
            return GetLuck(cs.CharCondition);
        }
        static public int GetLuck(CharConditions cc)
        {
            ConditionParamEnhance epoison = (ConditionParamEnhance)cc.GetCondition(ConditionParameter.ConditionKinds.EnhanceLuck);
            if (epoison.IsEnableCondition) return epoison.EnchantValue;
            return 0;
        }

        //詳細データ
        new static public String CDetails(ConditionParameter.ConditionKinds ck)
        {
            // Hides the base version and is keyed by the kind argument instead of an instance, so
            // detail text can be produced without a condition object. Each text is the display
            // name, a newline, a one-line effect description, and a closing line saying it ends
            // after a few turns.
            switch (ck)
            {
                case ConditionParameter.ConditionKinds.EnhanceAttack:
                    return "攻撃値強化\n" + "攻撃成功確率が上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceDefense:
                    return "防御強化\n" + "防御成功確率が上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceDamage:
                    return "攻撃ダメージ強化\n" + "攻撃ダメージが上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceDamageReduction:
                    return "ダメージ軽減強化\n" + "物理攻撃を受けた際のダメージを軽減する。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceStrength:
                    return "力強さ強化\n" + "ステータスの力強さが上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceAgility:
                    return "敏捷さ強化\n" + "ステータスの敏捷さが上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceDexterity:
                    return "器用さ強化\n" + "ステータスの器用さが上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceVitality:
                    return "生命力強化\n" + "ステータスの生命力が上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceIntelligence:
                    return "知能強化\n" + "ステータスの知能が上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceSpiritual:
                    return "精神力強化\n" + "ステータスの精神力が上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceCharisma:
                    return "魅力強化\n" + "ステータスの魅力が上がる。\n数ターンで終了する。";
                case ConditionParameter.ConditionKinds.EnhanceLuck:
                    return "運強化\n" + "ステータスの運が上がる。\n数ターンで終了する。";
                }
            // Reached only for kinds outside the twelve enhancement cases, giving the same
            // fallback as ConditionName.
            return "未実装";
        }

    }	// ConditionParamEnhance class
}
