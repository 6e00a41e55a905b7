/*
 * Describes a map cell that shows a message: a kind, a level and an incidence percentage on top of
 * MapPart. Presence is rolled in Reset, and Save and Load append a version-1 record after the base
 * record.
 */
using System;
using System.IO;

namespace DungeonMaps
{
    public class MapPartMessage : MapPart
    {
        private MsgKinds msg_kind;
        private int msg_level = 1;
        private int floor_incidence = 100;

        public MapPartMessage()
        {
        }

        /// <summary>
        /// Copies only the base fields; the kind stays Other, the level 1 and the incidence 100.
        /// </summary>
        public MapPartMessage(MapPart mp)
        {
            this.BordarDatas[0] = mp.BordarDatas[0];
            this.BordarDatas[1] = mp.BordarDatas[1];
            this.BordarDatas[2] = mp.BordarDatas[2];
            this.BordarDatas[3] = mp.BordarDatas[3];
            this.FloorData = mp.FloorData;
            this.FloorUid = mp.FloorUid;
        }

        public int Level
        {
            get { return msg_level; }
            set { msg_level = value; }
        }

        public int FloorIncidence
        {
            get { return floor_incidence; }
            set { floor_incidence = value; }
        }

        public MsgKinds MsgKind
        {
            get { return msg_kind; }
            set { msg_kind = value; }
        }

        /// <summary>
        /// Writes the fields directly: level back to 1 and incidence to 0, so after Reset the
        /// message appears only when rnd.Next(100) returns 0. MsgKind is left alone.
        /// </summary>
        public void Init()
        {
            this.msg_level = 1;
            this.floor_incidence = 0;
        }

        /// <summary>
        /// Same presence rule as the other cell kinds: at incidence 70, draws 0 to 70 keep the
        /// message (71 of 100).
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
        /// After the version int, the record holds level, incidence and kind as an int.
        /// </summary>
        public override void Save(BinaryWriter bw)
        {
            base.Save(bw);

            bw.Write((int)1);

            bw.Write(Level);
            bw.Write(FloorIncidence);
            bw.Write((int)MsgKind);
        }

        public override void Load(BinaryReader br, FloorKinds fk)
        {
            base.Load(br, fk);

            int ver = br.ReadInt32();

            if (ver == 1)
            {
                Level = br.ReadInt32();
                FloorIncidence = br.ReadInt32();
                MsgKind = (MsgKinds)br.ReadInt32();
            }
            else
            {
                throw new Exception("verエラー");
            }
        }

        public override Object Clone()
        {
            MapPartMessage mp = new MapPartMessage();

            mp.BordarDatas[0] = this.BordarDatas[0];
            mp.BordarDatas[1] = this.BordarDatas[1];
            mp.BordarDatas[2] = this.BordarDatas[2];
            mp.BordarDatas[3] = this.BordarDatas[3];
            mp.FloorData = this.FloorData;
            mp.FloorUid = this.FloorUid;

            mp.Level = this.Level;
            mp.FloorIncidence = this.FloorIncidence;

            mp.MsgKind = this.MsgKind;

            return mp;
        }

        /// <summary>
        /// Stored by int value (Other 0, Heal 1, Exp 2), so the member order is part of the file
        /// format.
        /// </summary>
        public enum MsgKinds
        {
            Other,
            Heal,
            Exp,
        }
    }
}
