/*
 * Extends bLogic with a settable motor reference: the constructor hands owner and hardware manager
 * to the base, runs designer setup, then stores the motor.
 */
using System.Windows.Forms;
using GarviBexMiddleware.GarviBex;
using SelmeVel.Data;

namespace SelmeVel.Controls {
    public partial class MotorLogicBase : bLogic {

        public MotorWrapper Motor {
            get;
            set;
        }

        public MotorLogicBase(bController owner, IHardwareManager hardwareManager, MotorWrapper motor)
            : base(owner, hardwareManager) {
                InitializeComponent();
                Motor = motor;
        }
    }
}
