namespace SelmeVel.Controls
{
    partial class MotorPositionableLogic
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.btnPosA = new Ppb.GuiShared.Controls.FlashButton();
            this.valPosA = new Ppb.GuiShared.Controls.NumericInput();
            this.btnPosB = new Ppb.GuiShared.Controls.FlashButton();
            this.valPosB = new Ppb.GuiShared.Controls.NumericInput();
            this.btnRepeat = new Ppb.GuiShared.Controls.FlashButton();
            this.btnHome = new Ppb.GuiShared.Controls.FlashButton();
            this.valueSlider = new MinMaxSlider();
            this.SuspendLayout();
            // 
            // btnPosA
            // 
            this.btnPosA.Adaptsize = false;
            this.btnPosA.BackColor = System.Drawing.Color.Black;
            this.btnPosA.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnPosA.BackColorHover = System.Drawing.Color.Azure;
            this.btnPosA.BorderColor = System.Drawing.Color.Gray;
            this.btnPosA.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnPosA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnPosA.Checked = false;
            this.btnPosA.FlashColor = System.Drawing.Color.GreenYellow;
            this.btnPosA.FlashDuration = 700;
            this.btnPosA.ForceDropdownOwner = false;
            this.btnPosA.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnPosA.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnPosA.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnPosA.Image = null;
            this.btnPosA.ImageChecked = null;
            this.btnPosA.ImageHover = null;
            this.btnPosA.InheritCategory = null;
            this.btnPosA.Location = new System.Drawing.Point(261, 1);
            this.btnPosA.Name = "btnPosA";
            this.btnPosA.Size = new System.Drawing.Size(37, 37);
            this.btnPosA.SkinManager = null;
            this.btnPosA.TabIndex = 4;
            this.btnPosA.Click += new System.EventHandler(this.btnPosA_Click);
            // 
            // valPosA
            // 
            this.valPosA.AllowNegative = true;
            this.valPosA.ControlDimensions = new System.Drawing.Rectangle(82, 0, 120, 0);
            this.valPosA.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.valPosA.ForeColorUnit = System.Drawing.Color.Black;
            this.valPosA.Location = new System.Drawing.Point(0, 3);
            this.valPosA.Name = "valPosA";
            this.valPosA.Size = new System.Drawing.Size(259, 35);
            this.valPosA.TabIndex = 3;
            this.valPosA.Text = "Pos A:";
            this.valPosA.TextUnit = "";
            // 
            // btnPosB
            // 
            this.btnPosB.Adaptsize = false;
            this.btnPosB.BackColor = System.Drawing.Color.Black;
            this.btnPosB.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnPosB.BackColorHover = System.Drawing.Color.Azure;
            this.btnPosB.BorderColor = System.Drawing.Color.Gray;
            this.btnPosB.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnPosB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnPosB.Checked = false;
            this.btnPosB.FlashColor = System.Drawing.Color.GreenYellow;
            this.btnPosB.FlashDuration = 700;
            this.btnPosB.ForceDropdownOwner = false;
            this.btnPosB.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnPosB.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnPosB.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnPosB.Image = null;
            this.btnPosB.ImageChecked = null;
            this.btnPosB.ImageHover = null;
            this.btnPosB.InheritCategory = null;
            this.btnPosB.Location = new System.Drawing.Point(261, 42);
            this.btnPosB.Name = "btnPosB";
            this.btnPosB.Size = new System.Drawing.Size(37, 37);
            this.btnPosB.SkinManager = null;
            this.btnPosB.TabIndex = 6;
            this.btnPosB.Click += new System.EventHandler(this.btnPosB_Click);
            // 
            // valPosB
            // 
            this.valPosB.AllowNegative = true;
            this.valPosB.ControlDimensions = new System.Drawing.Rectangle(82, 0, 120, 0);
            this.valPosB.Font = new System.Drawing.Font("Arial Unicode MS", 14F, System.Drawing.FontStyle.Regular);
            this.valPosB.ForeColorUnit = System.Drawing.Color.Black;
            this.valPosB.Location = new System.Drawing.Point(0, 44);
            this.valPosB.Name = "valPosB";
            this.valPosB.Size = new System.Drawing.Size(259, 35);
            this.valPosB.TabIndex = 5;
            this.valPosB.Text = "Pos B:";
            this.valPosB.TextUnit = "";
            // 
            // btnRepeat
            // 
            this.btnRepeat.Adaptsize = false;
            this.btnRepeat.BackColor = System.Drawing.Color.White;
            this.btnRepeat.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnRepeat.BackColorHover = System.Drawing.Color.Azure;
            this.btnRepeat.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnRepeat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnRepeat.ButtonType = Ppb.Controls.ButtonType.Toggle;
            this.btnRepeat.Checked = false;
            this.btnRepeat.FlashColor = System.Drawing.Color.GreenYellow;
            this.btnRepeat.FlashDuration = 700;
            this.btnRepeat.ForceDropdownOwner = false;
            this.btnRepeat.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnRepeat.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnRepeat.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnRepeat.Image = null;
            this.btnRepeat.ImageChecked = null;
            this.btnRepeat.ImageHover = null;
            this.btnRepeat.InheritCategory = null;
            this.btnRepeat.Location = new System.Drawing.Point(192, 85);
            this.btnRepeat.Name = "btnRepeat";
            this.btnRepeat.Size = new System.Drawing.Size(105, 33);
            this.btnRepeat.SkinManager = null;
            this.btnRepeat.TabIndex = 15;
            this.btnRepeat.Click += new System.EventHandler(this.btnRepeat_Click);
            // 
            // btnHome
            // 
            this.btnHome.Adaptsize = false;
            this.btnHome.BackColor = System.Drawing.Color.White;
            this.btnHome.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnHome.BackColorHover = System.Drawing.Color.Azure;
            this.btnHome.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnHome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnHome.Checked = false;
            this.btnHome.FlashColor = System.Drawing.Color.GreenYellow;
            this.btnHome.FlashDuration = 700;
            this.btnHome.ForceDropdownOwner = false;
            this.btnHome.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnHome.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnHome.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnHome.Image = null;
            this.btnHome.ImageChecked = null;
            this.btnHome.ImageHover = null;
            this.btnHome.InheritCategory = null;
            this.btnHome.Location = new System.Drawing.Point(81, 85);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(105, 33);
            this.btnHome.SkinManager = null;
            this.btnHome.TabIndex = 14;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // valueSlider
            // 
            this.valueSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.valueSlider.BoxColor = System.Drawing.Color.LightGray;
            this.valueSlider.Font = new System.Drawing.Font("Arial Unicode MS", 8F, System.Drawing.FontStyle.Regular);
            this.valueSlider.Location = new System.Drawing.Point(0, 126);
            this.valueSlider.Max = 100;
            this.valueSlider.Min = 0;
            this.valueSlider.Name = "valueSlider";
            this.valueSlider.RulerColor = System.Drawing.Color.DarkGray;
            this.valueSlider.RulerHeight = 4;
            this.valueSlider.Size = new System.Drawing.Size(300, 58);
            this.valueSlider.TabIndex = 16;
            this.valueSlider.Text = "minMaxSlider1";
            this.valueSlider.Value = 50;
            this.valueSlider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.valueSlider_MouseUp);
            // 
            // MotorPositionableLogic
            // 
            this.Controls.Add(this.valueSlider);
            this.Controls.Add(this.btnRepeat);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.btnPosB);
            this.Controls.Add(this.valPosB);
            this.Controls.Add(this.btnPosA);
            this.Controls.Add(this.valPosA);
            this.Name = "MotorPositionableLogic";
            this.Size = new System.Drawing.Size(300, 184);
            this.ResumeLayout(false);

        }

        #endregion

        private Ppb.GuiShared.Controls.FlashButton btnPosA;
        private Ppb.GuiShared.Controls.NumericInput valPosA;
        private Ppb.GuiShared.Controls.FlashButton btnPosB;
        private Ppb.GuiShared.Controls.NumericInput valPosB;
        private Ppb.GuiShared.Controls.FlashButton btnRepeat;
        private Ppb.GuiShared.Controls.FlashButton btnHome;
        private MinMaxSlider valueSlider;
    }
}
