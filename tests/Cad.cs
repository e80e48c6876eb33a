using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;
using BatchPlot;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The plug-in loaded once, as the host loads it, with the command line captured; and a user's hands on
/// the forms that open while a command runs.
/// </summary>
internal static class Cad
{
    internal static readonly StringWriter Output = new StringWriter();
    internal static readonly List<string> Alerts = new List<string>();

    static Cad()
    {
        Console.SetOut(Output);
        Host.Load(typeof(Commands).Assembly.Location);
    }

    /// <summary>Types CADXBATCHPUBLISH; each form that opens meanwhile is handed once to onForm.</summary>
    internal static void Run(Action<Form> onForm)
    {
        Drive(() => Host.Run("CADXBATCHPUBLISH"), onForm);
    }

    /// <summary>Runs the action; message boxes are recorded in Alerts and closed.</summary>
    internal static void Drive(Action action, Action<Form> onForm)
    {
        HashSet<Form> seen = new HashSet<Form>();
        EventHandler idle = (sender, e) =>
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && seen.Add(f)).ToList())
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Alerts.Add((string)text.GetValue(form));
                    form.Close();
                }
                else
                {
                    onForm(form);
                }
            }
        };
        Alerts.Clear();
        Application.Idle += idle;
        try
        {
            action();
        }
        finally
        {
            Application.Idle -= idle;
            // Closed dialogs are disposed here: Mono's finalizer of a form fails.
            foreach (Form form in seen.Where(f => !f.Visible))
            {
                form.Dispose();
            }
        }
    }

    internal static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true).Single();
    }

    internal static void Click(Form form, string button)
    {
        Find<Button>(form, button).PerformClick();
    }

    /// <summary>Fills the publish dialog as a user would: the source folder first, then each output.</summary>
    internal static void Fill(Form dialog, string source, string dwf, string pdf)
    {
        Find<TextBox>(dialog, "DSEdSetup1").Text = source;
        Find<CheckBox>(dialog, "DwfCheckBox").Checked = dwf != null;
        Find<TextBox>(dialog, "DSEdSetup2").Text = dwf ?? "";
        Find<CheckBox>(dialog, "PdfCheckBox").Checked = pdf != null;
        Find<TextBox>(dialog, "DSEdSetup3").Text = pdf ?? "";
    }

    internal static PublishStatusDlg Status()
    {
        return Application.OpenForms.OfType<PublishStatusDlg>().Last();
    }

    /// <summary>The status dialog's row of a drawing: name, DWF status, time, output, PDF status, time, output.</summary>
    internal static string[] Row(string drawing)
    {
        return Find<ListView>(Status(), "StatusList").Items.Cast<ListViewItem>()
            .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray())
            .Single(r => r[0] == drawing);
    }

    /// <summary>A drawing as DXF text with the given layouts.</summary>
    internal static string Drawing(string folder, string name, params string[] layouts)
    {
        string path = Path.Combine(folder, name);
        File.WriteAllLines(path, new[] { "0", "SECTION", "2", "OBJECTS" }
            .Concat(layouts.SelectMany(l => new[] { "0", "LAYOUT", "100", "AcDbLayout", "1", l }))
            .Concat(new[] { "0", "ENDSEC", "0", "EOF" }));
        return path;
    }

    /// <summary>The layouts a published file holds, one line a sheet.</summary>
    internal static string[] Sheets(string file)
    {
        return File.ReadAllLines(file).Select(l => l.Split('|').Last()).ToArray();
    }
}

/// <summary>Each test starts from saved settings' defaults, a fresh trial count and its own folders.</summary>
public abstract class CadTest : IDisposable
{
    protected readonly string Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    protected readonly string Src, Dwf, Pdf;

    protected CadTest()
    {
        Src = Directory.CreateDirectory(Path.Combine(Root, "src")).FullName;
        Dwf = Directory.CreateDirectory(Path.Combine(Root, "dwf")).FullName;
        Pdf = Directory.CreateDirectory(Path.Combine(Root, "pdf")).FullName;
        // The first use of Cad loads the plug-in, with its active drawing, before any test needs it.
        Cad.Alerts.Clear();
        // Mono resets only the settings it has read, so one is read first.
        GC.KeepAlive(BatchPlot.Properties.Settings.Default.dwgDirectory);
        BatchPlot.Properties.Settings.Default.Reset();
        Commands.TTcounter = 0;
    }

    protected void Publish(Form form, string dwf, string pdf)
    {
        if (form is BatchPublishDlg)
        {
            Cad.Fill(form, Src, dwf, pdf);
            Cad.Click(form, "PublishBtn");
        }
    }

    public void Dispose()
    {
        foreach (Form left in Application.OpenForms.Cast<Form>().ToList())
        {
            left.Close();
        }
        Directory.Delete(Root, true);
    }
}
