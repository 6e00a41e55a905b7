/*
 * Moves unequipped items between the baggage of two characters, each picked from the same list.
 * Both combo boxes hold the names in the order of ref_chars, so a selected index is also an index
 * into that list. Changing either combo box reloads both list boxes. Each arrow button gives
 * moveItem the list box to read plus the giving and the receiving combo box. Baggage lists are
 * changed in place on the caller's character objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// キャラクタの間でアイテムを渡す
    /// </summary>
    public class ItemTradeForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBoxFrom;
        private System.Windows.Forms.ListBox listBoxFrom;
        private System.Windows.Forms.Button buttonToRight;
        private System.Windows.Forms.Button buttonToLeft;
        private System.Windows.Forms.ComboBox comboBoxTo;
        private System.Windows.Forms.ListBox listBoxTo;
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
            comboBoxFrom = new System.Windows.Forms.ComboBox();
            listBoxFrom = new System.Windows.Forms.ListBox();
            buttonToRight = new System.Windows.Forms.Button();
            buttonToLeft = new System.Windows.Forms.Button();
            comboBoxTo = new System.Windows.Forms.ComboBox();
            listBoxTo = new System.Windows.Forms.ListBox();
            buttonClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // comboBoxFrom
            // 
            comboBoxFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxFrom.Location = new System.Drawing.Point(8, 8);
            comboBoxFrom.Name = "comboBoxFrom";
            comboBoxFrom.Size = new System.Drawing.Size(184, 20);
            comboBoxFrom.TabIndex = 0;
            comboBoxFrom.SelectedIndexChanged += new System.EventHandler(comboBox_SelectedIndexChanged);
            // 
            // listBoxFrom
            // 
            listBoxFrom.Location = new System.Drawing.Point(8, 36);
            listBoxFrom.Name = "listBoxFrom";
            listBoxFrom.Size = new System.Drawing.Size(184, 212);
            listBoxFrom.TabIndex = 1;
            // 
            // buttonToRight
            // 
            buttonToRight.Location = new System.Drawing.Point(200, 96);
            buttonToRight.Name = "buttonToRight";
            buttonToRight.Size = new System.Drawing.Size(80, 24);
            buttonToRight.TabIndex = 2;
            buttonToRight.Text = "→";
            buttonToRight.UseVisualStyleBackColor = true;
            buttonToRight.Click += new System.EventHandler(buttonToRight_Click);
            // 
            // buttonToLeft
            // 
            buttonToLeft.Location = new System.Drawing.Point(200, 128);
            buttonToLeft.Name = "buttonToLeft";
            buttonToLeft.Size = new System.Drawing.Size(80, 24);
            buttonToLeft.TabIndex = 3;
            buttonToLeft.Text = "←";
            buttonToLeft.UseVisualStyleBackColor = true;
            buttonToLeft.Click += new System.EventHandler(buttonToLeft_Click);
            // 
            // comboBoxTo
            // 
            comboBoxTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxTo.Location = new System.Drawing.Point(288, 8);
            comboBoxTo.Name = "comboBoxTo";
            comboBoxTo.Size = new System.Drawing.Size(184, 20);
            comboBoxTo.TabIndex = 4;
            comboBoxTo.SelectedIndexChanged += new System.EventHandler(comboBox_SelectedIndexChanged);
            // 
            // listBoxTo
            // 
            listBoxTo.Location = new System.Drawing.Point(288, 36);
            listBoxTo.Name = "listBoxTo";
            listBoxTo.Size = new System.Drawing.Size(184, 212);
            listBoxTo.TabIndex = 5;
            // 
            // buttonClose
            // 
            buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonClose.Location = new System.Drawing.Point(392, 256);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(80, 24);
            buttonClose.TabIndex = 6;
            buttonClose.Text = "閉じる";
            buttonClose.UseVisualStyleBackColor = true;
            // 
            // ItemTradeForm
            // 
            CancelButton = buttonClose;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(480, 288);
            Controls.Add(comboBoxFrom);
            Controls.Add(listBoxFrom);
            Controls.Add(buttonToRight);
            Controls.Add(buttonToLeft);
            Controls.Add(comboBoxTo);
            Controls.Add(listBoxTo);
            Controls.Add(buttonClose);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ItemTradeForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "アイテム交換";
            ResumeLayout(false);
            PerformLayout();
        }

        protected List<CharStatus> ref_chars;

        public ItemTradeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// アイテムをやり取りするキャラクタ
        /// </summary>
        public void Init(List<CharStatus> chars)
        {
            // Must be set before SelectedIndex is assigned below, because that assignment raises
            // SelectedIndexChanged, which reads ref_chars.
            ref_chars = chars;
            foreach (CharStatus cs in chars)
            {
                comboBoxFrom.Items.Add(cs.CharName);
                comboBoxTo.Items.Add(cs.CharName);
            }
            // Example with three characters: the left box starts on the first and the right box on
            // the second. With one character the right box stays unselected, and moveItem refuses
            // every move.
            if (chars.Count > 0) comboBoxFrom.SelectedIndex = 0;
            if (chars.Count > 1) comboBoxTo.SelectedIndex = 1;
        }

        private void updateLists()
        {
            listBoxFrom.Items.Clear();
            // A box with no selection leaves its list empty, because a SelectedIndex of -1 cannot
            // index ref_chars.
            if (comboBoxFrom.SelectedIndex >= 0) listBoxFrom.Items.AddRange(ref_chars[comboBoxFrom.SelectedIndex].BaggageItems.ToArray());
            listBoxTo.Items.Clear();
            if (comboBoxTo.SelectedIndex >= 0) listBoxTo.Items.AddRange(ref_chars[comboBoxTo.SelectedIndex].BaggageItems.ToArray());
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateLists();
        }

        // 選んだアイテムを別のキャラクタの持ち物へ移す
        private void moveItem(ListBox lb, ComboBox from, ComboBox to)
        {
            ItemParameter itm = (ItemParameter)lb.SelectedItem;
            // A missing item, an unselected side, or giving to the same character returns
            // silently.
            if (itm == null || from.SelectedIndex < 0 || to.SelectedIndex < 0 || from.SelectedIndex == to.SelectedIndex) return;
            CharStatus src = ref_chars[from.SelectedIndex];
            CharStatus dst = ref_chars[to.SelectedIndex];
            if (ItemSelectForm.IsEquipped(src, itm))
            {
                MessageBox.Show("装備中のため渡せません");
                return;
            }
            if (dst.BaggageItems.Count >= CharStatus.MaxItemNum)
            {
                MessageBox.Show(dst.CharName + "の持ち物がいっぱいです");
                return;
            }
            // Remove and Add run only after both checks pass, so a refused move leaves both lists
            // unchanged.
            src.BaggageItems.Remove(itm);
            dst.BaggageItems.Add(itm);
            updateLists();
        }

        private void buttonToRight_Click(object sender, EventArgs e)
        {
            moveItem(listBoxFrom, comboBoxFrom, comboBoxTo);
        }

        private void buttonToLeft_Click(object sender, EventArgs e)
        {
            // The arguments are reversed: the right-hand list gives and the left-hand character
            // receives.
            moveItem(listBoxTo, comboBoxTo, comboBoxFrom);
        }
    }
}
