/*
 * Base scene with empty handlers for drawing, keys, mouse movement, mouse selection and resizing;
 * each input and resize handler returns false unless a derived scene overrides it. SceneBackFunc
 * stores a delegate that this class never calls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LanriNo
{
    public class GfwSceneBase
    {
        public delegate void SceneChange();

        protected SceneChange back_scene_func = null;

        public GfwSceneBase()
        {

        }

        public SceneChange SceneBackFunc { set { back_scene_func = value; } get { return back_scene_func; } }

        public virtual void Draw(Graphics g)
        { }

        public virtual bool InputKey(Keys k)
        {
            return false;
        }

        public virtual bool MouseMove(Point pt)
        {
            return false;
        }

        public virtual bool MouseSelect(Point pt)
        {
            return false;
        }

        public virtual bool DisplayResize(Size s)
        {
            return false;
        }
    }
}
