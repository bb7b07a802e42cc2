    namespace SelmeVel.Controls
    {
        partial class MotorSpeedLogic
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
                if (disposing && (components != null))
                {
                    components.Dispose();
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
                this.valSpeed = new Ppb.GuiShared.Controls.NumericInput();
                this.btnSetSpeed = new Ppb.GuiShared.Controls.FlashButton();
                this.SuspendLayout();
                // 
                // valSpeed
                // 
                this.valSpeed.AllowNegative = false;
                this.valSpeed.BorderColor = System.Drawing.Color.Black;
                this.valSpeed.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.valSpeed.ControlDimensions = new System.Drawing.Rectangle(82, 0, 120, 0);
                this.valSpeed.DoubleBuffered = true;
                this.valSpeed.Enabled = true;
                this.valSpeed.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
                this.valSpeed.InheritCategory = null;
                this.valSpeed.LangBase = null;
                this.valSpeed.Location = new System.Drawing.Point(0, 3);
                this.valSpeed.Name = "valSpeed";
                this.valSpeed.Size = new System.Drawing.Size(259, 35);
                this.valSpeed.SkinCategory = "";
                this.valSpeed.SkinKey = "";
                this.valSpeed.SkinManager = null;
                this.valSpeed.TabIndex = 1;
                this.valSpeed.Text = "numericInput1";
                this.valSpeed.TextHelp = null;
                this.valSpeed.TextUnit = "";
                // 
                // btnSetSpeed
                // 
                this.btnSetSpeed.Adaptsize = false;
                this.btnSetSpeed.BackColorDisabled = System.Drawing.Color.LightGray;
                this.btnSetSpeed.BackColorHover = System.Drawing.Color.Azure;
                this.btnSetSpeed.BorderColor = System.Drawing.Color.Gray;
                this.btnSetSpeed.BorderColorHover = System.Drawing.Color.WhiteSmoke;
                this.btnSetSpeed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.btnSetSpeed.Checked = false;
                this.btnSetSpeed.DoubleBuffered = true;
                this.btnSetSpeed.ForceDropdownOwner = false;
                this.btnSetSpeed.ForceTextLocation = new System.Drawing.Point(-1, -1);
                this.btnSetSpeed.ForeColorDisabled = System.Drawing.Color.Gray;
                this.btnSetSpeed.ForeColorHover = System.Drawing.Color.BurlyWood;
                this.btnSetSpeed.Image = null;
                this.btnSetSpeed.ImageChecked = null;
                this.btnSetSpeed.ImageHover = null;
                this.btnSetSpeed.InheritCategory = null;
                this.btnSetSpeed.Location = new System.Drawing.Point(261, 1);
                this.btnSetSpeed.Name = "btnSetSpeed";
                this.btnSetSpeed.Size = new System.Drawing.Size(37, 37);
                this.btnSetSpeed.SkinCategory = "";
                this.btnSetSpeed.SkinKey = "";
                this.btnSetSpeed.SkinManager = null;
                this.btnSetSpeed.TabIndex = 2;
                this.btnSetSpeed.Click += new System.EventHandler(this.btnSetSpeed_Click);
                // 
                // MotorSpeedLogic
                // 
                this.Controls.Add(this.btnSetSpeed);
                this.Controls.Add(this.valSpeed);
                this.Name = "MotorSpeedLogic";
                this.Size = new System.Drawing.Size(300, 40);
                this.ResumeLayout(false);

            }

            #endregion

            private Ppb.GuiShared.Controls.NumericInput valSpeed;
            private Ppb.GuiShared.Controls.FlashButton btnSetSpeed;
        }
    }
