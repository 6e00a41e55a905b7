/*
 * Holds the user-editable colors, font names, sizes and pen widths for window frames, text and
 * dungeon walls, and turns them into GDI+ pens, brushes and fonts. CreateGdi builds those objects
 * from the current public values, and the GdiSet overloads hand the same instances to windows,
 * group frames and the dungeon drawer. CreateGdi therefore has to run before any GdiSet, and again
 * after values change, for the change to take effect. Write and Read store the values in a
 * versioned binary layout whose field order must match exactly. After Dispose or another
 * CreateGdi, receivers still hold the old objects until GdiSet is called again.
 */
using System;
using System.IO; // BinaryReader

using System.Drawing;
using System.Drawing.Drawing2D; // LineJoin

using SydaLio;

namespace RDrpg
{
    /// <summary>
    /// Cloning and copying cover only the public values, so a clone has no GDI objects until its
    /// own CreateGdi runs.
    /// </summary>
    public class DrawSettings : ICloneable, IDisposable
    {
        /// <summary>
        /// Write and Read take a stream from the caller, so this class never opens this file
        /// itself.
        /// </summary>
        public const string SaveFileName = "saveDrawSettings.dat";

        /// <summary>
        /// This width is shared by both the frame pen and the background frame pen.
        /// </summary>
        public float FramePenWidth = 3f;
        public Color FramePenColor = Color.FromArgb(255, 255, 255);
        public Color FrameBgPenColor = Color.FromArgb(127, 127, 127);
        public Color WndColor = Color.FromArgb(0, 0, 0);
        public String WndFontName = "ＭＳ ゴシック";
        public float WndFontSize = 10f;
        public Color WndFontColor = Color.FromArgb(255, 255, 255);
        public String ItemFontName = "ＭＳ ゴシック";
        public float ItemFontSize = 10f;
        public Color ItemFontColor = Color.FromArgb(255, 255, 127);
        public Color ItemSelectFontColor = Color.FromArgb(0, 0, 0);
        public Color ItemSelectRectColor = Color.FromArgb(255, 255, 255);
        public String TitleFontName = "ＭＳ ゴシック";
        public float TitleFontSize = 10f;
        public Color TitleFontColor = Color.FromArgb(127, 127, 255);
        public Color DungeonBackColor = Color.FromArgb(64, 64, 64);
        public Color DungeonWallColor = Color.FromArgb(127, 127, 127); // 壁
        public Color DungeonPenColor = Color.FromArgb(0, 0, 0);
        public float DungeonPenWidth = 1.0f;

        public DrawSettings() { }

        /// <summary>
        /// Disposing first releases any objects from an earlier call, so calling this repeatedly
        /// after each settings change does not leave old pens, brushes and fonts undisposed.
        /// </summary>
        public void CreateGdi()
        {
            Dispose();
            
            wnd_pen = new Pen(FramePenColor, FramePenWidth);
            wnd_pen.LineJoin = LineJoin.Round;
            // Both frame pens get the same join and alignment, so the background frame and the
            // front frame are drawn with the same geometry.
            wnd_pen.Alignment = PenAlignment.Outset;
            wnd_bg_pen = new Pen(FrameBgPenColor, FramePenWidth);
            wnd_bg_pen.LineJoin = LineJoin.Round;
            wnd_bg_pen.Alignment = PenAlignment.Outset;
            wnd_brush = new SolidBrush(WndColor);
            wnd_font = new Font(WndFontName, WndFontSize);
            wnd_fbrush = new SolidBrush(WndFontColor);
            item_font = new Font(ItemFontName, ItemFontSize);
            item_fbrush = new SolidBrush(ItemFontColor);
            item_sel_fbrush = new SolidBrush(ItemSelectFontColor);
            item_sel_brush = new SolidBrush(ItemSelectRectColor);
            title_font = new Font(TitleFontName, TitleFontSize);
            title_fbrush = new SolidBrush(TitleFontColor);

            dungeon_wall_brush = new SolidBrush(DungeonWallColor);
            dungeon_pen = new Pen(DungeonPenColor, DungeonPenWidth);
        }

