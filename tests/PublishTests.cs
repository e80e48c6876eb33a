using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BatchPlot;
using Ap = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Xunit;

public class PublishTests : CadTest
{
    [Fact]
    public void Publish_WritesEachReadableDrawingWithLogsAndState()
    {
        Cad.Drawing(Src, "a.dxf", "Model", "Layout1", "Layout2");
        Cad.Drawing(Src, "b.dxf", "Model", "Layout1");
        // Because this file does not start with a numeric group code, the stub's DxfIn throws on
        // it; the run is still expected to publish a and b and to mark c as corrupt.
        File.WriteAllText(Path.Combine(Src, "c.dwg"), "not a drawing");

        Cad.Run(f => Publish(f, Dwf, Pdf));

        foreach (string dir in new[] { Dwf, Pdf })
        {
            string ext = dir == Dwf ? ".dwf" : ".pdf";
            // Sheets keeps the last field of each "device|drawing|layout" line, so this expects
            // every layout, Model included, in the order the DXF lists them.
            Assert.Equal(new[] { "Model", "Layout1", "Layout2" }, Cad.Sheets(Path.Combine(dir, "a" + ext)));
            Assert.Equal(new[] { "Model", "Layout1" }, Cad.Sheets(Path.Combine(dir, "b" + ext)));
            Assert.False(File.Exists(Path.Combine(dir, "c" + ext)));
            // Each output folder must hold exactly one log, because Single throws on none or
            // several.
            string log = File.ReadAllText(Directory.GetFiles(dir, "*.log").Single());
            Assert.Contains(Path.Combine(Src, "a.dxf") + " -> " + Path.Combine(dir, "a" + ext), log);
            Assert.Contains(Path.Combine(Src, "b.dxf") + " -> " + Path.Combine(dir, "b" + ext), log);
        }
        // Row fields 1 and 4 are the DWF and PDF status columns.
        Assert.Equal("Corrupt drawing", Cad.Row("c")[1]);
        Assert.Equal("Published", Cad.Row("a")[4]);
        // The state file is expected in the DWF folder.
        Assert.True(File.Exists(Path.Combine(Dwf, "BatchPublishState.xml")));
        Assert.Contains(bk.bl.ad(), Cad.Output.ToString());
    }
}

public class DialogTests : CadTest
{
    [Fact]
    public void Dialog_AlertsOnMissingFoldersClearsAndRemembersFolders()
    {
        Cad.Drawing(Src, "a.dxf", "Layout1");
        // Two publish attempts are made on purpose to fail: the first with a blank source folder
        // and the second with DWF checked but no DWF folder. The dialog is then cleared, filled
        // again and left through Exit.
        Cad.Run(f =>
        {
            Cad.Fill(f, Src, Dwf, null);
            Cad.Find<TextBox>(f, "DSEdSetup1").Text = "";
            Cad.Click(f, "PublishBtn");
            Cad.Fill(f, Src, "", null);
            Cad.Click(f, "PublishBtn");
            Cad.Click(f, "ClearBtn");
            Assert.Equal("", Cad.Find<TextBox>(f, "DSEdSetup1").Text);
            Assert.False(Cad.Find<CheckBox>(f, "DwfCheckBox").Checked);
            Cad.Fill(f, Src, Dwf, null);
            Cad.Click(f, "ExitBtn");
        });
        // Comparing the whole list checks the alerts' order and also checks that neither Clear nor
        // Exit raised another alert.
        Assert.Equal(new[] { ProtectedStrings.SourceFolderNotFound(), ProtectedStrings.DwfFolderMissing() }, Cad.Alerts);
        Assert.Empty(Directory.GetFiles(Dwf));

        // This second run opens a new dialog, which must show the folders entered before Exit even
        // though nothing was published.
        Cad.Run(f =>
        {
            Assert.Equal(Src, Cad.Find<TextBox>(f, "DSEdSetup1").Text);
            Assert.True(Cad.Find<CheckBox>(f, "DwfCheckBox").Checked);
            Assert.Equal(Dwf, Cad.Find<TextBox>(f, "DSEdSetup2").Text);
            Cad.Click(f, "ExitBtn");
        });
    }

