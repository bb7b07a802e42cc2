// Stand-in for the outside Ppb control framework, which can't be had (see README.md):
// only the members that SelmeVel calls, written from its callers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ppb.Controls
{
    /// <summary>Pops its content up in a borderless window beside the Parent control.</summary>
    public abstract class pDropDown
    {
        /// <summary>Content that wants to know the dropdown it is shown in.</summary>
        public interface IDropDownController
        {
            void CallFromDropdown(pDropDown dropdown);
        }

        private Form _popup;

        protected pDropDown()
        {
            HorizontalPopupAlignment = HorizontalAlign.Right;
            VerticalPopupAlignment = VerticalAlign.Bottom;
        }

        /// <summary>The control the content opens beside.</summary>
        public Control Parent { get; set; }
        /// <summary>Left: the content opens on the left of Parent; else it starts at Parent's left edge.</summary>
        public HorizontalAlign HorizontalPopupAlignment { get; set; }
        /// <summary>Top: the content starts at Parent's top; else under Parent.</summary>
        public VerticalAlign VerticalPopupAlignment { get; set; }

        public event EventHandler DropDownClosed;

        protected abstract Control Content { get; }

        public void Show()
        {
            Hide();
            Control content = Content;
            _popup = new Form()
            {
                FormBorderStyle = FormBorderStyle.None,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                ClientSize = content.Size,
            };
            _popup.Controls.Add(content);
            Point at = Parent.PointToScreen(Point.Empty);
            at.X += HorizontalPopupAlignment == HorizontalAlign.Left ? -content.Width : 0;
            at.Y += VerticalPopupAlignment == VerticalAlign.Top ? 0 : Parent.Height;
            Rectangle screen = Screen.FromControl(Parent).WorkingArea;
            _popup.Location = new Point(
                Math.Max(screen.Left, Math.Min(at.X, screen.Right - content.Width)),
                Math.Max(screen.Top, Math.Min(at.Y, screen.Bottom - content.Height)));
            var controller = content as IDropDownController;
            if (controller != null) controller.CallFromDropdown(this);
            _popup.Show(Parent.FindForm());
        }

        public void Hide()
        {
            if (_popup == null) return;
            Form popup = _popup;
            _popup = null;
            popup.Controls.Clear();
            popup.Close();
            popup.Dispose();
            if (DropDownClosed != null) DropDownClosed(this, EventArgs.Empty);
        }
    }

    /// <summary>A dropdown that shows the given content beside its owner.</summary>
    public class cDropDown : pDropDown
    {
        private readonly Control _content;

        public cDropDown(Control owner, Control content)
        {
            Parent = owner;
            _content = content;
        }

        protected override Control Content
        {
            get { return _content; }
        }
    }

    /// <summary>A dropdown menu: a toolbar of clickable items; a click on one closes it.</summary>
    public class pDropDownMenu : pDropDown
    {
        public class pMenuItem : pButton
        {
        }

        public pDropDownMenu()
        {
            ToolBar = new pToolbar() { ToobarOrientation = Orientation.Vertical };
            ToolBar.ControlAdded += (s, e) => e.Control.Click += Item_Click;
            ToolBar.ControlRemoved += (s, e) => e.Control.Click -= Item_Click;
        }

        public pToolbar ToolBar { get; private set; }

        public Control.ControlCollection Items
        {
            get { return ToolBar.Items; }
        }

        protected override Control Content
        {
            get
            {
                int length = 0;
                foreach (Control item in Items) length += item.Height;
                ToolBar.Size = new Size(ToolBar.ItemSize.IsEmpty ? 200 : ToolBar.ItemSize.Width, Math.Max(length, 1));
                return ToolBar;
            }
        }

        private void Item_Click(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
