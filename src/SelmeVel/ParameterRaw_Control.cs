/*
 * A WinForms panel that browses a parameter tree from an IParameterManager and shows the selected
 * parameter's descriptions and value for editing. The tree fills lazily: a node with children gets
 * an empty placeholder child so it shows an expander, and expanding swaps that placeholder for
 * children fetched by the node's dotted path. Selecting a node disposes the previous
 * ParameterWatcher and creates a new one. That watcher's ValueChanged shows a warning panel and,
 * in auto-refresh mode, reloads the value and starts a timer that hides the panel again.
 */
using System;
using System.Windows.Forms;
using Ppb.Controls;
using Ppb.GuiShared.Controls;
using Ppb.GuiShared.Keyboard;
using GarviBexMiddleware;
using GarviBexMiddleware.GarviBex;

namespace SelmeVel
{
	public class ParameterRaw : pPanel
	{
		/// <summary>
		/// Milliseconds the warning panel stays visible after an auto-refresh before the timer
		/// hides it.
		/// </summary>
		private const int AUTOREFRESHIDE = 2000;

		#region Declarations

		private TreeNodeParameter _currTreeNode;
		private ParameterWatcher _currParam;
		private IParameterManager _manager;

		private Timer _autoRefreshHide;

		private System.ComponentModel.IContainer components;
		private TreeView tvParameters;
		private pPanel pnlEdit;
		private cTextBox txtValue;
		private cTextBox txtLongDescription;
		private pPanel pnlValueChanged;
		private pImage imgWarning;
		private pButton btnAutoRefresh;
		private pButton btnRefresh;
		private cLabel lblValueChanged;
		private cLabel lblShortDescription;

		public event EventHandler<ActionExceptionEventArgs> ActionException;
		/// <summary>
		/// Errors from tree handlers go to subscribers; with no subscriber the exception is thrown
		/// again to the caller.
		/// </summary>
		protected virtual void OnActionException(Exception e, string action)
		{
			if (ActionException != null) ActionException(this, new ActionExceptionEventArgs(e, action));
			else throw e;
		}

		public class ActionExceptionEventArgs : EventArgs
		{
			public String Action { get; set; }
			public Exception UnhandledException { get; set; }
			public ActionExceptionEventArgs(Exception e, string action) { Action = action; UnhandledException = e; }
		}

		#endregion

		#region Properties
		public IParameterManager ParameterManager
		{
			get { return _manager; }
			// A non-null manager refills the tree at once; a null manager leaves the existing
			// nodes in place.
			set
			{
				_manager = value;
				if (value != null) FillTree();
			}
		}
		/// <summary>
		/// Returns the text box's own hook list, so hooks that callers add apply directly to
		/// txtValue.
		/// </summary>
		public System.Collections.Generic.List<Ppb.GuiShared.Keyboard.KeyboardButtonHook> ValueInsertKeyboardHooks { get { return txtValue.KeyboardHooks; } }
		#endregion

		#region Constructor & Initializer
		public ParameterRaw()
		{
			InitializeComponent();
			InitializeLang();

			if (!DesignMode)
			{
				InitializeComponentFix();

				_autoRefreshHide = new Timer(){ Interval = AUTOREFRESHIDE };
				_autoRefreshHide.Tick += _autoRefreshHide_Tick;
			}
		}
		private void InitializeLang()
		{
			btnAutoRefresh.Text = Lang.Text.parameterraw_autoRefresh;
			btnRefresh.Text = Lang.Text.parameterraw_refresh;
			lblValueChanged.Text = Lang.Text.parameterraw_valchange;
		}

		private void _autoRefreshHide_Tick(object sender, EventArgs e)
		{
			// Hides the panel and stops the timer in one statement, so each start of the timer
			// fires only once.
			pnlValueChanged.Visible = _autoRefreshHide.Enabled = false;
		}

		private void InitializeComponentFix()
		{
			imgWarning.Image = "SelmeVel.Resources.warning.png";
		}
		#endregion

		public ParameterRaw(IParameterManager param)
			: this()
		{
			ParameterManager = param;
		}

		#region Data Functions

