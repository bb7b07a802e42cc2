/*
 * HardwareParameter describes a named hardware value and its limits, and reads the value, the
 * minimum and the maximum through delegates each time they are accessed instead of storing
 * numbers; ActionValue wraps a single int.
 */
using System;

namespace SelmeVel.Data
{
    public class HardwareParameter
    {
        public string UserFriendlyName { get; private set; }
        public string StrongName { get; private set; }
        private Func<int> _fetchValue;
        private Func<int> _fetchMin;
        private Func<int> _fetchMax;

        /// <summary>
        /// Each read calls the delegate again, so two reads can return different numbers, and a
        /// null delegate only fails when the property is read, not in the constructor.
        /// </summary>
        public int Value { get { return _fetchValue.Invoke(); } }
        public int Min { get { return _fetchMin.Invoke(); } }
        public int Max { get { return _fetchMax.Invoke(); } }

        public HardwareParameter(string userFriendlyName, string strongName, Func<int> fetchValue, Func<int> fetchMin, Func<int> fetchMax)
        {
            UserFriendlyName = userFriendlyName;
            StrongName = strongName;
            _fetchMax = fetchMax;
            _fetchMin = fetchMin;
            _fetchValue = fetchValue;
        }

        public override string ToString()
        {
            return UserFriendlyName;
        }
    }

    public class ActionValue
    {
        public int Value { get; private set; }

        public ActionValue(int value)
        {
            Value = value;
        }

        /// <summary>
        /// Lets a plain int be used where an ActionValue is expected; for example, assigning 5
        /// produces an ActionValue whose Value is 5.
        /// </summary>
        public static implicit operator ActionValue(Int32 val)
        {
            return new ActionValue(val);
        }
    }
}
