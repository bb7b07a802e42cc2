// Stand-in for the outside Ppb control framework, which can't be had (see README.md):
// only the members that SelmeVel calls, written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace Ppb.Controls
{
    /// <summary>A bar whose Items are laid out one after the other along ToobarOrientation when AutoPlace.</summary>
    public class pToolbar : pPanel
    {
        public pToolbar()
        {
            ToobarOrientation = Orientation.Horizontal;
        }

        public Orientation ToobarOrientation { get; set; }
        public bool AutoPlace { get; set; }
        public Size ItemSize { get; set; }

        public ControlCollection Items
        {
            get { return Controls; }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (!AutoPlace) return;
            int pos = 0;
            foreach (Control item in Items)
            {
                if (!ItemSize.IsEmpty) item.Size = ItemSize;
                item.Location = ToobarOrientation == Orientation.Vertical ? new Point(0, pos) : new Point(pos, 0);
                pos += ToobarOrientation == Orientation.Vertical ? item.Height : item.Width;
            }
        }
    }
}
