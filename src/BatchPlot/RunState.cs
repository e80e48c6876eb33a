using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace BatchPlot
{
    /// <summary>
    /// The run's state: its settings, and each drawing with its last status and time. It is kept in
    /// memory and in a state file, so that the re-queued command can restore it.
    /// </summary>
    public class RunState
    {
        public class Drawing
        {
            public PublishInfo Info;
            public string Time;
            public string Status;
        }

        public string SourceDir, DwfOutDir, PdfOutDir, LogFileDwf, LogFilePdf, TimeOut;
        public bool PublishDwf, PublishPdf, IsScriptPublish, SkipUpToDate;
        public object FileDia, EmbeddedFiles, Hatch;
        public List<Drawing> Drawings = new List<Drawing>();

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(RunState));
        private static RunState run = new RunState();
        private static string path;

        /// <summary>Takes the state path handed over to the command; empty on a fresh start.</summary>
        public static void Open(string statePath)
        {
            path = string.IsNullOrEmpty(statePath) ? null : statePath;
            run = path == null ? new RunState() : Read(path);
        }

        /// <summary>Saves the run's settings.</summary>
        public static void SaveSettings(string sourceDir, string dwfOutDir, string pdfOutDir, bool publishDwf, bool publishPdf, bool isScriptPublish,
                                        string logFileDwf, string logFilePdf, string timeOut, bool skipUpToDate, object fileDia, object embeddedFiles, object hatch)
        {
            run.SourceDir = sourceDir;
            run.DwfOutDir = dwfOutDir;
            run.PdfOutDir = pdfOutDir;
            run.PublishDwf = publishDwf;
            run.PublishPdf = publishPdf;
            run.IsScriptPublish = isScriptPublish;
            run.LogFileDwf = logFileDwf;
            run.LogFilePdf = logFilePdf;
            run.TimeOut = timeOut;
            run.SkipUpToDate = skipUpToDate;
            run.FileDia = fileDia;
            run.EmbeddedFiles = embeddedFiles;
            run.Hatch = hatch;
        }

        /// <summary>Gives the saved settings back.</summary>
        public static void RestoreSettings(ref string sourceDir, ref string dwfOutDir, ref string pdfOutDir, ref bool publishDwf, ref bool publishPdf, ref bool isScriptPublish,
                                           ref string logFileDwf, ref string logFilePdf, ref string timeOut, ref bool skipUpToDate, ref object fileDia, ref object embeddedFiles, ref object hatch)
        {
            sourceDir = run.SourceDir;
            dwfOutDir = run.DwfOutDir;
            pdfOutDir = run.PdfOutDir;
            publishDwf = run.PublishDwf;
            publishPdf = run.PublishPdf;
            isScriptPublish = run.IsScriptPublish;
            logFileDwf = run.LogFileDwf;
            logFilePdf = run.LogFilePdf;
            timeOut = run.TimeOut;
            skipUpToDate = run.SkipUpToDate;
            fileDia = run.FileDia;
            embeddedFiles = run.EmbeddedFiles;
            hatch = run.Hatch;
        }

        /// <summary>
        /// Puts the saved drawing list back. A non-script retry publishes the retryable, unpublished
        /// drawings again, so their earlier failure is cleared.
        /// </summary>
        public static void RestoreDrawings(bool isScriptPublish)
        {
            Commands.PubInfos = run.Drawings.Select(d => d.Info).ToList();
            if (!isScriptPublish)
            {
                foreach (PublishInfo pi in Commands.PubInfos.Where(pi => pi.CanRetry && !pi.Published))
                {
                    pi.Failed = false;
                }
            }
        }

        /// <summary>Records the drawing's flags, time and status, in the working state file too.</summary>
        public static void Record(PublishInfo pi, string time, string status)
        {
            Drawing drawing = Find(pi);
            drawing.Time = time;
            drawing.Status = status;
            if (path != null)
            {
                Write(path);
            }
        }

        /// <summary>The working state file's path; one in the temp folder when none was handed over.</summary>
        public static string StatePath()
        {
            if (path == null)
            {
                path = Path.GetTempFileName();
            }
            return path;
        }

        /// <summary>Leaves the state in the given file.</summary>
        public static void WriteTo(string file)
        {
            Write(file);
        }

        public static void SetTimeOut(string timeOut)
        {
            run.TimeOut = timeOut;
        }

        public static void ClearTimeOut()
        {
            run.TimeOut = null;
        }

        /// <summary>Saves the settings and the current list for the re-queued command.</summary>
        public static void SaveForRetry()
        {
            run.Drawings = Commands.PubInfos.Select(Find).ToList();
            Write(StatePath());
        }

        /// <summary>Removes the working state file.</summary>
        public static void DeleteStateFile()
        {
            if (path != null)
            {
                File.Delete(path);
            }
            path = null;
        }

        private static Drawing Find(PublishInfo pi)
        {
            Drawing drawing = run.Drawings.FirstOrDefault(d => d.Info.DwgName == pi.DwgName);
            if (drawing == null)
            {
                run.Drawings.Add(drawing = new Drawing());
            }
            drawing.Info = pi;
            return drawing;
        }

        private static void Write(string file)
        {
            using (StreamWriter writer = new StreamWriter(file))
            {
                Serializer.Serialize(writer, run);
            }
        }

        private static RunState Read(string file)
        {
            using (StreamReader reader = new StreamReader(file))
            {
                return (RunState)Serializer.Deserialize(reader);
            }
        }
    }
}
