/*
 * Drives the controllers that a Machine's panel shows for each piece of hardware, and checks
 * lamps, titles, parameters and the order of raised hardware events. Each test stimulates a
 * controller from one of two sides: from the hardware side by setting Input.Active or calling
 * Axis.Enable, or from the user side by clicking named child buttons and firing hardware actions.
 * Record and Child are the shared helpers. Timed behaviour is checked with Ui.Pump, which pumps
 * the UI loop until a condition holds. Ui.Pump with a condition that never holds simply lets the
 * given limit run out, so later checks can show that nothing changed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GarviBexMiddleware.GarviBex;
using Ppb.Controls;
using Ppb.GuiShared.Controls;
using SelmeVel.Controls;
using SelmeVel.Data;
using Xunit;

namespace SelmeVel.Tests
{
    public class ControllerTests
    {
        /// <summary>
        /// Adds one handler per name through Machine.Event, which matches names with spaces
        /// ignored, and returns the list that those handlers fill. The list records events in the
        /// order they fire, so Record must be called before the step under test. Each lambda
        /// captures its own loop variable, so every handler adds its own name.
        /// </summary>
        private static List<string> Record(object provider, params string[] events)
        {
            var raised = new List<string>();
            foreach (string name in events)
                Machine.Event(provider, name).Raised += (s, e) => raised.Add(name);
            return raised;
        }

        /// <summary>
        /// Assert.Single fails the test when the controller holds no control of type T or more than
        /// one. Each call is therefore also a check that the logic panel exists exactly once.
        /// </summary>
        private static T Child<T>(bController controller) where T : Control
        {
            return Assert.Single(Ui.All<T>(controller));
        }

        [Fact]
        public void InputLampAndEventsFollowTheMachine()
        {
            using (var m = new Machine())
            {
                var input = m.Controller<SensorControllerEx>(m.Input);
                var raised = Record(input, "Turn on", "Turn off", "Toggle");

                // Only the hardware value changes here; the controller has to notice the change
                // itself.
                m.Input.Active = true;

                // A false-to-true change raises Turn on and then Toggle, and never raises Turn
                // off. The lamp and the title ("Closed") follow the same change.
                Assert.Equal(new[] { "Turn on", "Toggle" }, raised);
                Assert.True(Ui.Get<BoolDisplay>(input, "bdStatus").State);
                Assert.Equal("Closed", input.Title);
            }
        }

        [Fact]
        public void OutputOnOffActionsAndOnForATime()
        {
            using (var m = new Machine())
            {
                var output = m.Controller<DigitalIOController>(m.Output);
                var raised = Record(output, "Turn on", "Turn off");

                // The same on/off state can be reached two ways: through the hardware action and
                // through the buttons of the DigitalIOOnOffLogic child. Both paths raise the same
                // events.
                Machine.Action(output, "On").FireAction();
                Assert.True(m.Output.Active);
                Ui.Click(Ui.Get<Control>(Child<DigitalIOOnOffLogic>(output), "btnOff"));
                Assert.False(m.Output.Active);
                Assert.Equal(new[] { "Turn on", "Turn off" }, raised);

                // The argument 50 is the on-time. The output switches on at once and off again by
                // itself, and the State parameter then reads 0.
                Machine.Action(output, "Set On for X ms").FireAction(50);
                Assert.True(m.Output.Active);
                Assert.True(Ui.Pump(() => !m.Output.Active));
                Assert.Equal(0, Machine.Parameter(output, "State").Value);

                // A manual Off followed by On during a timed run must cancel the pending
                // switch-off. After 200 has been pumped, which is well past the 50 on-time, the
                // output is still on.
                Machine.Action(output, "Set On for X ms").FireAction(50);
                Ui.Click(Ui.Get<Control>(Child<DigitalIOOnOffLogic>(output), "btnOff"));
                Ui.Click(Ui.Get<Control>(Child<DigitalIOOnOffLogic>(output), "btnOn"));
                Ui.Pump(() => false, 200);
                Assert.True(m.Output.Active);
            }
        }

        [Fact]
        public void OutputTogglesAndRepeatsBlinking()
        {
            using (var m = new Machine())
            {
                var output = m.Controller<DigitalIOController>(m.Output);
                var toggle = Child<DigitalIOToggleLogic>(output);
                // On and off times of 30 each keep the blink short enough to see several toggles
                // within one pump.
                Ui.Get<NumericInput>(toggle, "valOn").Value = 30;
                Ui.Get<NumericInput>(toggle, "valOff").Value = 30;

                Ui.Click(Ui.Get<Control>(toggle, "btnToggle"));
                Assert.True(m.Output.Active);

                var states = new List<bool>();
                // Records the output's value at each Toggle event, so the test can show that
                // blinking passes through both states.
                Machine.Event(output, "Toggle").Raised += (s, e) => states.Add(m.Output.Active);
                Machine.Action(output, "Repeat On").FireAction();
                Assert.True(Ui.Pump(() => states.Count >= 4));
                Assert.Contains(true, states);
                Assert.Contains(false, states);

                // A manual toggle while repeating does not stop the blink: both states are still
                // seen afterwards.
                Ui.Click(Ui.Get<Control>(toggle, "btnToggle"));
                var seen = new HashSet<bool>();
                Assert.True(Ui.Pump(() => { seen.Add(m.Output.Active); return seen.Count == 2; }));

                // After Repeat Off, no further Toggle events may arrive during 200 of pumping.
                Machine.Action(output, "Repeat Off").FireAction();
                int count = states.Count;
                Ui.Pump(() => false, 200);
                Assert.Equal(count, states.Count);
            }
        }

        [Fact]
        public void MotorLampAndEventsFollowEnableFromTheMachine()
        {
            using (var m = new Machine())
            {
                var axis = m.Controller(m.Axis);
                var raised = Record(axis, "Enable requested", "Enabled", "Disabled");

                // One Enable raises two events (Enable requested, then Enabled) and one Disable
                // raises one. The bdEnabled lamp follows both.
                m.Axis.Enable();
                Assert.True(Ui.Get<BoolDisplay>(axis, "bdEnabled").State);
                m.Axis.Disable();

                Assert.False(Ui.Get<BoolDisplay>(axis, "bdEnabled").State);
                Assert.Equal(new[] { "Enable requested", "Enabled", "Disabled" }, raised);
                // The Speed parameter reads the motor's current speed, with no controller action
                // in between.
                m.Axis.Speed = 7;
                Assert.Equal(7, Machine.Parameter(axis, "Speed").Value);
            }
        }

        [Fact]
        public void MotorSpeedIsSetFromTheInputAndByTheAction()
        {
            using (var m = new Machine())
            {
                var speed = Child<MotorSpeedLogic>(m.Controller(m.Conveyor));

                Ui.Get<NumericInput>(speed, "valSpeed").Value = 20;
                Ui.Click(Ui.Get<Control>(speed, "btnSetSpeed"));
                // The speed is sent only when btnSetSpeed is clicked, not when the value is typed.
                Assert.Equal(20, m.Conveyor.Speed);

                // A speed set by the action is also written back into valSpeed, so the input and
                // the motor agree.
                Machine.Action(m.Controller(m.Conveyor), "Set Speed").FireAction(30);
                Assert.Equal(30, m.Conveyor.Speed);
                Assert.Equal(30, Ui.Get<NumericInput>(speed, "valSpeed").Value);
            }
        }

        [Fact]
        public void MotorRunsRightUntilStopped()
        {
            using (var m = new Machine())
            {
                var conveyor = m.Controller(m.Conveyor);
                var startStop = Child<MotorStartStopLogic>(conveyor);
                var raised = Record(conveyor, "Started", "Stopped");

                Ui.Click(Ui.Get<Control>(startStop, "btnRunPos"));
                Assert.True(Ui.Get<BoolDisplay>(conveyor, "bdStarted").State);
                // Position only starts growing while pumping, which shows that the motor moves
                // over time rather than in one step.
                Assert.True(Ui.Pump(() => m.Conveyor.Position > 0));
                Machine.Action(conveyor, "Stop").FireAction();
                int stoppedAt = m.Conveyor.Position;
                // The position read right after Stop must stay the same through 150 of pumping, so
                // Stop must halt the motor at once.
                Ui.Pump(() => false, 150);

                Assert.Equal(stoppedAt, m.Conveyor.Position);
                Assert.False(Ui.Get<BoolDisplay>(conveyor, "bdStarted").State);
                Assert.Equal(new[] { "Started", "Stopped" }, raised);
            }
        }

        [Fact]
        public void MotorRunsToPositionsHomesAndRepeats()
        {
            using (var m = new Machine())
            {
                // A high speed keeps every move below the pump limits.
                m.Axis.Speed = 100;
                var axis = m.Controller(m.Axis);
                var positioning = Child<MotorPositionableLogic>(axis);
                var raised = Record(axis, "Home requested", "Homed", "Repeat started", "Repeat stopped");

                // Position B lands on 1000 here, the top of the axis's 0..1000 position range.
                Ui.Click(Ui.Get<Control>(positioning, "btnPosB"));
                Assert.True(Ui.Pump(() => m.Axis.Position == 1000));
                Ui.Click(Ui.Get<Control>(positioning, "btnHome"));
                Assert.True(Ui.Pump(() => raised.Contains("Homed")));
                Assert.Equal(0, m.Axis.Position);

                // Started is recorded only from here on, so that the count covers just the repeat
                // run. By the first arrival at 1000, two Started events have been raised. The
                // return to 0 shows that the repeat runs back again; a second click on btnRepeat
                // ends it.
                var started = Record(axis, "Started");
                Ui.Click(Ui.Get<Control>(positioning, "btnRepeat"));
                Assert.True(Ui.Pump(() => m.Axis.Position == 1000));
                Assert.Equal(2, started.Count);
                Assert.True(Ui.Pump(() => m.Axis.Position == 0));
                Ui.Click(Ui.Get<Control>(positioning, "btnRepeat"));
                Assert.Equal(new[] { "Home requested", "Homed", "Repeat started", "Repeat stopped" }, raised);

                var slider = Ui.Get<MinMaxSlider>(positioning, "valueSlider");
                // A click in the slider's middle maps to 50% of its range. With Min 0 and Max 1000
                // that gives 500. With Min 200 it gives 200 + 0.5 × (1000 − 200) = 600, while
                // _percentValue stays 50.
                Ui.MouseDown(slider, slider.Width / 2);
                Ui.MouseUp(slider, slider.Width / 2);
                Assert.True(Ui.Pump(() => m.Axis.Position == 500));
                slider.Min = 200;
                Ui.MouseDown(slider, slider.Width / 2);
                Ui.MouseUp(slider, slider.Width / 2);
                Assert.True(Ui.Pump(() => m.Axis.Position == 600));
                Assert.Equal(50m, Ui.Get<decimal>(slider, "_percentValue"));

                // The action's argument is the target position, and the Pos parameter reports it
                // once the move ends.
                Machine.Action(axis, "Run to position").FireAction(250);
                Assert.True(Ui.Pump(() => m.Axis.Position == 250));
                Assert.Equal(250, Machine.Parameter(axis, "Pos").Value);
            }
            // A controller built without any motor must survive construction and Dispose without
            // throwing.
            new MotorControllerEx().Dispose();
        }

        [Fact]
        public void SpeedOrPositionOutsideTheMotorsLimitsIsNotSent()
        {
            using (var m = new Machine())
            {
                var speed = Child<MotorSpeedLogic>(m.Controller(m.Conveyor));
                var positioning = Child<MotorPositionableLogic>(m.Controller(m.Axis));
                var started = Record(m.Controller(m.Axis), "Started");

                // The conveyor's speed limit is 1..50 and the axis's position limit is 0..1000.
                // The values 51, −1 and 1001 each fall just outside these ranges, so none is sent:
                // the speed stays 1 and no move starts.
                Ui.Get<NumericInput>(speed, "valSpeed").Value = 51;
                Ui.Click(Ui.Get<Control>(speed, "btnSetSpeed"));
                Ui.Get<NumericInput>(positioning, "valPosA").Value = -1;
                Ui.Click(Ui.Get<Control>(positioning, "btnPosA"));
                Ui.Get<NumericInput>(positioning, "valPosB").Value = 1001;
                Ui.Click(Ui.Get<Control>(positioning, "btnPosB"));

                Assert.Equal(1, m.Conveyor.Speed);
                Assert.Empty(started);
            }
        }
    }
}
