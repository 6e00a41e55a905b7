/*
 * Base for turn-limited conditions that also carry a strength value; setting only ever raises the
 * turn count and strength, and resetting zeroes both.
 */
namespace RpgParameters
{
	public abstract class ConditionParamEnchantBase : ConditionParamTurn
	{
		protected int enchant_value;

		public ConditionParamEnchantBase() : base() { }

		public int EnchantValue
		{
			get { return this.enchant_value; }
		}

		public virtual bool SetCondition(CharStatus cs, int nTurn, int nEnchant, RpgLogger log = null)
		{
			if (!IsAvailable) { return false; }

			// Max-merge: a shorter or weaker reapplication leaves the longer or stronger one in
			// place.
			if (this.past_turn < nTurn)
			{
				this.past_turn = nTurn;
			}
			if (this.enchant_value < nEnchant)
			{
				this.enchant_value = nEnchant;
			}

			return true;
		}

		public override void ResetCondition(CharStatus cs)
		{
			this.past_turn = 0;
			this.enchant_value = 0;
		}

	}
}