    [Fact]
    public void Stop_EndsTheRunBeforeTheNextDrawing()
    {
        Cad.Drawing(Src, "a.dxf", "Layout1");
        Cad.Drawing(Src, "b.dxf", "Layout1");
        // The status dialog is busy while it publishes: a timer presses Stop, as a user's click would.
        Timer press = new Timer { Interval = 1 };
        press.Tick += (sender, e) =>
        {
            foreach (PublishStatusDlg status in Application.OpenForms.OfType<PublishStatusDlg>().Where(s => s.Visible))
            {
                // The timer is stopped before the click, so Stop is pressed only once even if more
                // ticks arrive while the click is handled.
                press.Stop();
                Cad.Click(status, "StopBtn");
            }
        };
        press.Start();
        Cad.Run(f => Publish(f, Dwf, null));
        press.Dispose();
        // No DWF at all is expected, so Stop has to take effect before the first drawing's output
        // is written.
        Assert.Empty(Directory.GetFiles(Dwf, "*.dwf"));
        Assert.Equal("", Cad.Find<Label>(Cad.Status(), "StatusLabel").Text);
    }

    [Fact]
    public void SkipUpToDate_KeepsOnlyOutputsNewerThanTheirDrawing()
    {
        // Here a.dxf is one hour old and a.dwf is written now, so the output is newer and must be
        // skipped. Later b.dwf is set one hour older than b.dxf, so b must be published again.
        File.SetLastWriteTime(Cad.Drawing(Src, "a.dxf", "Layout1"), DateTime.Now.AddHours(-1));
        File.WriteAllText(Path.Combine(Dwf, "a.dwf"), "kept");
        Cad.Drawing(Src, "b.dxf", "Layout1");
        File.WriteAllText(Path.Combine(Dwf, "b.dwf"), "old");
        File.SetLastWriteTime(Path.Combine(Dwf, "b.dwf"), DateTime.Now.AddHours(-1));
        BatchPlot.Properties.Settings.Default.skipUpToDate = true;

        Cad.Run(f => Publish(f, Dwf, null));

        Assert.Equal("kept", File.ReadAllText(Path.Combine(Dwf, "a.dwf")));
        Assert.Equal(new[] { "Layout1" }, Cad.Sheets(Path.Combine(Dwf, "b.dwf")));
        // A drawing that was skipped as up to date still reports Published in its DWF column.
        Assert.Equal("Published", Cad.Row("a")[1]);
    }
}

public class GuardTests : CadTest
{
    [Fact]
    public void Command_RefusesUnsupportedHostOrActiveCommand()
    {
        int dialogs = 0;
        Action<Form> refused = f =>
        {
            dialogs++;
            f.Close();
        };
        object version = Ap.GetSystemVariable("ACADVER");
        try
        {
            // The version is read from the leading digits and dots, which gives 25.2 here, and the
            // command must stop with one alert before any dialog opens.
            Ap.SetSystemVariable("ACADVER", "25.2s (test)");
            Cad.Run(refused);
            Assert.Equal(new[] { bk.bl.ag() }, Cad.Alerts);

            Ap.SetSystemVariable("ACADVER", "16.2s (test)");
            Commands.PdfEnabled = true;
            // CheckLicense is called directly at version 16.2, and every form that opens is left
            // as it is.
            Cad.Drive(Commands.CheckLicense, f => { });
            Assert.Equal(new[] { bk.bl.z() }, Cad.Alerts);
            Assert.True(Commands.PdfEnabled);
        }
        finally
        {
            // The variables are static and shared by all tests, so the version is restored even
            // when an assertion fails.
            Ap.SetSystemVariable("ACADVER", version);
        }
        // The int 1 is stored as a short, because SetSystemVariable converts a value to the
        // variable's current type.
        Ap.SetSystemVariable("CMDACTIVE", 1);
        try
        {
            Cad.Run(refused);
            Assert.Equal(new[] { bk.bl.aI() }, Cad.Alerts);
        }
        finally
        {
            Ap.SetSystemVariable("CMDACTIVE", 0);
        }
        // The refused handler counts every form other than a message box, so this checks that none
        // of the three refusals opened a dialog.
        Assert.Equal(0, dialogs);
    }

    [Fact]
    public void Publish_AlertsWhenTheFolderHoldsNoDrawing()
    {
        // The folder holds only a text file, so the command should alert and publish nothing.
        File.WriteAllText(Path.Combine(Src, "notes.txt"), "no drawing");
        Cad.Run(f => Publish(f, Dwf, null));
        Assert.Equal(new[] { bk.bl.af() }, Cad.Alerts);
        Assert.False(File.Exists(Path.Combine(Dwf, "notes.dwf")));
    }
}
