/*
 * Shows a character list with multiple selection. Delete removes the selected entries from both
 * the list box and the caller's list itself, so removals take effect at once rather than on close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// キャラクタ削除
    /// </summary>
    public class DeleteCharForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBoxChars;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonClose;

        protected List<CharStatus> ref_chars;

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
            listBoxChars = new System.Windows.Forms.ListBox();
            buttonDelete = new System.Windows.Forms.Button();
            buttonClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // listBoxChars
            // 
            listBoxChars.Location = new System.Drawing.Point(8, 8);
            listBoxChars.Name = "listBoxChars";
            listBoxChars.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            listBoxChars.Size = new System.Drawing.Size(184, 220);
            listBoxChars.TabIndex = 0;
            // 
            // buttonDelete
            // 
            buttonDelete.Location = new System.Drawing.Point(200, 8);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new System.Drawing.Size(80, 24);
            buttonDelete.TabIndex = 1;
            buttonDelete.Text = "削除";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
            // 
            // buttonClose
            // 
            buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonClose.Location = new System.Drawing.Point(200, 204);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(80, 24);
            buttonClose.TabIndex = 2;
            buttonClose.Text = "閉じる";
            buttonClose.UseVisualStyleBackColor = true;
            // 
            // DeleteCharForm
            // 
            CancelButton = buttonClose;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(288, 236);
            Controls.Add(listBoxChars);
            Controls.Add(buttonDelete);
            Controls.Add(buttonClose);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "DeleteCharForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "キャラクタ削除";
            ResumeLayout(false);
        }

        public DeleteCharForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 削除する対象のキャラクタリスト
        /// </summary>
        public void Setup(List<CharStatus> chars)
        {
            ref_chars = chars;
            listBoxChars.Items.AddRange(chars.ToArray());
        }

        // 選んだキャラクタをリストから取り除く
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // The selection is copied first, because removing from Items would change
            // SelectedItems while it is being enumerated.
            List<CharStatus> sel = new List<CharStatus>();
            foreach (CharStatus cs in listBoxChars.SelectedItems)
            {
                sel.Add(cs);
            }
            foreach (CharStatus cs in sel)
            {
                // Removes the entry from the caller's list directly, so the deletion holds even
                // though the dialog returns no data.
                ref_chars.Remove(cs);
                listBoxChars.Items.Remove(cs);
            }
        }
    }
}
