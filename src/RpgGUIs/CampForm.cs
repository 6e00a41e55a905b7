/*
 * Runs the party menu in the dungeon. Init stores the party, the random source and the view to
 * repaint, then fills the member list and the target combo. Selecting a member lists that member's
 * camp-usable magics and baggage items. The Use button applies the chosen entry to the target
 * picked by index, appends the log text and rebuilds both lists. Init must run before the form is
 * shown, because every handler reads the stored references.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RpgParameters;

namespace RpgGUIs
{
    /// <summary>
    /// ダンジョンでのキャンプ(パーティのメニュー)
    /// </summary>
    public class CampForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMembers;
        private System.Windows.Forms.ListBox listBoxMembers;
        private System.Windows.Forms.Button buttonStatus;
        private System.Windows.Forms.Button buttonEquip;
        private System.Windows.Forms.Label labelUse;
        private System.Windows.Forms.ListBox listBoxUse;
        private System.Windows.Forms.Label labelTarget;
        private System.Windows.Forms.ComboBox comboBoxTarget;
        private System.Windows.Forms.Button buttonUse;
        private System.Windows.Forms.TextBox textBoxLog;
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
            labelMembers = new System.Windows.Forms.Label();
            listBoxMembers = new System.Windows.Forms.ListBox();
            buttonStatus = new System.Windows.Forms.Button();
            buttonEquip = new System.Windows.Forms.Button();
            labelUse = new System.Windows.Forms.Label();
            listBoxUse = new System.Windows.Forms.ListBox();
            labelTarget = new System.Windows.Forms.Label();
            comboBoxTarget = new System.Windows.Forms.ComboBox();
            buttonUse = new System.Windows.Forms.Button();
            textBoxLog = new System.Windows.Forms.TextBox();
            buttonClose = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // labelMembers
            // 
            labelMembers.Location = new System.Drawing.Point(8, 8);
            labelMembers.Name = "labelMembers";
            labelMembers.Size = new System.Drawing.Size(184, 16);
            labelMembers.Text = "メンバー";
            // 
            // listBoxMembers
            // 
            listBoxMembers.Location = new System.Drawing.Point(8, 28);
            listBoxMembers.Name = "listBoxMembers";
            listBoxMembers.Size = new System.Drawing.Size(184, 148);
            listBoxMembers.TabIndex = 0;
            listBoxMembers.SelectedIndexChanged += new System.EventHandler(listBoxMembers_SelectedIndexChanged);
            // 
            // buttonStatus
            // 
            buttonStatus.Location = new System.Drawing.Point(8, 184);
            buttonStatus.Name = "buttonStatus";
            buttonStatus.Size = new System.Drawing.Size(88, 24);
            buttonStatus.TabIndex = 1;
            buttonStatus.Text = "ステータス";
            buttonStatus.UseVisualStyleBackColor = true;
            buttonStatus.Click += new System.EventHandler(buttonStatus_Click);
            // 
            // buttonEquip
            // 
            buttonEquip.Location = new System.Drawing.Point(104, 184);
            buttonEquip.Name = "buttonEquip";
            buttonEquip.Size = new System.Drawing.Size(88, 24);
            buttonEquip.TabIndex = 2;
            buttonEquip.Text = "装備";
            buttonEquip.UseVisualStyleBackColor = true;
            buttonEquip.Click += new System.EventHandler(buttonEquip_Click);
            // 
            // labelUse
            // 
            labelUse.Location = new System.Drawing.Point(200, 8);
            labelUse.Name = "labelUse";
            labelUse.Size = new System.Drawing.Size(224, 16);
            labelUse.Text = "使える魔法・アイテム";
            // 
            // listBoxUse
            // 
            listBoxUse.Location = new System.Drawing.Point(200, 28);
            listBoxUse.Name = "listBoxUse";
            listBoxUse.Size = new System.Drawing.Size(224, 124);
            listBoxUse.TabIndex = 3;
            // 
            // labelTarget
            // 
            labelTarget.Location = new System.Drawing.Point(200, 159);
            labelTarget.Name = "labelTarget";
            labelTarget.Size = new System.Drawing.Size(48, 16);
            labelTarget.Text = "対象";
            // 
            // comboBoxTarget
            // 
            comboBoxTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxTarget.Location = new System.Drawing.Point(248, 156);
            comboBoxTarget.Name = "comboBoxTarget";
            comboBoxTarget.Size = new System.Drawing.Size(176, 20);
            comboBoxTarget.TabIndex = 4;
            // 
            // buttonUse
            // 
            buttonUse.Location = new System.Drawing.Point(344, 184);
            buttonUse.Name = "buttonUse";
            buttonUse.Size = new System.Drawing.Size(80, 24);
            buttonUse.TabIndex = 5;
            buttonUse.Text = "使う";
            buttonUse.UseVisualStyleBackColor = true;
            buttonUse.Click += new System.EventHandler(buttonUse_Click);
            // 
            // textBoxLog
            // 
            textBoxLog.Multiline = true;
            textBoxLog.ReadOnly = true;
            textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            textBoxLog.Location = new System.Drawing.Point(8, 216);
            textBoxLog.Name = "textBoxLog";
            textBoxLog.Size = new System.Drawing.Size(416, 96);
            textBoxLog.TabIndex = 7;
            // 
            // buttonClose
            // 
            buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonClose.Location = new System.Drawing.Point(344, 320);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(80, 24);
            buttonClose.TabIndex = 6;
            buttonClose.Text = "閉じる";
            buttonClose.UseVisualStyleBackColor = true;
            // 
            // CampForm
            // 
            CancelButton = buttonClose;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(432, 352);
            Controls.Add(labelMembers);
            Controls.Add(listBoxMembers);
            Controls.Add(buttonStatus);
            Controls.Add(buttonEquip);
            Controls.Add(labelUse);
            Controls.Add(listBoxUse);
            Controls.Add(labelTarget);
            Controls.Add(comboBoxTarget);
            Controls.Add(buttonUse);
            Controls.Add(textBoxLog);
            Controls.Add(buttonClose);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CampForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "キャンプ";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The caller's party, changed in place (baggage removal, magic and item effects), so
        /// results remain after the form closes.
        /// </summary>
        protected CharGroup ref_grp;
        protected Random ref_rnd;
        protected Control ref_view;
        // キャンプには敵がいない
        protected CharGroup no_enemy;

        public CampForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// キャンプを始める
        /// </summary>
        /// <param name="grp">パーティ</param>
        /// <param name="rnd">乱数</param>
        /// <param name="view">閉じた後に描き直すダンジョンのビュー</param>
        public void Init(CharGroup grp, Random rnd, Control view)
        {
            ref_grp = grp;
            ref_rnd = rnd;
            ref_view = view;
            // Passed as the enemy side to targeting and magic calls so no enemies are in play.
            no_enemy = new CharGroup();
            no_enemy.Init(0);
            textBoxLog.Clear();
            // Selecting index 0 raises SelectedIndexChanged, which fills the usable list for the
            // first member.
            updateMembers(0);
        }

        private CharStatus SelectedMember
        {
            get { return (CharStatus)listBoxMembers.SelectedItem; }
        }

        private void updateMembers(int sel)
        {
            listBoxMembers.Items.Clear();
            comboBoxTarget.Items.Clear();
            foreach (CharStatus cs in ref_grp.Members)
            {
                listBoxMembers.Items.Add(cs);
                // Combo entries are added in the same order as Members, so the combo index maps
                // straight back to ref_grp.Members in buttonUse_Click.
                comboBoxTarget.Items.Add(cs.CharName + " HP " + cs.HitPoint + "/" + cs.MaxHitPoint + " " + cs.GetConditionString());
            }
            // The guard leaves nothing selected when the party is empty.
            if (sel < listBoxMembers.Items.Count) listBoxMembers.SelectedIndex = sel;
            if (comboBoxTarget.Items.Count > 0) comboBoxTarget.SelectedIndex = 0;
        }

        // 選んだメンバーがキャンプで使える魔法とアイテム
        private void listBoxMembers_SelectedIndexChanged(object sender, EventArgs e)
        {
            listBoxUse.Items.Clear();
            CharStatus cs = SelectedMember;
            // A member whose condition is not enabled gets an empty usable list.
            if (cs == null || !cs.IsConditionEnable) return;
            // A magic is listed only when it is set, learned, is a SkillParamMagic and is usable
            // in camp.
            foreach (SkillParameter.SkillKinds kind in cs.CharMagics.SetMagics)
            {
                SkillParamMagic magic = cs.Skills.GetLearnedSkill(kind) as SkillParamMagic;
                if (magic != null && magic.IsUsableCamp)
                {
                    listBoxUse.Items.Add(magic);
                }
            }
            foreach (ItemParameter itm in cs.BaggageItems)
            {
                if (itm.IsUsableCamp)
                {
                    listBoxUse.Items.Add(itm);
                }
            }
        }

        private void buttonStatus_Click(object sender, EventArgs e)
        {
            if (SelectedMember == null) return;
            using (CharStatusForm f = new CharStatusForm())
            {
                f.Setup(SelectedMember);
                f.ShowDialog();
            }
        }

        private void buttonEquip_Click(object sender, EventArgs e)
        {
            if (SelectedMember == null) return;
            using (EquipForm f = new EquipForm())
            {
                f.Init(SelectedMember);
                f.ShowDialog();
            }
        }

        // 選んだ魔法かアイテムを対象のメンバーに使う
        private void buttonUse_Click(object sender, EventArgs e)
        {
            CharStatus cs = SelectedMember;
            if (cs == null || listBoxUse.SelectedItem == null || comboBoxTarget.SelectedIndex < 0) return;
            // Depends on combo order matching Members, as built in updateMembers.
            CharStatus target = ref_grp.Members[comboBoxTarget.SelectedIndex];
            RpgLogger log = new RpgLogger();
            log.IsDetails = false;
            if (listBoxUse.SelectedItem is SkillParamMagic)
            {
                SkillParamMagic magic = (SkillParamMagic)listBoxUse.SelectedItem;
                List<CharStatus> targets = magic.MakeTargetables(cs, ref_grp, no_enemy);
                // A null target list puts no limit on the target. Otherwise a target outside the
                // list only logs a message, and nothing is spent.
                if (targets != null && !targets.Contains(target))
                {
                    log.AddLine(target.CharName + "には使えない");
                }
                else
                {
                    magic.UseMagic(cs, target, ref_grp, no_enemy, ref_rnd, log);
                }
            }
            else if (listBoxUse.SelectedItem is PotionParameter)
            {
                PotionParameter p = (PotionParameter)listBoxUse.SelectedItem;
                // The potion leaves the baggage only when UseItem reports success.
                if (p.UseItem(target, ref_rnd, log))
                {
                    cs.BaggageItems.Remove(p);
                }
            }
            // Logger lines end in \n, and the multiline TextBox needs Environment.NewLine to break
            // lines.
            textBoxLog.AppendText(log.OutputString().Replace("\n", Environment.NewLine));
            // The rebuild refreshes HP and condition text, and reselecting the member reloads the
            // usable list, so a used potion disappears.
            updateMembers(listBoxMembers.SelectedIndex);
        }

        // ダンジョンに戻ったら描き直す
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // Repaints the dungeon view once the menu is gone.
            if (ref_view != null) ref_view.Invalidate();
        }
    }
}
