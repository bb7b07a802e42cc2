/*
 * Tests the ParameterRaw editor over a ParameterManager that is backed by a temporary file. Dotted
 * names become tree levels, and selecting a leaf shows its value and short description.
 * SaveCurrentParameter and SaveAllToDisk write the value to the file as a name=value line. A
 * change made on the machine's side shows a notice while the typed value is kept; btnRefresh loads
 * the new value, and auto refresh applies later changes at once.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarviBexMiddleware.GarviBex;
using Ppb.Controls;
using Xunit;

namespace SelmeVel.Tests
{
    public class ParameterRawTests
    {
        [Fact]
        public void BrowsesEditsSavesAndNoticesChangesOnTheMachine()
        {
            string file = Path.GetTempFileName();
            var parameters = new ParameterManager(file);
            parameters.Add("Axis.Speed", "80", "Axis speed", "Speed of the axis.");
            parameters.Add("Cell.Name", "Cell 1", "Cell name", "");
            using (var form = new Form())
            {
                var raw = new ParameterRaw(parameters) { Dock = DockStyle.Fill };
                form.Controls.Add(raw);
                form.Show();
                var tree = Ui.Get<TreeView>(raw, "tvParameters");
                var value = Ui.Get<TextBox>(raw, "txtValue");
                var notice = Ui.Get<Control>(raw, "pnlValueChanged");

                // The first part of each dotted name forms the top level, so Axis.Speed and
                // Cell.Name give the nodes Axis and Cell.
                Assert.Equal(new[] { "Axis", "Cell" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                tree.Nodes[0].Expand();
                Assert.Equal("Speed", tree.Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Assert.Equal("80", value.Text);
                Assert.Equal("Axis speed", Ui.Get<Label>(raw, "lblShortDescription").Text);

                value.Text = "90";
                // The edited text reaches the manager only through SaveCurrentParameter, and
                // reaches the file only through SaveAllToDisk.
                raw.SaveCurrentParameter();
                raw.SaveAllToDisk();
                Assert.Contains("Axis.Speed=90", File.ReadAllLines(file));

                // A change made elsewhere raises the pnlValueChanged notice but leaves the edited
                // text "90" in place until Refresh.
                parameters.SetValue("Axis.Speed", "100");
                Assert.True(notice.Visible);
                Assert.Equal("90", value.Text);
                Ui.Click(Ui.Get<Control>(raw, "btnRefresh"));
                Assert.Equal("100", value.Text);
                Assert.False(notice.Visible);

                // With auto refresh on, the next change appears in the text box right away.
                Ui.Click(Ui.Get<pButton>(raw, "btnAutoRefresh"));
                parameters.SetValue("Axis.Speed", "110");
                Assert.Equal("110", value.Text);

                // Rebuilding the tree clears the selection, so the value box is emptied.
                raw.RefreshTree();
                Assert.Equal(2, tree.Nodes.Count);
                Assert.Equal("", value.Text);
            }
            File.Delete(file);
        }
    }
}
