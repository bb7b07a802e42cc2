/*
 * Tests the links (HardwareActionExecutor) that run an owner controller's action when a source
 * controller's event fires. A link is built in the ActionExecutorCreator editor and can be edited
 * and removed there. It runs only while its enabled lamp is on and any condition on a source
 * parameter holds. The tests also cover the six ConditionComparer operators, the editor's refusal
 * to make invalid links, and how a link detaches when its source controller is removed and
 * attaches again when the source returns.
 */
using System.Linq;
using System.Windows.Forms;
using Ppb.Controls;
using SelmeVel.Controls;
using SelmeVel.Data;
using Xunit;

namespace SelmeVel.Tests
{
    public class EventLinkTests
    {
        [Fact]
        public void LinkMadeInTheEditorRunsItsActionWhenItsEventFires()
        {
            using (var m = new Machine())
            {
                var output = m.Controller<DigitalIOController>(m.Output);
                var link = m.Link(output, m.Controller<SensorControllerEx>(m.Input), "Turn on", "Set On for X ms", 60);
                // The link is in edit mode because OpenCreator switched the whole panel into edit
                // mode.
                Assert.True(link.EditMode);
                // A mouse-down on the lamp switches the link on. As the condition test shows, a
                // new link starts switched off.
                Ui.MouseDown(Ui.Get<Control>(link, "_bdEnabled"));

                m.Input.Active = true;

                Assert.True(m.Output.Active);
                // ExecuteCount counts the runs of the link; one event gives one run.
                Assert.Equal(1, link.ExecuteCount);
                Assert.True(Ui.Pump(() => !m.Output.Active));

                // btnEdit reopens the editor for this link. Confirming a different action replaces
                // the link's executor in place rather than adding a second link.
                Ui.Click(Ui.Get<Control>(link, "btnEdit"));
                var editor = Application.OpenForms.Cast<Form>().SelectMany(f => Ui.All<ActionExecutorCreator>(f)).Single();
                Machine.Choose(editor, "valAction", Machine.Action(output, "On"));
                Ui.Click(Ui.Get<Control>(editor, "btnOk"));
                Assert.Equal("On", link.Executor.UserFriendlyName);
                m.Input.Active = true;
                Assert.True(m.Output.Active);

                // Removing the link takes it off the output controller and also closes its open
                // editor.
                Ui.Click(Ui.Get<Control>(link, "btnRemoveEnabled"));
                Assert.Empty(Ui.All<HardwareActionExecutor>(output));
                Assert.Empty(Application.OpenForms.Cast<Form>().SelectMany(f => Ui.All<ActionExecutorCreator>(f)));
            }
        }

        [Fact]
        public void ComparersCompareTheParameterWithTheValue()
        {
            // Each comparer receives the values 1, 2 and 3 as its first argument and 2 as its
            // second. For example, "<=" yields true, true, false for these.
            var results = ConditionComparer.DefaultComparers.ToDictionary(
                c => c.CompareText,
                c => new[] { c.Compare(1, 2), c.Compare(2, 2), c.Compare(3, 2) });

            Assert.Equal(new[] { true, false, false }, results["<"]);
            Assert.Equal(new[] { true, true, false }, results["<="]);
            Assert.Equal(new[] { false, false, true }, results[">"]);
            Assert.Equal(new[] { false, true, true }, results[">="]);
            Assert.Equal(new[] { false, true, false }, results["="]);
            Assert.Equal(new[] { true, false, true }, results["!="]);
        }

