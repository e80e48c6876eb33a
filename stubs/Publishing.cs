// Stand-in for the CAD host's publisher: it writes each sheet as a line of plain text, not a rendered
// DWF or PDF. It is not a renderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.PlottingServices;

namespace Autodesk.AutoCAD.PlottingServices
{
    /// <summary>
    /// Keeps publishing data as a sheet list plus settings, and publishes it by reading each
    /// sheet's drawing again through DxfIn; a plot configuration carries only its device name,
    /// which starts every written line.
    /// </summary>
    public class PlotConfig : IDisposable
    {
        internal string DeviceName;

        public void Dispose() { }
    }

    public static class PlotConfigManager
    {
        public static PlotConfig SetCurrentConfig(string deviceName)
        {
            return new PlotConfig { DeviceName = deviceName };
        }
    }
}

namespace Autodesk.AutoCAD.Publishing
{
    public enum SheetType { SingleDwf, MultiDwf, SinglePdf, MultiPdf }

    public class DsdEntry
    {
        public string DwgName { get; set; }
        public string Layout { get; set; }
        public string Nps { get; set; }
        public string Title { get; set; }
    }

    public class DsdEntryCollection : List<DsdEntry> { }

    public class DsdData
    {
        internal DsdEntryCollection Entries = new DsdEntryCollection();

        public string ProjectPath { get; set; }
        public string LogFilePath { get; set; }
        public int NoOfCopies { get; set; }
        public SheetType SheetType { get; set; }
        public string DestinationName { get; set; }
        public string SheetSetName { get; set; }
        public bool PromptForDwfName { get; set; }

        public void SetDsdEntryCollection(DsdEntryCollection entries)
        {
            Entries = entries;
        }

        /// <summary>One line a field, "name=value", and one "Sheet=drawing|layout|setup|title" line a sheet.</summary>
        public void WriteDsd(string fileName)
        {
            File.WriteAllLines(fileName, GetType().GetProperties().Select(p => p.Name + "=" + p.GetValue(this))
                .Concat(Entries.Select(e => "Sheet=" + string.Join("|", e.DwgName, e.Layout, e.Nps, e.Title))));
        }

        public void ReadDsd(string fileName)
        {
            Entries = new DsdEntryCollection();
            foreach (string line in File.ReadAllLines(fileName))
            {
                string name = line.Substring(0, line.IndexOf('=')), value = line.Substring(name.Length + 1);
                if (name == "Sheet")
                {
                    string[] fields = value.Split('|');
                    Entries.Add(new DsdEntry { DwgName = fields[0], Layout = fields[1], Nps = fields[2], Title = fields[3] });
                    continue;
                }
                var property = GetType().GetProperty(name);
                property.SetValue(this, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value) : Convert.ChangeType(value, property.PropertyType));
            }
        }
    }

    public class Publisher
    {
        /// <summary>
        /// Reads each sheet's drawing again and writes the destination as one line a sheet. A layout that
        /// is gone, or no sheet at all, throws.
        /// </summary>
        public void PublishExecute(DsdData dataToPublish, PlotConfig plotConfiguration)
        {
            if (dataToPublish.Entries.Count == 0)
            {
                throw new InvalidOperationException("No sheet to publish.");
            }
            List<string> sheets = new List<string>();
            foreach (DsdEntry entry in dataToPublish.Entries)
            {
                Database database = new Database(false, true);
                database.DxfIn(entry.DwgName, null);
                if (!database.Layouts.Entries.Any(e => e.Key == entry.Layout))
                {
                    throw new InvalidOperationException("No layout " + entry.Layout + " in " + entry.DwgName);
                }
                sheets.Add(plotConfiguration.DeviceName + "|" + entry.DwgName + "|" + entry.Layout);
            }
            // SheetType is not read and every sheet goes into the one DestinationName file, unlike
            // AutoCAD, where SheetType picks DWF or PDF and single- or multi-sheet output.
            File.WriteAllLines(dataToPublish.DestinationName, sheets);
        }
    }
}
