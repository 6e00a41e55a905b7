/*
 * Holds two conditions: disease, which builds up a save difficulty until the character shakes it
 * off, and the lich state, which lasts a set number of turns. Disease is refused, or cured at
 * once, when armor, shield or undead status gives resistance. Otherwise each update rolls Vitality
 * plus 1 to 100 against the difficulty, clearing it on success and lowering it by Vitality on
 * failure. SetLich makes the character undead, gives each set magic other than the lich
 * transformation nTurn uses and restores full hit points. When the turns run out or the state is
 * reset, ResetLich empties the uses of every set magic and ends undead status.
 */
using System;

namespace RpgParameters
{
    /// <summary>
    /// 病気になっている
    /// </summary>
    public class ConditionParamDisease : ConditionParamSave
    {
        #region "字句"

        /// <summary>
        /// 説明文
        /// </summary>
        public static readonly string CDetails =
            "ステータスが低下する。\n" +
            "回復魔法等でのヒットポイント回復量が低下する。\n" +
            "ターンごとに生命力で判定して自然に治癒する。魔法や薬で治すことも可能。";

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConditionParamDisease()
            : base()
        {
        }

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 状態の種類
        /// </summary>
        public override ConditionKinds ConditionKind
        {
            get { return global::RpgParameters.ConditionParameter.ConditionKinds.Disease; }
        }

        /// <summary>
        /// 状態の名称
        /// </summary>
        public override string ConditionName
        {
            get { return "病気"; }
        }

        #endregion

        #region "状態のセット"

        /// <summary>
        /// 状態をセットする
        /// </summary>
        /// <param name="cs"></param>
        /// <param name="n">状態回復値</param>
        /// <param name="rnd"></param>
        /// <returns>実際にセットできたか</returns>
        public override bool SetCondition(CharStatus cs, int n, Random rnd, RpgLogger log = null)
        {
            //スクロールやアーティファクトによる病気の耐性がある場合は無効。
            if (IsResistDisease(cs))
                return false;

            // Resistance is checked first, then availability. n is added to any existing
            // difficulty, so infections stack: 30 followed by 20 gives 50.
            if (!this.IsAvailable)
                return false;

            //難易度をセットする
            this.save_difficulty += n;

            //成功
            return true;
        }

        #endregion

        #region "状態の更新"

        /// <summary>
        /// 永続する状態の更新
        /// </summary>
        public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            // An inactive condition returns false at once.
            if (!this.IsEnableCondition)
                return false;

            //スクロールやアーティファクトによる病気の耐性がある場合は病気が治る。
            if (IsResistDisease(cs))
            {
                // Resistance gained while sick cures the disease at once and reports the condition
                // as ended.
                ResetCondition(cs);
                return false;
            }
            
            //ダイスを振る
            int rndval = rnd.Next(100) + 1;

            //判定値を計算する
            int temp = cs.Vitality + rndval;

            //難易度を判定する
            if (temp > this.save_difficulty)
            {
                //治癒した
                this.save_difficulty = 0;
                // The disease is cured only when the roll total is strictly above the difficulty;
                // an equal total counts as a failure.
                return false;
            }

            //難易度を下げる
            this.save_difficulty -= cs.Vitality;

            // Returning true means the sickness continues. With Vitality 30 and difficulty 120, a
            // roll of 50 gives 80, which is not above 120, so the difficulty falls to 90; a later
            // roll of 70 gives 100 and cures it.
            return true;
        }

	    #endregion

        #region "クローン"

        /// <summary>
        /// クローンを作成する
        /// </summary>
        public override object Clone()
        {
            ConditionParamDisease clone = new ConditionParamDisease();
            clone.is_available = this.is_available;
            // Copies the availability and the accumulated difficulty.
            clone.save_difficulty = this.save_difficulty;
            return clone;
        }

	    #endregion

        #region "モンスターへの効果"

        /// <summary>
        /// 病気の状態を取得する
        /// </summary>
        public static ConditionParamDisease GetCondition(CharStatus cs)
        {
            // Casts whatever the condition set stores under Disease to this class.
            return (ConditionParamDisease)cs.CharCondition.GetCondition(ConditionKinds.Disease);
        }

        /// <summary>
        /// 病気にする
        /// </summary>
        /// <param name="cs"></param>
        /// <param name="dc"></param>
        /// <returns></returns>
        public static bool SetDisease(CharStatus cs, int dc)
        {
            ConditionParamDisease cond = GetCondition(cs);
            // rnd is passed as null, and SetCondition here never reads it. After the condition is
            // set, HitPoint is lowered to MaxHitPoint if it now exceeds it.
            if (!cond.SetCondition(cs, dc, null))
                return false;

            //ヒットポイントが最大値より高いなら
            //最大値に合わせる
            if (cs.MaxHitPoint < cs.HitPoint)
                cs.HitPoint = cs.MaxHitPoint;

            //成功
            return true;
        }

