/*
 * Lets the user tick which characters form the party that enters the tower, allowing from one to
 * CharGroup.MaxMyGroupMember members. Init adds the candidates to the checked list. The OK button
 * checks the count before closing with OK, and the caller then reads GetSelected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 塔に入るパーティを選ぶ
    /// </summary>
    public class GroupingForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckedListBox checkedListBoxChars;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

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
            label1 = new System.Windows.Forms.Label();
            checkedListBoxChars = new System.Windows.Forms.CheckedListBox();
            buttonOk = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(8, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(184, 16);
            label1.Text = "パーティメンバー(最大" + CharGroup.MaxMyGroupMember + "人)";
            // 
            // checkedListBoxChars
            // 
            checkedListBoxChars.CheckOnClick = true;
            checkedListBoxChars.Location = new System.Drawing.Point(8, 28);
            checkedListBoxChars.Name = "checkedListBoxChars";
            checkedListBoxChars.Size = new System.Drawing.Size(184, 200);
            checkedListBoxChars.TabIndex = 0;
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(200, 28);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(80, 24);
            buttonOk.TabIndex = 1;
            buttonOk.Text = "塔に入る";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(200, 204);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(80, 24);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // GroupingForm
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(288, 236);
            Controls.Add(label1);
            Controls.Add(checkedListBoxChars);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "GroupingForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "パーティ編成";
            ResumeLayout(false);
        }

        public GroupingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 選べるキャラクタ
        /// </summary>
        public void Init(List<CharStatus> chars)
        {
            // Items are appended, not replaced, so calling Init twice lists each character twice.
            checkedListBoxChars.Items.AddRange(chars.ToArray());
        }

        /// <summary>
        /// 選んだメンバー（リストの順）
        /// </summary>
        public List<CharStatus> GetSelected()
        {
            List<CharStatus> lst = new List<CharStatus>();
            // CheckedItems follows list order, not the order in which the boxes were ticked.
            foreach (CharStatus cs in checkedListBoxChars.CheckedItems)
            {
                lst.Add(cs);
            }
            return lst;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            int n = checkedListBoxChars.CheckedItems.Count;
            // Example with a limit of 4: 0 or 5 ticks show the message and keep the dialog open,
            // while 1 to 4 set DialogResult, which closes the modal dialog.
            if (n == 0 || n > CharGroup.MaxMyGroupMember)
            {
                MessageBox.Show("メンバーは1人から" + CharGroup.MaxMyGroupMember + "人まで選んでください");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
