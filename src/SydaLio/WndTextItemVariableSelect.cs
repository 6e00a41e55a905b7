/*
 * An item grid with a selection index, where -1 means nothing is selected. SelectNext and
 * SelectPrev move the index within the list bounds, and PickUpItem turns a point into an item
 * index for mouse hits. DrawItem highlights the selected cell. CopyMember clones the two selection
 * brushes, and Dispose releases them when IsGdiResDispose is set.
 */
namespace SydaLio
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	/*!
	 * @class WndTextItemVariableSelect
	 * @brief 任意の型のアイテムを並べて、選択して確定することができるUI
	 */
	public class WndTextItemVariableSelect : WndTextItemVariable
	{
		//!	アイテム選択フォントブラシ
		protected Brush item_sel_fbrush;
		//!	アイテム選択矩形ブラシ
		protected Brush item_sel_rect_brush;

		//!	現在、選択中のアイテムインデックス
		protected int select_idx = -1;

		//---------------------------------------------
		//!	コンストラクタ
		public WndTextItemVariableSelect() {}

		//!	現在、選択しているアイテムのインデックスの取得・設定
		public int SelectIndex{
			get{ return select_idx; }
			set{ select_idx = value; }
		}

		//!	アイテムの選択フォントブラシを取得・設定
		public Brush ItemSelectFontBrush{
			get{ return item_sel_fbrush; }
			set{ item_sel_fbrush = value; }
		}

		//!	アイテムの選択矩形ブラシを取得・設定
		public Brush ItemSelectRectBrush{
			get{ return item_sel_rect_brush; }
			set{ item_sel_rect_brush = value; }
		}

		/*!
		 * @fn	SelectNext
		 * @brief	選択中の設定を、次のアイテムにする
		 */
		public void SelectNext()
		{
			if(!IsExistItem) {
				return;
			}
			// From -1 this selects the first item, and at the last item the index stays put, so
			// there is no wraparound.
			SelectIndex++;
			if(SelectIndex >= Items.Count) {
				SelectIndex = Items.Count - 1;
			}
		}

		/*!
		 * @fn	SelectPrev
		 * @brief	選択中の設定を、前のアイテムにする
		 */
		public void SelectPrev()
		{
			if(!IsExistItem) {
				return;
			}
			// From either -1 or 0 the index ends at 0.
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
				// With non-negative margins the cells don't overlap, so the first rectangle that
				// contains the point is the only one. Points on the frame, the title or the
				// margins fall through to -1.
				for(int i=0;i<Items.Count;i++){
					if(calcItemRect(i).Contains(pt)){
						return i;
					}
				}
			}
			return -1;
		}

		/*!
		 * クリック位置の種類を判定して返す
		 */
		public override WndBase.HitResult PickUp(Point pt)
		{
			// An item hit takes priority over whatever the base class reports for that point.
			if(PickUpItem(pt) != -1){
				return WndBase.HitResult.Item;
			}
			return base.PickUp(pt);
		}

		/*!
		 * アイテムを1個描画する(選択中は選択色で描画する)
		 */
		public override void DrawItem(Graphics g, Rectangle rc, int index)
		{
			if(index == SelectIndex){
				// The cell is filled before the text is drawn, so the text sits on top of the
				// highlight.
				g.FillRectangle(ItemSelectRectBrush, rc);
				g.DrawString(Items[index].ToString(), (ItemFont != null) ? ItemFont : WndFont, ItemSelectFontBrush, rc);
			}
			else{
				base.DrawItem(g, rc, index);
			}
		}

		//---------------------------------------------
		//!	メンバをコピーする
		public override bool CopyMember(object src)
		{
			if(!(src is WndTextItemVariableSelect)) return false;
			base.CopyMember(src);
			WndTextItemVariableSelect wnd_ivs = (WndTextItemVariableSelect)src;
			SelectIndex = wnd_ivs.SelectIndex;
			ItemSelectRectBrush = (Brush)wnd_ivs.ItemSelectRectBrush.Clone();
			ItemSelectFontBrush = (Brush)wnd_ivs.ItemSelectFontBrush.Clone();
			return true;
		}

		//---------------------------------------------
		//!	オブジェクトの複製
		public override object Clone()
		{
			var t = new WndTextItemVariableSelect();
			t.CopyMember(this);
			return t;
		}

		//---------------------------------------------
		//!	リソースを破棄する
		public override void Dispose()
		{
			base.Dispose();
			if(IsGdiResDispose){
				if(item_sel_fbrush != null){
					item_sel_fbrush.Dispose();
					// The brushes are set to null after disposal, so a second Dispose skips them.
					item_sel_fbrush = null;
				}
				if(item_sel_rect_brush != null){
					item_sel_rect_brush.Dispose();
					item_sel_rect_brush = null;
				}
			}
		}
	}
}
