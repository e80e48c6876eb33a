/*
 * Tests of the batch publish workflow. Each test builds drawings in Src with named layouts, then
 * runs Cad.Run with a callback that handles each dialog it is given. The tests then check the
 * sheets in the DWF files written to Dwf, the status window rows and label, and the log file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;
using BatchPlot;
using Xunit;

public class ConfigureTests : CadTest
{
    /// <summary>
    /// Matches a top-level DrawingsTree node by its text, which is the drawing name without its
    /// extension ("a" for a.dxf). Single throws unless exactly one node matches.
    /// </summary>
    static TreeNode Node(Form configure, string drawing)
    {
        return Cad.Find<TreeView>(configure, "DrawingsTree").Nodes.Cast<TreeNode>().Single(n => n.Text == drawing);
    }

    /// <summary>Fills the publish dialog, configures with choose, then presses the button named then.</summary>
    void Configure(Form form, System.Action<Form> choose, string then)
    {
        // Dispatches on the dialog type and ignores any other form. The publish dialog must open
        // the layout configuration before the button named then is pressed, so that the choices
        // made in ConfigureDlg apply to that run.
        if (form is ConfigureDlg)
        {
            choose(form);
        }
        else if (form is BatchPublishDlg)
        {
            Cad.Fill(form, Src, Dwf, null);
            Cad.Click(form, "btnConfigDwgLayouts");
            Cad.Click(form, then);
        }
    }

    [Fact]
    public void Configure_PublishesOnlyCheckedLayouts()
    {
        Cad.Drawing(Src, "a.dxf", "Model", "Layout1", "Layout2");
        Cad.Drawing(Src, "b.dxf", "Model", "Layout1");
        Cad.Run(f => Configure(f, c =>
        {
            // Node "a" has children in the order given to Cad.Drawing, so index 2 is Layout2.
            // Unchecking it leaves Model and Layout1 in a.dwf, as the assertion expects.
            Node(c, "a").Nodes[2].Checked = false;
            // Unchecking the whole node for b means no b.dwf is written and its status row reads
            // Skipped.
            Node(c, "b").Checked = false;
            Cad.Click(c, "OkBtn");
        }, "PublishBtn"));
        Assert.Equal(new[] { "Model", "Layout1" }, Cad.Sheets(Path.Combine(Dwf, "a.dwf")));
        Assert.False(File.Exists(Path.Combine(Dwf, "b.dwf")));
        Assert.Contains("Skipped", Cad.Row("b"));
    }

    [Fact]
    public void Configure_CancelPutsEverythingBackOn()
    {
        Cad.Drawing(Src, "a.dxf", "Model", "Layout1");
        Cad.Run(f => Configure(f, c =>
        {
            // Both unchecks are followed by CancelBtn, and the assertion still expects both
            // layouts in a.dwf, so cancelling must discard every change.
            Node(c, "a").Nodes[1].Checked = false;
            Node(c, "a").Checked = false;
            Cad.Click(c, "CancelBtn");
        }, "PublishBtn"));
        Assert.Equal(new[] { "Model", "Layout1" }, Cad.Sheets(Path.Combine(Dwf, "a.dwf")));
    }

    [Fact]
    public void SavedOptions_LeaveOutModelLayoutsAndDxfDrawings()
    {
        Cad.Drawing(Src, "a.dwg", "Model", "Layout1");
        Cad.Drawing(Src, "b.dxf", "Model", "Layout1");
        // ExitBtn ends the first run without publishing, which leaves Dwf empty. The options
        // accepted with OkBtn must carry over to the second Cad.Run. Model layouts are then left
        // out, and b.dxf does not appear at all, leaving "a" as the only status row.
        Cad.Run(f => Configure(f, c =>
        {
            Cad.Find<CheckBox>(c, "ModelCheckBox").Checked = true;
            Cad.Find<CheckBox>(c, "DxfCheckBox").Checked = false;
            Cad.Click(c, "OkBtn");
        }, "ExitBtn"));
        Assert.Empty(Directory.GetFiles(Dwf));

        Cad.Run(f => Publish(f, Dwf, null));
        Assert.Equal(new[] { "Layout1" }, Cad.Sheets(Path.Combine(Dwf, "a.dwf")));
        Assert.Equal("a", Cad.Find<ListView>(Cad.Status(), "StatusList").Items.Cast<ListViewItem>().Single().Text);
    }
}

public class TrialTests : CadTest
{
    [Fact]
    public void Trial_ShowsPurchaseFormOnceAndSkipsLaterLayouts()
    {
        Cad.Drawing(Src, "a.dxf", "Model", "Layout1");
        Cad.Drawing(Src, "b.dxf", "Model", "Layout1", "Layout2");
        Cad.Drawing(Src, "c.dxf", "Model", "Layout1");
        int purchaseForms = 0;
        Cad.Run(f =>
        {
            // The purchase form is closed with OkBtn. The same form is still passed to Publish.
            if (f is FormToWeb)
            {
                purchaseForms++;
                Cad.Click(f, "OkBtn");
            }
            Publish(f, Dwf, null);
        });

        Assert.Equal(1, purchaseForms);
        // The test reads the publish order from the status list instead of assuming it. It expects
        // the first two drawings to be published and the third to be marked "path|Skipped" in its
        // row and in the log.
        string[] order = Cad.Find<ListView>(Cad.Status(), "StatusList").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        foreach (string published in order.Take(2))
        {
            Assert.True(File.Exists(Path.Combine(Dwf, published + ".dwf")));
        }
        Assert.Contains("Skipped", Cad.Row(order[2]));
        Assert.False(File.Exists(Path.Combine(Dwf, order[2] + ".dwf")));
        Assert.Contains(Path.Combine(Src, order[2] + ".dxf") + "|Skipped", File.ReadAllText(Directory.GetFiles(Dwf, "*.log").Single()));
    }
}

public class RetryTests : CadTest
{
    [Fact]
    public void Retry_PublishesTheFailedDrawingAgainIntoTheSameLog()
    {
        Cad.Drawing(Src, "a.dxf", "Layout1");
        Cad.Drawing(Src, "b.dxf", "Layout1");
        // A directory named a.dwf stops a.dwf from being written, so a fails and the label's count
        // ends in ": 1".
        string obstacle = Directory.CreateDirectory(Path.Combine(Dwf, "a.dwf")).FullName;
        Cad.Run(f => Publish(f, Dwf, null));
        string log = Directory.GetFiles(Dwf, "*.log").Single();
        Assert.Contains(Path.Combine(Src, "a.dxf") + "|Failed", File.ReadAllText(log));
        Assert.EndsWith(": 1", Cad.Find<Label>(Cad.Status(), "StatusLabel").Text);

        Directory.Delete(obstacle);
        // The timestamp of b.dwf is recorded so the test can show that the retry republishes only
        // a.
        System.DateTime written = File.GetLastWriteTimeUtc(Path.Combine(Dwf, "b.dwf"));
        Cad.Drive(() =>
        {
            Cad.Click(Cad.Status(), "RetryBtn");
            Host.RunPending();
        }, f => { });

        Assert.Equal(new[] { "Layout1" }, Cad.Sheets(Path.Combine(Dwf, "a.dwf")));
        Assert.Equal(written, File.GetLastWriteTimeUtc(Path.Combine(Dwf, "b.dwf")));
        Assert.EndsWith(": 0", Cad.Find<Label>(Cad.Status(), "StatusLabel").Text);
        // The retry appends its result to the existing log, and no second log file is created.
        Assert.Contains(Path.Combine(Src, "a.dxf") + " -> ", File.ReadAllText(log));
        Assert.Equal(new[] { log }, Directory.GetFiles(Dwf, "*.log"));
    }
}
