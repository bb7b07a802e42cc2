// Stand-in for the outside Ppb control framework, which can't be had (see README.md):
// only the members that SelmeVel calls, written from its callers.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ppb.Controls
{
    namespace Skinning
    {
        /// <summary>Marks a property that a skin may set.</summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class SkinAttribute : Attribute
        {
        }
    }

    /// <summary>A panel that paints its border and, with DrawGradient, a gradient background.</summary>
    public class pPanel : UserControl
    {
        private const int ANIMATION_STEP = 5;
        private Timer _animation;
        private Point _animationTarget;
        private int _animationSpeed;

        public string SkinKey { get; set; }
        public string SkinCategory { get; set; }
        public string InheritCategory { get; set; }
        public object SkinManager { get; set; }
        public Color BorderColor { get; set; }
        public bool DrawGradient { get; set; }
        public Color GradientToColor { get; set; }

        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        public event EventHandler AnimationFinished;

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            OnPaintingBackground(e);
        }

        protected virtual void OnPaintingBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (DrawGradient && Width > 0 && Height > 0)
                using (var brush = new LinearGradientBrush(ClientRectangle, BackColor, GradientToColor, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            OnPainting(e);
        }

        protected virtual void OnPainting(PaintEventArgs e)
        {
            if (BorderStyle != BorderStyle.None)
                e.Graphics.DrawRectangle(e.Graphics.PenCache(BorderColor), 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        /// <summary>Invalidates from any thread.</summary>
        public void InvalidateSafe()
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        /// <summary>Slides the panel to (x, y) in timed steps, then raises AnimationFinished.</summary>
        public void MoveTo(int x, int y, int speed)
        {
            _animationTarget = new Point(x, y);
            _animationSpeed = Math.Max(1, speed) * ANIMATION_STEP;
            if (_animation == null)
            {
                _animation = new Timer() { Interval = 15 };
                _animation.Tick += Animation_Tick;
            }
            _animation.Start();
        }

        private void Animation_Tick(object sender, EventArgs e)
        {
            Location = new Point(StepTowards(Left, _animationTarget.X), StepTowards(Top, _animationTarget.Y));
            if (Location != _animationTarget) return;
            _animation.Stop();
            if (AnimationFinished != null) AnimationFinished(this, EventArgs.Empty);
        }

        private int StepTowards(int from, int to)
        {
            return Math.Abs(to - from) <= _animationSpeed ? to : from + Math.Sign(to - from) * _animationSpeed;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _animation != null) _animation.Dispose();
            base.Dispose(disposing);
        }
    }
}
