/*
 * Tracks a fear condition on a character on top of a turn-counting base condition, adding a fear
 * level. Applying it is refused when the character resists fear through armor, shield or being
 * undead. Otherwise turn setup goes to the base class, and the stored level is raised only when
 * the new one is higher. Each update rechecks resistance first and clears the condition once it
 * applies. Static helpers fetch the instance held in the character's condition set and apply fear
 * with no random source or logger.
 */
using System;

namespace RpgParameters
{
    // 恐怖状態
    public class ConditionParamFear : ConditionParamTurn
    {
        // 恐怖レベル
        protected int fear_level;

        public ConditionParamFear()
        {
        }

        public override ConditionParameter.ConditionKinds ConditionKind
        {
            get { return ConditionParameter.ConditionKinds.Fear; }
        }

        public override string ConditionName
        {
            get { return "恐怖"; }
        }

        public int FearLevel
        {
            get { return fear_level; }
            set { fear_level = value; }
        }

        // 設定
        public virtual bool SetCondition(CharStatus cs, int nTurn, int flvl, Random rnd, RpgLogger log = null)
        {
            if (IsResistFear(cs))
                return false;

            if (!base.SetCondition(cs, nTurn, rnd, log))
                return false;

            // The level only ever rises here: with 3 stored, a new level of 2 keeps 3, while 5
            // replaces it.
            if (fear_level < flvl)
                fear_level = flvl;

            return true;
        }

        // 更新
        public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            // Resistance gained while afraid, for example from newly equipped armor, clears the
            // fear and reports false instead of advancing turns.
            if (IsResistFear(cs))
            {
                ResetCondition(cs);
                return false;
            }
            return base.UpdateCondition(cs, rnd, log);
        }

        // リセット
        public override void ResetCondition(CharStatus cs)
        {
            // Clears only the level and elapsed turns; is_available is left as it is.
            fear_level = 0;
            past_turn = 0;
        }

        // コピー作成
        public override object Clone()
        {
            ConditionParamFear cm = new ConditionParamFear();
            cm.is_available = this.is_available;
            cm.past_turn = this.past_turn;
            cm.fear_level = this.fear_level;
            return cm;
        }

        // 恐怖状態情報の取得
        public static ConditionParamFear GetCondition(CharStatus cs)
        {
            return (ConditionParamFear)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Fear);
        }

        // 恐怖状態にする
        public static bool SetFear(CharStatus cs, int nTurn, int nFlvl)
        {
            ConditionParamFear cpf = GetCondition(cs);
            // Passes null for both the Random and the logger into SetCondition and on to the base
            // call.
            return cpf.SetCondition(cs, nTurn, nFlvl, null, null);
        }

        // 恐怖無効
        // アンデットである場合も含む
        public static bool IsResistFear(CharStatus cs)
        {
            if (ArmorParameter.GetResistFear(cs.ArmorParame))
                return true;

            if (ShieldParameter.GetResistFear(cs.ShieldParam))
                return true;

            if (ConditionParamUndead.IsUndead(cs))
                return true;

            return false;
        }

        public static readonly string CDetails = "ステータスが低下する。\n"
           + "恐怖が大きいと行動不能になる場合もある。精神力が低いほど行動不能になりやすい。\n"
            + "数ターンで回復する。魔法や薬で治すことも可能。";
    }
}
