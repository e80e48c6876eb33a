/*
 * Groups the command's fixed texts behind parameterless static methods of bl, so callers get each
 * text through a call. Many are built from others, from Commands constants or from
 * ProtectedStrings. Extensions and wildcard patterns add a leading dot or star, output folder and
 * file names start with the platform directory separator, and the status methods simply return
 * Commands' own status fields.
 */
using System.IO;
using BatchPlot;

namespace bk
{
    /// <summary>
    /// The command's texts: the host's own names (system variables, plot devices, file patterns), the
    /// statuses and extensions of Commands, and messages in plain words.
    /// </summary>
    internal static class bl
    {
        internal static string F() { return string.Empty; }
        /// <summary>
        /// E gives the same default timeout, "300", that ConfigureDlg falls back to.
        /// </summary>
        internal static string E() { return ProtectedStrings.DefaultTimeout(); }

        // Paths and files.
        internal static string aE() { return Path.DirectorySeparatorChar.ToString(); }
        internal static string ac() { return "."; }
        internal static string bK() { return "_"; }
        internal static string at() { return ac() + Commands.LOG; }
        /// <summary>
        /// ae and aF build wildcard patterns of the form "*." plus an extension from Commands, one
        /// pattern per drawing type.
        /// </summary>
        internal static string ae() { return "*" + ac() + Commands.DWG; }
        internal static string aF() { return "*" + ac() + Commands.DXF; }
        /// <summary>
        /// aS and ar return the bare extensions; aP and aO return the same extensions with a
        /// leading dot.
        /// </summary>
        internal static string aS() { return Commands.DWF; }
        internal static string ar() { return Commands.PDF; }
        internal static string aP() { return ac() + Commands.DWF; }
        internal static string aO() { return ac() + Commands.PDF; }
        /// <summary>
        /// These names begin with the directory separator, so they append straight onto a folder
        /// path that has no trailing separator: on Windows, "C:\out" + aL() gives
        /// "C:\out\BatchPublishDwf".
        /// </summary>
        internal static string aL() { return aE() + "BatchPublishDwf"; }
        internal static string al() { return aE() + "BatchPublishPdf"; }
        internal static string aT() { return aE() + "PublishLog_"; }
        internal static string au() { return aE() + "BatchPublish.dsd"; }
        internal static string aR() { return aE() + "BatchPublishState.xml"; }
        internal static string aB() { return aE() + Commands.RegulatorExe; }

        // Host system variables, plot devices and the re-queued command.
        internal static string aG() { return "ACADVER"; }
        /// <summary>
        /// The host's system variable names, spelled as the host expects them; USERS1 and USERI1
        /// are its user string and user integer variables.
        /// </summary>
        internal static string ah() { return "CMDACTIVE"; }
        internal static string ai() { return "USERS1"; }
        internal static string aJ() { return "USERI1"; }
        internal static string aj() { return "FILEDIA"; }
        internal static string aK() { return "BACKGROUNDPLOT"; }
        internal static string ak() { return "PUBLISHHATCH"; }
        internal static string aU() { return "Batch publish"; }
        internal static string aQ() { return string.Empty; }
        /// <summary>
        /// Plot configuration file names, which the host matches against its installed plotter
        /// configurations.
        /// </summary>
        internal static string aV() { return "DWF6 ePlot.pc3"; }
        internal static string av() { return "DWG To PDF.pc3"; }
        /// <summary>
        /// The name of the re-queued command includes its trailing newline.
        /// </summary>
        internal static string aW() { return "CADXBATCHPUBLISH\n"; }

        // Statuses.
        internal static string aM() { return Commands.strSuccess; }
        /// <summary>
        /// These return Commands' own fields, so each compares equal to the matching field.
        /// </summary>
        internal static string aN() { return Commands.strFailure; }
        internal static string am() { return Commands.strSkipped; }
        internal static string an() { return Commands.strCorruptDwg; }
        internal static string ap() { return Commands.strDone; }

        // Helper arguments and log lines.
        internal static string aC() { return "|"; }
        /// <summary>
        /// ab and aD both give a double quote, so a path can be wrapped as ab() + path + aD().
        /// </summary>
        internal static string ab() { return "\""; }
        internal static string aD() { return "\""; }
        internal static string ao() { return " at "; }
        internal static string @as() { return " -> "; }

        // Messages and captions.
        internal static string ad() { return "\nThe batch publish helper is missing beside the plug-in.\n"; }
        internal static string z() { return "This host version is too old for batch publishing."; }
        internal static string aA() { return ProtectedStrings.DialogTitle(); }
        /// <summary>
        /// ad and aa start and end with a newline, so each prints on a line of its own; the other
        /// messages are single-line texts.
        /// </summary>
        internal static string aa() { return "\nTrial mode: at most five layouts are published in a session.\n"; }
        internal static string af() { return "The drawings folder holds no DWG or DXF drawings."; }
        internal static string ag() { return "This host version is newer than batch publishing supports."; }
        internal static string aH() { return ProtectedStrings.DialogTitle(); }
        internal static string aI() { return "Another command is active: finish it first."; }
        internal static string V() { return ProtectedStrings.DialogTitle(); }
        /// <summary>
        /// aq ends in ": " so the reason can follow it.
        /// </summary>
        internal static string aq() { return "Publishing stopped: "; }
    }
}
