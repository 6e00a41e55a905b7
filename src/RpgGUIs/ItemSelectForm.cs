/*
 * Moves items one at a time between a character's baggage and a storage list whose capacity the
 * caller supplies. Init stores the character, the storage list and its capacity. Each button then
 * checks its limit, removes the item from one list, adds it to the other, and redraws both list
 * boxes and the count label. The lists passed in are changed in place, so the caller sees the
 * result without reading anything back. IsEquipped is also used by the trade dialog to keep
 * equipped items with their owner.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 持ち物と倉庫の間でアイテムを移す
    /// </summary>
    public class ItemSelectForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelBaggage;
        private System.Windows.Forms.ListBox listBoxBaggage;
        private System.Windows.Forms.Button buttonToSouko;
        private System.Windows.Forms.Button buttonToBaggage;
        private System.Windows.Forms.Label labelSouko;
        private System.Windows.Forms.ListBox listBoxSouko;
        private System.Windows.Forms.Button buttonClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            labelBaggage = new System.Windows.Forms.Label();
            listBoxBaggage = new System.Windows.Forms.ListBox();
            buttonToSouko = new System.Windows.Forms.Button();
            buttonToBaggage = new System.Windows.Forms.Button();
            labelSouko = new System.Windows.Forms.Label();
            listBoxSouko = new System.Windows.Forms.ListBox();
            buttonClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // labelBaggage
            // 
            labelBaggage.Location = new System.Drawing.Point(8, 8);
            labelBaggage.Name = "labelBaggage";
            labelBaggage.Size = new System.Drawing.Size(184, 16);
            labelBaggage.Text = "持ち物";
            // 
            // listBoxBaggage
            // 
            listBoxBaggage.Location = new System.Drawing.Point(8, 28);
            listBoxBaggage.Name = "listBoxBaggage";
            listBoxBaggage.Size = new System.Drawing.Size(184, 220);
            listBoxBaggage.TabIndex = 0;
            // 
            // buttonToSouko
            // 
            buttonToSouko.Location = new System.Drawing.Point(200, 96);
            buttonToSouko.Name = "buttonToSouko";
            buttonToSouko.Size = new System.Drawing.Size(80, 24);
            buttonToSouko.TabIndex = 1;
            buttonToSouko.Text = "倉庫へ →";
            buttonToSouko.UseVisualStyleBackColor = true;
            buttonToSouko.Click += new System.EventHandler(buttonToSouko_Click);
            // 
            // buttonToBaggage
            // 
            buttonToBaggage.Location = new System.Drawing.Point(200, 128);
            buttonToBaggage.Name = "buttonToBaggage";
            buttonToBaggage.Size = new System.Drawing.Size(80, 24);
            buttonToBaggage.TabIndex = 2;
            buttonToBaggage.Text = "← 持ち物へ";
            buttonToBaggage.UseVisualStyleBackColor = true;
            buttonToBaggage.Click += new System.EventHandler(buttonToBaggage_Click);
            // 
            // labelSouko
            // 
            labelSouko.Location = new System.Drawing.Point(288, 8);
            labelSouko.Name = "labelSouko";
            labelSouko.Size = new System.Drawing.Size(184, 16);
            labelSouko.Text = "倉庫";
            // 
            // listBoxSouko
            // 
            listBoxSouko.Location = new System.Drawing.Point(288, 28);
            listBoxSouko.Name = "listBoxSouko";
            listBoxSouko.Size = new System.Drawing.Size(184, 220);
            listBoxSouko.TabIndex = 3;
            // 
            // buttonClose
            // 
            buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonClose.Location = new System.Drawing.Point(392, 256);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(80, 24);
            buttonClose.TabIndex = 4;
            buttonClose.Text = "閉じる";
            buttonClose.UseVisualStyleBackColor = true;
            // 
            // ItemSelectForm
            // 
            CancelButton = buttonClose;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(480, 288);
            Controls.Add(labelBaggage);
            Controls.Add(listBoxBaggage);
            Controls.Add(buttonToSouko);
            Controls.Add(buttonToBaggage);
            Controls.Add(labelSouko);
            Controls.Add(listBoxSouko);
            Controls.Add(buttonClose);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ItemSelectForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "持ち物";
            ResumeLayout(false);
            PerformLayout();
        }

        protected CharStatus ref_cs;
        /// <summary>
        /// Storage list from the caller. Add and Remove act on it directly.
        /// </summary>
        protected List<ItemParameter> ref_items;
        /// <summary>
        /// Capacity of ref_items only. The baggage limit comes from CharStatus.MaxItemNum instead.
        /// </summary>
        protected int max_items;

        public ItemSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 持ち物と倉庫の間でアイテムを移す
        /// </summary>
        /// <param name="cs">キャラクタ</param>
        /// <param name="items">倉庫</param>
        /// <param name="max">倉庫に入る最大数</param>
        public void Init(CharStatus cs, List<ItemParameter> items, int max)
        {
            ref_cs = cs;
            ref_items = items;
            max_items = max;
            Text = cs.CharName + " の持ち物";
            updateLists();
        }

        private void updateLists()
        {
            listBoxBaggage.Items.Clear();
            listBoxBaggage.Items.AddRange(ref_cs.BaggageItems.ToArray());
            listBoxSouko.Items.Clear();
            listBoxSouko.Items.AddRange(ref_items.ToArray());
            // Example: 3 stored items with a capacity of 20 shows 倉庫 3/20.
            labelSouko.Text = "倉庫 " + ref_items.Count + "/" + max_items;
        }

        private void buttonToSouko_Click(object sender, EventArgs e)
        {
            ItemParameter itm = (ItemParameter)listBoxBaggage.SelectedItem;
            if (itm == null) return;
            // Equipped items must stay in the baggage. This check runs before the capacity check,
            // so its message is the one shown when both apply.
            if (IsEquipped(ref_cs, itm))
            {
                MessageBox.Show("装備中のため移せません");
                return;
            }
            if (ref_items.Count >= max_items)
            {
                MessageBox.Show("倉庫がいっぱいです");
                return;
            }
            ref_cs.BaggageItems.Remove(itm);
            ref_items.Add(itm);
            updateLists();
        }

        private void buttonToBaggage_Click(object sender, EventArgs e)
        {
            ItemParameter itm = (ItemParameter)listBoxSouko.SelectedItem;
            if (itm == null) return;
            // The move goes ahead only while the baggage holds fewer than MaxItemNum items.
            if (ref_cs.BaggageItems.Count >= CharStatus.MaxItemNum)
            {
                MessageBox.Show("持ち物がいっぱいです");
                return;
            }
            ref_items.Remove(itm);
            ref_cs.BaggageItems.Add(itm);
            updateLists();
        }

        /// <summary>
        /// 装備中のアイテムか
        /// </summary>
        public static bool IsEquipped(CharStatus cs, ItemParameter itm)
        {
            // Compares the item with all four slots. A null item would match any empty slot, but
            // every caller here returns earlier on null.
            return itm == cs.WeaponParamMain || itm == cs.WeaponParamLeft || itm == cs.ShieldParam || itm == cs.ArmorParame;
        }
    }
}
