/*
 * Shows one motor as a controller panel with status lights and a position label, and publishes its
 * state changes as named hardware events. The constructor wraps the motor and builds eight
 * HardwareEvent objects plus a speed HardwareParameter, each with a fixed identifier string. It
 * then subscribes to the wrapper's events and adds child logic controllers that depend on what the
 * motor supports. Each wrapper event handler sets the matching lights and raises its
 * HardwareEvent. Some handlers also re-read name, position and enabled state through
 * RefreshValues. Dispose detaches every handler before disposing the wrapper.
 */
using SelmeVel.Lang;
using SelmeVel.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarviBexMiddleware.GarviBex;
using Ppb.Controls;

namespace SelmeVel.Controls
{
    public class MotorControllerEx : bControllerWithChildren
    {
        #region PRIVATE_FIELDS

        private MotorWrapper _motor;
        private HardwareEvent _stopped;
        private HardwareEvent _stopRequested;
        private HardwareEvent _started;
        private HardwareEvent _startRequested;
        private HardwareEvent _enabled;
        private HardwareEvent _enableRequested;
        private HardwareEvent _disabled;
        private HardwareEvent _disableRequested;
        private HardwareParameter _speed;

        #endregion //PRIVATE_FIELDS

        #region CONSTRUCTORS

        /// <summary>
        /// This cTor is only for visualisation within the ViDE
        /// </summary>
        public MotorControllerEx()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. The designer controls must exist before InitializeMotor hides
        /// bdHomed and RefreshValues writes the labels. The HardwareEvent fields must exist before
        /// any subscribed handler can call Raise on them.
        /// </summary>
        public MotorControllerEx(HardwareControlPanel controlPanel, IHardwareManager hardwareManager, Motor motor)
            : base(controlPanel, hardwareManager)
        {
            InitializeComponent();
            _motor = new MotorWrapper(motor, hardwareManager);
            InitializeHardwareEventActionsParameters();
            InitializeMotor();
            RefreshValues();
        }

        #endregion //CONSTRUCTORS

        #region PRIVATE_METHODS

        private void InitializeHardwareEventActionsParameters()
        {
            // The identifier strings stay the same across runs, unlike the display names, which
            // come from the language resources.
            _stopped = new HardwareEvent(this, Lang.Text.hardwarecontrol_stopped, "0013aec3-a3b7-4585-a195-15e2b9ec4cd8");
            _stopRequested = new HardwareEvent(this,
                Lang.Text.hardwarecontrol_stop + ' ' + Lang.Text.hardwarecontrol_requested,
                "6b7cd85a-7de0-4e98-a634-ab26c3d5e3e4");
            _started = new HardwareEvent(this, Lang.Text.hardwarecontrol_started, "93ed0c8c-26d3-4f41-924a-5e44ee5995bc");
            _startRequested = new HardwareEvent(this,
                Lang.Text.hardwarecontrol_start + ' ' + Lang.Text.hardwarecontrol_requested,
                "5ea3df8b-9bae-4ce0-9167-6c4d23507a53");
            _enabled = new HardwareEvent(this, Lang.Text.hardwarecontrol_enabled, "2881f2b8-1ec2-495e-b2ed-cc9c58e75439");
            _enableRequested = new HardwareEvent(this,
                Lang.Text.hardwarecontrol_enable + ' ' + Lang.Text.hardwarecontrol_requested,
                "c14f1065-e537-4386-b349-701b9c05ecb8");
            _disabled = new HardwareEvent(this, Lang.Text.hardwarecontrol_disabled, "586f0324-5461-47a0-916c-970263526917");
            _disableRequested = new HardwareEvent(this,
                Lang.Text.hardwarecontrol_disable + ' ' + Lang.Text.hardwarecontrol_requested,
                "370dd98e-21d6-4417-84ce-89fafe01081c");
            // The three lambdas read the motor each time they are invoked, so the parameter
            // reports live speed and current limits rather than values captured here.
            _speed = new HardwareParameter(Lang.Text.hardwarecontrol_speed,
                "a6a3cabb-96ab-4faa-8949-029c461cb325", () => _motor.Motor.Speed,
                () => _motor.Motor.SpeedLimit.Min, () => _motor.Motor.SpeedLimit.Max);
        }

