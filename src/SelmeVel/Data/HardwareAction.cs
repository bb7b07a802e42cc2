/*
 * Holds a named operation that is run through FireAction. It is built either with a plain
 * callback, or with a callback taking an ActionValue together with the HardwareParameter that
 * describes that value. Both public constructors go through a private one that sets the two names.
 */
using System;

namespace SelmeVel.Data
{
    public class HardwareAction
    {
        #region FIELDS

        private Action<ActionValue> _executor;

        private Action _executorNoParam;

        #endregion //FIELDS

        #region CONSTRUCTORS

        private HardwareAction(string userFriendlyName, string strongName)
        {
            StrongName = strongName;
            UserFriendlyName = userFriendlyName;
        }

        public HardwareAction(string userFriendlyName, string strongName, Action executor)
            : this(userFriendlyName, strongName)
        {
            _executorNoParam = executor;
        }

        public HardwareAction(string userFriendlyName, string strongName, Action<ActionValue> executor, HardwareParameter runValue)
            : this(userFriendlyName, strongName)
        {
            _executor = executor;
            Parameter = runValue;
        }
        #endregion //CONSTRUCTORS

        #region PROPERTIES

        public string UserFriendlyName { get; private set; }

        public HardwareParameter Parameter { get; private set; }

        public string StrongName { get; private set; }
        #endregion //PROPERTIES

        #region PUBLIC_METHODS

        public void FireAction()
        {
            FireAction(null);
        }

        /// <summary>
        /// The parameterized executor takes precedence. If neither executor is set, the call does
        /// nothing. Calling FireAction() passes null, so a parameterized executor receives null.
        /// </summary>
        public void FireAction(ActionValue param)
        {
            if (_executor != null)
            {
                _executor(param);
            }
            else if (_executorNoParam != null)
            {
                _executorNoParam();
            }
        }

        /// <summary>
        /// Returns the display name, so lists and combo boxes that show this object show that name.
        /// </summary>
        public override string ToString()
        {
            return UserFriendlyName;
        }

        #endregion //PUBLIC_METHODS
    }
}
