/*
 * Tests NotificationHandler, which watches a StateManager's alarms and requests and shows them as
 * ScreenError controls on a host form. It keeps count buttons per severity and has hide-all and
 * clear-all buttons. It raises MachineError and MachineErrorClear. Answers given on a screen go
 * back to the StateManager as responses carrying the alarm's or request's index. Texts gives the
 * handler a ResourceManager in which only the key t7 resolves to a text.
 */
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using GarviBexMiddleware.GarviBex;
using Ppb.Controls;
using Xunit;

namespace SelmeVel.Tests
{
    public class NotificationTests
    {
        /// <summary>The host's alarm and request texts: a title for alarm handler 7 only.</summary>
        private class Texts : ResourceManager
        {
            public override string GetString(string name)
            {
                // Every other name returns null, and GetObject always returns null.
                return name == "t7" ? "Gripper" : null;
            }

            public override object GetObject(string name)
            {
                return null;
            }
        }

        private static ScreenError[] Shown(Form host)
        {
            return host.Controls.OfType<ScreenError>().ToArray();
        }

        private static void Answer(ScreenError screen, MessageBoxResult result)
        {
            // Answer buttons are recognised by a MessageBoxResult in their Tag, and the matching
            // button is clicked.
            Ui.Click(Ui.All<pButton>(screen).Single(b => b.Tag is MessageBoxResult && (MessageBoxResult)b.Tag == result));
        }

        [Fact]
        public void AlarmsAndRequestsAreShownCountedAnsweredAndCleared()
        {
            // The alarm is raised before the handler exists, so the handler must pick up alarms
            // that are already open when it is built. The request is raised afterwards.
            var machine = new StateManager();
            int alarm = machine.RaiseAlarm(
                new MachineAlarm() { Id = 101, AlarmHandlerId = 7, Severity = AlarmSeverity.Error, Message = "Gripper not closed", Buttons = AlarmButtons.OkCancel },
                new AlarmDetails() { Level = 1, Id = 5, Message = "Sensor stayed off" });
            using (var host = new Form() { ClientSize = new Size(1280, 800) })
            {
                host.Show();
                var handler = new NotificationHandler(machine, host, new Texts(), new Texts());
                int errors = 0, clears = 0;
                handler.MachineError += (s, e) => errors++;
                handler.MachineErrorClear += (s, e) => clears++;
                int request = machine.RaiseRequest(new MachineRequest() { Id = 201, Message = "Load part {0}", ContextInfo = "A-17", Buttons = AlarmButtons.YesNo });

                // One Error alarm raises MachineError once. The request is counted under btnInfo,
                // so both counts read 1.
                Assert.Equal(1, errors);
                Assert.Equal("1", Ui.Get<pButton>(handler, "btnError").Text);
                Assert.Equal("1", Ui.Get<pButton>(handler, "btnInfo").Text);
                var alarmScreen = Shown(host).Single(x => x.ScreenMode == ScreenError.eScreenMode.Alarm);
                var requestScreen = Shown(host).Single(x => x.ScreenMode == ScreenError.eScreenMode.Request);
                Assert.Equal("Gripper", alarmScreen.Title);
                // The request's message "Load part {0}" is filled with its ContextInfo, giving
                // "Load part A-17". The alarm title comes from Texts key t7.
                Assert.Equal("Load part A-17", requestScreen.Message);
                Ui.Click(Ui.Get<Control>(alarmScreen, "btnDetails"));
                Assert.Contains("Sensor stayed off", Ui.Get<TextBox>(alarmScreen, "txtErrorDetails").Text);

                // btnHideAll works as a toggle: the first click hides both screens, and the second
                // shows them again.
                Ui.Click(Ui.Get<Control>(handler, "btnHideAll"));
                Assert.Empty(Shown(host));
                Ui.Click(Ui.Get<Control>(handler, "btnHideAll"));
                Assert.Equal(2, Shown(host).Length);

                // Answering the alarm sends its index to AlarmResponses, removes its screen and
                // sets the error count to 0. MachineErrorClear waits, because the request is still
                // open.
                Answer(alarmScreen, MessageBoxResult.Ok);
                Assert.Equal(alarm, machine.AlarmResponses.Single(x => x.Result == MessageBoxResult.Ok).Index);
                Assert.Equal(new[] { requestScreen }, Shown(host));
                Assert.Equal("0", Ui.Get<pButton>(handler, "btnError").Text);
                Assert.Equal(0, clears);

                // Once the last open item is answered, MachineErrorClear fires once.
                Answer(requestScreen, MessageBoxResult.Yes);
                Assert.Equal(request, machine.RequestResponses.Single(x => x.Result == MessageBoxResult.Yes).Index);
                Assert.Empty(Shown(host));
                Assert.Equal(1, clears);

                // After Dispose, the handler no longer reacts to new alarms, and its buttons are
                // gone from the host.
                handler.Dispose();
                machine.RaiseAlarm(new MachineAlarm() { Id = 102, AlarmHandlerId = 7 });
                Assert.Empty(Shown(host));
                Assert.DoesNotContain(Ui.Get<Control>(handler, "btnHideAll"), host.Controls.Cast<Control>());
            }
        }

