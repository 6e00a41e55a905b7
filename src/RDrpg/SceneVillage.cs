/*
 * Village hub scene that keeps a stack of windows in menu_lst; the last entry is drawn highlighted
 * and receives all key and mouse input. Init builds the windows, and Start resets the stack to the
 * main menu. The main menu pushes the tavern menu, or opens modal dialogs for the shop, party
 * selection and save, or exits. Party selection stores the chosen members and hands control back
 * through SceneBackFunc. The tavern menu can create a character through a chain of dialogs, and
 * only a fully built character is added to ref_pd.PlayerChars.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanriNo;
using SydaLio;
using RpgParameters;
using RpgGUIs;

namespace RDrpg {
	public class SceneVillage : GfwSceneBase {
		// メニュー群
		protected WndTextSelect main_menu;
		protected WndTextSelect tavern_menu;
		protected CharSelectFrame select_char_menu;
		// 表示物一覧
		protected List<WndBase> menu_lst;

		// メッセージウインドウ
		protected WndTextCenter msg_wnd;

		// 乱数インスタンス
		protected Random ref_rnd;

		// 選択したグループ
		protected List<CharStatus> grp_mems;
		/// <summary>
		/// Stays null until a party is confirmed in the tower-entry dialog.
		/// </summary>
		public List<CharStatus> GroupMembers { get { return grp_mems; } }

		// 本体フォーム
		public MainForm ref_form;
		// プレイヤーデータ
		public PlayerData ref_pd;

		public SceneVillage() {
		}

		/// <summary>
		/// Each window gets the draw settings and a starting rectangle, and the menus are then laid
		/// out with g. menu_lst starts empty, so nothing is drawn until Start is called.
		/// </summary>
		public void Init(Graphics g, Random rnd, DrawSettings ds, MainForm frm) {
			// 参照したインスタンス
			ref_rnd = rnd;
			ref_form = frm;

			// 村制作
			this.main_menu = new WndTextSelect();
			this.main_menu.Title = "村";
			this.main_menu.AddItem("酒場");
			this.main_menu.AddItem("商店");
			this.main_menu.AddItem("塔に入る");
			this.main_menu.AddItem("保存");
			this.main_menu.AddItem("終了");
			ds.GdiSet(this.main_menu);
			this.main_menu.WndRect = new Rectangle(new Point(10, 10), new Size(100, 30));
			this.main_menu.RecalcLayout(g);

			// 酒場
			this.tavern_menu = new WndTextSelect();
			this.tavern_menu.Title = "酒場";
			this.tavern_menu.AddItem("キャラクタ作成");
			this.tavern_menu.AddItem("キャラクタを調べる");
			this.tavern_menu.AddItem("キャラクタ削除");
			this.tavern_menu.AddItem("戻る");
			ds.GdiSet(this.tavern_menu);
			this.tavern_menu.WndRect = new Rectangle(new Point(100, 50), new Size(100, 30));
			this.tavern_menu.RecalcLayout(g);

			// キャラ選択メニュー
			this.select_char_menu = new CharSelectFrame();
			this.select_char_menu.Title = "キャラ選択";
			ds.GdiSet(this.select_char_menu);
			this.select_char_menu.WndRect = new Rectangle(new Point(10, 10), new Size(100, 30));
			this.select_char_menu.RecalcLayout(g);

			// メッセージ
			this.msg_wnd = new WndTextCenter();
			ds.GdiSet(this.msg_wnd);
			this.msg_wnd.WndRect = new Rectangle(new Point(100, 50), new Size(100, 30));

			// 表示物群
			this.menu_lst = new List<WndBase>();
		}

		/// <summary>
		/// Reapplies settings to all four windows after a settings change; only the three menus are
		/// re-laid out.
		/// </summary>
		public void UpdateDrawSettings(DrawSettings ds, Graphics g) {
			ds.GdiSet(this.main_menu);
			this.main_menu.RecalcLayout(g);
			ds.GdiSet(this.tavern_menu);
			this.tavern_menu.RecalcLayout(g);

			ds.GdiSet(this.select_char_menu);
			this.select_char_menu.RecalcLayout(g);

			ds.GdiSet(this.msg_wnd);
		}

		public void Start() {
			// Clearing first means that returning to the village always shows just the main menu,
			// whatever was left open before.
			this.menu_lst.Clear();
			this.menu_lst.Add(this.main_menu);
		}

		public override void Draw(Graphics g) {
			// Guards against Draw being called before Init has created the list.
			if (this.menu_lst == null) { return; }
			if (this.menu_lst.Count == 0) { return; }

			// いくつか表示
			for (int i = 0; i < this.menu_lst.Count - 1; ++i) {
				WndBase wnd = this.menu_lst[i];
				wnd.Draw(g, false);
			}
			// 最後は、強調表示する
			WndBase wnd_last = this.menu_lst[this.menu_lst.Count-1];
			wnd_last.Draw(g, true);
		}

		public override bool InputKey(Keys k) {

			// メニューがないなら操作できない
			if (this.menu_lst.Count == 0) { return false; }

			// 最後のを参照する
			WndBase wnd = this.menu_lst[this.menu_lst.Count - 1];
			if (wnd == this.main_menu) {
				// 村の操作
				switch (k) {
					case Keys.Up:
						this.main_menu.SelectPrev();
						return true;
					case Keys.Down:
						this.main_menu.SelectNext();
						return true;
					case Keys.Return:
						this.MainMenuSelect(this.main_menu.SelectIndex);
						return true;
				}
			} else if (wnd == this.tavern_menu) {
				// 酒場操作
				switch (k) {
					case Keys.Up:
						this.tavern_menu.SelectPrev();
						return true;
					case Keys.Down:
						this.tavern_menu.SelectNext();
						return true;
					case Keys.Return:
						this.TavernMenuSelect(this.tavern_menu.SelectIndex);
						return true;
				}
			} else if (wnd == this.msg_wnd) {
				// コンファメーション
				if (k == Keys.Return) {
					// Enter on the message window closes it and returns input to the menu
					// underneath.
					this.menu_lst.Remove(this.msg_wnd);
					return true;
				}
			}
			return false;
		}

		public override bool MouseMove(Point pt) {
			// メニューがないなら無し
			if (this.menu_lst.Count == 0) { return false; }

			// 最後のを参照する
			WndBase wnd = this.menu_lst[this.menu_lst.Count - 1];
			// Only list menus respond to hover. True is returned only when the hovered item
			// differs from the current selection, so moving within one item returns false.
			if (wnd is WndTextSelect) {
				WndTextSelect ws = (WndTextSelect)wnd;
				int idx = ws.PickUpItem(pt);
				if (idx < 0) { return false; }
				if (idx != ws.SelectIndex) {
					ws.SelectIndex = idx;
					return true;
				}
			}
			return false;
		}

		public override bool MouseSelect(Point pt) {
			// メニューがないなら無し
			if (this.menu_lst.Count == 0) { return false; }

			// 最後のを参照する
			WndBase wnd = this.menu_lst[this.menu_lst.Count - 1];
			// A click selects the item, then reuses the Enter path so clicking and pressing Enter
			// behave the same. On the message window, any click dismisses it.
			if (wnd is WndTextSelect) {
				WndTextSelect ws = (WndTextSelect)wnd;
				int idx = ws.PickUpItem(pt);
				if (idx < 0) { return false; }
				ws.SelectIndex = idx;
				this.InputKey(Keys.Return);
				return true;
			} else if (wnd is WndTextCenter) {
				WndTextCenter wc = (WndTextCenter)wnd;
				this.InputKey(Keys.Return);
				return true;
			}

			return false;
		}

		protected void MainMenuSelect(int idx) {
			// Cases match the AddItem order in Init (0 tavern to 4 exit), so reordering the menu
			// items needs matching changes here.
			switch (idx) {
				case 0:     // 酒場
					this.menu_lst.Add(this.tavern_menu);
					break;
				case 1:     // 商店
					// The dialog is modal, and the gold left after shopping is read back into the
					// player data once it closes.
					using (ShopForm form = new ShopForm()) {
						form.Init(this.ref_pd.PlayerChars, this.ref_pd.PlayerItems, this.ref_pd.PlayerGold, 200);
						form.ShowDialog();
						this.ref_pd.PlayerGold = form.GetGold();
					}
					break;
				case 2:     // 塔に入る
					// This only warns; entering the tower still goes ahead.
					if (this.ref_pd.PlayerItems.Count > 200) {
						MessageBox.Show("倉庫がいっぱいです。アイテムを拾っても捨てられます");
					}
					using (GroupingForm form = new GroupingForm()) {
						form.Init(this.ref_pd.PlayerChars);
						// Only an OK stores the party and leaves the scene; cancelling keeps the
						// village open.
						if (form.ShowDialog() == DialogResult.OK) {
							// メンバーをここに選択させる
							this.grp_mems = form.GetSelected();
							this.SceneBackFunc();
						}
					}
					break;
				case 3:		// 保存
					// The confirmation is pushed only when saving reports success; on failure
					// nothing is shown.
					if (this.ref_form.SaveData()) {
						this.msg_wnd.MsgStr = "保存しました";
						this.menu_lst.Add(this.msg_wnd);
					}
					break;
				case 4:     // おわり
					Application.Exit();
					break;
			}
		}
		protected void TavernMenuSelect(int idx) {
			// Cases follow the tavern AddItem order; 3 pops the tavern menu back to the main menu.
			switch (idx) {
				case 0:     // キャラ作成
					this.createChar();
					break;
				case 1:     // キャラ調べる
					using (CharMenuForm form = new CharMenuForm()) {
						form.Setup(this.ref_pd.PlayerChars, this.ref_pd.PlayerItems, 200);
						form.ShowDialog();
					}
					break;
				case 2:     // キャラ削除
					using (DeleteCharForm form = new DeleteCharForm()) {
						form.Setup(this.ref_pd.PlayerChars);
						form.ShowDialog();
					}
					break;
				case 3:     // 戻る
					this.menu_lst.Remove(this.tavern_menu);
					break;
			}
		}
		//
		// キャラ作成
		//
		private void createChar() {
			BaseParameter.Races ans_race = BaseParameter.Races.Human;
			CharStatus.Classes ans_charclass = CharStatus.Classes.Fighter;
			string ans_name = null;

			using (CreateCharForm form = new CreateCharForm()) {
				form.Setup(this.ref_pd.PlayerChars);
				if (form.ShowDialog() != DialogResult.OK) { return;
				} else {
					ans_race = form.GetRace();
					ans_charclass = form.GetRpgClass();
					// The name is copied out before the dialog is disposed at the end of the using
					// block.
					ans_name = String.Copy(form.GetCharName());
				}
			}
			// 新しいキャラを作成
			CharStatus cs = new CharStatus();
			// Skills, condition and action holders are prepared before class and race are applied.
			cs.Skills.Create();
			cs.SetupCondition();
			cs.SetupAction();
			// クラス決定
			cs.CurrentClass = ans_charclass;
			// Only the chosen class gets level 1; an unexpected class aborts creation.
			switch (cs.CurrentClass) {
				case CharStatus.Classes.Fighter:
					cs.FighterLevel = 1;
					break;
				case CharStatus.Classes.Thief:
					cs.ThiefLevel = 1;
					break;
				case CharStatus.Classes.Wizard:
					cs.WizardLevel = 1;
					break;
				case CharStatus.Classes.Priest:
					cs.PriestLevel = 1;
					break;
				default:
					return;
			}

			// 基本パラメータ決定
			switch (ans_race) {
				case BaseParameter.Races.Human:     // 人間
					cs.BaseParam = BaseParameter.CreateHuman();
					break;
				case BaseParameter.Races.Elf:       // エルフ
					cs.BaseParam = BaseParameter.CreateElf();
					break;
				case BaseParameter.Races.Dwarf:     // ドワーフ
					cs.BaseParam = BaseParameter.CreateDwarf();
					break;
				case BaseParameter.Races.Minotaur:  // ミノタウロス
					cs.BaseParam = BaseParameter.CreateMinotaur();
					break;
				default:
					return;		// 何かのエラー
			}

			// 初期ステータスにボーナス値を足す
			using (LevelUpStatusForm form = new LevelUpStatusForm()) {
				form.Setup(cs, cs.BaseParam.ModParam);
				if (form.ShowDialog() != DialogResult.OK) { return; }
				// The bonus points chosen in the dialog are added on top of the race values, one
				// for each of the eight stats.
				cs.BaseParam.Strength += form.AddStr;
				cs.BaseParam.Agility += form.AddAgi;
				cs.BaseParam.Dexterity += form.AddDex;
				cs.BaseParam.Vitality += form.AddVit;
				cs.BaseParam.Intelligence += form.AddInt;
				cs.BaseParam.Spiritual += form.AddSpr;
				cs.BaseParam.Charisma += form.AddChr;
				cs.BaseParam.Luck += form.AddLuc;
			}

			// 名前決定
			cs.BaseParam.CharName = ans_name;

			// 種族と職業に伴い、習得できるスキルを得る
			List<SkillParameter.SkillKinds> ans_race_sks = CharSkills.AutoNewLearningRaceSkill(cs);
			if (ans_race_sks != null) {
				// キャラに追加で習得した技を反映
				cs.Skills.SetSkills(ans_race_sks, cs);
			}
			List<SkillParameter.SkillKinds> ans_class_sks = CharSkills.AutoNewLearningClassSkill(cs);
			if (ans_class_sks != null) {
				// キャラに追加で習得した技を反映
				cs.Skills.SetSkills(ans_class_sks, cs);
			}
			// 取得した技を表示する
			using (LevelUpAutoForm form = new LevelUpAutoForm()) {
				form.Setup(ans_race_sks, null, ans_class_sks, null);
				form.ShowDialog();
			}

			// 種族に関する技で選択して習得するものがあるなら、選ばせる
			List<SkillParameter.SkillKinds> ans_race_sel = CharSkills.SelectLearnableRaceSkill(cs);
			// A selection dialog appears only for a non-empty list, race first and class second;
			// the last Setup argument is false for race and true for class. Cancelling either one
			// aborts creation.
			if (ans_race_sel != null && ans_race_sel.Count > 0) {
				using (LevelUpSkillForm form = new LevelUpSkillForm()) {
					// 覚えられる【魔法】、【超】、【技】、レベル制限ありのもの、回数制限ありのものの一覧
					form.Setup(cs, ans_race_sel, 1, false);
					if (form.ShowDialog() != DialogResult.OK) { return; }
					// 選択した技を登録
					List<SkillParameter.SkillKinds> ans_race_aft = form.GetSelectedSkills();
					cs.Skills.AddOrLevelupSkills(ans_race_aft, cs);
				}
			}
			// 職業に関する技で選択して習得するものがあるなら、選ばせる
			List<SkillParameter.SkillKinds> ans_class_sel = CharSkills.SelectLearnableClassSkill(cs);
			if (ans_class_sel != null && ans_class_sel.Count > 0) {
				using (LevelUpSkillForm form = new LevelUpSkillForm()) {
					// 覚えられる【魔法】、【超】、【技】、レベル制限ありのもの、回数制限ありのものの一覧
					form.Setup(cs, ans_class_sel, 1, true);
					if (form.ShowDialog() != DialogResult.OK) { return; }
					// 選択した技を登録
					List<SkillParameter.SkillKinds> ans_class_aft = form.GetSelectedSkills();
					cs.Skills.AddOrLevelupSkills(ans_class_aft, cs);
				}
			}
			// 職業により初期装備が異なる
			switch (ans_charclass) {
				case CharStatus.Classes.Fighter:
					WeaponParameter wfighter = WeaponParameter.CreateWeapon(
						WeaponParameter.WeaponKinds.ShortSword,			// 武器はショートソード
						WeaponParameter.QualityTypes.Cheap,				// 品質は粗悪品
						WeaponParameter.WeaponAnnexTypes.Nothing,       // 付加効果無し
						WeaponParameter.WeaponAnnexTypes.Nothing        // 付加効果無し
						);
					ArmorParameter afighter = ArmorParameter.CreateArmor(
						ArmorParameter.ArmorKinds.ClothArmor,           // 布鎧
						ArmorParameter.QualityTypes.Cheap,              // 品質は粗悪品
						ArmorParameter.ArmorAnnexTypes.Nothing,			// 付加効果無し
						ArmorParameter.ArmorAnnexTypes.Nothing			// 付加効果無し
						);
					ShieldParameter sfighter = ShieldParameter.CreateShield(
						ShieldParameter.ShieldKinds.Small,              // 盾は小さい盾
						ShieldParameter.QualityTypes.Cheap,             // 品質は粗悪品
						ShieldParameter.ShieldAnnexTypes.Nothing,		// 付加効果無し
						ShieldParameter.ShieldAnnexTypes.Nothing		// 付加効果無し
						);
					// 持ち物に登録
					cs.BaggageItems.Add(wfighter);
					cs.BaggageItems.Add(afighter);
					cs.BaggageItems.Add(sfighter);
					cs.WeaponParamMain = wfighter;
					cs.ArmorParame = afighter;
					cs.ShieldParam = sfighter;
					break;
				case CharStatus.Classes.Thief:
					WeaponParameter wthief = WeaponParameter.CreateWeapon(
						WeaponParameter.WeaponKinds.ShortSword,			// 武器はショートソード
						WeaponParameter.QualityTypes.Cheap,				// 品質は粗悪品
						WeaponParameter.WeaponAnnexTypes.Nothing,       // 付加効果無し
						WeaponParameter.WeaponAnnexTypes.Nothing        // 付加効果無し
						);
					ArmorParameter athief = ArmorParameter.CreateArmor(
						ArmorParameter.ArmorKinds.ClothArmor,           // 布鎧
						ArmorParameter.QualityTypes.Cheap,              // 品質は粗悪品
						ArmorParameter.ArmorAnnexTypes.Nothing,			// 付加効果無し
						ArmorParameter.ArmorAnnexTypes.Nothing			// 付加効果無し
						);
					ShieldParameter sthief = null;
					// 持ち物に登録
					cs.BaggageItems.Add(wthief);
					cs.BaggageItems.Add(athief);
					cs.WeaponParamMain = wthief;
					cs.ArmorParame = athief;
					cs.ShieldParam = sthief;
					break;
				case CharStatus.Classes.Wizard:
					WeaponParameter wwizard = WeaponParameter.CreateWeapon(
						WeaponParameter.WeaponKinds.Staff,				// 武器は棒
						WeaponParameter.QualityTypes.Cheap,				// 品質は粗悪品
						WeaponParameter.WeaponAnnexTypes.Nothing,       // 付加効果無し
						WeaponParameter.WeaponAnnexTypes.Nothing        // 付加効果無し
						);
					ArmorParameter awizard = ArmorParameter.CreateArmor(
						ArmorParameter.ArmorKinds.Robe,					// ローブ
						ArmorParameter.QualityTypes.Cheap,              // 品質は粗悪品
						ArmorParameter.ArmorAnnexTypes.Nothing,			// 付加効果無し
						ArmorParameter.ArmorAnnexTypes.Nothing			// 付加効果無し
						);
					ShieldParameter swizard = null;
					// 持ち物に登録
					cs.BaggageItems.Add(wwizard);
					cs.BaggageItems.Add(awizard);
					cs.WeaponParamMain = wwizard;
					cs.ArmorParame = awizard;
					cs.ShieldParam = swizard;
					break;
				case CharStatus.Classes.Priest:
					WeaponParameter wpriest = WeaponParameter.CreateWeapon(
						WeaponParameter.WeaponKinds.Staff,              // 武器は棒
						WeaponParameter.QualityTypes.Cheap,             // 品質は粗悪品
						WeaponParameter.WeaponAnnexTypes.Nothing,       // 付加効果無し
						WeaponParameter.WeaponAnnexTypes.Nothing        // 付加効果無し
						);
					ArmorParameter apriest = ArmorParameter.CreateArmor(
						ArmorParameter.ArmorKinds.Robe,              // ローブ
						ArmorParameter.QualityTypes.Cheap,              // 品質は粗悪品
						ArmorParameter.ArmorAnnexTypes.Nothing,			// 付加効果無し
						ArmorParameter.ArmorAnnexTypes.Nothing			// 付加効果無し
						);
					ShieldParameter spriest = null;
					// 持ち物に登録
					cs.BaggageItems.Add(wpriest);
					cs.BaggageItems.Add(apriest);
					cs.WeaponParamMain = wpriest;
					cs.ArmorParame = apriest;
					cs.ShieldParam = spriest;
					break;
				default:
					return;
			}

			// ステータス更新
			cs.UpdateConditionAvailable();
			cs.Recovery();
			cs.SetupMagics();

			// 登録
			this.ref_pd.PlayerChars.Add(cs);
		}

	}
}
