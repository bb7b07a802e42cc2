namespace SelmeVel.Controls {
    partial class SensorControllerEx {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing) {
                _sensor.StatusChanged -= _sensor_StatusChanged;
                _sensor.Dispose();
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.bdStatus = new Ppb.Controls.BoolDisplay();
            this.pnlInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.Controls.Add(this.bdStatus);
            this.pnlInfo.Controls.SetChildIndex(this.lblName, 0);
            this.pnlInfo.Controls.SetChildIndex(this.bdStatus, 0);
            // 
            // lblName
            // 
            this.lblName.Size = new System.Drawing.Size(168, 35);
            // 
            // bdStatus
            // 
            this.bdStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bdStatus.BorderColor = System.Drawing.Color.Black;
            this.bdStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.bdStatus.DoubleBuffered = true;
            this.bdStatus.Location = new System.Drawing.Point(185, 5);
            this.bdStatus.Name = "bdStatus";
            this.bdStatus.OffColor = System.Drawing.Color.Red;
            this.bdStatus.OnColor = System.Drawing.Color.Green;
            this.bdStatus.Size = new System.Drawing.Size(24, 24);
            this.bdStatus.SkinCategory = "";
            this.bdStatus.SkinKey = "";
            this.bdStatus.State = true;
            this.bdStatus.TabIndex = 1;
            this.bdStatus.Text = "boolDisplay1";
            // 
            // SensorControllerEx
            // 
            this.Name = "SensorControllerEx";
            this.pnlInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private Ppb.Controls.BoolDisplay bdStatus;
    }
}
