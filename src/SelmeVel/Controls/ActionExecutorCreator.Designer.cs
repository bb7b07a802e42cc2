namespace SelmeVel.Controls
{
	partial class ActionExecutorCreator
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new Ppb.Controls.pButton();
			this.btnOk = new Ppb.Controls.pButton();
			this.valActionValue = new Ppb.GuiShared.Controls.NumericInput();
			this.valAction = new Ppb.GuiShared.Controls.ComboboxInput();
			this.valConditionValue = new Ppb.GuiShared.Controls.NumericInput();
			this.valCondition = new Ppb.GuiShared.Controls.ComboboxInput();
			this.valEvent = new Ppb.GuiShared.Controls.ComboboxInput();
			this.valSources = new Ppb.GuiShared.Controls.ComboboxInput();
			this.cboValueOperator = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Adaptsize = false;
			this.btnCancel.BackColor = System.Drawing.Color.White;
			this.btnCancel.BackColorDisabled = System.Drawing.Color.LightGray;
			this.btnCancel.BackColorHover = System.Drawing.Color.Azure;
			this.btnCancel.BorderColor = System.Drawing.Color.Black;
			this.btnCancel.BorderColorHover = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnCancel.Checked = false;
			this.btnCancel.DoubleBuffered = true;
			this.btnCancel.ForceDropdownOwner = false;
			this.btnCancel.ForceTextLocation = new System.Drawing.Point(-1, -1);
			this.btnCancel.ForeColorDisabled = System.Drawing.Color.Gray;
			this.btnCancel.ForeColorHover = System.Drawing.Color.BurlyWood;
			this.btnCancel.Image = null;
			this.btnCancel.ImageChecked = null;
			this.btnCancel.ImageHover = null;
			this.btnCancel.InheritCategory = null;
			this.btnCancel.Location = new System.Drawing.Point(296, 303);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(105, 33);
			this.btnCancel.SkinCategory = "";
			this.btnCancel.SkinKey = "";
			this.btnCancel.SkinManager = null;
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.Adaptsize = false;
			this.btnOk.BackColor = System.Drawing.Color.White;
			this.btnOk.BackColorDisabled = System.Drawing.Color.LightGray;
			this.btnOk.BackColorHover = System.Drawing.Color.Azure;
			this.btnOk.BorderColor = System.Drawing.Color.Black;
			this.btnOk.BorderColorHover = System.Drawing.Color.WhiteSmoke;
			this.btnOk.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.btnOk.Checked = false;
			this.btnOk.DoubleBuffered = true;
			this.btnOk.ForceDropdownOwner = false;
			this.btnOk.ForceTextLocation = new System.Drawing.Point(-1, -1);
			this.btnOk.ForeColorDisabled = System.Drawing.Color.Gray;
			this.btnOk.ForeColorHover = System.Drawing.Color.BurlyWood;
			this.btnOk.Image = null;
			this.btnOk.ImageChecked = null;
			this.btnOk.ImageHover = null;
			this.btnOk.InheritCategory = null;
			this.btnOk.Location = new System.Drawing.Point(185, 303);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(105, 33);
			this.btnOk.SkinCategory = "";
			this.btnOk.SkinKey = "";
			this.btnOk.SkinManager = null;
			this.btnOk.TabIndex = 14;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// valActionValue
			// 
			this.valActionValue.AllowNegative = false;
			this.valActionValue.BorderColor = System.Drawing.Color.Black;
			this.valActionValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.valActionValue.ControlDimensions = new System.Drawing.Rectangle(130, 0, 200, 0);
			this.valActionValue.DoubleBuffered = true;
			this.valActionValue.Enabled = false;
			this.valActionValue.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.valActionValue.ForceTextLocation = 120;
			this.valActionValue.ForeColorUnit = System.Drawing.Color.Black;
			this.valActionValue.InheritCategory = null;
			this.valActionValue.LangBase = null;
			this.valActionValue.Location = new System.Drawing.Point(1, 240);
			this.valActionValue.Name = "valActionValue";
			this.valActionValue.Size = new System.Drawing.Size(405, 35);
			this.valActionValue.SkinCategory = "";
			this.valActionValue.SkinKey = "";
			this.valActionValue.SkinManager = null;
			this.valActionValue.TabIndex = 1;
			this.valActionValue.Text = "Value:";
			this.valActionValue.TextHelp = null;
			this.valActionValue.TextUnit = "";
			// 
			// valAction
			// 
			this.valAction.BorderColor = System.Drawing.Color.Black;
			this.valAction.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.valAction.ControlDimensions = new System.Drawing.Rectangle(130, 0, 270, 0);
			this.valAction.DoubleBuffered = true;
			this.valAction.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.valAction.ForceTextLocation = 120;
			this.valAction.ForeColorUnit = System.Drawing.Color.Black;
			this.valAction.InheritCategory = null;
			this.valAction.LangBase = null;
			this.valAction.Location = new System.Drawing.Point(1, 199);
			this.valAction.Name = "valAction";
			this.valAction.Size = new System.Drawing.Size(405, 35);
			this.valAction.SkinCategory = "";
			this.valAction.SkinKey = "";
			this.valAction.SkinManager = null;
			this.valAction.TabIndex = 1;
			this.valAction.Text = "Action:";
			this.valAction.TextHelp = null;
			this.valAction.TextUnit = "";
			this.valAction.Value = "";
			// 
			// valConditionValue
			// 
			this.valConditionValue.AllowNegative = false;
			this.valConditionValue.BorderColor = System.Drawing.Color.Black;
			this.valConditionValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.valConditionValue.ControlDimensions = new System.Drawing.Rectangle(200, 0, 130, 0);
			this.valConditionValue.DoubleBuffered = true;
			this.valConditionValue.Enabled = false;
			this.valConditionValue.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.valConditionValue.ForceTextLocation = 120;
			this.valConditionValue.ForeColorUnit = System.Drawing.Color.Black;
			this.valConditionValue.InheritCategory = null;
			this.valConditionValue.LangBase = null;
			this.valConditionValue.Location = new System.Drawing.Point(1, 133);
			this.valConditionValue.Name = "valConditionValue";
			this.valConditionValue.Size = new System.Drawing.Size(405, 35);
			this.valConditionValue.SkinCategory = "";
			this.valConditionValue.SkinKey = "";
			this.valConditionValue.SkinManager = null;
			this.valConditionValue.TabIndex = 1;
			this.valConditionValue.Text = "Value:";
			this.valConditionValue.TextHelp = null;
			this.valConditionValue.TextUnit = "";
			// 
			// valCondition
			// 
			this.valCondition.BorderColor = System.Drawing.Color.Black;
			this.valCondition.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.valCondition.ControlDimensions = new System.Drawing.Rectangle(130, 0, 270, 0);
			this.valCondition.DoubleBuffered = true;
			this.valCondition.Enabled = false;
			this.valCondition.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.valCondition.ForceTextLocation = 120;
			this.valCondition.ForeColorUnit = System.Drawing.Color.Black;
			this.valCondition.InheritCategory = null;
			this.valCondition.LangBase = null;
			this.valCondition.Location = new System.Drawing.Point(1, 92);
			this.valCondition.Name = "valCondition";
			this.valCondition.Size = new System.Drawing.Size(405, 35);
			this.valCondition.SkinCategory = "";
			this.valCondition.SkinKey = "";
			this.valCondition.SkinManager = null;
			this.valCondition.TabIndex = 1;
			this.valCondition.Text = "Condition:";
			this.valCondition.TextHelp = null;
			this.valCondition.TextUnit = "";
			this.valCondition.Value = "";
			// 
			// valEvent
			// 
			this.valEvent.BorderColor = System.Drawing.Color.Black;
			this.valEvent.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.valEvent.ControlDimensions = new System.Drawing.Rectangle(130, 0, 270, 0);
			this.valEvent.DoubleBuffered = true;
			this.valEvent.Enabled = false;
			this.valEvent.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.valEvent.ForceTextLocation = 120;
			this.valEvent.ForeColorUnit = System.Drawing.Color.Black;
			this.valEvent.InheritCategory = null;
			this.valEvent.LangBase = null;
			this.valEvent.Location = new System.Drawing.Point(1, 51);
			this.valEvent.Name = "valEvent";
			this.valEvent.Size = new System.Drawing.Size(405, 35);
			this.valEvent.SkinCategory = "";
			this.valEvent.SkinKey = "";
			this.valEvent.SkinManager = null;
			this.valEvent.TabIndex = 1;
			this.valEvent.Text = "Event:";
			this.valEvent.TextHelp = null;
			this.valEvent.TextUnit = "";
			this.valEvent.Value = "";
			// 
			// valSources
			// 
			this.valSources.BorderColor = System.Drawing.Color.Black;
			this.valSources.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.valSources.ControlDimensions = new System.Drawing.Rectangle(130, 0, 270, 0);
			this.valSources.DoubleBuffered = true;
			this.valSources.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
			this.valSources.ForceTextLocation = 120;
			this.valSources.ForeColorUnit = System.Drawing.Color.Black;
			this.valSources.InheritCategory = null;
			this.valSources.LangBase = null;
			this.valSources.Location = new System.Drawing.Point(1, 10);
			this.valSources.Name = "valSources";
			this.valSources.Size = new System.Drawing.Size(405, 35);
			this.valSources.SkinCategory = "";
			this.valSources.SkinKey = "";
			this.valSources.SkinManager = null;
			this.valSources.TabIndex = 1;
			this.valSources.Text = "Source:";
			this.valSources.TextHelp = null;
			this.valSources.TextUnit = "";
			this.valSources.Value = "";
			// 
			// cboValueOperator
			// 
			this.cboValueOperator.Enabled = false;
			this.cboValueOperator.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Regular);
			this.cboValueOperator.Location = new System.Drawing.Point(131, 133);
			this.cboValueOperator.Name = "cboValueOperator";
			this.cboValueOperator.Size = new System.Drawing.Size(55, 33);
			this.cboValueOperator.TabIndex = 16;
			// 
			// ActionExecutorCreator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.White;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.cboValueOperator);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.valActionValue);
			this.Controls.Add(this.valAction);
			this.Controls.Add(this.valConditionValue);
			this.Controls.Add(this.valCondition);
			this.Controls.Add(this.valEvent);
			this.Controls.Add(this.valSources);
			this.Name = "ActionExecutorCreator";
			this.Size = new System.Drawing.Size(407, 344);
			this.ResumeLayout(false);
		}

		#endregion

		private Ppb.GuiShared.Controls.ComboboxInput valSources;
		private Ppb.GuiShared.Controls.ComboboxInput valEvent;
		private Ppb.GuiShared.Controls.ComboboxInput valAction;
		private Ppb.Controls.pButton btnCancel;
		private Ppb.Controls.pButton btnOk;
		private Ppb.GuiShared.Controls.ComboboxInput valCondition;
		private Ppb.GuiShared.Controls.NumericInput valActionValue;
		private Ppb.GuiShared.Controls.NumericInput valConditionValue;
		private System.Windows.Forms.ComboBox cboValueOperator;
	}
}
