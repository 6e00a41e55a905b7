/*
 * Holds what a fight yields: experience, gold, a list of found items and whether they came from a
 * treasure chest.
 */
using System.Collections.Generic;

namespace RpgParameters
{
	public class FightReward
	{
		public const int MaxFoundItem = 10;

		protected int enemy_exp;
		protected int enemy_gold;
		protected List<ItemParameter> enemy_items;
		protected bool is_treasure_chest = false;

		/// <summary>
		/// Leaves the item list null and both amounts at 0.
		/// </summary>
		public FightReward()
		{
		}
		public FightReward(int ep, int gp, List<ItemParameter> lst)
		{
			this.enemy_exp = ep;
			this.enemy_gold = gp;
			// Stores the caller's list itself, so later changes to that list show here.
			this.enemy_items = lst;
		}
		public int GivesExp
		{
			get { return this.enemy_exp; }
			set { this.enemy_exp = value; }
		}
		public int GivesGold
		{
			get { return this.enemy_gold; }
			set { this.enemy_gold = value; }
		}
		public List<ItemParameter> FoundItems
		{
			get { return this.enemy_items; }
			set { this.enemy_items = value; }
		}
		public bool IsTreasureChest
		{
			get { return this.is_treasure_chest; }
			set { this.is_treasure_chest = value; }
		}

	}
}
