/*
 * Collects a new character's name, race and class. The race and class combos hold display names in
 * the same order as the races and classes arrays, so GetRace and GetRpgClass turn the selected
 * index back into an enum. OK closes with DialogResult.OK only when the trimmed name is non-empty
 * and not already in the list given to Setup. The caller then reads the choices through the
 * getters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// キャラクタ作成（種族・職業・名前を決める）
    /// </summary>
    public class CreateCharForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelRace;
        private System.Windows.Forms.ComboBox comboBoxRace;
        private System.Windows.Forms.Label labelClass;
        private System.Windows.Forms.ComboBox comboBoxClass;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        // 選択できる種族と職業（コンボボックスの並び順）
        private static readonly BaseParameter.Races[] races = {
            BaseParameter.Races.Human, BaseParameter.Races.Elf, BaseParameter.Races.Dwarf, BaseParameter.Races.Minotaur };
        private static readonly CharStatus.Classes[] classes = {
            CharStatus.Classes.Fighter, CharStatus.Classes.Thief, CharStatus.Classes.Wizard, CharStatus.Classes.Priest };

        /// <summary>
        /// Only read, to check for duplicate names; null skips that check.
        /// </summary>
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
            labelName = new System.Windows.Forms.Label();
            textBoxName = new System.Windows.Forms.TextBox();
            labelRace = new System.Windows.Forms.Label();
            comboBoxRace = new System.Windows.Forms.ComboBox();
            labelClass = new System.Windows.Forms.Label();
            comboBoxClass = new System.Windows.Forms.ComboBox();
            buttonOk = new System.Windows.Forms.Button();
            buttonCancel = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // labelName
            // 
            labelName.Location = new System.Drawing.Point(8, 11);
            labelName.Name = "labelName";
            labelName.Size = new System.Drawing.Size(60, 20);
            labelName.Text = "名前";
            // 
            // textBoxName
            // 
            textBoxName.Location = new System.Drawing.Point(72, 8);
            textBoxName.MaxLength = 10;
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new System.Drawing.Size(144, 19);
            textBoxName.TabIndex = 0;
            // 
            // labelRace
            // 
            labelRace.Location = new System.Drawing.Point(8, 43);
            labelRace.Name = "labelRace";
            labelRace.Size = new System.Drawing.Size(60, 20);
            labelRace.Text = "種族";
            // 
            // comboBoxRace
            // 
            comboBoxRace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxRace.Items.AddRange(new object[] {
            SkillParameter.CategoryNameRaceHuman,
            SkillParameter.CategoryNameRaceElf,
            SkillParameter.CategoryNameRaceDwarf,
            SkillParameter.CategoryNameRaceMinotaur});
            comboBoxRace.Location = new System.Drawing.Point(72, 40);
            comboBoxRace.Name = "comboBoxRace";
            comboBoxRace.Size = new System.Drawing.Size(144, 20);
            comboBoxRace.TabIndex = 1;
            // 
            // labelClass
            // 
            labelClass.Location = new System.Drawing.Point(8, 75);
            labelClass.Name = "labelClass";
            labelClass.Size = new System.Drawing.Size(60, 20);
            labelClass.Text = "職業";
            // 
            // comboBoxClass
            // 
            comboBoxClass.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxClass.Items.AddRange(new object[] {
            SkillParameter.CategoryNameClassFighter,
            SkillParameter.CategoryNameClassThief,
            SkillParameter.CategoryNameClassWizard,
            SkillParameter.CategoryNameClassPriest});
            comboBoxClass.Location = new System.Drawing.Point(72, 72);
            comboBoxClass.Name = "comboBoxClass";
            comboBoxClass.Size = new System.Drawing.Size(144, 20);
            comboBoxClass.TabIndex = 2;
            // 
            // buttonOk
            // 
            buttonOk.Location = new System.Drawing.Point(56, 108);
            buttonOk.Name = "buttonOk";
            buttonOk.Size = new System.Drawing.Size(75, 24);
            buttonOk.TabIndex = 3;
            buttonOk.Text = "OK";
            buttonOk.UseVisualStyleBackColor = true;
            buttonOk.Click += new System.EventHandler(buttonOk_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Location = new System.Drawing.Point(141, 108);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new System.Drawing.Size(75, 24);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "キャンセル";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // CreateCharForm
            // 
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(226, 142);
            Controls.Add(labelName);
            Controls.Add(textBoxName);
            Controls.Add(labelRace);
            Controls.Add(comboBoxRace);
            Controls.Add(labelClass);
            Controls.Add(comboBoxClass);
            Controls.Add(buttonOk);
            Controls.Add(buttonCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CreateCharForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "キャラクタ作成";
            ResumeLayout(false);
            PerformLayout();
        }

        public CreateCharForm()
        {
            InitializeComponent();
            // Preselecting index 0 keeps the getters from indexing the arrays with -1.
            comboBoxRace.SelectedIndex = 0;
            comboBoxClass.SelectedIndex = 0;
        }

        /// <summary>
        /// 作成済みのキャラクタ（名前の重複を調べる）
        /// </summary>
        public void Setup(List<CharStatus> chars)
        {
            ref_chars = chars;
        }

        public BaseParameter.Races GetRace()
        {
            return races[comboBoxRace.SelectedIndex];
        }

        public CharStatus.Classes GetRpgClass()
        {
            return classes[comboBoxClass.SelectedIndex];
        }

        public string GetCharName()
        {
            // Surrounding whitespace is trimmed, so "  Bob " becomes "Bob" and an all-space name
            // counts as empty.
            return textBoxName.Text.Trim();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            string name = GetCharName();
            if (name.Length == 0)
            {
                MessageBox.Show("名前を入力してください");
                return;
            }
            // The comparison is exact and case-sensitive against each existing CharName.
            if (ref_chars != null && ref_chars.Exists(c => c.CharName == name))
            {
                MessageBox.Show("同じ名前のキャラクタがいます");
                return;
            }
            // Setting DialogResult closes the dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
