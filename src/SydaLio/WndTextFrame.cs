/*
 * A window with an optional title above a list of content lines. RecalcLayout measures both parts,
 * caches the title size, the largest line size and two base rectangles relative to the window's
 * top-left corner, and sets the window size. MoveCenter and Draw use those cached values, so
 * RecalcLayout must run again after any change to the title, content, fonts or margins. CopyMember
 * deep-copies the line list and clones the title font and brush. Dispose releases the font and
 * brush only when IsGdiResDispose is set.
 */
namespace SydaLio
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	/*!
	 * @class WndTextFrame
	 * @brief タイトルと内容(Content)の文字列を表示するウィンドウ(Titleの下にContentの行が並ぶ)
	 */
	public class WndTextFrame : WndTextBase
	{
		//!	タイトル
		protected string title;
		//!	タイトルフォント
		protected Font title_font;
		//!	タイトルフォントブラシ
		protected Brush title_fbrush;
		//!	内容の行リスト
		protected List<string> content_lst;

		//!	枠と中身のマージン
		protected Size frame_margin = new Size(5, 5);
		//!	タイトルマージン
		protected Size title_margin = new Size(0, 0);
		//!	内容マージン
		protected Size content_margin = new Size(0, 0);
		//!	行間
		protected int line_space = 2;

		//!	タイトル矩形サイズ
		protected Size title_size = new Size(0, 0);
		//!	内容1行の矩形サイズ
		protected Size content_size = new Size(0, 0);
		//!	タイトル描画基準矩形
		protected Rectangle title_base_rect;
		//!	内容描画基準矩形
		protected Rectangle content_base_rect;

		//---------------------------------------------
		//!	コンストラクタ
		public WndTextFrame() {}

		//!	タイトルの取得・設定
		public string Title{
			get{ return title; }
			set{ title = value; }
		}

		//!	タイトルのフォントを取得・設定
		public Font TitleFont{
			get{ return title_font; }
			set{ title_font = value; }
		}

		//!	タイトルのフォントブラシを取得・設定
		public Brush TitleFontBrush{
			get{ return title_fbrush; }
			set{ title_fbrush = value; }
		}

		//!	タイトルのマージンを取得・設定
		public Size TitleMargin{
			get{ return title_margin; }
			set{ title_margin = value; }
		}

		//!	内容のマージンを取得・設定
		public Size ContentMargin{
			get{ return content_margin; }
			set{ content_margin = value; }
		}

		//!	枠と中身のマージンを取得・設定
		public Size FrameMargin{
			get{ return frame_margin; }
			set{ frame_margin = value; }
		}

		//!	行間を取得・設定
		public int LineSpace{
			get{ return line_space; }
			set{ line_space = value; }
		}

		/*!
		 * @fn	AddContent
		 * @brief	内容に1行追加する
		 * @param	s	追加する文字列
		 */
		public void AddContent(string s)
		{
			if(content_lst == null){
				// The first call creates the list; lines keep their insertion order and duplicates
				// are allowed.
				content_lst = new List<string>();
			}
			content_lst.Add(s);
		}

		//!	内容が存在するか
		protected bool IsExistContent{
			get{ return (content_lst != null) && (content_lst.Count > 0); }
		}

		/*!
		 * @fn	RecalcLayout
		 * @brief	Title矩形、Content矩形、Window矩形を計算する
		 */
		public virtual void RecalcLayout(Graphics g)
		{
			title_size = calcTitleSize(g);
			// The inner width is the larger of the title plus its side margins and the widest line
			// plus its side margins. An 80 px title and a 120 px line give 120, and with the
			// default 5 px frame margin the window is 130 wide.
			int w = title_size.Width + title_margin.Width*2;
			content_size = calcContentItemSize(g);
			int w2 = content_size.Width + content_margin.Width*2;
			if(w2 > w){
				w = w2;
			}
			title_base_rect = calcTitleBaseRect(title_size, w);
			content_base_rect = calcContentBaseRect(title_base_rect, content_size, w);
			// The height stacks the title, the content and their top and bottom margins inside the
			// frame margin; the title margins are added even when there is no title.
			wnd_rect.Size = new Size(	w + FrameMargin.Width*2,
										title_base_rect.Height + title_margin.Height*2 +
										content_base_rect.Height + content_margin.Height*2 +
										FrameMargin.Height*2);
		}

		/*!
		 * タイトルが収まる大きさを計算する
		 * @param	g	描画に使用したい矩形のGraphics
		 * @retval	タイトルの矩形サイズ(タイトルがなければ0)
		 */
		protected Size calcTitleSize(Graphics g)
		{
			if(string.IsNullOrEmpty(Title)){
				return new Size(0, 0);
			}
			SizeF t = g.MeasureString(Title, TitleFont);
			return new Size((int)(t.Width+1.0f), (int)(t.Height+1.0f));
		}

		/*!
		 * 内容の1行が収まる大きさを計算する
		 * @param	g	描画に使用したい矩形のGraphics
		 * @retval	内容の一番大きい行の矩形サイズ
		 */
		protected Size calcContentItemSize(Graphics g)
		{
			Size ss = new Size(0, 0);
			if(!IsExistContent){
				return ss;
			}
			// Each line is measured on its own, so the width and the height can come from
			// different lines, and every line is later drawn in this one size.
			foreach(string s in content_lst){
				SizeF t = g.MeasureString(s, WndFont);
				Size t2 = new Size((int)(t.Width+1.0f), (int)(t.Height+1.0f));
				if(ss.Width < t2.Width) { ss.Width = t2.Width; }
				if(ss.Height < t2.Height) { ss.Height = t2.Height; }
			}
			return ss;
		}

		/*!
		 * タイトルを描画する基準の矩形を計算する
		 * @note	基準の矩形は擬似的なクライアント座標系
		 */
		protected Rectangle calcTitleBaseRect(Size ts, int w)
		{
			if(string.IsNullOrEmpty(Title)){
				return new Rectangle();
			}
			Point pt = new Point(FrameMargin.Width+TitleMargin.Width, FrameMargin.Height+TitleMargin.Height);
			// The rectangle spans the full inner width minus the title side margins, so a long
			// content line also widens the title area.
			return new Rectangle(pt, new Size(w - TitleMargin.Width*2, ts.Height));
		}

		/*!
		 * 内容を描画する基準の矩形を計算する
		 * @note	基準の矩形は擬似的なクライアント座標系
		 */
		protected Rectangle calcContentBaseRect(Rectangle trc, Size cs, int w)
		{
			if(!IsExistContent){
				return new Rectangle();
			}
			// Content starts below the title rectangle and both title margins, then adds its own
			// top margin.
			Point pt = new Point(	FrameMargin.Width+ContentMargin.Width,
									FrameMargin.Height+trc.Height+TitleMargin.Height*2+ContentMargin.Height);
			Size sz = new Size(w - ContentMargin.Width*2, (cs.Height+LineSpace)*content_lst.Count - LineSpace);
			return new Rectangle(pt, sz);
		}

		/*!
		 * @fn	MoveCenter
		 * @brief	表示領域の中央へ移動する
		 * @param	s	表示領域の大きさ
		 */
		public void MoveCenter(Size s)
		{
			// Uses the size from the last RecalcLayout; a window larger than the area gets a
			// negative offset.
			wnd_rect.Location = new Point((s.Width - wnd_rect.Width) / 2, (s.Height - wnd_rect.Height) / 2);
		}

		/*!
		 * スクリーンに描画する
		 * @param	g			描画先
		 * @param	is_active	アクティブか
		 */
		public override void Draw(Graphics g, bool is_active)
		{
			base.Draw(g, is_active);
			if(!string.IsNullOrEmpty(Title)){
				Rectangle rc = title_base_rect;
				// The base rectangles are window-relative, so each draw shifts them by the window
				// location.
				rc.Offset(WndRect.Location);
				g.DrawString(Title, TitleFont, TitleFontBrush, rc);
			}
			if(IsExistContent){
				Point pt = content_base_rect.Location;
				pt.Offset(WndRect.Location);
				foreach(string s in content_lst){
					g.DrawString(s, WndFont, WndFontBrush, new Rectangle(pt, content_size));
					// Each line moves down by the line height plus the spacing, which matches the
					// height from calcContentBaseRect.
					pt.Y += line_space + content_size.Height;
				}
			}
		}

		//---------------------------------------------
		//!	メンバをコピーする
		public override bool CopyMember(object src)
		{
			if(!(src is WndTextFrame)) return false;
			base.CopyMember(src);
			WndTextFrame wnd_tf = (WndTextFrame)src;
			Title = wnd_tf.Title;
			// The copy gets a new list, so adding lines to it leaves the source unchanged.
			content_lst = (wnd_tf.content_lst == null) ? null : new List<string>(wnd_tf.content_lst);
			FrameMargin = wnd_tf.FrameMargin;
			TitleMargin = wnd_tf.TitleMargin;
			ContentMargin = wnd_tf.ContentMargin;
			LineSpace = wnd_tf.LineSpace;
			title_size = wnd_tf.title_size;
			content_size = wnd_tf.content_size;
			title_base_rect = wnd_tf.title_base_rect;
			content_base_rect = wnd_tf.content_base_rect;
			// The font and brush are cloned, so the copy owns its own GDI objects and can be
			// disposed on its own.
			TitleFont = (wnd_tf.TitleFont == null) ? null : (Font)wnd_tf.TitleFont.Clone();
			TitleFontBrush = (wnd_tf.TitleFontBrush == null) ? null : (Brush)wnd_tf.TitleFontBrush.Clone();
			return true;
		}

		//---------------------------------------------
		//!	オブジェクトの複製
		public override object Clone()
		{
			var t = new WndTextFrame();
			t.CopyMember(this);
			return t;
		}

		//---------------------------------------------
		//!	リソースを破棄する
		public override void Dispose()
		{
			base.Dispose();
			// The fields are set to null after disposal, so a second Dispose skips them.
			if(IsGdiResDispose){
				if(title_font != null){
					title_font.Dispose();
					title_font = null;
				}
				if(title_fbrush != null){
					title_fbrush.Dispose();
					title_fbrush = null;
				}
			}
		}
	}
}
