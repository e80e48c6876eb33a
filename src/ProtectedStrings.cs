/*
 * Gathers the plug-in's visible and internal texts as static methods in the global namespace.
 * These cover dialog titles, labels and messages, the Name values given to each form and control,
 * status-list column headers, and the licence file's name, separator and prefix. Each method
 * returns a literal or a value built from Path or Environment. Callers such as ConfigureDlg,
 * PublishStatusDlg and bl read them at call time.
 */
using System;
using System.IO;

/// <summary>
/// The plug-in's own texts: labels and messages in plain words, control names, and the licence file's
/// layout. No key is shipped: the key calls give an empty string.
/// </summary>
internal static class ProtectedStrings
{
    /// <summary>
    /// Used as a placeholder, for example for the empty cells of each status row.
    /// </summary>
    internal static string Empty() { return string.Empty; }
    /// <summary>
    /// Gives "\r\n" on Windows and "\n" elsewhere.
    /// </summary>
    internal static string NewLine() { return Environment.NewLine; }
    /// <summary>
    /// Builds a new string of 48 hyphens on each call.
    /// </summary>
    internal static string BannerLine() { return new string('-', 48); }
    /// <summary>
    /// VersionLabel and Separator carry spaces at both ends, so they sit between two words without
    /// extra padding.
    /// </summary>
    internal static string VersionLabel() { return " version "; }
    internal static string Separator() { return " - "; }
    internal static string VersionPath() { return string.Empty; }
    internal static string LicenseKey() { return string.Empty; }
    internal static string InstallCode() { return string.Empty; }
    internal static string SpecialKey() { return string.Empty; }

    // Licence file beside the DLL: fields split by the separator. No check value is shipped, so no
    // licence text matches it.
    internal static string LicenseFileName() { return Path.DirectorySeparatorChar + "BatchPlot.lic"; }
    /// <summary>
    /// Splitting "a#b#c" on this separator gives three fields.
    /// </summary>
    internal static string LicenseSeparator() { return "#"; }
    internal static string FullLicensePrefix() { return "FUL"; }
    internal static string LicenseCheckValue() { return null; }
    /// <summary>
    /// The open and signature messages end with a newline; the read and general licence messages
    /// end with ": " so the error detail can be appended.
    /// </summary>
    internal static string LicenseFileOpenError() { return "\nThe licence file could not be opened.\n"; }
    internal static string LicenseFileReadError() { return "\nThe licence file could not be read: "; }
    internal static string LicenseSignatureInvalid() { return "\nThe licence file's signature is not valid.\n"; }
    internal static string LicenseError() { return "\nThe licence file is not valid: "; }

    // Publish dialog.
    internal static string DefaultTimeout() { return "300"; }
    /// <summary>
    /// DialogFontName names a standard Windows font.
    /// </summary>
    internal static string DialogFontName() { return "Microsoft Sans Serif"; }
    internal static string DialogName() { return "BatchPublishDlg"; }
    /// <summary>
    /// The purchase form and bl's captions use this same title.
    /// </summary>
    internal static string DialogTitle() { return "Batch Publish"; }
    /// <summary>
    /// Publish dialog control names follow a numbered pattern: 1 for the drawings folder, 2 for DWF
    /// and 3 for PDF.
    /// </summary>
    internal static string SourceTextBoxName() { return "DSEdSetup1"; }
    internal static string SourceBrowseButtonName() { return "DSBrowseButton1"; }
    internal static string SourceLabelName() { return "DSLabelSetup1"; }
    internal static string SourceLabelText() { return "Drawings folder:"; }
    internal static string DwfTextBoxName() { return "DSEdSetup2"; }
    internal static string DwfBrowseButtonName() { return "DSBrowseButton2"; }
    internal static string DwfLabelName() { return "DSLabelSetup2"; }
    internal static string DwfLabelText() { return "DWF folder:"; }
    internal static string DwfCheckBoxName() { return "DwfCheckBox"; }
    internal static string DwfCheckBoxText() { return "Publish DWF"; }
    internal static string PdfTextBoxName() { return "DSEdSetup3"; }
    internal static string PdfBrowseButtonName() { return "DSBrowseButton3"; }
    internal static string PdfLabelName() { return "DSLabelSetup3"; }
    internal static string PdfLabelText() { return "PDF folder:"; }
    internal static string PdfCheckBoxName() { return "PdfCheckBox"; }
    internal static string PdfCheckBoxText() { return "Publish PDF"; }
    internal static string DestinationPanelName() { return "pnlDestinationFolders"; }
    internal static string BrowseButtonText() { return "..."; }
    internal static string PublishButtonName() { return "PublishBtn"; }
    internal static string PublishButtonText() { return "Publish"; }
    internal static string ExitButtonName() { return "ExitBtn"; }
    internal static string ExitButtonText() { return "Exit"; }
    internal static string ClearButtonName() { return "ClearBtn"; }
    internal static string ClearButtonText() { return "Clear"; }
    internal static string ConfigButtonName() { return "btnConfigDwgLayouts"; }
    internal static string ConfigButtonText() { return "Configure..."; }
    internal static string SourceFolderNotFound() { return "The drawings folder does not exist."; }
    internal static string ConfigSourceFolderNotFound() { return "Choose an existing drawings folder before configuring."; }
    internal static string DwfFolderMissing() { return "Choose a folder for the DWF files."; }
    internal static string PdfFolderMissing() { return "Choose a folder for the PDF files."; }
    /// <summary>
    /// The folder message is built as prefix, path, suffix: FolderPrefix() + "D:\out" +
    /// FolderNotFoundSuffix() gives The folder "D:\out" does not exist.
    /// </summary>
    internal static string FolderPrefix() { return "The folder \""; }
    internal static string FolderNotFoundSuffix() { return "\" does not exist."; }

