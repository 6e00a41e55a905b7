/*
 * Holds the screen polygons for one slot of a view made of forward, left and right walls, and
 * draws a map cell's walls and doors into them. A Create method allocates only the four-point
 * arrays its slot uses: all six for center, forward and left for left, forward and right for
 * right. SetPoints then fills those arrays from sixteen coordinates. The matching Draw method
 * paints them with a Graphics object according to the border kinds of a MapPart. The default
 * constructor leaves every array null, so SetPoints and the Draw methods need a Create call first,
 * and drawing before SetPoints uses the default (0,0) corners.
 */
using System.Drawing;

namespace DungeonMaps
{
    public class DungeonDrawPart
    {
        /// <summary>
        /// Each array holds the four corners of one quadrilateral in drawing order, so DrawPolygon
        /// closes it back to the first corner; each door array is outlined on top of its matching
        /// wall.
        /// </summary>
        private PointF[] wall_forward;
        private PointF[] wall_left;
        private PointF[] wall_right;
        private PointF[] door_forward;
        private PointF[] door_left;
        private PointF[] door_right;

        /// <summary>
        /// Leaves all six arrays null; SetPoints writes into existing arrays rather than allocating
        /// them, so an instance needs a Create method or the setters before use.
        /// </summary>
        public DungeonDrawPart()
        {
        }

        /// <summary>
        /// The only variant with both side arrays, which DrawCenter needs because it may draw
        /// forward, left and right.
        /// </summary>
        public static DungeonDrawPart CreateCenter()
        {
            DungeonDrawPart ddp = new DungeonDrawPart();

            ddp.wall_forward = new PointF[4];
            ddp.wall_left = new PointF[4];
            ddp.wall_right = new PointF[4];
            ddp.door_forward = new PointF[4];
            ddp.door_left = new PointF[4];
            ddp.door_right = new PointF[4];

            return ddp;
        }

        /// <summary>
        /// Allocates no right-side arrays: SetPoints skips its right block because wall_right stays
        /// null, and DrawLeft never reads them.
        /// </summary>
        public static DungeonDrawPart CreateLeft()
        {
            DungeonDrawPart ddp = new DungeonDrawPart();

            ddp.wall_forward = new PointF[4];
            ddp.wall_left = new PointF[4];
            ddp.door_forward = new PointF[4];
            ddp.door_left = new PointF[4];

            return ddp;
        }

        /// <summary>
        /// Mirror of CreateLeft: the left arrays stay null, so SetPoints skips its left block and
        /// DrawRight never reads them.
        /// </summary>
        public static DungeonDrawPart CreateRight()
        {
            DungeonDrawPart ddp = new DungeonDrawPart();

            ddp.wall_forward = new PointF[4];
            ddp.wall_right = new PointF[4];
            ddp.door_forward = new PointF[4];
            ddp.door_right = new PointF[4];

            return ddp;
        }

        public PointF[] WallForward
        {
            get { return wall_forward; }
            set { wall_forward = value; }
        }

        public PointF[] WallLeft
        {
            get { return wall_left; }
            set { wall_left = value; }
        }

        public PointF[] WallRight
        {
            get { return wall_right; }
            set { wall_right = value; }
        }

        public PointF[] DoorForward
        {
            get { return door_forward; }
            set { door_forward = value; }
        }

        public PointF[] DoorLeft
        {
            get { return door_left; }
            set { door_left = value; }
        }

        public PointF[] DoorRight
        {
            get { return door_right; }
            set { door_right = value; }
        }

