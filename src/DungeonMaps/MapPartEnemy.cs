/*
 * Describes a map cell holding an enemy encounter: count, level, incidence percentage and enemy
 * kind on top of MapPart. Reset rolls presence from the incidence, and Save and Load append a
 * version-1 enemy record after the base record.
 */
using System;
using System.IO;

namespace DungeonMaps
{
    public class MapPartEnemy : MapPart
    {
        private int enemy_number;
        private int enemy_level;
        private int floor_incidence = 100;
        private EnemyKinds enemy_data;

        public MapPartEnemy()
        {
        }

        /// <summary>
        /// Takes over borders, floor kind and floor uid from an existing part; the enemy fields
        /// keep their defaults, including incidence 100.
        /// </summary>
        public MapPartEnemy(MapPart mp)
        {
            this.BordarDatas[0] = mp.BordarDatas[0];
            this.BordarDatas[1] = mp.BordarDatas[1];
            this.BordarDatas[2] = mp.BordarDatas[2];
            this.BordarDatas[3] = mp.BordarDatas[3];
            this.FloorData = mp.FloorData;
            this.FloorUid = mp.FloorUid;
        }

        public int EnemyNumber
        {
            get { return enemy_number; }
            set { enemy_number = value; }
        }

        public int EnemyLevel
        {
            get { return enemy_level; }
            set { enemy_level = value; }
        }

        public int FloorIncidence
        {
            get { return floor_incidence; }
            set { floor_incidence = value; }
        }

        public EnemyKinds EnemyData
        {
            get { return enemy_data; }
            set { enemy_data = value; }
        }

        /// <summary>
        /// Incidence 100 or more is always present; otherwise the cell is present when
        /// rnd.Next(100) is at most the incidence, so 50 gives 51 of 100 draws.
        /// </summary>
        public override void Reset(Random rnd)
        {
            base.Reset(rnd);
            if (this.FloorIncidence < 100)
            {
                int rv = rnd.Next(100);
                if (rv > this.FloorIncidence)
                {
                    this.IsCleared = true;
                    return;
                }
            }

            this.IsCleared = false;
        }

        /// <summary>
        /// Writes version 1, then number, level and incidence, then the kind as an int; Load reads
        /// them back in the same order.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            bw.Write((int)1);

            bw.Write(EnemyNumber);
            bw.Write(EnemyLevel);
            bw.Write(FloorIncidence);

            bw.Write((int)EnemyData);
        }

        public override void Load(BinaryReader br, FloorKinds fk)
        {
            base.Load(br, fk);

            int ver = br.ReadInt32();

            if (ver == 1)
            {
                EnemyNumber = br.ReadInt32();
                EnemyLevel = br.ReadInt32();
                FloorIncidence = br.ReadInt32();
                EnemyData = (EnemyKinds)br.ReadInt32();
            }
            else
            {
                throw new Exception("verエラー");
            }
        }

        public override Object Clone()
        {
            MapPartEnemy mp = new MapPartEnemy();

            mp.BordarDatas[0] = this.BordarDatas[0];
            mp.BordarDatas[1] = this.BordarDatas[1];
            mp.BordarDatas[2] = this.BordarDatas[2];
            mp.BordarDatas[3] = this.BordarDatas[3];
            mp.FloorData = this.FloorData;
            mp.FloorUid = this.FloorUid;

            mp.EnemyNumber = this.EnemyNumber;
            mp.EnemyLevel = this.EnemyLevel;
            mp.FloorIncidence = this.FloorIncidence;

            mp.EnemyData = this.EnemyData;

            return mp;
        }

        /// <summary>
        /// Stored by int value, so inserting or reordering a member shifts the meaning of later
        /// kinds in saved maps.
        /// </summary>
        public enum EnemyKinds
        {
            Slime,
            Kobold,
            Guardian,
            Adv,
            SlimePoison,
            SlimeDirty,
            SlimeFlame,
            SlimeBlack,
            Zombie,
            Skelton,
            Ghost,
            Undead,
            Troll,
            OgreFighter,
            OgreGrp,
            GiantFighter,
            GiantPriest,
            GiantGrp,
            ClayGolemGrp,
            Demon,
            GolemGrp,
            Troll2,
            LasBoss,
        }
    }
}
