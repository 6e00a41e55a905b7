/*
 * Holds one dungeon floor as a column-by-row array of MapPart cells and edits its walls. Create
 * fills the array with separate cell objects and gives the outer ring walls on its outward sides;
 * MakeRoom then walls off rectangles. GetMapPart answers any position off the floor with a shared
 * out-of-range cell, while GetMapPartNull returns null so callers can skip such positions. Save
 * and Load write and read a size header, a version number and every cell, row by row.
 */
using System;

using System.Drawing;

namespace DungeonMaps
{
    public class MapFloor
    {
        private MapPart[,] map_data = null;
        private int x_size = 0;
        private int y_size = 0;

        /// <summary>
        /// A single shared cell returned for every off-floor lookup, so a change made through it
        /// shows at every off-floor position.
        /// </summary>
        private MapPart map_out_range = MapPart.CreateOutRange();

        public MapFloor()
        {

        }

        /// <summary>
        /// Allocates the array but leaves every cell null, so Reset would throw
        /// NullReferenceException until Create fills the cells.
        /// </summary>
        public MapFloor(int x, int y)
        {
            map_data = new MapPart[x, y];
            x_size = x;
            y_size = y;
        }

        public int XSize { get { return x_size; } }
        public int YSize { get { return y_size; } }

        /// <summary>
        /// Does nothing before any array exists; otherwise calls Reset on every cell with the same
        /// Random.
        /// </summary>
        public void Reset(Random rnd)
        {
            if (map_data == null)
                return;

            for (int j = 0; j < x_size; j++)
            {
                for (int i = 0; i < y_size; i++)
                {
                    MapPart mp = map_data[j, i];
                    mp.Reset(rnd);
                }
            }
        }

        /// <summary>
        /// Cells are cloned per position, so changing one cell's border leaves the others alone.
        /// Writes go top, sides, then bottom. On a floor one row high, the bottom pieces therefore
        /// replace the top ones. On a floor one column wide, the right pieces replace the left
        /// ones.
        /// </summary>
        public void Create(int x, int y)
        {
            map_data = new MapPart[x, y];
            x_size = x;
            y_size = y;

            MapPart center = new MapPart();
            // Interior cells run from 1 to size - 2 on each axis; the border writes below fill the
            // outer ring.
            for (int i = 1; i < y - 1; i++)
            {
                for (int j = 1; j < x - 1; j++)
                {
                    map_data[j, i] = (MapPart)center.Clone();
                }
            }

            // 左上
            MapPart left_up = new MapPart();
            left_up.BorderNorth.BorderData = MapBorder.Border.Wall;
            left_up.BorderWest.BorderData = MapBorder.Border.Wall;
            map_data[0, 0] = left_up;

            // 右上
            MapPart right_up = new MapPart();
            right_up.BorderNorth.BorderData = MapBorder.Border.Wall;
            right_up.BorderEast.BorderData = MapBorder.Border.Wall;
            map_data[x - 1, 0] = right_up;

            // 上
            MapPart up_center = new MapPart();
            up_center.BorderNorth.BorderData = MapBorder.Border.Wall;
            for (int j = 1; j < x - 1; j++)
            {
                map_data[j, 0] = (MapPart)up_center.Clone();
            }
            // 左
            MapPart left_center = new MapPart();
            left_center.BorderWest.BorderData = MapBorder.Border.Wall;
            // 右
            MapPart right_center = new MapPart();
            right_center.BorderEast.BorderData = MapBorder.Border.Wall;
            for( int i = 1; i < y - 1; i++ )
            {
                map_data[0, i] = (MapPart)left_center.Clone();
                map_data[x - 1, i] = (MapPart)right_center.Clone();
            }

            // 左下
            MapPart left_down = new MapPart();
            left_down.BorderSouth.BorderData = MapBorder.Border.Wall;
            left_down.BorderWest.BorderData = MapBorder.Border.Wall;
            map_data[0, y - 1] = left_down;

            // 右下
            MapPart right_down = new MapPart();
            right_down.BorderSouth.BorderData = MapBorder.Border.Wall;
            right_down.BorderEast.BorderData = MapBorder.Border.Wall;
            map_data[x - 1, y - 1] = right_down;
            // 下
            MapPart down_center = new MapPart();
            down_center.BorderSouth.BorderData = MapBorder.Border.Wall;
            for (int j = 1; j < x - 1; j++)
            {
                map_data[j, y - 1] = (MapPart)down_center.Clone();
            }
        }


        public MapPart GetMapPart(int x, int y)
        {
            if (x < 0 || x >= x_size || y < 0 || y >= y_size)
                return map_out_range;
            return map_data[x, y];
        }


        /// <summary>
        /// Same bounds test as GetMapPart, but returns null off the floor; MakeRoom uses this to
        /// skip neighbors outside it.
        /// </summary>
        public MapPart GetMapPartNull(int x, int y)
        {
            if (x < 0 || x >= x_size || y < 0 || y >= y_size)
                return null;
            return map_data[x, y];
        }

