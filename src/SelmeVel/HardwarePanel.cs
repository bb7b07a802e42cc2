/*
 * A panel that hosts movable bController widgets for the digital IOs and motors that the hardware
 * manager reports. At construction it buffers every digital IO and then every motor, each wrapped
 * as AnyHardware. Widgets get onto the panel in two ways: AddAnyHardwareRange stacks them in
 * columns, and LoadLayout places them from a serialized HardwareLayout using positions relative to
 * the panel size. GetCurrentViewLayout captures the current view back into that form. Every widget
 * added has its foreground and removal handlers hooked, and RemoveHardwareItem unhooks them and
 * raises HardwareRemoved. The EditMode setting is pushed to each widget.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using System.ComponentModel;
using NLog;
using Ppb;
using GarviBexMiddleware.GarviBex;
using SelmeVel.Controls;

namespace SelmeVel
{
	public class HardwareControlPanel : Ppb.Controls.pPanel
	{
		/// <summary>
		/// The grid size in pixels. Widgets snap to this grid, and it is also the gap between
		/// widgets stacked by AddAnyHardwareRange.
		/// </summary>
		private const int _GRID_SIZE = 10;
		public class HardwareControlEventArgs : EventArgs
		{
			public HardwareControlPanel.AnyHardware Hardware { get; private set; }
			public HardwareControlEventArgs(HardwareControlPanel.AnyHardware hardware)
			{
				this.Hardware = hardware;
			}
		}
		/// <summary>
		/// Exactly one of DigitalIo and Motor is set, and IsSensor says which. The other is left
		/// null. The name of the set object is what gets matched against a controller's Path.
		/// </summary>
		public class AnyHardware
		{
			public bool IsSensor { get; set; }
			public DigitalIO DigitalIo { get; set; }
			public Motor Motor { get; set; }
			public AnyHardware(DigitalIO diIo)
			{
					this.IsSensor = true;
					this.DigitalIo = diIo;
			}
			public AnyHardware(Motor motor)
			{
					this.IsSensor = false;
					this.Motor = motor;
			}
		}

        [Serializable]
		public class HardwareLayout
		{
			public bool AutoSave { get; set; }
			public string Name { get; set; }
			public List<LayoutItem> Items { get; set; }

			public HardwareLayout()
			{
				Name = "";
				AutoSave = true;
				Items = new List<LayoutItem>();
			}
		}
		[Serializable]
		public class LayoutItem
		{
			public string Path { get; set; }
			public bController.ControllerType ItemType { get; set; }
			public bController.bControllerSetting ItemSettings {get; set;}

			/// <summary>
			/// These are fractions of the panel's width and height. For example, Left 200 on a
			/// panel 800 wide is stored as 0.25.
			/// </summary>
			public decimal RelX { get; set; }
			public decimal RelY { get; set; }

		}

		private System.ComponentModel.IContainer components;
		private HardwareLayout _currentLayout;
		private List<DigitalIO> _buffDigitalIo;
		private List<Motor> _buffMotor;

		public List<AnyHardware> AllHardware
		{
			get { return _buffHardware; }
			set { _buffHardware = value; }
		}
		private List<AnyHardware> _buffHardware = new List<AnyHardware>();
		private Point _lastAddLocation;
		private bool _editMode;

		/// <summary>
		/// Controllers are removed first so that their handlers are detached and HardwareRemoved
		/// fires for each one before the container is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.RemoveAllHardwareControllers();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#region Constructor

		private static Logger log = LogManager.GetLogger("HardwareControlPanel");

        public HardwareControlPanel(IHardwareManager hardwareManager)
            : base()
		{
			this.RocObj = hardwareManager;
			InitializeComponent();
		
		   
			InitializeHardwareManager();
	
		}
		#endregion
		#region Control management
		/// <summary>
		/// Digital IOs are appended before motors, so AllHardware lists the sensors first.
		/// </summary>
		private void InitializeHardwareManager()
		{
			DigitalIO[] ios;
			RocObj.Sensors.GetDigitalIOs(HardwarePart.None, out ios);
			this._buffDigitalIo = ios.ToList<DigitalIO>();
			this._buffDigitalIo.ForEach(x => this._buffHardware.Add(new AnyHardware(x)));

			Motor[] m;
			RocObj.Motors.GetMotors(HardwarePart.None, out m);
			this._buffMotor = m.ToList<Motor>();
			this._buffMotor.ForEach(x => this._buffHardware.Add(new AnyHardware(x)));
		}
		public void RemoveAllHardwareControllers()
		{
			// The loop runs backwards because RemoveHardwareItem takes the control out of
			// Controls, which shifts the later indices.
			for (int i = this.Controls.Count - 1; i >= 0; i--)
			{
				bController bcon = this.Controls[i] as bController;
				if (bcon != null)
				{
					this.RemoveHardwareItem(bcon);
				}
			}
		}
		private void HardwareItem_RequestRemoval(object sender, EventArgs e)
		{
			this.RemoveHardwareItem((bController)sender);
		}
		private void RemoveHardwareItem(bController control)
		{

			control.RequestForeGround -= new EventHandler(HardwareItem_RequestForeGround);
			control.RequestRemoval -= new EventHandler(HardwareItem_RequestRemoval);

			// The hardware is found by matching its name to control.Path. If nothing matches, no
			// HardwareRemoved event is raised, but the control is still removed and disposed.
			var search = from x in AllHardware where (x.IsSensor ? x.DigitalIo.Name : x.Motor.Name) == control.Path select x;
			if (search.Count() > 0)
			{
				this.OnHardwareRemoved(search.First());
			}
			this.Controls.Remove(control);
			control.Dispose();
		}


		private void HardwareItem_RequestForeGround(object sender, EventArgs e)
		{
			((Control)sender).BringToFront();
		}

		public event EventHandler<HardwareControlEventArgs> HardwareAdded;
		protected virtual void OnHardwareAdded(AnyHardware hardware)
		{

			if (HardwareAdded != null)
				HardwareAdded(this, new HardwareControlEventArgs(hardware));

		}

		public event EventHandler<HardwareControlEventArgs> HardwareRemoved;
		protected virtual void OnHardwareRemoved(AnyHardware hardware)
		{
			if (HardwareRemoved != null)
				HardwareRemoved(this, new HardwareControlEventArgs(hardware));
		}

		#endregion
		#region Hardware Layout Settings
		public HardwareControlPanel.HardwareLayout CurrentLayout
		{
			get { return this._currentLayout; }
			set { this._currentLayout = value; }
		}

		/// <summary>
		/// The panel is cleared first, so a null layout leaves it empty. Widgets created here do
		/// not raise HardwareAdded.
		/// </summary>
		public void LoadLayout(HardwareControlPanel.HardwareLayout layout)
		{
			RemoveAllHardwareControllers();
			this._currentLayout = layout;
			this.SuspendLayout();
			if (layout != null)
			{
				foreach (LayoutItem itm in layout.Items)
				{
					bController bcon = null;
					try
					{
						// Hardware is looked up by name. If no hardware has that name, First
						// throws. An ItemType outside these three cases leaves bcon null, so the
						// next line throws. Either way the catch logs the item and skips it.
						switch (itm.ItemType)
						{

							case bController.ControllerType.DigitalI:
                                bcon = new SensorControllerEx(this, RocObj, (from x in _buffDigitalIo where x.Name == itm.Path select x).First());
								break;
							case bController.ControllerType.DigitalIO:
                                bcon = new DigitalIOController(this, RocObj, (from x in _buffDigitalIo where x.Name == itm.Path select x).First());
								break;
							case bController.ControllerType.Motor:
                                bcon = new MotorControllerEx(this, RocObj, (from x in _buffMotor where x.Name == itm.Path select x).First());
								break;

						}
						// The relative position is scaled by the current size. For example, RelX
						// 0.25 on a width of 800 gives Left 200. The saved settings are applied
						// before the position is snapped to the grid.
						bcon.Left = (int)Math.Round(itm.RelX * this.Width);
						bcon.Top = (int)Math.Round(itm.RelY * this.Height);
						   
						bcon.SerializedSettings = itm.ItemSettings;
						bcon.LoadSerializedSettings();

						bcon.GridSize = _GRID_SIZE;
						bcon.Location = bcon.Location.SnapGrid(_GRID_SIZE);
						bcon.EditMode = this.EditMode;


						bcon.RequestForeGround += new EventHandler(HardwareItem_RequestForeGround);
						bcon.RequestRemoval += new EventHandler(HardwareItem_RequestRemoval);
						this.Controls.Add(bcon);
					}
					catch (Exception excp)
					{
						log.WarnException("Failed to load layoutitem " + itm.Path, excp);
						if (bcon != null)
							bcon.Dispose();
					}
				}
			}
			this.ResumeLayout();
		}
		/// <summary>
		/// Every child is cast to bController, so any other kind of child throws. A zero width or
		/// height makes the decimal division throw DivideByZeroException.
		/// </summary>
		public HardwareControlPanel.HardwareLayout GetCurrentViewLayout()
		{
			HardwareLayout layout = new HardwareLayout();
			foreach (Control ctrl in this.Controls)
			{
				bController bcon = (bController)ctrl;
				LayoutItem itm = new LayoutItem();
				itm.Path = bcon.Path;
				itm.RelX = (decimal)bcon.Left / (decimal)this.Width;
				itm.RelY = (decimal)bcon.Top / (decimal)this.Height;
				itm.ItemType = bcon.TypeController;
				itm.ItemSettings = bcon.CurrentViewSetting;
				layout.Items.Add(itm);

			}
			return layout;
		}
		#endregion
		#region Visuals
		/// <summary>
		/// A digital IO that allows change gets a DigitalIOController, and a read-only one gets a
		/// SensorControllerEx. The returned size is what AddAnyHardwareRange uses to advance its
		/// stacking position.
		/// </summary>
		private Size AddAnyHardware(AnyHardware h, Point loc)
		{
			bController bcon;
			if (h.IsSensor)
			{
                if (h.DigitalIo.AllowChange)
                {
                    bcon = new DigitalIOController(this, RocObj, h.DigitalIo);
                }
                else
                {
                    bcon = new SensorControllerEx(this, RocObj, h.DigitalIo);
                }
			}
			else
			{
				bcon = new MotorControllerEx(this, RocObj, h.Motor);
			}
			bcon.Location = loc;
			this.Controls.Add(bcon);
			bcon.GridSize = _GRID_SIZE;
			bcon.EditMode = this.EditMode;
			bcon.RequestForeGround += new EventHandler(HardwareItem_RequestForeGround);
			bcon.RequestRemoval += new EventHandler(HardwareItem_RequestRemoval);
			bcon.BringToFront();
			this.OnHardwareAdded(h);
			return bcon.Size;
		}

		public bool IsVisible(string objPath)
		{
			bController dmyControl;
			return IsVisible(objPath, out dmyControl);
		}
		/// <summary>
		/// This checks whether a widget for the path is on the panel, not whether it can be seen on
		/// screen. The first bController whose Path matches is returned.
		/// </summary>
		public bool IsVisible(string objPath, out bController outcontrol)
		{
			outcontrol = null;
			foreach (Control ctr in this.Controls)
			{

				bController bctr = ctr as bController;
				if (bctr != null)
				{
					if (bctr.Path == objPath)
					{
						outcontrol = bctr;
						return true;
					}
				}

			}
			return false;
		}

		/// <summary>
		/// Hardware already on the panel is only brought to the front. New hardware is placed at
		/// _lastAddLocation, and the position then moves down by the widget's height plus 10. If
		/// that would pass Height minus 40, the next widget starts a new column at the top. For
		/// example, with Height 400, Y 300 and a widget 60 high, newY is 370, which is more than
		/// 360. _lastAddLocation keeps its value between calls.
		/// </summary>
		public void AddAnyHardwareRange(IEnumerable<AnyHardware> list)
		{
			this.SuspendLayout();
			foreach (AnyHardware h in list)
			{
				bController bcon;
				if (IsVisible(h.IsSensor ? h.DigitalIo.Name : h.Motor.Name, out bcon))
				{
					bcon.BringToFront();
					bcon.EditMode = this.EditMode;
				}
				else
				{
					Size SizeController = AddAnyHardware(h, _lastAddLocation);
					int newY = _lastAddLocation.Y + SizeController.Height + _GRID_SIZE;

					if (newY > this.Height - 40)
					{
						_lastAddLocation = new Point(_lastAddLocation.X + SizeController.Width + _GRID_SIZE, 0);
					}
					else
					{
						_lastAddLocation.Y = _lastAddLocation.Y + SizeController.Height + _GRID_SIZE;
					}
				}
			}
			this.ResumeLayout();
		}

		/// <summary>
		/// This is a deferred query, so it reflects Controls at the time it is enumerated.
		/// </summary>
		public IEnumerable<bController> ActiveControllers
		{
			get
			{
				return from x in this.Controls.Cast<Control>() where x is bController select x as bController;
			}
		}
		/// <summary>
		/// The setter updates the widgets already on the panel. Widgets created later copy the
		/// value when they are added.
		/// </summary>
		public bool EditMode
		{
			get { return this._editMode; }
			set 
			{
				this._editMode = value;
				foreach (Control c in this.Controls)
				{
					bController bcon = c as bController;
					if (bcon != null)
					{
						bcon.EditMode = value;
					}
				}

			}
		}

		public IHardwareManager RocObj
		{
			get;
			private set;
		} 
		#endregion
	}
}
