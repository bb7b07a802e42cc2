// Stand-in for the outside Ppb control framework, which can't be had (see README.md):
// only the members that SelmeVel calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ppb.Controls;
using Ppb.GuiShared.Keyboard;

namespace Ppb.GuiShared.Keyboard
{
    /// <summary>A button of the on-screen keyboard hooked to a text box; kept for the designer.</summary>
    public class KeyboardButtonHook
    {
    }

    public enum eKeyboardStyles
    {
        Full,
    }
}

namespace Ppb.GuiShared.Controls
{
    /// <summary>A button whose Flash() shows FlashColor for FlashDuration ms.</summary>
    public class FlashButton : pButton
    {
        private Timer _flashTimer;
        private bool _flashing;

        public FlashButton()
        {
            FlashColor = Color.GreenYellow;
            FlashDuration = 700;
        }

        public Color FlashColor { get; set; }
        public int FlashDuration { get; set; }

        public void Flash()
        {
            if (_flashTimer == null)
            {
                _flashTimer = new Timer();
                _flashTimer.Tick += (s, e) => { _flashTimer.Stop(); _flashing = false; Invalidate(); };
            }
            _flashing = true;
            _flashTimer.Interval = Math.Max(1, FlashDuration);
            _flashTimer.Stop();
            _flashTimer.Start();
            Invalidate();
        }

        protected override Color CurrentBackColor
        {
            get { return _flashing ? FlashColor : base.CurrentBackColor; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _flashTimer != null) _flashTimer.Dispose();
            base.Dispose(disposing);
        }
    }

    public class cLabel : Label
    {
        public string SkinKey { get; set; }
        public string SkinCategory { get; set; }
    }

    public class cTextBox : TextBox
    {
        public cTextBox()
        {
            KeyboardHooks = new List<KeyboardButtonHook>();
        }

        public string SkinKey { get; set; }
        public string SkinCategory { get; set; }
        public List<KeyboardButtonHook> KeyboardHooks { get; private set; }
        public eKeyboardStyles KeyboardStyle { get; set; }
        public bool Required { get; set; }
        public bool RestrictToExpression { get; set; }
        public Color ValidColor { get; set; }
        public Color InValidColor { get; set; }
    }

    /// <summary>
    /// A captioned input: the caption (Text) on the left, the input control where ControlDimensions
    /// places it (X and Width) and the unit (TextUnit) after it.
    /// </summary>
    public abstract class InputBase : pPanel
    {
        private readonly Timer _flashTimer = new Timer() { Interval = 700 };
        private Rectangle _controlDimensions;
        private Color _inputBackColor;
        private string _textUnit = "";

        protected InputBase(Control input)
        {
            Input = input;
            Controls.Add(input);
            ForeColorUnit = Color.Black;
            _flashTimer.Tick += (s, e) => { _flashTimer.Stop(); Input.BackColor = _inputBackColor; };
        }

        protected Control Input { get; private set; }
        public object LangBase { get; set; }
        public string TextHelp { get; set; }
        public int ForceTextLocation { get; set; }
        public Color ForeColorUnit { get; set; }

        public string TextUnit
        {
            get { return _textUnit; }
            set { _textUnit = value ?? ""; Invalidate(); }
        }

        public Rectangle ControlDimensions
        {
            get { return _controlDimensions; }
            set { _controlDimensions = value; PerformLayout(); }
        }

        /// <summary>Shows the input in red for a moment.</summary>
        public void FlashInvalid()
        {
            if (!_flashTimer.Enabled) _inputBackColor = Input.BackColor;
            Input.BackColor = Color.Red;
            _flashTimer.Stop();
            _flashTimer.Start();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Input.SetBounds(ControlDimensions.X, (Height - Input.Height) / 2, ControlDimensions.Width, Input.Height);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPainting(PaintEventArgs e)
        {
            base.OnPainting(e);
            Graphics g = e.Graphics;
            float captionHeight = g.MeasureString(Text, Font).Height;
            g.DrawString(Text, Font, g.BrushCache(ForeColor), 0, (Height - captionHeight) / 2);
            g.DrawString(TextUnit, Font, g.BrushCache(ForeColorUnit), Input.Right + 2, (Height - captionHeight) / 2);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _flashTimer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>An integer input. Valid when the box holds an integer, not negative unless AllowNegative.</summary>
    public class NumericInput : InputBase
    {
        public NumericInput()
            : base(new TextBox())
        {
        }

        public bool AllowNegative { get; set; }

        public int Value
        {
            get
            {
                int value;
                return int.TryParse(Input.Text, out value) ? value : 0;
            }
            set { Input.Text = value.ToString(); }
        }

        public bool Valid
        {
            get
            {
                int value;
                return int.TryParse(Input.Text, out value) && (AllowNegative || value >= 0);
            }
        }
    }

    /// <summary>A choice from a list: Ctrl is the list, Value its selected item.</summary>
    public class ComboboxInput : InputBase
    {
        public ComboboxInput()
            : base(new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList })
        {
        }

        public ComboBox Ctrl
        {
            get { return (ComboBox)Input; }
        }

        public object Value
        {
            get { return Ctrl.SelectedItem; }
            set { Ctrl.SelectedItem = value; }
        }
    }
}
