/*
 * Drives one digital output from two buttons and from four hardware actions: plain on and off, and
 * on or off for a given number of milliseconds. A timed action sets the state at once and starts a
 * one-shot timer whose tick sets the opposite state. SetOn stops the timer started by SetOffForX
 * and SetOff stops the one started by SetOnForX, so a direct command drops a pending revert left
 * by the opposite timed action. A pending revert from the same kind of timed action keeps running.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarviBexMiddleware.GarviBex;
using SelmeVel.Data;

namespace SelmeVel.Controls
{
    public partial class DigitalIOOnOffLogic : bLogic
    {
        private SensorWrapper _sensor;

        private HardwareAction _setOn;
        private HardwareAction _setOff;

        private HardwareAction _setOnForX;
        private HardwareAction _setOffForX;

        /// <summary>
        /// These are Windows Forms timers, so their ticks run on the UI thread. Each one is used as
        /// a one-shot by disabling itself in its tick handler, and both are disposed in Dispose.
        /// </summary>
        private Timer _tmrSetOn = new Timer();
        private Timer _tmrSetOff = new Timer();

        public DigitalIOOnOffLogic(bController owner, IHardwareManager hardwareManager, SensorWrapper sensor)
            : base(owner, hardwareManager)
        {
            _sensor = sensor;

            // InitializeComponent must run first, because InitializeComponentFix sets text and
            // images on the buttons it creates.
            InitializeComponent();
            InitializeComponentFix();
            InitializeHardwareEventActionsParameters();
        }

        private void InitializeHardwareEventActionsParameters()
        {
            _setOn = new HardwareAction(Lang.Text.digitaliotogglelogic_on, "b10f649c-aaa1-40f7-ae2c-c5d82be6513c", SetOn);
            _setOff = new HardwareAction(Lang.Text.digitaliotogglelogic_off, "327503df-c74a-4090-9a4e-253d43cd1c52", SetOff);
            // Each timed action carries one time parameter. The value it receives becomes the
            // timer interval in milliseconds.
            _setOnForX = new HardwareAction(Lang.Text.hardwarecontrol_set + Lang.Text.digitaliotogglelogic_on + Lang.Text.hardwarecontrol_for + " X ms", "48204d1a-3a22-4605-85ca-bec3252b6908", SetOnForX, new HardwareParameter(Lang.Text.hardwarecontrol_time, "1170277d-38a5-4111-b3b3-5569a04770d2", () => 50, () => 50, () => 20000));
            _setOffForX = new HardwareAction(Lang.Text.hardwarecontrol_set + Lang.Text.digitaliotogglelogic_off + Lang.Text.hardwarecontrol_for + " X ms", "c56fac0c-13fc-4d0e-b8c9-9f4d3cbd35e9", SetOffForX, new HardwareParameter(Lang.Text.hardwarecontrol_time, "de41592b-e2f1-457b-a66a-31e92321b6ca", () => 50, () => 50, () => 20000));
        }

        private void InitializeComponentFix()
        {
            _tmrSetOff.Tick += _tmrSetOff_Tick;
            _tmrSetOn.Tick += _tmrSetOn_Tick;

            btnOff.Text = Lang.Text.digitaliotogglelogic_off;
            btnOn.Text = Lang.Text.digitaliotogglelogic_on;
            btnOff.Image = "SelmeVel.Resources.toggle_off.png";
            btnOn.Image = "SelmeVel.Resources.toggle_on.png";
        }

        void SetOn()
        {
            _tmrSetOff.Enabled = false;
            _sensor.SetStatus(true);
            btnOn.Flash();
        }

        void SetOff()
        {
            _tmrSetOn.Enabled = false;
            _sensor.SetStatus(false);
            btnOff.Flash();
        }

        void SetOnForX(ActionValue val)
        {
            SetOn();
            // A Windows Forms timer throws for an Interval below 1. A value of 2000 makes the tick
            // call SetOff about two seconds later.
            _tmrSetOn.Interval = val.Value;
            _tmrSetOn.Enabled = true;
        }

        void SetOffForX(ActionValue val)
        {
            SetOff();
            _tmrSetOff.Interval = val.Value;
            _tmrSetOff.Enabled = true;
        }

        void _tmrSetOn_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before SetOff so the tick acts only once; SetOff also stops
            // this same timer.
            _tmrSetOn.Enabled = false;
            SetOff();
        }

        void _tmrSetOff_Tick(object sender, EventArgs e)
        {
            _tmrSetOff.Enabled = false;
            SetOn();
        }

        public override IEnumerable<HardwareAction> HardwareActions
        {
            get
            {
                // The base class's actions come first, then the four on/off actions in this fixed
                // order.
                foreach(HardwareAction ha in base.HardwareActions)
                    yield return ha;
                yield return _setOn;
                yield return _setOff;
                yield return _setOffForX;
                yield return _setOnForX;
            }
        }

        private void btnOff_Click(object sender, EventArgs e)
        {
            SetOff();
        }

        private void btnOn_Click(object sender, EventArgs e)
        {
            SetOn();
        }

    }
}
