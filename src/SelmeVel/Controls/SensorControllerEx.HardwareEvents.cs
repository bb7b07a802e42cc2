/*
 * Creates the three hardware events this sensor control exposes (toggle, turn off and turn on),
 * each with a localized display text, this control as owner and a fixed identifier string.
 */
using SelmeVel.Lang;
using SelmeVel.Data;
using GarviBexMiddleware.GarviBex;

namespace SelmeVel.Controls{
    public partial class SensorControllerEx{
        
        HardwareEvent _turnOn;
        HardwareEvent _turnOff;
        HardwareEvent _toggle;

        private void InitializeHardwareEventActions() {
            this._toggle = new HardwareEvent(this, SelmeVel.Lang.Text.digitaliotogglelogic_toggle, "92183d5b-12dd-474f-bee4-dda161b0bfca");
            this._turnOff = new HardwareEvent(this, SelmeVel.Lang.Text.hardwarecontrol_turnoff, "94044557-575a-4ac2-96ab-a5db65ca201c");
            this._turnOn = new HardwareEvent(this, SelmeVel.Lang.Text.hardwarecontrol_turnon, "03c832f9-1a04-49aa-8e17-ddc47dfcb704");
        }
    }
}
