/*
 * A drop-down panel that builds a rule linking a source controller's event to an action,
 * optionally guarded by a condition on one of that source's parameters, or edits an existing rule.
 * Picking a source refills the event and condition lists, and picking an action or condition
 * enables its value input. OK validates every input: invalid ones flash and nothing is saved;
 * otherwise the edited executor is updated in place or a new one is passed to ActionOk. Both OK
 * and Cancel hide the drop-down stored by CallFromDropdown, so that call must come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ppb.GuiShared.Controls;
using Ppb.Controls;
using SelmeVel.Data;
using Ppb;

namespace SelmeVel.Controls
{
	public partial class ActionExecutorCreator : pPanel, Ppb.Controls.pDropDown.IDropDownController 
	{
		/// <summary>
		/// Invoked only when the panel creates a new executor; edits are applied directly to the
		/// executor being edited.
		/// </summary>
		public Action<HardwareActionExecutor> ActionOk { get; set; }
		private HardwareControlPanel _controlPanel;
		private bController _owner;
		/// <summary>
		/// When set, the panel is in edit mode and _owner and _controlPanel stay unset.
		/// </summary>
		HardwareActionExecutor _editMe;

		/// <summary>
		/// Handlers are wired before any list is filled, so selections made by the public
		/// constructors cascade into the dependent lists.
		/// </summary>
		private ActionExecutorCreator()
		{
			InitializeComponent();
			InitializeComponentFix();
			InitializeLang();
			RefreshComparers();
			SkinKey = "ppanel";
		}
		private void InitializeLang()
		{
			btnOk.Text = SelmeVel.Lang.Text.bOk;
			btnCancel.Text = Lang.Text.bCancel;
		}
		private void InitializeComponentFix()
		{
			valSources.Ctrl.SelectedValueChanged += valSources_SelectedValueChanged;
			valCondition.Ctrl.SelectedValueChanged += new EventHandler(valCondition_SelectedValueChanged);
			valAction.Ctrl.SelectedValueChanged += new EventHandler(valAction_SelectedValueChanged);
		}
		public ActionExecutorCreator(HardwareActionExecutor editme)
			: this()
		{
			_editMe = editme;
			FillValuesFromSource();
		}
		/// <summary>
		/// Action is selected before Param is written because selecting an action resets the value
		/// input to the parameter's Min.
		/// </summary>
		private void FillValuesFromSource()
		{
			RefreshActions(_editMe.Owner);
			valAction.Ctrl.SelectedItem = _editMe.Executor;
			if (_editMe.Param != null)
				valActionValue.Value = _editMe.Param.Value;
			FillAvailableSources(_editMe.Owner.ControlPanel);
			// Selecting the source refills the event and condition lists, so the event and
			// condition can only be selected after it.
			valSources.Ctrl.SelectedItem = _editMe.Listner.Owner;
			valEvent.Ctrl.SelectedItem = _editMe.Listner;
			if (_editMe.Checker != null)
			{
				valCondition.Ctrl.SelectedItem = _editMe.Checker.Parameter;
				valConditionValue.Value = _editMe.Checker.Value;
				cboValueOperator.SelectedItem = _editMe.Checker.Comparer;
			}
		}

		public ActionExecutorCreator(HardwareControlPanel controlPanel, bController owner)
			: this()
		{
			_controlPanel = controlPanel;
			_owner = owner;
			// If owner is not an IHardwareActionProvider, the action list stays empty.
			RefreshActions(owner as IHardwareActionProvider);
			FillAvailableSources(controlPanel);
		}
		private void FillAvailableSources(HardwareControlPanel controlPanel)
		{
			foreach (Control item in controlPanel.Controls)
			{
				valSources.Ctrl.Items.Add(item as bController);
			}
		}
		void valAction_SelectedValueChanged(object sender, EventArgs e)
		{
			HardwareAction selAction = valAction.Ctrl.SelectedItem as HardwareAction;
			// Only actions with a parameter take a value, and the input starts at that parameter's
			// Min.
			valActionValue.Enabled = selAction != null && selAction.Parameter != null;
			if (valActionValue.Enabled)
				valActionValue.Value = selAction.Parameter.Min;
		}
		void valCondition_SelectedValueChanged(object sender, EventArgs e)
		{
			HardwareParameter selParameter = valCondition.Ctrl.SelectedItem as HardwareParameter;
			valConditionValue.Enabled = cboValueOperator.Enabled = selParameter != null;
		}
		void RefreshComparers()
		{
			foreach (ConditionComparer current in ConditionComparer.DefaultComparers)
			{
				cboValueOperator.Items.Add(current);
			}
			// Index 0 is selected, so the operator box always has a comparer once any default
			// exists.
			cboValueOperator.SelectedIndex = 0;
		}
		void valSources_SelectedValueChanged(object sender, EventArgs e)
		{
			RefreshEvents(valSources.Ctrl.SelectedItem as IHardwareEventProvider);
			RefreshConditions(valSources.Ctrl.SelectedItem as IHardwareParameterProvider);
		}
		void RefreshConditions(IHardwareParameterProvider parameters)
		{
			// The current condition's StrongName is kept so a parameter with the same name on the
			// new source is reselected; a non-HardwareParameter value such as the none entry gives
			// "".
			string lastSelectedID = valCondition.Value == null ? "" : valCondition.Value.GetType() == typeof(HardwareParameter) ? ((HardwareParameter)valCondition.Value).StrongName : "";
			valCondition.Ctrl.Items.Clear();
			if (parameters == null)
			{
				valCondition.Enabled = false;
				return;
			}
			// The none entry sits at index 0; it is not a HardwareParameter, so OK builds no
			// checker for it.
			valCondition.Ctrl.Items.Add(SelmeVel.Lang.Text.hardwarecontrol_none);
			object toSelect = null;
			// Any exception while enumerating is swallowed, leaving whatever items were added so
			// far.
			try
			{
				valCondition.Enabled = parameters.HardwareParameters.Count() > 0;
				foreach (HardwareParameter item in parameters.HardwareParameters)
				{
					valCondition.Ctrl.Items.Add(item);
					if (item.StrongName == lastSelectedID)
						toSelect = item;
				}
			}
			catch { }
			if (toSelect == null)
				valCondition.Ctrl.SelectedIndex = 0;
			else
				valCondition.Ctrl.SelectedItem = toSelect;
		}
		void RefreshEvents(IHardwareEventProvider events)
		{
			string lastSelectedID = valEvent.Value == null ? "" : ((HardwareEvent)valEvent.Value).StrongName;
			valEvent.Ctrl.Items.Clear();
			if (events == null)
			{
				valEvent.Enabled = false;
				return;
			}
			object toSelect = null;
			try
			{
				valEvent.Enabled = events.HardwareEvents.Count() > 0;
				foreach (HardwareEvent item in events.HardwareEvents)
				{
					valEvent.Ctrl.Items.Add(item);
					if (item.StrongName == lastSelectedID)
						toSelect = item;
				}
			}
			catch { }
			if (toSelect == null)
			{
				// With no matching event the selection is cleared, so OK will flag the event as
				// invalid.
				valEvent.Ctrl.SelectedIndex = -1;
				valEvent.Ctrl.Text = "";
			}
			else
				valEvent.Ctrl.SelectedItem = toSelect;
		}
		void RefreshActions(IHardwareActionProvider actions)
		{
			valAction.Ctrl.Items.Clear();
			if (actions == null)
				return;
			foreach (HardwareAction action in actions.HardwareActions)
			{
				valAction.Ctrl.Items.Add(action);
			}
		}

		/// <summary>
		/// Every check runs instead of stopping at the first failure, so all invalid inputs flash
		/// together.
		/// </summary>
		void btnOk_Click(object sender, EventArgs e)
		{
			HardwareConditionChecker checker = null;
			bool isValid = true;

			if (!(valEvent.Ctrl.SelectedItem is HardwareEvent))
			{
				isValid = false;
				valEvent.FlashInvalid();
			}
			// param stays null for actions without a parameter; otherwise the value must be Valid
			// and within Min and Max, so with Min 0 and Max 100 a value of 150 is rejected.
			ActionValue param = null;
			HardwareAction action = valAction.Ctrl.SelectedItem as HardwareAction;
			if (action == null)
			{
				isValid = false;
				valAction.FlashInvalid();
			}
			else if (action.Parameter != null && (!valActionValue.Valid || !math.Between(valActionValue.Value, action.Parameter.Min, action.Parameter.Max)))
			{
				isValid = false;
				valActionValue.FlashInvalid();
			}
			else
				param = valActionValue.Value;
			HardwareParameter selPar = valCondition.Ctrl.SelectedItem as HardwareParameter;
			if (selPar != null)
			{
				if (!valConditionValue.Valid)
				{
					isValid = false;
					valConditionValue.FlashInvalid();
				}
				else
					checker = new HardwareConditionChecker(selPar, cboValueOperator.SelectedItem as ConditionComparer, valConditionValue.Value);
			}

			if (isValid)
			{
				if (_editMe != null)
				{
					_editMe.RefreshValues(valEvent.Ctrl.SelectedItem as HardwareEvent, valAction.Ctrl.SelectedItem as HardwareAction, checker, param);
				}
				else
				{
					// The new executor inherits the owner's EditMode.
					ActionOk(new HardwareActionExecutor(_owner as bControllerWithChildren,
						valEvent.Ctrl.SelectedItem as HardwareEvent, 
						valAction.Ctrl.SelectedItem as HardwareAction, 
						checker, 
						param) { EditMode = _owner.EditMode });

				}
				_myHost.Hide();
			}
		}
		pDropDown _myHost;
		/// <summary>
		/// The hosting drop-down registers itself here.
		/// </summary>
		public void CallFromDropdown(pDropDown dropdown)
		{
			_myHost = dropdown;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			_myHost.Hide();
		}
	}
}
