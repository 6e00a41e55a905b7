/*
 * Shows a party-management dialog: Setup keeps the caller's party and item lists and fills the
 * owner-drawn list box with the same CharStatus objects, and each button opens a sub-dialog for
 * the selected member. Most sub-dialogs receive the member object directly, so any edits they make
 * land in the caller's list. Level-up is the exception: it works on a clone and writes it back to
 * both the list box and the party list only after every dialog in the sequence is accepted. Setup
 * must run before the form is shown, and GetData can copy the list box items back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using RpgParameters;

namespace RpgGUIs {
	/// <summary>
	/// パーティメンバの設定を行うフォーム
	/// </summary>
	public partial class CharMenuForm : Form {
		/// <summary>
		/// The caller's lists are kept by reference, and the buttons that index ref_chars with the
		/// list box selection rely on Setup having added members in this same order.
		/// </summary>
		List<CharStatus> ref_chars = null;
		List<ItemParameter> ref_items = null;
		int _maxItemNum = 0;

		/// <summary>
		/// キャラクターのメニューを初期化
		/// </summary>
		public CharMenuForm() {
			InitializeComponent();
		}

		/// <summary>
		/// パーティメンバーのステータスをセットアップ
		/// </summary>
		/// <param name="cs_lst">セットアップするステータスリスト</param>
		/// <param name="itms">所持品リスト</param>
		public void Setup(List<CharStatus> cs_lst, List<ItemParameter> itms, int maxItemNum) {
			ref_chars = cs_lst;
			ref_items = itms;
			_maxItemNum = maxItemNum;
			foreach (CharStatus cs in cs_lst) {
				listBox1.Items.Add(cs);
			}
		}

		/// <summary>
		/// キャラクターのステータスを得る
		/// </summary>
		/// <param name="cs_lst">キャラクターのステータスリスト（出力先）</param>
		public void GetData(List<CharStatus> cs_lst) {
			// The loop runs over cs_lst.Count, so cs_lst must have no more entries than the list
			// box.
			for (int i = 0; i < cs_lst.Count; i++) {
				cs_lst[i] = (CharStatus)listBox1.Items[i];
			}
		}

		private void listBox1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			// The list box is owner-drawn and can ask to draw with index -1 when it has no items,
			// so that case is skipped.
			if (e.Index < 0) {
				return;
			}
			using (SolidBrush b = new SolidBrush(e.BackColor)) {
				using (SolidBrush f = new SolidBrush(e.ForeColor)) {
					CharStatus p = (CharStatus)listBox1.Items[e.Index];
					// Each row shows the name and level, for example "Alice lvl 5".
					string s = p.CharName + " lvl " + p.CharLevel;
					e.Graphics.FillRectangle(b, e.Bounds);
					e.Graphics.DrawString(s, e.Font, f, e.Bounds);
				}
			}
		}

		private void buttonNew_Click(object sender, EventArgs e) {
		}

		private void buttonLvlup_Click(object sender, EventArgs e) {
			if (listBox1.SelectedItem == null) {
				return;
			}
			CharStatus r = (CharStatus)listBox1.SelectedItem;
			// The level cap is 20.
			if (r.CharLevel >= 20) {
				MessageBox.Show("これ以上レベルアップはできません");
				return;
			}
			int i;
			// If experience is short, the remaining amount is shown instead, for example
			// LevelUpExp 200 and CharExp 150 show 50.
			if (r.CharExp < r.LevelUpExp) {
				i = r.LevelUpExp - r.CharExp;
				MessageBox.Show("次のレベルアップまで" + i);
				return;
			}
			// Every change below goes to the clone, so returning from a cancelled dialog leaves
			// the original member untouched.
			CharStatus cs = (CharStatus)r.Clone();
			cs.CharExp -= cs.LevelUpExp;
			// The leftover experience is halved, for example 300 - 200 = 100, which leaves 50.
			cs.CharExp = cs.CharExp / 2;
			CharStatus.Classes c = cs.CurrentClass;
			switch (c) {
				case CharStatus.Classes.Fighter:
					cs.FighterLevel++;
					break;
				case CharStatus.Classes.Thief:
					cs.ThiefLevel++;
					break;
				case CharStatus.Classes.Wizard:
					cs.WizardLevel++;
					break;
				case CharStatus.Classes.Priest:
					cs.PriestLevel++;
					break;
			}
			// Experience is clamped to one below the next threshold, so one click never earns more
			// than one level.
			if (cs.CharExp >= cs.LevelUpExp) {
				cs.CharExp = cs.LevelUpExp - 1;
			}

			// レベルアップ系の処理
			if ((cs.CharLevel % 2) == 0) {
				using (LevelUpStatusForm f = new LevelUpStatusForm()) {
					f.Setup(cs, 10);
					if (f.ShowDialog() != DialogResult.OK) {
						return;
					}
					cs.BaseParam.Strength += f.AddStr;
					cs.BaseParam.Agility += f.AddAgi;
					cs.BaseParam.Dexterity += f.AddDex;
					cs.BaseParam.Vitality += f.AddVit;
					cs.BaseParam.Intelligence += f.AddInt;
					cs.BaseParam.Spiritual += f.AddSpr;
					cs.BaseParam.Charisma += f.AddChr;
					cs.BaseParam.Luck += f.AddLuc;
				}
			}

			// 自動的にレベルアップするスキル
			List<SkillParameter.SkillKinds> a1 = CharSkills.AutoLevelUpRaceSkill(cs);
			if (a1 != null) {
				cs.Skills.AddOrLevelupSkills(a1, cs);
			}
			// 自動的にレベルアップするスキル
			List<SkillParameter.SkillKinds> a2 = CharSkills.AutoLevelUpClassSkill(cs);
			if (a2 != null) {
				cs.Skills.AddOrLevelupSkills(a2, cs);
			}
			// 自動的に覚えるスキル
			List<SkillParameter.SkillKinds> a3 = CharSkills.AutoNewLearningRaceSkill(cs);
			if (a3 != null) {
				cs.Skills.SetSkills(a3, cs);
			}
			List<SkillParameter.SkillKinds> a4 = CharSkills.AutoNewLearningClassSkill(cs);
			if (a4 != null) {
				cs.Skills.SetSkills(a4, cs);
			}

			// スキルレベルアップ・魔法自動習得表示
			using (LevelUpAutoForm f = new LevelUpAutoForm()) {
				// The race and class lists are passed even when null, so the summary form receives
				// them as they are.
				f.Setup(a3, a1, a4, a2);
				f.ShowDialog();
			}

			// 選択して覚えることができるスキル
			List<SkillParameter.SkillKinds> skls = CharSkills.SelectLearnableRaceSkill(cs);
			if ((skls != null) && (skls.Count > 0)) {
				using (LevelUpSkillForm f = new LevelUpSkillForm()) {
					// The final argument is false here and true for the class-skill selection
					// below, and both allow one pick.
					f.Setup(cs, skls, 1, false);
					if (f.ShowDialog() != DialogResult.OK) {
						return;
					}
					List<SkillParameter.SkillKinds> s = f.GetSelectedSkills();
					cs.Skills.AddOrLevelupSkills(s, cs);
				}
			}
			List<SkillParameter.SkillKinds> cskls = CharSkills.SelectLearnableClassSkill(cs);
			if ((cskls != null) && (cskls.Count > 0)) {
				using (LevelUpSkillForm f = new LevelUpSkillForm()) {
					f.Setup(cs, cskls, 1, true);
					if (f.ShowDialog() != DialogResult.OK) {
						return;
					}
					List<SkillParameter.SkillKinds> s = f.GetSelectedSkills();
					cs.Skills.AddOrLevelupSkills(s, cs);
				}
			}

			cs.UpdateConditionAvailable();
			cs.Recovery();
			cs.CharMagics.SetMagicNum(cs);
			// The clone replaces the original in the list box and in the caller's party list.
			// IndexOf finds the original object r.
			listBox1.Items[listBox1.SelectedIndex] = cs;

			int idx = ref_chars.IndexOf(r);
			ref_chars[idx] = cs;
		}

		private void buttonMagic_Click(object sender, EventArgs e) {
			if (listBox1.SelectedItem == null) {
				return;
			}
			CharStatus r = (CharStatus)listBox1.SelectedItem;
			using (PrepareMagicForm f = new PrepareMagicForm()) {
				// Only skills of the Magic type are offered for preparation.
				List<SkillParameter> lss = new List<SkillParameter>(r.Skills.SkillList.Count);
				foreach (SkillParameter sp in r.Skills.SkillList.Values) {
					if (sp.SkillType == SkillParameter.SkillTypes.Magic) {
						lss.Add(sp);
					}
				}
				f.Setup(lss, r.CharMagics.MaxMagicNum, r.CharMagics.SetMagics);
				if (f.ShowDialog() == DialogResult.OK) {
					r.CharMagics.SetupMagic(r, f.GetSelectedSkills());
				}
			}
		}

		private void buttonStatus_Click(object sender, EventArgs e) {
			if (listBox1.SelectedItem == null) {
				return;
			}
			CharStatus r = (CharStatus)listBox1.SelectedItem;
			using (CharStatusForm f = new CharStatusForm()) {
				f.Setup(r);
				f.ShowDialog();
			}
		}

		private void buttonEquip_Click(object sender, EventArgs e) {
			if (listBox1.SelectedIndex < 0) {
				return;
			}
			CharStatus r = ref_chars[listBox1.SelectedIndex];
			using (EquipForm f = new EquipForm()) {
				f.Init(r);
				f.ShowDialog();
			}
		}

		private void buttonItem_Click(object sender, EventArgs e) {
			if (listBox1.SelectedIndex < 0) {
				return;
			}
			CharStatus r = ref_chars[listBox1.SelectedIndex];
			using (ItemSelectForm f = new ItemSelectForm()) {
				f.Init(r, ref_items, _maxItemNum);
				f.ShowDialog();
			}
		}

		private void buttonRename_Click(object sender, EventArgs e) {
			if (listBox1.SelectedIndex < 0) {
				return;
			}
			CharStatus r = ref_chars[listBox1.SelectedIndex];
			using (RenameForm f = new RenameForm()) {
				f.Init(r, ref_chars);
				if (f.ShowDialog() == DialogResult.OK) {
					// Invalidate forces a redraw so the list shows the new name.
					listBox1.Invalidate();
				}
			}
		}

		private void buttonTrade_Click(object sender, EventArgs e) {
			// Trade works on the whole party, so it needs no selection.
			using (ItemTradeForm f = new ItemTradeForm()) {
				f.Init(ref_chars);
				f.ShowDialog();
			}
		}

		private void buttonClassChg_Click(object sender, EventArgs e) {
			if (listBox1.SelectedIndex < 0) {
				return;
			}
			CharStatus r = ref_chars[listBox1.SelectedIndex];
			using (ClassChangeForm f = new ClassChangeForm()) {
				f.Setup(r);
				f.ShowDialog();
			}
		}

	}
}
