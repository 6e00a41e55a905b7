/*
 * Checks the ten tower floors stored as embedded map resources. It tests that SceneDungeon loads
 * them, that every named chest, enemy and event can be reached from the start, and that the floors
 * hold enough plain content. loadFloors reads the resources in floor order. walk does a
 * breadth-first search over (floor, x, y), crossing stairs between floors and opening keyed doors
 * only when the key's uid is already in the found set. The reachability test repeats walk until no
 * new uid or door turns up, so keys found on one pass open doors on the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DungeonMaps;
using Xunit;

namespace RDrpg.Tests
{
    /// <summary>
    /// 塔の10階 (埋め込みリソース RDrpg.01.map .. RDrpg.10.map)
    /// </summary>
    public class FloorTests
    {
        static List<MapFloor> loadFloors()
        {
            List<MapFloor> floors = new List<MapFloor>();
            // i.ToString("00") pads to two digits: 1 gives RDrpg.01.map and 10 gives RDrpg.10.map;
            // list index 0 is floor 1.
            for (int i = 1; i <= 10; i++)
            {
                using (Stream s = typeof(SceneDungeon).Assembly.GetManifestResourceStream("RDrpg." + i.ToString("00") + ".map"))
                {
                    // A missing resource fails here instead of passing a null stream to Load.
                    Assert.NotNull(s);
                    floors.Add(MapFloor.Load(new BinaryReader(s)));
                }
            }
            return floors;
        }

        [Fact]
        public void SceneDungeonLoadsAllTenFloorsWithTheStartAndExit()
        {
            using (Canvas c = new Canvas())
            {
                SceneDungeon d = new SceneDungeon(null);
                d.Init(c.G, new Random(1), c.Ds);
                // Priv.Get reads the private map_floors field, so the checks see what the scene
                // itself loaded.
                List<MapFloor> floors = Priv.Get<MapFloors>(d, "map_floors").Floors;
                Assert.Equal(10, floors.Count);
                Assert.All(floors, f => Assert.Equal(20, f.XSize));
                // (10,19) on floor 1 is the tower exit; the open north side of (9,19) is where the
                // reachability walk starts.
                Assert.Equal(MapPart.FloorKinds.ExitTower, floors[0].GetMapPart(10, 19).FloorData);
                Assert.Equal(MapBorder.Border.Nothing, floors[0].GetMapPart(9, 19).BorderNorth.BorderData);
            }
        }

        // 鍵の扉と、その鍵をくれる宝箱・敵 (SceneDoorLock, SceneChest, SceneEnemy)
        static readonly Dictionary<string, string> keyOfDoor = new Dictionary<string, string>
        {
            { "lock-ele1", "hoko05-ekey1" }, { "lock-ele2", "hako09-key" }, { "lock08", "slime09" }, { "lock-last", "hako10-key" },
        };

        // (階, x, y) から歩いて行ける部品の uid。鍵の扉は見つけた鍵でだけ通り、avoid の uid の床は踏まない
        static HashSet<string> walk(List<MapFloor> floors, Tuple<int, int, int> start, HashSet<string> found, HashSet<string> doorsPassed, string avoid = null)
        {
            // uids collects every FloorUid reached; seen is checked at dequeue, so a cell enqueued
            // twice is expanded only once.
            HashSet<string> uids = new HashSet<string>();
            HashSet<Tuple<int, int, int>> seen = new HashSet<Tuple<int, int, int>>();
            Queue<Tuple<int, int, int>> q = new Queue<Tuple<int, int, int>>();
            q.Enqueue(start);
            while (q.Count > 0)
            {
                Tuple<int, int, int> p = q.Dequeue();
                if (!seen.Add(p)) continue;
                MapFloor f = floors[p.Item1];
                MapPart mp = f.GetMapPart(p.Item2, p.Item3);
                // The avoided part is neither recorded nor expanded, so no route passes through
                // it.
                if (avoid != null && mp.FloorUid == avoid) continue;
                if (!string.IsNullOrEmpty(mp.FloorUid)) uids.Add(mp.FloorUid);
                if (mp.FloorData == MapPart.FloorKinds.UpStairs)
                {
                    // An up-stair must have a down-stair at the same x, y on the next floor, and
                    // the walk continues there.
                    Assert.Equal(MapPart.FloorKinds.DownStairs, floors[p.Item1 + 1].GetMapPart(p.Item2, p.Item3).FloorData);
                    q.Enqueue(Tuple.Create(p.Item1 + 1, p.Item2, p.Item3));
                }
                if (mp.FloorData == MapPart.FloorKinds.DownStairs) q.Enqueue(Tuple.Create(p.Item1 - 1, p.Item2, p.Item3));
                // dirs[i] and BordarDatas[i] are paired by index, so both must follow the north,
                // east, south, west order; north is y - 1.
                int[][] dirs = { new[] { 0, -1 }, new[] { 1, 0 }, new[] { 0, 1 }, new[] { -1, 0 } };   // 北東南西
                for (int i = 0; i < 4; i++)
                {
                    MapBorder b = mp.BordarDatas[i];
                    if (b.BorderData == MapBorder.Border.Wall) continue;
                    // A locked door with a uid opens only when its key uid from keyOfDoor is in
                    // found, and a uid missing from keyOfDoor throws and fails the test. Locked
                    // doors without a uid are walked through.
                    if (b.BorderData == MapBorder.Border.LockedDoor && b.Uid != null)
                    {
                        if (!found.Contains(keyOfDoor[b.Uid])) continue;
                        doorsPassed.Add(b.Uid);
                    }
                    int x = p.Item2 + dirs[i][0], y = p.Item3 + dirs[i][1];
                    // Cells outside the floor are not enqueued, whatever the border says.
                    if (x >= 0 && y >= 0 && x < f.XSize && y < f.YSize) q.Enqueue(Tuple.Create(p.Item1, x, y));
                }
            }
            return uids;
        }

        [Fact]
        public void EveryNamedPartCanBeReachedFromTheStartWithTheKeysFoundBefore()
        {
            List<MapFloor> floors = loadFloors();
            HashSet<string> found = new HashSet<string>();
            HashSet<string> doorsPassed = new HashSet<string>();
            int before;
            // Each pass restarts at (0,9,19) with all keys found so far, and the loop stops when a
            // pass adds no uid and no door. For example, once hoko05-ekey1 has been reached, the
            // next pass can cross lock-ele1.
            do
            {
                before = found.Count + doorsPassed.Count;
                found.UnionWith(walk(floors, Tuple.Create(0, 9, 19), found, doorsPassed));
            } while (found.Count + doorsPassed.Count > before);

            string[] named = { "hako1-ice", "hako1-armor", "hako05-farm", "hako05-fshd", "hoko05-ekey1", "hako06-carm",
                "hako06-cshd", "hako06", "hako07", "hako08", "hoko08-pit1", "hoko08-pit2", "hoko08-pit3", "hako09-key", "hako10-key",
                "slime09", "last", "mess05-fire", "resist_fire" };
            // Together, the two Except checks make found equal to named as a set.
            Assert.Empty(named.Except(found));
            Assert.Empty(found.Except(named));     // hako04-mino など、コードが未実装とする uid は置かない
            // 5階の青い鍵へは、火炎地獄の札から炎の罠を通らないと行けない
            Assert.DoesNotContain("hoko05-ekey1", walk(floors, Tuple.Create(4, 10, 5), found, new HashSet<string>(), "resist_fire"));
            // Every keyed door must have been crossed; sorting makes the comparison independent of
            // order.
            Assert.Equal(keyOfDoor.Keys.OrderBy(k => k), doorsPassed.OrderBy(k => k));
            // 最後のボスは10階、鍵の扉の奥にいる
            Assert.Contains(floors[9].GetMapPart(16, 16).FloorUid, new[] { "last" });
        }

        [Fact]
        public void FloorsHoldPlainChestsTrapsEnemiesFountainsAndThiefDoors()
        {
            List<MapPart> parts = new List<MapPart>();
            List<MapBorder> doors = new List<MapBorder>();
            // Every cell of every floor is scanned, and uid-less locked doors are collected
            // separately from the keyed ones.
            foreach (MapFloor f in loadFloors())
                for (int y = 0; y < f.YSize; y++)
                    for (int x = 0; x < f.XSize; x++)
                    {
                        parts.Add(f.GetMapPart(x, y));
                        doors.AddRange(f.GetMapPart(x, y).BordarDatas.Where(b => b.BorderData == MapBorder.Border.LockedDoor && b.Uid == null));
                    }
            Assert.True(parts.OfType<MapPartChest>().Count(p => p.FloorUid == null) >= 10);
            Assert.True(parts.OfType<MapPartTrap>().Count() >= 10);
            Assert.True(parts.OfType<MapPartEnemy>().Count(p => p.FloorUid == null) >= 10);
            Assert.True(parts.OfType<MapPartMessage>().Count(p => p.MsgKind == MapPartMessage.MsgKinds.Heal) >= 3);
            // Each uid-less locked door also needs a Difficulty above zero.
            Assert.True(doors.Count >= 3 && doors.All(b => b.Difficulty > 0));
        }
    }
}
