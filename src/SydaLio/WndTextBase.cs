/*
 * Adds a text font and text brush to the base window and carries them through copying and
 * disposal. CopyMember copies the base members first, then clones both, so the copy holds its own
 * GDI+ objects; Dispose frees the base resources and then these two, only when IsGdiResDispose is
 * set.
 */
using System.Drawing;

namespace SydaLio
{
	/// <summary>
	/// 文字列を表示出来るウィンドウの基底クラス
	/// </summary>
	public class WndTextBase : WndBase
	{
		/// <summary>ウィンドウに表示する文字のフォント</summary>
		protected Font wnd_font;
		/// <summary>ウィンドウに表示する文字のブラシ</summary>
		protected Brush wnd_fbrush;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public WndTextBase()
		{
		}

		/// <summary>
		/// ウィンドウに表示する文字のフォント
		/// </summary>
		public Font WndFont
		{
			get { return wnd_font; }
			set { wnd_font = value; }
		}

		/// <summary>
		/// ウィンドウに表示する文字のブラシ
		/// </summary>
		public Brush WndFontBrush
		{
			get { return wnd_fbrush; }
			set { wnd_fbrush = value; }
		}

		/// <summary>
		/// メンバ変数をコピーする
		/// </summary>
		/// <param name="src">複製元</param>
		/// <returns>成否</returns>
		public override bool CopyMember(object src)
		{
			if (!(src is WndTextBase))
				return false;

			// The base result needs no check, since src has already passed the stricter
			// WndTextBase test.
			base.CopyMember(src);

			WndTextBase wtb = (WndTextBase)src;

			WndFont = (Font)wtb.WndFont.Clone();
			WndFontBrush = (Brush)wtb.WndFontBrush.Clone();

			return true;
		}

		/// <summary>
		/// メンバをコピーした複製インスタンスを作る
		/// </summary>
		/// <returns>複製インスタンス</returns>
		public override object Clone()
		{
			// Creates a WndTextBase rather than calling base.Clone, so the copy keeps the text
			// members.
			WndTextBase wtb = new WndTextBase();
			wtb.CopyMember(this);
			return wtb;
		}

		/// <summary>
		/// リソース解放
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			if (IsGdiResDispose)
			{
				if (WndFont != null)
				{
					WndFont.Dispose();
					WndFont = null;
				}
				if (WndFontBrush != null)
				{
					WndFontBrush.Dispose();
					WndFontBrush = null;
				}
			}
		}
	}
}
