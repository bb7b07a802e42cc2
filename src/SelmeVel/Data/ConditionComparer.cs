/*
 * Holds two small data types. HardwareEvent is a named event that its owner fires through Raise,
 * and it displays under its user-friendly name. ConditionComparer is an abstract integer
 * comparison that is identified by its operator text, and six subclasses implement <, <=, >, >=, =
 * and !=. DefaultComparers gives one shared list of one instance of each.
 */
using System;
using System.Collections.Generic;

namespace SelmeVel.Data
{
	public class HardwareEvent
	{
		public event EventHandler Raised;
		protected virtual void OnRaised()
		{
			// When nothing is subscribed, Raise does nothing and does not throw.
			if (Raised != null)
				Raised(this, EventArgs.Empty);
		}
		public void Raise()
		{
			OnRaised();
		}
		public string UserFriendlyName { get; private set; }
		public SelmeVel.Controls.bController Owner { get; private set; }
		public string StrongName { get; private set; }

		public HardwareEvent(SelmeVel.Controls.bController owner, string userFriendlyName, string strongName)
		{
			this.Owner = owner;
			this.UserFriendlyName = userFriendlyName;
			this.StrongName = strongName;
		}

		/// <summary>
		/// Anything that turns the event into text, such as a list or a combo box, shows the
		/// friendly name and not the StrongName.
		/// </summary>
		public override string ToString()
		{
			return this.UserFriendlyName;
		}

	}
	public abstract class ConditionComparer
	{
		public string CompareText { get; private set; }
		/// <summary>
		/// compareme is the left operand. For example, SmallerThanComparer.Compare(3, 5) is 3 &lt;
		/// 5, which is true, and BiggerThanComparer.Compare(3, 5) is false.
		/// </summary>
		public abstract bool Compare(int compareme, int withme);

		protected ConditionComparer(string compareText)
		{
			this.CompareText = compareText;
		}
		/// <summary>
		/// The operator symbol is the display text, so a list of comparers shows "&lt;", "&lt;="
		/// and so on.
		/// </summary>
		public override string ToString()
		{
			return CompareText;
		}
		/// <summary>
		/// The list is built on the first read of DefaultComparers. Every later read returns that
		/// same list instance, so changes a caller makes to it are seen by all later readers. The
		/// order is fixed: &lt;, &lt;=, &gt;, &gt;=, =, !=.
		/// </summary>
		private static List<ConditionComparer> _defaultComparers;
		public static List<ConditionComparer> DefaultComparers
		{
			get
			{
				if (_defaultComparers == null)
				{
					List<ConditionComparer> lst = new List<ConditionComparer>();
					lst.Add(new SmallerThanComparer());
					lst.Add(new SmallerOrEqualComparer());
					lst.Add(new BiggerThanComparer());
					lst.Add(new BiggerOrEqualComparer());
					lst.Add(new EqualsComparer());
					lst.Add(new NotEqualsComparer());
					_defaultComparers = lst;
				}
				return _defaultComparers;
			}
		}
	}
	public class SmallerThanComparer : ConditionComparer
	{
		public SmallerThanComparer()
			: base("<")
		{
		}

		public override bool Compare(int compareme, int withme)
		{
			return compareme < withme;
		}
	}
	public class BiggerThanComparer : ConditionComparer
	{
		public BiggerThanComparer()
			: base(">")
		{
		}

		public override bool Compare(int compareme, int withme)
		{
			return compareme > withme;
		}
	}
	public class EqualsComparer : ConditionComparer
	{
		public EqualsComparer()
			: base("=")
		{
		}

		public override bool Compare(int compareme, int withme)
		{
			return compareme == withme;
		}
	}
	public class NotEqualsComparer : ConditionComparer
	{
		public NotEqualsComparer()
			: base("!=")
		{
		}

		public override bool Compare(int compareme, int withme)
		{
			return compareme != withme;
		}
	}
	public class SmallerOrEqualComparer : ConditionComparer
	{
		public SmallerOrEqualComparer()
			: base("<=")
		{ }

		public override bool Compare(int compareme, int withme)
		{
			return compareme <= withme;
		}
	}

	public class BiggerOrEqualComparer : ConditionComparer
	{
		public BiggerOrEqualComparer()
			: base(">=")
		{ }

		public override bool Compare(int compareme, int withme)
		{
			return compareme >= withme;
		}
	}
}