        private void InitializeMotor()
        {
            _motor.ThreadSyncControl = this;
            _motor.Stopped += _motor_Stopped;
            _motor.Disabled += _motor_Disabled;
            _motor.DisableRequested += _motor_DisableRequested;
            _motor.Enabled += _motor_Enabled;
            _motor.EnableRequested += _motor_EnableRequested;
            _motor.Started += _motor_Started;
            _motor.StartRequested += _motor_StartRequested;
            _motor.StopRequested += _motor_StopRequested;
            // Every motor gets speed logic. Start/stop and positioning logic are added only when
            // the motor reports those capabilities.
            Children.Add(new MotorSpeedLogic(this, RocObj, _motor));

            if (_motor.Motor.IsStartStop)
            {
                Children.Add(new MotorStartStopLogic(this, RocObj, _motor));
            }
            if (_motor.Motor.IsPositionable)
            {
                Children.Add(new MotorPositionableLogic(this, RocObj, _motor));
                // Home events are subscribed only for positionable motors. For any other motor the
                // homed light is hidden and never updated.
                _motor.HomeRequested += _motor_HomeRequested;
                _motor.Homed += _motor_Homed;
            }
            else
            {
                bdHomed.Visible = false;
            }
        }

        /// <summary>
        /// Start and stop requests share one pending light. It is set on either request and cleared
        /// by either the Started or the Stopped handler.
        /// </summary>
        void _motor_StopRequested(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdStartStopReq.State = true;
            _stopRequested.Raise();
        }

        void _motor_StartRequested(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdStartStopReq.State = true;
            _startRequested.Raise();
        }

        /// <summary>
        /// Clears the pending request light, because the requested start has completed.
        /// </summary>
        void _motor_Started(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdStarted.State = true;
            bdStartStopReq.State = false;
            _started.Raise();
        }

        /// <summary>
        /// Enable and disable requests share one pending light, in the same way as start and stop.
        /// </summary>
        void _motor_EnableRequested(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdEnableDisableReq.State = true;
            _enableRequested.Raise();
        }

        /// <summary>
        /// Refreshes after enabling so the position label and enabled light reflect the motor's
        /// reported state.
        /// </summary>
        void _motor_Enabled(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdEnabled.State = true;
            bdEnableDisableReq.State = false;
            _enabled.Raise();
            RefreshValues();
        }

        void _motor_DisableRequested(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdEnableDisableReq.State = true;
            _disableRequested.Raise();
        }

        void _motor_Disabled(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdEnabled.State = false;
            bdEnableDisableReq.State = false;
            _disabled.Raise();
        }

        /// <summary>
        /// The homed light is on while a home request is pending and turns off once homing
        /// completes. The position is re-read because homing moves the motor.
        /// </summary>
        void _motor_Homed(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdHomed.State = false;
            RefreshValues();
        }

        void _motor_HomeRequested(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdHomed.State = true;
        }

        void _motor_Stopped(object sender, MotorWrapper.MotorEventArgs e)
        {
            bdStarted.State = false;
            bdStartStopReq.State = false;
            _stopped.Raise();
            RefreshValues();
        }

        /// <summary>
        /// Reads values directly from the motor. The enabled light therefore follows Motor.Enabled
        /// here, whatever the last enable or disable event set.
        /// </summary>
        private void RefreshValues()
        {
            Title = _motor.Name;
            lblPosition.Text = _motor.Motor.Position.ToString();
            bdEnabled.State = _motor.Motor.Enabled;
        }