        [Fact]
        public void LinkRunsOnlyWhenEnabledAndItsConditionHolds()
        {
            using (var m = new Machine())
            {
                var output = m.Controller<DigitalIOController>(m.Output);
                var axis = m.Controller(m.Axis);
                var creator = m.OpenCreator(output);
                Machine.Choose(creator, "valSources", axis);
                Machine.Choose(creator, "valEvent", Machine.Event(axis, "Enabled"));
                Machine.Choose(creator, "valCondition", Machine.Parameter(axis, "Speed"));
                // The condition is Speed > 50: the link runs only while the axis's Speed parameter
                // is above 50.
                Ui.Get<ComboBox>(creator, "cboValueOperator").SelectedItem = ConditionComparer.DefaultComparers.Single(c => c.CompareText == ">");
                Machine.Enter(creator, "valConditionValue", 50);
                Machine.Choose(creator, "valAction", Machine.Action(output, "Toggle"));
                var link = Machine.Confirm(creator, output);
                var enabled = Ui.Get<Control>(link, "_bdEnabled");

                // While the link is switched off, the Enabled event runs nothing.
                m.Axis.Enable();
                Assert.False(m.Output.Active);

                Ui.MouseDown(enabled);
                m.Axis.Enable();
                Assert.False(m.Output.Active);
                // The switched-on link ran its check against the current speed, and
                // _conditionState reports that the check failed.
                Assert.Equal("Fail", Ui.Get<object>(link, "_conditionState").ToString());

                // At a speed of 60 the condition holds, so the next Enabled event runs Toggle.
                m.Axis.Speed = 60;
                m.Axis.Enable();
                Assert.True(m.Output.Active);

                // Switching the link off again stops it: the output stays as it was and
                // ExecuteCount stays at 1.
                Ui.MouseDown(enabled);
                m.Axis.Enable();
                Assert.True(m.Output.Active);
                Assert.Equal(1, link.ExecuteCount);
            }
        }

        [Fact]
        public void EditorWithoutAnEventOrWithAValueOutsideTheLimitsMakesNoLink()
        {
            using (var m = new Machine())
            {
                var output = m.Controller<DigitalIOController>(m.Output);
                var input = m.Controller<SensorControllerEx>(m.Input);
                var creator = m.OpenCreator(output);
                Machine.Choose(creator, "valSources", input);
                Machine.Choose(creator, "valAction", Machine.Action(output, "Set On for X ms"));
                Machine.Enter(creator, "valActionValue", 60);
                // No event is chosen yet, so OK makes no link.
                Assert.Null(Machine.Confirm(creator, output));

                Machine.Choose(creator, "valEvent", Machine.Event(input, "Toggle"));
                // The action value has an upper limit of 20000: 20001 is refused and 20000 is
                // accepted.
                Machine.Enter(creator, "valActionValue", 20001);
                Assert.Null(Machine.Confirm(creator, output));

                Machine.Enter(creator, "valActionValue", 20000);
                Assert.NotNull(Machine.Confirm(creator, output));
            }
        }

        [Fact]
        public void LinkWaitsForItsRemovedSourceAndComesBackWithIt()
        {
            using (var m = new Machine())
            {
                var output = m.Controller<DigitalIOController>(m.Output);
                var link = m.Link(output, m.Controller<SensorControllerEx>(m.Input), "Turn on", "On");
                Ui.MouseDown(Ui.Get<Control>(link, "_bdEnabled"));

                // Removing the source controller deactivates the link, so the input's events no
                // longer reach the output.
                Ui.Click(Ui.Get<Control>(m.Controller<SensorControllerEx>(m.Input), "btnRemove"));
                Assert.False(link.Active);
                m.Input.Active = true;
                Assert.False(m.Output.Active);

                // Adding the hardware again recreates the source controller, and the link finds it
                // and becomes active again.
                m.Panel.AddAnyHardwareRange(m.Panel.AllHardware);
                Assert.True(link.Active);
                m.Input.Active = true;
                Assert.True(m.Output.Active);

                // Once the link itself has been removed, bringing the source back restores
                // nothing.
                Ui.Click(Ui.Get<Control>(m.Controller<SensorControllerEx>(m.Input), "btnRemove"));
                Ui.Click(Ui.Get<Control>(link, "btnRemoveEnabled"));
                m.Output.Active = false;
                m.Panel.AddAnyHardwareRange(m.Panel.AllHardware);
                m.Input.Active = true;
                Assert.False(m.Output.Active);
            }
        }
    }
}
