/*
 * Domination is a condition that ends either after a set number of turns or through a
 * magic-resistance save, as chosen by TermCondition. It counts as active whenever TermCondition is
 * not None. SetDominatedSave and SetDominatedTurn start it: SetCondition only checks availability
 * and berserk, and these helpers then fill in the termination fields. Any berserk level above zero
 * blocks domination and ends it at the next update, and ResetCondition clears all the state back
 * to None.
 */
using System;
using System.Windows.Forms;

namespace RpgParameters
{
	/*
	 * 支配状態の状態異常
	 */

	public class ConditionParamDominated:ConditionParamTurn
	{
		public enum Terminations{
			None=0,
			Turn = 1,
			Save = 2,
			TurnOrSave = 3,
			Disable = 4,
		}
		public static readonly string		CDetails = "敵にコントロールされている。\n" +
			"味方に攻撃してくる。\n" +
			"数ターンで回復する場合と魔法抵抗で判定して回復する場合がある。";

		protected bool						is_brainwashing;					// 洗脳かどうか
		protected Terminations				term_cnd;							// 終了条件
		protected int						save_difficulty;					// 解除セーブの難易度

		public ConditionParamDominated():base(){}

		public override ConditionKinds ConditionKind
		{
			get { return ConditionParameter.ConditionKinds.Dominated; }
		}

		public override string ConditionName
		{
			get { return "支配下"; }
		}
		/// <summary>
		/// Overrides the base check, so whether the condition is active depends on TermCondition
		/// alone and not on the turn count.
		/// </summary>
		public override bool IsEnableCondition
		{
			get { return (TermCondition != Terminations.None); }
		}

		public Terminations TermCondition
		{
			get { return term_cnd; }
			set { term_cnd = value; }
		}

		public bool IsBrainwashing
		{
			get { return is_brainwashing; }
			set { is_brainwashing = value; }
		}
		public virtual int SaveDifficulty
		{
			get { return save_difficulty; }
			set { save_difficulty = value; }
		}

		/// <summary>
		/// Changes no state and ignores n. It only reports whether the character may be dominated
		/// and leaves the caller to set the termination fields.
		/// </summary>
		public override bool SetCondition(
			CharStatus cs,int n,Random rnd,RpgLogger log=null)
		{
			//
			//	適用させない
			//
			if(IsAvailable == false){
				return false;
			}
			//
			//	狂化の状態なら支配状態にならない
			//
			if(IsResistDominated(cs) == true){
				return false;
			}
			return true;
		}

		public override bool UpdateCondition(CharStatus cs,Random rnd,RpgLogger log=null)
		{
			//
			//	バーサーク状態になったら支配解除
			//
			if(IsResistDominated(cs) == true){
				ResetCondition(cs);
				return false;
			}
			switch(TermCondition){
				case Terminations.Turn:
					// Counts down and clears on reaching zero: a start of 3 turns clears on the
					// third update, and a start of 0 clears on the first.
					if(past_turn > 0){ past_turn--; }
					if(past_turn == 0){
						ResetCondition(cs);
					}
					break;
				case Terminations.Save:
					// rnd must be non-null here. The roll is 1 to 100. A resist of 20 becomes 70,
					// so with difficulty 10 any roll of 60 or less frees the character, as does
					// any roll below 5. A resist of 0 or less never passes.
					int nRandom = rnd.Next(100) + 1;
					int regist = cs.GetMagicResist(null);
					if(regist > 0){
						regist += 50;
						if((regist >= nRandom + SaveDifficulty) || (nRandom < 5)){
							ResetCondition(cs);
						}
					}
					break;
				// TurnOrSave and Disable end up here and leave the state unchanged.
				default:
					break;
			}
			return true;
		}

		public override void ResetCondition(CharStatus cs)
		{
			TermCondition = Terminations.None;
			IsBrainwashing = false;
			SaveDifficulty = 0;
			PastTurn = 0;
		}

		public override object Clone()
		{
			ConditionParamDominated condition = new ConditionParamDominated();
			condition.IsAvailable = this.IsAvailable;
			condition.PastTurn = this.PastTurn;
			condition.TermCondition = this.TermCondition;
			condition.SaveDifficulty = this.SaveDifficulty;
			condition.IsBrainwashing = this.IsBrainwashing;
			return condition;
		}

		public static ConditionParamDominated GetCondition(CharStatus cs)
		{
			return (ConditionParamDominated)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Dominated);
		}
		/*
		 * 支配状態になる(セーブ)
		 */
		public static bool SetDominatedSave(CharStatus cs,int dc,bool bw)
		{
			ConditionParamDominated condition = GetCondition(cs);
			// The fields are written only after SetCondition allows domination, so a berserk or
			// unavailable target keeps its current state.
			if(condition.SetCondition(cs,0,null) == false){ return false; }
			condition.TermCondition = Terminations.Save;
			condition.SaveDifficulty = dc;
			condition.PastTurn = 0;
			condition.IsBrainwashing = bw;
			return true;
		}
		public static bool SetDominatedTurn(CharStatus cs,int nTurn,bool bw)
		{
			ConditionParamDominated condition = GetCondition(cs);
			if(condition.SetCondition(cs,0,null) == false){ return false; }
			condition.TermCondition = Terminations.Turn;
			condition.SaveDifficulty = 0;
			condition.PastTurn = nTurn;
			condition.IsBrainwashing = bw;
			return true;
		}
		/*
		 * 支配状態かチェック
		 */
		public static bool IsDominated(CharStatus cs)
		{
			ConditionParamDominated condition = GetCondition(cs);
			return condition.IsEnableCondition;
		}
		/*
		 * 洗脳状態かチェック
		 */
		public static bool IsBrainwashed(CharStatus cs)
		{
			ConditionParamDominated condition = GetCondition(cs);
			return condition.IsBrainwashing;
		}
		/*
		 * 支配状態の解除
		 */
		public static void ResetDominated(CharStatus cs)
		{
			ConditionParamDominated condition = GetCondition(cs);
			condition.ResetCondition(cs);
		}
		/*
		 * 支配状態にならない
		 */
		public static bool IsResistDominated(CharStatus cs)
		{
			if(ConditionParamBerserk.GetBerserk(cs) > 0){ return true; }
			return false;
		}
	}
}
