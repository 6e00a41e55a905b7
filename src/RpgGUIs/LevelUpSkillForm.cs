/*
 * Lets the player tick skills to learn or level up from a candidate list, with a limit on how
 * many. Setup keeps the candidate list and fills the checked list box in the same order, so a box
 * index maps directly to an index in skill_kinds. GetSelectedSkills and the details label both
 * rely on that mapping. The OK handler enforces the limit and sets DialogResult only when the
 * limit is respected. Cancel closes the dialog through its designer-set DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// 選択して習得・レベルアップするスキルを選ぶ
    /// </summary>
    public class LevelUpSkillForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.CheckedListBox checkedListBoxSkills;
        private System.Windows.Forms.Label labelDetails;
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
            checkedListBoxSkills = new System.Windows.Forms.CheckedListBox();
            labelDetails = new System.Windows.Forms.Label();
            buttonOk = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // labelCount
            // 
            labelCount.Location = new System.Drawing.Point(8, 8);
            labelCount.Name = "labelCount";
            labelCount.Size = new System.Drawing.Size(264, 16);
            labelCount.Text = "選択";
            // 
            // checkedListBoxSkills
            // 
            checkedListBoxSkills.CheckOnClick = true;
            checkedListBoxSkills.Location = new System.Drawing.Point(8, 28);
            checkedListBoxSkills.Name = "checkedListBoxSkills";
            checkedListBoxSkills.Size = new System.Drawing.Size(264, 164);
            checkedListBoxSkills.TabIndex = 0;
            checkedListBoxSkills.SelectedIndexChanged += new System.EventHandler(checkedListBoxSkills_SelectedIndexChanged);
            // 
            // labelDetails
            // 
            labelDetails.Location = new System.Drawing.Point(8, 196);
            labelDetails.Name = "labelDetails";
            labelDetails.Size = new System.Drawing.Size(264, 52);
            labelDetails.Text = "";
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(104, 252);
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
            buttonCancel.Location = new System.Drawing.Point(192, 252);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(80, 24);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // LevelUpSkillForm
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(280, 284);
            Controls.Add(labelCount);
            Controls.Add(checkedListBoxSkills);
            Controls.Add(labelDetails);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LevelUpSkillForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "スキル選択";
            ResumeLayout(false);
            PerformLayout();
        }

        // 選べるスキル(リストの並び順)
        protected List<SkillParameter.SkillKinds> skill_kinds;
        // 選べる最大数
        protected int max_count;

        public LevelUpSkillForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 選択して習得するスキルの設定
        /// </summary>
        /// <param name="cs">対象キャラクタ</param>
        /// <param name="kinds">選べるスキル</param>
        /// <param name="count">選べる最大数</param>
        /// <param name="isClass">職業のスキルならtrue、種族のスキルならfalse</param>
        public void Setup(CharStatus cs, List<SkillParameter.SkillKinds> kinds, int count, bool isClass)
        {
            // The list is kept by reference, not copied. Its order must not change while the form
            // is open, because list box indices are looked up in it.
            skill_kinds = kinds;
            max_count = count;
            Text = (isClass ? "職業" : "種族") + "スキル選択";
            labelCount.Text = cs.CharName + " : " + count + "個まで選択";
            foreach (SkillParameter.SkillKinds sk in kinds)
            {
                // 習得済みならレベルも表示する
                SkillParameter sp = cs.Skills.GetLearnedSkill(sk);
                checkedListBoxSkills.Items.Add((sp != null) ? sp.ToString() : SkillParameter.GetSkillName(sk));
            }
        }

        /// <summary>
        /// 選択したスキル
        /// </summary>
        public List<SkillParameter.SkillKinds> GetSelectedSkills()
        {
            List<SkillParameter.SkillKinds> lst = new List<SkillParameter.SkillKinds>();
            // CheckedIndices runs in ascending index order. The result therefore follows the order
            // of kinds, not the order in which the user ticked the boxes.
            foreach (int i in checkedListBoxSkills.CheckedIndices)
            {
                lst.Add(skill_kinds[i]);
            }
            return lst;
        }

        private void checkedListBoxSkills_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = checkedListBoxSkills.SelectedIndex;
            // SelectedIndex is -1 when no row is selected. In that case the label is cleared
            // instead of indexing skill_kinds with -1.
            labelDetails.Text = (i < 0) ? "" : SkillParameter.GetSkillDetails(skill_kinds[i]);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Ticking more boxes than allowed is possible while editing and is only checked here.
            // For example, with max_count 2 and three boxes ticked, a message is shown and the
            // dialog stays open. buttonOk has no designer DialogResult, so setting it here is what
            // closes the modal dialog.
            if (checkedListBoxSkills.CheckedIndices.Count > max_count)
            {
                MessageBox.Show(max_count + "個まで選んでください");
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
