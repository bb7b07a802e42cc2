/*
 * Lays out a controller as a header with a children panel and an event-links panel stacked under
 * it, and sizes itself to fit. Adding a control to either panel, removing a link, or clicking the
 * toggle runs RefreshLayout. Links are HardwareActionExecutor controls, saved by CreateSettings
 * and rebuilt by LoadSerializedSettings in panel order. The hardware actions, events and
 * parameters offered are those of the children, in child order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ppb.Controls;
using GarviBexMiddleware.GarviBex;
using SelmeVel.Data;

namespace SelmeVel.Controls {
    /// <summary>
    /// A controller with logic children (shown in pnlChildren) and event links (HardwareActionExecutors in pnlActions).
    /// </summary>
    public abstract partial class bControllerWithChildren : bController, IHardwareActionProvider, IHardwareEventProvider, IHardwareParameterProvider {

        /// <summary>
        /// The constructor starts Executors as an empty list, so CreateSettings can Add to it at
        /// once.
        /// </summary>
        [Serializable]
        public class bControllerWithChildrenSetting : bControllerSetting {
            public List<HardwareActionExecutorSettings> Executors { get; set; }

            public bControllerWithChildrenSetting() {
                Executors = new List<HardwareActionExecutorSettings>();
            }
        }

        protected bControllerWithChildren()
            : base() {
            InitializeComponent();
        }

        public bControllerWithChildren(HardwareControlPanel controlPanel, IHardwareManager hardwareManager)
            : base(controlPanel, hardwareManager) {
            InitializeComponent();
        }

        /// <summary>The logic children; one added here is shown under the ones before.</summary>
        protected Control.ControlCollection Children {
            get {
                return pnlChildren.Controls;
            }
        }

        #region Layout

        private void pnlContent_Changed(object sender, ControlEventArgs e) {
            RefreshLayout();
        }

        private void btnChildrenToggle_Click(object sender, EventArgs e) {
            RefreshLayout();
        }

        /// <summary>
        /// Stacks the controls from y = 0 in collection order and returns their total height,
        /// stretching only HardwareActionExecutor controls to the given width. Heights 20 and 35
        /// give y 0 and 20 and return 55; an empty collection returns 0.
        /// </summary>
        private static int Stack(Control.ControlCollection controls, int width) {
            int y = 0;
            foreach (Control c in controls) {
                c.Location = new Point(0, y);
                if (c is HardwareActionExecutor) c.Width = width;
                y += c.Height;
            }
            return y;
        }

        /// <summary>
        /// The links panel sits under the children when they are shown, else under the header, and
        /// this control ends at its bottom. With the header ending at 35, children 55 high and
        /// links 40 high, shown gives links at 90 and Height 130; collapsed gives links at 35 and
        /// Height 75.
        /// </summary>
        private void RefreshLayout() {
            bool childrenShown = btnChildrenToggle.Checked;
            btnChildrenToggle.Text = childrenShown ? "-" : "+";
            pnlChildren.Top = pnlHeader.Bottom;
            pnlChildren.Height = Stack(pnlChildren.Controls, Width);
            pnlChildren.Visible = childrenShown;
            pnlActions.Height = Stack(pnlActions.Controls, Width);
            pnlActions.Top = childrenShown ? pnlChildren.Bottom : pnlHeader.Bottom;
            Height = pnlActions.Bottom;
        }

        #endregion

        #region Event links

        /// <summary>
        /// ActionOk adds the chosen link to the links panel, whose ControlAdded handler then
        /// refreshes the layout.
        /// </summary>
        private void btnAddEvent_Click(object sender, EventArgs e) {
            new cDropDown(btnAddEvent, new ActionExecutorCreator(ControlPanel, this) {
                ActionOk = (x) => pnlActions.Controls.Add(x),
            }).Show();
        }

        /// <summary>
        /// Every control in the links panel must be a HardwareActionExecutor, as the foreach casts
        /// to that type.
        /// </summary>
        protected override void OnEditModeChanged() {
            base.OnEditModeChanged();
            foreach (HardwareActionExecutor executor in pnlActions.Controls) {
                executor.EditMode = EditMode;
            }
            btnAddEvent.Visible = EditMode;
        }

        protected override bControllerSetting CreateSettings() {
            bControllerWithChildrenSetting setting = new bControllerWithChildrenSetting();
            foreach (HardwareActionExecutor executor in pnlActions.Controls) {
                setting.Executors.Add(executor.LastKnownSetting);
            }
            return setting;
        }

        /// <summary>
        /// Leaves the links untouched when the stored settings are not of this class; new links
        /// take the current EditMode.
        /// </summary>
        internal override void LoadSerializedSettings() {
            bControllerWithChildrenSetting setting = SerializedSettings as bControllerWithChildrenSetting;
            if (setting == null) return;
            foreach (HardwareActionExecutorSettings executorSetting in setting.Executors) {
                pnlActions.Controls.Add(new HardwareActionExecutor(this, executorSetting) { EditMode = EditMode });
            }
        }

        #endregion

        #region IHardwareActionProvider, IHardwareEventProvider, IHardwareParameterProvider Members

        public virtual IEnumerable<HardwareAction> HardwareActions {
            get {
                // Each child must be a bLogic; the sequence is lazy, so every enumeration reads
                // the children present at that time.
                foreach (bLogic child in Children) {
                    foreach (HardwareAction action in child.HardwareActions) {
                        yield return action;
                    }
                }
            }
        }

        public virtual IEnumerable<HardwareEvent> HardwareEvents {
            get {
                foreach (bLogic child in Children) {
                    foreach (HardwareEvent hardwareEvent in child.HardwareEvents) {
                        yield return hardwareEvent;
                    }
                }
            }
        }

        public virtual IEnumerable<HardwareParameter> HardwareParameters {
            get {
                foreach (bLogic child in Children) {
                    foreach (HardwareParameter parameter in child.HardwareParameters) {
                        yield return parameter;
                    }
                }
            }
        }

        #endregion
    }
}
