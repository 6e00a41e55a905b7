/*
 * Lets a character choose which learned spells to ready, up to a maximum number. Setup fills the
 * checked list in the order of the skills list and pre-ticks each spell whose kind appears in
 * setKinds. GetSelectedSkills maps ticked indices back into that same list. The OK handler rejects
 * too many ticks; otherwise it sets DialogResult.OK, which closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 唱える魔法の準備
    /// </summary>
    public class PrepareMagicForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.CheckedListBox checkedListBoxMagic;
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
            labelCount = new System.Windows.Forms.Label();
            checkedListBoxMagic = new System.Windows.Forms.CheckedListBox();
            buttonOk = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // labelCount
            // 
            labelCount.Location = new System.Drawing.Point(8, 8);
            labelCount.Name = "labelCount";
            labelCount.Size = new System.Drawing.Size(264, 16);
            labelCount.Text = "";
            // 
            // checkedListBoxMagic
            // 
            checkedListBoxMagic.CheckOnClick = true;
            checkedListBoxMagic.Location = new System.Drawing.Point(8, 28);
            checkedListBoxMagic.Name = "checkedListBoxMagic";
            checkedListBoxMagic.Size = new System.Drawing.Size(264, 200);
            checkedListBoxMagic.TabIndex = 0;
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(104, 236);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(80, 24);
            buttonOk.TabIndex = 1;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(192, 236);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(80, 24);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // PrepareMagicForm
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(280, 268);
            Controls.Add(labelCount);
            Controls.Add(checkedListBoxMagic);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PrepareMagicForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "魔法選択";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Held by reference: list box index i corresponds to ref_skills[i], so this list must not
        /// be reordered while the form is open.
        /// </summary>
        protected List<SkillParameter> ref_skills;
        /// <summary>
        /// The tick limit is only checked when OK is pressed, not while boxes are being ticked.
        /// </summary>
        protected int max_num;

        public PrepareMagicForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 唱える魔法を選ぶ
        /// </summary>
        /// <param name="skills">習得している魔法</param>
        /// <param name="max">選べる最大数</param>
        /// <param name="setKinds">今選んでいる魔法</param>
        public void Setup(List<SkillParameter> skills, int max, List<SkillParameter.SkillKinds> setKinds)
        {
            ref_skills = skills;
            max_num = max;
            labelCount.Text = max + "個まで選択";
            foreach (SkillParameter sp in skills)
            {
                // When setKinds is null, nothing starts ticked. A kind in setKinds that matches no
                // learned skill is ignored. If the pre-ticked spells already exceed max, OK is
                // refused until some are unticked.
                checkedListBoxMagic.Items.Add(sp.SkillName, setKinds != null && setKinds.Contains(sp.Skillkind));
            }
        }

        /// <summary>
        /// 選んだ魔法
        /// </summary>
        public List<SkillParameter> GetSelectedSkills()
        {
            List<SkillParameter> lst = new List<SkillParameter>();
            foreach (int i in checkedListBoxMagic.CheckedIndices)
            {
                lst.Add(ref_skills[i]);
            }
            return lst;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (checkedListBoxMagic.CheckedIndices.Count > max_num)
            {
                MessageBox.Show(max_num + "個まで選んでください");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
