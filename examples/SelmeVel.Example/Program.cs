/*
 * Builds a form around a hardware manager of four digital I/Os and two motors, shown through a
 * control panel, plus a parameter editor backed by a text file, then raises one alarm and one
 * request on a state manager. Loading restores the panel layout from an XML file beside the
 * executable, or shows all hardware when no file exists, and only then attaches the notification
 * handler. Closing writes the current layout back to that file and disposes the handler, so the
 * arrangement carries over to the next run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using GarviBexMiddleware.GarviBex;

namespace SelmeVel.Example
{
    /// <summary>
    /// Does the host program's part: builds the middleware stand-in, which plays the machine, and shows the
    /// library's hardware control panel, parameter editor and alarm and request screens over it.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Resolved against the executable's directory rather than the working directory, so the
        /// same file is read and written whatever folder the program starts from.
        /// </summary>
        private static readonly string LayoutFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "layout.xml");
        private readonly HardwareControlPanel _hardwarePanel;
        private readonly StateManager _stateManager = new StateManager();
        /// <summary>
        /// Created in OnLoad rather than here, so the alarm and request raised in the constructor
        /// are already held by the state manager when it attaches.
        /// </summary>
        private NotificationHandler _notifications;

        public MainForm()
        {
            Text = "SelmeVel example";
            ClientSize = new Size(1280, 800);

            var motors = new[]
            {
                new Motor("Cell.Conveyor", true, false, new Limit(1, 50), new Limit(0, 0)),
                new Motor("Cell.Axis.X", false, true, new Limit(1, 100), new Limit(0, 1000)),
            };
            // Every motor is enabled before the hardware manager receives it.
            foreach (Motor motor in motors) motor.Enable();
            _hardwarePanel = new HardwareControlPanel(new HardwareManager(new[]
            {
                new DigitalIO("Cell.Door.Closed", false),
                new DigitalIO("Cell.LightBarrier.Free", false),
                new DigitalIO("Cell.Lamp.Green", true),
                new DigitalIO("Cell.Gripper.Close", true),
            }, motors)) { Dock = DockStyle.Fill };
            var editMode = new CheckBox() { Text = "Edit mode", Dock = DockStyle.Top };
            // The closure reads the box's state on each change, so the panel always follows the
            // current tick.
            editMode.CheckedChanged += (s, e) => _hardwarePanel.EditMode = editMode.Checked;

            // The parameter file sits beside the executable, like the layout file.
            var parameters = new ParameterManager(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "parameters.txt"));
            parameters.Add("Axis.Speed", "80", "Axis speed", "Speed of the X axis in mm/s.");
            parameters.Add("Axis.Acceleration", "200", "Axis acceleration", "Acceleration of the X axis in mm/s2.");
            parameters.Add("Cell.Name", "Cell 1", "Cell name", "The name shown for this cell.");
            var parameterRaw = new ParameterRaw(parameters) { Dock = DockStyle.Fill };
            var parameterButtons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, Height = 35 };
            AddButton(parameterButtons, "Save", parameterRaw.SaveCurrentParameter);
            AddButton(parameterButtons, "Save all to disk", parameterRaw.SaveAllToDisk);
            AddButton(parameterButtons, "Refresh tree", parameterRaw.RefreshTree);

            var tabs = new TabControl() { Dock = DockStyle.Fill };
            tabs.TabPages.Add("Hardware");
            // Docking runs in reverse z-order, so the fill-docked panel added before the
            // top-docked checkbox is laid out last and fills only the space the checkbox leaves.
            tabs.TabPages[0].Controls.Add(_hardwarePanel);
            tabs.TabPages[0].Controls.Add(editMode);
            tabs.TabPages.Add("Parameters");
            tabs.TabPages[1].Controls.Add(parameterRaw);
            tabs.TabPages[1].Controls.Add(parameterButtons);
            Controls.Add(tabs);

            _stateManager.RaiseAlarm(
                new MachineAlarm() { Id = 101, AlarmHandlerId = 7, Severity = AlarmSeverity.Error, Message = "Gripper not closed", ContextInfo = "Station 2", Buttons = AlarmButtons.OkCancel },
                new AlarmDetails() { Level = 1, Id = 5, Message = "Gripper sensor stayed off" });
            _stateManager.RaiseRequest(
                new MachineRequest() { Id = 201, Message = "Load part {0}", ContextInfo = "A-17", Buttons = AlarmButtons.YesNo });
        }

        private static void AddButton(Control parent, string text, Action action)
        {
            // AutoSize lets each button grow to its caption inside the 35-pixel flow panel.
            var button = new Button() { Text = text, AutoSize = true };
            button.Click += (s, e) => action();
            parent.Controls.Add(button);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A layout saved by an earlier run wins; without one, the panel is filled with every
            // known hardware item.
            if (File.Exists(LayoutFile))
                using (var stream = File.OpenRead(LayoutFile))
                    _hardwarePanel.LoadLayout((HardwareControlPanel.HardwareLayout)new XmlSerializer(typeof(HardwareControlPanel.HardwareLayout)).Deserialize(stream));
            else
                _hardwarePanel.AddAnyHardwareRange(_hardwarePanel.AllHardware);

            // One resource set, the embedded Texts, serves as both text sources the handler takes.
            var texts = new ResourceManager("SelmeVel.Example.Texts", typeof(MainForm).Assembly);
            _notifications = new NotificationHandler(_stateManager, this, texts, texts) { ShowClearButton = true };
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // File.Create overwrites any earlier layout, so only the view at closing is kept.
            using (var stream = File.Create(LayoutFile))
                new XmlSerializer(typeof(HardwareControlPanel.HardwareLayout)).Serialize(stream, _hardwarePanel.GetCurrentViewLayout());
            // The handler is disposed before base closing runs.
            _notifications.Dispose();
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
