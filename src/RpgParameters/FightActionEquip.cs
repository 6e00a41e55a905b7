/*
 * A combat action that lets a character change weapons and shield during a fight. Setup clears
 * both selections and builds only the right-hand candidate list from the baggage. The left-hand
 * list is built by a separate call and leaves out the weapon already chosen for the right hand, so
 * the right choice has to be made first. Execute applies the selections, with a null selection
 * emptying that hand, and then clears both selections. The action cannot be picked while the
 * character is under enemy control.
 */
using System;
using System.Collections.Generic;

namespace RpgParameters
{
    public class FightActionEquip : FightAction
    {
        /// <summary>
        /// Items chosen for this action; null means that hand ends up empty when Execute runs.
        /// </summary>
        protected ItemParameter ref_right_item;
        protected ItemParameter ref_left_item;

        /// <summary>
        /// The properties hand out these same list objects, and each Make call clears and refills
        /// them, so a caller holding a reference sees the contents change.
        /// </summary>
        protected List<ItemParameter> right_items = new List<ItemParameter>();
        protected List<ItemParameter> left_items = new List<ItemParameter>();

        public FightActionEquip(CharStatus cs)
            : base(cs)
        {
        }

        public override string ActionName
        {
            get { return "装備"; }
        }

        public override bool IsActionSelectable
        {
            get
            {
                if (!base.IsActionSelectable) return false;
                if (ref_cs.CharCondition.IsEnemyControl()) return false;
                return true;
            }
        }

        public List<ItemParameter> EquipableRightItems
        {
            get { return right_items; }
        }

        public List<ItemParameter> EquipableLeftItems
        {
            get { return left_items; }
        }

        public ItemParameter SelectedRightItem
        {
            get { return ref_right_item; }
            set { ref_right_item = value; }
        }

        public ItemParameter SelectedLeftItem
        {
            get { return ref_left_item; }
            set { ref_left_item = value; }
        }

        public override void SetupAction(CharGroup mg, CharGroup eg)
        {
            base.SetupAction(mg, eg);
            ref_right_item = null;
            ref_left_item = null;
            // The left list is not built here because it depends on ref_right_item; call
            // MakeEquipableLeftItemList after the right item is chosen.
            MakeEquipableRightItemList();
        }

        public override void UpdateAction()
        {
            base.UpdateAction();
            // Only the selections are reset; the candidate lists keep their last contents until
            // rebuilt.
            ref_right_item = null;
            ref_left_item = null;
        }

        public int MakeEquipableRightItemList()
        {
            right_items.Clear();

            // 鞄の中のアイテムを順次探して右武器として装備できるものをリストアップ
            foreach (ItemParameter ip in ref_cs.BaggageItems)
            {
                // Only weapons are offered for the right hand; shields and other baggage items are
                // skipped.
                if (ip is WeaponParameter)
                {
                    WeaponParameter wp = (WeaponParameter)ip;
                    if (ref_cs.IsEquipable(wp))
                    {
                        right_items.Add(ip);
                    }
                }
            }
            return right_items.Count;
        }

        public int MakeEquipableLeftItemList()
        {
            left_items.Clear();

            // 鞄の中のアイテムを順次探して左武器として装備できるものをリストアップ
            foreach (ItemParameter ip in ref_cs.BaggageItems)
            {
                if (ip is WeaponParameter)
                {
                    WeaponParameter wp = (WeaponParameter)ip;
                    // A left weapon must pass the left-hand check, be one-handed and not be the
                    // weapon selected for the right hand.
                    if (ref_cs.IsEquipableLeftWeapon(wp))
                        if (!wp.IsTwoHanded && wp != ref_right_item)
                            left_items.Add(ip);
                }
                else if (ip is ShieldParameter)
                {
                    // Shields get only the general equip check; a two-handed right weapon is
                    // handled by IsSelectableLeft instead.
                    ShieldParameter sp = (ShieldParameter)ip;
                    if (ref_cs.IsEquipable(sp))
                    {
                        left_items.Add(ip);
                    }
                }
            }
            return left_items.Count;
        }

        public bool IsSelectableLeft()
        {
            // The left hand is free when nothing is chosen on the right or the right item is a
            // one-handed weapon; a two-handed weapon or any non-weapon right item gives false.
            if (SelectedRightItem == null) return true;
            if (SelectedRightItem is WeaponParameter)
            {
                WeaponParameter wp = (WeaponParameter)SelectedRightItem;
                if (!wp.IsTwoHanded) return true;
            }
            return false;
        }

        public override void Execute(RpgLogger log, Random rnd)
        {
            // Returns before anything changes, so the selections stay set in this case.
            if (!ref_cs.IsConditionEnable)
            {
                log.AddLine(ref_cs.CharName + "は装備の変更ができなかった");
                return;
            }

            // 装備を変更
            if (this.SelectedRightItem != null)
                ref_cs.Equip(SelectedRightItem);
            else ref_cs.WeaponParamMain = null;

            if (this.SelectedLeftItem != null)
                ref_cs.EquipLeft(this.SelectedLeftItem);
            else
            {
                // With no left selection both left slots are emptied, whatever was equipped there
                // before.
                ref_cs.ShieldParam = null;
                ref_cs.WeaponParamLeft = null;
            }

            log.AddLine(ref_cs.CharName + "は装備を変更した");

            ref_right_item = null;
            ref_left_item = null;
        }

        public override string ActionMessage()
        {
            // Four cases: nothing chosen means bare hands, one side names that item, and both name
            // right then left.
            if (this.SelectedRightItem == null && this.SelectedLeftItem == null)
                return "素手で戦う";

            if (this.SelectedRightItem != null && this.SelectedLeftItem == null)
                return this.SelectedRightItem.ItemName + "を装備する";

            if (this.SelectedRightItem == null && this.SelectedLeftItem != null)
                return this.SelectedLeftItem.ItemName + "を装備する";

            return this.SelectedRightItem.ItemName + "と" + this.SelectedLeftItem.ItemName + "を装備する";
        }
    }
}
