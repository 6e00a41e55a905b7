/*
 * A dialog that renames one character while keeping names unique within a given list. Init stores
 * the character and the list and shows the current name. On OK the trimmed text is checked for
 * emptiness and for clashes with other characters. Only then is it written into the character's
 * base parameters and the dialog closed with OK; Cancel leaves the character unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// キャラクタの名前を変える
    /// </summary>
    public class RenameForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxName;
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
            textBoxName = new System.Windows.Forms.TextBox();
            buttonOk = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(8, 11);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(60, 16);
            label1.Text = "新しい名前";
            // 
            // textBoxName
            // 
            textBoxName.MaxLength = 10;
            textBoxName.Location = new System.Drawing.Point(72, 8);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new System.Drawing.Size(144, 19);
            textBoxName.TabIndex = 0;
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(56, 40);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(75, 24);
            buttonOk.TabIndex = 1;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(141, 40);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 24);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // RenameForm
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(226, 72);
            Controls.Add(label1);
            Controls.Add(textBoxName);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "RenameForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "名前変更";
            ResumeLayout(false);
            PerformLayout();
        }

        protected CharStatus ref_cs;
        protected List<CharStatus> ref_chars;

        public RenameForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 名前を変えるキャラクタと、名前の重複を調べるキャラクタリスト
        /// </summary>
        public void Init(CharStatus cs, List<CharStatus> chars)
        {
            ref_cs = cs;
            ref_chars = chars;
            textBoxName.Text = cs.CharName;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Because of Trim, a name made only of spaces counts as empty, and the stored name has
            // no leading or trailing spaces.
            string name = textBoxName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("名前を入力してください");
                return;
            }
            // The character being renamed is excluded by reference, so keeping its own name
            // passes. Names are compared with ordinary case-sensitive string equality.
            if (ref_chars.Exists(c => c != ref_cs && c.CharName == name))
            {
                MessageBox.Show("同じ名前のキャラクタがいます");
                return;
            }
            ref_cs.BaseParam.CharName = name;
            DialogResult = DialogResult.OK;
        }
    }
}