		private void FillTree()
		{
			tvParameters.Nodes.Clear();

			TreeParameter[] par;
			// Only the root level is fetched here; deeper levels load on expand through each
			// node's Path.
			ParameterManager.GetTreeParameters("", out par);
			foreach (TreeParameter par2 in par)
			{
				// A null parent makes this a root node, so its Path is just its own name.
				TreeNodeParameter node = new TreeNodeParameter(null, par2);
				tvParameters.Nodes.Add(node);

				// Spoof child
				if (par2.HasChildren) node.Nodes.Add("");
			}
		}
		/// <summary>
		/// Each child node is linked to t as its ParentNode, so the child's Path extends t's path.
		/// </summary>
		private void FillChildren(TreeNodeParameter t, TreeParameter par)
		{
			TreeParameter[] pars;
			ParameterManager.GetTreeParameters(t.Path, out pars);
			foreach (TreeParameter par2 in pars)
			{
				TreeNodeParameter node = new TreeNodeParameter(t, par2);
				t.Nodes.Add(node);

				// Spoof child
				if (par2.HasChildren) node.Nodes.Add("");
			}
		}
		#endregion

		#region Events

		private void tvParameters_AfterExpand(object sender, TreeViewEventArgs e)
		{
			try
			{
				// Clearing removes the placeholder and any earlier children, so each expand
				// fetches fresh children without duplicates.
				e.Node.Nodes.Clear();
				FillChildren((TreeNodeParameter)e.Node, ((TreeNodeParameter)e.Node).Parameter);
			}
			catch (Exception ex) { OnActionException(ex, "Expand node"); }
		}

