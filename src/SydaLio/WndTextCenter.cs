/*
 * A message window that centers one string in the visible area of the drawing surface. Draw
 * measures the message every time and sizes the window to the text plus frame_margin on each side.
 * It stores that rectangle in wnd_rect, draws the inherited frame and then draws the text inset by
 * the margin. CopyMember and Clone carry over the message and the caller's uid.
 */
namespace SydaLio
{
	using System;
	using System.Drawing;

	/*!
	 * @class WndTextCenter
	 * @brief 表示領域の中央にメッセージを1つ表示するUI(大きさと位置は描画のたびに文字列から決まる)
	 */
	public class WndTextCenter : WndTextBase
	{
		//!	メッセージ
		protected string msg_str = "";
		//!	呼び出し側が付ける識別番号
		protected int uid = 0;
		//!	枠と文字のマージン
		protected Size frame_margin = new Size(10, 10);

		//---------------------------------------------
		//!	コンストラクタ
		public WndTextCenter() {}

		//!	メッセージの取得・設定
		public string MsgStr{
			get{ return msg_str; }
			set{ msg_str = value; }
		}

		//!	識別番号の取得・設定
		public int Uid{
			get{ return uid; }
			set{ uid = value; }
		}

		/*!
		 * 描画先の中央に描画する
		 * @param	g			描画先
		 * @param	is_active	アクティブか
		 */
		public override void Draw(Graphics g, bool is_active)
		{
			SizeF t = g.MeasureString(MsgStr, WndFont);
			// Adding 1 before truncating rounds the measured size up, so 99.6 x 19.2 becomes 100 x
			// 20. With 10 px margins the window is 120 x 40, placed at (260, 220) in a 640 x 480
			// area at the origin.
			Size ts = new Size((int)(t.Width+1.0f), (int)(t.Height+1.0f));
			Size ws = new Size(ts.Width + frame_margin.Width*2, ts.Height + frame_margin.Height*2);
			RectangleF view = g.VisibleClipBounds;
			wnd_rect = new Rectangle(new Point((int)(view.X + (view.Width - ws.Width) / 2), (int)(view.Y + (view.Height - ws.Height) / 2)), ws);

			base.Draw(g, is_active);
			Rectangle rc = new Rectangle(new Point(wnd_rect.X + frame_margin.Width, wnd_rect.Y + frame_margin.Height), ts);
			g.DrawString(MsgStr, WndFont, WndFontBrush, rc);
		}

		//---------------------------------------------
		//!	メンバをコピーする
		public override bool CopyMember(object src)
		{
			if(!(src is WndTextCenter)) return false;
			base.CopyMember(src);
			WndTextCenter wnd_tc = (WndTextCenter)src;
			MsgStr = wnd_tc.MsgStr;
			Uid = wnd_tc.Uid;
			return true;
		}

		//---------------------------------------------
		//!	オブジェクトの複製
		public override object Clone()
		{
			var t = new WndTextCenter();
			t.CopyMember(this);
			return t;
		}
	}
}
