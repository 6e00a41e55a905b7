using System;
using System.Drawing;

namespace SydaLio
{
	/// <summary>
	/// ウィンドウの基底クラス
	/// </summary>
	public class WndBase : ICloneable, IDisposable
	{
		/// <summary>GDI+リソース(ペンなど)の開放をフォーム側に依存するか</summary>
		protected bool is_gdires_dispose;

		/// <summary>ウィンドウ描画位置とサイズ</summary>
		protected Rectangle wnd_rect;
		/// <summary>アクティブウィンドウ用のペン</summary>
		protected Pen wnd_pen;
		/// <summary>非アクティブウィンドウ用のペン</summary>
		protected Pen bg_wnd_pen;
		/// <summary>ウィンドウ背景のブラシ</summary>
		protected Brush wnd_brush;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WndBase()
		{
		}

		/// <summary>
		/// 使用されているリソースをWndBase.Disposeで開放するか
		/// </summary>
		public bool IsGdiResDispose
		{
			get { return is_gdires_dispose; }
			set { is_gdires_dispose = value; }
		}

		/// <summary>
		/// ウィンドウ位置とサイズ
		/// </summary>
		public Rectangle WndRect
		{
			get { return wnd_rect; }
			set { wnd_rect = value; }
		}

		/// <summary>
		/// アクティブ時のウィンドウ枠の色とスタイルを指定するペンの参照
		/// </summary>
		public Pen WndPen
		{
			get { return wnd_pen; }
			set { wnd_pen = value; }
		}

		/// <summary>
		/// 非アクティブ時のウィンドウ枠の色とスタイルを指定するペンの参照
		/// </summary>
		public Pen BgWndPen
		{
			get { return bg_wnd_pen; }
			set { bg_wnd_pen = value; }
		}

		/// <summary>
		/// ウィンドウ内部背景の色を指定するブラシの参照
		/// </summary>
		public Brush WndBrush
		{
			get { return wnd_brush; }
			set { wnd_brush = value; }
		}

		/// <summary>
		/// ウィンドウの描画
		/// </summary>
		/// <param name="g">描画デバイス参照</param>
		/// <param name="is_active">アクティブ状態ならtrue / 非アクティブ状態はfalse</param>
		public virtual void Draw(Graphics g, bool is_active)
		{
			// The fill comes first so the frame is drawn over the background's edge.
			g.FillRectangle(WndBrush, WndRect);

			if (is_active)
				g.DrawRectangle(WndPen, WndRect);
			else
				g.DrawRectangle(BgWndPen, WndRect);
		}

		/// <summary>
		/// ウィンドウ上の点をヒットするか判定
		/// </summary>
		/// <param name="pt">判定する座標</param>
		/// <returns>ヒット種別</returns>
		public virtual HitResult PickUp(Point pt)
		{
			// Rectangle.Contains excludes the right and bottom edges. With X 0 and Width 10, x
			// from 0 through 9 hits.
			if (WndRect.Contains(pt))
				return HitResult.Window;
			return HitResult.Nothing;
		}

		/// <summary>
		/// メンバ変数をコピーする
		/// </summary>
		/// <param name="src">複製元</param>
		/// <returns>成否</returns>
		public virtual bool CopyMember(object src)
		{
			if (!(src is WndBase))
				return false;

			WndBase wnd = (WndBase)src;

			WndRect = wnd.WndRect;
			// WndPen and WndBrush must be non-null on the source or this throws. A null source
			// BgWndPen leaves this window's own pen in place. The copies are new GDI+ objects, but
			// is_gdires_dispose is not copied, so a clone's Dispose frees them only once the flag
			// is set on it.
			WndPen = (Pen)wnd.WndPen.Clone();
			if (wnd.BgWndPen != null)
				BgWndPen = (Pen)wnd.BgWndPen.Clone();
			WndBrush = (Brush)wnd.WndBrush.Clone();

			return true;
		}

		/// <summary>
		/// メンバをコピーした複製インスタンスを作る
		/// </summary>
		/// <returns>複製インスタンス</returns>
		public virtual object Clone()
		{
			WndBase wnd = new WndBase();
			wnd.CopyMember(this);
			return wnd;
		}

		/// <summary>
		/// リソース解放
		/// </summary>
		public virtual void Dispose()
		{
			// The flag defaults to false, so by default nothing is released here and the pens and
			// brush stay with whoever supplied them. Fields are set to null so a second Dispose
			// does nothing.
			if (IsGdiResDispose)
			{
				if (WndPen != null)
				{
					WndPen.Dispose();
					WndPen = null;
				}
				if (BgWndPen != null)
				{
					BgWndPen.Dispose();
					BgWndPen = null;
				}
				if (WndBrush != null)
				{
					WndBrush.Dispose();
					WndBrush = null;
				}
			}
		}

		/// <summary>
		/// 座標クリックヒット結果
		/// </summary>
		public enum HitResult
		{
			/// <summary>ヒットしない</summary>
			Nothing,
			/// <summary>枠上ヒット</summary>
			Window,
			/// <summary>アイテム上ヒット</summary>
			Item,
		}
	}
}
