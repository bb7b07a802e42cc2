namespace SelmeVel.Controls {
    partial class bController {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.pnlEditControls = new Ppb.Controls.pPanel();
            this.btnRemove = new Ppb.Controls.pButton();
            this.btnMove = new Ppb.Controls.pButton();
            this.pnlHeader = new Ppb.Controls.pPanel();
            this.pnlInfo = new Ppb.Controls.pPanel();
            this.lblName = new Ppb.GuiShared.Controls.cLabel();
            this.pnlEditControls.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlEditControls
            // 
            this.pnlEditControls.BorderColor = System.Drawing.Color.Black;
            this.pnlEditControls.Controls.Add(this.btnRemove);
            this.pnlEditControls.Controls.Add(this.btnMove);
            this.pnlEditControls.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlEditControls.InheritCategory = null;
            this.pnlEditControls.Location = new System.Drawing.Point(0, 0);
            this.pnlEditControls.Name = "pnlEditControls";
            this.pnlEditControls.Size = new System.Drawing.Size(70, 35);
            this.pnlEditControls.SkinCategory = "";
            this.pnlEditControls.SkinKey = "";
            this.pnlEditControls.SkinManager = null;
            this.pnlEditControls.TabIndex = 0;
            // 
            // btnRemove
            // 
            this.btnRemove.Adaptsize = false;
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnRemove.BackColorHover = System.Drawing.Color.Azure;
            this.btnRemove.BorderColor = System.Drawing.Color.Black;
            this.btnRemove.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnRemove.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnRemove.Checked = false;
            this.btnRemove.DoubleBuffered = true;
            this.btnRemove.ForceDropdownOwner = false;
            this.btnRemove.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnRemove.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnRemove.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnRemove.Image = null;
            this.btnRemove.ImageChecked = null;
            this.btnRemove.ImageHover = null;
            this.btnRemove.InheritCategory = null;
            this.btnRemove.Location = new System.Drawing.Point(35, 0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(35, 35);
            this.btnRemove.SkinCategory = "";
            this.btnRemove.SkinKey = "";
            this.btnRemove.SkinManager = null;
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            this.btnMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMove_MouseDown);
            this.btnMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMove_MouseUp);
            this.btnMove.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnMove_MouseMove);
            // 
            // btnMove
            // 
            this.btnMove.Adaptsize = false;
            this.btnMove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMove.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnMove.BackColorHover = System.Drawing.Color.Azure;
            this.btnMove.BorderColor = System.Drawing.Color.Black;
            this.btnMove.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnMove.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnMove.Checked = false;
            this.btnMove.DoubleBuffered = true;
            this.btnMove.ForceDropdownOwner = false;
            this.btnMove.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnMove.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnMove.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnMove.Image = null;
            this.btnMove.ImageChecked = null;
            this.btnMove.ImageHover = null;
            this.btnMove.InheritCategory = null;
            this.btnMove.Location = new System.Drawing.Point(0, 0);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(35, 35);
            this.btnMove.SkinCategory = "";
            this.btnMove.SkinKey = "";
            this.btnMove.SkinManager = null;
            this.btnMove.TabIndex = 0;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlHeader.BorderColor = System.Drawing.Color.Black;
            this.pnlHeader.Controls.Add(this.pnlInfo);
            this.pnlHeader.Controls.Add(this.pnlEditControls);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.InheritCategory = null;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(300, 35);
            this.pnlHeader.SkinCategory = "";
            this.pnlHeader.SkinKey = "";
            this.pnlHeader.SkinManager = null;
            this.pnlHeader.TabIndex = 1;
            this.pnlHeader.Click += new System.EventHandler(this.pnlHeader_Click);
            // 
            // pnlInfo
            // 
            this.pnlInfo.BorderColor = System.Drawing.Color.Black;
            this.pnlInfo.Controls.Add(this.lblName);
            this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInfo.InheritCategory = null;
            this.pnlInfo.Location = new System.Drawing.Point(70, 0);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new System.Drawing.Size(230, 35);
            this.pnlInfo.SkinCategory = "";
            this.pnlInfo.SkinKey = "";
            this.pnlInfo.SkinManager = null;
            this.pnlInfo.TabIndex = 1;
            this.pnlInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlInfo_MouseDown);
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblName.Font = new System.Drawing.Font("Arial Unicode MS", 12F);
            this.lblName.Location = new System.Drawing.Point(3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(227, 35);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "myName";
            this.lblName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlInfo_MouseDown);
            // 
            // bController
            // 
            this.Controls.Add(this.pnlHeader);
            this.Name = "bController";
            this.Size = new System.Drawing.Size(300, 35);
            this.pnlEditControls.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Ppb.Controls.pPanel pnlEditControls;
        private Ppb.Controls.pButton btnMove;
        private Ppb.Controls.pButton btnRemove;
        protected Ppb.Controls.pPanel pnlInfo;
        protected Ppb.GuiShared.Controls.cLabel lblName;
        protected Ppb.Controls.pPanel pnlHeader;
    }
}
