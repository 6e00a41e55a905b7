/*
 * Describes a map cell holding a chest: a MapPart with removal difficulty, rarity, level and an
 * incidence percentage. Reset decides on each reroll whether the chest is present by setting
 * IsCleared. Save and Load append a versioned chest record after the base MapPart record, so both
 * must be processed in the same order.
 */
using System;
using System.IO;

namespace DungeonMaps
{
    public class MapPartChest : MapPart
    {
        private int remove_difficulty;
        private int rarity = 1;
        private int chest_level = 1;
        /// <summary>
        /// Percent chance of being present after Reset; the default 100 skips the random draw.
        /// </summary>
        private int floor_incidence = 100;

        public MapPartChest()
        {
        }

        /// <summary>
        /// Copies the four border entries, floor kind and floor uid from an existing part so a
        /// plain cell can become a chest; the chest fields keep their defaults.
        /// </summary>
        public MapPartChest(MapPart mp)
        {
            this.BordarDatas[0] = mp.BordarDatas[0];
            this.BordarDatas[1] = mp.BordarDatas[1];
            this.BordarDatas[2] = mp.BordarDatas[2];
            this.BordarDatas[3] = mp.BordarDatas[3];
            this.FloorData = mp.FloorData;
            this.FloorUid = mp.FloorUid;
        }

        public int RemoveDifficulty
        {
            get { return remove_difficulty; }
            set { remove_difficulty = value; }
        }

        public int Rarity
        {
            get { return rarity; }
            set { rarity = value; }
        }

        public int ChestLevel
        {
            get { return chest_level; }
            set { chest_level = value; }
        }

        public int FloorIncidence
        {
            get { return floor_incidence; }
            set { floor_incidence = value; }
        }

        /// <summary>
        /// Zeroes difficulty, rarity and incidence but leaves ChestLevel alone. With incidence 0,
        /// Reset keeps the chest only when the draw is 0.
        /// </summary>
        public void Init()
        {
            this.RemoveDifficulty = 0;
            this.Rarity = 0;
            this.FloorIncidence = 0;
        }

        /// <summary>
        /// Example: with FloorIncidence 30, rnd.Next(100) yields 0 to 99, and values 31 to 99 clear
        /// the cell, so it stays present for 31 of 100 draws. The base Reset runs first, and its
        /// IsCleared is overwritten here.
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

        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            bw.Write((int)2);

            bw.Write(RemoveDifficulty);
            bw.Write(Rarity);
            bw.Write(ChestLevel);
            bw.Write(FloorIncidence);
        }

        public override void Load(BinaryReader br, FloorKinds fk)
        {
            base.Load(br, fk);

            int ver = br.ReadInt32();

            // Version 1 records lack ChestLevel, which then keeps its current value (1 on a new
            // instance).
            if (ver == 1)
            {
                RemoveDifficulty = br.ReadInt32();
                Rarity = br.ReadInt32();
                FloorIncidence = br.ReadInt32();
            }
            else if (ver == 2)
            {
                RemoveDifficulty = br.ReadInt32();
                Rarity = br.ReadInt32();
                ChestLevel = br.ReadInt32();
                FloorIncidence = br.ReadInt32();
            }
            else
            {
                // Thrown after the base record was already read.
                throw new Exception("verエラー");
            }
        }

        public override Object Clone()
        {
            MapPartChest mp = new MapPartChest();

            mp.BordarDatas[0] = this.BordarDatas[0];
            mp.BordarDatas[1] = this.BordarDatas[1];
            mp.BordarDatas[2] = this.BordarDatas[2];
            mp.BordarDatas[3] = this.BordarDatas[3];
            mp.FloorData = this.FloorData;
            mp.FloorUid = this.FloorUid;

            mp.RemoveDifficulty = this.RemoveDifficulty;
            mp.Rarity = this.Rarity;
            mp.ChestLevel = this.ChestLevel;
            mp.FloorIncidence = this.FloorIncidence;

            return mp;
        }
    }
}
