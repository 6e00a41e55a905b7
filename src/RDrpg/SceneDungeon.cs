/*
 * Runs first-person dungeon exploration. It keeps the floors, the player location and view, and
 * sends drawing and input to the single active sub-scene (door lock, enemy, trap, chest or
 * message); when no sub-scene is active, input goes to the pending menu if there is one, otherwise
 * to movement. Init must run first because it creates every sub-scene, menu and drawer that the
 * other methods use. A forward step passes through checkMoving, which can start a fight or a trap
 * instead of moving, and then checkMoved, which reacts to the cell reached. Sub-scenes hand
 * control back through returnDungeon or returnDungeonMoveForward, which set curr_scene to null
 * again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RDrpg
{
    public class SceneDungeon : LanriNo.GfwSceneBase
    {
        /// <summary>
        /// Compared with ref_rnd.Next(100) in checkMoving: rolls of 0 to 4 start a random
        /// encounter, giving 5 chances in 100 for each step onto a cell with no structure.
        /// </summary>
        protected const int EnemyProbability = 5;

        protected const int MsgID_Nothing = 0;
        protected const int MsgID_Exit = 1;
        protected const int MsgID_Up = 2;
        protected const int MsgID_Down = 3;

        /// <summary>
        /// The one Random given to Init; map resets, encounter rolls, turn updates and the camp
        /// form all draw from it.
        /// </summary>
        protected System.Random ref_rnd;
        protected RpgParameters.CharGroup my_grp;
        /// <summary>
        /// Called when the first item of the all-dead menu is chosen, so it must be set before a
        /// party can be wiped out.
        /// </summary>
        protected LanriNo.GfwSceneBase.SceneChange continue_scene_func;

        // ---------- ダンジョンを歩く情報 ----------
        protected DungeonMaps.MapFloors map_floors;
        /// <summary>
        /// PosZ is a zero-based floor index; the sub-scenes receive PosZ + 1 as the floor number.
        /// </summary>
        protected DungeonMaps.PlayerLocation my_loc;

        protected DungeonMaps.PlayerView my_view;
        protected DungeonMaps.DungeonDrawer d_drawer;
        /// <summary>
        /// The same depth goes to both the view and the drawer so that they agree on how many cells
        /// ahead are shown.
        /// </summary>
        protected int disp_depth = 5;   // 表示する奥行き

        // ---------- 移動以外のシーン ----------
        protected LanriNo.GfwSceneBase curr_scene;
        /// <summary>
        /// When this is non-null, that sub-scene is drawn over the dungeon and receives all key and
        /// mouse input; null means the player is moving or answering a menu.
        /// </summary>
        protected SceneDoorLock dlock_scene;
        protected SceneEnemy enemy_scene;
        protected SceneTrap trap_scene;
        protected SceneChest chest_scene;
        protected SceneMessage msg_scene;

        // ---------- メンバーの表示 ----------
        protected GroupFrame group_frame;

        // ---------- メニュー ----------
        protected SydaLio.WndTextSelect curr_menu;
        /// <summary>
        /// curr_menu holds one of these four menus or null, and it is checked only while curr_scene
        /// is null.
        /// </summary>
        protected SydaLio.WndTextSelect exit_menu;
        protected SydaLio.WndTextSelect up_menu;
        protected SydaLio.WndTextSelect down_menu;
        protected SydaLio.WndTextSelect alldead_menu;

        // ---------- キャンプ ----------
        protected RpgGUIs.CampForm camp_form;
        /// <summary>
        /// The control passed to the constructor, handed to the camp form on each Init.
        /// </summary>
        protected Control ref_view;

        // ---------- コンストラクタ ----------
        public SceneDungeon(Control c)
        {
            ref_view = c;
        }

        // ---------- アクセッサ ----------
        public RpgParameters.CharGroup MyGroup
        {
            get { return my_grp; }
        }

        public SceneChange ContinueFunc
        {
            get { return continue_scene_func; }
            set { continue_scene_func = value; }
        }

        // ----------------- 初期化 -----------------
        public void Init(Graphics g, Random rnd, DrawSettings ds)
        {
            ref_rnd = rnd;
            // The floors must be loaded before the location, view and drawer are used.
            readMapResource();

            // ダンジョン移動用
            my_loc = new DungeonMaps.PlayerLocation();
            my_view = new DungeonMaps.PlayerView();
            my_view.Create(disp_depth);

            d_drawer = new DungeonMaps.DungeonDrawer();
            d_drawer.Create(disp_depth);
            ds.GdiSet(d_drawer);

            // 移動以外のシーン
            dlock_scene = new SceneDoorLock();
            dlock_scene.Init(g, rnd, ds);
            // Door lock, chest and message scenes return without stepping. The enemy and trap
            // scenes return through returnDungeonMoveForward, which reads their result and may
            // move the player into the cell.
            dlock_scene.SceneBackFunc = this.returnDungeon;

            enemy_scene = new SceneEnemy();
            enemy_scene.Init(g, rnd, ds);
            enemy_scene.SceneBackFunc = this.returnDungeonMoveForward;

            trap_scene = new SceneTrap();
            trap_scene.Init(g, rnd, ds);
            trap_scene.SceneBackFunc = this.returnDungeonMoveForward;

            chest_scene = new SceneChest();
            chest_scene.Init(g, rnd, ds);
            chest_scene.SceneBackFunc = this.returnDungeon;

            msg_scene = new SceneMessage();
            msg_scene.Init(g, rnd, ds);
            msg_scene.SceneBackFunc = this.returnDungeon;

            // メンバー描画用
            group_frame = new GroupFrame();
            // Draw settings are applied before RecalcLayout, the same pairing that
            // UpdateDrawSettings repeats for each window.
            ds.GdiSet(group_frame);
            group_frame.RecalcLayout(g);

            // ---------- メニュー ----------
            exit_menu = new SydaLio.WndTextSelect();   // 脱出
            exit_menu.Title = "出口";
            exit_menu.AddItem("出る");
            exit_menu.AddItem("出ない");
            ds.GdiSet(exit_menu);
            // Each menu starts as a 100 by 30 rectangle at (10, 10); DisplayResize later centres
            // it with MoveCenter.
            exit_menu.WndRect
                = new Rectangle(new Point(10, 10), new Size(100, 30));
            exit_menu.RecalcLayout(g);

            up_menu = new SydaLio.WndTextSelect();      // 上り階段
            up_menu.Title = "上り階段";
            up_menu.AddItem("上る");
            up_menu.AddItem("上らない");
            ds.GdiSet(up_menu);
            up_menu.WndRect
                = new Rectangle(new Point(10, 10), new Size(100, 30));
            up_menu.RecalcLayout(g);

            down_menu = new SydaLio.WndTextSelect();    // 下り階段
            down_menu.Title = "下り階段";
            down_menu.AddItem("下る");
            down_menu.AddItem("下らない");
            ds.GdiSet(down_menu);
            down_menu.WndRect
                = new Rectangle(new Point(10, 10), new Size(100, 30));
            down_menu.RecalcLayout(g);

            alldead_menu = new SydaLio.WndTextSelect();     // 全滅
            alldead_menu.Title = "全滅しました";
            alldead_menu.AddItem("ロードしてやり直す");
            alldead_menu.AddItem("終了する");
            ds.GdiSet(alldead_menu);
            alldead_menu.WndRect
                = new Rectangle(new Point(10, 10), new Size(100, 30));
            alldead_menu.RecalcLayout(g);

            // 何もしていない
            curr_menu = null;
        }
        /// <summary>
        /// Applies new draw settings to every drawer, window and sub-scene made in Init,
        /// recomputing layouts where needed, so it may only be called after Init.
        /// </summary>
        public void UpdateDrawSettings(DrawSettings ds, Graphics g)
        {
            ds.GdiSet(d_drawer);

            ds.GdiSet(group_frame);
            group_frame.RecalcLayout(g);

            ds.GdiSet(exit_menu);
            exit_menu.RecalcLayout(g);

            ds.GdiSet(up_menu);
            up_menu.RecalcLayout(g);

            ds.GdiSet(down_menu);
            down_menu.RecalcLayout(g);

            ds.GdiSet(alldead_menu);
            alldead_menu.RecalcLayout(g);

            dlock_scene.UpdateDrawSettings(ds, g);
            enemy_scene.UpdateDrawSettings(ds, g);
            trap_scene.UpdateDrawSettings(ds, g);
            chest_scene.UpdateDrawSettings(ds, g);
            msg_scene.UpdateDrawSettings(ds, g);
        }

        // ----------------- マップの読み込み -----------------

        protected void readMapResource()
        {
            map_floors = new DungeonMaps.MapFloors();
            // Floors are appended to map_floors.Floors in order 1 to 10, so list index i holds
            // floor i + 1, matching PosZ.
            map_floors.Create(10);  // 10階で作る
            // A single catch covers all ten blocks, so a failure at one floor also skips every
            // later floor while floors already added remain. A missing resource yields a null
            // stream, which makes the BinaryReader constructor throw.
            try
            {
                // ================ プログラム内のマップを読み込ませる ================
                // 読み込むアセンブリの取得
                System.Reflection.Assembly asm
                    = System.Reflection.Assembly.GetExecutingAssembly();

                // ================ 1階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.01.map");
                    // Each floor is read from an embedded resource named by its two-digit number.
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
                // ================ 2階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.02.map");
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
                // ================ 3階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.03.map");
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
                // ================ 4階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.04.map");
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
                // ================ 5階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.05.map");
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
                // ================ 6階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.06.map");
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
                // ================ 7階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.07.map");
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
                // ================ 8階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.08.map");
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
                // ================ 9階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.09.map");
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
                // ================ 10階 ================
                {
                    // リソースの取得
                    System.IO.Stream res = asm.GetManifestResourceStream("RDrpg.10.map");
                    System.IO.BinaryReader fp = new System.IO.BinaryReader(res);
                    // 読み込みデータをリストに格納する
                    DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(fp);
                    map_floors.Floors.Add(fl);
                }
            }
            catch (System.Exception)
            {
                // 読み込めなかった階はそのままにする
            }
        }
        /// <summary>
        /// Loads one floor from an outside reader, resets it with the shared Random, and makes it
        /// the first floor, either replacing index 0 or adding it when the list is empty.
        /// </summary>
        public void ReadMap(System.IO.BinaryReader r)
        {
            DungeonMaps.MapFloor fl = DungeonMaps.MapFloor.Load(r);
            fl.Reset(ref_rnd);

            if (map_floors.Floors.Count > 0)
            {
                // 置き換え
                map_floors.Floors[0] = fl;
            }
            else
            {
                // 追加
                map_floors.Floors.Add(fl);
            }
        }

        // ----------------- リセットする -----------------
        public void Reset(System.Drawing.Size s)
        {
            // The display is laid out before the map state is reset.
            DisplayResize(s);

            // マップリセット
            map_floors.Reset(ref_rnd);
            my_loc.ResetPosition();     // 座標をリセットする
            // Starting spot is column 9, row 19 on the first floor (PosZ 0), facing north.
            my_loc.PosX = 9;            // 玄関に立たせる
            my_loc.PosY = 19;
            my_loc.PosZ = 0;
            my_loc.MapDirection = DungeonMaps.MapConst.Direction.North;
        }
        public void SetGroup(
            PlayerData pd,
            System.Collections.Generic.List<RpgParameters.CharStatus> mems,
            System.Drawing.Graphics g, System.Drawing.Size wndSize)
        {
            // Each call builds a new group from the given members. Its quest item list is cleared,
            // then filled with the same item objects held by the player data.
            my_grp = new RpgParameters.CharGroup();
            my_grp.Init(mems);

            // 冒険で必要なクエストアイテムをコピー
            my_grp.QuestItems.Clear();
            foreach (RpgParameters.QuestItem qi in pd.QuestItems)
            {
                my_grp.QuestItems.Add(qi);
            }

            // The member frame is pointed at the new group and laid out again for the current
            // window size.
            group_frame.Init(my_grp);
            group_frame.RecalcLayout(g);
            group_frame.MoveDefault(wndSize);
        }

        private void returnDungeon()
        {
            // ダンジョン移動に戻る
            curr_scene = null;
            // Turns off the fighting display that checkMoving sets for enemy encounters.
            group_frame.IsFighting = false;
        }
        private void returnDungeonMoveForward()
        {
            // Which sub-scene has returned is found by comparing curr_scene, so curr_scene must
            // still hold it when this callback runs; it is cleared only at the end.
            if (curr_scene == enemy_scene)
            {
                switch (enemy_scene.FightResult)
                {
                // ================ 勝った ================
                case SceneEnemy.FightResults.Won:
                    // Won: the player steps into the cell. The map part is marked cleared only for
                    // a placed enemy, because random encounters are started with a null part.
                    my_loc.MoveForward(this.map_floors);
                    if (enemy_scene.RefMapPart != null)
                    {
                        enemy_scene.RefMapPart.IsCleared = true;
                    }
                    break;
                // ================ 逃げた ================
                case SceneEnemy.FightResults.Through:
                    my_loc.MoveForward(this.map_floors);
                    break;
                // ================ 負け ================
                case SceneEnemy.FightResults.Lost:
                    // Lost: the player stays put and the all-dead menu opens with nothing
                    // selected.
                    this.curr_menu = alldead_menu;
                    alldead_menu.SelectIndex = -1;
                    break;
                // ================ ゲームクリア ================
                case SceneEnemy.FightResults.GameClear:
                    // GameClear hands back to the caller scene right away, returning before
                    // curr_scene and the fighting flag are reset.
                    SceneBackFunc();
                    return;
                }

                group_frame.IsFighting = false;
            }
            else if (curr_scene == trap_scene)
            {
                switch (trap_scene.TrapResult)
                {
                // ================ 罠を外した ================
                case SceneTrap.TrapResults.Remove:
                    // Trap removed: step forward and mark the trap part cleared.
                    my_loc.MoveForward(map_floors);
                    if (trap_scene.RefMapPart != null)
                    {
                        trap_scene.RefMapPart.IsCleared = true;
                    }
                    break;
                // ================ 罠にかかった ================
                case SceneTrap.TrapResults.Through:
                    // When the trap killed everyone the all-dead menu is set, yet the step below
                    // still happens.
                    if (my_grp.IsAllDead())
                    {
                        // 誰も残ってないのでゲームオーバー
                        this.curr_menu = alldead_menu;
                        alldead_menu.SelectIndex = -1;
                    }
                    my_loc.MoveForward(map_floors);
                    break;
                }
            }

            // ダンジョンシーンに戻る
            curr_scene = null;
        }

        // ---------- 描画 ----------
        public override void Draw(Graphics g)
        {
            // The view is rebuilt from the current location on every draw, so changes to position,
            // facing or floor show on the next frame.
            my_view.SetView(map_floors, my_loc);
            d_drawer.Draw(g, my_view);

            // 画面左下にメンバーを描画する
            group_frame.Draw(g, false);

            // An active sub-scene is drawn instead of a menu; a menu is drawn only when no
            // sub-scene is active.
            if (curr_scene == dlock_scene)
            {
                dlock_scene.Draw(g);
            }
            else if (curr_scene == enemy_scene)
            {
                enemy_scene.Draw(g);
            }
            else if (curr_scene == trap_scene)
            {
                trap_scene.Draw(g);
            }
            else if (curr_scene == chest_scene)
            {
                chest_scene.Draw(g);
            }
            else if (curr_scene == msg_scene)
            {
                msg_scene.Draw(g);
            }
            else if (curr_menu != null)
            {
                curr_menu.Draw(g, true);
            }
        }

        // ----------------- キーが押された -----------------
        public override bool InputKey(Keys k)
        {
            // Input goes to the active sub-scene if there is one, otherwise to the open menu,
            // otherwise to movement.
            if (curr_scene == null)
            {
                // メニュー表示なら
                if (curr_menu != null)
                {
                    switch (k)
                    {

                    case Keys.Up:
                        // 選択移動
                        curr_menu.SelectPrev();
                        return true;

                    case Keys.Down:
                        // 選択移動
                        curr_menu.SelectNext();
                        return true;

                    case Keys.Return:
                        // 決定
                        if (curr_menu.SelectIndex == 0)
                        {
                            // 1番目の項目は同じ
                            if (curr_menu == this.exit_menu)
                            {
                                // メニューを消して
                                curr_menu = null;

                                // ダンジョンを抜けて
                                SceneBackFunc();
                            }
                            else if (curr_menu == this.up_menu)
                            {
                                // １つ上のフロアへ行く
                                my_loc.PosZ++;

                                // メニューを消して
                                curr_menu = null;
                            }
                            else if (curr_menu == this.down_menu)
                            {
                                // １つ下のフロアへ行く
                                my_loc.PosZ--;

                                // メニューを消して
                                curr_menu = null;
                            }
                            else if (curr_menu == this.alldead_menu)
                            {
                                // データをロードしてダンジョンへ戻る
                                curr_menu = null;
                                // Reloading is done by the ContinueFunc callback, which must have
                                // been set.
                                ContinueFunc();
                            }
                        }
                        else
                        {
                            // 2番目の項目はアレに限っては異なる

                            if (curr_menu == this.alldead_menu
                                && curr_menu.SelectIndex == 1)
                            {
                                // ---------- ゲーム終了 ----------
                                Application.Exit();
                            }
                            else if (curr_menu == this.alldead_menu)
                            {
                                // Return here keeps curr_menu set, so the all-dead menu stays on
                                // screen.
                                return true;
                            }

                            // メニューを消して
                            curr_menu = null;
                        }
                        // Return is always consumed while a menu is open; other keys except Up and
                        // Down return false.
                        return true;
                    }

                    // この先は処理しない
                    return false;
                }
                else
                {
                    // メニューを表示していない時だけ
                    switch (k)
                    {
                    // 前に進もうとする
                    case Keys.Up:
                        {
                            // The move status decides whether the player opens a door scene, is
                            // blocked by a wall, or goes on to the cell checks.
                            DungeonMaps.PlayerLocation.MoveStatus ms
                                = my_loc.CheckMove(map_floors);
                            switch (ms)
                            {
                            // 鍵のかかった扉ならカギを開けよう
                            case DungeonMaps.PlayerLocation.MoveStatus.Locked:
                                DungeonMaps.MapBorder mb
                                    = my_loc.GetForwardBorder(map_floors);
                                // The door lock scene receives the border in front of the player.
                                dlock_scene.Start(my_grp, mb);
                                curr_scene = dlock_scene;
                                break;

                            // 壁なら行かない
                            case DungeonMaps.PlayerLocation.MoveStatus.Wall:
                                // Walking into a wall reports the key as unhandled.
                                return false;


                            default:
                                // mp is the part in front, which checkMoving examines before any
                                // move is made.
                                DungeonMaps.MapPart mp = my_loc.MoveBefore(map_floors);

                                {
                                    // 移動先の床で処理する
                                    if (this.checkMoving(mp))
                                    {
                                        // The player moves only when checkMoving allows it, and
                                        // checkMoved then reacts to the part now underfoot.
                                        my_loc.MoveForward(map_floors);
                                        // ----- 移動後のマップパートの状況
                                        checkMoved(my_loc.GetMapPart(map_floors));
                                    }
                                }
                                break;
                            }
                        }
                        return true;



                    case Keys.Left:
                        // 左に回る
                        my_loc.TurnLeft();
                        return true;

                    case Keys.Right:
                        // 右に回る
                        my_loc.TurnRight();
                        return true;

                    // E leaves the dungeon only when standing at column 10, row 19; elsewhere the
                    // key is consumed with no effect.
                    case Keys.E:
                        // ============== 入口から出る ==============
                        if ((my_loc.PosX == 10)
                            && (my_loc.PosY == 19))
                        {
                            SceneBackFunc();
                        }
                        return true;
                    case Keys.Return:
                        // キャンプ場
                        if (this.camp_form == null)
                        {
                            // 作成
                            camp_form = new RpgGUIs.CampForm();
                        }
                        // The camp form is created once and reused; it is re-initialised each time
                        // with the current group and shown modally, so this call blocks until it
                        // closes.
                        camp_form.Init(my_grp, ref_rnd, ref_view);
                        camp_form.ShowDialog();
                        return true;
                    }
                }
            }
            else if (curr_scene == dlock_scene)
            {
                // 処理はシーンに任せる
                return dlock_scene.InputKey(k);
            }
            else if (curr_scene == enemy_scene)
            {
                // 処理はシーンに任せる
                return enemy_scene.InputKey(k);
            }
            else if (curr_scene == trap_scene)
            {
                // 処理はシーンに任せる
                return trap_scene.InputKey(k);
            }
            else if (curr_scene == chest_scene)
            {
                // 処理はシーンに任せる
                return chest_scene.InputKey(k);
            }
            else if (curr_scene == msg_scene)
            {
                // 処理はシーンに任せる
                return msg_scene.InputKey(k);
            }

            // Keys not handled above, while no menu or sub-scene is active, report false.
            return false;
        }

        // ---------- 行動可／不可判定 ----------
        private bool checkMoving(DungeonMaps.MapPart mp)
        {
            // Floor number for the sub-scenes: PosZ 0 gives floor 1.
            int fno = my_loc.PosZ + 1;

            if (mp != null)
            {
                // ---------- どこか設定されているなら ----------
                switch (mp.FloorData)
                {
                // Enemy and Trap cells start their scene and return false, so no step happens
                // here; the step, if any, is made later in returnDungeonMoveForward.
                case DungeonMaps.MapPart.FloorKinds.Enemy:
                    // ---------- 敵データ ----------
                    {
                        enemy_scene.Start(my_grp, mp, fno);
                        group_frame.IsFighting = true;
                        curr_scene = enemy_scene;
                        return false;
                    }
                case DungeonMaps.MapPart.FloorKinds.Trap:
                    {
                        trap_scene.Start(
                            my_grp, (DungeonMaps.MapPartTrap)mp, this.my_loc);
                        curr_scene = trap_scene;
                        return false;
                    }

                // These kinds allow the step with no encounter roll; their reaction happens in
                // checkMoved after moving.
                case DungeonMaps.MapPart.FloorKinds.UpStairs:
                case DungeonMaps.MapPart.FloorKinds.DownStairs:
                case DungeonMaps.MapPart.FloorKinds.Chest:
                case DungeonMaps.MapPart.FloorKinds.Message:
                case DungeonMaps.MapPart.FloorKinds.ExitTower:
                    return true;
                }
            }

            // ---------- 構造物のない床なら ----------
            // 湧き潰し計算
            int rn = ref_rnd.Next(100);
            if ((rn < EnemyProbability)
                || (!my_grp.IsActionable()))
            {
                enemy_scene.Start(my_grp, null, fno);
                group_frame.IsFighting = true;
                curr_scene = enemy_scene;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reacts to the cell just entered. Chest, Message, ExitTower and stairs cells that are not
        /// yet cleared return before the turn update; any other cell, or a cleared one, updates the
        /// turn and checks for a wipe-out.
        /// </summary>
        private bool checkMoved(DungeonMaps.MapPart mp)
        {
            int fno = my_loc.PosZ + 1;

            // まだ探索していない構造物なら
            if ((mp != null) && (!mp.IsCleared))
            {
                switch (mp.FloorData)
                {
                case DungeonMaps.MapPart.FloorKinds.Chest:
                    // 宝箱なら
                    chest_scene.Start(my_grp, (DungeonMaps.MapPartChest)mp, fno);
                    curr_scene = chest_scene;
                    // The chest scene receives the part as a MapPartChest, the subclass LoadCreate
                    // builds for Chest cells.
                    return false;

                case DungeonMaps.MapPart.FloorKinds.ExitTower:
                    curr_menu = exit_menu;
                    // Starting with no selection means Return on a freshly opened menu takes the
                    // non-affirmative branch in InputKey.
                    exit_menu.SelectIndex = -1; // 初期は選んでないはず
                    return true;
                case DungeonMaps.MapPart.FloorKinds.UpStairs:
                    curr_menu = up_menu;
                    up_menu.SelectIndex = -1;   // 初期は選んでないはず
                    return true;
                case DungeonMaps.MapPart.FloorKinds.DownStairs:
                    curr_menu = down_menu;
                    down_menu.SelectIndex = -1; // 初期は選んでないはず
                    return true;

                case DungeonMaps.MapPart.FloorKinds.Message:
                    // The message scene becomes active only when Start returns true; otherwise the
                    // step ends with no scene or menu open.
                    if (msg_scene.Start(my_grp, mp))
                    {
                        curr_scene = msg_scene;
                    }
                    return false;
                }
            }
			// ターン処理
            my_grp.UpdateTurn(ref_rnd, null);
			
			// 全滅してないか　毒による全滅の確認
			if(my_grp.IsAllDead())
			{
				// Sets the all-dead menu with nothing selected when the turn update has left no
				// one alive.
				curr_menu = alldead_menu;
				alldead_menu.SelectIndex = -1;
			}
			return true;
        }


        // ----------------- 画面サイズ変更 -----------------
        public override bool DisplayResize(Size s)
        {
            // Screen size is set before the draw parts are rebuilt.
            d_drawer.UpdateScreenSize(s);
            d_drawer.UpdateDrawParts();

            // Every sub-scene is resized, including inactive ones, so each is ready whenever it
            // becomes active.
            dlock_scene.DisplayResize(s);
            enemy_scene.DisplayResize(s);
            trap_scene.DisplayResize(s);
            chest_scene.DisplayResize(s);
            msg_scene.DisplayResize(s);

            group_frame.MoveDefault(s);
            // Menus are centred for the new size, replacing the rectangles set in Init.
            exit_menu.MoveCenter(s);
            up_menu.MoveCenter(s);
            down_menu.MoveCenter(s);
            alldead_menu.MoveCenter(s);

            return true;
        }

        // ----------------- マウス（左ボタン）カーソル移動 -----------------
        public override bool MouseMove(Point pt)
        {
            if (curr_scene == null)
            {
                // With no sub-scene, mouse movement goes to the open menu, and false is returned
                // when no menu is open.
                return ((curr_menu != null) && (curr_menu.MouseMove(pt)));
            }
            else
            {
                return curr_scene.MouseMove(pt);
            }
        }

        // ----------------- マウス（左ボタン）ダブルクリック -----------------
        public override bool MouseSelect(Point pt)
        {
            // A click on a menu first moves the selection to the pointer, then runs the same path
            // as pressing Return, so mouse and keyboard choices behave alike.
            if (curr_scene == null)
            {
                // メニュー表示なら
                if (curr_menu != null)
                {
                    // マウスを動かさずに、とりあえず処理する
                    curr_menu.MouseMove(pt);

                    // [Enter]キーを押したことにして処理させる
                    InputKey(Keys.Return);

                    return true;
                }
                return false;
            }

            // While a sub-scene is active it handles the click itself.
            return curr_scene.MouseSelect(pt);
        }
    }
}
