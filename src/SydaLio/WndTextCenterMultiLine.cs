/*
 * A centered message window whose SetMsg normalizes multi-line text; sizing, drawing and copying
 * are inherited from WndTextCenter.
 */
namespace SydaLio
{
	using System;
	using System.Collections.Generic;

	/*!
	 * @class WndTextCenterMultiLine
	 * @brief 表示領域の中央に複数行のメッセージを表示するUI
	 */
	public class WndTextCenterMultiLine : WndTextCenter
	{
		//---------------------------------------------
		//!	コンストラクタ
		public WndTextCenterMultiLine() {}

		/*!
		 * @fn	SetMsg
		 * @brief	'\n'で行に分けてメッセージを設定する(末尾の空行は表示しない)
		 * @param	s	メッセージ
		 */
		public void SetMsg(string s)
		{
			List<string> lines = new List<string>();
			foreach(string line in s.Split('\n')){
				// TrimEnd strips a trailing carriage return, so CRLF text splits the same way as
				// LF text.
				lines.Add(line.TrimEnd('\r'));
			}
			// Trailing empty lines are dropped but one line always remains: "a\r\nb\r\n\r\n"
			// becomes "a\nb", and an empty string stays empty.
			while(lines.Count > 1 && lines[lines.Count-1].Length == 0){
				lines.RemoveAt(lines.Count-1);
			}
			MsgStr = string.Join("\n", lines);
		}

		//---------------------------------------------
		//!	オブジェクトの複製
		public override object Clone()
		{
			var t = new WndTextCenterMultiLine();
			t.CopyMember(this);
			return t;
		}
	}
}
