/*
 * Runs the scene for a message map part: depending on the part's kind it shows a heal menu or a
 * fixed text message, and routes drawing, keys and mouse input to whichever window is current.
 * Init builds the windows once from the shared DrawSettings. Start is then called for each map
 * part with the party and chooses curr_wnd. Choosing the first menu item restores every party
 * member, marks the part cleared and switches to the message window. Return on the message window,
 * or the second menu item, calls SceneBackFunc.
 */
using System;
using System.Windows.Forms;

using System.Drawing;

using LanriNo;
using SydaLio;

using RpgParameters;
using DungeonMaps;

namespace RDrpg
{
    public class SceneMessage : GfwSceneBase
    {
        #region 内部リソース参照

        protected CharGroup ref_grp;
        protected MapPartMessage ref_mp;

        /// <summary>
        /// This is the window that gets drawn and receives input. While it is null, drawing and all
        /// input handlers do nothing.
        /// </summary>
        protected WndBase curr_wnd;

        protected WndTextSelect cure_menu;
        protected WndTextSelect exp_menu;
        protected WndTextCenter msg_wnd;

        protected Random ref_rnd;

        #endregion

        public SceneMessage() { }

        /// <summary>
        /// Must run before Start or any input. It creates all three windows at fixed rectangles,
        /// and the message window is current until Start picks another.
        /// </summary>
        public void Init(Graphics g, Random rnd, DrawSettings ds)
        {
            ref_rnd = rnd;

            // 回復メニューの作成
            cure_menu = new SydaLio.WndTextSelect();
            cure_menu.Title = "回復の泉がある";
            cure_menu.AddItem("使用する");
            cure_menu.AddItem("立ち去る");
            ds.GdiSet(cure_menu);
            cure_menu.WndRect = new Rectangle(new Point(10, 10), new Size(100, 30));
            cure_menu.RecalcLayout(g);

            // 経験値メニューの作成
            exp_menu = new SydaLio.WndTextSelect();
            exp_menu.Title = "経験値の泉がある";
            exp_menu.AddItem("使用する");
            exp_menu.AddItem("立ち去る");
            ds.GdiSet(exp_menu);
            exp_menu.WndRect = new Rectangle(new Point(10, 10), new Size(100, 30));
            exp_menu.RecalcLayout(g);

            // メッセージウィンドウ作成
            msg_wnd = new SydaLio.WndTextCenter();
            ds.GdiSet(msg_wnd);
            msg_wnd.WndRect = new Rectangle(new Point(100, 50), new Size(100, 30));

            curr_wnd = msg_wnd;
        }

        /// <summary>
        /// Called after the DrawSettings object has rebuilt its GDI objects. It rebinds them and
        /// re-lays out the heal menu, since its font sizes may have changed.
        /// </summary>
        public void UpdateDrawSettings(DrawSettings ds, Graphics g)
        {
            ds.GdiSet(cure_menu);
            cure_menu.RecalcLayout(g);
            ds.GdiSet(msg_wnd);
        }

        /// <summary>
        /// The map part is cast to MapPartMessage, so any other kind throws InvalidCastException.
        /// The method returns false only for an unknown id, after showing an error box. The heal
        /// case resets the selection to -1 so no item is highlighted at first.
        /// </summary>
        public bool Start(CharGroup grp, MapPart mp)
        {
            ref_grp = grp;
            ref_mp = (MapPartMessage)mp;
            switch (ref_mp.MsgKind)
            {
                case MapPartMessage.MsgKinds.Heal:
                    curr_wnd = cure_menu;
                    cure_menu.SelectIndex = -1;
                    return true;
                case MapPartMessage.MsgKinds.Exp:
                    // リソース未実装
                    return true;
                default:
                    // Parts of any other kind are told apart by their floor id string; for example
                    // "mess05-fire" sets a fixed text on the message window and makes it current.
                    switch (ref_mp.FloorUid)
                    {
                        case "mess05-fire":
                            msg_wnd.MsgStr = "火炎地獄";
                            curr_wnd = msg_wnd;
                            return true;
                        default:
                            MessageBox.Show("未定義のID " + mp.FloorUid, "エラー");
                            return false;
                    }
            }
        }

