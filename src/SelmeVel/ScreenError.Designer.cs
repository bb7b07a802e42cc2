namespace SelmeVel
{
    partial class ScreenError
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlMessage = new Ppb.Controls.pPanel();
            this.pnlDetails = new Ppb.Controls.pPanel();
            this.txtErrorDetails = new System.Windows.Forms.TextBox();
            this.btnDetails = new Ppb.Controls.pButton();
            this.txtMessage = new System.Windows.Forms.TextBox();
            this.pnlButtons = new Ppb.Controls.pPanel();
            this.imgInfo = new Ppb.Controls.pImage();
            this.pnlMessage.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMessage
            // 
            this.pnlMessage.BackColor = System.Drawing.Color.FromArgb(242, 145, 120);
            this.pnlMessage.BorderColor = System.Drawing.Color.Black;
            this.pnlMessage.Controls.Add(this.imgInfo);
            this.pnlMessage.Controls.Add(this.pnlDetails);
            this.pnlMessage.Controls.Add(this.txtMessage);
            this.pnlMessage.DoubleBuffered = true;
            this.pnlMessage.Location = new System.Drawing.Point(1, 96);
            this.pnlMessage.Name = "pnlMessage";
            this.pnlMessage.Size = new System.Drawing.Size(575, 172);
            this.pnlMessage.TabIndex = 0;
            // 
            // pnlDetails
            // 
            this.pnlDetails.BorderColor = System.Drawing.Color.Black;
            this.pnlDetails.Controls.Add(this.txtErrorDetails);
            this.pnlDetails.Controls.Add(this.btnDetails);
            this.pnlDetails.DoubleBuffered = true;
            this.pnlDetails.Location = new System.Drawing.Point(542, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(404, 172);
            this.pnlDetails.TabIndex = 3;
            // 
            // txtErrorDetails
            // 
            this.txtErrorDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtErrorDetails.BackColor = System.Drawing.Color.FromArgb(242, 145, 120);
            this.txtErrorDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtErrorDetails.Font = new System.Drawing.Font("Arial Unicode MS", 10F, System.Drawing.FontStyle.Regular);
            this.txtErrorDetails.ForeColor = System.Drawing.Color.White;
            this.txtErrorDetails.Location = new System.Drawing.Point(40, 9);
            this.txtErrorDetails.Multiline = true;
            this.txtErrorDetails.Name = "txtErrorDetails";
            this.txtErrorDetails.Size = new System.Drawing.Size(360, 157);
            this.txtErrorDetails.TabIndex = 3;
            this.txtErrorDetails.Text = "The message enni";
            // 
            // btnDetails
            // 
            this.btnDetails.Adaptsize = false;
            this.btnDetails.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnDetails.BackColorHover = System.Drawing.Color.Azure;
            this.btnDetails.BorderColor = System.Drawing.Color.Black;
            this.btnDetails.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnDetails.Checked = false;
            this.btnDetails.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDetails.DoubleBuffered = true;
            this.btnDetails.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnDetails.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnDetails.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnDetails.Location = new System.Drawing.Point(0, 0);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(34, 172);
            this.btnDetails.Font = new System.Drawing.Font("Wingdings 3", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnDetails.TabIndex = 2;
            this.btnDetails.Text = "t";
            this.btnDetails.Visible = false;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            // 
            // txtMessage
            // 
            this.txtMessage.BackColor = System.Drawing.Color.FromArgb(242, 145, 120);
            this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessage.Font = new System.Drawing.Font("Arial Unicode MS", 12F, System.Drawing.FontStyle.Regular);
            this.txtMessage.ForeColor = System.Drawing.Color.White;
            this.txtMessage.Location = new System.Drawing.Point(172, 9);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(364, 157);
            this.txtMessage.TabIndex = 1;
            this.txtMessage.Text = "The message enni";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BackColor = System.Drawing.Color.FromArgb(242, 116, 95);
            this.pnlButtons.BorderColor = System.Drawing.Color.Black;
            this.pnlButtons.DoubleBuffered = true;
            this.pnlButtons.Location = new System.Drawing.Point(1, 287);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(575, 39);
            this.pnlButtons.TabIndex = 0;
            // 
            // imgInfo
            // 
            this.imgInfo.AutoScale = true;
            this.imgInfo.BorderColor = System.Drawing.Color.Black;
            this.imgInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.imgInfo.Location = new System.Drawing.Point(3, 3);
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.Size = new System.Drawing.Size(166, 166);
            this.imgInfo.TabIndex = 4;
            this.imgInfo.Text = "pImage1";
            // 
            // ScreenError
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(224, 34, 40);
            this.BorderColor = System.Drawing.Color.FromArgb(153, 28, 31);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlMessage);
            this.DrawGradient = true;
            this.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.ForeColor = System.Drawing.Color.White;
            this.GradientToColor = System.Drawing.Color.FromArgb(242, 107, 88);
            this.Name = "ScreenError";
            this.Size = new System.Drawing.Size(577, 343);
            this.pnlMessage.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Ppb.Controls.pPanel pnlMessage;
        private System.Windows.Forms.TextBox txtMessage;
        private Ppb.Controls.pPanel pnlButtons;
        private Ppb.Controls.pButton btnDetails;
        private Ppb.Controls.pPanel pnlDetails;
        private System.Windows.Forms.TextBox txtErrorDetails;
        private Ppb.Controls.pImage imgInfo;
    }
}
