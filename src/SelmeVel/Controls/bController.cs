/*
 * Abstract draggable header panel for a hardware controller: subclasses supply Path,
 * TypeController and settings, while the base handles the edit-mode buttons, the title,
 * drag-to-move with grid snapping, and removal or bring-to-front requests that its host answers
 * through events. Settings are created lazily through CreateSettings and replaced through
 * SerializedSettings, which notifies subclasses via OnSettingsChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ppb;
using Ppb.Drawing;
using SelmeVel.Controls;
using System.Xml.Serialization;
using System.IO;
using GarviBexMiddleware.GarviBex;
using SelmeVel.Data;

namespace SelmeVel.Controls {
    public abstract partial class bController : Ppb.Controls.pPanel {

        /// <summary>
        /// XmlInclude and SoapInclude register the derived setting type so serializers accept it
        /// wherever a bControllerSetting is declared.
        /// </summary>
        [XmlInclude(typeof(bControllerSetting)), SoapInclude(typeof(bControllerSetting)), XmlInclude(typeof(bControllerWithChildren.bControllerWithChildrenSetting)), SoapInclude(typeof(bControllerWithChildren.bControllerWithChildrenSetting)), Serializable, XmlRoot("SelmeVel.Controls.bController")]
        public class bControllerSetting { }

        public enum ControllerType {
            DigitalI,
            DigitalIO,
            Motor,
        }

        public abstract String Path {
            get;
        }

        public abstract ControllerType TypeController {
            get;
        }

        public event EventHandler RequestForeGround;

        public HardwareControlPanel ControlPanel {
            get;
            private set;
        }

        /// <summary>
        /// Mouse position within the move button at press time, used as the grab offset while
        /// dragging.
        /// </summary>
        Point _mousedloc;
        Boolean _dragging = false;

        public event EventHandler RequestRemoval;

        protected virtual void OnRequestRemoval() {
            if (RequestRemoval != null) {
                RequestRemoval(this, EventArgs.Empty);
            }
        }

        protected virtual void OnRequestForeGround() {
            if (this.RequestForeGround != null) {
                RequestForeGround(this, EventArgs.Empty);
            }
        }

        public String Title {
            get {
                return this.lblName.Text;
            }
            set {
                this.lblName.Text = value;
            }
        }

        public override string ToString() {
            return Title;
        }

        bControllerSetting _settings;

        /// <summary>
        /// The getter builds settings on first read; the setter ignores null, so assigned settings
        /// can be replaced but never cleared, and each assignment calls OnSettingsChanged.
        /// </summary>
        public bControllerSetting SerializedSettings {
            protected get {
                if (_settings == null) {
                    _settings = CreateSettings();
                }
                return _settings;
            }
            set {
                if (value == null) return;
                _settings = value;
                OnSettingsChanged();
            }
        }

        /// <summary>
        /// Builds a fresh object on every read without caching it, unlike SerializedSettings.
        /// </summary>
        public bControllerSetting CurrentViewSetting {
            get {
                return CreateSettings();
            }
        }

        public int GridSize {
            get;
            set;
        }

        public IHardwareManager RocObj {
            get;
            private set;
        }

        bool _editMode = false;
        public virtual bool EditMode {

            get {
                return _editMode;
            }

            set {
                _editMode = value;
                OnEditModeChanged();
            }
        }

        protected virtual void OnEditModeChanged() {
            this.pnlEditControls.Visible = _editMode;
        }

        protected virtual bControllerSetting CreateSettings() {
            return new bControllerSetting();
        }

        protected virtual void OnSettingsChanged() {
        }

        protected bController() {
            InitializeComponent();
            this.SkinKey = "controllerHeader";
        }

        /// <summary>
        /// Chains to the protected constructor, so designer setup and the header skin key are
        /// applied before the panel and hardware manager are stored.
        /// </summary>
        public bController(HardwareControlPanel controlPanel, GarviBexMiddleware.GarviBex.IHardwareManager hardwareManager)
            : this() {
                ControlPanel = controlPanel;
                RocObj = hardwareManager;
            InitializeComponentFix();
        }

        private void InitializeComponentFix() {
            this.SkinCategory = "hardwarecontroller";
            this.btnMove.Image = "SelmeVel.Resources.move.png";
            this.btnRemove.Image = "SelmeVel.Resources.delete.png";
        }

        private void btnMove_MouseDown(object sender, MouseEventArgs e) {
            OnRequestForeGround();
            _dragging = true;
            _mousedloc = new Point(e.X, e.Y);
        }

        private void btnMove_MouseUp(object sender, MouseEventArgs e) {
            _dragging = false;
        }

        private void btnMove_MouseMove(object sender, MouseEventArgs e) {
            if (_dragging) {
                Point p = Parent.PointToClient(Control.MousePosition);
                // Subtracting the grab offset keeps the grabbed point under the cursor; btnMove
                // sits at the control's top-left corner, so its local offset equals the offset
                // within the control.
                p.Offset(-_mousedloc.X, -_mousedloc.Y);
                // Each axis moves only while the control stays strictly inside the parent;
                // otherwise it keeps its current coordinate. For example, with parent width 500
                // and Width 300, p.X 250 gives 550, which is not below 500, so X stays at Left
                // before the point goes through SnapGrid with GridSize.
                p = new Point(p.X > 0 && (p.X + Width < Parent.Width) ? p.X : Left, p.Y > 0 && p.Y + Height < Parent.Height ? p.Y : Top).SnapGrid(GridSize);
                Location = p;
            }
        }

        private void btnRemove_Click(object sender, EventArgs e) {
            OnRequestRemoval();
        }

        private void pnlInfo_MouseDown(object sender, MouseEventArgs e) {
            OnRequestForeGround();
        }

        private void pnlHeader_Click(object sender, EventArgs e) {
            OnRequestForeGround();
        }

        internal virtual void LoadSerializedSettings() {
        }

    }
}
