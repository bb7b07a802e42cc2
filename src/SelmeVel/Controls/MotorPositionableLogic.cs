/*
 * Drives a positionable motor from a panel with two stored targets, a slider, a home button and a
 * repeat toggle, and publishes run and home actions, home and repeat events and a live position
 * parameter. The constructor builds the hardware objects first, then the controls, and only then
 * hooks the motor's events, so the handlers can raise events from the start. Runs go through
 * Motor.Run, and RunTo also flashes the button that matches the target. Repeat mode moves back and
 * forth between the two targets, and each motor Stopped event starts the next leg until repeat is
 * toggled off.
 */
using System;
using System.Collections.Generic;
using SelmeVel.Controls;
using GarviBex = GarviBexMiddleware.GarviBex;
using Ppb;
using SelmeVel.Lang;
using SelmeVel.Data;

namespace SelmeVel.Controls
{
    public partial class MotorPositionableLogic : MotorLogicBase
    {
        private HardwareEvent _homed;
        private HardwareEvent _homeRequested;
        private HardwareEvent _repeatStarted;
        private HardwareEvent _repeatStopped;
        private HardwareAction _run;
        private HardwareAction _home;
        private HardwareParameter _position;

        /// <summary>
        /// Set only by ToggleRepeat; Motor_Stopped reads it to decide whether to start another leg.
        /// </summary>
        private bool _repeatMode;

        public MotorPositionableLogic(bController owner, GarviBex.IHardwareManager hardwareManager, GarviBex.MotorWrapper motor)
            : base(owner, hardwareManager, motor)
        {
            // The hardware objects are created before InitializeMotor subscribes to the motor, so
            // the handlers find them already built.
            InitializeHardwareEventActionsParameters();
            InitializeComponent();
            // Runs after InitializeComponent and replaces the designer's fixed labels;
            // InitializeComponentFix likewise replaces the designer's null images.
            InitializeLang();
            InitializeComponentFix();

            InitializeMotor();

            RefreshValues();
        }

        private void InitializeMotor()
        {
            Motor.Homed += Motor_Homed;
            Motor.HomeRequested += Motor_HomeRequested;
            Motor.Stopped += Motor_Stopped;
        }

        void Motor_HomeRequested(object sender, GarviBex.MotorWrapper.MotorEventArgs e)
        {
            _homeRequested.Raise();
        }

        void Motor_Homed(object sender, GarviBex.MotorWrapper.MotorEventArgs e)
        {
            _homed.Raise();
        }

        /// <summary>
        /// The position getters are lambdas, so each read returns the motor's current position and
        /// limits rather than values captured here.
        /// </summary>
        private void InitializeHardwareEventActionsParameters()
        {
            // Actions
            _run = new HardwareAction(Lang.Text.hardwarecontrol_runPosition, "d5d9e439-8670-4ab7-afcb-ebba504f60d3", RunTo,
                new HardwareParameter(Lang.Text.motorpositionablelogic_pos, "ede49375-23d2-43b4-8811-62361b6e91cc", () => Motor.Motor.Position, () => Motor.Motor.ValueLimit.Min, () => Motor.Motor.ValueLimit.Max));

            _home = new HardwareAction(Lang.Text.hardwarecontrol_home, "d7d6eedb-faad-44d6-a02f-3925b95a4eb9", Home);

            // Events
            _homed = new HardwareEvent(Owner, Lang.Text.hardwarecontrol_homed, "1cf6d3bc-7218-4656-b355-01515173532e");
            // Each name joins two translated words, and the second word is lowercased for the
            // repeat events.
            _homeRequested = new HardwareEvent(Owner, Lang.Text.hardwarecontrol_home + " " + Lang.Text.hardwarecontrol_requested, "fa136db5-c9b2-41fe-98af-c384290c1170");
            _repeatStarted = new HardwareEvent(Owner, Lang.Text.hardwarecontrol_repeat + " " + Lang.Text.hardwarecontrol_started.ToLower(), "41bf74ce-4fff-4529-aa53-dfbede4473f0");
            _repeatStopped = new HardwareEvent(Owner, Lang.Text.hardwarecontrol_repeat + " " + Lang.Text.hardwarecontrol_stopped.ToLower(), "f54e78d3-7748-4228-9368-2f1b9849d4d6");
            _position = new HardwareParameter(Lang.Text.motorpositionablelogic_pos, "94e14fde-ab9b-49ad-9290-664423aa64af", () => Motor.Motor.Position, () => Motor.Motor.ValueLimit.Min, () => Motor.Motor.ValueLimit.Max);
        }

