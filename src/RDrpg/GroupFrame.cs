/*
 * Shows a party's members as a framed stack of character panels. Init stores the group, Create
 * rebuilds the panel with the window's own font and brush, and RecalcLayout sizes the window from
 * the member count plus a margin on each side. MoveDefault then places the window using that size,
 * and Draw paints each member.
 */
using SydaLio;
using System.Drawing;
using RpgParameters;

namespace RDrpg {
    public class GroupFrame : WndTextBase {
        // 参照先
        protected CharGroup ref_my_grp;

        // 戦闘中フラグ
        protected bool is_fighting = false;

        // パネル
        protected CharPanel fc_panel = new CharPanel();
        /// <summary>
        /// Gap kept on each side between the window edge and the panels; it is counted twice per
        /// axis when sizing the window.
        /// </summary>
        protected Size frm_margin = new Size(5, 5);

        // コンストラクタ
        public GroupFrame() {
        }

        // 表示位置合わせ
        //   DrSettingsか独自フォント
        public Font CharPanelFont {
            get { return fc_panel.PanelFont; }
            set { fc_panel.PanelFont = value; }
        }

        // 表示位置合わせ
        //   DrSettingsか独自フォント
        public Brush CharPanelFontBrush {
            get { return fc_panel.PanelFontBrush; }
            set { fc_panel.PanelFontBrush = value; }
        }

        // フレームとのマージン
        public Size FrameMargin {
            get { return frm_margin; }
            set { frm_margin = value; }
        }

        public bool IsFighting {
            get { return is_fighting; }
            set { is_fighting = value; }
        }

        // パネル生成
        public void Create() {
            // A fresh panel takes the window's font and brush, so any font or brush set earlier
            // through CharPanelFont or CharPanelFontBrush is replaced; call Create before those
            // setters if a separate font is wanted.
            fc_panel = new CharPanel();
            fc_panel.PanelFont = WndFont;
            fc_panel.PanelFontBrush = WndFontBrush;
        }

        // 参照先登録など
        public void Init(CharGroup cg) {
            ref_my_grp = cg;
        }

        // ウインドウサイズ更新
        public virtual void RecalcLayout(Graphics g) {
            fc_panel.RecalcLayout(g);
            int createpanels = 0;
            // With no group registered the panel size is computed for zero members.
            if (ref_my_grp != null) {
                createpanels = ref_my_grp.Members.Count;
            }
            Size s = fc_panel.CalcSize(createpanels);
            // For example, a 5x5 margin around a 200x60 panel block gives a 210x70 window.
            wnd_rect.Size = new Size(s.Width + FrameMargin.Width * 2, s.Height + FrameMargin.Height * 2);
        }

        // Windowの描画
        public override void Draw(Graphics g, bool is_active) {
            base.Draw(g, is_active);
            Point pt;
            pt = new Point(WndRect.X + FrameMargin.Width, WndRect.Y + FrameMargin.Height);

            // あらためてパネルサイズ再計算
            Size s = fc_panel.CalcSize(1);

            // Every member gets the same origin point; only its index i and the fighting flag
            // differ between calls.
            for (int i = 0; i < ref_my_grp.Members.Count; i++) {
                CharStatus ss = ref_my_grp.Members[i];
                fc_panel.Draw(g, ss, pt, i , IsFighting);
            }
        }

        // 中央下へ移動
        public void MoveDefault(Size s) {
            // Centers horizontally and aligns the bottom edge: a 640x480 display and a 210x70
            // window give (215, 410).
            int cx = s.Width / 2;
            int ax = cx - WndRect.Width / 2;
            int ay = s.Height - WndRect.Height;
            wnd_rect.Location = new Point(ax, ay);
        }
    }
}
