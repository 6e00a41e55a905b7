/*
 * Lets the user put a character's carried items into the right hand, left hand, shield or armour
 * slot, or take them off. Init must run first: it stores the character in ref_cs, lists the
 * baggage and fills the slot summary. Each button reads the selected list item, changes ref_cs and
 * then rebuilds the summary label. The item list is filled only in Init and is not rebuilt by the
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 持ち物から武器・盾・鎧を装備する
    /// </summary>
    public class EquipForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelEquip;
        private System.Windows.Forms.ListBox listBoxItems;
        private System.Windows.Forms.Button buttonEquip;
        private System.Windows.Forms.Button buttonEquipLeft;
        private System.Windows.Forms.Button buttonRemove;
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
            labelEquip = new System.Windows.Forms.Label();
            listBoxItems = new System.Windows.Forms.ListBox();
            buttonEquip = new System.Windows.Forms.Button();
            buttonEquipLeft = new System.Windows.Forms.Button();
            buttonRemove = new System.Windows.Forms.Button();
            buttonClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // labelEquip
            // 
            labelEquip.Location = new System.Drawing.Point(8, 8);
            labelEquip.Name = "labelEquip";
            labelEquip.Size = new System.Drawing.Size(304, 64);
            labelEquip.Text = "";
            // 
            // listBoxItems
            // 
            listBoxItems.Location = new System.Drawing.Point(8, 80);
            listBoxItems.Name = "listBoxItems";
            listBoxItems.Size = new System.Drawing.Size(208, 184);
            listBoxItems.TabIndex = 0;
            // 
            // buttonEquip
            // 
            buttonEquip.Location = new System.Drawing.Point(224, 80);
            buttonEquip.Name = "buttonEquip";
            buttonEquip.Size = new System.Drawing.Size(88, 24);
            buttonEquip.TabIndex = 1;
            buttonEquip.Text = "装備";
            buttonEquip.UseVisualStyleBackColor = true;
            buttonEquip.Click += new System.EventHandler(buttonEquip_Click);
            // 
            // buttonEquipLeft
            // 
            buttonEquipLeft.Location = new System.Drawing.Point(224, 112);
            buttonEquipLeft.Name = "buttonEquipLeft";
            buttonEquipLeft.Size = new System.Drawing.Size(88, 24);
            buttonEquipLeft.TabIndex = 2;
            buttonEquipLeft.Text = "左手に装備";
            buttonEquipLeft.UseVisualStyleBackColor = true;
            buttonEquipLeft.Click += new System.EventHandler(buttonEquipLeft_Click);
            // 
            // buttonRemove
            // 
            buttonRemove.Location = new System.Drawing.Point(224, 144);
            buttonRemove.Name = "buttonRemove";
            buttonRemove.Size = new System.Drawing.Size(88, 24);
            buttonRemove.TabIndex = 3;
            buttonRemove.Text = "外す";
            buttonRemove.UseVisualStyleBackColor = true;
            buttonRemove.Click += new System.EventHandler(buttonRemove_Click);
            // 
            // buttonClose
            // 
            buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonClose.Location = new System.Drawing.Point(224, 240);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(88, 24);
            buttonClose.TabIndex = 4;
            buttonClose.Text = "閉じる";
            buttonClose.UseVisualStyleBackColor = true;
            // 
            // EquipForm
            // 
            CancelButton = buttonClose;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(320, 272);
            Controls.Add(labelEquip);
            Controls.Add(listBoxItems);
            Controls.Add(buttonEquip);
            Controls.Add(buttonEquipLeft);
            Controls.Add(buttonRemove);
            Controls.Add(buttonClose);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EquipForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "装備";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Character being edited, set by Init. The buttons act on this object itself, so the
        /// caller sees the changes after the dialog closes.
        /// </summary>
        protected CharStatus ref_cs;

        public EquipForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 持ち物から装備するキャラクタ
        /// </summary>
        public void Init(CharStatus cs)
        {
            ref_cs = cs;
            Text = cs.CharName + " の装備";
            listBoxItems.Items.Clear();
            listBoxItems.Items.AddRange(cs.BaggageItems.ToArray());
            updateEquip();
        }

        private void updateEquip()
        {
            // Rebuilds the four-line slot summary. An empty slot shows as なし through itemName.
            labelEquip.Text = "右手 : " + itemName(ref_cs.WeaponParamMain) + "\n左手 : " + itemName(ref_cs.WeaponParamLeft)
                + "\n盾 : " + itemName(ref_cs.ShieldParam) + "\n鎧 : " + itemName(ref_cs.ArmorParame);
        }

        private static string itemName(ItemParameter itm)
        {
            return (itm == null) ? "なし" : itm.ItemName;
        }

        private void buttonEquip_Click(object sender, EventArgs e)
        {
            ItemParameter itm = (ItemParameter)listBoxItems.SelectedItem;
            if (itm == null) return;
            // Equip decides whether the item can be equipped and in which slot. On false only a
            // message is shown, and the label is refreshed either way.
            if (!ref_cs.Equip(itm))
            {
                MessageBox.Show("装備できません");
            }
            updateEquip();
        }

        private void buttonEquipLeft_Click(object sender, EventArgs e)
        {
            ItemParameter itm = (ItemParameter)listBoxItems.SelectedItem;
            if (itm == null) return;
            if (!ref_cs.EquipLeft(itm))
            {
                MessageBox.Show("左手に装備できません");
            }
            updateEquip();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            ItemParameter itm = (ItemParameter)listBoxItems.SelectedItem;
            if (itm == null) return;
            // Every slot equal to the selected item is cleared, so an item held in two slots is
            // freed from both. An item that is not equipped changes nothing.
            if (itm == ref_cs.WeaponParamMain) ref_cs.WeaponParamMain = null;
            if (itm == ref_cs.WeaponParamLeft) ref_cs.WeaponParamLeft = null;
            if (itm == ref_cs.ShieldParam) ref_cs.ShieldParam = null;
            if (itm == ref_cs.ArmorParame) ref_cs.ArmorParame = null;
            updateEquip();
        }
    }
}
