/*
 * Draws an enemy group as a grid of names inside a bordered text window. Init keeps a reference to
 * the group and passes its members to the base item list. ItemXYNum derives the column count from
 * the group's front-row limit and the row count from the number of members. Draw fills the
 * background, strokes the frame in an active or inactive pen, then walks the grid left to right
 * and top to bottom, calling DrawItem for each cell that has a member.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace RDrpg
{
    public class EnemyFrame : SydaLio.WndTextItemVariable
    {
        protected RpgParameters.CharGroup ref_enemy_grp;

        public EnemyFrame()
        {
            base.ItemSample = "あいうえおかきくけこ";
        }

        public void Init(RpgParameters.CharGroup cg)
        {
            // Later calls to ItemXYNum, DrawItem and Draw read the members through this reference,
            // so Init must run before the frame is drawn.
            ref_enemy_grp = cg;
            System.Collections.Generic.List<Object> os
                = new List<object>(cg.Members.Count);
            foreach (RpgParameters.CharStatus cs in cg.Members)
            {
                os.Add(cs);
            }

            Init(os);
        }
        public override System.Drawing.Size ItemXYNum()
        {
            if (!IsExistItem)
            {
                return new Size(0, 0);
            }

            // Example: FrontCharMax 3 with 7 members gives 3 columns and ceil(7 / 3) = 3 rows;
            // with 2 members the columns are clamped to 2 and there is 1 row.
            int fx = ref_enemy_grp.FrontCharMax;
            if (fx > ref_enemy_grp.Members.Count)
            {
                fx = ref_enemy_grp.Members.Count;
            }
            int fy = (int)Math.Ceiling((double)ref_enemy_grp.Members.Count / (double)fx); // 行数を切り上げる

            return new System.Drawing.Size(fx, fy);
        }
        public override void DrawItem(System.Drawing.Graphics g, Rectangle rc, int itemNo)
        {
            RpgParameters.CharStatus cs = ref_enemy_grp.Members[itemNo];
            // A dead member leaves its cell blank but still takes up its slot, so the names of the
            // others do not shift.
            if (!cs.IsConditionDead)
            {
                g.DrawString(cs.CharName, WndFont, WndFontBrush, rc);
            }
        }

        public override void Draw(Graphics g, bool is_active)
        {
            // 背景をぬりつぶす
            g.FillRectangle(WndBrush, WndRect);

            // 枠線を描画する
            if (is_active)
            {
                g.DrawRectangle(WndPen, WndRect);
            }
            else
            {
                g.DrawRectangle(BgWndPen, WndRect);
            }

            // アイテムの表示位置（左上）
            Point pos = new Point(
                WndRect.X + FrameMargin.Width + ItemMargin.Width,       // Ｘ座標
                WndRect.Y + FrameMargin.Height + ItemMargin.Height);    // Ｙ座標

            // 全項目の座標を求める
            Size fxy = ItemXYNum();

            int itemno = 0;
            Point wk_pos = pos;
            // アイテムの個数だけ繰り返す
            for (int i = 0; i < fxy.Height; i++)
            {
                wk_pos.X = pos.X;
                for (int j = 0; j < fxy.Width; j++)
                {
                    // The last row can be partial: with 7 members in a 3 by 3 grid only one cell
                    // of the third row is drawn. The x position still advances for the empty
                    // cells.
                    if (ref_enemy_grp.Members.Count > itemno)
                    {
                        Rectangle rc = new Rectangle(wk_pos, this.item_size);

                        DrawItem(g, rc, itemno);
                        itemno++;
                    }

                    wk_pos.X += item_size.Width + item_margin.Width;
                }
                wk_pos.Y += item_size.Height + item_margin.Height;
            }
        }
    }
}
