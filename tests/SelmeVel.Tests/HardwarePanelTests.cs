/*
 * Tests HardwareControlPanel as a whole. It creates one controller per piece of hardware, chosen
 * by the hardware's kind. Edit mode reaches every controller, and controllers can move to the
 * front or be removed, with a HardwareRemoved event. A layout travels through XmlSerializer and
 * back, and the controllers return at their places together with their event links.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SelmeVel.Controls;
using Ppb;
using Xunit;

namespace SelmeVel.Tests
{
    public class HardwarePanelTests
    {
        [Fact]
        public void ShowsEachHardwareOnceAsTheControllerOfItsKind()
        {
            using (var m = new Machine())
            {
                var added = new List<HardwareControlPanel.AnyHardware>();
                m.Panel.HardwareAdded += (s, e) => added.Add(e.Hardware);
                // Hardware that is already shown is not added again, and no HardwareAdded event is
                // raised.
                m.Panel.AddAnyHardwareRange(m.Panel.AllHardware);

                Assert.Empty(added);
                // Four controllers are expected, one for each of Machine's two digital IOs and two
                // motors.
                Assert.Equal(4, m.Panel.ActiveControllers.Count());
                Assert.IsType<SensorControllerEx>(m.Controller<bController>(m.Input));
                Assert.IsType<DigitalIOController>(m.Controller<bController>(m.Output));
                Assert.NotNull(m.Controller(m.Conveyor));
                Assert.NotNull(m.Controller(m.Axis));
            }
        }

        [Fact]
        public void EditModeReachesControllersWhichComeToFrontAndAreRemoved()
        {
            using (var m = new Machine())
            {
                var removed = new List<HardwareControlPanel.AnyHardware>();
                m.Panel.HardwareRemoved += (s, e) => removed.Add(e.Hardware);
                var input = m.Controller<SensorControllerEx>(m.Input);

                m.Panel.EditMode = true;
                Assert.All(m.Panel.ActiveControllers, c => Assert.True(c.EditMode));

                // In WinForms, child index 0 is the front of the z-order. A mouse-down on btnMove
                // brings the controller there.
                Ui.MouseDown(Ui.Get<Control>(input, "btnMove"));
                Assert.Equal(0, m.Panel.Controls.GetChildIndex(input));

                // The HardwareRemoved event carries the removed hardware, here the DigitalIO
                // behind the input controller.
                Ui.Click(Ui.Get<Control>(input, "btnRemove"));
                Assert.Same(m.Input, removed.Single().DigitalIo);
                Assert.DoesNotContain(input, m.Panel.ActiveControllers);
            }
        }

        [Fact]
        public void LayoutGoesThroughXmlAndBackWithItsPlacesAndLinks()
        {
            using (var m = new Machine())
            {
                var output = m.Controller<DigitalIOController>(m.Output);
                m.Link(output, m.Controller<SensorControllerEx>(m.Input), "Turn on", "On");
                output.Location = new Point(400, 200);
                // The expected places are the current locations passed through SnapGrid(10), since
                // places read back after loading the layout are compared against them.
                var places = m.Panel.ActiveControllers.ToDictionary(c => c.Path, c => c.Location.SnapGrid(10));

                var serializer = new XmlSerializer(typeof(HardwareControlPanel.HardwareLayout));
                var xml = new StringWriter();
                serializer.Serialize(xml, m.Panel.GetCurrentViewLayout());
                m.Panel.LoadLayout((HardwareControlPanel.HardwareLayout)serializer.Deserialize(new StringReader(xml.ToString())));

                Assert.Equal(places, m.Panel.ActiveControllers.ToDictionary(c => c.Path, c => c.Location));
                // After the load, the link must come back active on the output. The test switches
                // its lamp on before the input fires.
                var link = Ui.All<HardwareActionExecutor>(m.Controller<DigitalIOController>(m.Output)).Single();
                Assert.True(link.Active);
                Ui.MouseDown(Ui.Get<Control>(link, "_bdEnabled"));
                m.Input.Active = true;
                Assert.True(m.Output.Active);
            }
        }
    }
}
