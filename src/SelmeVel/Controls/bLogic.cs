/*
 * A base panel for a bController's child logic. It stores the owning controller and the hardware
 * manager and applies the "controllerChild" skin. By default it offers no hardware actions, events
 * or parameters.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Ppb.Controls;
using Ppb;
using SelmeVel.Data;
using GarviBexMiddleware.GarviBex;

namespace SelmeVel.Controls
{
	public class bLogic : pPanel, IHardwareActionProvider, IHardwareEventProvider, IHardwareParameterProvider
	{
		public bController Owner {get; private set;}
		public IHardwareManager RocObj { get; private set; }
		public bLogic(bController owner, IHardwareManager hardwaremanager)
		{
			this.RocObj = hardwaremanager;
			this.Owner = owner;
			this.SkinKey = "controllerChild";
			
		}

		#region IHardwareActionProvider Members
		/// <summary>
		/// Each of the three provider properties is virtual and uses yield break, so callers get an
		/// empty, non-null sequence until a derived class overrides the property.
		/// </summary>
		public virtual IEnumerable<HardwareAction> HardwareActions
		{
			get { yield break; }
		}
		#endregion

		#region IHardwareEventProvider Members

		public virtual IEnumerable<HardwareEvent> HardwareEvents
		{
			get { yield break; }
		}

		#endregion

		#region IHardwareParameterProvider Members

		public virtual IEnumerable<HardwareParameter> HardwareParameters
		{
			get { yield break; }
		}

		#endregion


	}
	
}
