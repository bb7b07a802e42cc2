/*
 * Builds a HardwareManager over two digital IOs and two motors, wraps it in a 1200×800
 * HardwareControlPanel, and adds all of its hardware so that each piece has a controller. Helpers
 * find a controller by its hardware's name, and find events, actions and parameters by display
 * name. Other helpers drive the link editor: open it, choose, enter and confirm. Dispose closes
 * every open form, including editors, before disposing the panel, so that no window outlives a
 * test.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GarviBexMiddleware.GarviBex;
using Ppb.GuiShared.Controls;
using SelmeVel.Controls;
using SelmeVel.Data;

namespace SelmeVel.Tests
{
    /// <summary>A HardwareControlPanel over the middleware stand-in, as a host joins them, with all hardware shown.</summary>
    internal class Machine : IDisposable
    {
        public readonly DigitalIO Input = new DigitalIO("Cell.Door.Closed", false);
        public readonly DigitalIO Output = new DigitalIO("Cell.Lamp.Green", true);
        /// <summary>
        /// The first Limit acts as the speed range and the second as the position range, as the
        /// limit tests use them: the conveyor has speed 1..50 and the axis has position 0..1000.
        /// </summary>
        public readonly Motor Conveyor = new Motor("Cell.Conveyor", true, false, new Limit(1, 50), new Limit(0, 0));
        public readonly Motor Axis = new Motor("Cell.Axis.X", false, true, new Limit(1, 100), new Limit(0, 1000));
        public readonly HardwareManager Hardware;
        public readonly HardwareControlPanel Panel;

        public Machine()
        {
            Hardware = new HardwareManager(new[] { Input, Output }, new[] { Conveyor, Axis });
            Panel = new HardwareControlPanel(Hardware) { Size = new Size(1200, 800) };
            Panel.AddAnyHardwareRange(Panel.AllHardware);
        }

        public T Controller<T>(DigitalIO io) where T : bController
        {
            // Single throws if no controller or several controllers match. Asking for a removed
            // controller therefore fails the test.
            return Panel.ActiveControllers.OfType<T>().Single(c => c.Path == io.Name);
        }

        public MotorControllerEx Controller(Motor motor)
        {
            return Panel.ActiveControllers.OfType<MotorControllerEx>().Single(c => c.Path == motor.Name);
        }

        public static HardwareEvent Event(object provider, string name)
        {
            // Event and action names are compared with spaces removed, so "Set On for X ms" also
            // matches the same words spaced differently. Parameter names must match exactly.
            return ((IHardwareEventProvider)provider).HardwareEvents.Single(x => Same(x.UserFriendlyName, name));
        }

        public static HardwareAction Action(object provider, string name)
        {
            return ((IHardwareActionProvider)provider).HardwareActions.Single(x => Same(x.UserFriendlyName, name));
        }

        public static HardwareParameter Parameter(object provider, string name)
        {
            return ((IHardwareParameterProvider)provider).HardwareParameters.Single(x => x.UserFriendlyName == name);
        }

        private static bool Same(string a, string b)
        {
            return a.Replace(" ", "") == b.Replace(" ", "");
        }

        /// <summary>Opens the link editor of owner by its add button, in edit mode.</summary>
        public ActionExecutorCreator OpenCreator(bControllerWithChildren owner)
        {
            // The add button is used in edit mode, so the panel is switched into edit mode first.
            Panel.EditMode = true;
            Ui.Click(Ui.Get<Control>(owner, "btnAddEvent"));
            // Last picks the most recently opened editor when more than one is open.
            return Application.OpenForms.Cast<Form>().SelectMany(f => Ui.All<ActionExecutorCreator>(f)).Last();
        }

        public static void Choose(ActionExecutorCreator creator, string field, object item)
        {
            Ui.Get<ComboboxInput>(creator, field).Ctrl.SelectedItem = item;
        }

        public static void Enter(ActionExecutorCreator creator, string field, int value)
        {
            Ui.Get<NumericInput>(creator, field).Value = value;
        }

        /// <summary>Links source's event to owner's action through the link editor; returns the new link or null.</summary>
        public HardwareActionExecutor Link(bControllerWithChildren owner, bController source, string eventName, string actionName, int? value = null)
        {
            ActionExecutorCreator creator = OpenCreator(owner);
            Choose(creator, "valSources", source);
            Choose(creator, "valEvent", Event(source, eventName));
            Choose(creator, "valAction", Action(owner, actionName));
            if (value.HasValue) Enter(creator, "valActionValue", value.Value);
            return Confirm(creator, owner);
        }

        public static HardwareActionExecutor Confirm(ActionExecutorCreator creator, bControllerWithChildren owner)
        {
            // Counts the links before OK and returns only those added afterwards. SingleOrDefault
            // returns null when the editor refused its input, and throws if more than one link
            // appeared.
            int before = Ui.All<HardwareActionExecutor>(owner).Count();
            Ui.Click(Ui.Get<Control>(creator, "btnOk"));
            return Ui.All<HardwareActionExecutor>(owner).Skip(before).SingleOrDefault();
        }

        public void Dispose()
        {
            // ToList takes a copy, because disposing a form removes it from Application.OpenForms
            // while the loop is running.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            Panel.Dispose();
        }
    }
}
