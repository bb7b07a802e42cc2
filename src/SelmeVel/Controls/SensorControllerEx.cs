/*
 * Panel control that shows one digital input: it wraps the given DigitalIO in a SensorWrapper,
 * mirrors its Active flag on a status lamp and its name in the title, and republishes each status
 * change as the hardware events listed by HardwareEvents.
 */
using System;
using Ppb;
using Ppb.Controls;
using Ppb.Drawing;
using SelmeVel.Data;
using GarviBexMiddleware.GarviBex;
using SelmeVel.Lang;
using System.Collections.Generic;

namespace SelmeVel.Controls {
    public partial class SensorControllerEx : bController, IHardwareEventProvider {
        private SensorWrapper _sensor;

        protected SensorControllerEx()
            : base() {
                InitializeComponent();
        }

        public SensorControllerEx(HardwareControlPanel controlPanel, GarviBexMiddleware.GarviBex.IHardwareManager hardwareManager, GarviBexMiddleware.GarviBex.DigitalIO sensor)
            : base(controlPanel, hardwareManager) {
            InitializeComponent();
            // The events must exist before the status handler is attached, since a status change
            // raises them.
            InitializeHardwareEventActions();
            _sensor = new SensorWrapper(sensor, hardwareManager);
            _sensor.StatusChanged += new EventHandler(_sensor_StatusChanged);
            // Sets the initial lamp state and title without raising any event.
            RefreshSensor();

        }

        private void _sensor_StatusChanged(object sender, EventArgs e) {
            // Status changes may arrive off the UI thread; the handler re-enters itself through
            // Invoke so that events and display updates run on the control's thread.
            if (this.InvokeRequired) {
                this.Invoke(new EventHandler(_sensor_StatusChanged), sender, e);
                return;
            }
            if (_sensor.Sensor.Active) {
                _turnOn.Raise();
            } else {
                _turnOff.Raise();
            }
            // Toggle fires on every change, after either turn on or turn off.
            _toggle.Raise();
            RefreshSensor();
        }

        private void RefreshSensor() {
            bdStatus.State = _sensor.Sensor.Active;
            Title = _sensor.Name;
        }

        public override String Path {
            get {
                return _sensor.FullName;
            }
        }

        public override bController.ControllerType TypeController {
            get {
                return bController.ControllerType.DigitalI;
            }
        }

        public IEnumerable<HardwareEvent> HardwareEvents{
            get{
                yield return _turnOn;
                yield return _turnOff;
                yield return _toggle;
            }
        }
    }
}
