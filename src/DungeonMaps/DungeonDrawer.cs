/*
 * Projects a first-person dungeon view onto the screen. Create builds a grid of DungeonDrawPart
 * objects, with columns by lateral offset and rows by distance ahead. UpdateScreenSize stores the
 * screen center and scale. UpdateDrawParts then bakes screen coordinates into every part through a
 * perspective divide, so it must run again after each size change. Draw pairs each part with the
 * PlayerView cell at the same offset and hands it the pen and brush the drawer holds.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

namespace DungeonMaps
{
    public class DungeonDrawer : IDisposable
    {
        /// <summary>
        /// Indexed [column][row]: the column is the lateral offset plus part_center_x, and the row
        /// is the distance ahead with 0 nearest. Stays null until Create runs, so GetDrawPart,
        /// UpdateDrawParts and Draw need Create first.
        /// </summary>
        private List<List<DungeonDrawPart>> draw_parts = null;

        /// <summary>
        /// Index of the straight-ahead column, depth - 1, which GetDrawPart adds to a signed
        /// lateral offset.
        /// </summary>
        private int part_center_x = 0;

        // 画面中央の座標
        private PointF center_pt = new PointF();

        // 画面分割サイズ
        private SizeF unit_sz = new SizeF();


        private int draw_depth = 3;

        /// <summary>
        /// Distances of the far and near faces of row 0; row n uses these plus n. Because they
        /// differ by exactly 1, the far face of row n (1.25 + n) lands on the near face of row n +
        /// 1 (0.25 + n + 1), so adjacent rows meet without a gap.
        /// </summary>
        private float param_forward = 1.25F;
        private float param_back = 0.25F;
        /// <summary>
        /// Multiplies both distances before the divide; values above 1 shrink every part toward the
        /// center.
        /// </summary>
        private float param_w = 1.0F;

        private Pen draw_wall_pen = null;
        private Brush draw_wall_brs = null;



        public DungeonDrawer()
        { }

        public PointF DrawCenterPos { get { return center_pt; } set {center_pt = value;}   }
        public SizeF DrawUnitSize { get { return unit_sz; } set { unit_sz = value; } }

        /// <summary>
        /// Dispose disposes whatever pen and brush are assigned at that moment. The setters only
        /// swap the reference, so the drawer ends up disposing the last objects given to it.
        /// </summary>
        public Pen DrawWallPen { get { return draw_wall_pen; } set {draw_wall_pen = value;} }
        public Brush DrawWallBrush { get { return draw_wall_brs; } set { draw_wall_brs = value; } }


        /// <summary>
        /// Puts left-side parts in columns left of center, right-side parts in columns right of
        /// center and center parts in the middle column, each column holding depth rows. It only
        /// allocates; no coordinates exist until UpdateDrawParts runs.
        /// </summary>
        public void Create(int depth)
        {
            draw_depth = depth;
            // Depth 3 gives 5 columns for offsets -2..2 and 3 rows, with part_center_x = 2.
            int x_size = (depth - 1) * 2 + 1;
            int y_size = depth;

            part_center_x = depth - 1;

            draw_parts = new List<List<DungeonDrawPart>>(x_size);

            for (int i = 0; i < x_size; i++)
            {
                List<DungeonDrawPart> l = new List<DungeonDrawPart>(y_size);
                draw_parts.Add(l);
                if( i < part_center_x )
                {
                    for( int j = 0; j < y_size; j++ )
                    {
                        DungeonDrawPart p = DungeonDrawPart.CreateLeft();
                        l.Add(p);
                    }
                }
                else
                {
                    if (i > part_center_x)
                    {
                        for (int j = 0; j < y_size; j++)
                        {
                            DungeonDrawPart p = DungeonDrawPart.CreateRight();
                            l.Add(p);
                        }
                    }
                    else
                    {
                        for (int j = 0; j < y_size; j++)
                        {
                            DungeonDrawPart p = DungeonDrawPart.CreateCenter();
                            l.Add(p);
                        }
                    }
                }
            }
        }


        // 描画サイズ変更
        public void UpdateScreenSize(Size client_sz)
        {
            // Width and height are halved in integer arithmetic before the cast, so an 801-pixel
            // width puts the center at 400, not 400.5.
            center_pt = new PointF((float)(client_sz.Width / 2), (float)(client_sz.Height / 2));
            // The scale is the full client size, not half of it. Stored parts keep their old
            // coordinates until UpdateDrawParts is called again.
            unit_sz = new SizeF((float)(client_sz.Width), (float)(client_sz.Height));
        }


        // 描画パーツ更新
        public void UpdateDrawParts()
        {
            // j runs over lateral offsets -(draw_depth - 1)..draw_depth - 1 and i over rows
            // 0..draw_depth - 1, which covers every part Create made.
            for (int j = -(draw_depth - 1); j < draw_depth; j++)
            {
                for (int i = 0; i < draw_depth; i++)
                {
                    UpdateDrawPart(new Point(j, i));
                }
            }
        }

        /// <summary>
        /// Takes a signed lateral offset x and a row y. An x outside -(depth - 1)..depth - 1 or a y
        /// outside 0..depth - 1 makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public DungeonDrawPart GetDrawPart(int x, int y)
        {
            int px = x + part_center_x;
            return draw_parts[px][y];
        }

        /// <summary>
        /// Projects a unit square centered on lateral offset pt.X at a far and a near distance,
        /// then repeats with an inset square, giving the part sixteen values. Each coordinate is
        /// offset / distance * screen size + center. With an 800x600 client, pt = (0, 0) and
        /// default parameters, the far face at 1.25 turns -0.5 into -0.4, then -320, then x = 80.
        /// The near face at 0.25 maps the same -0.5 to x = -1200, off the left edge.
        /// </summary>
        public void UpdateDrawPart(Point pt)
        {
            float f_left_height_back = -0.5F;
            float f_right_height_back = 0.5F;
            float f_left_width_back = -0.5F;
            float f_right_width_back = 0.5F;
            float fw_right_forward = param_forward;
            float fw_right_back = param_back;


            // Only the horizontal pair moves with the column; the vertical pair does not depend on
            // it.
            f_left_height_back += pt.X;
            f_right_height_back += pt.X;
            fw_right_forward += pt.Y;
            fw_right_back += pt.Y;


            float f_left_height_forward_pre = f_left_height_back;
            float f_right_height_forward_pre = f_right_height_back;
            float f_left_width_forward_pre = f_left_width_back;
            float f_right_width_forward_pre = f_right_width_back;
            float pre = param_w;

            fw_right_forward *= pre;
            fw_right_back *= pre;

            f_left_height_back /= fw_right_forward;
            f_right_height_back /= fw_right_forward;
            f_left_width_back /= fw_right_forward;
            f_right_width_back /= fw_right_forward;

            f_left_height_forward_pre /= fw_right_back;
            f_right_height_forward_pre /= fw_right_back;
            f_left_width_forward_pre /= fw_right_back;
            f_right_width_forward_pre /= fw_right_back;


            // Values named height are scaled by the width and added to center X, so they become x
            // coordinates. Values named width become y coordinates.
            f_left_height_back *= unit_sz.Width;
            f_right_height_back *= unit_sz.Width;
            f_left_width_back *= unit_sz.Height;
            f_right_width_back *= unit_sz.Height;

            f_left_height_back += center_pt.X;
            f_right_height_back += center_pt.X;
            f_left_width_back += center_pt.Y;
            f_right_width_back += center_pt.Y;

            f_left_height_forward_pre *= unit_sz.Width;
            f_right_height_forward_pre *= unit_sz.Width;
            f_left_width_forward_pre *= unit_sz.Height;
            f_right_width_forward_pre *= unit_sz.Height;

            f_left_height_forward_pre += center_pt.X;
            f_right_height_forward_pre += center_pt.X;
            f_left_width_forward_pre += center_pt.Y;
            f_right_width_forward_pre += center_pt.Y;


            // Second, inset projection of the same cell: the upper edge moves from -0.5 to -0.3,
            // and the two distances move 0.21 toward each other, to 1.04 and 0.46 for row 0.
            float f_left_height_back_right = -0.5F;
            float f_right_height_back_right = 0.5F;
            float f_left_width_back_right = -0.5F + 0.2F;
            float f_right_width_back_right = 0.5F;
            float fw_right_forward_right = param_forward - 0.21F;
            float fw_right_back_right = param_back + 0.21F;

            f_left_height_back_right += pt.X;
            f_right_height_back_right += pt.X;
            fw_right_forward_right += pt.Y;
            fw_right_back_right += pt.Y;



            float f_left_height_forward_right_pre = f_left_height_back_right;
            float f_right_height_forward_right_pre = f_right_height_back_right;
            float f_left_width_forward_right_pre = f_left_width_back_right;
            float f_right_width_forward_right_pre = f_right_width_back_right;
            float pre_right = param_w;

            fw_right_forward_right *= pre_right;
            fw_right_back_right *= pre_right;

            f_left_height_back_right /= fw_right_forward_right;
            f_right_height_back_right /= fw_right_forward_right;
            f_left_width_back_right /= fw_right_forward_right;
            f_right_width_back_right /= fw_right_forward_right;

            f_left_height_forward_right_pre /= fw_right_back_right;
            f_right_height_forward_right_pre /= fw_right_back_right;
            f_left_width_forward_right_pre /= fw_right_back_right;
            f_right_width_forward_right_pre /= fw_right_back_right;


            f_left_height_back_right *= unit_sz.Width;
            f_right_height_back_right *= unit_sz.Width;
            f_left_width_back_right *= unit_sz.Height;
            f_right_width_back_right *= unit_sz.Height;

            f_left_height_back_right += center_pt.X;
            f_right_height_back_right += center_pt.X;
            f_left_width_back_right += center_pt.Y;
            f_right_width_back_right += center_pt.Y;

            f_left_height_forward_right_pre *= unit_sz.Width;
            f_right_height_forward_right_pre *= unit_sz.Width;
            f_left_width_forward_right_pre *= unit_sz.Height;
            f_right_width_forward_right_pre *= unit_sz.Height;

            f_left_height_forward_right_pre += center_pt.X;
            f_right_height_forward_right_pre += center_pt.X;
            f_left_width_forward_right_pre += center_pt.Y;
            f_right_width_forward_right_pre += center_pt.Y;


            DungeonDrawPart dp = GetDrawPart(pt.X, pt.Y);
            dp.SetPoints(
                f_left_height_back, f_right_height_back, f_left_width_back, f_right_width_back,
                f_left_height_forward_pre, f_right_height_forward_pre, f_left_width_forward_pre, f_right_width_forward_pre,
                f_left_height_back_right, f_right_height_back_right, f_left_width_back_right, f_right_width_back_right,
                f_left_height_forward_right_pre, f_right_height_forward_right_pre, f_left_width_forward_right_pre, f_right_width_forward_right_pre);
        }



        /// <summary>
        /// Paints back to front: rows go from farthest to nearest so nearer walls cover farther
        /// ones. Within a row, outer columns come before inner ones and the center comes last. pv
        /// must have been created with the same depth, because both grids are indexed by the same
        /// signed offsets.
        /// </summary>
        public void Draw(Graphics g, PlayerView pv)
        {
            for (int j = draw_depth-1; j >= 0; j--)
            {
                for (int i = -(draw_depth - 1); i < 0; i++)
                {
                    MapPart mp = pv.GetViewPart(i, j);
                    DungeonDrawPart dp = GetDrawPart(i, j);
                    dp.DrawLeft(g, draw_wall_pen, draw_wall_brs, mp);
                }
                for (int i = draw_depth - 1; i > 0; i--)
                {
                    MapPart mp = pv.GetViewPart(i, j);
                    DungeonDrawPart dp = GetDrawPart(i, j);
                    dp.DrawRight(g, draw_wall_pen, draw_wall_brs, mp);
                }
                MapPart mpc = pv.GetViewPart(0, j);
                DungeonDrawPart dpc = GetDrawPart(0, j);
                dpc.DrawCenter(g, draw_wall_pen, draw_wall_brs, mpc);
            }


        }



        /// <summary>
        /// Releases the pen and brush and nulls the fields, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (draw_wall_pen != null)
            {
                draw_wall_pen.Dispose();
                draw_wall_pen = null;
            }
            if (draw_wall_brs != null)
            {
                draw_wall_brs.Dispose();
                draw_wall_brs = null;
            }
        }

    }
}
