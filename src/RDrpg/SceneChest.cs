/*
 * Runs the treasure chest encounter as a scene driven by keyboard and mouse input. Init builds
 * three windows once, and Start points the scene at a group and a chest and sets the chest level.
 * curr_wnd decides which window is drawn and how input is read: the open/give-up menu, a one-line
 * result message, and a multi-line reward list. Opening compares the group's skill value with the
 * chest's difficulty. A successful open leads to either a random gold-and-equipment reward or a
 * fixed reward chosen by the chest's FloorUid. The reward goes into the group's picked-up lists,
 * and the chest is marked cleared.
 */
using System;
using System.Drawing;
using LanriNo;
using RpgParameters;
using SydaLio;
using System.Windows.Forms;

namespace RDrpg {
    /// <summary>
    /// Each Uid value on the message windows encodes what Return does next, so the Uid and curr_wnd
    /// must always be set together.
    /// </summary>
    public class SceneChest : GfwSceneBase {
        protected CharGroup ref_grp;
        protected DungeonMaps.MapPartChest ref_mp;
        /// <summary>
        /// Level used to scale random gold and equipment; Start overwrites it for every chest.
        /// </summary>
        protected int chest_level = 1;

        /// <summary>
        /// Which of the three windows is visible and receives input; null makes Draw and input
        /// handlers do nothing.
        /// </summary>
        protected WndBase curr_wnd;
        protected WndTextSelect main_menu;
        protected WndTextCenter msg_wnd;
        protected WndTextCenterMultiLine msgs_wnd;

        protected Random ref_rnd;
        /// <summary>
        /// Collects the reward lines that are later shown all at once in the multi-line window.
        /// </summary>
        protected RpgLogger rpg_logger;

        public SceneChest() {
        }

        #region 参照先の登録など

        // ******************** 参照先などの登録など

        // 初期化
        public void Init(Graphics g, Random rnd, DrawSettings ds) {
            // The same Random instance is shared with the item factories, so every roll in this
            // scene draws from one sequence.
            ref_rnd = rnd;

            // メインメニュー
            main_menu = new WndTextSelect();  
            main_menu.Title = "箱がある";
            main_menu.AddItem("開ける");
            main_menu.AddItem("あきらめる");
            ds.GdiSet(main_menu);   // フォントなどの登録
            // Position here is provisional; DisplayResize later recenters the menu on the display.
            main_menu.WndRect = new Rectangle(new Point(10, 10), new Size(100, 30));
            main_menu.RecalcLayout(g);

            msg_wnd = new WndTextCenter();
            ds.GdiSet(msg_wnd);
            msg_wnd.WndRect = new Rectangle(new Point(100, 50), new Size(100, 30));

            msgs_wnd = new WndTextCenterMultiLine();
            ds.GdiSet(msgs_wnd);

            // Init must run before Start or any input, because every handler dereferences these
            // windows.
            curr_wnd = main_menu;            
        }

        public void UpdateDrawSettings(DrawSettings ds, Graphics g) {
            // フォントなどの登録
            ds.GdiSet(main_menu);
            // Only the menu is re-laid out after new fonts are applied; the message windows are
            // sized when their text is set.
            main_menu.RecalcLayout(g);

            ds.GdiSet(msg_wnd);

            ds.GdiSet(msgs_wnd);
        }

        public void Start(CharGroup grp, DungeonMaps.MapPartChest mp, int lvl) {
            // 参照先
            ref_grp = grp;
            ref_mp = mp;
            // A chest-specific level wins when positive; with ChestLevel 0 and lvl 3 the chest
            // uses level 3.
            if (mp.ChestLevel > 0) {
                chest_level = mp.ChestLevel;
            } else {
                chest_level = lvl;
            }

            // ログの初期化
            rpg_logger = new RpgLogger();
            rpg_logger.IsDetails = false;

            curr_wnd = main_menu;
            // -1 means nothing is highlighted, so Return before choosing an item matches no menu
            // case and does nothing.
            main_menu.SelectIndex = -1;
        }

        #endregion

        public override void Draw(Graphics g) {
            // Nothing to draw until a window has been chosen.
            if (curr_wnd == null)
                return;

            curr_wnd.Draw(g, true);
        }