		private void tvParameters_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				// A placeholder is a plain TreeNode, so this cast throws if one is selected, and
				// the catch then blanks the edit area.
				_currTreeNode = (TreeNodeParameter)e.Node;
				FillData(_currTreeNode);
			}
			catch (Exception ex)
			{
				ResetForNewParam();
				OnActionException(ex, "Select node");
			}
		}

		private void FillData(TreeNodeParameter treeNode)
		{
			// The old watcher is detached and disposed before the new one subscribes, so stale
			// events cannot overwrite the display.
			ResetForNewParam();

			_currParam = new ParameterWatcher(ParameterManager, treeNode.Parameter.Path);
			_currParam.ValueChanged += _currParam_ValueChanged;
			RefreshValue();
		}

		private void ResetForNewParam()
		{
			if (_currParam != null)
			{
				_currParam.ValueChanged -= _currParam_ValueChanged;
				_currParam.Dispose();
				_currParam = null;
			}

			lblShortDescription.Text = txtLongDescription.Text = txtValue.Text = "";
			txtValue.Enabled = pnlValueChanged.Visible = btnAutoRefresh.Checked = false;
			btnRefresh.Enabled = true;
		}

		private void RefreshValue()
		{
			lblShortDescription.Text = _currParam.LastValue.ShortDescription;
			txtLongDescription.Text = "Path: " + _currParam.LastValue.Path + "\r\n" +
									  "Description: " + _currParam.LastValue.LongDescription;
			// The value box is editable only when the parameter actually has a value.
			txtValue.Enabled = _currParam.LastValue.Value.Present;
			txtValue.Text = _currParam.LastValue.Value.Value;
		}

		private void _currParam_ValueChanged(object sender, ParameterWatcher.ValueChangedEventArgs e)
		{
			// The watcher may raise this off the UI thread, so the call is re-run synchronously on
			// the UI thread.
			if (InvokeRequired)
			{
				Invoke(new EventHandler<ParameterWatcher.ValueChangedEventArgs>(_currParam_ValueChanged), sender, e);
				return;
			}

			// A present value equal to the box text is ignored: text "5" with a new value "5"
			// changes nothing, while an absent value always shows the panel.
			if (e.NewValue.Value.Present && (txtValue.Text == e.NewValue.Value.Value)) return;

			pnlValueChanged.Visible = true;
			// Without auto-refresh the panel stays up until Refresh, a save or a new selection.
			if (btnAutoRefresh.Checked)
			{
				RefreshValue();
				_autoRefreshHide.Enabled = true;
			}
		}
		#endregion

		#region External Usable Data Functions

		public void RefreshTree()
		{
			ResetForNewParam();
			FillTree();
		}

		public void SaveAllToDisk()
		{
			ParameterManager.SaveAllToDisk();
		}

		public void SaveCurrentParameter()
		{
			// Saves only when a parameter is selected, it has a value, and the text differs; the
			// box then shows the value that SaveValue returns.
			if (_currParam != null && _currParam.LastValue.Value.Present && !_currParam.LastValue.Value.Equals(txtValue.Text))
			{
				pnlValueChanged.Visible = false;
				txtValue.Text = _currParam.SaveValue(txtValue.Text).Value.Value;
			}
		}
		#endregion

		#region Control Events

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			RefreshValue();
			pnlValueChanged.Visible = false;
		}

		private void btnAutoRefresh_Click(object sender, EventArgs e)
		{
			// Manual refresh is disabled while the toggle is on; the timer starts so the panel
			// hides after the reload.
			btnRefresh.Enabled = !btnAutoRefresh.Checked;
			RefreshValue();
			_autoRefreshHide.Enabled = true;
		}
		#endregion

		#region Hide TreeView Spoof Child
		internal class TreeNodeParameter : TreeNode
		{
			private TreeNodeParameter _parentNode;
			private TreeParameter _parameter;

			internal TreeNodeParameter ParentNode { get { return _parentNode; } set { _parentNode = value; } }
			public TreeParameter Parameter
			{
				get { return _parameter; }
				set { _parameter = value; }
			}

			public String Path
			{
				get { return getPathR("", this); }
			}
			/// <summary>
			/// Walks up through the parents, prepending each name: for A &gt; B &gt; C the string
			/// goes "C", then "B.C", then "A.B.C".
			/// </summary>
			private String getPathR(String s, TreeNodeParameter node)
			{
				if (s.Length == 0) s = node.Parameter.Name;
				else s = node.Parameter.Name + '.' + s;
				if (node.ParentNode != null) s = getPathR(s, node.ParentNode);
				return s;
			}

			public TreeNodeParameter(TreeNodeParameter parent, TreeParameter parameter)
			{
				ParentNode = parent;
				Parameter = parameter;
				Text = parameter.Name;
			}
		}
		#endregion

		#region Clean Up
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Detaches and disposes the current watcher whether or not disposing is true.
			ResetForNewParam();
			_autoRefreshHide.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// The tree is docked left at 350 pixels wide, with the edit panel and the initially hidden
		/// warning panel to its right.
		/// </summary>
		private void InitializeComponent()
		{
			this.tvParameters = new System.Windows.Forms.TreeView();
			this.pnlEdit = new Ppb.Controls.pPanel();
			this.lblShortDescription = new Ppb.GuiShared.Controls.cLabel();
			this.txtValue = new Ppb.GuiShared.Controls.cTextBox();
			this.txtLongDescription = new Ppb.GuiShared.Controls.cTextBox();
			this.pnlValueChanged = new Ppb.Controls.pPanel();
			this.btnAutoRefresh = new Ppb.Controls.pButton();
			this.btnRefresh = new Ppb.Controls.pButton();
			this.lblValueChanged = new Ppb.GuiShared.Controls.cLabel();
			this.imgWarning = new Ppb.Controls.pImage();
			this.pnlEdit.SuspendLayout();
			this.pnlValueChanged.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvParameters
			// 
			this.tvParameters.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvParameters.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.tvParameters.Indent = 27;
			this.tvParameters.Location = new System.Drawing.Point(0, 0);
			this.tvParameters.Name = "tvParameters";
			this.tvParameters.Size = new System.Drawing.Size(350, 536);
			this.tvParameters.TabIndex = 2;
			this.tvParameters.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvParameters_AfterSelect);
			this.tvParameters.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvParameters_AfterExpand);
			// 
			// pnlEdit
			// 
			this.pnlEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlEdit.BackColor = System.Drawing.Color.FromArgb(253, 239, 238);
			this.pnlEdit.BorderColor = System.Drawing.Color.Black;
			this.pnlEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlEdit.Controls.Add(this.lblShortDescription);
			this.pnlEdit.Controls.Add(this.txtValue);
			this.pnlEdit.Controls.Add(this.txtLongDescription);
			this.pnlEdit.InheritCategory = null;
			this.pnlEdit.Location = new System.Drawing.Point(349, 19);
			this.pnlEdit.Name = "pnlEdit";
			this.pnlEdit.Size = new System.Drawing.Size(380, 416);
			this.pnlEdit.SkinCategory = "";
			this.pnlEdit.SkinKey = "";
			this.pnlEdit.SkinManager = null;
			this.pnlEdit.TabIndex = 3;
			// 
			// lblShortDescription
			// 
			this.lblShortDescription.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.lblShortDescription.Location = new System.Drawing.Point(5, 3);
			this.lblShortDescription.Name = "lblShortDescription";
			this.lblShortDescription.Size = new System.Drawing.Size(0, 25);
			this.lblShortDescription.TabIndex = 6;
			// 
			// txtValue
			// 
			this.txtValue.AcceptsReturn = true;
			this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtValue.BackColor = System.Drawing.Color.White;
			this.txtValue.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.txtValue.InValidColor = System.Drawing.Color.Coral;
			this.txtValue.KeyboardStyle = Ppb.GuiShared.Keyboard.eKeyboardStyles.Full;
			this.txtValue.Location = new System.Drawing.Point(3, 32);
			this.txtValue.Multiline = true;
			this.txtValue.Name = "txtValue";
			this.txtValue.Required = true;
			this.txtValue.RestrictToExpression = false;
			this.txtValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtValue.Size = new System.Drawing.Size(373, 300);
			this.txtValue.SkinCategory = "";
			this.txtValue.SkinKey = "";
			this.txtValue.TabIndex = 4;
			this.txtValue.ValidColor = System.Drawing.Color.GreenYellow;
			// 
			// txtLongDescription
			// 
			this.txtLongDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.txtLongDescription.BackColor = System.Drawing.Color.White;
			this.txtLongDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtLongDescription.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular);
			this.txtLongDescription.InValidColor = System.Drawing.Color.Coral;
			this.txtLongDescription.KeyboardStyle = Ppb.GuiShared.Keyboard.eKeyboardStyles.Full;
			this.txtLongDescription.Location = new System.Drawing.Point(3, 338);
			this.txtLongDescription.Multiline = true;
			this.txtLongDescription.Name = "txtLongDescription";
			this.txtLongDescription.ReadOnly = true;
			this.txtLongDescription.Required = true;
			this.txtLongDescription.RestrictToExpression = false;
			this.txtLongDescription.Size = new System.Drawing.Size(373, 75);
			this.txtLongDescription.SkinCategory = "";
			this.txtLongDescription.SkinKey = "";
			this.txtLongDescription.TabIndex = 5;
			this.txtLongDescription.TabStop = false;
			this.txtLongDescription.ValidColor = System.Drawing.Color.GreenYellow;
			// 
			// pnlValueChanged
			// 
			this.pnlValueChanged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlValueChanged.BackColor = System.Drawing.Color.FromArgb(253, 239, 238);
			this.pnlValueChanged.BorderColor = System.Drawing.Color.Black;
			this.pnlValueChanged.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlValueChanged.Controls.Add(this.btnAutoRefresh);
			this.pnlValueChanged.Controls.Add(this.btnRefresh);
			this.pnlValueChanged.Controls.Add(this.lblValueChanged);
			this.pnlValueChanged.Controls.Add(this.imgWarning);
			this.pnlValueChanged.InheritCategory = null;
			this.pnlValueChanged.Location = new System.Drawing.Point(349, 441);
			this.pnlValueChanged.Name = "pnlValueChanged";
			this.pnlValueChanged.Size = new System.Drawing.Size(380, 52);
			this.pnlValueChanged.SkinCategory = "";
			this.pnlValueChanged.SkinKey = "";
			this.pnlValueChanged.SkinManager = null;
			this.pnlValueChanged.TabIndex = 3;
			this.pnlValueChanged.Visible = false;
			// 
			// btnAutoRefresh
			// 
			this.btnAutoRefresh.Adaptsize = false;
			this.btnAutoRefresh.BackColorChecked = System.Drawing.Color.FromArgb(192, 255, 192);
			this.btnAutoRefresh.BackColorDisabled = System.Drawing.Color.LightGray;
			this.btnAutoRefresh.BackColorHover = System.Drawing.Color.Azure;
			this.btnAutoRefresh.BorderColor = System.Drawing.Color.Black;
			this.btnAutoRefresh.BorderColorHover = System.Drawing.Color.WhiteSmoke;
			this.btnAutoRefresh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnAutoRefresh.ButtonType = Ppb.Controls.ButtonType.Toggle;
			this.btnAutoRefresh.Checked = false;
			this.btnAutoRefresh.DoubleBuffered = true;
			this.btnAutoRefresh.ForceDropdownOwner = false;
			this.btnAutoRefresh.ForceTextLocation = new System.Drawing.Point(-1, -1);
			this.btnAutoRefresh.ForeColorDisabled = System.Drawing.Color.Gray;
			this.btnAutoRefresh.ForeColorHover = System.Drawing.Color.BurlyWood;
			this.btnAutoRefresh.Image = null;
			this.btnAutoRefresh.ImageChecked = null;
			this.btnAutoRefresh.ImageHover = null;
			this.btnAutoRefresh.InheritCategory = null;
			this.btnAutoRefresh.Location = new System.Drawing.Point(136, 24);
			this.btnAutoRefresh.Name = "btnAutoRefresh";
			this.btnAutoRefresh.Size = new System.Drawing.Size(85, 23);
			this.btnAutoRefresh.SkinCategory = "";
			this.btnAutoRefresh.SkinKey = "";
			this.btnAutoRefresh.SkinManager = null;
			this.btnAutoRefresh.TabIndex = 9;
			this.btnAutoRefresh.Click += new System.EventHandler(this.btnAutoRefresh_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Adaptsize = false;
			this.btnRefresh.BackColorDisabled = System.Drawing.Color.LightGray;
			this.btnRefresh.BackColorHover = System.Drawing.Color.Azure;
			this.btnRefresh.BorderColor = System.Drawing.Color.Black;
			this.btnRefresh.BorderColorHover = System.Drawing.Color.WhiteSmoke;
			this.btnRefresh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnRefresh.Checked = false;
			this.btnRefresh.DoubleBuffered = true;
			this.btnRefresh.ForceDropdownOwner = false;
			this.btnRefresh.ForceTextLocation = new System.Drawing.Point(-1, -1);
			this.btnRefresh.ForeColorDisabled = System.Drawing.Color.Gray;
			this.btnRefresh.ForeColorHover = System.Drawing.Color.BurlyWood;
			this.btnRefresh.Image = null;
			this.btnRefresh.ImageChecked = null;
			this.btnRefresh.ImageHover = null;
			this.btnRefresh.InheritCategory = null;
			this.btnRefresh.Location = new System.Drawing.Point(55, 24);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(75, 23);
			this.btnRefresh.SkinCategory = "";
			this.btnRefresh.SkinKey = "";
			this.btnRefresh.SkinManager = null;
			this.btnRefresh.TabIndex = 8;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// lblValueChanged
			// 
			this.lblValueChanged.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Regular);
			this.lblValueChanged.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblValueChanged.Location = new System.Drawing.Point(55, 2);
			this.lblValueChanged.Name = "lblValueChanged";
			this.lblValueChanged.Size = new System.Drawing.Size(320, 19);
			this.lblValueChanged.TabIndex = 7;
			// 
			// imgWarning
			// 
			this.imgWarning.AutoScale = true;
			this.imgWarning.BorderColor = System.Drawing.Color.Black;
			this.imgWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.imgWarning.DoubleBuffered = true;
			this.imgWarning.Image = null;
			this.imgWarning.Location = new System.Drawing.Point(1, 2);
			this.imgWarning.Name = "imgWarning";
			this.imgWarning.Size = new System.Drawing.Size(48, 48);
			this.imgWarning.SkinCategory = "";
			this.imgWarning.SkinKey = "";
			this.imgWarning.TabIndex = 6;
			this.imgWarning.Text = "pImage1";
			// 
			// ParameterRaw
			// 
			this.Controls.Add(this.tvParameters);
			this.Controls.Add(this.pnlValueChanged);
			this.Controls.Add(this.pnlEdit);
			this.Name = "ParameterRaw";
			this.Size = new System.Drawing.Size(729, 536);
			this.pnlEdit.ResumeLayout(false);
			this.pnlValueChanged.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