        private void InitializeLang()
        {
            valPosA.Text = Lang.Text.motorpositionablelogic_pos + " A:";
            valPosB.Text = Lang.Text.motorpositionablelogic_pos + " B:";
            btnRepeat.Text = Lang.Text.hardwarecontrol_repeat;
            btnHome.Text = Lang.Text.hardwarecontrol_home;
        }

        private void RefreshValues()
        {
            // In this chained assignment, the slider range takes the motor limits and both targets
            // start at them. For example, limits -50..200 give A = -50, B = 200 and a slider
            // spanning -50..200, set to the current position.
            valPosA.Value = valueSlider.Min = Motor.Motor.ValueLimit.Min;
            valPosB.Value = valueSlider.Max = Motor.Motor.ValueLimit.Max;
            valueSlider.Value = Motor.Motor.Position;
        }

        private void InitializeComponentFix()
        {
            btnPosA.Image = "SelmeVel.Resources.set_param.png";
            btnPosB.Image = "SelmeVel.Resources.set_param.png";
            btnRepeat.Image = "SelmeVel.Resources.repeat.png";
        }

        #region Control

        private void RunTo(ActionValue param)
        {
            Motor.Run(param.Value);

            // Exact equality picks the button to flash, and a target that matches neither, such as
            // a slider drop, flashes both.
            if (param.Value == valPosA.Value)
                btnPosA.Flash();
            else if (param.Value == valPosB.Value)
                btnPosB.Flash();
            else
            {
                btnPosA.Flash();
                btnPosB.Flash();
            }
        }

        private void ToggleRepeat()
        {
            // Turning repeat on starts the first leg at once, and turning it off only raises the
            // event without stopping a move in progress.
            _repeatMode = !_repeatMode;
            btnRepeat.Checked = _repeatMode;
            if (_repeatMode)
            {
                _repeatStarted.Raise();
                RepeatLogic();
            }
            else
            {
                _repeatStopped.Raise();
            }
        }

        private void RepeatLogic()
        {
            // Goes to B only when the motor sits exactly on A, and to A otherwise. With A = 10 and
            // B = 90, a motor at 10 runs to 90, and the next Stopped sends it back to 10. A motor
            // stopped anywhere else goes to A first.
            RunTo(Motor.Motor.Position == valPosA.Value ? valPosB.Value : valPosA.Value);
            btnRepeat.Flash();
        }

        void Motor_Stopped(object sender, GarviBex.MotorWrapper.MotorEventArgs e)
        {
            // Repeat mode keeps cycling because of this check, which starts the next leg on each
            // stop while the flag stays set.
            if (_repeatMode)
                RepeatLogic();

            // The slider follows the position reported with the stop event.
            valueSlider.Value = e.Motor.Position;
        }

        private void Home()
        {
            Motor.Home();

            btnHome.Flash();
        }

        #endregion

        #region 'Events'

        private void btnHome_Click(object sender, EventArgs e)
        {
            Home();
        }

        private void btnPosA_Click(object sender, EventArgs e)
        {
            // Moves only to a valid value within the motor limits, and otherwise flashes the field
            // instead.
            if (valPosA.Valid && math.Between(valPosA.Value, Motor.Motor.ValueLimit.Min, Motor.Motor.ValueLimit.Max))
                Motor.Run(valPosA.Value);
            else
                valPosA.FlashInvalid();
        }

        private void btnPosB_Click(object sender, EventArgs e)
        {
            if (valPosB.Valid && math.Between(valPosB.Value, Motor.Motor.ValueLimit.Min, Motor.Motor.ValueLimit.Max))
                Motor.Run(valPosB.Value);
            else
                valPosB.FlashInvalid();
        }

        private void btnRepeat_Click(object sender, EventArgs e)
        {
            ToggleRepeat();
        }

        /// <summary>
        /// The iterator yields the objects built in the constructor, in this order, each time it is
        /// enumerated.
        /// </summary>
        public override IEnumerable<HardwareAction> HardwareActions
        {
            get
            {
                yield return _run;
                yield return _home;
            }
        }

        public override IEnumerable<HardwareEvent> HardwareEvents
        {
            get
            {
                yield return _homeRequested;
                yield return _homed;
                yield return _repeatStarted;
                yield return _repeatStopped;
            }
        }

        public override IEnumerable<HardwareParameter> HardwareParameters
        {
            get
            {
                yield return _position;
            }
        }

        #endregion

        /// <summary>
        /// The motor moves only when the slider is released, to the slider's value at that moment.
        /// </summary>
        private void valueSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            RunTo(valueSlider.Value);
        }
    }
}
