/*
 * A WinForms control with three buttons that run a motor in either direction or stop it, and that
 * exposes the same three commands as hardware actions. Button clicks and the HardwareAction
 * callbacks both go through RunPos, RunNeg and StopRun, which call the base class's Motor and then
 * flash the matching button. The constructor order matters: InitializeComponent creates the
 * controls before InitializeLang and InitializeComponentFix use them, and the action fields are
 * set before HardwareActions is read.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelmeVel.Data;
using SelmeVel.Lang;
using GarviBexMiddleware.GarviBex;

namespace SelmeVel.Controls
{
    public class MotorStartStopLogic : MotorLogicBase
    {
        private System.ComponentModel.IContainer components = null;

        private Ppb.GuiShared.Controls.FlashButton btnRunNeg;
        private Ppb.GuiShared.Controls.FlashButton btnStop;
        private Ppb.GuiShared.Controls.FlashButton btnRunPos;
        private Ppb.GuiShared.Controls.cLabel lblStartStop;

        #region Component Designer generated code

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
            this.btnRunNeg = new Ppb.GuiShared.Controls.FlashButton();
            this.btnStop = new Ppb.GuiShared.Controls.FlashButton();
            this.btnRunPos = new Ppb.GuiShared.Controls.FlashButton();
            this.lblStartStop = new Ppb.GuiShared.Controls.cLabel();
            this.SuspendLayout();
            // 
            // btnRunNeg
            // 
            this.btnRunNeg.Adaptsize = false;
            this.btnRunNeg.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnRunNeg.BackColorHover = System.Drawing.Color.Azure;
            this.btnRunNeg.BorderColor = System.Drawing.Color.Gray;
            this.btnRunNeg.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnRunNeg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnRunNeg.Checked = false;
            this.btnRunNeg.DoubleBuffered = true;
            this.btnRunNeg.ForceDropdownOwner = false;
            this.btnRunNeg.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnRunNeg.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnRunNeg.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnRunNeg.Image = null;
            this.btnRunNeg.ImageChecked = null;
            this.btnRunNeg.ImageHover = null;
            this.btnRunNeg.InheritCategory = null;
            this.btnRunNeg.Location = new System.Drawing.Point(174, 5);
            this.btnRunNeg.Name = "btnRunNeg";
            this.btnRunNeg.Size = new System.Drawing.Size(37, 37);
            this.btnRunNeg.SkinCategory = "";
            this.btnRunNeg.SkinKey = "";
            this.btnRunNeg.SkinManager = null;
            this.btnRunNeg.TabIndex = 3;
            this.btnRunNeg.Click += new System.EventHandler(this.btnRunNeg_Click);
            // 
            // btnStop
            // 
            this.btnStop.Adaptsize = false;
            this.btnStop.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnStop.BackColorHover = System.Drawing.Color.Azure;
            this.btnStop.BorderColor = System.Drawing.Color.Gray;
            this.btnStop.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnStop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnStop.Checked = false;
            this.btnStop.DoubleBuffered = true;
            this.btnStop.ForceDropdownOwner = false;
            this.btnStop.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnStop.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnStop.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnStop.Image = null;
            this.btnStop.ImageChecked = null;
            this.btnStop.ImageHover = null;
            this.btnStop.InheritCategory = null;
            this.btnStop.Location = new System.Drawing.Point(217, 5);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(37, 37);
            this.btnStop.SkinCategory = "";
            this.btnStop.SkinKey = "";
            this.btnStop.SkinManager = null;
            this.btnStop.TabIndex = 4;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnRunPos
            // 
            this.btnRunPos.Adaptsize = false;
            this.btnRunPos.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnRunPos.BackColorHover = System.Drawing.Color.Azure;
            this.btnRunPos.BorderColor = System.Drawing.Color.Gray;
            this.btnRunPos.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnRunPos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnRunPos.Checked = false;
            this.btnRunPos.DoubleBuffered = true;
            this.btnRunPos.ForceDropdownOwner = false;
            this.btnRunPos.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnRunPos.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnRunPos.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnRunPos.Image = null;
            this.btnRunPos.ImageChecked = null;
            this.btnRunPos.ImageHover = null;
            this.btnRunPos.InheritCategory = null;
            this.btnRunPos.Location = new System.Drawing.Point(260, 5);
            this.btnRunPos.Name = "btnRunPos";
            this.btnRunPos.Size = new System.Drawing.Size(37, 37);
            this.btnRunPos.SkinCategory = "";
            this.btnRunPos.SkinKey = "";
            this.btnRunPos.SkinManager = null;
            this.btnRunPos.TabIndex = 5;
            this.btnRunPos.Click += new System.EventHandler(this.btnRunPos_Click);
            // 
            // lblStartStop
            // 
            this.lblStartStop.Font = new System.Drawing.Font("Arial Unicode MS", 14F);
            this.lblStartStop.Location = new System.Drawing.Point(4, 10);
            this.lblStartStop.Name = "cLabel1";
            this.lblStartStop.Size = new System.Drawing.Size(97, 25);
            this.lblStartStop.TabIndex = 6;
            // 
            // MotorStartStopLogic
            // 
            this.Controls.Add(this.lblStartStop);
            this.Controls.Add(this.btnRunPos);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnRunNeg);
            this.Name = "MotorStartStopLogic";
            this.Size = new System.Drawing.Size(300, 45);
            this.ResumeLayout(false);
        }
         
        #endregion
        #region Constructor

        public MotorStartStopLogic(bController owner, IHardwareManager hardwareManager, MotorWrapper motor)
            : base(owner, hardwareManager, motor)
        {
            InitializeComponent();
            InitializeLang();
            InitializeComponentFix();

            // Each action pairs a localized name and a fixed string with one of the run/stop
            // methods, so an outside trigger runs the same code as a button click.
            InitializeHardwareEventActionsParameters();

            // Get all current values
            RefreshValues();
        }

        #endregion
        #region Control details

        private HardwareAction _runPos;
        private HardwareAction _runNeg;
        private HardwareAction _stopRun;

        private void InitializeHardwareEventActionsParameters()
        {
            _runPos = new HardwareAction(Lang.Text.hardwarecontrol_runpos, "d1e31e71-0da3-4f62-bfd8-e8ee22a46f74", RunPos);
            _runNeg = new HardwareAction(Lang.Text.hardwarecontrol_runneg, "a3d7722c-6aa8-4793-a6b7-555b52ea76ba", RunNeg);
            _stopRun = new HardwareAction(Lang.Text.hardwarecontrol_stop, "1fcb9531-5766-419e-a0d2-15c3410a37a6", StopRun);
        }

        void InitializeLang()
        {
            // The label shows the localized caption with a colon appended.
            lblStartStop.Text = Lang.Text.motorstartstoplogic_startstop + ":";
        }

        /// <summary>
        /// Right is treated as the positive direction and Left as the negative one.
        /// </summary>
        void RunPos()
        {
            Motor.Start(eMotorRunDirection.Right);
            btnRunPos.Flash();
        }

        void RunNeg()
        {
            Motor.Start(eMotorRunDirection.Left);
            btnRunNeg.Flash();
        }

        void StopRun()
        {
            Motor.Stop();
            btnStop.Flash();
        }

        void InitializeComponentFix()
        {
            // These resource names replace the null images set by InitializeComponent, so this
            // must run after it.
            btnRunNeg.Image = "SelmeVel.Resources.start_left.png";
            btnRunPos.Image = "SelmeVel.Resources.start_right.png";
            btnStop.Image = "SelmeVel.Resources.stop.png";
        }

        private void RefreshValues()
        {
        }

        private void btnRunPos_Click(object sender, System.EventArgs e)
        {
            RunPos();
        }

        private void btnRunNeg_Click(object sender, System.EventArgs e)
        {
            RunNeg();
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            StopRun();
        }

        #endregion

        #region Implementation of abstract interface

        /// <summary>
        /// The iterator reads the fields at the moment of enumeration and yields them in the order
        /// stop, positive, negative; enumerating before the constructor has set the fields would
        /// yield nulls.
        /// </summary>
        public override IEnumerable<HardwareAction> HardwareActions
        {
            get
            {
                yield return _stopRun;
                yield return _runPos;
                yield return _runNeg;
            }
        }

        #endregion
    }
}