        /// <summary>
        /// When called off the UI thread, re-invokes itself on the UI thread and returns, so
        /// RefreshValues only ever touches the controls from the UI thread.
        /// </summary>
        private void _motor_InPosition(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(_motor_InPosition), new object[] { sender, e });
                return;
            }
            RefreshValues();
        }

        #endregion //PRIVATE_METHODS

        #region PROPERTIES

        public override string Path
        {
            get { return _motor.FullName; }
        }

        public override bController.ControllerType TypeController
        {
            get { return ControllerType.Motor; }
        }

        /// <summary>
        /// Yields the base class's events first, then the eight motor events in a fixed order.
        /// </summary>
        public override IEnumerable<HardwareEvent> HardwareEvents
        {
            get
            {
                foreach (var he in base.HardwareEvents)
                    yield return he;
                yield return _stopped;
                yield return _stopRequested;
                yield return _started;
                yield return _startRequested;
                yield return _enabled;
                yield return _enableRequested;
                yield return _disabled;
                yield return _disableRequested;
            }
        }

        public override IEnumerable<HardwareParameter> HardwareParameters
        {
            get
            {
                foreach (var hp in base.HardwareParameters)
                    yield return hp;
                yield return _speed;
            }
        }

        /// <summary>
        /// Adds nothing beyond the base class's actions.
        /// </summary>
        public override IEnumerable<HardwareAction> HardwareActions
        {
            get
            {
                foreach (var ha in base.HardwareActions)
                    yield return ha;
            }
        }

        #endregion //PROPERTIES

        #region DISPOSE

        protected override void Dispose(bool disposing)
        {
            // The handlers are detached before the wrapper is disposed, so no handler can run
            // against a disposed wrapper or this disposed control.
            if (disposing && _motor != null)
            {
                _motor.Stopped -= _motor_Stopped;
                _motor.Disabled -= _motor_Disabled;
                _motor.DisableRequested -= _motor_DisableRequested;
                _motor.Enabled -= _motor_Enabled;
                _motor.EnableRequested -= _motor_EnableRequested;
                _motor.Started -= _motor_Started;
                _motor.StartRequested -= _motor_StartRequested;
                _motor.StopRequested -= _motor_StopRequested;
                _motor.HomeRequested -= _motor_HomeRequested;
                _motor.Homed -= _motor_Homed;
                _motor.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion //DISPOSE

        #region COMPONENT_DESIGNER_GENERATED_CODE

        private void InitializeComponent()
        {
            this.lblPosition = new Ppb.GuiShared.Controls.cLabel();
            this.bdStartStopReq = new Ppb.Controls.BoolDisplay();
            this.bdStarted = new Ppb.Controls.BoolDisplay();
            this.bdEnableDisableReq = new Ppb.Controls.BoolDisplay();
            this.bdEnabled = new Ppb.Controls.BoolDisplay();
            this.bdHomed = new Ppb.Controls.BoolDisplay();
            this.pnlInfo.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChildrenToggle
            // 
            this.btnChildrenToggle.Size = new System.Drawing.Size(22, 45);
            // 
            // pnlChildren
            // 
            this.pnlChildren.Location = new System.Drawing.Point(0, 45);
            // 
            // pnlActions
            // 
            this.pnlActions.Location = new System.Drawing.Point(0, 45);
            // 
            // btnAddEvent
            // 
            this.btnAddEvent.Location = new System.Drawing.Point(23, -111);
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.bdStartStopReq);
            this.pnlInfo.Controls.Add(this.bdStarted);
            this.pnlInfo.Controls.Add(this.bdEnableDisableReq);
            this.pnlInfo.Controls.Add(this.bdEnabled);
            this.pnlInfo.Controls.Add(this.lblPosition);
            this.pnlInfo.Controls.Add(this.bdHomed);
            this.pnlInfo.Size = new System.Drawing.Size(230, 45);
            this.pnlInfo.Controls.SetChildIndex(this.bdHomed, 0);
            this.pnlInfo.Controls.SetChildIndex(this.lblPosition, 0);
            this.pnlInfo.Controls.SetChildIndex(this.bdEnabled, 0);
            this.pnlInfo.Controls.SetChildIndex(this.bdEnableDisableReq, 0);
            this.pnlInfo.Controls.SetChildIndex(this.bdStarted, 0);
            this.pnlInfo.Controls.SetChildIndex(this.bdStartStopReq, 0);
            this.pnlInfo.Controls.SetChildIndex(this.lblName, 0);
            // 
            // lblName
            // 
            this.lblName.Size = new System.Drawing.Size(199, 25);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Size = new System.Drawing.Size(300, 45);
            // 
            // lblPosition
            // 
            this.lblPosition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPosition.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular);
            this.lblPosition.Location = new System.Drawing.Point(75, 25);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(149, 20);
            this.lblPosition.SkinCategory = null;
            this.lblPosition.SkinKey = null;
            this.lblPosition.TabIndex = 1;
            this.lblPosition.Text = "1000000";
            // 
            // bdStartStopReq
            // 
            this.bdStartStopReq.BorderColor = System.Drawing.Color.Black;
            this.bdStartStopReq.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bdStartStopReq.DisplayChar = ' ';
            this.bdStartStopReq.DisplayType = Ppb.Controls.BoolDisplay.eDisplayType.ON_OFF;
            this.bdStartStopReq.DoubleBuffered = true;
            this.bdStartStopReq.Location = new System.Drawing.Point(6, 28);
            this.bdStartStopReq.Name = "bdStartStopReq";
            this.bdStartStopReq.OffColor = System.Drawing.Color.OrangeRed;
            this.bdStartStopReq.OnColor = System.Drawing.Color.GreenYellow;
            this.bdStartStopReq.Size = new System.Drawing.Size(5, 15);
            this.bdStartStopReq.SkinCategory = "";
            this.bdStartStopReq.SkinKey = "";
            this.bdStartStopReq.State = false;
            this.bdStartStopReq.TabIndex = 2;
            this.bdStartStopReq.Text = "boolDisplay1";
            // 
            // bdStarted
            // 
            this.bdStarted.BorderColor = System.Drawing.Color.Black;
            this.bdStarted.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bdStarted.DisplayChar = 'S';
            this.bdStarted.DisplayType = Ppb.Controls.BoolDisplay.eDisplayType.ON_OFF;
            this.bdStarted.DoubleBuffered = true;
            this.bdStarted.Location = new System.Drawing.Point(10, 28);
            this.bdStarted.Name = "bdStarted";
            this.bdStarted.OffColor = System.Drawing.Color.OrangeRed;
            this.bdStarted.OnColor = System.Drawing.Color.GreenYellow;
            this.bdStarted.Size = new System.Drawing.Size(15, 15);
            this.bdStarted.SkinCategory = "";
            this.bdStarted.SkinKey = "";
            this.bdStarted.State = false;
            this.bdStarted.TabIndex = 2;
            this.bdStarted.Text = "boolDisplay1";
            // 
            // bdEnableDisableReq
            // 
            this.bdEnableDisableReq.BorderColor = System.Drawing.Color.Black;
            this.bdEnableDisableReq.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bdEnableDisableReq.DisplayChar = ' ';
            this.bdEnableDisableReq.DisplayType = Ppb.Controls.BoolDisplay.eDisplayType.ON_OFF;
            this.bdEnableDisableReq.DoubleBuffered = true;
            this.bdEnableDisableReq.Location = new System.Drawing.Point(31, 28);
            this.bdEnableDisableReq.Name = "bdEnableDisableReq";
            this.bdEnableDisableReq.OffColor = System.Drawing.Color.OrangeRed;
            this.bdEnableDisableReq.OnColor = System.Drawing.Color.GreenYellow;
            this.bdEnableDisableReq.Size = new System.Drawing.Size(5, 15);
            this.bdEnableDisableReq.SkinCategory = "";
            this.bdEnableDisableReq.SkinKey = "";
            this.bdEnableDisableReq.State = false;
            this.bdEnableDisableReq.TabIndex = 2;
            this.bdEnableDisableReq.Text = "boolDisplay1";
            // 
            // bdEnabled
            // 
            this.bdEnabled.BorderColor = System.Drawing.Color.Black;
            this.bdEnabled.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bdEnabled.DisplayChar = 'E';
            this.bdEnabled.DisplayType = Ppb.Controls.BoolDisplay.eDisplayType.ON_OFF;
            this.bdEnabled.DoubleBuffered = true;
            this.bdEnabled.Location = new System.Drawing.Point(35, 28);
            this.bdEnabled.Name = "bdEnabled";
            this.bdEnabled.OffColor = System.Drawing.Color.OrangeRed;
            this.bdEnabled.OnColor = System.Drawing.Color.GreenYellow;
            this.bdEnabled.Size = new System.Drawing.Size(15, 15);
            this.bdEnabled.SkinCategory = "";
            this.bdEnabled.SkinKey = "";
            this.bdEnabled.State = false;
            this.bdEnabled.TabIndex = 2;
            this.bdEnabled.Text = "boolDisplay1";
            // 
            // bdHomed
            // 
            this.bdHomed.BorderColor = System.Drawing.Color.Black;
            this.bdHomed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bdHomed.DisplayChar = 'H';
            this.bdHomed.DisplayType = Ppb.Controls.BoolDisplay.eDisplayType.ON_OFF;
            this.bdHomed.DoubleBuffered = true;
            this.bdHomed.Location = new System.Drawing.Point(56, 28);
            this.bdHomed.Name = "bdHomed";
            this.bdHomed.OffColor = System.Drawing.Color.OrangeRed;
            this.bdHomed.OnColor = System.Drawing.Color.GreenYellow;
            this.bdHomed.Size = new System.Drawing.Size(15, 15);
            this.bdHomed.SkinCategory = "";
            this.bdHomed.SkinKey = "";
            this.bdHomed.State = false;
            this.bdHomed.TabIndex = 2;
            this.bdHomed.Text = "boolDisplay1";
            // 
            // MotorControllerEx
            // 
            this.Name = "MotorControllerEx";
            this.Size = new System.Drawing.Size(300, 45);
            this.pnlInfo.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The designer text on this label is only a sizing sample. RefreshValues overwrites it
        /// with the motor position.
        /// </summary>
        private Ppb.GuiShared.Controls.cLabel lblPosition;
        private IContainer components;

        private Ppb.Controls.BoolDisplay bdStartStopReq;
        private Ppb.Controls.BoolDisplay bdStarted;
        private Ppb.Controls.BoolDisplay bdEnableDisableReq;
        private Ppb.Controls.BoolDisplay bdEnabled;
        private Ppb.Controls.BoolDisplay bdHomed;

        #endregion //COMPONENT_DESIGNER_GENERATED_CODE
    }
}