        /// <summary>
        /// Which overload runs is chosen by the argument's compile-time type, and each overload
        /// sets only the properties that kind of window is given here; the margins are fixed at 3
        /// pixels and are not part of the saved settings.
        /// </summary>
        public void GdiSet(SydaLio.WndTextSelect wnd)
        {
            wnd.WndPen = this.wnd_pen;
            wnd.BgWndPen = this.wnd_bg_pen;
            wnd.WndBrush = this.wnd_brush;
            wnd.WndFont = this.wnd_font;
            wnd.WndFontBrush = this.wnd_fbrush;
            wnd.ItemFont = this.item_font;
            wnd.ItemFontBrush = this.item_fbrush;
            wnd.ItemSelectRectBrush = this.item_sel_brush;
            wnd.ItemSelectFontBrush = this.item_sel_fbrush;
            wnd.TitleFont = this.title_font;
            wnd.TitleFontBrush = this.title_fbrush;
            // Unlike the colors and fonts, these sizes are created fresh on every call rather than
            // taken from stored fields.
            wnd.TitleMargin = new Size(3, 3);
            wnd.ContentMargin = new Size(3, 3);
            wnd.ItemMargin = new Size(3, 3);
        }

        public void GdiSet(SydaLio.WndTextFrame wnd)
        {
            wnd.WndPen = this.wnd_pen;
            wnd.BgWndPen = this.wnd_bg_pen;
            wnd.WndBrush = this.wnd_brush;
            wnd.WndFont = this.wnd_font;
            wnd.WndFontBrush = this.wnd_fbrush;
            wnd.TitleFont = this.title_font;
            wnd.TitleFontBrush = this.title_fbrush;
            wnd.TitleMargin = new Size(3, 3);
            wnd.ContentMargin = new Size(3, 3);
        }

        /// <summary>
        /// The variable-item select window gets item fonts and selection brushes like the select
        /// window, but only a title margin.
        /// </summary>
        public void GdiSet(SydaLio.WndTextItemVariableSelect wnd)
        {
            wnd.WndPen = this.wnd_pen;
            wnd.BgWndPen = this.wnd_bg_pen;
            wnd.WndBrush = this.wnd_brush;
            wnd.WndFont = this.wnd_font;
            wnd.WndFontBrush = this.wnd_fbrush;
            wnd.TitleFont = this.title_font;
            wnd.TitleFontBrush = this.title_fbrush;
            wnd.ItemFont = this.item_font;
            wnd.ItemFontBrush = this.item_fbrush;
            wnd.ItemSelectRectBrush = this.item_sel_brush;
            wnd.ItemSelectFontBrush = this.item_sel_fbrush;
            wnd.TitleMargin = new Size(3, 3);
        }

        public void GdiSet(SydaLio.WndTextItemVariable wnd)
        {
            wnd.WndPen = this.wnd_pen;
            wnd.BgWndPen = this.wnd_bg_pen;
            wnd.WndBrush = this.wnd_brush;
            wnd.WndFont = this.wnd_font;
            wnd.WndFontBrush = this.wnd_fbrush;
            wnd.TitleFont = this.title_font;
            wnd.TitleFontBrush = this.title_fbrush;
            wnd.TitleMargin = new Size(3, 3);
        }

        /// <summary>
        /// Only the frame pens, fill brush and window font reach a base window through this
        /// overload.
        /// </summary>
        public void GdiSet(SydaLio.WndTextBase wnd)
        {
            wnd.WndPen = this.wnd_pen;
            wnd.BgWndPen = this.wnd_bg_pen;
            wnd.WndBrush = this.wnd_brush;
            wnd.WndFont = this.wnd_font;
            wnd.WndFontBrush = this.wnd_fbrush;
        }

