// Stand-in for the outside Ppb control framework, which can't be had (see README.md):
// only the members that SelmeVel calls, written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ppb.Controls
{
    public enum ButtonType
    {
        Normal,
        Toggle,
    }

    public enum HorizontalAlign
    {
        Left,
        Center,
        Right,
    }

    public enum VerticalAlign
    {
        Top,
        Bottom,
    }

    /// <summary>
    /// An owner-drawn button: its image (ImageChecked when checked, ImageHover under the mouse) and its text.
    /// A Toggle button flips Checked on each click, before Click is raised.
    /// </summary>
    public class pButton : bControl
    {
        private bool _checked;
        private bool _hover;
        private Drawing.Image _image;

        public pButton()
        {
            HTextAlign = HorizontalAlign.Center;
        }

        public bool Adaptsize { get; set; }
        public bool ForceDropdownOwner { get; set; }
        public Point ForceTextLocation { get; set; }
        public ButtonType ButtonType { get; set; }
        public HorizontalAlign HTextAlign { get; set; }
        public Color BackColorChecked { get; set; }
        public Color BackColorDisabled { get; set; }
        public Color BackColorHover { get; set; }
        public Color BorderColorHover { get; set; }
        public Color ForeColorDisabled { get; set; }
        public Color ForeColorHover { get; set; }
        public Drawing.Image ImageChecked { get; set; }
        public Drawing.Image ImageHover { get; set; }

        public Drawing.Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; Invalidate(); }
        }

        protected virtual Color CurrentBackColor
        {
            get
            {
                if (!Enabled) return Or(BackColorDisabled, BackColor);
                if (Checked) return Or(BackColorChecked, BackColor);
                return _hover ? Or(BackColorHover, BackColor) : BackColor;
            }
        }

        private static Color Or(Color color, Color fallback)
        {
            return color.IsEmpty ? fallback : color;
        }

        protected override void OnClick(EventArgs e)
        {
            if (ButtonType == ButtonType.Toggle) Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaintingBackground(PaintEventArgs e)
        {
            e.Graphics.Clear(CurrentBackColor);
        }

        protected override void OnPainting(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Drawing.Image img = Checked && ImageChecked != null ? ImageChecked : _hover && ImageHover != null ? ImageHover : Image;
            int textLeft = 0;
            if (img != null)
            {
                int w = Math.Min(img.Width, Width), h = Math.Min(img.Height, Height);
                int x = string.IsNullOrEmpty(Text) ? (Width - w) / 2 : 2;
                img.Draw(g, new Rectangle(x, (Height - h) / 2, w, h));
                if (x == 2) textLeft = w + 4;
            }
            if (!string.IsNullOrEmpty(Text))
            {
                using (var format = new StringFormat() { LineAlignment = StringAlignment.Center })
                {
                    format.Alignment = HTextAlign == HorizontalAlign.Left ? StringAlignment.Near
                        : HTextAlign == HorizontalAlign.Right ? StringAlignment.Far : StringAlignment.Center;
                    Color fore = !Enabled ? Or(ForeColorDisabled, ForeColor) : _hover ? Or(ForeColorHover, ForeColor) : ForeColor;
                    g.DrawString(Text, Font, g.BrushCache(fore), new RectangleF(textLeft, 0, Width - textLeft, Height), format);
                }
            }
            if (BorderStyle != BorderStyle.None)
                g.DrawRectangle(g.PenCache(_hover ? Or(BorderColorHover, BorderColor) : BorderColor), 0, 0, Width - 1, Height - 1);
        }
    }
}
