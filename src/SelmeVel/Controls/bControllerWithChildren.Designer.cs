namespace SelmeVel.Controls {
    partial class bControllerWithChildren {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.btnChildrenToggle = new Ppb.Controls.pButton();
            this.pnlChildren = new Ppb.Controls.pPanel();
            this.pnlActions = new Ppb.Controls.pPanel();
            this.btnAddEvent = new Ppb.Controls.pButton();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnChildrenToggle
            // 
            this.btnChildrenToggle.BackColorHover = System.Drawing.Color.Azure;
            this.btnChildrenToggle.ButtonType = Ppb.Controls.ButtonType.Toggle;
            this.btnChildrenToggle.Checked = true;
            this.btnChildrenToggle.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnChildrenToggle.Name = "btnChildrenToggle";
            this.btnChildrenToggle.Size = new System.Drawing.Size(22, 35);
            this.btnChildrenToggle.TabIndex = 2;
            this.btnChildrenToggle.Text = "-";
            this.btnChildrenToggle.Click += new System.EventHandler(this.btnChildrenToggle_Click);
            // 
            // btnAddEvent
            // 
            this.btnAddEvent.BackColorHover = System.Drawing.Color.Azure;
            this.btnAddEvent.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAddEvent.Name = "btnAddEvent";
            this.btnAddEvent.Size = new System.Drawing.Size(22, 35);
            this.btnAddEvent.TabIndex = 3;
            this.btnAddEvent.Text = "+";
            this.btnAddEvent.Visible = false;
            this.btnAddEvent.Click += new System.EventHandler(this.btnAddEvent_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.btnChildrenToggle);
            this.pnlHeader.Controls.Add(this.btnAddEvent);
            // 
            // pnlChildren
            // 
            this.pnlChildren.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChildren.Location = new System.Drawing.Point(0, 35);
            this.pnlChildren.Name = "pnlChildren";
            this.pnlChildren.Size = new System.Drawing.Size(300, 0);
            this.pnlChildren.TabIndex = 2;
            this.pnlChildren.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.pnlContent_Changed);
            // 
            // pnlActions
            // 
            this.pnlActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlActions.Location = new System.Drawing.Point(0, 35);
            this.pnlActions.Name = "pnlActions";
            this.pnlActions.Size = new System.Drawing.Size(300, 0);
            this.pnlActions.TabIndex = 3;
            this.pnlActions.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.pnlContent_Changed);
            this.pnlActions.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.pnlContent_Changed);
            // 
            // bControllerWithChildren
            // 
            this.Controls.Add(this.pnlChildren);
            this.Controls.Add(this.pnlActions);
            this.Name = "bControllerWithChildren";
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected Ppb.Controls.pButton btnChildrenToggle;
        protected Ppb.Controls.pPanel pnlChildren;
        protected Ppb.Controls.pPanel pnlActions;
        protected Ppb.Controls.pButton btnAddEvent;
    }
}
