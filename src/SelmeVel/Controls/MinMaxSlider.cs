/*
 * Draws a horizontal slider that maps a mouse position to an integer between Min and Max, and
 * shows the chosen value in a box that moves along a ruler. The integer value and a decimal
 * percentage (0 to 100) are both stored. Setting Value, Min or Max derives the percentage from the
 * value. Dragging works the other way: it derives the percentage from the mouse X and then the
 * value from that. Painting reads only the percentage to place the box and tick, so both paths
 * must keep it current before calling Invalidate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ppb;
using Ppb.Controls;

namespace SelmeVel.Controls
{
    public class MinMaxSlider : bControl
    {
        private int _min;
        private int _max = 100;
        private int _value;
        private Point _lastMouseLoc;
        private bool _mouseDown;
        private decimal _percentValue;

        /// <summary>
        /// Changing a bound pulls Value up to it when Value lies below, and then always recomputes
        /// the percentage, because the same Value now sits at a different fraction of the range.
        /// </summary>
        public int Min
        {
            get { return _min; }
            set
            {
                _min = value;
                if (Value < _min)//If we move the min above the actual value, then set the value to the min
                    Value = _min;
                RefreshPercentWithValue();
                Invalidate();
            }
        }

        /// <summary>
        /// Like Min, but Value is pulled down to the new bound when it lies above it.
        /// </summary>
        public int Max
        {
            get { return _max; }
            set
            {
                _max = value;
                if (Value > _max)//If we move the max below the actual value, then set the value to the max
                    Value = _max;
                RefreshPercentWithValue();
                Invalidate();
            }
        }

        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                RefreshPercentWithValue();
                Invalidate();
            }
        }

        /// <summary>
        /// Example: Min 10, Max 110, Value 35 gives (35 - 10) / 100 * 100 = 25. An empty range (Max
        /// equal to Min) gives 0 instead of dividing by zero.
        /// </summary>
        private void RefreshPercentWithValue()
        {
            _percentValue = Range == 0 ? 0 : ((decimal)Value - Min) / Range * 100;
        }

        #region PROPERTIES

        [Ppb.Controls.Skinning.Skin]
        public Color BoxColor { get; set; }

        [Ppb.Controls.Skinning.Skin]
        public Color RulerColor { get; set; }

        [Ppb.Controls.Skinning.Skin]
        public int RulerHeight { get; set; }

        private decimal AbsMinVal
        {
            get { return Min == Int32.MinValue ? (decimal) Int32.MaxValue : Math.Abs(Min); }
        }

        public decimal Range
        {
            // Max is cast to decimal before subtracting, so the difference is computed in decimal
            // and cannot overflow int even for Int32.MaxValue minus Int32.MinValue.
            get { return (decimal) Max - Min; }
        }
        #endregion //PROPERTIES

        #region CONSTRUCTORS

        public MinMaxSlider()
        {
            Font = new Font("Arial Unicode MS", 8, FontStyle.Regular);
            BoxColor = Color.LightGray;
            RulerColor = Color.DarkGray;
            // With the default bounds 0 and 100, this places the box at 50 percent.
            Value = 50;
            RulerHeight = 4;
        }

        #endregion //CONSTRUCTORS

        #region PRIVATE_METHODS

        private void SetValue(int p)
        {
            _value = p;
        }

        #endregion //PRIVATE_METHODS

        #region PROTECTED_METHODS

        /// <summary>
        /// Lays out the Min label at top left and the Max label flush right. The ruler starts 2
        /// pixels below the text height, and the value box is sized from the wider of the two bound
        /// labels.
        /// </summary>
        protected override void OnPainting(PaintEventArgs e)
        {
            base.OnPainting(e);
            Graphics g = e.Graphics;

            var minString = Min.ToString();
            var maxString = Max.ToString();

            var minSize = g.MeasureString(minString, Font);
            var maxSize = g.MeasureString(maxString, Font);

            g.DrawString(minString, Font, g.BrushCache(ForeColor), 0, 0);
            g.DrawString(maxString, Font, g.BrushCache(ForeColor), Width - maxSize.Width, 0);

            int rulerStart = (int)(maxSize.Height + 2);

            DrawLocationBox(g, (int)Math.Max(maxSize.Width, minSize.Width), rulerStart);
            DrawRuler(g, rulerStart);
        }

        /// <summary>
        /// Draws 11 ticks at i * w for i from 0 to 10. Because w is Width / 10 in integer division,
        /// a width of 205 gives w = 20 and puts the last tick at 200.
        /// </summary>
        private void DrawRuler(Graphics g, int rulerStart)
        {
            int count = 10;
            int w = Width / count;
            for (int i = 0; i < count + 1; i++)
            {
                g.DrawLine(g.PenCache(RulerColor), i * w, rulerStart, i * w, rulerStart + RulerHeight);
            }
        }

        private void DrawLocationBox(Graphics g, int boxWidth, int traceheight)
        {
            boxWidth = boxWidth + 4;//Margin
            const int tickWidth = 4;

            // The box and the tick are scaled over Width minus their own width, so at 100 percent
            // their right edge meets the control's edge. Example: Width 200, box 30, 50 percent
            // gives location 85.
            int location = (int)((_percentValue * (Width - boxWidth)) / 100);
            int tickLocation = (int)((_percentValue * (Width - tickWidth)) / 100);
            Rectangle box = new Rectangle(location, traceheight + RulerHeight, boxWidth, Height - (traceheight + RulerHeight));
            g.FillRectangle(g.BrushCache(BoxColor), box);
            var sValSize = g.MeasureString(Value.ToString(), Font);
            g.DrawString(Value.ToString(), Font, g.BrushCache(ForeColor), location + ((boxWidth - sValSize.Width) / 2), Height - sValSize.Height);

            Rectangle tick = new Rectangle(tickLocation, traceheight, tickWidth, RulerHeight);
            g.FillRectangle(g.BrushCache(BoxColor), tick);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _mouseDown = true;
            _lastMouseLoc = new Point(e.X, e.Y);
            // A click alone also sets the value, so a click without a drag still jumps to the
            // pointer.
            RefreshValue();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _mouseDown = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_mouseDown)
            {
                _lastMouseLoc = new Point(e.X, e.Y);
                RefreshValue();
            }
        }

        /// <summary>
        /// Clamps the pointer fraction to 0 to 100, so dragging past either edge pins the value to
        /// Min or Max. The value is written to the field, not through the Value setter, so the
        /// exact percentage stays as computed while the value is truncated. Example: Width 200, X
        /// 50, Min 0, Max 100 gives 25 percent and Value 25.
        /// </summary>
        private void RefreshValue()
        {
            _percentValue = Math.Min(Math.Max(((decimal)_lastMouseLoc.X / Width) * 100, 0), 100);
            _value = (int)((_percentValue / 100) * Range + Min);
            Invalidate();
        }

        #endregion //PROTECTED_METHODS
    }
}
