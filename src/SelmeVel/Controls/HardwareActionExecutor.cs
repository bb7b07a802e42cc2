/*
 * Links one hardware event to one hardware action, optionally gated by a parameter condition, and
 * shows on a panel how each firing went. The link is built either from live event, action, checker
 * and value objects or from a saved settings record. A saved record is resolved against the
 * owner's active controllers by path and strong names; if the controller lookup throws, the
 * control waits for a control to be added and tries again. Once linked, it listens to the event's
 * Raised and to control removal, and keeps a fresh settings snapshot. Removing the source
 * controller unlinks it and paints a no-link notice. Each raise colors three status bars, which a
 * 700 ms timer resets to idle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ppb;
using Ppb.Controls;
using SelmeVel.Lang;
using SelmeVel.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using Ppb.GuiShared.Controls;
using NLog;

namespace SelmeVel.Controls
{
    public class HardwareActionExecutor : pPanel
    {
        /// <summary>
        /// Outcome of each stage for the last raise. Idle is the neutral look restored by the clear
        /// timer.
        /// </summary>
        enum FailState
        {
            Idle,
            Ok,
            Fail
        }

        private static Logger log = LogManager.GetLogger("HardwareActionExecutor");

        private System.ComponentModel.IContainer components;

        private pButton btnRemoveEnabled;
        private pButton btnEdit;

        private HardwareEvent _listner;
        private HardwareAction _executor;
        private HardwareConditionChecker _checker;
        private ActionValue _param;

        public HardwareEvent Listner
        {
            get { return _listner; }
            private set { _listner = value; }
        }

        public HardwareAction Executor
        {
            get { return _executor; }
            private set { _executor = value; }
        }

        public HardwareConditionChecker Checker
        {
            get { return _checker; }
            private set { _checker = value; }
        }

        public ActionValue Param
        {
            get { return _param; }
            private set { _param = value; }
        }

        /// <summary>
        /// User toggle that gates execution. Its state is read on every raise and copied into the
        /// settings record.
        /// </summary>
        private BoolDisplay _bdEnabled = new BoolDisplay() { DisplayType = BoolDisplay.eDisplayType.UpDown, DisplayChar = 'E' };

        /// <summary>
        /// Used as a one-shot: a raise enables it, and its first tick disables it and resets all
        /// three states.
        /// </summary>
        private Timer _tmrClearStatus = new Timer();

        /// <summary>
        /// One state per painted row: source event (the enable gate), condition, and action.
        /// </summary>
        private FailState _eventState;
        private FailState _conditionState;
        private FailState _executeState;

        private bool _editMode = false;

        /// <summary>
        /// Shows the edit and remove buttons and hides the enable toggle, or the reverse.
        /// </summary>
        public bool EditMode
        {
            get { return _editMode; }
            set
            {
                _editMode = value;
                btnRemoveEnabled.Visible = btnEdit.Visible = value;
                _bdEnabled.Visible = !value;
            }
        }

        private bool _Active = false;

        /// <summary>
        /// True only while linked. The setter also enables the edit button and repaints, which
        /// switches between the status rows and the no-link notice.
        /// </summary>
        public bool Active
        {
            get { return _Active; }
            private set { _Active = value; btnEdit.Enabled = value; Invalidate(); }
        }

        [Ppb.Controls.Skinning.SkinAttribute]
        public System.Drawing.Color IdleColor { get; set; }
        [Ppb.Controls.Skinning.SkinAttribute]
        public System.Drawing.Color FailColor { get; set; }
        [Ppb.Controls.Skinning.SkinAttribute]
        public System.Drawing.Color OkColor { get; set; }

        /// <summary>
        /// Counts only raises that passed both gates and reached FireAction.
        /// </summary>
        public int ExecuteCount { get; private set; }

        /// <summary>
        /// Holds either the record passed in or the snapshot taken each time linking succeeds.
        /// Painting while inactive and re-resolution both read it.
        /// </summary>
        HardwareActionExecutorSettings _lastKnownSetting;
        public HardwareActionExecutorSettings LastKnownSetting
        {
            get { return _lastKnownSetting; }
            private set { _lastKnownSetting = value; }
        }

        bControllerWithChildren _owner;
        public bControllerWithChildren Owner
        {
            get { return _owner; }
            private set { _owner = value; }
        }

        /// <summary>
        /// Shared setup that both public paths run first, because they later touch the buttons and
        /// the toggle through Active and InitializeSetting.
        /// </summary>
        private HardwareActionExecutor()
        {
            InitializeComponent();
            InitializeComponentFix();

            SkinKey = "controllerEvent";

            // Idle bars use the back color as it stands at this point in construction.
            IdleColor = BackColor;
            FailColor = Color.Red;
            OkColor = Color.GreenYellow;

            ExecuteCount = 0;

            _tmrClearStatus.Interval = 700;
            _tmrClearStatus.Tick += new EventHandler(_tmrClearStatus_Tick);
        }

        /// <summary>
        /// Restores from a saved record. _owner must be set before InitializeSetting, since that
        /// method reads _owner.ControlPanel.
        /// </summary>
        public HardwareActionExecutor(bControllerWithChildren owner, HardwareActionExecutorSettings setting)
            : this()
        {
            _lastKnownSetting = setting;
            _owner = owner;
            InitializeSetting();
        }

        public HardwareActionExecutor(bControllerWithChildren owner, HardwareEvent listner, HardwareAction executor)
            : this(owner, listner, executor, null, null)
        {
        }

        public HardwareActionExecutor(bControllerWithChildren owner, HardwareEvent listner, HardwareAction executor, HardwareConditionChecker checker)
            : this(owner, listner, executor, checker, null)
        {
        }

        public HardwareActionExecutor(bControllerWithChildren owner, HardwareEvent listner, HardwareAction executor, ActionValue param)
            : this(owner, listner, executor, null, param)
        {
        }

        /// <summary>
        /// All object-based overloads end here. The owner, listner and executor are dereferenced by
        /// InitializeActionExecutor and GetSerializedSetting.
        /// </summary>
        public HardwareActionExecutor(bControllerWithChildren owner, HardwareEvent listner, HardwareAction executor, HardwareConditionChecker checker, ActionValue param)
            : this()
        {
            Listner = listner;
            Executor = executor;
            Checker = checker;
            Param = param;

            _owner = owner;

            InitializeActionExecutor();
        }

        /// <summary>
        /// CleanUp detaches from the listner and the owner's panel, so those events stop calling
        /// into the disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnRemoveEnabled = new Ppb.Controls.pButton();
            this.btnEdit = new Ppb.Controls.pButton();
            this.SuspendLayout();
            // 
            // btnRemoveEnabled
            // 
            this.btnRemoveEnabled.Adaptsize = false;
            this.btnRemoveEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveEnabled.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnRemoveEnabled.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnRemoveEnabled.BackColorHover = System.Drawing.Color.Azure;
            this.btnRemoveEnabled.BorderColor = System.Drawing.Color.Black;
            this.btnRemoveEnabled.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnRemoveEnabled.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnRemoveEnabled.Checked = false;
            this.btnRemoveEnabled.DoubleBuffered = true;
            this.btnRemoveEnabled.ForceDropdownOwner = false;
            this.btnRemoveEnabled.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnRemoveEnabled.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnRemoveEnabled.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnRemoveEnabled.Image = null;
            this.btnRemoveEnabled.ImageChecked = null;
            this.btnRemoveEnabled.ImageHover = null;
            this.btnRemoveEnabled.InheritCategory = null;
            this.btnRemoveEnabled.Location = new System.Drawing.Point(192, 0);
            this.btnRemoveEnabled.Name = "btnRemoveEnabled";
            this.btnRemoveEnabled.Size = new System.Drawing.Size(48, 48);
            this.btnRemoveEnabled.SkinCategory = "";
            this.btnRemoveEnabled.SkinKey = "";
            this.btnRemoveEnabled.SkinManager = null;
            this.btnRemoveEnabled.TabIndex = 2;
            this.btnRemoveEnabled.Click += new System.EventHandler(this.btnRemoveEnabled_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Adaptsize = false;
            this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit.BackColorDisabled = System.Drawing.Color.LightGray;
            this.btnEdit.BackColorHover = System.Drawing.Color.Azure;
            this.btnEdit.BorderColor = System.Drawing.Color.Black;
            this.btnEdit.BorderColorHover = System.Drawing.Color.WhiteSmoke;
            this.btnEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.btnEdit.Checked = false;
            this.btnEdit.DoubleBuffered = true;
            this.btnEdit.ForceDropdownOwner = false;
            this.btnEdit.ForceTextLocation = new System.Drawing.Point(-1, -1);
            this.btnEdit.ForeColorDisabled = System.Drawing.Color.Gray;
            this.btnEdit.ForeColorHover = System.Drawing.Color.BurlyWood;
            this.btnEdit.Image = null;
            this.btnEdit.ImageChecked = null;
            this.btnEdit.ImageHover = null;
            this.btnEdit.InheritCategory = null;
            this.btnEdit.Location = new System.Drawing.Point(144, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(48, 48);
            this.btnEdit.SkinCategory = "";
            this.btnEdit.SkinKey = "";
            this.btnEdit.SkinManager = null;
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // HardwareActionExecutor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.btnRemoveEnabled);
            this.Controls.Add(this.btnEdit);
            this.Name = "HardwareActionExecutor";
            this.Size = new System.Drawing.Size(240, 50);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Uses two try levels. In the outer one, First throws when no active controller has the
        /// saved Path; the control then subscribes to ControlAdded and retries later. In the inner
        /// one, a failed lookup of the event, comparer, parameter or action, or a failed provider
        /// cast, is only logged. The control stays inactive and no retry is scheduled. The action
        /// is looked up on the owner, not on the source controller.
        /// </summary>
        void InitializeSetting()
        {
            try
            {
                var c = (from x in _owner.ControlPanel.ActiveControllers
                         where x.Path == _lastKnownSetting.Path
                         select x).First();
                try
                {
                    Listner = (from x in ((IHardwareEventProvider)c).HardwareEvents
                               where x.StrongName == _lastKnownSetting.EventStrongName
                               select x).First();

                    if (_lastKnownSetting.ComparerPresent)
                    {
                        var comp = (from x in ConditionComparer.DefaultComparers
                                    where x.CompareText == _lastKnownSetting.Comparer
                                    select x).First();
                        var p = (from x in ((IHardwareParameterProvider)c).HardwareParameters
                                 where x.StrongName == _lastKnownSetting.ComparerParameterStrongName
                                 select x).First();
                        Checker = new HardwareConditionChecker(p, comp, _lastKnownSetting.ComparerValue);
                    }

                    Executor = (from x in ((IHardwareActionProvider)_owner).HardwareActions
                                where x.StrongName == _lastKnownSetting.ActionStrongName
                                select x).First();

                    if (_lastKnownSetting.HasActionValue)
                        Param = _lastKnownSetting.ActionValue;

                    // The enabled state is restored before linking so the snapshot taken by
                    // InitializeActionExecutor carries it over.
                    _bdEnabled.State = _lastKnownSetting.Enabled;

                    // Replaces _lastKnownSetting with a snapshot built from the resolved live
                    // objects.
                    InitializeActionExecutor();
                }
                catch (Exception ex)
                {
                    log.WarnException("InitializeSettings", ex);
                }
            }
            catch
            {
                _owner.ControlPanel.ControlAdded += new ControlEventHandler(ControlPanel_ControlAdded);
                return;
            }
        }

        /// <summary>
        /// Any added control triggers a retry, not just the matching one. If the retry's controller
        /// lookup fails again, the outer catch subscribes once more.
        /// </summary>
        void ControlPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            // Unsubscribing first keeps a single retry per added control. A new delegate instance
            // still removes the old one, because delegate equality compares target and method.
            _owner.ControlPanel.ControlAdded -= new ControlEventHandler(ControlPanel_ControlAdded);
            InitializeSetting();
        }

        /// <summary>
        /// Builds a record from the current live objects, so _executor and _listner must be set. A
        /// missing param is stored as ActionValue 0 with HasActionValue false, so restoring leaves
        /// Param null. The comparer fields keep their defaults when there is no checker.
        /// </summary>
        HardwareActionExecutorSettings GetSerializedSetting()
        {
            HardwareActionExecutorSettings setting = new HardwareActionExecutorSettings();

            //General
            setting.Enabled = _bdEnabled.State;
            setting.ActionStrongName = _executor.StrongName;
            setting.ActionValue = _param == null ? 0 : _param.Value;
            setting.HasActionValue = _param != null;

            if (_checker != null)
            {
                setting.ComparerPresent = true;
                setting.Comparer = _checker.Comparer.CompareText;
                setting.ComparerParameterStrongName = _checker.Parameter.StrongName;
                setting.ComparerValue = _checker.Value;
            }

            //Listner
            setting.EventStrongName = _listner.StrongName;
            // The path of the event's owning controller is what InitializeSetting matches against
            // ActiveControllers.
            setting.Path = _listner.Owner.Path;
            return setting;
        }

        /// <summary>
        /// Needs a Parent. Dispose then runs CleanUp.
        /// </summary>
        public void Remove()
        {

            Parent.Controls.Remove(this);
            Dispose();
        }

        void InitializeComponentFix()
        {
            btnEdit.Image = "SelmeVel.Resources.edit.png";
            btnRemoveEnabled.Image = "SelmeVel.Resources.delete.png";

            _bdEnabled.Size = new System.Drawing.Size(20, 20);
            _bdEnabled.Anchor = AnchorStyles.Right;
            // Right edge, vertically centred: at the 240x50 size set by InitializeComponent, a
            // 20x20 toggle lands at (220, 15).
            _bdEnabled.Location = new Point(Width - _bdEnabled.Size.Width, (Height - _bdEnabled.Height) / 2);
            _bdEnabled.MouseDown += new MouseEventHandler(_bdEnabled_MouseDown);
            Controls.Add(_bdEnabled);
        }

        void _bdEnabled_MouseDown(object sender, MouseEventArgs e)
        {
            // The change is written straight into _lastKnownSetting, so a later read of
            // LastKnownSetting sees it without a new snapshot.
            _bdEnabled.State = !_bdEnabled.State;
            _lastKnownSetting.Enabled = _bdEnabled.State;
        }

        void _tmrClearStatus_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes each enable produce one tick.
            _tmrClearStatus.Enabled = false;
            _eventState = FailState.Idle;
            _conditionState = FailState.Idle;
            _executeState = FailState.Idle;
            Invalidate();
        }

        /// <summary>
        /// Called at the end of every successful link. RefreshValues runs CleanUp before calling
        /// it, so Raised is not attached twice.
        /// </summary>
        void InitializeActionExecutor()
        {
            _listner.Raised += new EventHandler(_event_Raised);
            _owner.ControlPanel.ControlRemoved += new ControlEventHandler(ControlPanel_ControlRemoved);
            _lastKnownSetting = GetSerializedSetting();
            Active = true;
        }

        /// <summary>
        /// Reacts only when the removed control is the event's owner. It unlinks, waits for an add
        /// to re-resolve from _lastKnownSetting, and goes inactive.
        /// </summary>
        void ControlPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            var b = (e.Control as bController);

            if (b == _listner.Owner)
            {
                CleanUp();
                _owner.ControlPanel.ControlAdded += new ControlEventHandler(ControlPanel_ControlAdded);
                Active = false;
                return;
            }
        }

        /// <summary>
        /// Nulls all linked objects. Callers then either relink or set Active false, which switches
        /// painting away from these fields. _owner must be set, since both panel events are
        /// detached here.
        /// </summary>
        void CleanUp()
        {
            if(_listner != null)
                _listner.Raised -= new EventHandler(_event_Raised);

            _owner.ControlPanel.ControlRemoved -= new ControlEventHandler(ControlPanel_ControlRemoved);
            _owner.ControlPanel.ControlAdded -= new ControlEventHandler(ControlPanel_ControlAdded);

            _listner = null;
            _param = null;
            _executor = null;
            _checker = null;
        }

        /// <summary>
        /// Both gates are checked on every raise, so each row shows its own result. For example, a
        /// false checker with the toggle on gives condition Fail, event Ok and execute Fail, and
        /// the action does not fire.
        /// </summary>
        void _event_Raised(object sender, EventArgs e)
        {
            bool ok = true; //flag for conditioncheck or action mismatch

            //if there is a checker, and condition is not fullfilled - we aint execute
            //but we flag it...
            //as an error state
            if (_checker != null && !_checker.IsValid())
            {
                ok = false;
                _conditionState = FailState.Fail;
            }
            else
            {
                _conditionState = FailState.Ok;
            }

            if (!_bdEnabled.State)
            {
                ok = false;
                _eventState = FailState.Fail;
            }
            else
                _eventState = FailState.Ok;

            if (ok)
            {
                ExecuteCount++;
                _executeState = FailState.Ok;
                _executor.FireAction(_param);
            }
            else
                _executeState = FailState.Fail;

            // Starts the clear timer so the colors fall back to idle.
            _tmrClearStatus.Enabled = true;
            Invalidate();
        }

        /// <summary>
        /// Each active row gets a bar as wide as the widest of the three texts. A row's top is the
        /// sum of the earlier row heights plus 2 px per row. With 13 px rows, the bars start at 2,
        /// 17 and 32.
        /// </summary>
        protected override void OnPainting(PaintEventArgs e)
        {
            base.OnPainting(e);
            var g = e.Graphics;

            int x, y;

            if (Active)
            {
                x = 2;
                y = 2;

                string src = string.Concat(Lang.Text.hardwarecontrol_sourceEvent, ": ", _listner.Owner.Title, " - ", _listner.UserFriendlyName);
                string cdt = _checker == null ? Lang.Text.hardwarecontrol_noCondition : string.Concat(Lang.Text.hardwarecontrol_condition, ": ", _checker.ToString());
                // The parameter name and _param.Value are appended only when the executor has a
                // Parameter.
                string act = string.Concat(Lang.Text.hardwarecontrol_action, ": ", _executor.UserFriendlyName, _executor.Parameter != null ? string.Concat(": ", _executor.Parameter.UserFriendlyName, " ", _param.Value) : "");

                SizeF txtSizeSrc = g.MeasureString(src, Font);
                SizeF textSizeCdt = g.MeasureString(cdt, Font);
                SizeF textSizeAct = g.MeasureString(act, Font);

                SizeF largestTextSize = txtSizeSrc;
                if (largestTextSize.Width < textSizeCdt.Width)
                    largestTextSize = textSizeCdt;

                if (largestTextSize.Width < textSizeAct.Width)
                    largestTextSize = textSizeAct;

                //First string border
                g.FillRectangle(g.BrushCache(GetFailStateColor(_eventState)), new Rectangle(x, y, (int)largestTextSize.Width, (int)txtSizeSrc.Height));
                g.DrawString(src, Font, g.BrushCache(ForeColor), x, 1);

                //Second string border
                g.FillRectangle(g.BrushCache(GetFailStateColor(_conditionState)), new Rectangle(x, (int)(txtSizeSrc.Height) + y * 2, (int)largestTextSize.Width, (int)textSizeCdt.Height));
                g.DrawString(cdt, Font, g.BrushCache(ForeColor), x, txtSizeSrc.Height + y * 2);

                //Third string border
                g.FillRectangle(g.BrushCache(GetFailStateColor(_executeState)), new Rectangle(x, (int)(txtSizeSrc.Height + textSizeCdt.Height) + y * 3, (int)largestTextSize.Width, (int)textSizeAct.Height));
                g.DrawString(act, Font, g.BrushCache(ForeColor), x, txtSizeSrc.Height + textSizeCdt.Height + y * 3);
            }
            else
            {
                // Shows only the segment after the last dot of the saved path. For example,
                // "a.b.c" gives "c". With no dot, LastIndexOf returns -1 and the whole path is
                // kept.
                string txt = _lastKnownSetting.Path;
                var lastDot = txt.LastIndexOf('.');
                txt = txt.Substring(lastDot + 1);

                txt = Lang.Text.hardwarecontrol_noLinkTo.FormatWith(txt);

                g.DrawString(txt, Font, g.BrushCache(ForeColor), 0, 0);
            }
        }

        /// <summary>
        /// When inactive, the normal background is replaced by an OrangeRed fill over the clip
        /// area.
        /// </summary>
        protected override void OnPaintingBackground(PaintEventArgs e)
        {
            if (Active)
                base.OnPaintingBackground(e);
            else
                e.Graphics.FillRectangle(e.Graphics.BrushCache(Color.OrangeRed), e.ClipRectangle);
        }

        /// <summary>
        /// Idle and any unlisted value fall through to IdleColor.
        /// </summary>
        Color GetFailStateColor(FailState state)
        {
            switch (state)
            {
                case FailState.Ok:
                    return OkColor;
                case FailState.Fail:
                    return FailColor;
                default:
                case FailState.Idle:
                    break;
            }

            return IdleColor;
        }

        void btnRemoveEnabled_Click(object sender, EventArgs e)
        {
            Remove();
        }

        void btnEdit_Click(object sender, EventArgs e)
        {
            // The creator receives this control, and its ActionOk is given an empty handler.
            var dropDown = new cDropDown(btnEdit, new ActionExecutorCreator(this)
            {
                ActionOk = ((x) => { }),
            });
            dropDown.Show();
        }

        /// <summary>
        /// Relinks to new objects. CleanUp drops the old subscriptions first, then
        /// InitializeActionExecutor subscribes again, takes a new snapshot and sets Active.
        /// </summary>
        internal void RefreshValues(HardwareEvent hardwareEvent, HardwareAction hardwareAction, HardwareConditionChecker checker, ActionValue actionvalueparam)
        {
            CleanUp();

            Listner = hardwareEvent;
            Executor = hardwareAction;
            Checker = checker;
            Param = actionvalueparam;

            InitializeActionExecutor();
        }
    }

    /// <summary>
    /// Flat record. ComparerPresent and HasActionValue mark whether their companion int fields mean
    /// anything, since an int cannot be null. The public parameterless constructor and settable
    /// properties suit serializers that need them.
    /// </summary>
    [Serializable]
    public class HardwareActionExecutorSettings
    {
        public string Path { get; set; }
        public bool Enabled { get; set; }
        public bool ComparerPresent { get; set; }
        public string EventStrongName { get; set; }
        public string ComparerParameterStrongName { get; set; }
        public string Comparer { get; set; }
        public int ComparerValue { get; set; }
        public string ActionStrongName { get; set; }
        public bool HasActionValue { get; set; }
        public int ActionValue { get; set; }

        public HardwareActionExecutorSettings() { }
    }

    /// <summary>
    /// Holds a parameter, a comparer and a fixed int. ToString renders them as "name compareText
    /// value".
    /// </summary>
    public class HardwareConditionChecker
    {
        HardwareParameter _param;
        ConditionComparer _comp;
        int _value;

        #region Properties

        public HardwareParameter Parameter
        {
            get { return _param; }
            private set { _param = value; }
        }

        public ConditionComparer Comparer
        {
            get { return _comp; }
            private set { _comp = value; }
        }

        public int Value
        {
            get { return _value; }
            private set { _value = value; }
        }

        #endregion

        public HardwareConditionChecker(HardwareParameter param, ConditionComparer comp, int value)
        {
            _param = param;
            _comp = comp;
            _value = value;
        }

        public bool IsValid()
        {
            // Reads the parameter's live value at call time and passes it first, with the fixed
            // value second.
            return _comp.Compare(_param.Value, _value);
        }

        public override string ToString()
        {
            return "{0} {1} {2}".FormatWith(_param.UserFriendlyName, _comp.CompareText, _value);
        }
    }
}