        public override bool DisplayResize(Size s) {
            // Only the menu is recentered; message windows keep the positions they were given.
            main_menu.MoveCenter(s);
            return true;
        }

        public override bool InputKey(Keys k) {
            if (curr_wnd == null)
                return false;

            if (curr_wnd == main_menu) {
                switch (k) {
                    // Right is accepted but ignored, so it still returns false.
                    case Keys.Right: break;
                    case Keys.Up: main_menu.SelectPrev(); return true;
                    case Keys.Down: main_menu.SelectNext(); return true;
                    // The highlighted index decides the action; 0 opens the chest, 1 leaves.
                    case Keys.Return: MainMenuSelect(main_menu.SelectIndex); return true;
                }
            } else if (curr_wnd == msg_wnd) {
                switch (k) {
                    case Keys.Return: {
                        // Uid 1 follows a successful open and moves on to the reward, Uid 2
                        // follows a failure and returns to the menu with no highlight.
                        switch (msg_wnd.Uid) {
                            case 1: rewardChest(); return true;
                            case 2: curr_wnd = main_menu; main_menu.SelectIndex = -1; return true;
                        }
                    } break;
                }
            } else if (curr_wnd == msgs_wnd) {
                if (k == Keys.Return) {
                    // Uid 1 is set after every reward listing, so Return here leaves the scene;
                    // other Uid values are ignored.
                    int t = msgs_wnd.Uid;
                    if (t == 1) {
                        SceneBackFunc();
                        return true;
                    }
                }
            }

            return false;
        }

        // マウスの移動に対して
        public override bool MouseMove(Point pt) {
            if (curr_wnd == null)
                return false;

            // Hover only matters for selection windows; message windows ignore mouse movement.
            if (curr_wnd is WndTextSelect) {
                WndTextSelect te = (WndTextSelect)curr_wnd;
                int i = te.PickUpItem(pt);
                if (i < 0)  // 範囲外
                    return false;

                // Returns true only when the highlight actually changes, so repeated moves over
                // the same item report no change.
                if (i != te.SelectIndex) {
                    te.SelectIndex = i;
                    return true;
                }
                return false;
            }

            return false;
        }

        // マウスによる確定動作
        public override bool MouseSelect(Point pt) {
            if (curr_wnd == null)
                return false;

            if (curr_wnd is WndTextSelect) {
                WndTextSelect te = (WndTextSelect)curr_wnd;
                int i = te.PickUpItem(pt);
                if (i < 0)  // 範囲外
                    return false;

                // A click behaves like hovering and then pressing Return, so mouse and keyboard
                // share the same action path in InputKey.
                te.SelectIndex = i;
                this.InputKey(Keys.Return);
                return true;
            } else if (curr_wnd == msg_wnd) {
                // Only a hit on the window body confirms a message; clicks elsewhere return false.
                WndBase.HitResult hr = msg_wnd.PickUp(pt);
                if (hr == WndBase.HitResult.Window)
                    return this.InputKey(Keys.Return);
            } else if (curr_wnd == msgs_wnd) {
                WndBase.HitResult hr = msgs_wnd.PickUp(pt);
                if (hr == WndBase.HitResult.Window)
                    return this.InputKey(Keys.Return);
            }
            return false;
        }


        protected void MainMenuSelect(int idx) {
            switch (idx) {
                // Opening either succeeds and waits for Return to give the reward, or fails and
                // waits for Return to go back to the menu, so the player can retry.
                case 0: {   // 開ける
                        if (openChest()) {
                            msg_wnd.MsgStr = "開きました";
                            msg_wnd.Uid = 1;
                            curr_wnd = msg_wnd;
                        } else {
                            msg_wnd.MsgStr = "開きません";
                            msg_wnd.Uid = 2;
                            curr_wnd = msg_wnd;
                        }                        
                    } break;
                // Giving up leaves the scene without changing the chest.
                case 1: SceneBackFunc(); break;
            }
        }


        #region 宝箱処理

        // 開けられるか
        private bool openChest() {
            // A chest with any FloorUid is routed through the per-floor table; one without a
            // FloorUid uses the skill check directly.
            if (!String.IsNullOrEmpty(ref_mp.FloorUid))
                return openChestSpecial();
            return openChestNormal();
        }