        [Fact]
        public void ASingleInfoAlarmIsCountedPickedAndItsClearButtonGoesWhenTheMachineClearsIt()
        {
            var machine = new StateManager();
            int alarm = machine.RaiseAlarm(new MachineAlarm() { Id = 3, AlarmHandlerId = 1, Severity = AlarmSeverity.Info });
            using (var host = new Form() { ClientSize = new Size(1280, 800) })
            {
                host.Show();
                // The clear-all button appears only with ShowClearButton set to true.
                var handler = new NotificationHandler(machine, host, new Texts(), new Texts()) { ShowClearButton = true };
                Assert.Equal("1", Ui.Get<pButton>(handler, "btnInfo").Text);

                // With the screens hidden, btnInfo shows the single Info alarm on its own.
                Ui.Click(Ui.Get<Control>(handler, "btnHideAll"));
                Ui.Click(Ui.Get<Control>(handler, "btnInfo"));
                Assert.Single(Shown(host));

                var clearAll = Ui.Get<pButton>(handler, "btnClearAll");
                Assert.True(clearAll.Enabled);
                // When the machine clears the alarm itself, clear-all is disabled and parked at
                // Left equal to the host's width.
                machine.ResponseToError(new AlarmResponse(alarm, MessageBoxResult.Ok));
                Assert.False(clearAll.Enabled);
                Assert.Equal(host.Width, clearAll.Left);
            }
        }

        [Fact]
        public void ScreensAreOrderedAndCountedBySeverityAndPickedFromTheButtons()
        {
            var machine = new StateManager();
            foreach (var severity in new[] { AlarmSeverity.Warning, AlarmSeverity.Error, AlarmSeverity.Critical })
                machine.RaiseAlarm(new MachineAlarm() { Id = 1, AlarmHandlerId = 1, Severity = severity });
            machine.RaiseRequest(new MachineRequest() { Id = 2 });
            using (var host = new Form() { ClientSize = new Size(1280, 800) })
            {
                host.Show();
                var handler = new NotificationHandler(machine, host, new Texts(), new Texts());

                // Critical is counted with Error, giving "2". Warning gives "1", and the request
                // is counted under Info.
                Assert.Equal(new[] { "2", "1", "1" }, new[] { "btnError", "btnWarning", "btnInfo" }.Select(b => Ui.Get<pButton>(handler, b).Text));
                // Only the three alarm screens are shown, and the request gets no screen. The
                // first screen shown is not the Warning.
                Assert.Equal(3, Shown(host).Length);
                Assert.DoesNotContain(Shown(host), x => x.ScreenMode == ScreenError.eScreenMode.Request);
                Assert.NotEqual(AlarmSeverity.Warning, Shown(host).First().Alarm.Severity);

                // Clicking a severity's count button brings that severity's screen to the front of
                // the list.
                Ui.Click(Ui.Get<Control>(handler, "btnWarning"));
                Assert.Equal(AlarmSeverity.Warning, Shown(host).First().Alarm.Severity);

                handler.ShowClearButton = true;
                // Clear all removes every screen at once.
                Ui.Click(Ui.Get<Control>(handler, "btnClearAll"));
                Assert.Empty(Shown(host));
            }
        }
    }
}