        public override void Draw(Graphics g)
        {
            if (curr_wnd == null)
            {
                return;
            }

            curr_wnd.Draw(g, true);
        }

        /// <summary>
        /// Only the heal menu is recentred on the new display size.
        /// </summary>
        public override bool DisplayResize(Size s)
        {
            cure_menu.MoveCenter(s);
            return true;
        }

        /// <summary>
        /// In Windows Forms, Keys.Enter and Keys.Return have the same value. So the Return that
        /// MouseSelect sends reaches the Enter case here, and on the message window either key
        /// closes the scene.
        /// </summary>
        public override bool InputKey(Keys k)
        {
            if (curr_wnd == null)
            {
                return false;
            }

            if (curr_wnd == cure_menu)
            {
                switch (k)
                {
                    case Keys.Up: // カーソル移動
                        {
                            cure_menu.SelectPrev();
                            return true;
                        }
                    case Keys.Down:
                        {
                            cure_menu.SelectNext();
                            return true;
                        }
                    case Keys.Enter: // 選択確定
                        {
                            CureMenuSelect(cure_menu.SelectIndex);
                            return true;
                        }
                }
            }
            else if (curr_wnd == msg_wnd)
            {
                switch (k)
                {
                    case Keys.Return:
                        {
                            SceneBackFunc();
                            return true;
                        }
                }
            }

            return false;
        }

        // マウス座標の更新
        public override bool MouseMove(Point pt)
        {
            if (curr_wnd == null)
            {
                return false;
            }

            if (curr_wnd is SydaLio.WndTextSelect)
            {
                SydaLio.WndTextSelect s = (SydaLio.WndTextSelect)curr_wnd;
                int idx = s.PickUpItem(pt);
                if (idx < 0)
                {
                    return false;
                }
                if (idx != s.SelectIndex)
                {
                    s.SelectIndex = idx;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A click on a menu item selects it and then feeds a Return key through InputKey, so mouse
        /// and keyboard share one confirm path.
        /// </summary>
        public override bool MouseSelect(Point pt)
        {
            if (curr_wnd == null)
            {
                return false;
            }

            if (curr_wnd is SydaLio.WndTextSelect)
            {
                SydaLio.WndTextSelect s = (SydaLio.WndTextSelect)curr_wnd;
                int idx = s.PickUpItem(pt);
                if (idx < 0)
                {
                    return false;
                }

                s.SelectIndex = idx;
                InputKey(Keys.Return);
                return true;
            }
            else if (curr_wnd == msg_wnd)
            {
                // A click anywhere inside the message window counts as confirming it.
                if (msg_wnd.PickUp(pt) == SydaLio.WndBase.HitResult.Window)
                {
                    return InputKey(Keys.Return);
                }
            }

            return false;
        }

        /// <summary>
        /// The indices follow the item order added in Init: 0 uses the heal and 1 leaves. The -1
        /// set by Start, or any other value, falls into default and does nothing.
        /// </summary>
        protected void CureMenuSelect(int idx)
        {
            switch (idx)
            {
                default:
                    return;
                case 0:
                    eventCureUse();
                    // The party is restored before the message window takes over, so the text
                    // appears only after eventCureUse has finished.
                    msg_wnd.MsgStr = "回復しました";
                    curr_wnd = msg_wnd;
                    return;

                case 1:
                    SceneBackFunc();
                    return;

            }
        }

        private void eventCure()
        {
            curr_wnd = cure_menu;
            cure_menu.SelectIndex = -1;
        }

        /// <summary>
        /// Relies on ref_grp and ref_mp having been set by Start. Each member goes through the same
        /// four calls in this order.
        /// </summary>
        private void eventCureUse()
        {
            foreach (CharStatus chara in ref_grp.Members)
            {
                chara.SetConditionNormal();
                chara.UpdateConditionAvailable();
                chara.Recovery();
                chara.CharMagics.SetMagicNum(chara);
            }

            // The flag is set only after every member has been processed, so an exception inside
            // the loop leaves the part uncleared.
            ref_mp.IsCleared = true;
        }
    }
}
