/*
 * Stores the kind, difficulty and optional identifier of one cell border, writes and reads them as
 * a versioned binary record, and copies them with Clone. BorderSave and BorderLoad act on the
 * MapBorder passed in, not on the instance they are called on.
 */
using System;
using System.IO;

namespace DungeonMaps
{
    public class MapBorder
    {
        private Border border_data;
        private int difficulty;
        private string uid;

        public MapBorder()
        {
        }

        public Border BorderData
        {
            get { return border_data; }
            set { border_data = value; }
        }

        public int Difficulty
        {
            get { return difficulty; }
            set { difficulty = value; }
        }

        /// <summary>
        /// Null and empty both become null, so BorderSave writes the false flag for either.
        /// </summary>
        public string Uid
        {
            get { return uid; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    this.uid = null;
                    return;
                }

                this.uid = String.Copy(value);
            }
        }

        public void BorderSave(BinaryWriter bw, MapBorder mb)
        {
            bw.Write((int)1);   // ver

            bw.Write((int)mb.BorderData);
            bw.Write(mb.Difficulty);

            if (String.IsNullOrEmpty(mb.Uid))
            {
                bw.Write(false);
            }
            else
            {
                bw.Write(true);
                bw.Write(mb.Uid);
            }
        }

        /// <summary>
        /// Reads fields in the order BorderSave writes them; when the flag is false, Uid is not
        /// touched and keeps whatever mb already held. Any version but 1 throws after consuming
        /// only the version int.
        /// </summary>
        public void BorderLoad(BinaryReader br, MapBorder mb)
        {
            int ver = br.ReadInt32();
            if (ver == 1)
            {
                mb.BorderData = (Border)br.ReadInt32();
                mb.Difficulty = br.ReadInt32();

                bool uid_save = br.ReadBoolean();
                if (uid_save)
                {
                    mb.Uid = br.ReadString();
                }
            }
            else
            {
                throw new Exception("verエラー");
            }
        }

        /// <summary>
        /// Uid goes through its setter, so the copy gets its own string from String.Copy.
        /// </summary>
        public Object Clone()
        {
            MapBorder mb = new MapBorder();

            mb.BorderData = this.BorderData;
            mb.Difficulty = this.Difficulty;
            mb.Uid = this.Uid;

            return mb;
        }

        /// <summary>
        /// Saved as its int value, from Nothing 0 through UnlockedDoor 5, so reordering members
        /// changes the meaning of stored maps.
        /// </summary>
        public enum Border
        {
            Nothing,
            Door,
            ThruWall,
            Wall,
            LockedDoor,
            UnlockedDoor,
        }
    }
}
