/*
 * Models one dungeon map cell: four border objects in the order north, east, south, west (indices
 * 0 to 3), a floor kind, an optional string id and a cleared flag. Save writes the floor kind
 * first, then a version number, the four borders in north, east, south, west order and a
 * flag-prefixed id. LoadCreate reads that leading kind, makes a subclass for Enemy, Chest, Trap
 * and Message cells or a plain part for any other kind, and passes the rest of the stream to Load.
 * Reset turns unlocked doors back into locked ones and clears the flag, and Clone copies each
 * border through its own Clone.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DungeonMaps
{
    /// <summary>
    /// Subclasses for enemy, chest, trap and message cells are created by LoadCreate and can
    /// override the virtual Reset, Save, Load and Clone.
    /// </summary>
    public class MapPart : ICloneable
    {
        // ================================================================
        /// <summary>
        /// 床構造物の種類
        /// </summary>
        public enum FloorKinds
        {
            // ---------- 移動に関係するもの ----------
            /// <summary>
            /// なし
            /// </summary>
            Nothing = 0,

            /// <summary>
            /// 移動可能なエリア
            /// ※NothingとSpaceは似ていて違う
            /// </summary>
            Space,

            /// <summary>
            /// 上り階段
            /// </summary>
            UpStairs,

            /// <summary>
            /// 下り階段
            /// </summary>
            DownStairs,

            /// <summary>
            /// 敵がいる
            /// </summary>
            Enemy,

            /// <summary>
            /// 宝箱
            /// </summary>
            Chest,

            /// <summary>
            /// 罠
            /// </summary>
            Trap,

            /// <summary>
            /// メッセージ
            /// </summary>
            Message,

            /// <summary>
            /// ID
            /// </summary>
            ID,

            /// <summary>
            /// 脱出階段 ワールドマップへ戻る
            /// </summary>
            ExitTower,
        }

        // =============== メンバ変数 ===============
        private System.Collections.Generic.List<MapBorder> bordar_datas;

        // ================ 床データ ================
        MapPart.FloorKinds floor_data;

        // ================ 床構造ごとのＩＤ ================
        private string floor_uid;

        // =============== 構造物が使われたら =============== 
        private bool is_cleared;

        // ---------- コンストラクタ ----------

        public MapPart()
        {
            // --------------- フレームを作る ---------------
            bordar_datas
                = new System.Collections.Generic.List<MapBorder>(4);
            // Construction fills exactly four borders, which the direction accessors,
            // CopyRotation, Save and Clone address by index 0 to 3.
            for (int i = 0; i < 4; i++)
            {
                MapBorder mapborder = new MapBorder();
                bordar_datas.Add(mapborder);
            }

            // 床データは全てNothingで初期化 
        }

        // 範囲外のマップパートを作る
        public static MapPart CreateOutRange()
        {
            // Builds a part whose four sides are all Wall while its floor kind stays at the
            // default Nothing.
            MapPart mp = new MapPart();

            // フレームをWallで初期化する
            for (int i = 0; i < 4; i++)
            {
                // Only the border values change here; the four border objects themselves are the
                // ones the constructor made.
                mp.BordarDatas[i].BorderData = MapBorder.Border.Wall;
            }

            return mp;
        }

        // ---------- アクセサ ----------
        public List<MapBorder> BordarDatas
        {
            get { return bordar_datas; }
            set { bordar_datas = value; }
        }

        // ↓ 個々のアクセサ
        public MapBorder BorderNorth
        {
            // North is index 0, east 1, south 2 and west 3, so the list runs clockwise and
            // CopyRotation can rotate it by shifting indices.
            get { return bordar_datas[0]; }
            set { bordar_datas[0] = value; }
        }

        public MapBorder BorderSouth
        {
            get { return bordar_datas[2]; }
            set { bordar_datas[2] = value; }
        }

        public MapBorder BorderEast
        {
            get { return bordar_datas[1]; }
            set { bordar_datas[1] = value; }
        }

        public MapBorder BorderWest
        {
            get { return bordar_datas[3]; }
            set { bordar_datas[3] = value; }
        }

        public MapPart.FloorKinds FloorData
        {
            get { return floor_data; }
            set { floor_data = value; }
        }

        public string FloorUid
        {
            get
            {
                return floor_uid;
            }
            set
            {
                // Null and empty input both become null, so Save writes the same single false flag
                // for either.
                if (String.IsNullOrEmpty(value))
                {
                    floor_uid = null;
                }
                else
                {
                    // The part keeps its own copy of the incoming string.
                    floor_uid = String.Copy(value);
                }
            }
        }

        public bool IsCleared
        {
            get { return is_cleared; }
            set { is_cleared = value; }
        }

        public void CopyRotation(MapPart src, MapConst.Direction dir)
        {
            // Rotates left by (int)dir: for a value of 1 this gets src[1], src[2], src[3], src[0]
            // in slots 0 to 3. The value must lie in 0 to 3. The slots receive the same border
            // objects src holds, so a later change to one border shows in both parts.
            int sp = (int)dir;
            int dp = 0;

            for (int i = sp; i < 4; i++)
            {
                this.bordar_datas[dp] = src.BordarDatas[i];
                dp++;
            }
            for (int i = 0; i < sp; i++)
            {
                this.bordar_datas[dp] = src.BordarDatas[i];
                dp++;
            }
        }
        // ---------------- 状態をリセットする ----------------
        public virtual void Reset(Random rnd)
        {
            // 開けた扉を全て施錠状態に戻す
            foreach (MapBorder mb in this.BordarDatas)
            {
                // Only UnlockedDoor changes, to LockedDoor; walls, locked doors and other border
                // kinds keep their values.
                if (mb.BorderData == MapBorder.Border.UnlockedDoor)
                {
                    mb.BorderData = MapBorder.Border.LockedDoor;
                }
            }

            IsCleared = false;
        }

        // ------------ 書き込み ------------
        public virtual void Save(BinaryWriter bw)
        {
            // このデータを使ってるオブジェクトの種類
            bw.Write((int)FloorData);

            // バージョン情報
            bw.Write(1); // Ver.001 

            // ---------- 書き込む ----------
            MapBorder temp_mb = new MapBorder();
            // Borders go out north, east, south, west, and Load reads them back in that same
            // order.
            temp_mb.BorderSave(bw, this.BorderNorth);
            temp_mb.BorderSave(bw, this.BorderEast);
            temp_mb.BorderSave(bw, this.BorderSouth);
            temp_mb.BorderSave(bw, this.BorderWest);
            // A missing id is stored as a lone false; otherwise a true comes first, which tells
            // Load whether a string follows.
            if (String.IsNullOrEmpty(this.FloorUid))
            {
                bw.Write(false);
            }
            else
            {
                bw.Write(true);
                bw.Write(this.FloorUid);
            }
        }

        // --------------- 読み込み ---------------
        public virtual void Load(BinaryReader br, MapPart.FloorKinds fk)
        {
            // The floor kind int has already been read by LoadCreate and arrives as fk, so the
            // stream here starts at the version number.
            int ver = br.ReadInt32();

            // Version 1 is the only format this method reads; any other value throws before any
            // field of the part is changed.
            if (ver == 1)
            {
                // ---------- Ver.001 読み込み ----------
                FloorData = fk;

                MapBorder temp_mb = new MapBorder();
                temp_mb.BorderLoad(br, this.BorderNorth);
                temp_mb.BorderLoad(br, this.BorderEast);
                temp_mb.BorderLoad(br, this.BorderSouth);
                temp_mb.BorderLoad(br, this.BorderWest);

                bool b = br.ReadBoolean();
                // When the flag is false, FloorUid keeps its current value, which is null on a
                // newly built part.
                if (b)
                {
                    this.FloorUid = br.ReadString();
                }
            }
            else
            {
                // ---------- データのバージョンがおかしい ----------
                throw new System.Exception("verエラー");
            }
        }

        // 種類に応じたマップパートを作って読み込む
        public static MapPart LoadCreate(BinaryReader br)
        {
            // The leading int selects the class. Nothing, Space, the stairs, ID, ExitTower and any
            // unlisted value all fall to the default case and become a plain MapPart.
            MapPart.FloorKinds fk = (MapPart.FloorKinds)br.ReadInt32();
            MapPart mp = null;
            switch (fk)
            {
            case MapPart.FloorKinds.Enemy:
                mp = new MapPartEnemy();
                mp.Load(br, fk);
                break;
            case MapPart.FloorKinds.Chest:
                mp = new MapPartChest();
                mp.Load(br, fk);
                break;
            case MapPart.FloorKinds.Trap:
                mp = new MapPartTrap();
                mp.Load(br, fk);
                break;
            case MapPart.FloorKinds.Message:
                mp = new MapPartMessage();
                mp.Load(br, fk);
                break;
            default:
                mp = new MapPart();
                mp.Load(br, fk);
                break;
            }
            return mp;
        }

        // ----------------------------------------------------------------
        #region ICloneable メンバ

        public virtual object Clone()
        {
            // A plain MapPart is built here, so a subclass gets an object of its own type from
            // Clone only if it overrides this method.
            MapPart mp = new MapPart();
            mp.BordarDatas[0] = (MapBorder)this.BordarDatas[0].Clone();
            mp.BordarDatas[1] = (MapBorder)this.BordarDatas[1].Clone();
            mp.BordarDatas[2] = (MapBorder)this.BordarDatas[2].Clone();
            mp.BordarDatas[3] = (MapBorder)this.BordarDatas[3].Clone();

            mp.FloorData = this.FloorData;
            // Going through the FloorUid setter gives the clone its own copy of the id string and
            // turns an empty id into null.
            mp.FloorUid = this.FloorUid;

            return mp;
        }


        #endregion
    }
}