        /// <summary>
        /// Replaces the cell reference itself; when the position is off the floor it returns false
        /// and stores nothing.
        /// </summary>
        public bool SetMapPart(MapPart mp, int x, int y)
        {
            if (x < 0 || x >= x_size || y < 0 || y >= y_size)
                return false;
            map_data[x, y] = mp;
            return true;
        }


        // 部屋を作る
        public void MakeRoom(Point pt, Size sz)
        {
            // Walls the outline of the rectangle pt..pt + sz - 1 by setting both sides of every
            // edge: the cell inside and the facing border of its neighbor outside. Interior
            // borders are left alone. For pt (2,3) and size (4,2) the room spans columns 2..5 and
            // rows 3..4, with walls between rows 2/3 and 4/5 and between columns 1/2 and 5/6.
            for (int i = pt.X; i < pt.X + sz.Width; i++)
            {
                MapPart north_mp = GetMapPartNull(i, pt.Y - 1);
                if(north_mp != null)
                    north_mp.BorderSouth.BorderData = MapBorder.Border.Wall;
                MapPart north_mp2 = GetMapPartNull(i, pt.Y);
                if (north_mp2 != null)
                    north_mp2.BorderNorth.BorderData = MapBorder.Border.Wall;


                MapPart south_mp = GetMapPartNull(i, pt.Y + sz.Height - 1);
                if (south_mp != null)
                    south_mp.BorderSouth.BorderData = MapBorder.Border.Wall;
                MapPart south_mp2 = GetMapPartNull(i, pt.Y + sz.Height);
                if (south_mp2 != null)
                    south_mp2.BorderNorth.BorderData = MapBorder.Border.Wall;
            }

            for (int i = pt.Y; i < pt.Y + sz.Height; i++)
            {
                MapPart west_mp = GetMapPartNull(pt.X - 1, i);
                if (west_mp != null)
                    west_mp.BorderEast.BorderData = MapBorder.Border.Wall;
                MapPart west_mp2 = GetMapPartNull(pt.X, i);
                if (west_mp2 != null)
                    west_mp2.BorderWest.BorderData = MapBorder.Border.Wall;

                MapPart east_mp = GetMapPartNull(pt.X + sz.Width - 1, i);
                if (east_mp != null)
                    east_mp.BorderEast.BorderData = MapBorder.Border.Wall;
                MapPart east_mp2 = GetMapPartNull(pt.X + sz.Width, i);
                if (east_mp2 != null)
                    east_mp2.BorderWest.BorderData = MapBorder.Border.Wall;
            }
        }

        /// <summary>
        /// The header is width, height, version; cells follow with y outer and x inner, the order
        /// Load reads them back.
        /// </summary>
        public void Save(System.IO.BinaryWriter bw)
        {
            bw.Write(XSize);
            bw.Write(YSize);

            // Must equal the value Load accepts, or saved floors are rejected.
            const int ver = 1;
            bw.Write(ver);

            for (int j = 0; j < YSize; j++)
            {
                for (int i = 0; i < XSize; i++)
                {
                    MapPart mp = GetMapPart(i, j);
                    mp.Save(bw);
                }
            }

        }

        /// <summary>
        /// Rejects any version but 1, builds a walled default floor with Create, then replaces each
        /// cell with one read from the stream. A cell whose read throws keeps its default from
        /// Create, and the loop moves on to the next cell.
        /// </summary>
        public static MapFloor Load(System.IO.BinaryReader br)
        {
            int x = br.ReadInt32();
            int y = br.ReadInt32();

            int ver = br.ReadInt32();
            if (ver != 1)
                throw new Exception("verエラー");

            MapFloor mf = new MapFloor(x, y);
            mf.Create(x, y);

            for (int j = 0; j < y; j++)
            {
                for (int i = 0; i < x; i++)
                {
                    try
                    {
                        MapPart mp = MapPart.LoadCreate(br);
                        mf.SetMapPart(mp, i, j);
                    }
                    catch (Exception)
                    { }
                }
            }

            return mf;
        }





        /// <summary>
        /// Gives a short label for a floor kind. Space gives an empty string, and any value not
        /// listed gets the same label as Nothing.
        /// </summary>
        public string ConvertString(MapPart.FloorKinds fk)
        {
            switch (fk)
            {
                case MapPart.FloorKinds.Nothing: return "不";
                case MapPart.FloorKinds.Space: return "";
                case MapPart.FloorKinds.UpStairs: return "上";
                case MapPart.FloorKinds.DownStairs: return "下";
                case MapPart.FloorKinds.Enemy: return "敵";
                case MapPart.FloorKinds.Chest: return "箱";
                case MapPart.FloorKinds.Trap: return "罠";
                case MapPart.FloorKinds.Message: return "文";
                case MapPart.FloorKinds.ID: return "ID";
                case MapPart.FloorKinds.ExitTower: return "出";
            }
            return "不";
        }



    }
}
