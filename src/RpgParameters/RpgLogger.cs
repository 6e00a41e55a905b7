/*
 * Collects combat log text in a StringBuilder. A switch lets the Details variants be dropped,
 * while Add and AddLine always append. Callers write through the Add methods and then take the
 * collected text with OutputString, which returns it and starts an empty buffer, so the next read
 * holds only new text.
 */
using System;
using System.Text;

namespace RpgParameters
{
    //RPGシミュレート記入クラス
    //ログの記述の方法を自由にするよう独立させます。	
    public class RpgLogger
    {
        //ログ記入用
        protected bool is_details = true;
        protected StringBuilder log_sb = new StringBuilder();

        public RpgLogger()
        { }
        //プロパティ
        //詳細表示するかどうかを取得設定する。
        public bool IsDetails
        {
            get { return is_details; }
            set { is_details = value; }
        }

        //外部公開メソッド
        //一行出力
        public void Add(String s)
        {
            log_sb.Append(s);
        }

        //一行出力（改行を入れる）
        public void AddLine(String s)
        {
            log_sb.AppendLine(s);
        }

        //詳細出力
        public void AddDetails(String s)
        {
            // Text passed while IsDetails is false is discarded, so switching details on later
            // does not bring it back.
            if (is_details)
            {
                this.Add(s);
            }
        }
        public void AddLineDetails(String s)
        {
            if (is_details)
            {
                this.AddLine(s);
            }
        }

        //出力情報の取り出し
        //ロガーが記入した文字列情報をそのまま抜き出し、
        //ロガーでの記入情報を初期化します。
        public String OutputString()
        {
            String ots = log_sb.ToString();
            // A fresh builder replaces the old one, so each returned string holds only what was
            // written since the previous call.
            log_sb = null;
            log_sb = new StringBuilder();
            return ots;
        }


        // ********************************

        //行動を実行する。
        public void AddActionExecute(String s)
        {
            this.AddLine(s);
        }
    }
}
