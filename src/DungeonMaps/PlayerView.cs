/*
 * Captures what the player sees as a grid of MapPart copies, with columns by lateral offset and
 * rows by distance ahead, rotated to the player's facing. Create must run first, because SetView
 * copies into the cells Create made. GetViewPart indexes the grid with the same signed offsets as
 * DungeonDrawer.GetDrawPart.
 */
using System.Collections.Generic;

namespace DungeonMaps
{
    public class PlayerView
    {
        private List<List<MapPart>> view_parts = null;

        private int view_depth = 3;

        public PlayerView()
        { }

        public int ViewDepth
        {
            set { view_depth = value; }
            get { return view_depth; }
        }

        public void Create(int depth)
        {
            view_depth = depth;

            int x_size = (depth - 1) * 2 + 1;
            int y_size = depth;

            view_parts = new List<List<MapPart>>(x_size);

            for (int i = 0; i < x_size; i++)
            {
                List<MapPart> l = new List<MapPart>(y_size);
                view_parts.Add(l);
                for (int j = 0; j < y_size; j++)
                {
                    l.Add(new MapPart());
                }
            }
        }


        /// <summary>
        /// Row 0 of the center column is the player's own cell. For each lateral offset i and
        /// distance j, the facing picks the map axis: North looks toward -y with left at -x, and
        /// East looks toward +x with left at -y. Facing East at (5,5), i = 1 and j = 2 read (7,4)
        /// for the left column and (7,6) for the right. At i = 0 both point at the same cell.
        /// </summary>
        public void SetView(MapFloor mf, PlayerLocation loc)
        {
            MapPart center_mp = mf.GetMapPart(loc.PosX, loc.PosY);

            int center_x = view_depth - 1;
            int center_y = 0;
            view_parts[center_x][center_y].CopyRotation(center_mp, loc.MapDirection);

            for (int i = 0; i < view_depth; i++)
            {
                for (int j = 0; j < view_depth; j++)
                {
                    if (i == 0 && j == 0)
                        continue;

                    int left_x = 0, right_x = 0;
                    int left_y = 0, right_y = 0;
                    switch (loc.MapDirection)
                    {
                        case MapConst.Direction.North:
                            left_x = -i; right_x = i;
                            left_y = -j; right_y = -j;
                            break;
                        case MapConst.Direction.East:
                            left_x = j; right_x = j;
                            left_y = -i; right_y = i;
                            break;
                        case MapConst.Direction.South:
                            left_x = i; right_x = -i;
                            left_y = j; right_y = j;
                            break;
                        case MapConst.Direction.West:
                            left_x = -j; right_x = -j;
                            left_y = i; right_y = -i;
                            break;
                    }

                    MapPart left_mp = mf.GetMapPart(loc.PosX + left_x, loc.PosY + left_y);
                    MapPart right_mp = mf.GetMapPart(loc.PosX + right_x, loc.PosY + right_y);


                    view_parts[center_x - i][j].CopyRotation(left_mp, loc.MapDirection);
                    view_parts[center_x + i][j].CopyRotation(right_mp, loc.MapDirection);
                }
            }
        }

        public void SetView(MapFloors mfs, PlayerLocation loc)
        {
            SetView(mfs.Floors[loc.PosZ], loc);
        }


        /// <summary>
        /// x runs from -(depth - 1) to depth - 1, and y from 0 to depth - 1.
        /// </summary>
        public MapPart GetViewPart(int x, int y)
        {
            int x2 = x + (view_depth - 1);
            return view_parts[x2][y];
        }
    }
}
