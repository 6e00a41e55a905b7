/*
 * A selectable text list window built on WndTextFrame: item strings are measured and laid out
 * below the title and content areas, drawn with the selected row highlighted, and hit-tested
 * against mouse positions. RecalcLayout must run before Draw or PickUpItem, because both read
 * item_base_rect and item_size, which it computes. The selection lives in select_idx; SelectNext
 * and SelectPrev move it with clamping, and MouseMove sets it to the hovered row or -1. CopyMember
 * deep-copies items, layout and GDI objects for Clone, and Dispose frees the item font and brushes
 * when IsGdiResDispose is set.
 */
namespace SydaLio
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	/*!
	 * @class WndTextSelect
	 * @brief 項目を選択して確定することができるUI(TitleとSelectableの間に、TitleよりフォントサイズとLineSpaceは小さいがContentと同じフォントサイズのテキストが表示される)
	 */
	public class WndTextSelect : WndTextFrame
	{
		//!	アイテムリスト
		protected List<string> item_lst;
		//!	アイテムリスト描画基準矩形
		protected Rectangle item_base_rect;

		//!	アイテムフォント
		protected Font item_font;
		//!	アイテムフォントブラシ
		protected Brush item_fbrush;
		//!	アイテム選択フォントブラシ
		protected Brush item_sel_fbrush;
		//!	アイテム選択矩形ブラシ
		protected Brush item_sel_rect_brush;

		//!	アイテムマージン
		protected Size item_margin = new Size(0, 0);
		//!	アイテム矩形サイズ
		protected Size item_size = new Size(0, 0);

		//!	現在、選択中のアイテムインデックス
		protected int select_idx = -1;

		//---------------------------------------------
		//!	コンストラクタ
		public WndTextSelect() {}

		//---------------------------------------------
		//!	アイテムリストが保持するリストの取得・設定
		public List<string> ItemList{
			get{ return item_lst; }
			set{ item_lst = value; }
		}

		/*!
		 * アイテムリストが存在するか取得
		 * @retval	true	アイテムリストが1件以上存在する
		 * @retval	false	アイテムリストが存在しない
		 */
		public bool IsExistItem{
			// A null list and an empty list both count as no items, and every item-based method
			// checks this before touching ItemList.
			get{ return (ItemList != null) && (ItemList.Count > 0); }
		}
		
		//!	現在、選択しているアイテムのインデックスの取得・設定
		public int SelectIndex{
			// The value is stored as given; at -1 no row matches in Draw, so nothing is
			// highlighted.
			get{ return select_idx; }
			set{ select_idx = value; }
		}
		
		//!	アイテムのマージンを取得・設定
		public Size ItemMargin{
			get{ return item_margin; }
			set{ item_margin = value; }
		}

		//!	アイテムのフォントを取得・設定
		public Font ItemFont
		{
			get{ return item_font; }
			set{ item_font = value; }
		}
		//!	アイテムのフォントブラシを取得・設定
		public Brush ItemFontBrush
		{
			get{ return item_fbrush; }
			set{ item_fbrush = value; }
		}
		
		//!	アイテムの選択フォントブラシを取得・設定
		public Brush ItemSelectFontBrush
		{
			get{ return item_sel_fbrush; }
			set{ item_sel_fbrush = value; }
		}
		
		//!	アイテムの矩形ブラシを取得・設定
		public Brush ItemSelectRectBrush
		{
			get{ return item_sel_rect_brush; }
			set{ item_sel_rect_brush = value; }
		}
		
		/*!
		 * @fn	AddItem
		 * @brief	選択アイテムリストにアイテム(文字列)を追加する
		 * @param	s	選択アイテムリストに追加する文字列
		 */
		public void AddItem(string s)
		{
			// The list is created lazily, so the first AddItem works on a window whose list was
			// never set.
			if(ItemList == null){
				ItemList = new List<string>();
			}
			ItemList.Add(s);
		}

		/*!
		 * @fn	RecalcLayout
		 * @brief	Title矩形、Content矩形、Item矩形、Window矩形を計算する
		 */
		public override void RecalcLayout(Graphics g)
		{
			// The width w is the widest area plus its horizontal margins, e.g. title 100+2*4=108,
			// content 90+2*4=98, items 120+2*0=120 gives w=120, so all three areas share one
			// width.
			title_size = calcTitleSize(g);
			int w = title_size.Width + title_margin.Width*2;
			content_size = calcContentItemSize(g);
			int w2 = content_size.Width + content_margin.Width*2;
			if(w2 > w){
				w = w2;
			}
			item_size = calcSelectableItemSize(g);
			w2 = item_size.Width + item_margin.Width*2;
			if(w2 > w){
				w = w2;
			}

			// The order matters: the content rect is placed from the title rect, and the item rect
			// from both.
			title_base_rect = calcTitleBaseRect(title_size, w);
			content_base_rect = calcContentBaseRect(title_base_rect, content_size, w);
			item_base_rect = calcSelectableBaseRect(title_base_rect, content_base_rect, item_size, w);
			// The window height stacks each area's height with its top and bottom margins, plus
			// the frame margin on both sides.
			Size total = new Size(	w + FrameMargin.Width*2, 
									title_base_rect.Height+	title_margin.Height*2+
									content_base_rect.Height+content_margin.Height*2+
									item_base_rect.Height+item_margin.Height*2+
									FrameMargin.Height*2);
			wnd_rect.Size = total;
		}
		
		/*!
		 * アイテムリストが保持する選択肢群が収まる大きさを計算する
		 * @param	g	描画に使用したい矩形のGraphics
		 * @retval	選択肢群の矩形サイズ
		 */
		protected Size calcSelectableItemSize(Graphics g)
		{
			// The result is the size of the widest and tallest single item, not of the whole list;
			// each measure is rounded up by adding 1 and truncating, e.g. 57.3 becomes 58.
			Size ss = new Size(0, 0);
			if(!IsExistItem){
				return ss;
			}
			
			foreach(string s in ItemList){
				SizeF t = g.MeasureString(s, ItemFont);
				Size t2 = new Size((int)(t.Width+1.0f), (int)(t.Height+1.0f));
				if(ss.Width < t2.Width) { ss.Width = t2.Width; }
				if(ss.Height < t2.Height) { ss.Height = t2.Height; }
			}
			return ss;
		}
		
		/*!
		 * 選択肢群を描画する基準の矩形を計算する
		 * @return	選択肢群を描画する基準の矩形
		 * @note	基準の矩形は擬似的なクライアント座標系
		 */
		protected Rectangle calcSelectableBaseRect(Rectangle trc, Rectangle crc, Size itms, int w)
		{
			if(!IsExistItem){
				return new Rectangle();
			}
			
			// The origin lies below the title and content areas and their margins, in
			// window-relative coordinates.
			Point pt = new Point(	FrameMargin.Width+ItemMargin.Width,
									FrameMargin.Height+trc.Height+TitleMargin.Height*2+crc.Height+ContentMargin.Height*2+ItemMargin.Height);
			w -= ItemMargin.Width*2;
			// Each of n rows takes the item height plus LineSpace, minus one trailing gap; e.g. 3
			// rows of 20 with space 4 give 24*3-4=68.
			Size sz = new Size(w, (itms.Height+LineSpace)*ItemList.Count);
			sz.Height -= LineSpace;	//最後にLineSpace分を引く
			return new Rectangle(pt, sz);
		}
		
		/*!
		 * スクリーンに描画する
		 * @param	g			描画先
		 * @param	is_active	アクティブか
		 */
		public override void Draw(Graphics g, bool is_active)
		{
			base.Draw(g, is_active);
			if(IsExistItem){
				// The base rect is window-relative, so it is shifted by the window location; rows
				// then step by line_space plus item height, matching calcSelectableBaseRect.
				Rectangle item_draw_base_rect = item_base_rect;
				item_draw_base_rect.Offset(WndRect.Location);
				Point pt2 = item_draw_base_rect.Location;
				for(int i=0;i<ItemList.Count;i++){
					string item = ItemList[i];
					Rectangle rc = new Rectangle(pt2, item_size);
					// The highlight is filled before the text so the text is drawn on top of it.
					if(i == SelectIndex){
						g.FillRectangle(ItemSelectRectBrush, rc );
						g.DrawString(item, ItemFont, ItemSelectFontBrush, rc);
					}
					else{
						g.DrawString(item, ItemFont, ItemFontBrush, rc);
					}
					pt2.Y += line_space + item_size.Height;
				}
			}
		}
		
		/*!
		 * クリック位置の種類を判定して返す
		 * @param	pt			クリックした座標
		 * @retval	Item		アイテムをクリックした
		 * @retval	Window		枠・余白部分をクリックした
		 * @retval	Nothing		その他をクリックした
		 */
		public override WndBase.HitResult PickUp(Point pt)
		{
			// Items are tested first because item rows lie inside WndRect and would otherwise
			// report Window.
			if(PickUpItem(pt) != -1){
				return WndBase.HitResult.Item;
			}
			else if(WndRect.Contains(pt)){
				return WndBase.HitResult.Window;
			}
			else{
				return WndBase.HitResult.Nothing;
			}
		}

		/*!
		 * @fn	SelectNext
		 * @brief	選択リストの選択中の設定を、次のアイテムにする
		 */
		public void SelectNext()
		{
			if(!IsExistItem) {
				return;
			}

			// From -1 the first call selects 0, and at the last item the index stays put without
			// wrapping.
			SelectIndex++;
			if(SelectIndex >= ItemList.Count) {
				SelectIndex = ItemList.Count - 1;
			}
		}
        
		/*!
		 * @fn	SelectPrev
		 * @brief	選択リストの選択中の設定を、前のアイテムにする
		 */
		public void SelectPrev()
		{
			if(!IsExistItem) {
				return;
			}

			// From -1 this yields -2, which the clamp turns into 0.
			SelectIndex--;
			if(SelectIndex < 0) {
				SelectIndex = 0;
			}
		}

		/*!
		 * クリック位置のアイテムを判定し、そのインデックス番号を返す
		 * @param	pt	クリックした座標
		 * @retval	0以上		アイテム番号
		 * @retval	-1			アイテム番号の外(枠、余白部分)をクリックした
		 */
		public int PickUpItem(Point pt)
		{
			if(IsExistItem){
				Rectangle item_draw_base_rect = item_base_rect;
				item_draw_base_rect.Offset(WndRect.Location);
				Point pt2 = item_draw_base_rect.Location;
				// The stepping matches Draw so hit areas equal drawn rows; points in the
				// line_space gaps return -1.
				for(int i=0;i<ItemList.Count;i++){
					Rectangle rc = new Rectangle(pt2, item_size);
					if(rc.Contains(pt)){						return i;
					}
					pt2.Y += line_space + item_size.Height;
				}
			}
			return -1;
		}
		
		public bool MouseMove(Point pt)
		{
			// Returns true only when the selection changed, so a caller can redraw just then;
			// leaving the items sets it to -1.
			int idx = PickUpItem(pt);
			if(select_idx != idx){
				select_idx = idx;
				return true;
			}
			return false;
		}
		
		//---------------------------------------------
		//!	メンバをコピーする
		public override bool CopyMember(object src)
		{
			// Non-WndTextSelect sources copy nothing and return false; base members are copied
			// before this class's.
			if(!(src is WndTextSelect)) return false;
			base.CopyMember(src);
			WndTextSelect wnd_ts = (WndTextSelect)src;
			if(wnd_ts.IsExistItem){
				// A new list of copied strings keeps the two windows from sharing one list; a
				// source without items instead clears the existing list.
				item_lst = new List<string>(wnd_ts.ItemList.Count);
				foreach(string item in wnd_ts.ItemList){
					var t = string.Copy(item);
					item_lst.Add(t);
				}
			}else if(ItemList != null){
				ItemList.Clear();
			}

			SelectIndex		= wnd_ts.SelectIndex;
			ItemMargin		= wnd_ts.ItemMargin;
			item_size		= wnd_ts.item_size;
			item_base_rect	= wnd_ts.item_base_rect;
			
			// Each GDI object is cloned so every window owns the objects its Dispose frees.
			ItemSelectRectBrush = (Brush)wnd_ts.ItemSelectRectBrush.Clone();
			ItemSelectFontBrush = (Brush)wnd_ts.ItemSelectFontBrush.Clone();
			ItemFont = (wnd_ts.ItemFont != null) ? (Font)wnd_ts.ItemFont.Clone() : null;
			ItemFontBrush = (wnd_ts.ItemFontBrush != null) ? (Brush)wnd_ts.ItemFontBrush.Clone() : null;
			
			return true;
		}

		//---------------------------------------------
		//!	オブジェクトの複製
		public override object Clone()
		{
			// Clone relies on CopyMember for all state, including the computed layout.
			var t = new WndTextSelect();
			t.CopyMember(this);
			return t;
		}
		
		//---------------------------------------------
		//!	リソースを破棄する
		public override	void	Dispose()
		{
			base.Dispose();
			// The fields are nulled after disposal so a repeated Dispose skips them.
			if(IsGdiResDispose){
				if(item_font != null){
					item_font.Dispose();
					item_font = null;
				}
				if(item_fbrush != null){
					item_fbrush.Dispose();
					item_fbrush = null;
				}
				if(item_sel_rect_brush != null){
					item_sel_rect_brush.Dispose();
					item_sel_rect_brush = null;
				}
				if(item_sel_fbrush != null){
					item_sel_fbrush.Dispose();
					item_sel_fbrush = null;
				}
			}
		}
	}
}
