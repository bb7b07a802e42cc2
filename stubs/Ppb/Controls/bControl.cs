// Stand-in for the outside Ppb control framework, which can't be had (see README.md):
// only the members that SelmeVel calls, written from its callers.
using System.Drawing;
using System.Windows.Forms;

namespace Ppb.Controls
{
    /// <summary>A plain owner-drawn control with the same painting hooks as pPanel.</summary>
    public class bControl : Control
    {
        private BorderStyle _borderStyle;

        public bControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public string SkinKey { get; set; }
        public string SkinCategory { get; set; }
        public string InheritCategory { get; set; }
        public object SkinManager { get; set; }
        public Color BorderColor { get; set; }

        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; Invalidate(); }
        }

        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            OnPaintingBackground(e);
        }

        protected virtual void OnPaintingBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            OnPainting(e);
        }

        protected virtual void OnPainting(PaintEventArgs e)
        {
            if (BorderStyle != BorderStyle.None)
                e.Graphics.DrawRectangle(e.Graphics.PenCache(BorderColor), 0, 0, Width - 1, Height - 1);
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }
    }
}
