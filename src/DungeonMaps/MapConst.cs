/*
 * Defines the four facing directions, numbered clockwise from North as 0 to 3.
 */
namespace DungeonMaps
{
    public class MapConst
    {
        public enum Direction
        {
            North = 0,
            East = 1,
            South = 2,
            West = 3,
        }
    }
}