        /// <summary>
        /// The character panel reuses the window font and its brush, so it has no separate settings
        /// of its own.
        /// </summary>
        public void GdiSet(GroupFrame wnd)
        {
            wnd.WndPen = wnd_pen;
            wnd.BgWndPen = wnd_bg_pen;
            wnd.WndBrush = wnd_brush;
            wnd.WndFont = wnd_font;
            wnd.WndFontBrush = wnd_fbrush;
            wnd.CharPanelFont = wnd_font;
            wnd.CharPanelFontBrush = wnd_fbrush;
        }

        /// <summary>
        /// Only the wall pen and wall brush are passed on; both come from the dungeon values built
        /// in CreateGdi.
        /// </summary>
        public void GdiSet(DungeonMaps.DungeonDrawer dd)
        {
            dd.DrawWallPen = dungeon_pen;
            dd.DrawWallBrush = dungeon_wall_brush;
        }

        /* pen */ protected Pen wnd_pen;
        /* pen */ protected Pen wnd_bg_pen;
        /* brush */ protected Brush wnd_brush;
        /* font */ protected Font wnd_font;
        /* font brush */ protected Brush wnd_fbrush;
        /* font */ protected Font item_font;
        /* font brush */ protected Brush item_fbrush;
        /* brush */ protected Brush item_sel_fbrush;
        /* brush */ protected Brush item_sel_brush;
        /* font */ protected Font title_font;
        /* font brush */ protected Brush title_fbrush;

        /* brush */ protected Brush dungeon_wall_brush;
        /* pen */ protected Pen dungeon_pen;

        #region save

        /// <summary>
        /// Writes a version number of 1, then every value in a fixed order. Colors are stored as
        /// 32-bit ARGB ints, so white, for example, becomes -1 (0xFFFFFFFF). Strings are
        /// length-prefixed by BinaryWriter. Any new field needs a new version number and a matching
        /// case in Read.
        /// </summary>
        public void Write(BinaryWriter w)
        {
            w.Write((int)1); // version
            w.Write((float)FramePenWidth);
            w.Write((int)FramePenColor.ToArgb());
            w.Write((int)FrameBgPenColor.ToArgb());
            w.Write((int)WndColor.ToArgb());
            w.Write((string)WndFontName);
            w.Write((float)WndFontSize);
            w.Write((int)WndFontColor.ToArgb());
            w.Write((string)ItemFontName);
            w.Write((float)ItemFontSize);
            w.Write((int)ItemFontColor.ToArgb());
            w.Write((int)ItemSelectFontColor.ToArgb());
            w.Write((int)ItemSelectRectColor.ToArgb());
            w.Write((string)TitleFontName);
            w.Write((float)TitleFontSize);
            w.Write((int)TitleFontColor.ToArgb());
            w.Write((int)DungeonBackColor.ToArgb());
            w.Write((int)DungeonWallColor.ToArgb());
            w.Write((int)DungeonPenColor.ToArgb());
            w.Write((float)DungeonPenWidth);
        }

        public void Read(BinaryReader r)
        {
            // Only version 1 is accepted; the number decides the layout of everything that
            // follows.
            int version = r.ReadInt32();
            switch (version)
            {
                case 1:
                    {
                        // Fields must be read in exactly the order Write emits them, since one
                        // misplaced read would shift every later value. If the stream ends partway
                        // through, the values read so far stay changed. The GDI objects are not
                        // rebuilt here, so CreateGdi has to follow.
                        FramePenWidth = r.ReadSingle();
                        FramePenColor = Color.FromArgb(r.ReadInt32());
                        FrameBgPenColor = Color.FromArgb(r.ReadInt32());
                        WndColor = Color.FromArgb(r.ReadInt32());
                        WndFontName = r.ReadString();
                        WndFontSize = r.ReadSingle();
                        WndFontColor = Color.FromArgb(r.ReadInt32());
                        ItemFontName = r.ReadString();
                        ItemFontSize = r.ReadSingle();
                        ItemFontColor = Color.FromArgb(r.ReadInt32());
                        ItemSelectFontColor = Color.FromArgb(r.ReadInt32());
                        ItemSelectRectColor = Color.FromArgb(r.ReadInt32());
                        TitleFontName = r.ReadString();
                        TitleFontSize = r.ReadSingle();
                        TitleFontColor = Color.FromArgb(r.ReadInt32());
                        DungeonBackColor = Color.FromArgb(r.ReadInt32());
                        DungeonWallColor = Color.FromArgb(r.ReadInt32());
                        DungeonPenColor = Color.FromArgb(r.ReadInt32());
                        DungeonPenWidth = r.ReadSingle();
                    }
                    break;
                default:
                    // This throws before any field is assigned, so an unknown version leaves all
                    // current values as they were.
                    throw new Exception("バージョン不一致");
            }
        }

