/*
 * A window that lays out items of any type, drawn with ToString, in a grid of equal cells below an
 * optional title. The cell size comes from measuring ItemSample, not the items themselves. Init
 * stores the list and recomputes the layout. RecalcLayout sizes the window from the grid that
 * ItemXYNum reports, and calcItemRect turns an index into the screen rectangle that Draw uses.
 * MoveDefault places the window at the top center and remembers the area, so later Init calls
 * center it again.
 */
namespace SydaLio
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	/*!
	 * @class WndTextItemVariable
	 * @brief 任意の型のアイテムを格子状に並べて表示するUI(アイテム1個の大きさはItemSampleの文字列で決まる)
	 */
	public class WndTextItemVariable : WndTextFrame
	{
		//!	アイテムリスト
		protected List<object> item_lst;
		//!	アイテム1個の大きさを決める見本の文字列
		protected string item_sample = "";

		//!	アイテムフォント
		protected Font item_font;
		//!	アイテムフォントブラシ
		protected Brush item_fbrush;

		//!	アイテムマージン
		protected Size item_margin = new Size(3, 3);
		//!	アイテム矩形サイズ
		protected Size item_size = new Size(0, 0);

		//!	MoveDefaultで指定された表示領域の大きさ
		protected Size view_size = new Size(0, 0);

		//---------------------------------------------
		//!	コンストラクタ
		public WndTextItemVariable() {}

		//!	アイテム1個の大きさを決める見本の文字列を取得・設定
		public string ItemSample{
			get{ return item_sample; }
			set{ item_sample = value; }
		}

		//!	アイテムリストの取得
		public List<object> Items{
			get{ return item_lst; }
		}

		//!	アイテムリストが存在するか取得
		public bool IsExistItem{
			get{ return (item_lst != null) && (item_lst.Count > 0); }
		}

		//!	アイテムのマージンを取得・設定
		public Size ItemMargin{
			get{ return item_margin; }
			set{ item_margin = value; }
		}

		//!	アイテムのフォントを取得・設定
		public Font ItemFont{
			get{ return item_font; }
			set{ item_font = value; }
		}

		//!	アイテムのフォントブラシを取得・設定
		public Brush ItemFontBrush{
			get{ return item_fbrush; }
			set{ item_fbrush = value; }
		}

		/*!
		 * @fn	Init
		 * @brief	アイテムリストを設定し、ウィンドウの大きさと位置を計算しなおす
		 * @param	lst	表示するアイテム
		 */
		public void Init(List<object> lst)
		{
			// The list is stored by reference, not copied, so changes to it need another Init
			// before the layout reflects them.
			item_lst = lst;
			// A 1x1 bitmap supplies a Graphics for measuring text without a visible surface.
			using(Bitmap bmp = new Bitmap(1, 1))
			using(Graphics g = Graphics.FromImage(bmp)){
				RecalcLayout(g);
			}
			// The new size is re-centered only after MoveDefault has stored an area; otherwise the
			// location stays as it was.
			if(!view_size.IsEmpty){
				MoveDefault(view_size);
			}
		}

		/*!
		 * アイテムの並びの数(横の数, 縦の数)。標準は縦1列
		 */
		public virtual Size ItemXYNum()
		{
			if(!IsExistItem){
				return new Size(0, 0);
			}
			// The default grid is one column with one row per item. An override can return another
			// shape, and both RecalcLayout and calcItemRect follow it.
			return new Size(1, item_lst.Count);
		}

		/*!
		 * アイテムを1個描画する
		 * @param	g		描画先
		 * @param	rc		アイテムの矩形
		 * @param	index	アイテム番号
		 */
		public virtual void DrawItem(Graphics g, Rectangle rc, int index)
		{
			g.DrawString(item_lst[index].ToString(), (ItemFont != null) ? ItemFont : WndFont, ItemFontBrush, rc);
		}

		//!	タイトル部分の高さ(タイトルがなければ0)
		protected int TitleHeight{
			get{
				if(string.IsNullOrEmpty(Title)){
					return 0;
				}
				// Unlike the height in WndTextFrame, no title margin is counted when there is no
				// title.
				return title_base_rect.Height + TitleMargin.Height*2;
			}
		}

		/*!
		 * @fn	RecalcLayout
		 * @brief	Title矩形、アイテム矩形、Window矩形を計算する
		 */
		public override void RecalcLayout(Graphics g)
		{
			title_size = calcTitleSize(g);
			// Items use ItemFont when it is set and fall back to WndFont, the same rule DrawItem
			// follows.
			SizeF t = g.MeasureString(ItemSample, (ItemFont != null) ? ItemFont : WndFont);
			item_size = new Size((int)(t.Width+1.0f), (int)(t.Height+1.0f));

			Size xy = ItemXYNum();
			int w = title_size.Width + TitleMargin.Width*2;
			// Each column adds its cell width plus a margin, with one extra margin on the right. A
			// 50 x 14 cell, 3 px margins and a grid of 1 column by 4 rows give 56 wide and
			// (14+3)*4+3 = 71 high.
			int w2 = (item_size.Width + item_margin.Width)*xy.Width + item_margin.Width;
			if(w2 > w){
				w = w2;
			}
			int h = (item_size.Height + item_margin.Height)*xy.Height + item_margin.Height;
			title_base_rect = calcTitleBaseRect(title_size, w);
			wnd_rect.Size = new Size(w + FrameMargin.Width*2, TitleHeight + h + FrameMargin.Height*2);
		}

		/*!
		 * アイテムの矩形(スクリーン座標)
		 * @param	index	アイテム番号
		 */
		protected Rectangle calcItemRect(int index)
		{
			Size xy = ItemXYNum();
			// Cells fill row by row, so with 3 columns index 4 is column 1, row 1. Draw and
			// PickUpItem call this only while items exist, so the default divisor is never 0.
			int col = index % xy.Width;
			int row = index / xy.Width;
			// Unlike the base rectangles in WndTextFrame, these are screen coordinates already
			// offset by WndRect.
			Point pt = new Point(	WndRect.X + FrameMargin.Width + item_margin.Width + col*(item_size.Width + item_margin.Width),
									WndRect.Y + FrameMargin.Height + TitleHeight + item_margin.Height + row*(item_size.Height + item_margin.Height));
			return new Rectangle(pt, item_size);
		}

		/*!
		 * @fn	MoveDefault
		 * @brief	表示領域の上端中央へ移動する
		 * @param	s	表示領域の大きさ
		 */
		public void MoveDefault(Size s)
		{
			view_size = s;
			wnd_rect.Location = new Point((s.Width - wnd_rect.Width) / 2, 0);
		}

		/*!
		 * スクリーンに描画する
		 * @param	g			描画先
		 * @param	is_active	アクティブか
		 */
		public override void Draw(Graphics g, bool is_active)
		{
			// The inherited Draw paints the frame, the title and any content lines before the
			// items.
			base.Draw(g, is_active);
			if(IsExistItem){
				for(int i=0;i<item_lst.Count;i++){
					DrawItem(g, calcItemRect(i), i);
				}
			}
		}

		//---------------------------------------------
		//!	メンバをコピーする
		public override bool CopyMember(object src)
		{
			if(!(src is WndTextItemVariable)) return false;
			base.CopyMember(src);
			WndTextItemVariable wnd_iv = (WndTextItemVariable)src;
			// The copy gets a new list holding the same item objects, so the items themselves are
			// shared.
			item_lst = (wnd_iv.item_lst == null) ? null : new List<object>(wnd_iv.item_lst);
			ItemSample = wnd_iv.ItemSample;
			ItemMargin = wnd_iv.ItemMargin;
			item_size = wnd_iv.item_size;
			view_size = wnd_iv.view_size;
			if(wnd_iv.ItemFont != null) ItemFont = (Font)wnd_iv.ItemFont.Clone();
			if(wnd_iv.ItemFontBrush != null) ItemFontBrush = (Brush)wnd_iv.ItemFontBrush.Clone();
			return true;
		}

		//---------------------------------------------
		//!	オブジェクトの複製
		public override object Clone()
		{
			var t = new WndTextItemVariable();
			t.CopyMember(this);
			return t;
		}

		//---------------------------------------------
		//!	リソースを破棄する
		public override void Dispose()
		{
			base.Dispose();
			if(IsGdiResDispose){
				if(item_font != null){
					item_font.Dispose();
					item_font = null;
				}
				if(item_fbrush != null){
					item_fbrush.Dispose();
					item_fbrush = null;
				}
			}
		}
	}
}