        private bool openChestNormal() {
            int sk = ref_grp.GetTSkillRelease();
            // Equal values succeed: a skill value of 4 opens a chest with difficulty 4, and 3 does
            // not.
            if (sk >= ref_mp.RemoveDifficulty)
                return true;
            return false;
        }

        // 報酬
        private void rewardChest() {
            // "hako04-mino" goes through the special open check but receives the ordinary random
            // reward below.
            if (!String.IsNullOrEmpty(ref_mp.FloorUid) && ref_mp.FloorUid != "hako04-mino") {
                rewardChestSpecial();
                return;
            }

            // Random.Next(amount) returns 0 to amount-1, so val_amount is always at least 1 and
            // luck moves shares from gold to items.
            int amount = ref_mp.Rarity + 1;             // レアリティから何個ぶん取れるか
            int luck = ref_rnd.Next(amount);            // 運が良いと量が増える
            int val_amount = amount - luck;
            int gold = 0;
            // Example: Rarity 2 gives amount 3; a luck of 1 leaves 2 gold rolls, each 1 to 100 at
            // chest level 2, plus 1 item. Rarity 0 always gives one gold roll and no item.
            for (int i = 0; i < val_amount; i++)
                gold += ref_rnd.Next(chest_level * 50) + 1;   // 1〜チェストLv*50 のでたらめ

            // Gold is logged only when positive, but it is added to the group total either way.
            if (gold > 0)
                rpg_logger.AddLine(gold.ToString() + "ゴールドを得た");
            ref_grp.PickedUpGold += gold;

            // One item per luck point, each at the chest's level.
            for (int i = 0; i < luck; i++) {
                // Five equally likely kinds: three weapon types, a shield, or armor.
                int item_kind = ref_rnd.Next(5);
                int item_lvl = chest_level;
                RpgParameters.ItemParameter item = null;
                switch (item_kind) {
                    case 0: item = RpgParameters.WeaponParameter.CreateWeapon(WeaponParameter.WeaponTypes.Close, item_lvl, ref_rnd); break;
                    case 1: item = RpgParameters.WeaponParameter.CreateWeapon(WeaponParameter.WeaponTypes.Bow, item_lvl, ref_rnd); break;
                    case 2: item = RpgParameters.WeaponParameter.CreateWeapon(WeaponParameter.WeaponTypes.Shoot, item_lvl, ref_rnd); break;
                    case 3: item = RpgParameters.ShieldParameter.CreateShield(item_lvl, ref_rnd); break;
                    case 4: item = RpgParameters.ArmorParameter.CreateArmor(item_lvl, ref_rnd); break;
                }

                if (item != null) {
                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }
            }

            // The full log becomes the reward text, and Uid 1 makes the next Return leave the
            // scene.
            msgs_wnd.SetMsg(rpg_logger.OutputString());
            msgs_wnd.Uid = 1;
            curr_wnd = msgs_wnd;
            // Marking the chest cleared happens only after the reward is handed out.
            ref_mp.IsCleared = true;
        }

        #endregion

        #region not dfp

        // 専用フロア用処理
        private bool openChestSpecial() {
            // Every FloorUid listed here uses the same skill check as a plain chest; the table
            // only decides which ids count as known.
            if (ref_mp.FloorUid == "hako1-ice") {
                // 通常と同じ
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako1-armor") {
                // 通常と同じ
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako04-mino") {
                // 通常と同じ
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako05-farm") {
                // 通常と同じ
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako05-fshd") {
                // 通常と同じ
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hoko05-ekey1") {
                // 通常と同じ
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako06-carm") {
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako06-cshd") {
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako06") {
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako07") {
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako08") {
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hoko08-pit1") {
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hoko08-pit2") {
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hoko08-pit3") {
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako09-key") {
                return openChestNormal();
            } else if (ref_mp.FloorUid == "hako10-key") {
                return openChestNormal();
            } else {
                // An unknown FloorUid shows a message box with the id and returns false, so the
                // player sees the failure message.
                MessageBox.Show("rpgEventEnemyDoorLock 未実装 uid = " + ref_mp.FloorUid);
            }
            // Reached only by the unknown-id branch, since every known id returns from its own
            // branch.
            return false;
        }

