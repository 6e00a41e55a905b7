/*
 * Describes a trap cell: detection, removal and defense difficulties, damage figures, an incidence
 * percentage and a trap kind on top of MapPart. Reset rolls presence from the incidence as the
 * other cell kinds do. Save writes a version-3 trap record after the base record. Load accepts
 * versions 1 to 3, filling fields missing from older records as each branch shows.
 */
using System;
using System.IO;

namespace DungeonMaps
{
    public class MapPartTrap : MapPart
    {
        private int find_difficulty;
        private int remove_difficulty;
        private int damage;
        private int damage_rnd;
        /// <summary>
        /// Defaults to 1, the same value Init and version-2 loads use.
        /// </summary>
        private int damage_count = 1;
        private int defense_difficulty;
        private int floor_incidence = 100;

        private TrapKinds trap_data;

        public MapPartTrap()
        {
        }

        /// <summary>
        /// Copies only borders, floor kind and floor uid from an existing part; the trap fields
        /// keep their defaults.
        /// </summary>
        public MapPartTrap(MapPart mp)
        {
            this.BordarDatas[0] = mp.BordarDatas[0];
            this.BordarDatas[1] = mp.BordarDatas[1];
            this.BordarDatas[2] = mp.BordarDatas[2];
            this.BordarDatas[3] = mp.BordarDatas[3];
            this.FloorData = mp.FloorData;
            this.FloorUid = mp.FloorUid;
        }

        public int FindDifficulty
        {
            get { return find_difficulty; }
            set { find_difficulty = value; }
        }

        public int RemoveDifficulty
        {
            get { return remove_difficulty; }
            set { remove_difficulty = value; }
        }

        public int Damage
        {
            get { return damage; }
            set { damage = value; }
        }

        public int DamageRnd
        {
            get { return damage_rnd; }
            set { damage_rnd = value; }
        }

        public int DamageCount
        {
            get { return damage_count; }
            set { damage_count = value; }
        }

        public int DefenseDifficulty
        {
            get { return defense_difficulty; }
            set { defense_difficulty = value; }
        }

        public int FloorIncidence
        {
            get { return floor_incidence; }
            set { floor_incidence = value; }
        }

        public TrapKinds TrapData
        {
            get { return trap_data; }
            set { trap_data = value; }
        }

        /// <summary>
        /// Restores defaults except DefenseDifficulty, which keeps its value, and sets incidence to
        /// 0 rather than the field default 100.
        /// </summary>
        public void Init()
        {
            this.FindDifficulty = 0;
            this.RemoveDifficulty = 0;
            this.Damage = 0;
            this.DamageRnd = 0;
            this.DamageCount = 1;
            this.FloorIncidence = 0;

            this.TrapData = TrapKinds.Nothing;
        }

        /// <summary>
        /// Incidence 100 skips the draw; otherwise the trap stays when rnd.Next(100) is at most the
        /// incidence, so 10 keeps it for 11 of 100 draws.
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
        /// Version 3 layout: find, remove, damage, damage rnd, damage count, defense and incidence,
        /// then the kind as an int.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            bw.Write((int)3);

            bw.Write(FindDifficulty);
            bw.Write(RemoveDifficulty);
            bw.Write(Damage);
            bw.Write(DamageRnd);
            bw.Write(DamageCount);
            bw.Write(DefenseDifficulty);
            bw.Write(FloorIncidence);

            bw.Write((int)TrapData);
        }

        public override void Load(BinaryReader br, FloorKinds fk)
        {
            base.Load(br, fk);

            int ver = br.ReadInt32();

            // Version 1 has no DamageRnd, DamageCount or DefenseDifficulty; those keep their
            // current values.
            if (ver == 1)
            {
                FindDifficulty = br.ReadInt32();
                RemoveDifficulty = br.ReadInt32();
                Damage = br.ReadInt32();
                FloorIncidence = br.ReadInt32();
                TrapData = (TrapKinds)br.ReadInt32();
            }
            else if (ver == 2)
            {
                FindDifficulty = br.ReadInt32();
                RemoveDifficulty = br.ReadInt32();
                Damage = br.ReadInt32();
                DamageRnd = br.ReadInt32();
                DamageCount = 1;
                DefenseDifficulty = br.ReadInt32();
                FloorIncidence = br.ReadInt32();
                TrapData = (TrapKinds)br.ReadInt32();
            }
            else if (ver == 3)
            {
                FindDifficulty = br.ReadInt32();
                RemoveDifficulty = br.ReadInt32();
                Damage = br.ReadInt32();
                DamageRnd = br.ReadInt32();
                DamageCount = br.ReadInt32();
                DefenseDifficulty = br.ReadInt32();
                FloorIncidence = br.ReadInt32();
                TrapData = (TrapKinds)br.ReadInt32();
            }
            else
            {
                // Thrown after the base record was already read.
                throw new Exception("verエラー");
            }
        }

        public override object Clone()
        {
            MapPartTrap mp = new MapPartTrap();

            mp.BordarDatas[0] = this.BordarDatas[0];
            mp.BordarDatas[1] = this.BordarDatas[1];
            mp.BordarDatas[2] = this.BordarDatas[2];
            mp.BordarDatas[3] = this.BordarDatas[3];
            mp.FloorData = this.FloorData;
            mp.FloorUid = this.FloorUid;

            mp.FindDifficulty = this.FindDifficulty;
            mp.RemoveDifficulty = this.RemoveDifficulty;
            mp.Damage = this.Damage;
            mp.DamageRnd = this.DamageRnd;
            mp.DamageCount = this.DamageCount;
            mp.DefenseDifficulty = this.DefenseDifficulty;
            mp.FloorIncidence = this.FloorIncidence;

            mp.TrapData = this.TrapData;

            return mp;
        }

        /// <summary>
        /// Stored by int value, so inserting or reordering members changes the meaning of saved
        /// traps.
        /// </summary>
        public enum TrapKinds
        {
            Nothing,
            DeathTrap,
            PhysicalDamage,
            PhysicalDamageDefendable,
            FireDamage,
            FireDamageEvadable,
            ColdDamage,
            ColdDamageEvadable,
            Poison,
            Disease,
            Curse,
            Pit,
        }
    }
}
