/*
 * Exercises dungeon movement and floor persistence on small hand-built MapFloor grids. The first
 * test walks a PlayerLocation through a 5×5 floor that holds a 2×2 room with a locked door. After
 * each step or turn it checks the CheckMove and MoveForward results, the position and the facing.
 * The second test fills a 4×3 floor with one part of each special kind, saves it through
 * BinaryWriter and loads it back. It then checks that every subclass type and field survived.
 */
using System.Drawing;
using System.IO;
using DungeonMaps;
using Xunit;

namespace RDrpg.Tests
{
    public class DungeonWalkTests
    {
        [Fact]
        public void WalkStopsAtWallsAndLockedDoorsAndTurns()
        {
            MapFloor f = new MapFloor(5, 5);
            f.Create(5, 5);
            f.MakeRoom(new Point(0, 0), new Size(2, 2));
            // The door sits on the shared edge of (1,1) and (1,2), so it is set on the facing
            // border of both cells.
            f.GetMapPart(1, 1).BorderSouth.BorderData = MapBorder.Border.LockedDoor;
            f.GetMapPart(1, 2).BorderNorth.BorderData = MapBorder.Border.LockedDoor;

            PlayerLocation loc = new PlayerLocation();
            // North lowers PosY: two steps from (1,4) reach (1,2), just below the room.
            loc.PosX = 1; loc.PosY = 4; loc.MapDirection = MapConst.Direction.North;
            Assert.Equal(PlayerLocation.MoveStatus.Through, loc.MoveForward(f));
            Assert.Equal(PlayerLocation.MoveStatus.Through, loc.MoveForward(f));
            Assert.Equal(new Point(1, 2), new Point(loc.PosX, loc.PosY));
            // 部屋の扉は鍵がかかっている
            Assert.Equal(PlayerLocation.MoveStatus.Locked, loc.CheckMove(f));
            // CheckMove only reports; MoveForward into a locked door also leaves the position
            // unchanged, as the next check shows.
            Assert.Equal(PlayerLocation.MoveStatus.Locked, loc.MoveForward(f));
            Assert.Equal(2, loc.PosY);
            // TurnLeft from North gives West, and the move lands on (0,2).
            loc.TurnLeft();
            Assert.Equal(MapConst.Direction.West, loc.MapDirection);
            Assert.Equal(PlayerLocation.MoveStatus.Through, loc.MoveForward(f));
            // TurnRight back to North faces (0,1), inside the room.
            loc.TurnRight();
            // 部屋の壁
            Assert.Equal(PlayerLocation.MoveStatus.Wall, loc.CheckMove(f));
            loc.TurnLeft();
            // 外周の壁
            Assert.Equal(PlayerLocation.MoveStatus.Wall, loc.MoveForward(f));
            // A wall leaves the position unchanged too: PosX stays 0.
            Assert.Equal(0, loc.PosX);
            // 開けた扉は通れる
            f.GetMapPart(1, 2).BorderNorth.BorderData = MapBorder.Border.UnlockedDoor;
            // Facing West, TurnRight turns back to North before the step from (1,2) to (1,1).
            loc.PosX = 1; loc.TurnRight();
            Assert.Equal(PlayerLocation.MoveStatus.Through, loc.MoveForward(f));
            Assert.Equal(1, loc.PosY);
        }

        [Fact]
        public void FloorSavedAndLoadedKeepsEveryPartKind()
        {
            MapFloor f = new MapFloor(4, 3);
            f.Create(4, 3);
            f.GetMapPart(0, 0).FloorData = MapPart.FloorKinds.UpStairs;
            // Each special part is built from the existing plain part at that cell and put back
            // with SetMapPart, replacing it in the grid.
            MapPartChest c = new MapPartChest(f.GetMapPart(1, 0));
            c.FloorData = MapPart.FloorKinds.Chest; c.FloorUid = "hako1-ice"; c.Rarity = 3; c.ChestLevel = 2; c.RemoveDifficulty = 7;
            f.SetMapPart(c, 1, 0);
            MapPartEnemy e = new MapPartEnemy(f.GetMapPart(2, 0));
            e.FloorData = MapPart.FloorKinds.Enemy; e.EnemyData = MapPartEnemy.EnemyKinds.Troll; e.EnemyNumber = 2; e.EnemyLevel = 5;
            f.SetMapPart(e, 2, 0);
            MapPartTrap t = new MapPartTrap(f.GetMapPart(3, 0));
            t.FloorData = MapPart.FloorKinds.Trap; t.TrapData = MapPartTrap.TrapKinds.Poison; t.Damage = 4; t.RemoveDifficulty = 9;
            f.SetMapPart(t, 3, 0);
            MapPartMessage m = new MapPartMessage(f.GetMapPart(0, 1));
            m.FloorData = MapPart.FloorKinds.Message; m.MsgKind = MapPartMessage.MsgKinds.Heal;
            f.SetMapPart(m, 0, 1);
            f.GetMapPart(1, 1).FloorData = MapPart.FloorKinds.ExitTower;
            f.GetMapPart(2, 1).BorderEast.BorderData = MapBorder.Border.LockedDoor;
            f.GetMapPart(2, 1).BorderEast.Uid = "lock08";
            f.GetMapPart(2, 1).BorderEast.Difficulty = 12;

            // Position is reset to 0 so Load reads from the start of what Save wrote.
            MemoryStream ms = new MemoryStream();
            f.Save(new BinaryWriter(ms));
            ms.Position = 0;
            MapFloor g = MapFloor.Load(new BinaryReader(ms));

            Assert.Equal(MapPart.FloorKinds.UpStairs, g.GetMapPart(0, 0).FloorData);
            // Assert.IsType checks that Load recreates the subclass, not just a plain MapPart with
            // the same FloorData.
            MapPartChest c2 = Assert.IsType<MapPartChest>(g.GetMapPart(1, 0));
            Assert.Equal("hako1-ice", c2.FloorUid);
            Assert.Equal(new[] { 3, 2, 7 }, new[] { c2.Rarity, c2.ChestLevel, c2.RemoveDifficulty });
            MapPartEnemy e2 = Assert.IsType<MapPartEnemy>(g.GetMapPart(2, 0));
            Assert.Equal(MapPartEnemy.EnemyKinds.Troll, e2.EnemyData);
            Assert.Equal(new[] { 2, 5 }, new[] { e2.EnemyNumber, e2.EnemyLevel });
            MapPartTrap t2 = Assert.IsType<MapPartTrap>(g.GetMapPart(3, 0));
            Assert.Equal(MapPartTrap.TrapKinds.Poison, t2.TrapData);
            Assert.Equal(new[] { 4, 9 }, new[] { t2.Damage, t2.RemoveDifficulty });
            Assert.Equal(MapPartMessage.MsgKinds.Heal, Assert.IsType<MapPartMessage>(g.GetMapPart(0, 1)).MsgKind);
            Assert.Equal(MapPart.FloorKinds.ExitTower, g.GetMapPart(1, 1).FloorData);
            MapBorder b = g.GetMapPart(2, 1).BorderEast;
            Assert.Equal(MapBorder.Border.LockedDoor, b.BorderData);
            Assert.Equal("lock08", b.Uid);
            Assert.Equal(12, b.Difficulty);
            // 外周の壁も残る
            Assert.Equal(MapBorder.Border.Wall, g.GetMapPart(3, 2).BorderSouth.BorderData);
        }
    }
}
