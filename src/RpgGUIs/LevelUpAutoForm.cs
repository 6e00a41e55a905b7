/*
 * Shows a read-only list of skills that were learned or raised automatically. The caller fills it
 * through Setup, which appends up to four lists in a fixed order and prefixes each entry with a
 * learned or level-up label. A single placeholder line is added when nothing was listed. The OK
 * button is both the accept and the cancel button, so Enter and Esc both close the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 自動で習得・レベルアップしたスキルの表示
    /// </summary>
    public class LevelUpAutoForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox listBoxSkills;
        private System.Windows.Forms.Button buttonOk;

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
            listBoxSkills = new System.Windows.Forms.ListBox();
            buttonOk = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // listBoxSkills
            // 
            listBoxSkills.Location = new System.Drawing.Point(8, 8);
            listBoxSkills.Name = "listBoxSkills";
            listBoxSkills.Size = new System.Drawing.Size(264, 184);
            listBoxSkills.TabIndex = 0;
            // 
            // buttonOk
            // 
            buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonOk.Location = new System.Drawing.Point(96, 200);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(80, 24);
            buttonOk.TabIndex = 1;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            // 
            // LevelUpAutoForm
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(280, 232);
            Controls.Add(listBoxSkills);
            Controls.Add(buttonOk);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LevelUpAutoForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "スキル習得";
            ResumeLayout(false);
            PerformLayout();
        }

        public LevelUpAutoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 自動で習得・レベルアップしたスキルを表示する(どのリストもnullでよい)
        /// </summary>
        public void Setup(List<SkillParameter.SkillKinds> newRace, List<SkillParameter.SkillKinds> upRace,
            List<SkillParameter.SkillKinds> newClass, List<SkillParameter.SkillKinds> upClass)
        {
            // This call order fixes the display order: race skills before class skills, and new
            // skills before raised ones within each. Setup only appends, so a second call on the
            // same form adds the entries again.
            addSkills("習得", newRace);
            addSkills("レベルアップ", upRace);
            addSkills("習得", newClass);
            addSkills("レベルアップ", upClass);
            // This is checked after all four lists, so the placeholder appears only when every
            // list was null or empty.
            if (listBoxSkills.Items.Count == 0)
            {
                listBoxSkills.Items.Add("新しく覚えたスキルはありません");
            }
        }

        private void addSkills(string head, List<SkillParameter.SkillKinds> lst)
        {
            // A null list is skipped, which is what lets the caller pass null for any of the four
            // lists.
            if (lst == null) return;
            foreach (SkillParameter.SkillKinds sk in lst)
            {
                listBoxSkills.Items.Add(head + " : " + SkillParameter.GetSkillName(sk));
            }
        }
    }
}