        /// <summary>
        /// Colors are structs and are copied by value, and the font names are copied into new
        /// string instances. String.Copy throws if a source name is null. The GDI objects of both
        /// instances are left untouched.
        /// </summary>
        public void CopyMember(DrawSettings src)
        {
            FramePenWidth = src.FramePenWidth;
            FramePenColor = src.FramePenColor;
            FrameBgPenColor = src.FrameBgPenColor;
            WndColor = src.WndColor;
            WndFontName = String.Copy(src.WndFontName);
            WndFontSize = src.WndFontSize;
            WndFontColor = src.WndFontColor;
            ItemFontName = String.Copy(src.ItemFontName);
            ItemFontSize = src.ItemFontSize;
            ItemFontColor = src.ItemFontColor;
            ItemSelectFontColor = src.ItemSelectFontColor;
            ItemSelectRectColor = src.ItemSelectRectColor;
            TitleFontName = String.Copy(src.TitleFontName);
            TitleFontSize = src.TitleFontSize;
            TitleFontColor = src.TitleFontColor;
            DungeonBackColor = src.DungeonBackColor;
            DungeonWallColor = src.DungeonWallColor;
            DungeonPenColor = src.DungeonPenColor;
            DungeonPenWidth = src.DungeonPenWidth;
        }

        /// <summary>
        /// The new instance starts with the field defaults, which CopyMember then overwrites. Its
        /// GDI fields are null, so disposing the clone never touches the original's objects.
        /// </summary>
        public object Clone()
        {
            DrawSettings n = new DrawSettings();
            n.CopyMember(this);
            return n;
        }
        #endregion

        /// <summary>
        /// Each object is disposed and its field set to null, so repeated calls skip what is
        /// already gone. CreateGdi relies on this both on its first call and on later ones.
        /// </summary>
        public void Dispose()
        {
            if (wnd_pen != null) { wnd_pen.Dispose(); wnd_pen = null; }
            if (wnd_bg_pen != null) { wnd_bg_pen.Dispose(); wnd_bg_pen = null; }
            if (wnd_brush != null) { wnd_brush.Dispose(); wnd_brush = null; }
            if (wnd_font != null) { wnd_font.Dispose(); wnd_font = null; }
            if (wnd_fbrush != null) { wnd_fbrush.Dispose(); wnd_fbrush = null; }
            if (item_font != null) { item_font.Dispose(); item_font = null; }
            if (item_fbrush != null) { item_fbrush.Dispose(); item_fbrush = null; }
            if (item_sel_fbrush != null) { item_sel_fbrush.Dispose(); item_sel_fbrush = null; }
            if (item_sel_brush != null) { item_sel_brush.Dispose(); item_sel_brush = null; }
            if (title_font != null) { title_font.Dispose(); title_font = null; }
            if (title_fbrush != null) { title_fbrush.Dispose(); title_fbrush = null; }
            if (dungeon_wall_brush != null) { dungeon_wall_brush.Dispose(); dungeon_wall_brush = null; }
            if (dungeon_pen != null) { dungeon_pen.Dispose(); dungeon_pen = null; }
        }
    }
}
