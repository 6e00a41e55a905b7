/*
 * Tracks a player's cell (PosX, PosY), floor index PosZ and facing, and answers movement questions
 * against the map. Each move looks only at the current cell's border on the facing side, which
 * IsThru turns into Through, Wall or Locked. North decreases PosY, South increases it, East
 * increases PosX and West decreases it. CheckMove and MoveBefore only inspect, while MoveForward
 * and the turns change state, and each MapFloors overload picks Floors[PosZ] before running the
 * MapFloor version.
 */
using System;

namespace DungeonMaps
{
    public class PlayerLocation : ICloneable
    {
        public enum MoveStatus
        {
            Through,
            Wall,
            Locked
        }

        public PlayerLocation()
        { }

        private MapConst.Direction map_dir;
        public MapConst.Direction MapDirection
        {
            get { return map_dir; }
            set { map_dir = value; }
        }

        private int pos_x;
        public int PosX
        {
            get { return pos_x; }
            set { pos_x = value; }
        }

        private int pos_y;
        public int PosY
        {
            get { return pos_y; }
            set { pos_y = value; }
        }

        private int pos_z;
        public int PosZ
        {
            get { return pos_z; }
            set { pos_z = value; }
        }

        /// <summary>
        /// Returns to cell (0,0) on floor 0, facing South.
        /// </summary>
        public void ResetPosition()
        {
            pos_x = 0;
            pos_y = 0;
            pos_z = 0;
            map_dir = MapConst.Direction.South;
        }

        /// <summary>
        /// Looks only at the current cell's border, not the neighbour's opposite border; the final
        /// Wall return is reached only for an int outside 0 to 3 cast to Direction.
        /// </summary>
        public MoveStatus CheckMove(MapFloor mf)
        {
            MapPart mp_now = mf.GetMapPart(this.PosX, this.PosY);

            switch (this.MapDirection)
            {
                case MapConst.Direction.North:
                    return IsThru(mp_now.BorderNorth.BorderData);
                case MapConst.Direction.South:
                    return IsThru(mp_now.BorderSouth.BorderData);
                case MapConst.Direction.East:
                    return IsThru(mp_now.BorderEast.BorderData);
                case MapConst.Direction.West:
                    return IsThru(mp_now.BorderWest.BorderData);
            }

            return MoveStatus.Wall;
        }

        /// <summary>
        /// A PosZ outside the list makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public MoveStatus CheckMove(MapFloors mfs)
        {
            return this.CheckMove(mfs.Floors[this.PosZ]);
        }

        /// <summary>
        /// Returns the border on the facing side, or null for a direction value outside 0 to 3.
        /// </summary>
        public MapBorder GetForwardBorder(MapFloor mf)
        {
            MapPart mp_now = mf.GetMapPart(this.PosX, this.PosY);

            switch (this.MapDirection)
            {
                case MapConst.Direction.North:
                    return mp_now.BorderNorth;
                case MapConst.Direction.South:
                    return mp_now.BorderSouth;
                case MapConst.Direction.East:
                    return mp_now.BorderEast;
                case MapConst.Direction.West:
                    return mp_now.BorderWest;
            }

            return null;
        }

        public MapBorder GetForwardBorder(MapFloors mfs)
        {
            return GetForwardBorder(mfs.Floors[this.PosZ]);
        }

        /// <summary>
        /// Previews the cell ahead without moving, so a caller can react to its event first.
        /// Returns null when the border blocks, when the step would leave the map, or when the
        /// target has nothing to trigger. Example: at (4,0) facing North through a Door, y becomes
        /// -1 and the result is null; from (4,3) facing South on a 10-row floor, the target checked
        /// is (4,4).
        /// </summary>
        public MapPart MoveBefore(MapFloor mf)
        {
            MapPart mp_now = mf.GetMapPart(this.PosX, this.PosY);

            MoveStatus ms = MoveStatus.Wall;

            int x = this.PosX;
            int y = this.PosY;

            switch (this.MapDirection)
            {
                case MapConst.Direction.North:
                    ms = IsThru(mp_now.BorderNorth.BorderData);
                    if (ms != MoveStatus.Through)
                    {
                        return null;
                    }
                    else
                    {
                        y--;
                        if (y < 0)
                        {
                            return null;
                        }
                    }
                    break;
                case MapConst.Direction.South:
                    ms = IsThru(mp_now.BorderSouth.BorderData);
                    if (ms != MoveStatus.Through)
                    {
                        return null;
                    }
                    else
                    {
                        y++;
                        if (y >= mf.YSize)
                        {
                            return null;
                        }
                    }
                    break;
                case MapConst.Direction.East:
                    ms = IsThru(mp_now.BorderEast.BorderData);
                    if (ms != MoveStatus.Through)
                    {
                        return null;
                    }
                    else
                    {
                        x++;
                        if (x >= mf.XSize)
                        {
                            return null;
                        }
                    }
                    break;
                case MapConst.Direction.West:
                    ms = IsThru(mp_now.BorderWest.BorderData);
                    if (ms != MoveStatus.Through)
                    {
                        return null;
                    }
                    else
                    {
                        x--;
                        if (x < 0)
                        {
                            return null;
                        }
                    }
                    break;
            }

            MapPart mp_after = mf.GetMapPart(x, y);

            // Only uncleared cells of these floor kinds count as events; cleared cells and any
            // other kind give null.
            if (mp_after.IsCleared == false)
            {
                switch (mp_after.FloorData)
                {
                    case MapPart.FloorKinds.UpStairs:
                    case MapPart.FloorKinds.DownStairs:
                    case MapPart.FloorKinds.Enemy:
                    case MapPart.FloorKinds.Chest:
                    case MapPart.FloorKinds.Trap:
                    case MapPart.FloorKinds.Message:
                    case MapPart.FloorKinds.ExitTower:
                        return mp_after;
                }
            }

            return null;
        }

