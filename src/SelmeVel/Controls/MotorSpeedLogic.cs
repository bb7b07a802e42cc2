    /*
     * Lets the user set a motor's speed from a numeric input and a set button, and offers the same
     * operation as a hardware action. Both routes end in SetSpeed, which writes the speed to the
     * motor wrapper, echoes it into the input and flashes the button. The action's parameter
     * reports the current speed and takes its range from the motor's speed limits, which are read
     * each time the lambdas run.
     */
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Ppb.Controls;
    using Ppb.Drawing;
    using Ppb.GuiShared.Controls;

    using System.Xml.XPath;

    using GarviBexMiddleware.GarviBex;

    using SelmeVel.Data;
    using SelmeVel.Lang;

    namespace SelmeVel.Controls
    {
        public partial class MotorSpeedLogic : MotorLogicBase
        {
            HardwareAction _setSpeed;

            public MotorSpeedLogic(bController owner, IHardwareManager hardwareManager, MotorWrapper motor)
                : base(owner, hardwareManager, motor)
            {
                InitializeComponent();

                InitializeLang();
                InitializeComponentFix();

                // This runs after the base constructor has stored Motor, which the parameter
                // lambdas read.
                InitializeHardwareEventActionsParameters();

                RefreshValues();
            }

            private void InitializeHardwareEventActionsParameters()
            {
                _setSpeed =
                    new HardwareAction(
                        Lang.Text.hardwarecontrol_set + Lang.Text.hardwarecontrol_speed,
                        "fc4c2bb8-a9d1-4149-9667-86b78d37c36f",
                        SetSpeed,
                        new HardwareParameter(Lang.Text.hardwarecontrol_speed, "a4d4d488-2962-4608-8bbe-d1f8410bace7",
                          () => { return Motor.Speed; },
                          () => { return Motor.Motor.SpeedLimit.Min; },
                          () => { return Motor.Motor.SpeedLimit.Max; }));
            }

            private void SetSpeed(ActionValue value)
            {
                Motor.Speed = value.Value;

                valSpeed.Value = value.Value;

                btnSetSpeed.Flash();
            }

            private void InitializeLang()
            {
                valSpeed.Text = Lang.Text.hardwarecontrol_speed + ":";
            }

            private void RefreshValues()
            {
                valSpeed.Value = Motor.Speed;
            }

            private void InitializeComponentFix()
            {
                btnSetSpeed.Image = "SelmeVel.Resources.set_param.png";
            }

            private void btnSetSpeed_Click(object sender, EventArgs e)
            {
                // An entry is applied only if it is valid and lies within the motor's speed
                // limits. With limits of 0 to 1500, typing 2000 leaves the motor unchanged and
                // flashes the input as invalid.
                if (valSpeed.Valid && Ppb.math.Between(valSpeed.Value, Motor.Motor.SpeedLimit.Min, Motor.Motor.SpeedLimit.Max))
                {
                    SetSpeed(valSpeed.Value);
                }
                else
                {
                    valSpeed.FlashInvalid();
                }
            }
            
            /// <summary>
            /// Yields only the set-speed action, and nothing from the base class is included.
            /// </summary>
            public override IEnumerable<HardwareAction> HardwareActions
            {
                get
                {
                    yield return _setSpeed;
                }
            }
        }
    }
