namespace SelmeVel.Controls
{
    partial class DigitalIOOnOffLogic
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _tmrSetOff.Dispose();
                _tmrSetOn.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOff = new Ppb.GuiShared.Controls.FlashButton();
            this.btnOn = new Ppb.GuiShared.Controls.FlashButton();
            this.SuspendLayout();
            // 
            // btnOff
            // 
            this.btnOff.Adaptsize = false;
            this.btnOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOff.BackColor = System.Drawing.Color.White;
            this.btnOff.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnOff.BackColorHover = System.Drawing.Color.Azure;
            this.btnOff.BorderColor = System.Drawing.Color.Black;
            this.btnOff.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnOff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnOff.Checked = false;
            this.btnOff.DoubleBuffered = true;
            this.btnOff.FlashColor = System.Drawing.Color.GreenYellow;
            this.btnOff.FlashDuration = 700;
            this.btnOff.ForceDropdownOwner = false;
            this.btnOff.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnOff.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnOff.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnOff.Image = null;
            this.btnOff.ImageChecked = null;
            this.btnOff.ImageHover = null;
            this.btnOff.InheritCategory = null;
            this.btnOff.Location = new System.Drawing.Point(145, 3);
            this.btnOff.Name = "btnOff";
            this.btnOff.Size = new System.Drawing.Size(105, 33);
            this.btnOff.SkinCategory = "";
            this.btnOff.SkinKey = "";
            this.btnOff.SkinManager = null;
            this.btnOff.TabIndex = 15;
            this.btnOff.Click += new System.EventHandler(this.btnOff_Click);
            // 
            // btnOn
            // 
            this.btnOn.Adaptsize = false;
            this.btnOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOn.BackColor = System.Drawing.Color.White;
            this.btnOn.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnOn.BackColorHover = System.Drawing.Color.Azure;
            this.btnOn.BorderColor = System.Drawing.Color.Black;
            this.btnOn.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnOn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnOn.Checked = false;
            this.btnOn.DoubleBuffered = true;
            this.btnOn.FlashColor = System.Drawing.Color.GreenYellow;
            this.btnOn.FlashDuration = 700;
            this.btnOn.ForceDropdownOwner = false;
            this.btnOn.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnOn.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnOn.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnOn.Image = null;
            this.btnOn.ImageChecked = null;
            this.btnOn.ImageHover = null;
            this.btnOn.InheritCategory = null;
            this.btnOn.Location = new System.Drawing.Point(34, 3);
            this.btnOn.Name = "btnOn";
            this.btnOn.Size = new System.Drawing.Size(105, 33);
            this.btnOn.SkinCategory = "";
            this.btnOn.SkinKey = "";
            this.btnOn.SkinManager = null;
            this.btnOn.TabIndex = 14;
            this.btnOn.Click += new System.EventHandler(this.btnOn_Click);
            // 
            // DigitalIOOnOffLogic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.btnOff);
            this.Controls.Add(this.btnOn);
            this.Name = "DigitalIOOnOffLogic";
            this.Size = new System.Drawing.Size(253, 39);
            this.ResumeLayout(false);

        }

        #endregion

        private Ppb.GuiShared.Controls.FlashButton btnOff;
        private Ppb.GuiShared.Controls.FlashButton btnOn;
    }
}
