/*
 * Holds the English UI strings as constants grouped by area: dialog buttons, hardware control
 * labels, logic child labels, the parameter editor, and alarms and requests. Being const, each
 * value is compiled into the code that uses it, so a changed string takes effect only where that
 * code is rebuilt.
 */
namespace SelmeVel.Lang
{
    /// <summary>
    /// The library's UI strings (English). Some are glued together by the controls,
    /// e.g. hardwarecontrol_set + hardwarecontrol_speed, hence the spaces they carry.
    /// </summary>
    public static class Text
    {
        #region Buttons
        /// <summary>
        /// The seven button captions match, one for one, the members of MessageBoxResult, from Ok
        /// to Continue.
        /// </summary>
        public const string bOk = "OK";
        public const string bCancel = "Cancel";
        public const string bYes = "Yes";
        public const string bNo = "No";
        public const string bAbort = "Abort";
        public const string bRetry = "Retry";
        public const string bContinue = "Continue";
        #endregion

        #region Hardware control
        public const string hardwarecontrol_action = "Action";
        public const string hardwarecontrol_condition = "Condition";
        public const string hardwarecontrol_noCondition = "No condition";
        public const string hardwarecontrol_sourceEvent = "Source event";
        /// <summary>
        /// {0} is a placeholder to fill with string.Format; a text without it would silently drop
        /// the argument.
        /// </summary>
        public const string hardwarecontrol_noLinkTo = "No link to {0}";
        public const string hardwarecontrol_none = "None";
        public const string hardwarecontrol_set = "Set ";
        /// <summary>
        /// The leading space lets this follow another word directly; hardwarecontrol_repeat, like
        /// hardwarecontrol_set, has its space at the end instead.
        /// </summary>
        public const string hardwarecontrol_for = " for";
        public const string hardwarecontrol_time = "Time";
        public const string hardwarecontrol_state = "State";
        public const string hardwarecontrol_speed = "Speed";
        public const string hardwarecontrol_repeat = "Repeat ";
        public const string hardwarecontrol_turnon = "Turn on";
        public const string hardwarecontrol_turnoff = "Turn off";
        /// <summary>
        /// From here on, most labels come in pairs of a verb and its past form, such as Start and
        /// Started.
        /// </summary>
        public const string hardwarecontrol_enable = "Enable";
        public const string hardwarecontrol_enabled = "Enabled";
        public const string hardwarecontrol_disable = "Disable";
        public const string hardwarecontrol_disabled = "Disabled";
        public const string hardwarecontrol_start = "Start";
        public const string hardwarecontrol_started = "Started";
        public const string hardwarecontrol_stop = "Stop";
        public const string hardwarecontrol_stopped = "Stopped";
        public const string hardwarecontrol_requested = "requested";
        public const string hardwarecontrol_home = "Home";
        public const string hardwarecontrol_homed = "Homed";
        public const string hardwarecontrol_runpos = "Run right";
        public const string hardwarecontrol_runneg = "Run left";
        public const string hardwarecontrol_runPosition = "Run to position";
        #endregion

        #region Logic children
        public const string digitaliotogglelogic_on = "On";
        public const string digitaliotogglelogic_off = "Off";
        public const string digitaliotogglelogic_toggle = "Toggle";
        public const string motorpositionablelogic_pos = "Pos";
        public const string motorstartstoplogic_startstop = "Run";
        #endregion

        #region Parameter editor
        public const string parameterraw_autoRefresh = "Auto refresh";
        public const string parameterraw_refresh = "Refresh";
        public const string parameterraw_valchange = "The value was changed on the machine";
        #endregion

        #region Alarms and requests
        public const string notification_clearAll = "Clear all";
        public const string notification_failedfetchdetails = "Failed to fetch the details";
        public const string screenerror_contextinfo = "Context info";
        #endregion
    }
}