        /// <summary>
        /// Parameters come in four groups of left x, right x and two y values. The f group gives
        /// the forward rectangle, the b group the other edge of each side wall, and the fd and bd
        /// groups the corners of the side doors. The forward door is not taken from the parameters
        /// but derived from the finished forward wall.
        /// </summary>
        public void SetPoints(
            float xlf, float xrf, float yof, float yuf,
            float xlb, float xrb, float yob, float yub,
            float xlfd, float xrfd, float yofd, float yufd,
            float xlbd, float xrbd, float yobd, float yubd)
        {
            // Corners run (xlf,yof), (xrf,yof), (xrf,yuf), (xlf,yuf) around the rectangle;
            // setDoorPoints relies on corners 0 and 2, and 1 and 3, being opposite.
            wall_forward[0].X = xlf;
            wall_forward[0].Y = yof;
            wall_forward[1].X = xrf;
            wall_forward[1].Y = yof;
            wall_forward[2].X = xrf;
            wall_forward[2].Y = yuf;
            wall_forward[3].X = xlf;
            wall_forward[3].Y = yuf;

            // Must follow the four assignments above, since the door is computed from the finished
            // forward wall.
            setDoorPoints(this.wall_forward, this.door_forward);

            // Only wall_left is tested; door_left is used unchecked because every Create method
            // allocates the two together.
            if (wall_left != null)
            {
                // The side wall goes down the f edge at xlf and back up the b edge at xlb, giving
                // a trapezoid when the two y ranges differ.
                wall_left[0].X = xlf;
                wall_left[0].Y = yof;
                wall_left[1].X = xlf;
                wall_left[1].Y = yuf;
                wall_left[2].X = xlb;
                wall_left[2].Y = yub;
                wall_left[3].X = xlb;
                wall_left[3].Y = yob;

                // Side door corners come straight from the fd and bd parameters, in the same
                // corner order as the wall.
                door_left[0].X = xlfd;
                door_left[0].Y = yofd;
                door_left[1].X = xlfd;
                door_left[1].Y = yufd;
                door_left[2].X = xlbd;
                door_left[2].Y = yubd;
                door_left[3].X = xlbd;
                door_left[3].Y = yobd;
            }

            if (wall_right != null)
            {
                wall_right[0].X = xrf;
                wall_right[0].Y = yof;
                wall_right[1].X = xrf;
                wall_right[1].Y = yuf;
                wall_right[2].X = xrb;
                wall_right[2].Y = yub;
                wall_right[3].X = xrb;
                wall_right[3].Y = yob;

                door_right[0].X = xrfd;
                door_right[0].Y = yofd;
                door_right[1].X = xrfd;
                door_right[1].Y = yufd;
                door_right[2].X = xrbd;
                door_right[2].Y = yubd;
                door_right[3].X = xrbd;
                door_right[3].Y = yobd;
            }
        }

        /// <summary>
        /// Insets a door into a wall by stepping 23% along each diagonal from corners 0 and 1,
        /// while corners 2 and 3 move only in X. Example with wall (0,0), (100,0), (100,200),
        /// (0,200): the first diagonal gives a step of (23,46), so door[0] = (23,46) and door[2] =
        /// (77,200). The second diagonal (-100,200) gives (-23,46), so door[1] = (77,46) and
        /// door[3] = (23,200).
        /// </summary>
        protected void setDoorPoints(PointF[] wall_pts, PointF[] door_pts)
        {
            float level = 0.23f;
            float lenx = wall_pts[2].X - wall_pts[0].X;
            float leny = wall_pts[2].Y - wall_pts[0].Y;
            lenx *= level;
            leny *= level;

            door_pts[0].X = wall_pts[0].X + lenx;
            door_pts[0].Y = wall_pts[0].Y + leny;
            // Y is copied unchanged, so the door's corners 2 and 3 lie on the wall's own edge from
            // corner 2 to 3.
            door_pts[2].X = wall_pts[2].X - lenx;
            door_pts[2].Y = wall_pts[2].Y;

            lenx = wall_pts[3].X - wall_pts[1].X;
            leny = wall_pts[3].Y - wall_pts[1].Y;
            lenx *= level;
            leny *= level;
            door_pts[1].X = wall_pts[1].X + lenx;
            door_pts[1].Y = wall_pts[1].Y + leny;
            door_pts[3].X = wall_pts[3].X - lenx;
            door_pts[3].Y = wall_pts[3].Y;
        }

