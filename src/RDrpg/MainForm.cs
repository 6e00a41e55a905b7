/*
 * A Windows Forms main window that hosts two game scenes, a village and a dungeon, and forwards
 * paint, key, mouse and resize events from one embedded drawing control to whichever scene is
 * current. On load it reads the player save and a separate display-settings file, both kept beside
 * the executable, restores the window bounds and builds the drawing resources. It then creates
 * both scenes and wires their callbacks: the village calls EnterDungeon, and the dungeon calls
 * ExitDungeon or ContinueGame. ExitDungeon merges the gold, items and quest items gathered in the
 * dungeon into the shared player data. On close, after a yes/no prompt, only the settings file is
 * written; nothing in this class calls SaveData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace RDrpg
{
    public class MainForm : Form
    {
        /// <summary>
        /// Both names are joined to the directory of the entry assembly by getSaveFileName and
        /// getEnvFileName, so the working directory does not matter.
        /// </summary>
        public const string SaveFileName = "save.dat";
        public const string EnvFileName = "env.dat";

        /// <summary>
        /// One generator is handed to both scenes through Init in MainForm_Load, so they draw from
        /// the same random sequence.
        /// </summary>
        protected System.Random gm_rnd = new System.Random();

        /// <summary>プレーヤーデータ</summary>
        protected PlayerData player_data;

        /// <summary>現在のシーン</summary>
        protected LanriNo.GfwSceneBase curr_scene;
        /// <summary>都市のシーン</summary>
        protected SceneVillage village_scene;
        /// <summary>ダンジョンのシーン</summary>
        protected SceneDungeon dungeon_scene;

        /// <summary>ウインドウの位置とサイズ</summary>
        protected Rectangle wnd_rect = Rectangle.Empty;

        /// <summary>
        /// 描画設定クラス
        /// </summary>
        protected DrawSettings draw_setting;

        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuFileReadMap;
        /// <summary>
        /// The only drawing surface: it fills the client area below the menu, and every input and
        /// paint handler below reads it.
        /// </summary>
        private DungeonControl dungeonControl1;
        private ToolStripMenuItem menuFileSetting;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            // Must run first, because the lines after it touch menuFileReadMap, which is only
            // created inside InitializeComponent.
            InitializeComponent();

            // Temporary defaults; LoadEnvironmentData replaces this object before the scenes are
            // built.
            draw_setting = new DrawSettings();

            // This single instance lives for the whole session; Create and Read refill it in
            // place, and the village scene receives the same reference through ref_pd.
            player_data = new PlayerData();

            // マップ
            menuFileReadMap.Enabled = false;
            // Hidden and disabled, so menuFileReadMap_Click cannot be reached from the menu while
            // these two lines stand.
            menuFileReadMap.Visible = false;

            // 追加修飾効果リストを生成する
            RpgParameters.WeaponParameter.CreateAnnexLevelList();
            RpgParameters.ArmorParameter.CreateAnnexLevelList();
            RpgParameters.ShieldParameter.CreateAnnexLevelList();
        }

        /// <summary>
        /// ゲームデータの保存ファイルを取得する
        /// </summary>
        /// <returns></returns>
        protected string getSaveFileName()
        {
            // Location is the full path of the running executable, so a program at dir\RDrpg.exe
            // saves to dir\save.dat.
            Assembly asm = Assembly.GetEntryAssembly();
            // 実行ファイルが絶対パスで得られる
            string app_path = asm.Location;
            // ルートディレクトリを取得
            string root_dir = Path.GetDirectoryName(app_path);
            string fname = Path.Combine(root_dir, SaveFileName);

            return fname;
        }

        /// <summary>
        /// ゲームデータを保存
        /// </summary>
        /// <returns></returns>
        public bool SaveData()
        {
            // FileMode.Create overwrites any earlier save. On any exception the message is shown
            // and false is returned instead of rethrowing.
            try
            {
                // ゲームデータのファイル保存
                using (FileStream file = new FileStream(getSaveFileName(), FileMode.Create))
                {
                    using (BinaryWriter writer = new BinaryWriter(file))
                    {
                        player_data.Write(writer);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "ファイル保存でエラーが発生しました",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// ゲームデータを読み込み
        /// </summary>
        /// <returns></returns>
        public bool LoadData()
        {
            // ファイル名を得る
            string fname = getSaveFileName();
            // A missing save is not treated as an error: the player is told, fresh data comes from
            // Create, and true is returned.
            if( ! File.Exists(fname))
            {
                MessageBox.Show("セーブファイルは存在しません。新規作成します。", "RDrpg",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                player_data.Create();
                return true;
            }
            try
            {
                // ファイルを読み込む
                using (FileStream file = new FileStream(fname, FileMode.Open))
                {
                    using (BinaryReader reader = new BinaryReader(file))
                    {
                        player_data.Read(reader);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "セーブファイル読み込みでエラーが発生しました",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // After a failed read the data is rebuilt with Create so play can continue from a
                // fresh state, but false is returned; no caller in this class checks it.
                player_data.Create();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 管理データの保存ファイルを取得する
        /// </summary>
        /// <returns></returns>
        protected string getEnvFileName()
        {
            // Resolved the same way as the save file, so env.dat sits next to save.dat.
            Assembly asm = Assembly.GetEntryAssembly();
            // 実行ファイルが絶対パスで得られる
            string app_path = asm.Location;
            // ルートディレクトリを取得
            string root_dir = Path.GetDirectoryName(app_path);
            string fname = Path.Combine(root_dir, EnvFileName);

            return fname;
        }

        /// <summary>
        /// 管理データを保存
        /// </summary>
        /// <returns></returns>
        public bool SaveEnvironmentData()
        {
            try
            {
                // 管理データのファイル保存
                using (FileStream file = new FileStream(getEnvFileName(), FileMode.Create))
                {
                    using (BinaryWriter writer = new BinaryWriter(file))
                    {
                        // Layout of env.dat: the DrawSettings block, then an int version (1), then
                        // four ints for x, y, width and height. LoadEnvironmentData reads them
                        // back in the same order.
                        draw_setting.Write(writer);

                        int ver = 1;
                        writer.Write(ver);

                        // When maximized or minimized, Location and Size are not the restore
                        // bounds, so the bounds last recorded by MainForm_Resize in the Normal
                        // state are written instead.
                        if (WindowState == FormWindowState.Normal)
                        {
                            // ウインドウが通常状態なら、現在の座標とサイズ
                            writer.Write(this.Location.X);
                            writer.Write(this.Location.Y);
                            writer.Write(this.Size.Width);
                            writer.Write(this.Size.Height);
                        }
                        else if (!wnd_rect.IsEmpty)
                        {
                            // 座標とサイズが設定されているなら、その値
                            writer.Write(wnd_rect.X);
                            writer.Write(wnd_rect.Y);
                            writer.Write(wnd_rect.Width);
                            writer.Write(wnd_rect.Height);
                        }
                        else
                        {
                            // デフォルト
                            writer.Write(0);
                            // Fallback when the window was never in the Normal state: origin 0,0
                            // and a 640x480 size.
                            writer.Write(0);
                            writer.Write(640);
                            writer.Write(480);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "設定保存でエラーが発生しました",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 管理データを読み込み
        /// </summary>
        /// <returns></returns>
        public bool LoadEnvironmentData()
        {
            // ファイル名を得る
            string fname = getEnvFileName();
            // Defaults are set before anything is read, so a missing file leaves default settings
            // and an empty wnd_rect, and still returns true.
            draw_setting = new DrawSettings();
            if (!File.Exists(fname))
            {
                return true;
            }
            try
            {
                // ファイルを読み込む
                using (FileStream file = new FileStream(fname, FileMode.Open))
                {
                    using (BinaryReader reader = new BinaryReader(file))
                    {
                        draw_setting.Read(reader);

                        int ver = reader.ReadInt32();
                        // Only version 1 carries bounds. Any other value leaves wnd_rect
                        // unchanged, so on a fresh start the window keeps its designer size.
                        if (ver == 1)
                        {
                            // 座標とサイズ
                            int x = reader.ReadInt32();
                            int y = reader.ReadInt32();
                            int w = reader.ReadInt32();
                            int h = reader.ReadInt32();
                            this.wnd_rect = new Rectangle(x, y, w, h);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any read error resets the settings to defaults; the method still returns true,
                // so callers cannot tell a bad file from a good one.
                draw_setting = new DrawSettings();
            }
            return true;
        }

        /// <summary>
        /// ダンジョンに突入
        /// </summary>
        private void EnterDungeon()
        {
            // マップ管理リセット
            dungeon_scene.Reset(dungeonControl1.ClientSize);

            // The map has just been reset to the control's client size. A short-lived Graphics
            // from the form's handle is passed to SetGroup and disposed right after, together with
            // the members picked in the village.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                // シーンにグループメンバーをセット
                dungeon_scene.SetGroup(player_data, village_scene.GroupMembers, g, dungeonControl1.ClientSize);
            }

            // 切り替え
            this.curr_scene = dungeon_scene;
        }

        /// <summary>
        /// ダンジョンから帰還
        /// </summary>
        private void ExitDungeon()
        {
            // The scene switches back first; the dungeon group is then read only to settle its
            // results.
            this.curr_scene = village_scene;

            // ダンジョンで生存していたキャラクタの状態異常から回復させる
            foreach( RpgParameters.CharStatus cs in dungeon_scene.MyGroup.Members )
            {
                // Each member of the dungeon group has its conditions cleared and its state
                // recovered, and its spell counts are recomputed before returning to the village.
                cs.SetConditionNormal();
                cs.UpdateConditionAvailable();
                cs.Recovery();
                cs.CharMagics.SetMagicNum(cs);
            }

            // プレイヤーが持っているゴールドにダンジョンで拾ったゴールドを加算
            player_data.PlayerGold += dungeon_scene.MyGroup.PickedUpGold;

            // The limit is checked before adding, so gold always transfers but items go
            // all-or-nothing. At 200 stored items, 15 picked ones still land (215 in total); at
            // 201 or more, all picked items are dropped.
            if (player_data.PlayerItems.Count > 200)
            {
                MessageBox.Show("倉庫がいっぱいなため、拾ったアイテムは捨てられます");
            }
            else
            {
                // プレイヤーが持っているアイテム配列にダンジョンで拾ったアイテムを加算
                player_data.PlayerItems.AddRange(dungeon_scene.MyGroup.PickedUpItems);
            }

            // プレイヤーが持っているクエストアイテム配列にダンジョンで拾ったクエストアイテムを加算
            foreach( RpgParameters.QuestItem qi in dungeon_scene.MyGroup.QuestItems )
            {
                // Prevents a quest item already held from being added a second time.
                if( !player_data.QuestItems.Contains(qi))
                {
                    player_data.QuestItems.Add(qi);
                }
            }
        }

        /// <summary>
        /// ゲームの続きから
        /// </summary>
        private void ContinueGame()
        {
            // プレイヤーデータの作成
            player_data.Create();
            // ロード
            LoadData();

            // Create resets the data, then LoadData overwrites it from save.dat if the file
            // exists; the village becomes current, but nothing here requests a repaint.
            this.curr_scene = village_scene;
        }

        #region メインフォームのイベントハンドラ

        private void dungeonControl1_Paint(object sender, PaintEventArgs e)
        {
            // curr_scene stays null until MainForm_Load finishes, so every handler ignores events
            // that arrive earlier.
            if (curr_scene == null)
            {
                return;
            }
            curr_scene.Draw(e.Graphics);
        }

        private void dungeonControl1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (curr_scene == null)
            {
                return;
            }
            // シーンにキー入力を処理させる
            if (curr_scene.InputKey(e.KeyCode))
            {
                // The scene returns true only when its state changed, so repaints happen only when
                // needed.
                dungeonControl1.Invalidate();
            }
        }

        private void dungeonControl1_MouseMove(object sender, MouseEventArgs e)
        {
            if (curr_scene == null)
            {
                return;
            }
            // シーンにマウス入力を処理させる
            if (curr_scene.MouseMove(e.Location))
            {
                dungeonControl1.Invalidate();
            }
        }

        private void dungeonControl1_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release counts as a selection; other buttons are ignored before
            // the scene is consulted.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (curr_scene == null)
            {
                return;
            }
            // シーンにマウス入力を処理させる
            if (curr_scene.MouseSelect(e.Location))
            {
                dungeonControl1.Invalidate();
            }
        }

        private void dungeonControl1_Resize(object sender, EventArgs e)
        {
            if (curr_scene == null)
            {
                return;
            }
            // シーンにリサイズを入力させる
            if (curr_scene.DisplayResize(dungeonControl1.ClientSize))
            {
                // The new client size is passed to the scene, and it is repainted only if the
                // scene reports a layout change.
                dungeonControl1.Invalidate();
            }
        }

        private void menuFileReadMap_Click(object sender, EventArgs e)
        {
            // ファイル選択ダイアログ
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "MAPファイル(*.map)|*.map|すべてのファイル(*.*)|*.*";
                dlg.Title = "マップ選択";
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Reads a map straight into the dungeon scene; exceptions from opening or
                    // reading the file are not caught in this method.
                    using (FileStream file = new FileStream(dlg.FileName, FileMode.Open))
                    {
                        using (BinaryReader reader = new BinaryReader(file))
                        {
                            dungeon_scene.ReadMap(reader);
                            // A null Region invalidates the whole form.
                            Invalidate((Region)null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// フォームのロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // ゲームデータを読み込む
            this.LoadData();

            // 管理データを読み込む
            this.LoadEnvironmentData();

            // ウインドウ座標サイズを指定
            if (!wnd_rect.IsEmpty)
            {
                // Applies the bounds read from env.dat; with no file, or a version other than 1,
                // the designer size stays.
                this.Location = wnd_rect.Location;
                this.Size = wnd_rect.Size;
            }

            // 描画設定クラスから描画デバイスとフォントを生成
            draw_setting.CreateGdi();

            // CreateGdi above must come first, because both scenes receive draw_setting in Init,
            // and the Graphics is disposed once Init is done.
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            {
                // 村シーン生成初期化
                village_scene = new SceneVillage();
                village_scene.Init(g, gm_rnd, draw_setting, this);
                // ダンジョンへ切り替えるコールバック関数
                village_scene.SceneBackFunc = EnterDungeon;
                // ゲームデータ共有ポインタセット
                village_scene.ref_pd = player_data;

                // ダンジョンシーン生成初期化
                dungeon_scene = new SceneDungeon(this.dungeonControl1);
                // The dungeon scene is bound to dungeonControl1 and shares the generator and
                // settings with the village; its two callbacks lead back here to ExitDungeon and
                // ContinueGame.
                this.dungeon_scene.Init(g, gm_rnd, draw_setting);
                // 切り替えるコールバック関数
                dungeon_scene.SceneBackFunc = ExitDungeon;
                dungeon_scene.ContinueFunc = ContinueGame;
            }

            // 背景色の再設定
            this.dungeonControl1.BackColor = this.draw_setting.DungeonBackColor;

            // The village is started and made current last, after both scenes and all callbacks
            // are in place.
            village_scene.Start();
            this.curr_scene = village_scene;
        }

        private void menuFileSetting_Click(object sender, EventArgs e)
        {
            // 設定ダイアログ
            using (SettingForm dlg = new SettingForm())
            {
                // The dialog edits its own WorkDS copy; only on OK are its values copied back, the
                // GDI objects rebuilt and the new settings pushed to both scenes.
                dlg.Init(draw_setting);
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // 設定をコピー
                    draw_setting.CopyMember(dlg.WorkDS);

                    // 描画設定クラスから描画デバイスとフォントを生成
                    draw_setting.CreateGdi();
                    using (Graphics g = Graphics.FromHwnd(this.Handle))
                    {
                        village_scene.UpdateDrawSettings(draw_setting, g);
                        dungeon_scene.UpdateDrawSettings(draw_setting, g);
                    }
                    // 背景色の再設定
                    this.dungeonControl1.BackColor = this.draw_setting.DungeonBackColor;

                    dungeonControl1.Invalidate();
                }
            }
        }

        /// <summary>
        /// このフォームのみクローズさせようとしたときチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No cancels the close. On Yes only the settings and window bounds are
            // saved; player data is not written here.
            if (DialogResult.No == MessageBox.Show("ゲームを終了しますか？", "終了確認", MessageBoxButtons.YesNo))
            {
                e.Cancel = true;    // キャンセル
                return;
            }
            // ゲーム管理データのセーブ
            SaveEnvironmentData();
        }

        /// <summary>
        /// フォームのリサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // 1度リストア後の最大化と最小化を想定して場合分け
            if (WindowState == FormWindowState.Normal)
            {
                // Bounds are recorded only in the Normal state, so after a maximize or minimize
                // wnd_rect still holds the last restored position for SaveEnvironmentData.
                wnd_rect = new Rectangle(Location, Size);
            }
        }

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Standard Form disposal: the designer container is disposed only on an explicit
            // Dispose call and only if it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// Designer layout: a 24-pixel menu strip on top, the dungeon control docked to fill the
        /// rest of a 632x453 client area, and all form and control event handlers wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.menuFile = new ToolStripMenuItem();
            this.menuFileReadMap = new ToolStripMenuItem();
            this.menuFileSetting = new ToolStripMenuItem();
            this.dungeonControl1 = new DungeonControl();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.menuFile});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(632, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.menuFileReadMap,
            this.menuFileSetting});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new Size(66, 20);
            this.menuFile.Text = "ファイル(&F)";
            // 
            // menuFileReadMap
            // 
            this.menuFileReadMap.Name = "menuFileReadMap";
            this.menuFileReadMap.Size = new Size(141, 22);
            this.menuFileReadMap.Text = "マップ読み込み";
            this.menuFileReadMap.Click += new EventHandler(this.menuFileReadMap_Click);
            // 
            // menuFileSetting
            // 
            this.menuFileSetting.Name = "menuFileSetting";
            this.menuFileSetting.Size = new Size(141, 22);
            this.menuFileSetting.Text = "設定...";
            this.menuFileSetting.Click += new EventHandler(this.menuFileSetting_Click);
            // 
            // dungeonControl1
            // 
            this.dungeonControl1.Dock = DockStyle.Fill;
            this.dungeonControl1.Location = new Point(0, 24);
            this.dungeonControl1.Name = "dungeonControl1";
            this.dungeonControl1.Size = new Size(632, 429);
            this.dungeonControl1.TabIndex = 1;
            this.dungeonControl1.Paint += new PaintEventHandler(this.dungeonControl1_Paint);
            this.dungeonControl1.MouseMove += new MouseEventHandler(this.dungeonControl1_MouseMove);
            this.dungeonControl1.MouseUp += new MouseEventHandler(this.dungeonControl1_MouseUp);
            this.dungeonControl1.PreviewKeyDown += new PreviewKeyDownEventHandler(this.dungeonControl1_PreviewKeyDown);
            this.dungeonControl1.Resize += new EventHandler(this.dungeonControl1_Resize);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(632, 453);
            this.Controls.Add(this.dungeonControl1);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "レトロダンジョンRPG";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new EventHandler(this.MainForm_Load);
            this.Resize += new EventHandler(this.MainForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