        /// <summary>
        /// 病気にならない
        /// </summary>
        public static bool IsResistDisease(CharStatus cs)
        {
            //防具はディジーズレジスト(病気を無効化)
            if (ArmorParameter.GetResistDisease(cs.ArmorParame))
                return true;

            //盾はディジーズレジスト(病気を無効化)
            if (ShieldParameter.GetResistDisease(cs.ShieldParam))
                return true;

            //アンデットは病気にならない
            if (ConditionParamUndead.IsUndead(cs))
                return true;

            //病気にならない
            return false;
        }

	    #endregion
    }

    /// <summary>
    /// リッチ
    /// </summary>
    public class ConditionParamLich : ConditionParamTurn
    {
        #region "字句"

        /// <summary>
        /// 説明文
        /// </summary>
        public static readonly string CDetails =
            "リッチになることで魔法が強化される。\n" +
            "数ターンで終了。";

        #endregion

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConditionParamLich()
            : base()
        {
        }

        #endregion

        #region "プロパティ"

        /// <summary>
        /// 状態の種類
        /// </summary>
        public override ConditionKinds ConditionKind
        {
            get { return global::RpgParameters.ConditionParameter.ConditionKinds.Lich; }
        }

        /// <summary>
        /// 状態の名称
        /// </summary>
        public override string ConditionName
        {
            get { return "リッチ"; }
        }

        #endregion

        #region "状態の更新"

        /// <summary>
        /// 永続する状態の更新
        /// </summary>
        /// <returns>状態継続か</returns>
        public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
        {
            //経過ターン
            if (this.past_turn > 0)
            {
                // The count drops by one per update, and ResetLich runs only on the update that
                // takes it from 1 to 0; a count already at 0 does nothing.
                this.past_turn--;

                //リッチ状態から戻る
                if (this.past_turn == 0)
                    ResetLich(cs);
            }

            // Always reports the state as continuing; expiry is handled through ResetLich, not
            // through the return value.
            return true;
        }

        /// <summary>
        /// 永続する状態を解除する
        /// </summary>
        public override void ResetCondition(CharStatus cs)
        {
            //リッチ状態なら解除する
            if (this.past_turn > 0)
                ResetLich(cs);

            // ResetLich runs only while turns remain, so resetting an expired state does not clear
            // magic uses a second time.
            this.past_turn = 0;
        }

        /// <summary>
        /// リッチ化を解除する
        /// </summary>
        public void ResetLich(CharStatus cs)
        {
            //魔法の使用回数をリセットする
            foreach (SkillParameter.SkillKinds knd in cs.CharMagics.SetMagics)
            {
                // Every set magic has its remaining uses set to 0, including the lich
                // transformation that SetLich leaves alone; entries that are not magic are
                // skipped.
                SkillParameter skill = cs.Skills.SkillList[knd];
                if (!(skill is SkillParamMagic))
                    continue;

                SkillParamMagic prm = (SkillParamMagic)skill;
                prm.RemainsUses = 0;
            }

            //アンデッドを解除する
            cs.CharCondition.ResetConditionUndead(cs);
        }

        #endregion

        #region "クローン"

        /// <summary>
        /// クローンを作成する
        /// </summary>
        public override object Clone()
        {
            ConditionParamLich clone = new ConditionParamLich();
            clone.is_available = this.is_available;
            clone.past_turn = this.past_turn;
            return clone;
        }

        #endregion

        #region "モンスターへの効果"

        /// <summary>
        /// リッチ化の状態を取得する
        /// </summary>
        public static ConditionParamLich GetCondition(CharStatus cs)
        {
            return (ConditionParamLich)cs.CharCondition.GetCondition(ConditionKinds.Lich);
        }

        /// <summary>
        /// リッチ化にする
        /// </summary>
        public static bool SetLich(CharStatus cs, int nTurn)
        {
            ConditionParamLich cond = GetCondition(cs);
            // If the turn condition cannot be set, false is returned and undead status, uses and
            // hit points are left untouched.
            if (!cond.SetCondition(cs, nTurn, null))
                return false;

            //アンデッド化
            cs.CharCondition.SetConditionUndead(cs);

            //魔法の使用回数を決める
            foreach (SkillParameter.SkillKinds knd in cs.CharMagics.SetMagics)
            {
                SkillParameter skill = cs.Skills.SkillList[knd];
                
                if (!(skill is SkillParamMagic))
                    continue;

                // The lich transformation keeps its own uses; every other set magic gets exactly
                // nTurn uses, so nTurn 4 gives each of them 4 casts. Hit points are then filled to
                // the maximum.
                if (skill is SkillParamNmgkMutateLich)
                    continue;

                SkillParamMagic prm = (SkillParamMagic)skill;
                prm.RemainsUses = nTurn;
            }

            //ヒットポイントを上げる
            cs.HitPoint = cs.MaxHitPoint;

            //成功
            return true;
        }

        /// <summary>
        /// リッチ化かどうか
        /// </summary>
        public static bool IsLich(CharStatus cs)
        {
            ConditionParamLich cond = GetCondition(cs);
            // Reflects IsEnableCondition of the stored Lich condition; the paralysis spell uses
            // this to raise its skill level to the maximum.
            return cond.IsEnableCondition;
        }

        #endregion
    }
}