        // 専用の報酬
        private void rewardChestSpecial() {
            // Each branch below logs its items, adds them to the group, shows the log with Uid 1
            // and marks the chest cleared, then returns.
            if (ref_mp.FloorUid == "hako1-ice") {
                // 釣りの杖
                ItemParameter item = RpgParameters.WeaponParamCustom.CreateIceWeapon(ref_rnd);
                rpg_logger.AddLine(item.ItemName + "を得た");
                ref_grp.PickedUpItems.Add(item);

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako1-armor") {
                // 防具初級革鎧
                ItemParameter item = RpgParameters.ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.LeatherArmor, 1, (Random)null);
                // This armor is built from a fixed kind and level 1, with a null Random passed
                // explicitly.
                rpg_logger.AddLine(item.ItemName + "を得た");
                ref_grp.PickedUpItems.Add(item);

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako05-farm") {
                // 防具業火〜ローブ 1-3つ
                int amount = ref_rnd.Next(3) + 1;
                // Between 1 and 3 pieces, each with the same fire resistance annex and normal
                // quality.
                for (int i = 0; i < amount; i++) {
                    ArmorParameter.ArmorKinds kind = ArmorParameter.ArmorKinds.Robe;
                    // Values 0 to 3 pick a named armor and 4 keeps the Robe default, so all five
                    // kinds are equally likely.
                    int k = ref_rnd.Next(5);
                    switch (k) {
                        case 0: kind = ArmorParameter.ArmorKinds.LeatherArmor; break;
                        case 1: kind = ArmorParameter.ArmorKinds.ChainMail; break;
                        case 2: kind = ArmorParameter.ArmorKinds.ScaleArmor; break;
                        case 3: kind = ArmorParameter.ArmorKinds.PlateArmor; break;
                    }

                    ItemParameter item = RpgParameters.ArmorParameter.CreateArmor(kind,
                        ArmorParameter.QualityTypes.Normal,
                        ArmorParameter.ArmorAnnexTypes.ResistFire2,
                        ArmorParameter.ArmorAnnexTypes.Nothing);
                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako05-fshd") {
                // 盾業火〜LL 1-3つ
                int amount = ref_rnd.Next(3) + 1;
                for (int i = 0; i < amount; i++) {
                    ShieldParameter.ShieldKinds shd = ShieldParameter.ShieldKinds.Small;
                    // Next(3) covers all three shield cases, so the Small default is never the
                    // only reason a shield is chosen.
                    int k = ref_rnd.Next(3);
                    switch (k) {
                        case 0: shd = ShieldParameter.ShieldKinds.Small; break;
                        case 1: shd = ShieldParameter.ShieldKinds.Large; break;
                        case 2: shd = ShieldParameter.ShieldKinds.Great; break;
                    }

                    ItemParameter item = RpgParameters.ShieldParameter.CreateShield(shd,
                        ShieldParameter.QualityTypes.Normal,
                        ShieldParameter.ShieldAnnexTypes.ResistFire2,
                        ShieldParameter.ShieldAnnexTypes.Nothing);
                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hoko05-ekey1") {
                // 3F鍵
                RpgParameters.QuestItem item = new RpgQuestItem(3);
                // The key goes to QuestItems rather than PickedUpItems.
                rpg_logger.AddLine(item.ItemName + "を得た");
                ref_grp.QuestItems.Add(item);

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako06-carm") {
                // 防具冷気〜ローブ 1-3つ
                int amount = ref_rnd.Next(3) + 1;
                // Same roll as the fire armor branch, but with cold resistance.
                for (int i = 0; i < amount; i++) {
                    ArmorParameter.ArmorKinds kind = ArmorParameter.ArmorKinds.Robe;
                    int k = ref_rnd.Next(5);
                    switch (k) {
                        case 0: kind = ArmorParameter.ArmorKinds.LeatherArmor; break;
                        case 1: kind = ArmorParameter.ArmorKinds.ChainMail; break;
                        case 2: kind = ArmorParameter.ArmorKinds.ScaleArmor; break;
                        case 3: kind = ArmorParameter.ArmorKinds.PlateArmor; break;
                    }

                    ItemParameter item = RpgParameters.ArmorParameter.CreateArmor(kind,
                        ArmorParameter.QualityTypes.Normal,
                        ArmorParameter.ArmorAnnexTypes.ResistCold2,
                        ArmorParameter.ArmorAnnexTypes.Nothing);
                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako06-cshd") {
                // 盾冷気〜LL 1-3つ
                int amount = ref_rnd.Next(3) + 1;
                for (int i = 0; i < amount; i++) {
                    ShieldParameter.ShieldKinds shd = ShieldParameter.ShieldKinds.Small;
                    // Same three-way shield roll as the fire shield branch, with cold resistance.
                    int k = ref_rnd.Next(3);
                    switch (k) {
                        case 0: shd = ShieldParameter.ShieldKinds.Small; break;
                        case 1: shd = ShieldParameter.ShieldKinds.Large; break;
                        case 2: shd = ShieldParameter.ShieldKinds.Great; break;
                    }

                    ItemParameter item = RpgParameters.ShieldParameter.CreateShield(shd,
                        ShieldParameter.QualityTypes.Normal,
                        ShieldParameter.ShieldAnnexTypes.ResistCold2,
                        ShieldParameter.ShieldAnnexTypes.Nothing);
                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako06") {
                // 石化耐性 + 石攻撃耐性 1-3つ
                int amount = ref_rnd.Next(3) + 1;
                for (int i = 0; i < amount; i++) {
                    ItemParameter item = null;
                    // 0 gives a small shield, 1 leather armor, and 2 a robe, all with stone
                    // resistance.
                    int kind = ref_rnd.Next(3);
                    switch (kind) {
                        case 0: item = RpgParameters.ShieldParameter.CreateShield(ShieldParameter.ShieldKinds.Small,
                                           ShieldParameter.QualityTypes.Normal, ShieldParameter.ShieldAnnexTypes.ResistStone, ShieldParameter.ShieldAnnexTypes.Nothing); break;
                        case 1: item = RpgParameters.ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.LeatherArmor,
                                           ArmorParameter.QualityTypes.Normal, ArmorParameter.ArmorAnnexTypes.ResistStone, ArmorParameter.ArmorAnnexTypes.Nothing); break;
                        default: item = RpgParameters.ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.Robe,
                                           ArmorParameter.QualityTypes.Normal, ArmorParameter.ArmorAnnexTypes.ResistStone, ArmorParameter.ArmorAnnexTypes.Nothing); break;
                    }

                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako07") {
                // ファイスチ装備 + ハイクオ熱血 1-5つ
                int amount = ref_rnd.Next(5) + 1;
                // 1 to 5 random pieces, plus one extra weapon after the loop, so this chest always
                // yields 2 to 6 items.
                for (int i = 0; i < amount; i++) {
                    // Each piece's level is 12 to 16.
                    int lvl = ref_rnd.Next(5) + 12;
                    ItemParameter item = null;
                    // Six outcomes with five cases: 4 and 5 both give a staff, so a staff is twice
                    // as likely as each other item.
                    switch (ref_rnd.Next(6)) {
                        case 0: item = ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.Robe, lvl, ref_rnd); break;
                        case 1: item = ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.LeatherArmor, lvl, ref_rnd); break;
                        case 2: item = ShieldParameter.CreateShield(ShieldParameter.ShieldKinds.Small, lvl, ref_rnd); break;
                        case 3: item = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.HeavyCrossBow, lvl, ref_rnd); break;
                        default: item = WeaponParameter.CreateWeapon(WeaponParameter.WeaponKinds.Staff, lvl, ref_rnd); break;
                    }
                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }

                // 御用達
                ItemParameter useful = WeaponParameter.CreateWeapon(WeaponParameter.UsefulWeaponKind(ref_rnd),
                    WeaponParameter.QualityTypes.HighQuality, WeaponParameter.WeaponAnnexTypes.Dirty, WeaponParameter.WeaponAnnexTypes.Nothing);
                // The extra high-quality weapon is added after the random pieces and appears last
                // in the log.
                rpg_logger.AddLine(useful.ItemName + "を得た");
                ref_grp.PickedUpItems.Add(useful);

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako08") {
                // バブル軟膏装備 1-5つ
                int amount = ref_rnd.Next(5) + 1;
                for (int i = 0; i < amount; i++) {
                    ItemParameter item = null;
                    // Each of the 1 to 5 pieces is a coin flip between the custom robe and the
                    // custom small shield.
                    int kind = ref_rnd.Next(2);
                    if (kind == 0) {
                        item = ArmorParamCustom.CreateEyeGuardRobe();
                    } else {
                        item = ShieldParamCustom.CreateEyeGuardSShield();
                    }
                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hoko08-pit1") {
                // ハイクオ運メイス 1-4つ
                int amount = ref_rnd.Next(4) + 1;
                // 1 to 4 weapons; each draws its own kind from UsefulWeaponKind, so kinds can
                // differ within one chest.
                for (int i = 0; i < amount; i++) {
                    ItemParameter item = null;
                    WeaponParameter.WeaponKinds kind = WeaponParameter.UsefulWeaponKind(ref_rnd);
                    item = WeaponParameter.CreateWeapon(kind,
                        WeaponParameter.QualityTypes.HighQuality, WeaponParameter.WeaponAnnexTypes.StatusDamageLuck1, WeaponParameter.WeaponAnnexTypes.Nothing);
                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hoko08-pit2") {
                // ハイクオ鎧/盾 + 闇耐性 1-5
                int amount = ref_rnd.Next(5) + 1;
                for (int i = 0; i < amount; i++) {
                    ItemParameter item = null;
                    if (ref_rnd.Next(2) == 0) {
                        // The armor kind is cast from an enum value of 1 to 5; the shield kind
                        // below uses values 0 to 2.
                        ArmorParameter.ArmorKinds kind = (ArmorParameter.ArmorKinds)(ref_rnd.Next(5) + 1);
                        item = ArmorParameter.CreateArmor(kind, ArmorParameter.QualityTypes.HighQuality,
                            ArmorParameter.ArmorAnnexTypes.ResistNegativeEnergy, ArmorParameter.ArmorAnnexTypes.Nothing);
                    } else {
                        ShieldParameter.ShieldKinds kind = (ShieldParameter.ShieldKinds)(ref_rnd.Next(3));
                        item = ShieldParameter.CreateShield(kind, ShieldParameter.QualityTypes.HighQuality,
                            ShieldParameter.ShieldAnnexTypes.ResistNegativeEnergy, ShieldParameter.ShieldAnnexTypes.Nothing);
                    }
                    rpg_logger.AddLine(item.ItemName + "を得た");
                    ref_grp.PickedUpItems.Add(item);
                }

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hoko08-pit3") {
                // スライム殺し1
                ItemParameter item = null;
                // Always exactly one custom weapon, with no roll.
                item = WeaponParamCustom.CreateSlimeSlayer();
                rpg_logger.AddLine(item.ItemName + "を得た");
                ref_grp.PickedUpItems.Add(item);

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako09-key") {
                // 5F鍵
                RpgParameters.QuestItem item = new RpgQuestItem(2);
                // Same flow as the other key chests, with a different number passed to
                // RpgQuestItem.
                rpg_logger.AddLine(item.ItemName + "を得た");
                ref_grp.QuestItems.Add(item);

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else if (ref_mp.FloorUid == "hako10-key") {
                // 7F鍵
                RpgParameters.QuestItem item = new RpgQuestItem(1);
                // Third key chest; the key is added to QuestItems like the others.
                rpg_logger.AddLine(item.ItemName + "を得た");
                ref_grp.QuestItems.Add(item);

                msgs_wnd.SetMsg(rpg_logger.OutputString());
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
                ref_mp.IsCleared = true;
                return;
            } else {
                // An unknown id still shows a message window with Uid 1, so Return leaves the
                // scene, but the chest is not marked cleared.
                MessageBox.Show("rpgEventEnemyDoorLock 未実装 uid = " + ref_mp.FloorUid);
                msgs_wnd.SetMsg("未実装");
                msgs_wnd.Uid = 1;
                curr_wnd = msgs_wnd;
            }
        }

        #endregion
    }

}    
