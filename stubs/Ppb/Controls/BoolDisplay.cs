// Stand-in for the outside Ppb control framework, which can't be had (see README.md):
// only the members that SelmeVel calls, written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace Ppb.Controls
{
    /// <summary>A lamp that shows State in OnColor or OffColor, with DisplayChar on it.</summary>
    public class BoolDisplay : bControl
    {
        public enum eDisplayType
        {
            ON_OFF,
            UpDown,
        }

        private bool _state;

        public BoolDisplay()
        {
            OnColor = Color.Green;
            OffColor = Color.Red;
            DisplayChar = ' ';
        }

        public Color OnColor { get; set; }
        public Color OffColor { get; set; }
        public char DisplayChar { get; set; }
        public eDisplayType DisplayType { get; set; }

        public bool State
        {
            get { return _state; }
            set { _state = value; Invalidate(); }
        }

        protected override void OnPainting(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Brush lamp = g.BrushCache(State ? OnColor : OffColor);
            var bounds = new Rectangle(0, 0, Width - 1, Height - 1);
            if (DisplayType == eDisplayType.UpDown)
            {
                int mid = bounds.Width / 2;
                g.FillPolygon(lamp, State
                    ? new[] { new Point(mid, 0), new Point(bounds.Right, bounds.Bottom), new Point(0, bounds.Bottom) }
                    : new[] { new Point(0, 0), new Point(bounds.Right, 0), new Point(mid, bounds.Bottom) });
            }
            else
                g.FillEllipse(lamp, bounds);
            if (!char.IsWhiteSpace(DisplayChar) && DisplayChar != '\0')
                using (var format = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(DisplayChar.ToString(), Font, g.BrushCache(ForeColor), bounds, format);
            base.OnPainting(e);
        }
    }

    /// <summary>Draws its Image: scaled to the control with AutoScale, else at its own size.</summary>
    public class pImage : bControl
    {
        private Drawing.Image _image;

        public bool AutoScale { get; set; }

        public Drawing.Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        protected override void OnPainting(PaintEventArgs e)
        {
            if (Image != null)
                Image.Draw(e.Graphics, AutoScale ? ClientRectangle : new Rectangle(0, 0, Image.Width, Image.Height));
            base.OnPainting(e);
        }
    }
}
