/*
 * Keeps the list of a map's floors and rerolls every floor through MapFloor.Reset.
 */
using System;
using System.Collections.Generic;

namespace DungeonMaps
{
    public class MapFloors
    {
        private List<MapFloor> floor_lst;

        public MapFloors()
        {
        }

        public List<MapFloor> Floors
        {
            get { return floor_lst; }
            set { floor_lst = value; }
        }

        /// <summary>
        /// Sets only the list capacity: the list starts empty, and floors must be added before
        /// Floors[i] can be read.
        /// </summary>
        public void Create(int n)
        {
            this.floor_lst = new List<MapFloor>(n);
        }

        /// <summary>
        /// Throws NullReferenceException if called before Create or a Floors assignment.
        /// </summary>
        public void Reset(Random rnd)
        {
            foreach (MapFloor mf in floor_lst)
            {
                mf.Reset(rnd);
            }
        }
    }
}
