    /*
     * Shows the on/off state of one digital I/O point in a controller panel and publishes that
     * state as hardware events and a parameter. The constructor builds the indicator, creates the
     * turn-on, turn-off and toggle events and the state parameter, wraps the sensor, and
     * subscribes to its StatusChanged event. It then adds on/off and toggle child logics that
     * share the same wrapper. Each status change is handled on the UI thread, raises the matching
     * events and redraws the indicator and title. Dispose detaches the handler before disposing
     * the wrapper.
     */
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Ppb.Controls;
    using Ppb.Drawing;

    using System.Xml.XPath;

    using SelmeVel.Data;
    using SelmeVel.Lang;

    using GarviBexMiddleware.GarviBex;

    namespace SelmeVel.Controls
    {
        /// <summary>
        /// Controller for Digital I/O.
        /// </summary>
        public class DigitalIOController : bControllerWithChildren
        {
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Detaching first means no further status change reaches this control while it
                    // and the wrapper are being torn down.
                    _sensor.StatusChanged -= _sensor_StatusChanged;

                    _sensor.Dispose();
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }

            #region Component Designer generated code

            /// <summary> 
            /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
            /// il contenuto del metodo con l'editor di codice.
            /// </summary>
            private void InitializeComponent()
            {
                this.bdStatus = new Ppb.Controls.BoolDisplay();
                this.pnlInfo.SuspendLayout();
                this.pnlHeader.SuspendLayout();
                this.SuspendLayout();
                // 
                // pnlInfo
                // 
                this.pnlInfo.Controls.Add(this.bdStatus);
                this.pnlInfo.Controls.SetChildIndex(this.lblName, 0);
                this.pnlInfo.Controls.SetChildIndex(this.bdStatus, 0);
                // 
                // lblName
                // 
                this.lblName.Size = new System.Drawing.Size(154, 35);
                // 
                // bdStatus
                // 
                this.bdStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))); 
                this.bdStatus.BorderColor = System.Drawing.Color.Black;
                this.bdStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.bdStatus.DoubleBuffered = true;
                this.bdStatus.Location = new System.Drawing.Point(136, 5);
                this.bdStatus.Name = "bdStatus";
                this.bdStatus.OffColor = System.Drawing.Color.Red;
                this.bdStatus.OnColor = System.Drawing.Color.Green;
                this.bdStatus.Size = new System.Drawing.Size(24, 24);
                this.bdStatus.SkinCategory = "";
                this.bdStatus.SkinKey = "";
                this.bdStatus.State = true;
                this.bdStatus.TabIndex = 2;
                this.bdStatus.Text = "boolDisplay1";
                // 
                // DigitalIOController
                // 
                this.Name = "DigitalIOController";
                this.pnlInfo.ResumeLayout(false);
                this.pnlHeader.ResumeLayout(false);
                this.ResumeLayout(false);

            }

            #endregion

            private System.ComponentModel.IContainer components = null;
            private BoolDisplay bdStatus;

            public DigitalIOController(HardwareControlPanel controlPanel, IHardwareManager hardwareManager, DigitalIO sensor)
                : base(controlPanel, hardwareManager)
            {
                InitializeComponent();
                InitializeComponentFix();

                // The events must exist before the StatusChanged subscription below, because the
                // handler raises them. The state lambda reads _sensor only when it is evaluated,
                // so assigning _sensor afterwards works.
                InitializeHardwareEventActionsParameters();
                
                _sensor = new SensorWrapper(sensor, hardwareManager);

                _sensor.StatusChanged += _sensor_StatusChanged;
                
                // Sets the indicator and title once here, since the handler only runs on later
                // changes.
                RefreshSensor();

                // Both child logics receive the same wrapper, so their actions and this indicator
                // work on one sensor.
                Children.Add(new DigitalIOOnOffLogic(this, hardwareManager, _sensor));
                Children.Add(new DigitalIOToggleLogic(this, hardwareManager, _sensor));
            }

            private void InitializeComponentFix()
            {
            }

            private void InitializeHardwareEventActionsParameters()
            {
                _toggle = new HardwareEvent(this, Lang.Text.digitaliotogglelogic_toggle, "fe3f09af-9555-4181-a971-9a095bc349b4");
                _turnOff = new HardwareEvent(this, Lang.Text.hardwarecontrol_turnoff, "abaaef71-d808-4cef-87b1-8d4d764a0dcd");
                _turnOn = new HardwareEvent(this, Lang.Text.hardwarecontrol_turnon, "6888ee29-0e1f-4d3e-84ad-739e390db19d");
                // The state parameter reads 1 while the sensor is active and 0 otherwise, with a
                // fixed range of 0 to 1.
                _state = new HardwareParameter(
                     Lang.Text.hardwarecontrol_state, "4eebb5cd-c84a-4331-a321-c3a103f4cb6f",
                     () => _sensor.Sensor.Active ? 1 : 0,
                     () => 0,
                     () => 1);
            }

            private void _sensor_StatusChanged(object sender, EventArgs e)
            {
                // StatusChanged may come from another thread, so Invoke re-runs this handler
                // synchronously on the UI thread with the same arguments.
                if (InvokeRequired)
                {
                    Invoke(new EventHandler(_sensor_StatusChanged), sender, e);
                }
                else
                {
                    if (_sensor.Sensor.Active)
                    {
                        _turnOn.Raise();
                    }
                    else
                    {
                        _turnOff.Raise();
                    }

                    // Toggle fires on every change in addition to the on or off event, so a sensor
                    // becoming active raises turn-on and then toggle.
                    _toggle.Raise();

                    RefreshSensor();
                }
            }

            private void RefreshSensor()
            {
                bdStatus.State = _sensor.Sensor.Active;
                Title = _sensor.Name;
            }

            SensorWrapper _sensor;

            public override string Path
            {
                get
                {
                    return _sensor.FullName;
                }
            }

            public override ControllerType TypeController
            {
                get
                {
                    return ControllerType.DigitalIO;
                }
            }

            HardwareEvent _turnOn;
            HardwareEvent _turnOff;
            HardwareEvent _toggle;

            public override IEnumerable<HardwareEvent> HardwareEvents
            {
                get
                {
                    // Base events come first, followed by turn-on, turn-off and toggle in that
                    // order.
                    foreach (HardwareEvent he in base.HardwareEvents)
                    {
                        yield return he;
                    }
                    yield return _turnOn;
                    yield return _turnOff;
                    yield return _toggle;
                }
            }

            HardwareParameter _state;

            public override IEnumerable<HardwareParameter> HardwareParameters
            {
                get
                {
                    // The state parameter is added after whatever the base class reports.
                    foreach (HardwareParameter hp in base.HardwareParameters)
                    {
                        yield return hp;
                    }
                    yield return _state;
                }
            }
        }
    }