        /// <summary>
        /// Maps the cell's North border to the forward polygons, West to the left ones and East to
        /// the right ones; South is never drawn. Wall and ThruWall draw alike as a filled, outlined
        /// wall, and the three door kinds add an unfilled door outline on top. Nothing matches no
        /// case and draws nothing. Filling comes first so the brush does not paint over the
        /// outlines.
        /// </summary>
        public void DrawCenter(Graphics g, Pen p, Brush b, MapPart mp)
        {
            switch (mp.BorderNorth.BorderData)
            {
                case MapBorder.Border.Wall:
                case MapBorder.Border.ThruWall:
                    g.FillPolygon(b, this.wall_forward);
                    g.DrawPolygon(p, this.wall_forward);
                    break;
                case MapBorder.Border.Door:
                case MapBorder.Border.LockedDoor:
                case MapBorder.Border.UnlockedDoor:
                    g.FillPolygon(b, this.wall_forward);
                    g.DrawPolygon(p, this.wall_forward);
                    g.DrawPolygon(p, this.door_forward);
                    break;
            }

            switch (mp.BorderWest.BorderData)
            {
                case MapBorder.Border.Wall:
                case MapBorder.Border.ThruWall:
                    g.FillPolygon(b, this.wall_left);
                    g.DrawPolygon(p, this.wall_left);
                    break;
                case MapBorder.Border.Door:
                case MapBorder.Border.LockedDoor:
                case MapBorder.Border.UnlockedDoor:
                    g.FillPolygon(b, this.wall_left);
                    g.DrawPolygon(p, this.wall_left);
                    g.DrawPolygon(p, this.door_left);
                    break;
            }

            switch (mp.BorderEast.BorderData)
            {
                case MapBorder.Border.Wall:
                case MapBorder.Border.ThruWall:
                    g.FillPolygon(b, this.wall_right);
                    g.DrawPolygon(p, this.wall_right);
                    break;
                case MapBorder.Border.Door:
                case MapBorder.Border.LockedDoor:
                case MapBorder.Border.UnlockedDoor:
                    g.FillPolygon(b, this.wall_right);
                    g.DrawPolygon(p, this.wall_right);
                    g.DrawPolygon(p, this.door_right);
                    break;
            }
        }

        /// <summary>
        /// Same rules as DrawCenter but only for North and West, matching the arrays CreateLeft
        /// allocates.
        /// </summary>
        public void DrawLeft(Graphics g, Pen p, Brush b, MapPart mp)
        {
            switch (mp.BorderNorth.BorderData)
            {
                case MapBorder.Border.Wall:
                case MapBorder.Border.ThruWall:
                    g.FillPolygon(b, this.wall_forward);
                    g.DrawPolygon(p, this.wall_forward);
                    break;
                case MapBorder.Border.Door:
                case MapBorder.Border.LockedDoor:
                case MapBorder.Border.UnlockedDoor:
                    g.FillPolygon(b, this.wall_forward);
                    g.DrawPolygon(p, this.wall_forward);
                    g.DrawPolygon(p, this.door_forward);
                    break;
            }

            switch (mp.BorderWest.BorderData)
            {
                case MapBorder.Border.Wall:
                case MapBorder.Border.ThruWall:
                    g.FillPolygon(b, this.wall_left);
                    g.DrawPolygon(p, this.wall_left);
                    break;
                case MapBorder.Border.Door:
                case MapBorder.Border.LockedDoor:
                case MapBorder.Border.UnlockedDoor:
                    g.FillPolygon(b, this.wall_left);
                    g.DrawPolygon(p, this.wall_left);
                    g.DrawPolygon(p, this.door_left);
                    break;
            }
        }

        /// <summary>
        /// Same rules as DrawCenter but only for North and East, matching the arrays CreateRight
        /// allocates.
        /// </summary>
        public void DrawRight(Graphics g, Pen p, Brush b, MapPart mp)
        {
            switch (mp.BorderNorth.BorderData)
            {
                case MapBorder.Border.Wall:
                case MapBorder.Border.ThruWall:
                    g.FillPolygon(b, this.wall_forward);
                    g.DrawPolygon(p, this.wall_forward);
                    break;
                case MapBorder.Border.Door:
                case MapBorder.Border.LockedDoor:
                case MapBorder.Border.UnlockedDoor:
                    g.FillPolygon(b, this.wall_forward);
                    g.DrawPolygon(p, this.wall_forward);
                    g.DrawPolygon(p, this.door_forward);
                    break;
            }

            switch (mp.BorderEast.BorderData)
            {
                case MapBorder.Border.Wall:
                case MapBorder.Border.ThruWall:
                    g.FillPolygon(b, this.wall_right);
                    g.DrawPolygon(p, this.wall_right);
                    break;
                case MapBorder.Border.Door:
                case MapBorder.Border.LockedDoor:
                case MapBorder.Border.UnlockedDoor:
                    g.FillPolygon(b, this.wall_right);
                    g.DrawPolygon(p, this.wall_right);
                    g.DrawPolygon(p, this.door_right);
                    break;
            }
        }

        /*       /
                 /forward
                /          /--------
        --------            \        \
         left   \             \---------
                 \---------
        */
    }
}