    // Configure dialog.
    internal static string ConfigDialogName() { return "ConfigureDlg"; }
    internal static string ConfigDialogTitle() { return "Drawings and layouts to publish"; }
    /// <summary>
    /// These Name values equal the ConfigureDlg field names they are assigned to.
    /// </summary>
    internal static string DrawingsTreeName() { return "DrawingsTree"; }
    internal static string DwgCheckBoxName() { return "DwgCheckBox"; }
    internal static string DwgCheckBoxText() { return "Include DWG files"; }
    internal static string DxfCheckBoxName() { return "DxfCheckBox"; }
    internal static string DxfCheckBoxText() { return "Include DXF files"; }
    internal static string UpToDateCheckBoxName() { return "UpToDateCheckBox"; }
    internal static string UpToDateCheckBoxText() { return "Skip up-to-date outputs"; }
    internal static string ModelCheckBoxName() { return "ModelCheckBox"; }
    internal static string ModelCheckBoxText() { return "Leave out model layouts"; }
    /// <summary>
    /// The label names seconds, so the default "300" means five minutes.
    /// </summary>
    internal static string TimeoutLabelText() { return "Timeout (seconds):"; }
    internal static string TimeoutTextBoxName() { return "TimeoutTextBox"; }
    /// <summary>
    /// ConfigureDlg and FormToWeb share OK's name and text.
    /// </summary>
    internal static string OkButtonName() { return "OkBtn"; }
    internal static string OkButtonText() { return "OK"; }
    internal static string CancelButtonName() { return "CancelBtn"; }
    internal static string CancelButtonText() { return "Cancel"; }

    // Status dialog.
    internal static string StatusDialogName() { return "PublishStatusDlg"; }
    internal static string StatusDialogTitle() { return "Publishing"; }
    internal static string StatusListName() { return "StatusList"; }
    internal static string DrawingColumnText() { return "Drawing"; }
    internal static string DwfStatusColumnText() { return "DWF"; }
    internal static string PdfStatusColumnText() { return "PDF"; }
    /// <summary>
    /// Time and Output each head two columns, one for DWF and one for PDF.
    /// </summary>
    internal static string TimeColumnText() { return "Time"; }
    internal static string OutputColumnText() { return "Output"; }
    internal static string StopButtonName() { return "StopBtn"; }
    internal static string StopButtonText() { return "Stop"; }
    internal static string RetryButtonName() { return "RetryBtn"; }
    internal static string RetryButtonText() { return "Retry"; }
    internal static string StatusLabelName() { return "StatusLabel"; }
    /// <summary>
    /// PublishStatusDlg appends the fail count, giving for example "Publishing is over. Failed
    /// drawings: 2".
    /// </summary>
    internal static string PublishOverText() { return "Publishing is over. Failed drawings: "; }

    // Purchase form.
    internal static string FormToWebName() { return "FormToWeb"; }
    /// <summary>
    /// The five-layout limit here matches the trial message in bl.aa.
    /// </summary>
    internal static string TrialLimitText() { return "This trial publishes at most five layouts in a session. A licence lifts the limit."; }
}
