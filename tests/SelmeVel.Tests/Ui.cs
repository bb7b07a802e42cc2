/*
 * Test helpers that call Control's protected event methods by reflection so that handlers run as
 * on real input, read non-public fields anywhere up the class chain, walk nested child controls,
 * and spin the WinForms message loop until a condition holds. The assembly attribute makes xUnit
 * run tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelmeVel.Tests
{
    /// <summary>Drives the controls as a user does: clicks, mouse presses and the message loop.</summary>
    internal static class Ui
    {
        public static void Click(Control control)
        {
            Invoke(control, "OnClick", EventArgs.Empty);
        }

        public static void MouseDown(Control control, int x = 1)
        {
            // Left button, one click, at point (x, 1), no wheel delta.
            Invoke(control, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 1, 0));
        }

        public static void MouseUp(Control control, int x = 1)
        {
            Invoke(control, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, 1, 0));
        }

        private static void Invoke(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control, so virtual dispatch still runs any override in
            // the actual control's class.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>A private field of the control, by its designer name.</summary>
        public static T Get<T>(object owner, string field)
        {
            // Walks up the base types because GetField does not find private fields declared in a
            // base class.
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new ArgumentException(field);
        }

        public static IEnumerable<T> All<T>(Control root)
        {
            foreach (Control c in root.Controls)
            {
                if (c is T) yield return (T)(object)c;
                // Depth-first: each control is yielded before its descendants.
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        /// <summary>Runs the message loop until the condition holds or the time is up; returns the condition.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            // Checked once more after the loop, so a condition that became true right at the
            // timeout still returns true.
            return until();
        }
    }
}
