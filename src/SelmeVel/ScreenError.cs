/*
 * Shows a machine alarm or operator request as a colored message panel with a painted title and
 * icon, a message box, a slide-out details drawer and a row of response buttons. Both content
 * constructors first run the base constructor, which builds the controls, and then call the same
 * steps in a fixed order: restyle colors, fill the texts from the resource managers, load the
 * picture, create the buttons, pick the skin category. Each generated button keeps its result in
 * Tag; a click turns that into the Response event, carrying the alarm or request that the panel
 * holds. Title and icon are drawn in OnPainting, so their setters only invalidate the panel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Ppb;
using Ppb.Controls;
using Ppb.Drawing;
using GarviBexMiddleware.GarviBex;
using System.Resources;
using SelmeVel.Lang;

namespace SelmeVel
{
    public partial class ScreenError :
       pPanel
    {
        /// <summary>
        /// Inscreen is what the base constructor leaves behind: it has no alarm or request, so Id
        /// returns -1, no buttons are created and OnResponse raises nothing.
        /// </summary>
        public enum eScreenMode
        {
            Inscreen,
            Alarm,
            Request,
        }

        /// <summary>
        /// Each constructor fixes ScreenMode to match its overload, so a handler can read that
        /// first and then use Alarm or Request; the other one stays null.
        /// </summary>
        public class ResponseEventArgs :
            EventArgs
        {
            private MessageBoxResult _result;
            private eScreenMode _screenMode;
            private MachineAlarm _alarm;
            private MachineRequest _request;

            public MachineRequest Request
            {
                get { return _request; }
                set { _request = value; }
            }

            public eScreenMode ScreenMode
            {
                get { return _screenMode; }
                set { _screenMode = value; }
            }

            public MachineAlarm Alarm
            {
                get { return _alarm; }
                set { _alarm = value; }
            }
            public MessageBoxResult Result
            {
                get { return _result; }
                set { _result = value; }
            }

            public ResponseEventArgs(MessageBoxResult result,MachineAlarm  alarm)
            {
                _screenMode = eScreenMode.Alarm;
                _result = result;
                _alarm = alarm;
            }
            public ResponseEventArgs(MessageBoxResult result, MachineRequest request)
            {
                _screenMode = eScreenMode.Request;
                _result = result;
                _request = request;
            }
        }

        /// <summary>
        /// Filled once by FillLang for alarms that report more details, and copied into
        /// txtErrorDetails each time the drawer opens; it stays empty for requests and for alarms
        /// without details.
        /// </summary>
        private string _bufferedDetails = "";
        private string _title;
        private Ppb.Drawing.Image _image;
        private Color _transparentColor;
        private Color _buttonColor = Color.Red;
        /// <summary>
        /// Goes in front of every fallback text used when a resource key is missing; since it is
        /// empty, the fallback is just the raw message, index or handler id.
        /// </summary>
        private string _untranslated = "";
        private eScreenMode _screenMode;
        private MachineAlarm _alarm;
        private MachineRequest _request;
        private IStateManager _stateManager;
        private bool _detailsVisible;
        /// <summary>
        /// Goes up by one for each created button, so tab order follows the order of AddButton
        /// calls.
        /// </summary>
        private int _tabIndexButtons = 0;

        /// <summary>
        /// Works on the whole button panel, so every response button is turned on or off at once.
        /// </summary>
        public bool UserInputEnabled
        {
            get
            {
                return pnlButtons.Enabled;
            }
            set
            {
                pnlButtons.Enabled = value;
            }
        }
        public MachineRequest Request
        {
            get { return _request; }
            set { _request = value; }
        }
        public MachineAlarm Alarm
        {
            get { return _alarm; }
            set { _alarm = value; }
        }
        /// <summary>
        /// If reading the alarm or request throws, for example because it is null in the matching
        /// mode, the result is -2; -3 is reached only when ScreenMode holds a value outside the
        /// three named members.
        /// </summary>
        public int Id
        {
            get
            {
                try
                {
                    switch (ScreenMode)
                    {
                        case eScreenMode.Inscreen:
                            return -1;
                        case eScreenMode.Alarm:
                            return Alarm.Id;
                        case eScreenMode.Request:
                            return Request.Id;
                    }
                }
                catch (Exception)
                {
                    return -2;
                }
                return -3;
            }
        }

        /// <summary>
        /// Alarm texts and pictures are looked up here under keys built from a one-letter prefix
        /// ("t", "m", "s", "i") and a numeric id; RequestRes uses "t", "m" and "i" the same way.
        /// </summary>
        public System.Resources.ResourceManager ErrorRes { get; private set; }
        public System.Resources.ResourceManager RequestRes { get; private set; }

        /// <summary>
        /// Both other constructors chain here, so the designer controls exist before they are
        /// recolored and filled.
        /// </summary>
        public ScreenError(IStateManager stateManager,
            System.Resources.ResourceManager error, System.Resources.ResourceManager request)
        {
            InitializeComponent();
            _screenMode = eScreenMode.Inscreen;
            ErrorRes = error;
            RequestRes = request;
        }

        /// <summary>
        /// FormatToAlarm must run before FillButtons, because AddButton copies this.BackColor into
        /// each button; _stateManager is assigned before FillLang, which uses it to fetch the
        /// details.
        /// </summary>
        public ScreenError(GarviBexMiddleware.GarviBex.MachineAlarm alarm, GarviBexMiddleware.GarviBex.IStateManager stateManager,
            System.Resources.ResourceManager error, System.Resources.ResourceManager request) :
            this(stateManager, error, request)
        {
            _screenMode = eScreenMode.Alarm;
            this._stateManager = stateManager;
            this._alarm = alarm;
            FormatToAlarm();
            FillLang();
            FillAndFormatToInfoImage();
            FillButtons(_alarm.Buttons);
            DeriveSkinCategory();
        }        

        /// <summary>
        /// The same steps as the alarm constructor, with the request palette; FillLang's request
        /// branch reads only the request and its resources.
        /// </summary>
        public ScreenError(MachineRequest mrequest, IStateManager stateManager,
            System.Resources.ResourceManager error, System.Resources.ResourceManager request) :
            this(stateManager, error, request)
        {
            _screenMode = eScreenMode.Request;
            _request = mrequest;
            FormatToRequest();
            FillLang();
            FillAndFormatToInfoImage();
            FillButtons(Request.Buttons);
            DeriveSkinCategory();
        }


        /// <summary>
        /// An Inscreen panel gets the error skin and a request gets the info skin; an alarm
        /// severity other than the three listed leaves SkinCategory unchanged, while FormatToAlarm
        /// gives such an alarm the critical colors.
        /// </summary>
        private void DeriveSkinCategory()
        {
            string skinInfo = "alarmInfo";
            string skinError = "alarmError";
            string skinWarning = "alarmWarning";
            switch (_screenMode)
            {
                case eScreenMode.Inscreen:
                    this.SkinCategory = skinError;
                    break;
                case eScreenMode.Alarm:
                    switch (Alarm.Severity)
                    {
                        case AlarmSeverity.Critical:
                            this.SkinCategory = skinError;
                            break;
                        case AlarmSeverity.Info:
                            this.SkinCategory = skinInfo;
                            break;
                        case AlarmSeverity.Warning:
                            this.SkinCategory = skinWarning;
                            break;                       
                        default:
                            break;
                    }
                    break;
                case eScreenMode.Request:
                    this.SkinCategory = skinInfo;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When no picture exists (an Inscreen panel, or GetObject finding no resource and
        /// returning null), the message box stretches left over the image area. With the designer
        /// values Left 172 and Width 364, the width becomes 364 + 172 - 20 = 516 and Left becomes
        /// 20, so the right edge stays at 536; the width must be changed first because it reads the
        /// old Left. With the panel width of 577, the drawer becomes 557 wide and sits at 577 - 34
        /// = 543, so only its button strip shows.
        /// </summary>
        private void FillAndFormatToInfoImage()
        {
            Bitmap bitmap = null;
            switch (_screenMode)
            {
                case eScreenMode.Alarm:
                    bitmap = GetErrorBitmap(_alarm);                    
                    break;
                case eScreenMode.Request:
                    bitmap = GetRequestBitmap(_request);
                    break;
                case eScreenMode.Inscreen:
                    break;
                default:
                    break;
            }
            if (bitmap == null)
            {
                //non esiste l'immagine
                this.txtMessage.Width += this.txtMessage.Left -20;
                this.txtMessage.Left = 20;
                this.pnlDetails.Width = this.Width -20;
                this.pnlDetails.Left = (this.Width - this.btnDetails.Width);
                this.imgInfo.Visible = false;                
            }
            else
                imgInfo.Image = bitmap;
        }

        /// <summary>
        /// The key uses this.Request.Id, not the parameter; a resource under that key that is not a
        /// Bitmap makes the cast throw.
        /// </summary>
        private Bitmap GetRequestBitmap(MachineRequest request)
        {
            return (Bitmap)RequestRes.GetObject("i" + this.Request.Id);
        }

        /// <summary>
        /// The key uses AlarmHandlerId, so alarms that share a handler share one picture.
        /// </summary>
        private Bitmap GetErrorBitmap(MachineAlarm alarm)
        {
            return (Bitmap)ErrorRes.GetObject("i" + alarm.AlarmHandlerId);
        }

        /// <summary>
        /// For an alarm with details, each detail becomes one padded line; Level 2, Id 15 gives "2
        /// - 15  : " followed by the text. The text comes from ErrorRes key "m15" when it exists,
        /// and from the detail's own message when it does not. A nonblank ContextInfo follows under
        /// a localized heading. Any exception replaces the whole buffer, lines built so far
        /// included, with a localized failure note and the exception message.
        /// </summary>
        private void FillLang()
        {

            switch (_screenMode)
            {
                case eScreenMode.Inscreen:
                    break;
                case eScreenMode.Alarm:
                    this.Title = GetTitleErrorString(_alarm);
                    this.Message = GetMessageErrorString(_alarm);
                    if (_alarm.MoreDetailsAvailable)
                    {
                        AlarmDetails[] dets;
                        try
                        {
                            _stateManager.GetAlarmDetails(_alarm.Index, out dets);
                            foreach (AlarmDetails det in dets)
                            {                                
                                string strEx = GetErrorString("m" + det.Id);
                                _bufferedDetails += det.Level.ToString().PadRight(3) + " - " +
                                    det.Id.ToString().PadRight(4) + ": " +
                                    ((strEx == null) ? det.Message : strEx) + "\r\n";
                            }
                            _bufferedDetails += (_alarm.ContextInfo.Trim().Length >
                                0) ? "\r\n" + Lang.Text.screenerror_contextinfo + ":\r\n" + _alarm.ContextInfo : "";
                        }
                        catch (Exception ex)
                        {
                            _bufferedDetails = Lang.Text.notification_failedfetchdetails + "\r\n" + ex.Message;
                        }
                    }
                    break;
                case eScreenMode.Request:
                    Title = GetTitleRequestString(_request);
                    Message = GetMessageRequestString(_request);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// RetryCancel yields Continue and Cancel, and AbortRetryIgnore yields only Continue;
        /// values not listed add no buttons, which leaves the user without a way to respond.
        /// </summary>
        private void FillButtons(AlarmButtons alarmButtons)
        {
            switch (alarmButtons)
            {
                case AlarmButtons.Ok:
                    AddButtons(MessageBoxResult.Ok);
                    break;
                case AlarmButtons.OkCancel:
                    AddButtons(MessageBoxResult.Ok, MessageBoxResult.Cancel);
                    break;
                case AlarmButtons.YesNo:
                    AddButtons(MessageBoxResult.Yes, MessageBoxResult.No);
                    break;
                case AlarmButtons.RetryCancel:
                    AddButtons(MessageBoxResult.Continue, MessageBoxResult.Cancel);
                    break;
                case AlarmButtons.AbortRetryIgnore:
                    AddButtons(MessageBoxResult.Continue);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Uses the same colors as an Info alarm; btnDetails is not touched, so it stays hidden as
        /// the designer left it.
        /// </summary>
        private void FormatToRequest()
        {
            TransparentColor = Color.FromArgb(53, 153, 230);
            Image = "SelmeVel.Resources.messagebox_info.png";
            this.GradientToColor = Color.FromArgb(92, 162, 216);
            this.BackColor = Color.FromArgb(70, 110, 181);
            this.BorderColor = this._buttonColor = Color.FromArgb(71, 121, 189);
            this.pnlMessage.BackColor = this.txtMessage.BackColor = Color.FromArgb(143, 175, 220);
            this.imgInfo.BackColor = this.pnlButtons.BackColor = this.btnDetails.BackColor = this.pnlDetails.BackColor = Color.FromArgb(104, 160, 214);

        }

        /// <summary>
        /// Any severity other than Info or Warning falls through to the critical palette.
        /// </summary>
        private void FormatToAlarm()
        {
            switch (_alarm.Severity)
            {
                case AlarmSeverity.Info:
                    TransparentColor = Color.FromArgb(53, 153, 230);
                    Image = "SelmeVel.Resources.messagebox_info.png";
                    this.GradientToColor = Color.FromArgb(92, 162, 216);
                    this.BackColor = Color.FromArgb(70, 110, 181);
                    this.BorderColor = this._buttonColor = Color.FromArgb(71, 121, 189);
                    this.pnlMessage.BackColor = this.txtMessage.BackColor = Color.FromArgb(143, 175, 220);
                    this.imgInfo.BackColor = this.pnlButtons.BackColor = this.btnDetails.BackColor = this.pnlDetails.BackColor = Color.FromArgb(104, 160, 214);
                    break;
                case AlarmSeverity.Warning:
                    TransparentColor = Color.FromArgb(230, 170, 53);
                    Image = "SelmeVel.Resources.messagebox_warning.png";
                    this.BackColor = Color.FromArgb(239, 94, 36);
                    this.GradientToColor = Color.FromArgb(247, 143, 39);
                    this.BorderColor = this._buttonColor = Color.FromArgb(158, 38, 32);
                    this.pnlMessage.BackColor = this.txtMessage.BackColor = Color.FromArgb(247, 150, 103);
                    this.imgInfo.BackColor = this.pnlButtons.BackColor = this.btnDetails.BackColor = this.pnlDetails.BackColor = Color.FromArgb(246, 143, 57);

                    break;
                case AlarmSeverity.Critical:
                default:
                    TransparentColor = Color.FromArgb(230, 53, 53);
                    Image = "SelmeVel.Resources.messagebox_critical.png";
                    this.GradientToColor = Color.FromArgb(242, 107, 88);
                    this.BackColor = Color.FromArgb(224, 34, 40);
                    this.BorderColor = this._buttonColor = Color.FromArgb(153, 28, 31);

                    this.pnlMessage.BackColor = this.txtMessage.BackColor = Color.FromArgb(238, 132, 106);
                    this.imgInfo.BackColor = this.pnlButtons.BackColor = this.btnDetails.BackColor = this.pnlDetails.BackColor = Color.FromArgb(241, 113, 91);
                    break;
            }
            // The only place where the details button can become visible, so the drawer can be
            // opened only for alarms that report more details.
            btnDetails.Visible = _alarm.MoreDetailsAvailable;

        }

        /// <summary>
        /// Buttons are added in argument order, and each one goes to the left of the ones before
        /// it, so the first result ends up rightmost.
        /// </summary>
        private void AddButtons(params MessageBoxResult[] btns)
        {
            foreach (MessageBoxResult btn in btns)
            {
                AddButton(btn);
            }
        }

        /// <summary>
        /// The result stored in Tag is what ResponseButton_Click reads back; a result without a
        /// case below leaves the button without text.
        /// </summary>
        private void AddButton(MessageBoxResult r)
        {
            pButton button = new pButton();
            button.BackColor = this.BackColor;
            button.Height = pnlButtons.Height;
            button.Width = 100;
            button.Font = new System.Drawing.Font("Arial Unicode MS", 12F, FontStyle.Regular);
            button.ForeColor = Color.White;
            button.Tag = r;
            button.TabIndex = this._tabIndexButtons++;
            switch (r)
            {
                case MessageBoxResult.Ok:
                    button.Text = Lang.Text.bOk;
                    break;
                case MessageBoxResult.Cancel:
                    button.Text = Lang.Text.bCancel;
                    break;
                case MessageBoxResult.Yes:
                    button.Text = Lang.Text.bYes;
                    break;
                case MessageBoxResult.No:
                    button.Text = Lang.Text.bNo;
                    break;
                case MessageBoxResult.Abort:
                    button.Text = Lang.Text.bAbort;
                    break;
                case MessageBoxResult.Retry:
                    button.Text = Lang.Text.bRetry;
                    break;
                case MessageBoxResult.Continue:
                    button.Text = Lang.Text.bContinue;
                    break;
                default:
                    break;
            }

            // With a 575-wide panel, the first button goes at 575 - 100 - 20 = 455 and the second
            // at 455 - 100 - 10 = 345; taking the smallest Left among all children places each new
            // button left of every existing one.
            if (pnlButtons.Controls.Count > 0)
            {
                int minLeft = pnlButtons.Width;
                foreach (Control control in pnlButtons.Controls)
                {
                    if (control.Left < minLeft)
                        minLeft = control.Left;
                }
                button.Left = minLeft - button.Width - 10;
            }
            else
                button.Left = pnlButtons.Width - button.Width - 20;
            

            button.Click += new EventHandler(ResponseButton_Click);
            pnlButtons.Controls.Add(button);


        }

        /// <summary>
        /// Only buttons made by AddButton are wired here, and their Tag always holds a
        /// MessageBoxResult.
        /// </summary>
        private void ResponseButton_Click(object sender, EventArgs e)
        {
            OnResponse((MessageBoxResult)((Control)sender).Tag);
        }

        /// <summary>
        /// Nothing is raised when no one subscribes or when the panel is in Inscreen mode.
        /// </summary>
        protected virtual void OnResponse(MessageBoxResult result)
        {
            if (Response != null)
            {
                switch (_screenMode)
                {
                    case eScreenMode.Alarm:
                        Response(this, new ResponseEventArgs(result, _alarm));
                        break;
                    case eScreenMode.Request:
                        Response(this, new ResponseEventArgs(result, _request));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// ContextInfo is split on ';' and the pieces go to FormatWith as arguments, so "5;A"
        /// supplies two values. The "[newline]" token is replaced only in the translated text, not
        /// in the fallback Request.Message.
        /// </summary>
        private string GetMessageRequestString(MachineRequest request)
        {
            string mess = GetRequestString("m" + this.Request.Id);
            string[] spl = Request.ContextInfo.Split(';');
            if (mess != null)
                return ReplaceConstants(mess).FormatWith(spl);
            else
                return _untranslated + Request.Message.FormatWith(spl);
        }

        /// <summary>
        /// The fallback shows Request.Index, while the resource key uses Request.Id.
        /// </summary>
        private string GetTitleRequestString(MachineRequest request)
        {
            string title = GetRequestString("t" + this.Request.Id);
            if (title != null)
                return title;
            else
                return _untranslated + Request.Index;
        }

        /// <summary>
        /// The message is looked up first under the id joined with the handler id, then under the
        /// id alone, then falls back to alarm.Message; for Id 12 and handler 3 the keys are "m123",
        /// "m12" and the extra text "s3". The extra text follows after a blank line, and the
        /// "[newline]" token is then replaced in the combined string, fallback included.
        /// </summary>
        private string GetMessageErrorString(MachineAlarm alarm)
        {
            string messTotal;
            string messAH = GetErrorString("m" + alarm.Id.ToString() + alarm.AlarmHandlerId);
            if (messAH == null)
                messAH = GetErrorString("m" + alarm.Id.ToString());
            string messSpec = GetErrorString("s" + alarm.AlarmHandlerId);
            messTotal = (messAH == null ? alarm.Message : messAH);
            messTotal += (messSpec == null ? "" : "\r\n\r\n" + messSpec);
            messTotal = ReplaceConstants(messTotal);
            return messTotal;
        }

        /// <summary>
        /// Lets resource and alarm texts write line breaks as the literal token "[newline]", which
        /// becomes CRLF for the multiline text box.
        /// </summary>
        private string ReplaceConstants(string str)
        {
            return str.Replace("[newline]", "\r\n");
        }

        /// <summary>
        /// Titles depend only on the handler id; with no translation the title is that number
        /// itself.
        /// </summary>
        private string GetTitleErrorString(MachineAlarm alarm)
        {
            string titleTotal;
            string titleAH = GetErrorString("t" + alarm.AlarmHandlerId.ToString());
            if (titleAH != null)
                titleTotal = titleAH;
            else
                titleTotal = _untranslated + alarm.AlarmHandlerId.ToString();
            return titleTotal;
        }

        /// <summary>
        /// ResourceManager.GetString returns null for a missing key, and every caller relies on
        /// that null to choose its fallback.
        /// </summary>
        private string GetErrorString(string p)
        {
            return this.ErrorRes.GetString(p);
        }

        private string GetRequestString(string p)
        {
            return this.RequestRes.GetString(p);
        }

        public event EventHandler<ResponseEventArgs> Response;

        public eScreenMode ScreenMode
        {
            get { return _screenMode; }
            set { _screenMode = value; }
        }

        /// <summary>
        /// Each setter here invalidates the panel because OnPainting reads these values; Message,
        /// by contrast, writes straight into the text box.
        /// </summary>
        public Color TransparentColor
        {
            get { return _transparentColor; }
            set
            {
                _transparentColor = value;
                this.InvalidateSafe();
            }
        }


        public Ppb.Drawing.Image Image
        {
            get { return _image; }
            set
            {
                _image = value;
                InvalidateSafe();
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                InvalidateSafe();
            }
        }
        public string Message
        {
            get
            {
                return txtMessage.Text;
            }
            set
            {
                txtMessage.Text = value;
            }
        }

        /// <summary>
        /// The title's bottom edge is placed at y 68: a 22-pixel-high title is drawn at x 90, y 46.
        /// The image is drawn at (20, 20) at its own size.
        /// </summary>
        protected override void OnPainting(PaintEventArgs e)
        {
            base.OnPainting(e);
            Graphics g = e.Graphics;
            SizeF textSize = g.MeasureString(Title, Font);
            g.DrawString(Title, Font, Ppb.Drawing.Cache.Brush(ForeColor), 90, 68 - (int)textSize.Height);

            if (Image != null)
            {
                ImageAttributes imageAttributes = new ImageAttributes();
                imageAttributes.SetColorKey(TransparentColor, TransparentColor);
                Image.Draw(g, new Rectangle(20, 20, Image.Width, Image.Height));
                imageAttributes.Dispose();
            }
        }

        /// <summary>
        /// Closed, the drawer sits at Width - 34, so only the button strip shows at the right edge;
        /// open, it slides to the message box's left edge and covers the message. The button text
        /// switches between the two glyphs of its symbol font, and the details text is copied from
        /// the buffer each time the drawer opens.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            if (_detailsVisible)
            {
                pnlDetails.MoveTo(Width - btnDetails.Width, pnlDetails.Top, 10);
                btnDetails.Text = "t";
                _detailsVisible = false;
            }
            else
            {
                txtErrorDetails.Text = _bufferedDetails;
                btnDetails.Text = "u";
                pnlDetails.MoveTo(txtMessage.Left, pnlDetails.Top, 10);
                _detailsVisible = true;
            }

        }

        internal void Clean()
        {

        }
    }
}
