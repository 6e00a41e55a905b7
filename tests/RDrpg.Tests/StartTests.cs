/*
 * Runs whole-game scenarios from MainForm onward inside a separate AppDomain whose entry point is
 * this test executable, as in the game. Each Fact calls inGame with a scenario name; the new
 * domain runs Program.Main, which creates a StartTests and calls the public method with that name
 * by reflection. The constructor writes a fresh save file with one fighter and 100 gold and
 * deletes the settings file, and Dispose deletes both files. The scenarios reach MainForm's
 * private fields and handlers through Priv by name and read private menu windows to check what the
 * scenes show. StairsLeadUpAndBackDown and WalkOnFloorOne run SceneDungeon directly on a Canvas.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanriNo;
using RpgParameters;
using Xunit;

namespace RDrpg.Tests
{
    /// <summary>
    /// テストの実行ファイルの入口: 名前で指定した場面を動かす(ゲームと同じく、実行ファイルが入口のAppDomainで)
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// args[0] must be the exact name of a public method of StartTests; a missing argument or
        /// unknown name throws before any scenario runs.
        /// </summary>
        public static int Main(string[] args)
        {
            try
            {
                // The scenario runs on a new StartTests instance, so its constructor rewrites the
                // save file in this domain before the scenario starts.
                typeof(StartTests).GetMethod(args[0]).Invoke(new StartTests(), null);
            }
            catch (TargetInvocationException e)
            {
                // テストのAppDomainへは、どこでも読める例外で返す
                throw new Exception(e.InnerException.ToString());
            }
            // Reaching 0 means the scenario finished without throwing; any failure leaves Main as
            // an exception, which fails the ExecuteAssembly call in inGame.
            return 0;
        }
    }

    /// <summary>
    /// ゲームの始まり (Main -> MainForm) からの流れ
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// The save and settings files sit in the same base directory as the executable, so both
        /// AppDomains use the same paths.
        /// </summary>
        static readonly string dir = AppDomain.CurrentDomain.BaseDirectory;
        static string save { get { return Path.Combine(dir, MainForm.SaveFileName); } }
        static string env { get { return Path.Combine(dir, MainForm.EnvFileName); } }

        /// <summary>
        /// xUnit builds a new instance for each test, so each scenario starts from this save: one
        /// Human Fighter and 100 gold, with no settings file.
        /// </summary>
        public StartTests()
        {
            File.Delete(env);
            PlayerData pd = new PlayerData();
            pd.Create();
            pd.PlayerChars.Add(Chars.Make("勇者", BaseParameter.Races.Human, CharStatus.Classes.Fighter));
            pd.PlayerGold = 100;
            using (BinaryWriter w = new BinaryWriter(File.Create(save))) pd.Write(w);
        }

        public void Dispose()
        {
            File.Delete(save);
            File.Delete(env);
        }

        // 場面をテストの実行ファイルを入口とするAppDomainで動かす
        static void inGame(string scenario)
        {
            // With shadow copying off, the game domain loads the assemblies straight from the test
            // directory.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = dir, ShadowCopyFiles = "false" };
            AppDomain game = AppDomain.CreateDomain("game", null, setup);
            try
            {
                game.ExecuteAssembly(Path.Combine(dir, "RDrpg.Tests.exe"), new[] { scenario });
            }
            finally
            {
                // The domain is unloaded in finally, so a failed scenario does not leave its
                // windows and static state in place for the next test.
                AppDomain.Unload(game);
            }
        }

        /// <summary>
        /// Each Fact only names its scenario; the scenario methods have no Fact attribute, so xUnit
        /// runs them only through these calls.
        /// </summary>
        [Fact] public void GameStartsOnTheVillageMenuWithTheSavedPlayer() { inGame("StartOnVillageMenu"); }
        [Fact] public void SettingsAreKeptInEnvDat() { inGame("SettingsKept"); }
        [Fact] public void SavedGameIsContinuedAfterADefeat() { inGame("ContinueAfterDefeat"); }
        [Fact] public void PartyEntersTheTowerAndBringsTheGoldFoundBack() { inGame("EnterAndLeaveTower"); }

        // Main と同じく MainForm を作って表示する
        static MainForm start()
        {
            MainForm f = new MainForm();
            f.Show();
            return f;
        }

        // 閉じるときの確認に「はい」と答える
        static void close(MainForm f)
        {
            // The close confirmation is answered Yes; Remaining being 0 proves that the
            // confirmation really appeared.
            using (DialogDriver d = new DialogDriver(m => m.DialogResult = DialogResult.Yes))
            {
                f.Close();
                Assert.Equal(0, d.Remaining);
            }
            f.Dispose();
        }

        static void key(MainForm f, Keys k)
        {
            // Keys are sent by calling the form's private PreviewKeyDown handler, so no real
            // keyboard focus is needed.
            Priv.Call(f, "dungeonControl1_PreviewKeyDown", f, new PreviewKeyDownEventArgs(k));
        }

        static PlayerData player(MainForm f) { return Priv.Get<PlayerData>(f, "player_data"); }
        static GfwSceneBase scene(MainForm f) { return Priv.Get<GfwSceneBase>(f, "curr_scene"); }

        /// <summary>
        /// Checks the title, the loaded character, the village scene and the drawn menu, then saves
        /// from the menu and checks that closing writes the settings file.
        /// </summary>
        public void StartOnVillageMenu()
        {
            MainForm f = start();
            Assert.Equal("レトロダンジョンRPG", f.Text);
            Assert.Equal("勇者", Assert.Single(player(f).PlayerChars).CharName);
            SceneVillage v = Assert.IsType<SceneVillage>(scene(f));
            DungeonControl view = Assert.IsType<DungeonControl>(f.Controls.Find("dungeonControl1", true).Single());
            Assert.Equal(DockStyle.Fill, view.Dock);
            using (Bitmap b = new Bitmap(view.ClientSize.Width, view.ClientSize.Height))
            {
                view.DrawToBitmap(b, new Rectangle(Point.Empty, b.Size));
                Rectangle menu = Priv.Get<SydaLio.WndTextSelect>(v, "main_menu").WndRect;
                // A pixel on the left edge of the main menu window, halfway down, must be white.
                Assert.Equal(Color.FromArgb(255, 255, 255).ToArgb(), b.GetPixel(menu.Left, menu.Top + menu.Height / 2).ToArgb());
            }
            // 「保存」
            File.Delete(save);
            // Four Downs and Return pick the fifth village entry, the save entry.
            for (int i = 0; i < 4; i++) key(f, Keys.Down);
            key(f, Keys.Return);
            Assert.True(File.Exists(save));
            Assert.Equal("保存しました", Priv.Get<SydaLio.WndTextCenter>(v, "msg_wnd").MsgStr);
            key(f, Keys.Return);
            close(f);
            // The constructor deleted the settings file, so only the close can have written it.
            Assert.True(File.Exists(env));
        }

        /// <summary>
        /// Sets the frame pen width to 5 in the settings dialog, then checks it in this form and in
        /// a second MainForm, which can only get it from the settings file written on close.
        /// </summary>
        public void SettingsKept()
        {
            MainForm f = start();
            using (DialogDriver d = new DialogDriver(s =>
            {
                Assert.IsType<SettingForm>(s);
                DialogDriver.Find<NumericUpDown>(s, "numericUpDownFrame").Value = 5;
                DialogDriver.Click(s, "buttonOk");
            }))
            {
                Priv.Call(f, "menuFileSetting_Click", f, EventArgs.Empty);
                Assert.Empty(d.Unexpected);
            }
            Assert.Equal(5f, Priv.Get<DrawSettings>(f, "draw_setting").FramePenWidth);
            close(f);

            MainForm g = start();
            Assert.Equal(5f, Priv.Get<DrawSettings>(g, "draw_setting").FramePenWidth);
            close(g);
        }

        /// <summary>
        /// Saves 4321 gold, wipes gold and characters in memory, then takes the reload path of the
        /// defeat menu and expects the saved values and the village scene back.
        /// </summary>
        public void ContinueAfterDefeat()
        {
            MainForm f = start();
            player(f).PlayerGold = 4321;
            Assert.True(f.SaveData());
            player(f).PlayerGold = 0;
            player(f).PlayerChars.Clear();
            // 全滅メニューの「ロードしてやり直す」
            Priv.Get<SceneDungeon>(f, "dungeon_scene").ContinueFunc();
            Assert.Equal(4321, player(f).PlayerGold);
            Assert.Single(player(f).PlayerChars);
            Assert.IsType<SceneVillage>(scene(f));
            close(f);
        }

        /// <summary>
        /// Enters the tower with the only character, adds 77 picked-up gold and drops HP to 1, then
        /// leaves by the exit beside the entrance.
        /// </summary>
        public void EnterAndLeaveTower()
        {
            MainForm f = start();
            using (DialogDriver d = new DialogDriver(g =>
            {
                DialogDriver.Find<CheckedListBox>(g, "checkedListBoxChars").SetItemChecked(0, true);
                DialogDriver.Click(g, "buttonOk");
            }))
            {
                // The party dialog opens on Return; the handler checks the first character and
                // confirms.
                key(f, Keys.Down); key(f, Keys.Down); key(f, Keys.Down);    // 塔に入る
                key(f, Keys.Return);
                Assert.Equal(0, d.Remaining);
            }
            SceneDungeon dungeon = Assert.IsType<SceneDungeon>(scene(f));
            CharStatus hero = player(f).PlayerChars[0];
            // The dungeon party holds the same CharStatus object as the player data, so HP changes
            // made here show on the player's character.
            Assert.Same(hero, Assert.Single(dungeon.MyGroup.Members));
            dungeon.MyGroup.PickedUpGold += 77;
            hero.HitPoint = 1;

            // 入口の横の出口へ
            key(f, Keys.Right);
            key(f, Keys.Up);
            key(f, Keys.Down);
            key(f, Keys.Return);        // 出る
            Assert.IsType<SceneVillage>(scene(f));
            // Leaving adds the picked-up gold to the 100 saved gold: 100 + 77 = 177.
            Assert.Equal(177, player(f).PlayerGold);
            // Returning to the village restores the character to full HP.
            Assert.Equal(hero.MaxHitPoint, hero.HitPoint);
            close(f);
        }

        /// <summary>
        /// Places the party in front of the floor 1 up stairs, climbs them, checks the new floor,
        /// then steps off and back on to climb down.
        /// </summary>
        [Fact]
        public void StairsLeadUpAndBackDown()
        {
            using (Canvas c = new Canvas())
            {
                SceneDungeon d = new SceneDungeon(null);
                d.Init(c.G, new Random(1), c.Ds);
                d.Reset(c.Bmp.Size);
                PlayerData pd = new PlayerData();
                pd.Create();
                d.SetGroup(pd, new List<CharStatus> { Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Fighter) }, c.G, c.Bmp.Size);
                // my_loc is read once and checked after later moves, so the scene must update this
                // same object rather than replace it.
                DungeonMaps.PlayerLocation loc = Priv.Get<DungeonMaps.PlayerLocation>(d, "my_loc");
                loc.PosX = 2; loc.PosY = 3;       // 1階の上り階段(2,2)の手前、北向き
                d.InputKey(Keys.Up);
                Assert.Same(Priv.Get<SydaLio.WndTextSelect>(d, "up_menu"), Priv.Get<SydaLio.WndTextSelect>(d, "curr_menu"));
                d.InputKey(Keys.Down);
                // Down moves to the second entry of the stairs menu, which climbs; Return confirms
                // it.
                d.InputKey(Keys.Return);      // 上る
                Assert.Equal(1, loc.PosZ);
                // The party arrives on the down-stairs tile of the upper floor.
                Assert.Equal(DungeonMaps.MapPart.FloorKinds.DownStairs, loc.GetMapPart(Priv.Get<DungeonMaps.MapFloors>(d, "map_floors")).FloorData);
                // The new floor is drawn once to exercise drawing after the floor change.
                d.Draw(c.G);

                // 降りて戻り、もう一度乗ると下り階段のメニュー
                d.InputKey(Keys.Left); d.InputKey(Keys.Left);
                d.InputKey(Keys.Up);
                d.InputKey(Keys.Left); d.InputKey(Keys.Left);
                d.InputKey(Keys.Up);
                Assert.Same(Priv.Get<SydaLio.WndTextSelect>(d, "down_menu"), Priv.Get<SydaLio.WndTextSelect>(d, "curr_menu"));
                d.InputKey(Keys.Down);
                d.InputKey(Keys.Return);      // 下る
                Assert.Equal(0, loc.PosZ);
            }
        }

        /// <summary>
        /// Walks floor 1 to a chest, takes it, then walks to the exit and confirms leaving, which
        /// must call SceneBackFunc.
        /// </summary>
        [Fact]
        public void WalkOnFloorOneReachesAChestAndTheExit()
        {
            using (Canvas c = new Canvas())
            {
                SceneDungeon d = new SceneDungeon(null);
                // Seed 5 gives no encounter on this route; another seed could start a fight and
                // throw the key sequence off.
                d.Init(c.G, new Random(5), c.Ds);     // この道で敵に出会わない乱数
                d.Reset(c.Bmp.Size);
                PlayerData pd = new PlayerData();
                pd.Create();
                d.SetGroup(pd, new List<CharStatus> { Chars.Make("a", BaseParameter.Races.Human, CharStatus.Classes.Thief) }, c.G, c.Bmp.Size);
                bool left = false;
                d.SceneBackFunc = () => left = true;
                // Each key is followed by a Draw, so the scene is drawn after every step as in the
                // game.
                Action<Keys[]> keys = ks => { foreach (Keys k in ks) { d.InputKey(k); d.Draw(c.G); } };

                // 北へ4歩、西へ4歩で宝箱 (hako1-ice)
                keys(new[] { Keys.Up, Keys.Up, Keys.Up, Keys.Up, Keys.Left, Keys.Up, Keys.Up, Keys.Up, Keys.Up });
                // Reaching the chest tile switches the dungeon's inner scene to the chest scene.
                Assert.IsType<SceneChest>(Priv.Get<GfwSceneBase>(d, "curr_scene"));
                keys(new[] { Keys.Down, Keys.Return, Keys.Return, Keys.Return });
                // After the chest is handled the inner scene is null again, and the one item taken
                // is in the party's picked-up list.
                Assert.Null(Priv.Get<GfwSceneBase>(d, "curr_scene"));
                Assert.Single(d.MyGroup.PickedUpItems);

                // 戻って出口へ
                keys(new[] { Keys.Left, Keys.Left, Keys.Up, Keys.Up, Keys.Up, Keys.Up, Keys.Right, Keys.Up, Keys.Up, Keys.Up, Keys.Up, Keys.Left, Keys.Up });
                // The exit menu is open but nothing is chosen yet, so SceneBackFunc has not run.
                Assert.False(left);
                keys(new[] { Keys.Down, Keys.Return });
                Assert.True(left);
            }
        }
    }
}
