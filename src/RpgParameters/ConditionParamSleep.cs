/*
 * Sleep condition that rolls a resistance check both when applied and on every turn update: undead
 * or berserk characters always resist, and others resist when a 0–99 roll falls below ResistValue.
 * A successful check during an update wakes the character and clears the condition; otherwise the
 * inherited turn countdown runs and may end it.
 */
using System;

namespace RpgParameters
{
	public class ConditionParamSleep : ConditionParamTurn
	{
		public static readonly string CDetails = "行動不能になる。\n攻撃を受けるか、数ターンで終了。";

		/// <summary>
		/// Default 20 means rolls 0–19 out of 0–99 resist, a 20% chance per check.
		/// </summary>
		protected int resist_value = 20;

		public ConditionParamSleep() : base() { }

		public override ConditionParameter.ConditionKinds ConditionKind
		{
			get { return ConditionParameter.ConditionKinds.Sleep; }
		}
		public override string ConditionName
		{
			get { return "睡眠"; }
		}

		public int ResistValue
		{
			get { return this.resist_value; }
			set { this.resist_value = value; }
		}


		// 状態セット
		public override bool SetCondition(CharStatus cs, int n, Random rnd, RpgLogger log = null)
		{
			// A resisted application leaves the condition untouched and reports false.
			if (IsResistSleep(cs, rnd))
			{
				return false;
			}
			return base.SetCondition(cs, n, rnd, log);
		}
		// 状態を更新 false=無変化，true=状態違い（切れたなど）
		public override bool UpdateCondition(CharStatus cs, Random rnd, RpgLogger log = null)
		{
			// Returns false when the condition is not active, and also when the resist roll wakes
			// the character; returns true after the base update runs, whether or not the sleep
			// ended.
			if (!IsEnableCondition) { return false; }

			// 耐性
			if (IsResistSleep(cs, rnd))
			{
				if(log!=null)log.AddLine(cs.CharName + "は目覚めた");
				this.ResetCondition(cs);
				return false;
			}

			// 時間経過
			base.UpdateCondition(cs, rnd, log);

			// 時間経過で終了
			if (!IsEnableCondition)
			{
				if(log!=null)log.AddLine(cs.CharName + "は目覚めた");
				return true;
			}

			return true;
		}


		public override object Clone()
		{
			ConditionParamSleep con = new ConditionParamSleep();
			con.is_available = this.is_available;
			con.past_turn = this.past_turn;
			con.ResistValue = this.ResistValue;
			return con;
		}


		// 使用する状態のスルーを取得
		public static ConditionParamSleep GetCondition(CharStatus cs)
		{
			return (ConditionParamSleep)cs.CharCondition.GetCondition(ConditionParameter.ConditionKinds.Sleep);
		}

		public static bool SetSleep(CharStatus cs, int t, Random rnd)
		{
			ConditionParamSleep con = ConditionParamSleep.GetCondition(cs);
			return con.SetCondition(cs, t, rnd);
		}

		// 眠らないか
		public static bool IsResistSleep(CharStatus cs, Random rnd)
		{
			if (ConditionParamUndead.IsUndead(cs))
			{
				return true;
			}
			if (ConditionParamBerserk.GetBerserk(cs) > 0)
			{
				return true;
			}

			ConditionParamSleep con = ConditionParamSleep.GetCondition(cs);
			int rt = rnd.Next(100);
			if (rt < con.ResistValue)
			{
				return true;
			}

			return false;
		}


	}

}
