/*
 * Lets the user flip one digital output by hand, or start a repeat cycle that drives it with a
 * Windows Forms timer using the valOn and valOff inputs as interval lengths in milliseconds.
 * Status changes from the sensor are marshalled to the UI thread. There they refresh the toggle
 * image and, while the timer runs, pick the next interval and re-hook the tick handler. The tick
 * handler unhooks itself after each shot, so the cycle advances only when the sensor raises
 * StatusChanged. The timer's Enabled flag doubles as the repeat-mode state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarviBexMiddleware.GarviBex;
using SelmeVel.Data;


namespace SelmeVel.Controls
{
    public partial class DigitalIOToggleLogic : bLogic
    {
        private SensorWrapper _sensor;

        private Timer _timer;
        /// <summary>
        /// Holds the input whose value the running interval came from. It is null until the first
        /// DoRepeat and is kept across RepeatOff.
        /// </summary>
        private Ppb.GuiShared.Controls.NumericInput _currTimerInput;

        private HardwareAction _toggle;
        private HardwareAction _repeatOn;
        private HardwareAction _repeatOff;

        #region initialization

        public DigitalIOToggleLogic(bController owner, IHardwareManager hardwareManager,SensorWrapper sensor)
            : base(owner, hardwareManager)
        {
            // The controls exist only after InitializeComponent, so the text and image setup must
            // follow it. InitializeValues creates _timer, which DoRepeat, RepeatOn, RepeatOff and
            // Dispose all use.
            InitializeComponent();
            InitializeHardwareEventActionsParameters();
            InitializeLang();
            InitializeComponentFix();

            _sensor = sensor;
            _sensor.StatusChanged += new EventHandler(_sensor_StatusChanged);

            InitializeValues();
            RefreshView();
        }

        private void InitializeComponentFix()
        {
            btnRepeat.Image = "SelmeVel.Resources.repeat.png";
        }


        void InitializeValues()
        {
            _timer = new Timer();
            // The starting values are 500 ms for the off input and 700 ms for the on input.
            valOff.Value = 500;
            valOn.Value = 700;
        }

        void InitializeHardwareEventActionsParameters()
        {
            _toggle = new HardwareAction(Lang.Text.digitaliotogglelogic_toggle, "adcafc66-b2e6-46e3-8f8b-3651bf5860cc", Toggle);
            _repeatOn = new HardwareAction(Lang.Text.hardwarecontrol_repeat + Lang.Text.digitaliotogglelogic_on, "8a4e7f72-fafe-4b26-8f87-4f7b42e9da51", RepeatOn);
            _repeatOff = new HardwareAction(Lang.Text.hardwarecontrol_repeat + Lang.Text.digitaliotogglelogic_off, "8107f6fd-b895-4b22-9456-ed854c688d0a", RepeatOff);
        }

        private void InitializeLang()
        {
            this.valOn.Text = Lang.Text.digitaliotogglelogic_on;
            this.valOff.Text = Lang.Text.digitaliotogglelogic_off;
            this.btnRepeat.Text = Lang.Text.hardwarecontrol_repeat;
            this.btnToggle.Text = Lang.Text.digitaliotogglelogic_toggle;
        }

        #endregion

        #region comunication

        void _timer_Tick(object sender, EventArgs e)
        {
            // The handler is unhooked so this tick acts only once; DoRepeat hooks it again after
            // the sensor reports the change.
            _timer.Tick -= _timer_Tick;

            // Sets the output on only when the interval that just ended came from valOff. While
            // _currTimerInput is still null, as on the first tick after RepeatOn, this sets the
            // output off.
            _sensor.SetStatus(_currTimerInput == valOff);
        }

        void _sensor_StatusChanged(object sender, EventArgs e)
        {
            // The sensor event may be raised off the UI thread. Invoke re-enters this handler on
            // the control's thread before it touches the controls or the timer.
            if (InvokeRequired)
            {
                Invoke(new EventHandler(_sensor_StatusChanged),sender,e);
                return;
            }

            RefreshView();
            DoRepeat();
        }

        private void RefreshView()
        {
            btnToggle.Image = _sensor.Sensor.Active ?
                "SelmeVel.Resources.toggle_on.png" :
                "SelmeVel.Resources.toggle_off.png";
        }

        private void DoRepeat()
        {
            if (_timer.Enabled)
            {
                // Alternates the source: valOn is followed by valOff, and null or valOff is
                // followed by valOn. With the default values the next interval is therefore 500 or
                // 700 ms.
                Ppb.GuiShared.Controls.NumericInput input = _currTimerInput == valOn ? valOff : valOn;

                _currTimerInput = input;
                _timer.Interval = input.Value;

                // Removing the handler before adding it keeps a handler that is still attached
                // from being added a second time.
                _timer.Tick -= _timer_Tick;
                _timer.Tick += _timer_Tick;
            }
        }

        #endregion

        #region ui events

        private void btnRepeat_Click(object sender, EventArgs e)
        {
            // The timer's Enabled state is the repeat flag, so this button starts or stops the
            // cycle.
            if (_timer.Enabled)
                RepeatOff();
            else
                RepeatOn();
        }

        private void btnToggle_Click(object sender, EventArgs e)
        {
            Toggle();
        }

        private void Toggle()
        {
            _sensor.SetStatus(!_sensor.Sensor.Active);
            btnToggle.Flash();
        }

        private void RepeatOn()
        {
            // The guard keeps a second start from hooking the tick twice or flashing again. The
            // first interval is whatever the timer already holds, which is 100 ms on a fresh
            // timer.
            if (!_timer.Enabled)
            {
                _timer.Enabled = true;
                _timer.Tick += _timer_Tick;
                btnRepeat.Flash();
            }
        }

        private void RepeatOff()
        {
            if (_timer.Enabled)
            {
                _timer.Enabled = false;
                _timer.Tick -= _timer_Tick;
                btnRepeat.Flash();
            }
        }
        #endregion

        /// <summary>
        /// Unlike the base class, this lists only this control's three actions, in this order.
        /// </summary>
        public override IEnumerable<HardwareAction> HardwareActions
        {
            get
            {
                yield return _toggle;
                yield return _repeatOff;
                yield return _repeatOn;
            }
        }

        public override IEnumerable<HardwareEvent> HardwareEvents
        {
            get
            {
                return base.HardwareEvents;
            }
        }
    }
}