        public MapPart MoveBefore(MapFloors mfs)
        {
            return this.MoveBefore(mfs.Floors[this.PosZ]);
        }

        /// <summary>
        /// Moves one cell if the facing border allows it, and otherwise returns Wall or Locked
        /// without moving. A step past the map edge is clamped back inside yet still reports
        /// Through: with XSize 10 and PosX 9, facing East past an open border, PosX becomes 10 and
        /// is set back to 9.
        /// </summary>
        public MoveStatus MoveForward(MapFloor mf)
        {
            MapPart mp_now = mf.GetMapPart(this.PosX, this.PosY);

            MoveStatus ms = MoveStatus.Wall;

            switch (this.MapDirection)
            {
                case MapConst.Direction.North:
                    ms = IsThru(mp_now.BorderNorth.BorderData);
                    if (ms != MoveStatus.Through)
                    {
                        return ms;
                    }

                    pos_y--;
                    if (pos_y < 0)
                    {
                        pos_y = 0;
                    }
                    return MoveStatus.Through;
                case MapConst.Direction.South:
                    ms = IsThru(mp_now.BorderSouth.BorderData);
                    if (ms != MoveStatus.Through)
                    {
                        return ms;
                    }

                    pos_y++;
                    if (pos_y >= mf.YSize)
                    {
                        pos_y = mf.YSize - 1;
                    }
                    return ms;
                case MapConst.Direction.East:
                    ms = IsThru(mp_now.BorderEast.BorderData);
                    if (ms != MoveStatus.Through)
                    {
                        return ms;
                    }

                    pos_x++;
                    if (pos_x >= mf.XSize)
                    {
                        pos_x = mf.XSize - 1;
                    }
                    return ms;
                case MapConst.Direction.West:
                    ms = IsThru(mp_now.BorderWest.BorderData);
                    if (ms != MoveStatus.Through)
                    {
                        return ms;
                    }

                    pos_x--;
                    if (pos_x < 0)
                    {
                        pos_x = 0;
                    }
                    return ms;
            }

            return ms;
        }

        public MoveStatus MoveForward(MapFloors mfs)
        {
            return this.MoveForward(mfs.Floors[this.PosZ]);
        }

        /// <summary>
        /// Only Wall and LockedDoor block; Nothing, Door, ThruWall and UnlockedDoor pass, so a
        /// ThruWall that DungeonDrawPart paints as a solid wall can be walked through.
        /// </summary>
        protected MoveStatus IsThru(MapBorder.Border b)
        {
            switch (b)
            {
                case MapBorder.Border.Wall:
                    return MoveStatus.Wall;
                case MapBorder.Border.LockedDoor:
                    return MoveStatus.Locked;
            }

            return MoveStatus.Through;
        }

        /// <summary>
        /// Relies on Direction numbering North 0 to West 3: decrementing with wrap turns North (0)
        /// into West (3) and East (1) into North (0).
        /// </summary>
        public void TurnLeft()
        {
            int d = (int)this.map_dir;
            d--;
            if (d < 0)
            {
                d = 3;
            }
            this.map_dir = (MapConst.Direction)d;
        }

        /// <summary>
        /// Incrementing with wrap turns West (3) into North (0) and South (2) into West (3).
        /// </summary>
        public void TurnRight()
        {
            int d = (int)this.map_dir;
            d++;
            if (d > 3)
            {
                d = 0;
            }
            this.map_dir = (MapConst.Direction)d;
        }

        public MapPart GetMapPart(MapFloor mf)
        {
            MapPart mp = mf.GetMapPart(this.PosX, this.PosY);

            return mp;
        }

        public MapPart GetMapPart(MapFloors mfs)
        {
            return GetMapPart(mfs.Floors[this.PosZ]);
        }

        /// <summary>
        /// Copies the facing and the three coordinates into a new instance, so moving the copy
        /// leaves this one unchanged.
        /// </summary>
        public Object Clone()
        {
            PlayerLocation pl = new PlayerLocation();

            pl.MapDirection = this.MapDirection;
            pl.PosX = this.PosX;
            pl.PosY = this.PosY;
            pl.PosZ = this.PosZ;

            return pl;
        }
    }
}
