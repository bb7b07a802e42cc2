/*
 * Shows machine alarms and requests as a stack of ScreenError panels along the right edge of a
 * host control, with a severity toolbar, a hide/show toggle and a clear-all button. Pending items
 * are read from the state manager when it starts, and then new and cleared items arrive through
 * its delegates. Each handler first moves itself onto the host's UI thread with Invoke. Every
 * screen is wrapped in a ScreenErrorWrapper and kept in _screens. RefreshOrder turns that list
 * into _screenOrder, RestoreLayers shows the last three entries, and the Show*Logic methods move
 * each piece of chrome on or off screen. A control is parked off screen by setting its Left to the
 * host's Width.
 */
namespace SelmeVel
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using System.Resources;
  using FrameworkMiddleware;
  using GarviBexMiddleware.GarviBex;
  using SelmeVel.Lang;
  using NLog;
  using Ppb.Controls;
  using Ppb.Drawing;
  using Control = System.Windows.Forms.Control;
  using AnchorStyles = System.Windows.Forms.AnchorStyles;
  using Orientation = System.Windows.Forms.Orientation;

  public class NotificationHandler : IDisposable
  {
    private static readonly Logger log = LogManager.GetLogger("NotificationHandler");
    /// <summary>
    /// Set to null by Clean, after the four state manager delegates have been unsubscribed.
    /// </summary>
    private IStateManager _stateManager;
    /// <summary>
    /// Every control here is added to this host and placed relative to its Width, so Left equal to
    /// Width means just past the right edge.
    /// </summary>
    private Control _host;

    public ResourceManager ErrorRes { get; private set; }

    public ResourceManager RequestRes { get; private set; }

    /// <summary>
    /// Starts true so that the constructor's final Hidden = false gets past the equality check and
    /// runs the full layout once.
    /// </summary>
    private bool _hidden = true;
    /// <summary>
    /// Top of every screen; the hide button's Top is 200 - 60 + 1 = 141 and the toolbar's Top is
    /// 250.
    /// </summary>
    private int _screensTopOffset = 200;
    private bool _showClearButton;
    /// <summary>
    /// Screens the user brought forward, most recent last; RefreshOrder appends them after the
    /// severity groups so they end up on top.
    /// </summary>
    private List<ScreenErrorWrapper> _userWindowOrder = new List<ScreenErrorWrapper>();
    /// <summary>
    /// Display order built by RefreshOrder, lowest priority first; RestoreLayers shows only the
    /// last three entries.
    /// </summary>
    private List<ScreenErrorWrapper> _screenOrder = new List<ScreenErrorWrapper>();

    public bool Hidden
    {
      get
      {
        return _hidden;
      }

      set
      {
        // Repeating the current value does nothing; a real change swaps the arrow image and redoes
        // the panel, toolbar, clear button and screen layout in that order.
        if (_hidden == value) return;
        _hidden = value;
        btnHideAll.Image = _hidden ? _imgArrLeft : _imgArrRight;
        ShowErrorWindowsLogic();
        ShowSubItemsLogic();
        ShowClearButtonLogic();
        RestoreLayers();
      }
    }

    public bool ShowClearButton
    {
      get
      {
        return _showClearButton;
      }

      // Unlike Hidden, this reruns the placement even when the value is unchanged.
      set
      {
        _showClearButton = value;
        ShowClearButtonLogic();
      }
    }

    private List<ScreenErrorWrapper> _screens = new List<ScreenErrorWrapper>();

    private Ppb.Controls.pToolbar _tbMultiple = new pToolbar();
    private pButton btnInfo = new pButton();
    private pButton btnWarning = new pButton();
    private pButton btnError = new pButton();
    private pButton btnHideAll = new pButton();
    private pButton btnClearAll = new pButton();
    /// <summary>
    /// Given resource path strings in InitializeExtraControls; Hidden shows the left arrow while
    /// the screens are hidden and the right arrow while they are shown.
    /// </summary>
    private Ppb.Drawing.Image _imgArrLeft;
    private Ppb.Drawing.Image _imgArrRight;
    private pDropDownMenu mnuMore = new pDropDownMenu();
    private pPanel pnlBackHiddenPanel = new pPanel();
    /// <summary>
    /// True while pending items are replayed, so AddScreenError skips its per-item layout and
    /// InitializeStateManager does a single pass afterwards.
    /// </summary>
    private bool _initializing = true;
    private bool _userInputEnabled = true;
    private int _inSpeed = 10;
    private int _outSpeed = 10;

    public NotificationHandler(
      IStateManager stateManager,
      Control host,
      ResourceManager error,
      ResourceManager request)
    {
      // Each null argument throws ArgumentException before any control is created or added to the
      // host.
      if (error == null) throw new ArgumentException("error resource can't be null");
      if (request == null) throw new ArgumentException("request resource can't be null");
      if (stateManager == null) throw new ArgumentException("statemanager can't be null");
      if (host == null) throw new ArgumentException("host control can't be null");

      ErrorRes = error;
      RequestRes = request;
      _stateManager = stateManager;
      _host = host;

      // The toolbar must be built before InitializeExtraControls, because the background panel is
      // sized from the toolbar's Width and Bottom.
      InitializeToolBar();
      InitializeContextMenus();
      InitializeExtraControls();
      // Runs last because adding screens and calling RestoreLayers uses the toolbar, buttons and
      // panel built above.
      InitializeStateManager();

      Hidden = false;
    }

    private void InitializeStateManager()
    {
      // Pending items are replayed through the same handlers that the live delegates use, so each
      // one goes through the same Invoke path.
      foreach (MachineAlarm ma in _stateManager.PendingAlarms)
      {
        MachineAlarmReceived(ma);
      }

      foreach (MachineRequest machineRequest in _stateManager.PendingRequests)
      {
        MachineRequestReceived(machineRequest);
      }
      // Cleared before the batch layout so that the three calls below, and every later add, do the
      // full layout.
      _initializing = false;

      RefreshOrder();
      RestoreLayers();
      DoSeverityCount();

      _stateManager.MachineAlarmDelegate += MachineAlarmReceived;
      _stateManager.MachineRequestDelegate += MachineRequestReceived;
      _stateManager.ClearRequestDelegate += ClearRequestReceived;
      _stateManager.ClearErrorDelegate += ClearErrorReceived;
    }

    private void InitializeExtraControls()
    {
      // Parked at the host's width until ShowClearButtonLogic moves it in beside the screens.
      btnClearAll.Size = new Size(175, 55);
      btnClearAll.Image = "SelmeVel.Resources.clear_notifs.png";
      btnClearAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      btnClearAll.Location = new Point(_host.Width, 450);
      btnClearAll.Enabled = false;
      btnClearAll.Click += btnClearAll_Click;
      btnClearAll.Text = Text.notification_clearAll;
      btnClearAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      btnClearAll.SkinKey = "alarmClearAll";
      _host.Controls.Add(btnClearAll);

      _imgArrLeft = "SelmeVel.Resources.Arrow-Left.png";
      _imgArrRight = "SelmeVel.Resources.Arrow-Right.png";

      btnHideAll.Size = new Size(60, 60);
      btnHideAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;

      // With the 200 offset and 60 height this is Top 141, so the button's bottom edge at 201
      // overlaps the screens' top by one pixel.
      btnHideAll.Location = new Point(_host.Width, _screensTopOffset - btnHideAll.Height + 1);
      btnHideAll.Enabled = false;
      btnHideAll.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      btnHideAll.Click += btnHideAll_Click;
      _host.Controls.Add(btnHideAll);

      // Worked example: toolbar 100 wide with Bottom 370 and hide button Top 141 gives a panel 121
      // by 269, placed 20 above the button at Top 121.
      pnlBackHiddenPanel.Size = new Size(_tbMultiple.Width + 20 + 1, _tbMultiple.Bottom - btnHideAll.Top + 40);
      pnlBackHiddenPanel.Location = new Point(_host.Width, btnHideAll.Top - 20);
      pnlBackHiddenPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      pnlBackHiddenPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      pnlBackHiddenPanel.BackColor = Color.WhiteSmoke;
      _host.Controls.Add(pnlBackHiddenPanel);
    }

    private void InitializeContextMenus()
    {
      var item_size = new Size(250, 40);

      mnuMore.ToolBar.ItemSize = item_size;
      mnuMore.ToolBar.AutoPlace = true;
      mnuMore.HorizontalPopupAlignment = HorizontalAlign.Left;
      mnuMore.VerticalPopupAlignment = VerticalAlign.Top;
      // The menu is rebuilt on every click, so closing it empties it again.
      mnuMore.DropDownClosed += mnuMore_DropDownClosed;
    }

    private void InitializeToolBar()
    {
      _tbMultiple.ToobarOrientation = Orientation.Vertical;
      _tbMultiple.AutoPlace = true;

      FormatToolbarButton(
        btnError,
        "SelmeVel.Resources.messagebox_critical32.png",
        Color.FromArgb(242, 107, 88));

      FormatToolbarButton(
        btnWarning,
        "SelmeVel.Resources.messagebox_warning32.png",
        Color.FromArgb(247, 143, 39));

      FormatToolbarButton(
        btnInfo,
        "SelmeVel.Resources.messagebox_info32.png",
        Color.FromArgb(92, 162, 216));

      _tbMultiple.Items.Add(btnError);
      _tbMultiple.Items.Add(btnWarning);
      _tbMultiple.Items.Add(btnInfo);

      btnInfo.Click += btnInfo_Click;
      btnWarning.Click += btnWarning_Click;
      btnError.Click += btnError_Click;

      // Height 120 fits exactly the three 100x40 buttons stacked vertically.
      _tbMultiple.Location = new Point(_host.Width, 250);
      _tbMultiple.Size = new Size(100, 120);
      _tbMultiple.Enabled = false;
      _host.Controls.Add(_tbMultiple);
      _tbMultiple.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    }

    private void ShowHideAllButtonLogic()
    {
      // The toggle is needed whenever at least one screen exists.
      bool should_be_enabled = _screens.Count > 0;

      // Returns early when the state is unchanged, so Left is only recomputed when the button
      // switches between shown and parked.
      if (btnHideAll.Enabled == should_be_enabled) return;
      btnHideAll.Enabled = should_be_enabled;
      if (should_be_enabled)
      {
        btnHideAll.Left = _host.Width - btnHideAll.Width;
      }
      else
      {
        btnHideAll.Left = _host.Width; //hide
      }
    }

    private void ShowSubItemsLogic()
    {
      // && binds tighter than ||, so this means two or more screens, or at least one screen while
      // hidden. With one screen that is on show, the toolbar stays parked.
      bool should_be_enabled = _screens.Count > 1 || _screens.Count > 0 && _hidden;
      _tbMultiple.Enabled = should_be_enabled;

      if (should_be_enabled)
      {
        // When the screens are on show, the toolbar sits left of them using the first screen's
        // width. With host 1024, toolbar 100 and screen 400, Left is 524; when hidden it is 924.
        int should_be_left = _host.Width - _tbMultiple.Width - (_hidden ? 0 : _screens[0].Screen.Width);
        if (_tbMultiple.Left != should_be_left)
        {
          _tbMultiple.Left = should_be_left;
        }
      }
      else
      {
        _tbMultiple.Left = _host.Width;
      }
    }

    private void ShowClearButtonLogic()
    {
      if (ShowClearButton)
      {
        // The flag alone is not enough; the button also needs at least one screen to clear.
        bool should_be_enabled = _screens.Count > 0;
        if (should_be_enabled)
        {
          btnClearAll.Enabled = true;

          // Same placement rule as the toolbar: flush right when hidden, otherwise left of the
          // first screen's width.
          int should_be_left = _host.Width
                               - btnClearAll.Width
                               - (_hidden ? 0 : _screens[0].Screen.Width);
          if (btnClearAll.Left != should_be_left)
          {
            btnClearAll.Left = should_be_left;
          }
        }
        else
        {
          btnClearAll.Enabled = false;
          btnClearAll.Left = _host.Width; //hide
        }
      }
      else
      {
        btnClearAll.Enabled = false;
        if (btnClearAll.Left != _host.Width)
        {
          btnClearAll.Left = _host.Width; //hide
        }
      }
    }

    private void ShowErrorWindowsLogic()
    {
      // Hidden slides the grey background panel in behind the toolbar and hides every screen;
      // otherwise the panel is parked.
      if (Hidden)
      {
        // The +1 pushes the panel's right border one pixel past the edge. With host 1024 and panel
        // 121, Left is 904.
        int hidden_x = _host.Width - pnlBackHiddenPanel.Width + 1;
        if (pnlBackHiddenPanel.Left != hidden_x)
        {
          pnlBackHiddenPanel.Left = hidden_x;
        }

        var visibleScreens = _screens.Where(x => x.Visible).ToList();
        for (int i = 0; i < visibleScreens.Count; i++)
        {
          // Only the last visible screen is marked Animated before the screens are hidden.
          if (i == visibleScreens.Count - 1)
          {
            visibleScreens[i].Animated = true;
          }

          visibleScreens[i].Visible = false; //hide all windows like pressing the button
        }
      }
      else
      {
        int pnl_visible_x = _host.Width;
        if (pnlBackHiddenPanel.Left != pnl_visible_x)
        {
          pnlBackHiddenPanel.Left = pnl_visible_x; //hide
        }
      }
    }

    private void btnHideAll_Click(object sender, EventArgs e)
    {
      Hidden = !Hidden;
    }

    private void PutScreenErrorAway(ScreenError screenError)
    {
      screenError.Left = _host.Width;
    }

    private void mnuMore_DropDownClosed(object sender, EventArgs e)
    {
      // Handlers are detached before Clear so the discarded menu items no longer point back at
      // this handler.
      foreach (Control it in mnuMore.Items)
      {
        it.Click -= mni_Click;
      }

      mnuMore.Items.Clear();
    }

    private void btnInfo_Click(object sender, EventArgs e)
    {
      // The info button covers Info alarms and every Request, matching the way DoSeverityCount
      // counts info; && binds before ||.
      var lst = _screens.Where(x =>
        x.Screen.ScreenMode == ScreenError.eScreenMode.Alarm && x.Screen.Alarm.Severity == AlarmSeverity.Info
        || x.Screen.ScreenMode == ScreenError.eScreenMode.Request
      );

      // Count() runs the lazy query again. More than one match opens a chooser menu; one or zero
      // matches goes straight to FindSingleToForeground.
      if (lst.Count() > 1)
      {
        GenerateAndShowMoreMenu(btnInfo, lst);
      }
      else
      {
        FindSingleToForeground(x =>
          x.Screen.ScreenMode == ScreenError.eScreenMode.Alarm && x.Screen.Alarm.Severity == AlarmSeverity.Info
          || x.Screen.ScreenMode == ScreenError.eScreenMode.Request);
      }
    }

    private void GenerateAndShowMoreMenu(pButton btn, IEnumerable<ScreenErrorWrapper> v)
    {
      // Menu entries are sorted by Screen.Id, not by display order.
      foreach (var screenErrorWrapper in v.OrderBy(x => x.Screen.Id))
      {
        AddToContextMenu(screenErrorWrapper, mnuMore);
      }

      // Parenting the menu to the clicked button anchors the popup to it, using the left/top
      // alignment set in InitializeContextMenus.
      mnuMore.Parent = btn;
      mnuMore.Show();
    }

    private void btnWarning_Click(object sender, EventArgs e)
    {
      var lst = _screens.Where(
        x =>
        x.Screen.ScreenMode == ScreenError.eScreenMode.Alarm && x.Screen.Alarm.Severity == AlarmSeverity.Warning);
      if (lst.Count() > 1)
      {
        GenerateAndShowMoreMenu(btnWarning, lst);
      }
      else
      {
        FindSingleToForeground(
          x => x.Screen.ScreenMode == ScreenError.eScreenMode.Alarm && x.Screen.Alarm.Severity == AlarmSeverity.Warning);
      }
    }

    private void btnError_Click(object sender, EventArgs e)
    {
      var lst = _screens.Where(
        x =>
        x.Screen.ScreenMode == ScreenError.eScreenMode.Alarm && x.Screen.Alarm.Severity == AlarmSeverity.Error);
      if (lst.Count() > 1)
      {
        GenerateAndShowMoreMenu(btnError, lst);
      }
      else
      {
        FindSingleToForeground(x => x.Screen.ScreenMode == ScreenError.eScreenMode.Alarm
                                    && x.Screen.Alarm.Severity == AlarmSeverity.Error);
      }
    }

    private void FindSingleToForeground(Predicate<ScreenErrorWrapper> condition)
    {
      try
      {
        // First() throws when nothing matches, and the empty catch swallows it, so clicking a
        // button with a count of zero does nothing and Hidden stays as it was.
        var se = _screens.FindAll(condition).First();
        SetForeground(se);
        Hidden = false;
      }
      catch (Exception)
      {
      }
    }

    private void SetForeground(ScreenErrorWrapper se)
    {
      // Remove then Add moves an existing entry to the end, or appends a new one, making it the
      // top priority in RefreshOrder.
      _userWindowOrder.Remove(se);
      _userWindowOrder.Add(se);
      RefreshOrder();
      RestoreLayers();
    }

    private void FormatToolbarButton(pButton b, Ppb.Drawing.Image img, Color c)
    {
      b.Size = new Size(100, 40);
      b.Image = img;
      b.BackColor = c;
      b.ForeColor = Color.White;
      // Starting count; DoSeverityCount overwrites it after the first layout pass.
      b.Text = "0";
      b.HTextAlign = HorizontalAlign.Right;
    }

    internal void AddAlarm(MachineAlarm ma)
    {
      // Internal entry point that follows the same path as an alarm raised by the state manager.
      MachineAlarmReceived(ma);
    }

    private void MachineAlarmReceived(MachineAlarm ma)
    {
      // When called off the UI thread, Invoke runs this method again synchronously on the host's
      // thread and then returns.
      if (_host.InvokeRequired)
      {
        _host.Invoke(new Action<MachineAlarm>(MachineAlarmReceived), ma);
      }
      else
      {
        try
        {
          log.Info("Alarm Received: {0} {1} {2} - {3}", ma.Severity, ma.Index, ma.Id, ma.Message);
          ScreenError se = new ScreenError(ma, _stateManager, this.ErrorRes, this.RequestRes);
          FormatScreenError(se);
          AddScreenError(se);
          // Runs for every item, including pending ones replayed during initialisation, so
          // MachineError is raised once per item.
          OnMachineError();
        }
        catch (Exception ex)
        {
          // A failure while building or adding one screen is logged, and the remaining items are
          // still processed.
          log.ErrorException("Failed to add screen error", ex);
        }
      }
    }

    private void MachineRequestReceived(MachineRequest req)
    {
      if (_host.InvokeRequired)
      {
        _host.Invoke(new Action<MachineRequest>(MachineRequestReceived), req);
      }
      else
      {
        try
        {
          log.Info("MachineRequest Received: {0} {1} {2}", req.Id, req.Message, req.ContextInfo);
          ScreenError se = new ScreenError(req, _stateManager, this.ErrorRes, this.RequestRes);
          FormatScreenError(se);
          AddScreenError(se);
          OnMachineError();
        }
        catch (Exception ex)
        {
          log.ErrorException("Failed to add request screen", ex);
        }
      }
    }

    private void FormatScreenError(ScreenError se)
    {
      // Every new screen starts parked off screen at the shared top offset; RestoreLayers decides
      // whether it comes into view.
      se.Left = _host.Width;
      se.Top = _screensTopOffset;
      se.Response += ScreenError_Response;
      // Copies the current setting so screens created later match the state already pushed to
      // existing ones.
      se.UserInputEnabled = UserInputEnabled;
      se.Anchor = AnchorStyles.Top | AnchorStyles.Right;
    }

    public bool UserInputEnabled
    {
      get
      {
        return _userInputEnabled;
      }

      set
      {
        // The stored value covers future screens; the loop updates the ones that exist now.
        _userInputEnabled = value;
        foreach (ScreenErrorWrapper screenError in _screens)
        {
          screenError.Screen.UserInputEnabled = value;
        }
      }
    }

    private void AddScreenError(ScreenError se)
    {
      // The wrapper starts not visible and is not added to the host, so the screen only appears
      // once RestoreLayers picks it.
      ScreenErrorWrapper wse = new ScreenErrorWrapper(se, this._host);
      _screens.Add(wse);
      if (!_initializing)
      {
        ShowSubItemsLogic();
        DoSeverityCount();
        RefreshOrder();
        RestoreLayers();
      }
    }

    private void btnClearAll_Click(object sender, EventArgs e)
    {
      Clear();
    }

    private void AddToContextMenu(ScreenErrorWrapper se, pDropDownMenu mnu)
    {
      var mni = new pDropDownMenu.pMenuItem();
      // Shows the screen's Id, a dot, then its Title.
      mni.Text = se.Screen.Id + ". " + se.Screen.Title;
      mni.Tag = se;
      mni.Size = mnu.ToolBar.ItemSize;
      var mnibackcolor = Color.AliceBlue;
      // The entry colour follows the matching toolbar button; Inscreen entries keep AliceBlue.
      switch (se.Screen.ScreenMode)
      {
        case ScreenError.eScreenMode.Alarm:
          Color c;
          switch (se.Screen.Alarm.Severity)
          {
            case AlarmSeverity.Warning:
              c = btnWarning.BackColor;
              break;
            case AlarmSeverity.Error:
              c = btnError.BackColor;
              break;
            case AlarmSeverity.Info:
            default:
              c = btnInfo.BackColor;
              break;
          }
          mnibackcolor = c;
          break;
        case ScreenError.eScreenMode.Request:
          mnibackcolor = btnInfo.BackColor;
          break;
        case ScreenError.eScreenMode.Inscreen:
          break;
      }
      mni.BackColor = mnibackcolor;
      mni.Click += mni_Click;
      mnu.Items.Add(mni);
    }

    private void mni_Click(object sender, EventArgs e)
    {
      // Tag holds the wrapper that AddToContextMenu stored on the item.
      ScreenErrorWrapper sew = (ScreenErrorWrapper)((Control)sender).Tag;
      SetForeground(sew);
      Hidden = false;
    }

    private void ClearRequestReceived(int id)
    {
      // The id is matched against the request's Index, not Screen.Id.
      RemoveScreenWithId(id, ScreenError.eScreenMode.Request);
    }

    private void ClearErrorReceived(int id)
    {
      RemoveScreenWithId(id, ScreenError.eScreenMode.Alarm);
    }

    private void RemoveScreen(ScreenErrorWrapper se)
    {
      // Removed from the lists first, then hidden; hiding the wrapper is what removes the control
      // from the host.
      DestroyScreenError(se);
      if (se.Visible)
      {
        se.Visible = false;
      }

      DoSeverityCount();
      ShowSubItemsLogic();
      RefreshOrder();
      RestoreLayers();

      // Once the last screen goes, the toggle is parked, MachineErrorClear is raised, and Hidden
      // is forced to false so the background panel retracts.
      if (_screens.Count == 0)
      {
        ShowHideAllButtonLogic();
        OnMachineErrorClear();
        Hidden = false;
      }
    }

    private void RemoveScreenWithId(int id, ScreenError.eScreenMode m)
    {
      if (_host.InvokeRequired)
      {
        _host.Invoke(new Action<int, ScreenError.eScreenMode>(RemoveScreenWithId), id, m);
      }
      else
      {
        try
        {
          log.Info("Clearing {0} with id {1}", m, id);
          // An id with no matching screen is ignored apart from the log line.
          ScreenErrorWrapper se = FindScreenError(id, m);
          if (se != null)
          {
            RemoveScreen(se);
          }
        }
        catch (Exception ex)
        {
          log.ErrorException("Failed to remove screen error", ex);
        }
      }
    }

    private void ScreenError_FadingOutAnimationFinished(object sender, EventArgs e)
    {
      ScreenError se = (ScreenError)sender;
      // Unhooks itself so that a screen is removed from the host only once.
      se.AnimationFinished -= ScreenError_FadingOutAnimationFinished;
      _host.Controls.Remove(se);
    }

    private ScreenErrorWrapper FindScreenError(int id, ScreenError.eScreenMode m)
    {
      // Returns the first screen in _screens whose mode and Index both match. A mode other than
      // Alarm or Request never matches and returns null.
      foreach (ScreenErrorWrapper screenErrorWrapper in _screens)
      {
        switch (m)
        {
          case ScreenError.eScreenMode.Alarm:
            if (screenErrorWrapper.Screen.ScreenMode == ScreenError.eScreenMode.Alarm &&
                screenErrorWrapper.Screen.Alarm.Index == id)
              return screenErrorWrapper;
            break;
          case ScreenError.eScreenMode.Request:
            if (screenErrorWrapper.Screen.ScreenMode == ScreenError.eScreenMode.Request &&
                screenErrorWrapper.Screen.Request.Index == id)
              return screenErrorWrapper;
            break;
        }
      }
      return null;
    }

    /// <summary>
    /// Counts come from _screens on every call rather than being kept up to date incrementally, so
    /// adds and removes cannot drift.
    /// </summary>
    private void DoSeverityCount()
    {
      int countErrors = 0;
      int countWarnings = 0;
      int countInfos = 0;

      foreach (ScreenErrorWrapper se in _screens)
      {
        switch (se.Screen.ScreenMode)
        {
          case ScreenError.eScreenMode.Alarm:
            switch (se.Screen.Alarm.Severity)
            {
              case AlarmSeverity.Info:
                ++countInfos;
                break;
              case AlarmSeverity.Warning:
                ++countWarnings;
                break;
              case AlarmSeverity.Error:
              // An unknown severity is counted as an error, the same way RefreshOrder sorts it
              // with errors.
              default:
                ++countErrors;
                break;
            }
            break;
          // Requests count toward the info button; Inscreen screens are not counted anywhere.
          case ScreenError.eScreenMode.Request:
            ++countInfos;
            break;
        }
      }
      btnError.Text = countErrors.ToString();
      btnWarning.Text = countWarnings.ToString();
      btnInfo.Text = countInfos.ToString();
      // The counts are set as text, and the buttons are invalidated so they repaint.
      btnError.Invalidate();
      btnWarning.Invalidate();
      btnInfo.Invalidate();
    }

    private void ScreenError_Response(object sender, ScreenError.ResponseEventArgs e)
    {
      try
      {
        // Forwards the user's answer to the state manager, keyed by the alarm or request Index.
        ScreenError se = (ScreenError)sender;
        switch (se.ScreenMode)
        {
          case ScreenError.eScreenMode.Alarm:
            log.Info("Sending response {0} for Alarm {1} message:{2}", e.Result, e.Alarm.Index, e.Alarm.Message);
            _stateManager.ResponseToError(new AlarmResponse(e.Alarm.Index, e.Result));
            break;
          case ScreenError.eScreenMode.Request:
            log.Info("Sending response {0} for Request {1}", e.Result, e.Request.Index);
            _stateManager.ResponseToRequest(new RequestResponse(e.Request.Index, e.Result));
            break;
          case ScreenError.eScreenMode.Inscreen:
            break;
        }
      }
      catch (Exception ex)
      {
        // Sending failures are only logged as warnings, so the screen stays as it is.
        log.WarnException("Failed to send response", ex);
      }
    }

    private void RefreshOrder()
    {
      List<ScreenErrorWrapper> actualOrder = new List<ScreenErrorWrapper>();

      List<ScreenErrorWrapper> orderedLstError = new List<ScreenErrorWrapper>();
      List<ScreenErrorWrapper> orderedLstWarning = new List<ScreenErrorWrapper>();
      List<ScreenErrorWrapper> orderedLstInfos = new List<ScreenErrorWrapper>();

      // Walking newest first puts older items later in each group. For arrivals E1, I1, W1, E2 the
      // groups are info I1, warning W1, error E2 then E1, giving I1, W1, E2, E1, and E1 ends up on
      // top.
      foreach (ScreenErrorWrapper screenErrorWrapper in _screens.AsEnumerable().Reverse())
      {
        switch (screenErrorWrapper.Screen.ScreenMode)
        {
          case ScreenError.eScreenMode.Alarm:
            switch (screenErrorWrapper.Screen.Alarm.Severity)
            {
              case AlarmSeverity.Info:
                orderedLstInfos.Add(screenErrorWrapper);
                break;
              case AlarmSeverity.Warning:
                orderedLstWarning.Add(screenErrorWrapper);
                break;
              case AlarmSeverity.Error:
              default:
                orderedLstError.Add(screenErrorWrapper);
                break;
            }
            break;
          case ScreenError.eScreenMode.Request:
            orderedLstInfos.Add(screenErrorWrapper);
            break;
          case ScreenError.eScreenMode.Inscreen:
            break;
        }
      }

      // Groups are joined lowest first, so errors take the last, visible positions ahead of
      // warnings and infos.
      actualOrder.AddRange(orderedLstInfos);
      actualOrder.AddRange(orderedLstWarning);
      actualOrder.AddRange(orderedLstError);

      // User-chosen screens are moved to the end. Picking I1 in the example above gives W1, E2,
      // E1, I1, so E2, E1 and I1 are shown.
      _userWindowOrder.ForEach(x => actualOrder.Remove(x));
      actualOrder.AddRange(_userWindowOrder);

      _screenOrder = actualOrder;
    }

    public void RestoreLayers()
    {
      // The chrome is raised first, and the screens raised after it stack above it.
      pnlBackHiddenPanel.BringToFront();
      _tbMultiple.BringToFront();
      btnClearAll.BringToFront();
      btnHideAll.BringToFront();

      if (!_hidden)
      {
        var lstWasVisibles = _screens.Where(x => x.Visible).ToList();
        // Animation is asked for only when nothing was visible before, for example after un-hiding
        // or for the first screen.
        bool isScreenAlreadyVisible = lstWasVisibles.Count() > 0;

        var newVisibles = new List<ScreenErrorWrapper>();
        // Takes up to three entries from the end. With Count 5 that is indices 4, 3, 2; with Count
        // 2 it is 1, 0; with Count 0 nothing is taken.
        for (int i = _screenOrder.Count - 1; i >= Math.Max((_screenOrder.Count - 3), 0); i--)
        {
          newVisibles.Add(_screenOrder[i]);
        }

        //redo order
        newVisibles.Reverse();

        foreach (var screenErrorWrapper in newVisibles)
        {
          screenErrorWrapper.Animated = !isScreenAlreadyVisible;
          screenErrorWrapper.Visible = true;
          // After the Reverse, raising the screens in ascending order leaves the last,
          // highest-priority screen topmost.
          screenErrorWrapper.Screen.BringToFront();
        }

        // Screens that were visible but did not make the new top three are hidden, and Animated is
        // reset on all of them.
        foreach (var screenErrorWrapper in lstWasVisibles)
        {
          screenErrorWrapper.Animated = false;
          if (!newVisibles.Contains(screenErrorWrapper))
          {
            screenErrorWrapper.Visible = false;
          }
        }
      }
    }

    public void Clear()
    {
      // Screens that are already off screen are dropped from the lists directly, since they need
      // no hiding.
      List<ScreenErrorWrapper> hiddenScreens = _screens.Where(x => !x.Visible).ToList();

      foreach (ScreenErrorWrapper hiddenScreen in hiddenScreens)
      {
        DestroyScreenError(hiddenScreen);
      }

      RefreshOrder();

      // Walks backwards because RemoveScreen shrinks _screens. Removing the last one raises
      // MachineErrorClear; with no screens at all it is not raised.
      for (int i = _screens.Count - 1; i >= 0; --i)
      {
        RemoveScreen(_screens[i]);
      }
      // Turning the flag off parks the clear button until something sets ShowClearButton again.
      ShowClearButton = false;
      ShowHideAllButtonLogic();
      ShowErrorWindowsLogic();
      ShowSubItemsLogic();
      Hidden = false;
    }

    private void DestroyScreenError(ScreenErrorWrapper se)
    {
      // Only unhooks the response and drops the screen from both order lists. Removing the control
      // from the host is left to the wrapper's Visible setter.
      se.Screen.Response -= ScreenError_Response;
      this._screens.Remove(se);
      _userWindowOrder.Remove(se);
    }

    public void Clean(bool clearExisting)
    {
      // The finally nulls the manager even if unsubscribing fails, so a second Clean skips this
      // block.
      if (_stateManager != null)
      {
        try
        {
          try
          {
            _stateManager.MachineAlarmDelegate.SafeDeregisterRocDelegate(MachineAlarmReceived);
            _stateManager.MachineRequestDelegate.SafeDeregisterRocDelegate(MachineRequestReceived);

            _stateManager.ClearRequestDelegate.SafeDeregisterRocDelegate(ClearRequestReceived);
            _stateManager.ClearErrorDelegate.SafeDeregisterRocDelegate(ClearErrorReceived);
          }
          catch (Exception ex)
          {
            log.WarnException("Failed to clean up events", ex);
          }
        }
        finally
        {
          _stateManager = null;
        }
      }

      if (clearExisting)
      {
        Clear();
      }
      else
      {
        // Without clearExisting, screens stay on the host but are disabled, unhooked and cleaned
        // so they no longer answer anything.
        foreach (ScreenErrorWrapper item in _screens)
        {
          item.Screen.UserInputEnabled = false;
          item.Screen.Response -= ScreenError_Response;
          item.Screen.Clean();
        }
      }
    }

    public void Dispose()
    {
      // Existing screens are left on the host; only the toolbar, buttons and panel created here
      // are removed and disposed.
      Clean(false);
      _host.Controls.Remove(_tbMultiple);
      _host.Controls.Remove(btnClearAll);
      _host.Controls.Remove(btnHideAll);
      _host.Controls.Remove(pnlBackHiddenPanel);
      _tbMultiple.Dispose();
      btnClearAll.Dispose();
      btnHideAll.Dispose();
      pnlBackHiddenPanel.Dispose();
    }

    /// <summary>
    /// Raised with null event args after each alarm or request is added.
    /// </summary>
    public event EventHandler MachineError;

    protected void OnMachineError()
    {
      ShowHideAllButtonLogic();
      if (MachineError != null)
      {
        MachineError(this, null);
      }
    }

    public event EventHandler MachineErrorClear;

    protected void OnMachineErrorClear()
    {
      // Re-evaluates the hide toggle and clear button before notifying subscribers.
      ShowHideAllButtonLogic();
      ShowClearButtonLogic();
      if (MachineErrorClear != null)
      {
        MachineErrorClear(this, null);
      }
    }

    /// <summary>
    /// Tracks whether a ScreenError is on show and adds it to or removes it from the host's
    /// Controls to match.
    /// </summary>
    private class ScreenErrorWrapper
    {
      private bool _visible;
      private int _inSpeed = 10;
      private int _outSpeed = 10;
      private Control _host;

      public bool Visible
      {
        get
        {
          return _visible;
        }
        set
        {
          // Setting the current value again does nothing, which the constructor's Visible = false
          // relies on for a new wrapper.
          if (_visible == value) return;
          _visible = value;
          // Shown means flush with the right edge, and hidden means parked. With host 1024 and
          // screen 400 that is 624 or 1024.
          int should_be_left = _visible ? this._host.Width - this.Screen.Width : this._host.Width;
          // The second test still removes a hidden screen that is already at the parked x but
          // remains in the host's Controls.
          if (Screen.Left != should_be_left || !_visible && _host.Controls.Contains(Screen))
          {
            if (_visible) _host.Controls.Add(Screen);
            // With this flag false the else branch runs, moving the screen at once instead of
            // calling MoveTo.
            bool do_animation = false;
            if (do_animation)
            {
              Screen.MoveTo(should_be_left, Screen.Top, _visible ? _inSpeed : _outSpeed);
              if (!_visible) Screen.AnimationFinished += Screen_HideAnimationFinished;
            }
            else
            {
              Screen.Left = should_be_left;
              // Calling the finish handler directly removes the control right away when hiding;
              // unhooking a handler that was never attached does nothing.
              Screen_HideAnimationFinished(this, EventArgs.Empty);
            }
          }
        }
      }

      private void Screen_HideAnimationFinished(object sender, EventArgs e)
      {
        Screen.AnimationFinished -= Screen_HideAnimationFinished;
        // Checks Visible again, so a screen that was shown again before the handler ran stays on
        // the host.
        if (!Visible) _host.Controls.Remove(Screen);
      }

      public bool Animated { get; set; }

      public ScreenError Screen { get; private set; }

      public ScreenErrorWrapper(ScreenError screen, Control host)
      {
        this.Screen = screen;
        this._host = host;
        this.Visible = false;
        this.Animated = true;
      }
    }
  }
}
