/*
 * Paints with double buffering and claims the arrow keys, Enter and E as input keys so they reach
 * key handlers instead of moving focus. A mouse click gives it focus so those keys can arrive.
 */
using System;
using System.Windows.Forms;

namespace RDrpg
{
    /// <summary>
    /// ダンジョンと各シーンを描画するビュー
    /// (描画と入力はMainFormが現在のシーンへ渡す)
    /// </summary>
    public class DungeonControl : Control
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DungeonControl()
        {
            // ちらつかないようにダブルバッファで描画する
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        /// <summary>
        /// 矢印キー、Enter、Eはフォーカス移動などに使わずシーンの入力にする
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            // Masking with KeyCode drops modifier bits, so Shift+Up or Ctrl+E are claimed as well.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Return:
                case Keys.E:
                    return true;
            }
            // Any other key, Tab included, keeps its default focus handling.
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// クリックされたらキー入力を受け取れるようにする
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Focus can succeed because the constructor sets the Selectable style.
            Focus();
            base.OnMouseDown(e);
        }
    }
}
