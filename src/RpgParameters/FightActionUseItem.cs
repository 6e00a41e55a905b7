/*
 * Runs the battle "use item" command. SetupAction clears any earlier choice and rebuilds the list
 * of bag items usable in battle at the character's current level. A caller then fills
 * SelectedItem, and optionally Target, before Execute. Execute applies the chosen item if it is a
 * potion, drops it from the bag when use succeeds, and clears the selection.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RpgParameters
{
public class FightActionUseItem : FightAction, IFightActionTargetableItems
{
	protected ItemParameter ref_item;
	protected List<ItemParameter> usable_items = new List<ItemParameter>();
	protected CharStatus ref_target;
	protected List<CharStatus> usable_chars = new List<CharStatus>(26);

	public FightActionUseItem(CharStatus cs): base(cs) {}

	// public methods =======================================
	public override string ActionName {
		get { return "アイテム"; }
	}
	public override bool IsActionSelectable
	{
		get
		{
			if (!base.IsActionSelectable) { return false; }
			// The command is hidden while the character is under enemy control, in addition to the
			// base checks.
			if (ref_cs.CharCondition.IsEnemyControl()) { return false; }
			return true;
		}
	}

	public List<ItemParameter> TargetableItems
	{
		get { return usable_items; }
	}

	public ItemParameter  SelectedItem
	{
		get { return ref_item; }
		set { ref_item = value; }
	}

	public List<CharStatus> TargetableChars
	{
		get { return usable_chars; }
	}

	public CharStatus Target
	{
		get { return ref_target; }
		set { ref_target = value; }
	}
	
	public override void SetupAction(CharGroup mg, CharGroup  eg)
	{
		base.SetupAction(mg, eg);
		ref_item = null;
		ref_target = null;
		int n = MakeUsableItemList();
	}
	public override void UpdateAction()
	{
		base.UpdateAction();
		ref_item = null;
		ref_target = null;
	}
	/// <summary>
	/// Rebuilds from scratch each call. An item qualifies only if it is usable in fights and its
	/// UnderLevel does not exceed the character's level, e.g. UnderLevel 5 is excluded at CharLevel
	/// 4 and included at 5. Returns the resulting count.
	/// </summary>
	public int MakeUsableItemList()
	{
		usable_items.Clear();
		foreach (ItemParameter p in ref_cs.BaggageItems)
		{
			if (p.IsUsableFight && p.UnderLevel <= ref_cs.CharLevel)
			{
			usable_items.Add(p);
			}
		}
		return usable_items.Count;
	}
	// execute action
	public override void Execute(RpgLogger log, Random rnd)
	{
		if (SelectedItem == null) { return; }
		// Only PotionParameter items have an effect here, and they are used on ref_cs, the acting
		// character, rather than on Target. Other item types fall through and just clear the
		// selection.
		if (SelectedItem is PotionParameter)
		{
			PotionParameter p = (PotionParameter)SelectedItem;
			if (p.UseItem(ref_cs, rnd, log))
			{
				// The potion leaves the baggage only when UseItem reports success, so a failed use
				// keeps it.
				ref_cs.BaggageItems.Remove(p);
			}
		}
		// Clearing after execution means a repeated Execute without a new selection returns
		// immediately.
		ref_item = null;
		ref_target = null;
	}
	public override string ActionMessage()
	{
		if (SelectedItem == null) { return "アイテムがない"; }
		return SelectedItem.ItemName + "を使う";
	}
}
}
