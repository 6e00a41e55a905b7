/*
 * Lets the player switch a character's current class. Setup fills the combo with the four levelled
 * classes minus the current one, keeping class_lst parallel to the combo entries. OK writes the
 * chosen class straight into the character; cancel leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 職業を変える
    /// </summary>
    public class ClassChangeForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCurrent;
        private System.Windows.Forms.ComboBox comboBoxClass;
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
            labelCurrent = new System.Windows.Forms.Label();
            comboBoxClass = new System.Windows.Forms.ComboBox();
            buttonOk = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // labelCurrent
            // 
            labelCurrent.Location = new System.Drawing.Point(8, 8);
            labelCurrent.Name = "labelCurrent";
            labelCurrent.Size = new System.Drawing.Size(208, 16);
            labelCurrent.Text = "";
            // 
            // comboBoxClass
            // 
            comboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxClass.Location = new System.Drawing.Point(8, 32);
            comboBoxClass.Name = "comboBoxClass";
            comboBoxClass.Size = new System.Drawing.Size(208, 20);
            comboBoxClass.TabIndex = 0;
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(56, 64);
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
            buttonCancel.Location = new System.Drawing.Point(141, 64);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 24);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ClassChangeForm
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(226, 96);
            Controls.Add(labelCurrent);
            Controls.Add(comboBoxClass);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ClassChangeForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "クラスチェンジ";
            ResumeLayout(false);
            PerformLayout();
        }

        // レベルを持つ職業
        private static readonly CharStatus.Classes[] classes = {
            CharStatus.Classes.Fighter, CharStatus.Classes.Thief, CharStatus.Classes.Wizard, CharStatus.Classes.Priest };

        protected CharStatus ref_cs;
        /// <summary>
        /// Entry i here is the class shown at combo index i.
        /// </summary>
        protected List<CharStatus.Classes> class_lst = new List<CharStatus.Classes>();

        public ClassChangeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 職業を変えるキャラクタ(今の職業以外のレベルを持つ職業に変えられる)
        /// </summary>
        public void Setup(CharStatus cs)
        {
            ref_cs = cs;
            labelCurrent.Text = cs.CharName + " : 今の職業は" + CharStatusForm.ClassName(cs.CurrentClass);
            foreach (CharStatus.Classes c in classes)
            {
                // For example, a current Wizard gives Fighter, Thief, Priest, and choosing index 2
                // yields Priest.
                if (c == cs.CurrentClass) continue;
                class_lst.Add(c);
                comboBoxClass.Items.Add(CharStatusForm.ClassName(c));
            }
            // At least three entries are always added, so index 0 exists.
            comboBoxClass.SelectedIndex = 0;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            ref_cs.CurrentClass = class_lst[comboBoxClass.SelectedIndex];
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
