/*
 * Drives the SydaLio windows and the scenes that SceneDungeon runs the way a player would. Each
 * test builds a Canvas, calls Init and Start on a scene, feeds it InputKey, MouseMove or
 * MouseSelect, and draws into the canvas bitmap. Internal state such as the current window, menus
 * and message text is read back through Priv.Get by member name, so renaming those members breaks
 * these tests. drawnPixels checks that something was painted inside a window rectangle.
 * walkIntoFight reaches a fight from the dungeon, and fightToTheEnd finishes a fight with Return
 * presses alone. Fixed Random seeds keep encounters and damage the same on every run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DungeonMaps;
using RpgParameters;
using SydaLio;
using Xunit;

namespace RDrpg.Tests
{
    /// <summary>
    /// SydaLio のウィンドウと、SceneDungeon が使うシーン
    /// </summary>
    public class SceneWindowTests
    {
        // ウィンドウ背景(黒)でも迷宮の背景でもない点があるか
        static int drawnPixels(Bitmap b, Rectangle r)
        {
            // Counts the pixels in r where at least one channel is above 100. A pixel of (120, 0,
            // 0) counts, but (100, 100, 100) does not, because the test is strictly greater than
            // 100. r must lie inside the bitmap, or GetPixel throws.
            int n = 0;
            // Top and Left are inclusive and Bottom and Right are exclusive, which matches
            // Rectangle's own bounds, so the scan covers exactly Width × Height pixels.
            for (int y = r.Top; y < r.Bottom; y += 1)
                for (int x = r.Left; x < r.Right; x += 1)
                {
                    Color c = b.GetPixel(x, y);
                    if (c.R > 100 || c.G > 100 || c.B > 100) n++;
                }
            return n;
        }

        [Fact]
        public void VillageMenuIsLaidOutDrawnAndPickedByTheMouse()
        {
            using (Canvas c = new Canvas())
            {
                SceneVillage v = new SceneVillage();
                // The village is given a null last argument here, and its player data is assigned
                // and created before Start is called.
                v.Init(c.G, new Random(1), c.Ds, null);
                v.ref_pd = new PlayerData();
                v.ref_pd.Create();
                v.Start();
                WndTextSelect menu = Priv.Get<WndTextSelect>(v, "main_menu");
                Rectangle r = menu.WndRect;
                Assert.True(r.Width > 20 && r.Height > 60);

                // 5つの項目が上から順に並び、枠の外は拾わない
                List<int> order = new List<int>();
                // All picking in this test uses one vertical line through the horizontal middle of
                // the menu frame.
                int center = r.Left + r.Width / 2;
                // The scan starts 5 rows above the frame and ends 5 rows below it, so that it also
                // checks rows outside the frame.
                for (int y = r.Top - 5; y < r.Bottom + 5; y++)
                {
                    int i = menu.PickUpItem(new Point(center, y));
                    // An index is added only when it differs from the last one recorded. The list
                    // therefore holds each item once, in the order the rows meet them. Rows that
                    // pick nothing (-1) are skipped.
                    if (i >= 0 && (order.Count == 0 || order.Last() != i)) order.Add(i);
                    // Any row above Top or at or below Bottom must pick nothing.
                    if (y < r.Top || y >= r.Bottom) Assert.Equal(-1, i);
                }
                Assert.Equal(new[] { 0, 1, 2, 3, 4 }, order);
                // A point 3 pixels right of the frame, at half its height, must also pick nothing.
                Assert.Equal(-1, menu.PickUpItem(new Point(r.Right + 3, r.Top + r.Height / 2)));

                v.Draw(c.G);
                // Drawing must leave more than 100 bright pixels inside the menu frame.
                Assert.True(drawnPixels(c.Bmp, r) > 100);

                // マウスで「酒場」を選ぶと酒場のメニューが出る
                int y0 = Enumerable.Range(r.Top, r.Height).First(y => menu.PickUpItem(new Point(center, y)) == 0);
                Assert.True(v.MouseMove(new Point(center, y0)));
                Assert.Equal(0, menu.SelectIndex);
                // Selecting item 0 with the mouse must push the tavern menu as the last window in
                // menu_lst.
                Assert.True(v.MouseSelect(new Point(center, y0)));
                List<WndBase> shown = Priv.Get<List<WndBase>>(v, "menu_lst");
                Assert.Same(Priv.Get<WndTextSelect>(v, "tavern_menu"), shown.Last());
            }
        }

        [Fact]
        public void LockedDoorOpensOnlyWithTheKeyItNames()
        {
            using (Canvas c = new Canvas())
            {
                // The same door scene is reused for every case below. Start is called again before
                // each attempt, so each attempt begins from a fresh menu.
                SceneDoorLock s = new SceneDoorLock();
                s.Init(c.G, new Random(1), c.Ds);
                s.DisplayResize(c.Bmp.Size);
                bool back = false;
                // The callback only records that the scene asked to go back.
                s.SceneBackFunc = () => back = true;
                CharGroup grp = Chars.Party(Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Fighter));
                // The door carries a Uid and no Difficulty is set, so in this test it opens only
                // with one particular quest item.
                MapBorder door = new MapBorder { BorderData = MapBorder.Border.LockedDoor, Uid = "lock-ele2" };

                s.Start(grp, door);
                s.Draw(c.G);
                // Down then Return picks the menu entry that tries to open the door. With no quest
                // items the message is shown and the door stays locked.
                s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                Assert.Equal("解除できません", Priv.Get<WndTextCenter>(s, "msg_wnd").MsgStr);
                Assert.Equal(MapBorder.Border.LockedDoor, door.BorderData);
                // One more Return dismisses the message and calls SceneBackFunc.
                s.InputKey(Keys.Return);
                Assert.True(back);

                // 別の鍵では開かない、緑の鍵で開く
                grp.QuestItems.Add(new RpgQuestItem((int)RpgQuestItem.QuestID.BlueKey));
                s.Start(grp, door);
                s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                Assert.Equal(MapBorder.Border.LockedDoor, door.BorderData);
                // The group now holds both keys, and only after the green key is added does the
                // door turn into UnlockedDoor.
                grp.QuestItems.Add(new RpgQuestItem((int)RpgQuestItem.QuestID.GreenKey));
                s.Start(grp, door);
                s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                Assert.Equal(MapBorder.Border.UnlockedDoor, door.BorderData);
                s.Draw(c.G);
                WndTextCenter msg = Priv.Get<WndTextCenter>(s, "msg_wnd");
                Assert.Equal("解除しました", msg.MsgStr);
                // メッセージは画面の中央に出る
                Rectangle r = msg.WndRect;
                // The midpoint of the message rectangle must fall within 318..322 horizontally and
                // 238..242 vertically, which allows 2 pixels either way.
                Assert.InRange(r.Left + r.Width / 2, 318, 322);
                Assert.InRange(r.Top + r.Height / 2, 238, 242);
                Assert.True(drawnPixels(c.Bmp, r) > 50);

                // 名前のない鍵の扉は盗賊の腕で開ける
                MapBorder thiefDoor = new MapBorder { BorderData = MapBorder.Border.LockedDoor, Difficulty = 1000 };
                s.Start(grp, thiefDoor);
                s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                Assert.Equal(MapBorder.Border.LockedDoor, thiefDoor.BorderData);
                thiefDoor.Difficulty = 0;
                s.Start(grp, thiefDoor);
                s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                Assert.Equal(MapBorder.Border.UnlockedDoor, thiefDoor.BorderData);
            }
        }

        [Fact]
        public void ChestIsOpenedAndItsItemTakenIntoTheGroup()
        {
            using (Canvas c = new Canvas())
            {
                SceneChest s = new SceneChest();
                s.Init(c.G, new Random(1), c.Ds);
                s.DisplayResize(c.Bmp.Size);
                bool back = false;
                s.SceneBackFunc = () => back = true;
                CharGroup grp = Chars.Party(Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Fighter));
                // This chest holds a quest item named by its FloorUid.
                MapPartChest chest = new MapPartChest { FloorData = MapPart.FloorKinds.Chest, FloorUid = "hoko05-ekey1" };

                s.Start(grp, chest, 5);
                s.InputKey(Keys.Down);
                // The first Return opens the chest and shows the message. The second Return moves
                // on to the list of items gained.
                s.InputKey(Keys.Return);     // 開ける
                Assert.Equal("開きました", Priv.Get<WndTextCenter>(s, "msg_wnd").MsgStr);
                s.InputKey(Keys.Return);
                s.Draw(c.G);
                Assert.True(chest.IsCleared);
                // Assert.Single also checks that exactly one quest item was added to the empty
                // group.
                Assert.Equal("青い鍵", Assert.Single(grp.QuestItems).ItemName);
                Assert.Contains("青い鍵を得た", Priv.Get<WndTextCenterMultiLine>(s, "msgs_wnd").MsgStr);
                // Dismissing the item list calls SceneBackFunc.
                s.InputKey(Keys.Return);
                Assert.True(back);

                // 盗賊の腕が足りない宝箱は開かない
                MapPartChest hard = new MapPartChest { FloorData = MapPart.FloorKinds.Chest, RemoveDifficulty = 1000 };
                s.Start(grp, hard, 1);
                s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                Assert.Equal("開きません", Priv.Get<WndTextCenter>(s, "msg_wnd").MsgStr);
                Assert.False(hard.IsCleared);
            }
        }

        [Fact]
        public void CureFountainHealsTheParty()
        {
            using (Canvas c = new Canvas())
            {
                SceneMessage s = new SceneMessage();
                s.Init(c.G, new Random(1), c.Ds);
                s.DisplayResize(c.Bmp.Size);
                CharStatus cs = Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
                // The hit points start at 1, so the heal can be seen when they rise to
                // MaxHitPoint.
                cs.HitPoint = 1;
                MapPartMessage fountain = new MapPartMessage { FloorData = MapPart.FloorKinds.Message, MsgKind = MapPartMessage.MsgKinds.Heal };

                // Start returns true for a Heal message part, and the test requires that.
                Assert.True(s.Start(Chars.Party(cs), fountain));
                s.Draw(c.G);
                s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                Assert.Equal(cs.MaxHitPoint, cs.HitPoint);
                Assert.Equal("回復しました", Priv.Get<WndTextCenter>(s, "msg_wnd").MsgStr);
            }
        }

        [Fact]
        public void FightInTheEnemySceneIsWonWithMenusAndTheMouse()
        {
            using (Canvas c = new Canvas())
            {
                SceneEnemy s = new SceneEnemy();
                s.Init(c.G, new Random(2), c.Ds);
                s.DisplayResize(c.Bmp.Size);
                bool back = false;
                s.SceneBackFunc = () => back = true;
                CharStatus a = Chars.Make("a", BaseParameter.Races.Minotaur, CharStatus.Classes.Fighter);
                // Raising these stats far above a normal character's is meant to make the fight
                // end with a win within the turn limit below. Recovery comes after the change, as
                // in the other tests that alter stats.
                a.BaseParam.Strength = a.BaseParam.Dexterity = a.BaseParam.Vitality = a.BaseParam.Agility = 300;
                a.Recovery();
                CharGroup grp = Chars.Party(a);
                // The two kobolds give two entries in the enemy frame (asserted below).
                MapPartEnemy mp = new MapPartEnemy { FloorData = MapPart.FloorKinds.Enemy, EnemyData = MapPartEnemy.EnemyKinds.Kobold, EnemyNumber = 2 };
                s.Start(grp, mp, 1);

                WndBase fight = Priv.Get<WndBase>(s, "fight_menu");
                // The opening can include a surprise attack either way. Up to 3 rounds of Down and
                // Return, each followed by up to 50 Returns through the fight logs, are given to
                // reach fight_menu. If it is not reached, the Assert.Same after the loop fails.
                for (int i = 0; i < 3 && Priv.Get<WndBase>(s, "curr_wnd") != fight; i++)
                {
                    // 奇襲する / 敵の奇襲を受ける
                    s.InputKey(Keys.Down);
                    s.InputKey(Keys.Return);
                    for (int j = 0; j < 50 && Priv.Get<WndBase>(s, "curr_wnd") is FightLogFrame; j++) s.InputKey(Keys.Return);
                }
                Assert.Same(fight, Priv.Get<WndBase>(s, "curr_wnd"));

                // 敵の名前が敵の枠に並ぶ
                EnemyFrame ef = Priv.Get<EnemyFrame>(s, "enemy_wnd");
                Assert.Equal(2, ef.Items.Count);
                s.Draw(c.G);
                Assert.True(drawnPixels(c.Bmp, ef.WndRect) > 30);

                // 行動選択: キャラをマウスで選び、攻撃をキーで選び、敵をマウスで選ぶ
                s.InputKey(Keys.Down); s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                CharSelectFrame sel = Priv.Get<CharSelectFrame>(s, "select_char_menu");
                Assert.Equal(CharSelectFrame.OperationKinds.ActionCharSelect, sel.Operation);
                Rectangle r = sel.WndRect;
                Point first = Enumerable.Range(r.Top, r.Height).Select(y => new Point(r.Left + 20, y)).First(p => sel.PickUpItem(p) == 0);
                Assert.True(s.MouseSelect(first));
                Assert.Equal(CharSelectFrame.OperationKinds.ActionSelect, sel.Operation);
                int atk = sel.Items.FindIndex(o => o is FightActionAttack);
                // Down is pressed atk + 1 times. With the attack action at index 1, that is two
                // presses before Return.
                for (int i = 0; i <= atk; i++) s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                Assert.Equal(CharSelectFrame.OperationKinds.AttackEnemySelect, sel.Operation);
                // 項目フォントがなくても、選択中の項目は枠のフォントで描く
                Font itemFont = sel.ItemFont;
                sel.ItemFont = null;
                sel.SelectIndex = 0;
                s.Draw(c.G);
                sel.ItemFont = itemFont;
                // The rectangle is read again because the frame now lists the enemies to attack.
                r = sel.WndRect;
                Point target = Enumerable.Range(r.Top, r.Height).Select(y => new Point(r.Left + 20, y)).First(p => sel.PickUpItem(p) == 0);
                CharStatus enemy = (CharStatus)sel.Items[0];
                Assert.True(s.MouseSelect(target));
                // Picking enemy 0 with the mouse must set it as the Target of the member's current
                // attack action.
                Assert.Same(enemy, ((FightActionAttack)a.FightActions.CurrentAction).Target);

                // 戦闘開始を勝つまで繰り返す
                for (int turn = 0; turn < 20 && !(Priv.Get<WndBase>(s, "curr_wnd") is WndTextCenterMultiLine && !(Priv.Get<WndBase>(s, "curr_wnd") is FightLogFrame)); turn++)
                {
                    if (Priv.Get<WndBase>(s, "curr_wnd") == fight)
                    {
                        ((WndTextSelect)fight).SelectIndex = 2;
                        s.InputKey(Keys.Return);
                    }
                    else
                    {
                        s.Draw(c.G);
                        s.InputKey(Keys.Return);
                    }
                }
                Assert.Equal(SceneEnemy.FightResults.Won, s.FightResult);
                Assert.StartsWith("戦闘に勝利した", Priv.Get<WndTextCenterMultiLine>(s, "msgs_wnd").MsgStr);
                // Winning must grant experience to the party member.
                Assert.True(a.CharExp > 0);
                s.InputKey(Keys.Return);
                Assert.True(back);
            }
        }

        // 1階の入口から北へ歩き、SceneDungeon が始めた戦闘を返す
        static SceneEnemy walkIntoFight(SceneDungeon d, Canvas c, CharStatus member)
        {
            // Seed 3 together with the entrance position makes walking north reach an encounter.
            d.Init(c.G, new Random(3), c.Ds);
            d.Reset(c.Bmp.Size);
            PlayerData pd = new PlayerData();
            pd.Create();
            // The one-member party is built from freshly created player data.
            d.SetGroup(pd, new List<CharStatus> { member }, c.G, c.Bmp.Size);
            // Up is pressed until the dungeon's current scene becomes a SceneEnemy, at most 20
            // times. IsType fails the test if no fight started and returns the scene cast as a
            // SceneEnemy.
            for (int i = 0; i < 20 && !(Priv.Get<LanriNo.GfwSceneBase>(d, "curr_scene") is SceneEnemy); i++) d.InputKey(Keys.Up);
            return Assert.IsType<SceneEnemy>(Priv.Get<LanriNo.GfwSceneBase>(d, "curr_scene"));
        }

        [Fact]
        public void EnemyStatusIsChosenFromTheFightMenuOfADungeonFight()
        {
            using (Canvas c = new Canvas())
            {
                // The dungeon's constructor is given null here, as in the other dungeon tests.
                SceneDungeon d = new SceneDungeon(null);
                SceneEnemy s = walkIntoFight(d, c, Chars.Make("a", BaseParameter.Races.Minotaur, CharStatus.Classes.Fighter));
                WndTextSelect fight = Priv.Get<WndTextSelect>(s, "fight_menu");
                for (int i = 0; i < 50 && Priv.Get<WndBase>(s, "curr_wnd") != fight; i++)
                {
                    // On the encounter menu, index 0 is forced before each Return so that the
                    // fight is entered. Other windows are simply advanced.
                    if (Priv.Get<WndBase>(s, "curr_wnd") == Priv.Get<WndBase>(s, "encounter_menu")) ((WndTextSelect)Priv.Get<WndBase>(s, "encounter_menu")).SelectIndex = 0;
                    d.InputKey(Keys.Return);
                }
                Assert.Same(fight, Priv.Get<WndBase>(s, "curr_wnd"));

                // 矢印で5番目の項目まで進み、マウスでも選べる
                for (int i = 0; i < 5; i++) d.InputKey(Keys.Down);
                Assert.Equal(4, fight.SelectIndex);
                d.Draw(c.G);
                Rectangle r = fight.WndRect;
                Point item = Enumerable.Range(r.Top, r.Height).Select(y => new Point(r.Left + 20, y)).First(p => fight.PickUpItem(p) == 4);
                Assert.True(d.MouseSelect(item));
                CharSelectFrame sel = Priv.Get<CharSelectFrame>(s, "select_char_menu");
                Assert.Same(sel, Priv.Get<WndBase>(s, "curr_wnd"));
                Assert.Equal(CharSelectFrame.OperationKinds.EnemyStatusSelect, sel.Operation);
                CharGroup enemies = Priv.Get<CharGroup>(s, "enemy_grp");
                // The selection frame lists every enemy in the group's order, followed by one
                // extra string entry last.
                Assert.Equal(enemies.Members.Cast<object>().Concat(new object[] { "もどる" }), sel.Items);

                // 敵を選ぶとその敵のステータス、もどるで戦闘選択へ
                CharStatus enemy = enemies.Members[0];
                // The driver handles the status form that the next Return opens. It checks that
                // the form shows the first enemy's name and current and maximum HP, then clicks
                // its close button.
                using (DialogDriver dd = new DialogDriver(f =>
                {
                    string text = DialogDriver.Find<TextBox>(Assert.IsType<RpgGUIs.CharStatusForm>(f), "textBoxDetails").Text;
                    Assert.Contains("名前 : " + enemy.CharName, text);
                    Assert.Contains("HP : " + enemy.HitPoint + " / " + enemy.MaxHitPoint, text);
                    DialogDriver.Click(f, "buttonClose");
                }))
                {
                    // One Down then Return picks the first enemy.
                    d.InputKey(Keys.Down);
                    d.InputKey(Keys.Return);
                    // No other form may appear, and the handler above must have been used.
                    Assert.Empty(dd.Unexpected);
                    Assert.Equal(0, dd.Remaining);
                }
                // As many Downs as there are enemies reach the extra last entry, and Return goes
                // back to the fight menu.
                for (int i = 0; i < enemies.Members.Count; i++) d.InputKey(Keys.Down);
                d.InputKey(Keys.Return);
                Assert.Same(fight, Priv.Get<WndBase>(s, "curr_wnd"));
            }
        }

        [Fact]
        public void FloorTrapIsRemovedByTheThiefOrSetOff()
        {
            using (Canvas c = new Canvas())
            {
                SceneTrap s = new SceneTrap();
                s.Init(c.G, new Random(1), c.Ds);
                s.DisplayResize(c.Bmp.Size);
                bool back = false;
                s.SceneBackFunc = () => back = true;
                CharStatus thief = Chars.Make("t", BaseParameter.Races.Human, CharStatus.Classes.Thief);
                CharGroup grp = Chars.Party(thief);
                // The trap deals damage based on Damage 3 and DamageRnd 2. The checks below only
                // need it to hurt.
                MapPartTrap trap = new MapPartTrap { FloorData = MapPart.FloorKinds.Trap, TrapData = MapPartTrap.TrapKinds.PhysicalDamage, Damage = 3, DamageRnd = 2 };

                s.Start(grp, trap, new PlayerLocation());
                s.Draw(c.G);
                s.InputKey(Keys.Down);
                // A thief with a seeded Random removes the trap, so hit points stay at the
                // maximum.
                s.InputKey(Keys.Return);      // 解除する
                Assert.Equal("解除しました", Priv.Get<WndTextCenter>(s, "msg_wnd").MsgStr);
                s.InputKey(Keys.Return);
                Assert.True(back);
                Assert.Equal(SceneTrap.TrapResults.Remove, s.TrapResult);
                Assert.Equal(thief.MaxHitPoint, thief.HitPoint);

                // 解除せずに進むと罠にかかる
                back = false;
                s.Start(grp, trap, new PlayerLocation());
                // Three Downs select the entry that walks on without removing the trap. Up to 10
                // Returns then step through the messages until SceneBackFunc is called.
                s.InputKey(Keys.Down); s.InputKey(Keys.Down); s.InputKey(Keys.Down);
                s.InputKey(Keys.Return);
                for (int i = 0; i < 10 && !back; i++) s.InputKey(Keys.Return);
                Assert.True(back);
                Assert.Equal(SceneTrap.TrapResults.Through, s.TrapResult);
                Assert.True(thief.HitPoint < thief.MaxHitPoint);
            }
        }

        [Fact]
        public void FireTrapOfFloorFiveBurnsThePartyOnEachEnterAndFireResistanceLowersIt()
        {
            using (Canvas c = new Canvas())
            {
                SceneDungeon dungeon = new SceneDungeon(null);
                dungeon.Init(c.G, new Random(1), c.Ds);
                // The fire trap sits at (10, 13) on Floors[4], the fifth floor.
                MapPartTrap fire = Assert.IsType<MapPartTrap>(Priv.Get<MapFloors>(dungeon, "map_floors").Floors[4].GetMapPart(10, 13));
                Assert.Equal("resist_fire", fire.FloorUid);
                SceneTrap s = new SceneTrap();
                s.Init(c.G, new Random(1), c.Ds);
                s.DisplayResize(c.Bmp.Size);
                int[] lost = new int[2];
                // Pass 0 uses an unarmoured party and pass 1 equips each member with the
                // fire-resist robe. The damage from the two passes is compared at the end.
                for (int k = 0; k < 2; k++)
                {
                    CharStatus a = Chars.Make("a", BaseParameter.Races.Minotaur, CharStatus.Classes.Fighter);
                    CharStatus b = Chars.Make("b", BaseParameter.Races.Human, CharStatus.Classes.Fighter);
                    foreach (CharStatus cs in new[] { a, b })
                    {
                        // Vitality 2000 keeps both members alive through all eleven bursts.
                        cs.BaseParam.Vitality = 2000;
                        cs.FighterLevel = 5;    // 5階まで来たパーティ
                        if (k == 1)
                        {
                            // 5階の宝箱 hako05-farm の鎧
                            ArmorParameter armor = ArmorParameter.CreateArmor(ArmorParameter.ArmorKinds.Robe, ArmorParameter.QualityTypes.Normal,
                                ArmorParameter.ArmorAnnexTypes.ResistFire2, ArmorParameter.ArmorAnnexTypes.Nothing);
                            cs.BaggageItems.Add(armor);
                            // Equip must succeed, or pass 1 would not test resistance at all.
                            Assert.True(cs.Equip(armor));
                        }
                        cs.Recovery();
                    }
                    bool back = false;
                    s.SceneBackFunc = () => back = true;
                    s.Start(Chars.Party(a, b), fire, new PlayerLocation());
                    Assert.Equal("罠", Priv.Get<WndTextCenter>(s, "msg_wnd").MsgStr);
                    List<string> shown = new List<string>();
                    // Each Return that does not end the scene adds the shown message. At most 30
                    // presses are made.
                    for (int i = 0; i < 30 && !back; i++)
                    {
                        s.InputKey(Keys.Return);
                        if (!back) shown.Add(Priv.Get<WndTextCenterMultiLine>(s, "msgs_wnd").MsgStr);
                    }
                    Assert.True(back);
                    Assert.Equal(SceneTrap.TrapResults.Through, s.TrapResult);
                    // Exactly 11 messages are expected, and each names member a first and also
                    // contains member b's fire damage line.
                    Assert.Equal(11, shown.Count);
                    Assert.All(shown, m =>
                    {
                        Assert.StartsWith("炎に包まれた\na", m);
                        Assert.Contains("\nbは炎ダメージ", m);
                    });
                    lost[k] = a.MaxHitPoint - a.HitPoint + b.MaxHitPoint - b.HitPoint;
                }
                // Without armour each of the 2 members must lose at least Damage per burst. With
                // Damage 4, for example, the total loss must be at least 2 × 11 × 4 = 88.
                Assert.True(lost[0] >= 2 * 11 * fire.Damage);
                // The resisted total must be under half the unresisted one, using integer halving.
                // If lost[0] is 90, lost[1] must be at most 44.
                Assert.True(lost[1] < lost[0] / 2);
            }
        }

        // 敵の場面を戦闘開始とEnterだけで終わりまで進める
        static void fightToTheEnd(SceneEnemy s, Canvas c)
        {
            WndBase fight = Priv.Get<WndBase>(s, "fight_menu");
            bool back = false;
            // This replaces any earlier SceneBackFunc with a local flag.
            s.SceneBackFunc = () => back = true;
            // At most 400 steps are taken. Fight menu index 2 starts the turn and encounter menu
            // index 0 enters the fight. Every window is then advanced with Return and drawn, so
            // that drawing runs in every state.
            for (int i = 0; i < 400 && !back; i++)
            {
                if (Priv.Get<WndBase>(s, "curr_wnd") == fight) ((WndTextSelect)fight).SelectIndex = 2;
                else if (Priv.Get<WndBase>(s, "curr_wnd") == Priv.Get<WndBase>(s, "encounter_menu")) ((WndTextSelect)Priv.Get<WndBase>(s, "encounter_menu")).SelectIndex = 0;
                s.InputKey(Keys.Return);
                s.Draw(c.G);
            }
            Assert.True(back);
        }

        [Fact]
        public void LastBossDefeatedClearsTheGame()
        {
            using (Canvas c = new Canvas())
            {
                SceneEnemy s = new SceneEnemy();
                s.Init(c.G, new Random(4), c.Ds);
                s.DisplayResize(c.Bmp.Size);
                List<CharStatus> party = new List<CharStatus>();
                for (int i = 0; i < 4; i++)
                {
                    CharStatus a = Chars.Make("m" + i, BaseParameter.Races.Minotaur, CharStatus.Classes.Fighter);
                    // Four members with stats of 2000 are meant to let the party win against the
                    // single last boss.
                    a.BaseParam.Strength = a.BaseParam.Dexterity = a.BaseParam.Vitality = a.BaseParam.Agility = 2000;
                    a.Recovery();
                    party.Add(a);
                }
                // The FloorUid "last" and the LasBoss kind make up the boss encounter whose win
                // must end in GameClear.
                MapPartEnemy boss = new MapPartEnemy { FloorData = MapPart.FloorKinds.Enemy, FloorUid = "last", EnemyData = MapPartEnemy.EnemyKinds.LasBoss, EnemyNumber = 1 };
                s.Start(Chars.Party(party.ToArray()), boss, 10);
                fightToTheEnd(s, c);
                Assert.Equal(SceneEnemy.FightResults.GameClear, s.FightResult);
                Assert.Equal("ラスボスを倒した\nゲームクリア", Priv.Get<WndTextCenterMultiLine>(s, "msgs_wnd").MsgStr);
            }
        }

        [Fact]
        public void DefeatInTheDungeonOffersToReloadTheSave()
        {
            using (Canvas c = new Canvas())
            {
                SceneDungeon d = new SceneDungeon(null);
                CharStatus weak = Chars.Make("a", BaseParameter.Races.Elf, CharStatus.Classes.Wizard);
                // Vitality and hit points of 1 are meant to make the party lose the fight.
                weak.BaseParam.Vitality = 1;
                weak.HitPoint = 1;
                SceneEnemy s = walkIntoFight(d, c, weak);
                bool reloaded = false;
                d.ContinueFunc = () => reloaded = true;
                // The dungeon's back callback is saved first, because fightToTheEnd overwrites
                // SceneBackFunc. Calling it afterwards returns control to the dungeon.
                LanriNo.GfwSceneBase.SceneChange toDungeon = s.SceneBackFunc;
                fightToTheEnd(s, c);
                Assert.Equal(SceneEnemy.FightResults.Lost, s.FightResult);
                // Back in the dungeon after the defeat, the current menu must be alldead_menu.
                toDungeon();
                // 全滅メニュー: 「ロードしてやり直す」
                Assert.Same(Priv.Get<WndTextSelect>(d, "alldead_menu"), Priv.Get<WndTextSelect>(d, "curr_menu"));
                d.Draw(c.G);
                d.InputKey(Keys.Up);
                // While the menu is shown, the E key is refused and InputKey returns false.
                Assert.False(d.InputKey(Keys.E));     // メニューの間は歩けない
                // Up then Return picks the menu entry that calls ContinueFunc.
                d.InputKey(Keys.Return);
                Assert.True(reloaded);
            }
        }

        [Fact]
        public void MultiLineMessageDropsCarriageReturnsAndTrailingLines()
        {
            WndTextCenterMultiLine w = new WndTextCenterMultiLine();
            // Carriage returns are removed and the trailing empty lines are dropped, so
            // "a\r\nb\r\n\r\n" becomes "a\nb".
            w.SetMsg("a\r\nb\r\n\r\n");
            Assert.Equal("a\nb", w.MsgStr);
        }
    }
}
