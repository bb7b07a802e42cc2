namespace SelmeVel.Controls
{
    partial class DigitalIOToggleLogic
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
                _timer.Dispose();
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
            this.valOn = new Ppb.GuiShared.Controls.NumericInput();
            this.valOff = new Ppb.GuiShared.Controls.NumericInput();
            this.btnRepeat = new Ppb.GuiShared.Controls.FlashButton();
            this.btnToggle = new Ppb.GuiShared.Controls.FlashButton();
            this.SuspendLayout();
            // 
            // valOn
            // 
            this.valOn.AllowNegative = false;
            this.valOn.BorderColor = System.Drawing.Color.Black;
            this.valOn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.valOn.ControlDimensions = new System.Drawing.Rectangle(82, 0, 120, 0);
            this.valOn.DoubleBuffered = true;
            this.valOn.Enabled = true;
            this.valOn.Font = new System.Drawing.Font("Arial Unicode MS", 14f, System.Drawing.FontStyle.Regular);
            this.valOn.InheritCategory = null;
            this.valOn.LangBase = null;
            this.valOn.Location = new System.Drawing.Point(0, 5);
            this.valOn.Name = "valOn";
            this.valOn.Size = new System.Drawing.Size(300, 35);
            this.valOn.SkinCategory = "";
            this.valOn.SkinKey = "";
            this.valOn.SkinManager = null;
            this.valOn.TabIndex = 0;
            this.valOn.Text = "numericInput1";
            this.valOn.TextHelp = null;
            this.valOn.TextUnit = "ms";
            // 
            // valOff
            // 
            this.valOff.AllowNegative = false;
            this.valOff.BorderColor = System.Drawing.Color.Black;
            this.valOff.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.valOff.ControlDimensions = new System.Drawing.Rectangle(82, 0, 120, 0);
            this.valOff.DoubleBuffered = true;
            this.valOff.Enabled = true;
            this.valOff.Font = new System.Drawing.Font("Arial Unicode MS", 14f, System.Drawing.FontStyle.Regular);
            this.valOff.InheritCategory = null;
            this.valOff.LangBase = null;
            this.valOff.Location = new System.Drawing.Point(0, 46);
            this.valOff.Name = "valOff";
            this.valOff.Size = new System.Drawing.Size(300, 35);
            this.valOff.SkinCategory = "";
            this.valOff.SkinKey = "";
            this.valOff.SkinManager = null;
            this.valOff.TabIndex = 0;
            this.valOff.Text = "numericInput1";
            this.valOff.TextHelp = null;
            this.valOff.TextUnit = "ms";
            // 
            // btnRepeat
            // 
            this.btnRepeat.Adaptsize = false;
            this.btnRepeat.BackColor = System.Drawing.Color.White;
            this.btnRepeat.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnRepeat.BackColorHover = System.Drawing.Color.Azure;
            this.btnRepeat.BorderColor = System.Drawing.Color.Black;
            this.btnRepeat.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnRepeat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnRepeat.Checked = false;
            this.btnRepeat.DoubleBuffered = true;
            this.btnRepeat.ForceDropdownOwner = false;
            this.btnRepeat.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnRepeat.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnRepeat.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnRepeat.Image = null;
            this.btnRepeat.ImageChecked = null;
            this.btnRepeat.ImageHover = null;
            this.btnRepeat.InheritCategory = null;
            this.btnRepeat.Location = new System.Drawing.Point(192, 87);
            this.btnRepeat.Name = "btnRepeat";
            this.btnRepeat.Size = new System.Drawing.Size(105, 33);
            this.btnRepeat.SkinCategory = "";
            this.btnRepeat.SkinKey = "";
            this.btnRepeat.SkinManager = null;
            this.btnRepeat.TabIndex = 13;
            this.btnRepeat.Click += new System.EventHandler(this.btnRepeat_Click);
            // 
            // btnToggle
            // 
            this.btnToggle.Adaptsize = false;
            this.btnToggle.BackColor = System.Drawing.Color.White;
            this.btnToggle.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnToggle.BackColorHover = System.Drawing.Color.Azure;
            this.btnToggle.BorderColor = System.Drawing.Color.Black;
            this.btnToggle.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnToggle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnToggle.Checked = false;
            this.btnToggle.DoubleBuffered = true;
            this.btnToggle.ForceDropdownOwner = false;
            this.btnToggle.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnToggle.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnToggle.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnToggle.Image = null;
            this.btnToggle.ImageChecked = null;
            this.btnToggle.ImageHover = null;
            this.btnToggle.InheritCategory = null;
            this.btnToggle.Location = new System.Drawing.Point(81, 87);
            this.btnToggle.Name = "btnToggle";
            this.btnToggle.Size = new System.Drawing.Size(105, 33);
            this.btnToggle.SkinCategory = "";
            this.btnToggle.SkinKey = "";
            this.btnToggle.SkinManager = null;
            this.btnToggle.TabIndex = 12;
            this.btnToggle.Click += new System.EventHandler(this.btnToggle_Click);
            // 
            // DigitalIOToggleLogic
            // 
            this.Controls.Add(this.btnRepeat);
            this.Controls.Add(this.btnToggle);
            this.Controls.Add(this.valOff);
            this.Controls.Add(this.valOn);
            this.Name = "DigitalIOToggleLogic";
            this.Size = new System.Drawing.Size(300, 130);
            this.ResumeLayout(false);

        }

        #endregion

        private Ppb.GuiShared.Controls.NumericInput valOn;
        private Ppb.GuiShared.Controls.NumericInput valOff;
        private Ppb.GuiShared.Controls.FlashButton btnRepeat;
        private Ppb.GuiShared.Controls.FlashButton btnToggle;
    }
}
