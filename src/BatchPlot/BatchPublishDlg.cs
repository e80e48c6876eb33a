/*
 * Collects a source drawing folder and optional DWF and PDF output folders, and keeps them in
 * application settings between runs. On load the output controls are disabled, the saved values
 * are restored, and the PDF checkbox is enabled only on AutoCAD major version 18 or later. The
 * checkbox handlers then enable each output folder, and the Publish button, only while that box is
 * checked and the source folder exists. Publish checks every chosen folder before setting Publish
 * true and closing with OK. Exit also closes with OK, so callers must read Publish, not
 * DialogResult, to tell the two apart, and then read the paths and flags through the getter
 * methods.
 */
namespace BatchPlot
{
    using System;
    using System.IO;
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.ApplicationServices.Core;
    using Autodesk.AutoCAD.Runtime;
    using Autodesk.AutoCAD.EditorInput;
    using Autodesk.AutoCAD.DatabaseServices;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Application = Autodesk.AutoCAD.ApplicationServices.Application;

    public class BatchPublishDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set true only by PublishBtn_Click after every folder check passes; Exit leaves it false
        /// even though both return OK.
        /// </summary>
        private bool _Publish = false;
        public bool Publish
            {
                get { return _Publish; }
                set { _Publish = value; }
            }
        /// <summary>
        /// Starts as the default string and is replaced by the configure dialog's Timeout only when
        /// that dialog returns OK in btnConfigDwgLayouts_Click.
        /// </summary>
        private string _Timeout = ProtectedStrings.DefaultTimeout();
        public string Timeout
            {
                get { return _Timeout; }
                set { _Timeout = value; }
            }

        public BatchPublishDlg()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Assigning Checked raises CheckedChanged whenever the value changes, so the enabled state
        /// of the output fields follows from the restored values. The source folder text is set
        /// before either checkbox so those handlers test the restored path. Any exception is
        /// swallowed, and the controls keep whatever was set before it.
        /// </summary>
        public void ApplySettings()
        {
            try
            {
                DSEdSetup1.Text = BatchPlot.Properties
                                       .Settings.Default.dwgDirectory;
                DSEdSetup2.Text = BatchPlot.Properties
                                       .Settings.Default.dwfDirectory;
                DwfCheckBox.Checked = BatchPlot.Properties
                                            .Settings.Default.publishDwf;
                DSEdSetup3.Text = BatchPlot.Properties
                                        .Settings.Default.pdfDirectory;
                PdfCheckBox.Checked = BatchPlot.Properties
                                           .Settings.Default.publishPdf;
            }
            catch { }
        }

        /// <summary>
        /// Writes all five values back and persists them with Save; failures are ignored. Both
        /// Publish and Exit call this, so folders are remembered even when nothing is published.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                BatchPlot.Properties.Settings.Default.pdfDirectory = DSEdSetup3.Text;
                BatchPlot.Properties.Settings.Default.publishPdf = PdfCheckBox.Checked;
                BatchPlot.Properties.Settings.Default.dwgDirectory = DSEdSetup1.Text;
                BatchPlot.Properties.Settings.Default.dwfDirectory = DSEdSetup2.Text;
                BatchPlot.Properties.Settings.Default.publishDwf = DwfCheckBox.Checked;
                BatchPlot.Properties.Settings.Default.Save();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Everything is disabled first and ApplySettings runs afterwards, so only the checkbox
        /// handlers fired by restored values re-enable controls. The PDF Enabled line comes last
        /// and overrides whatever the PDF handler set; for example, on major version 17 the
        /// checkbox ends disabled.
        /// </summary>
        void BatchPublishDlg_Load(object sender, EventArgs e)
        {
            DSEdSetup2.Enabled = false;
            DSEdSetup3.Enabled = false;
            DSBrowseButton2.Enabled = false;
            DSBrowseButton3.Enabled = false;
            PublishBtn.Enabled = false;

            ApplySettings();

            PdfCheckBox.Enabled = Autodesk.AutoCAD.ApplicationServices.Core
                                         .Application.Version.Major >= 18;
        }


        /// <summary>
        /// Enables the DWF folder controls and Publish only when the box is checked and the source
        /// folder exists. Otherwise Publish is turned off only if PDF is also unchecked, so a
        /// remaining PDF output keeps the button available.
        /// </summary>
        void DwfCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DwfCheckBox.Checked && Directory.Exists(DSEdSetup1.Text))
            {
                DSEdSetup2.Enabled = true;
                DSBrowseButton2.Enabled = true;
                PublishBtn.Enabled = true;
            }
            else
            {
                DSEdSetup2.Enabled = false;
                DSBrowseButton2.Enabled = false;
                if (!PdfCheckBox.Checked) PublishBtn.Enabled = false;
            }
        }


        /// <summary>
        /// If the browser is cancelled, the old text stays. Either way the resulting text is
        /// checked, so an alert appears and focus moves to the field when it names no existing
        /// folder.
        /// </summary>
        void DSBrowseButton1_Click(object sender, EventArgs e)
        {
            //Brings up folder browser
            FolderBrowserDialog DSBrowse1 = new FolderBrowserDialog();
            if (DSBrowse1.ShowDialog() == DialogResult.OK)
            {
                DSEdSetup1.Text = DSBrowse1.SelectedPath;
            }
            DSBrowse1.Dispose();
            if (!Directory.Exists(DSEdSetup1.Text))
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application
                        .ShowAlertDialog
                        (ProtectedStrings.SourceFolderNotFound());

                DSEdSetup1.Focus();
                return;
            }

        }



        /// <summary>
        /// Cancelling keeps the current text. The folder is not checked here; PublishBtn_Click
        /// checks it.
        /// </summary>
        void DSBrowseButton2_Click(object sender, EventArgs e)
        {
            //brings up folder browser
            FolderBrowserDialog DSBrowse2 = new FolderBrowserDialog();
            if (DSBrowse2.ShowDialog() == DialogResult.OK)
            {
                DSEdSetup2.Text = DSBrowse2.SelectedPath;
            }
            DSBrowse2.Dispose();
        }


        /// <summary>
        /// Mirrors the DWF handler for the PDF folder and keeps Publish enabled while DWF is still
        /// checked.
        /// </summary>
        void PdfCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (PdfCheckBox.Checked && Directory.Exists(DSEdSetup1.Text))
            {
                // Checked is true in this branch, so this always enables the checkbox.
                PdfCheckBox.Enabled = PdfCheckBox.Checked;
                DSEdSetup3.Enabled = true;
                DSBrowseButton3.Enabled = true;
                PublishBtn.Enabled = true;
            }
            else
            {
                DSEdSetup3.Enabled = false;
                DSBrowseButton3.Enabled = false;
                if (!DwfCheckBox.Checked) PublishBtn.Enabled = false;
            }
        }


        /// <summary>
        /// Unchecking a box that was checked runs its handler, which disables Publish once neither
        /// box is checked. The explicit disables below cover fields whose box was already clear.
        /// </summary>
        void ClearBtn_Click(object sender, EventArgs e)
        {
            PdfCheckBox.Enabled = Commands.PdfEnabled;
            DwfCheckBox.Checked = false;
            PdfCheckBox.Checked = false;
            DSEdSetup1.Text = ProtectedStrings.Empty();
            DSEdSetup2.Text = ProtectedStrings.Empty();
            DSEdSetup3.Text = ProtectedStrings.Empty();
            DSEdSetup2.Enabled = false;
            DSEdSetup3.Enabled = false;
            DSBrowseButton2.Enabled = false;
            DSBrowseButton3.Enabled = false;
        }


        /// <summary>
        /// Checks run in a fixed order: source folder, then the DWF folder (empty, then existence),
        /// then the PDF folder. The first failure shows an alert, focuses that field and returns
        /// with the dialog still open. For example, with DWF checked and its text empty, the
        /// DwfFolderMissing alert appears, DSEdSetup2 gets focus and Publish stays false.
        /// </summary>
        void PublishBtn_Click(object sender, EventArgs e)
        {
            // publishing checks
            if (!Directory.Exists(DSEdSetup1.Text))
            {
                Application.ShowAlertDialog
                   (ProtectedStrings.SourceFolderNotFound());
                DSEdSetup1.Focus();
                return;
            }
            if (DwfCheckBox.Checked)
            {
                if (DSEdSetup2.Text.Length == 0)
                {
                    Application.ShowAlertDialog
                    (ProtectedStrings.DwfFolderMissing());
                    DSEdSetup2.Focus();
                    return;
                }

                else if (!Directory.Exists(DSEdSetup2.Text))
                {
                    Application.ShowAlertDialog(ProtectedStrings.FolderPrefix()
                    + DSEdSetup2.Text + ProtectedStrings.FolderNotFoundSuffix());
                    DSEdSetup2.Focus();
                    return;
                }
            }
            if (PdfCheckBox.Checked)
            {
                if (DSEdSetup3.Text.Length == 0)
                {
                    Application.ShowAlertDialog
                    (ProtectedStrings.PdfFolderMissing());
                    DSEdSetup3.Focus();
                    return;
                }
                else if (!Directory.Exists(DSEdSetup3.Text))
                {
                    Application.ShowAlertDialog(ProtectedStrings.FolderPrefix() + DSEdSetup3.Text
                    + ProtectedStrings.FolderNotFoundSuffix());
                    DSEdSetup3.Focus();
                    return;
                }
            }

            // Publish is set before the OK result so the caller sees it once the modal dialog
            // returns.
            this._Publish = true;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            SaveSettings();
        }



        /// <summary>
        /// Closes with OK and saves settings, but leaves Publish false so the caller publishes
        /// nothing.
        /// </summary>
        void ExitBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            SaveSettings();
        }


        void DSBrowseButton3_Click(object sender, EventArgs e)
        {
            //brings up folder browser
            FolderBrowserDialog DSBrowse3 = new FolderBrowserDialog();
            if (DSBrowse3.ShowDialog() == DialogResult.OK)
            {
                DSEdSetup3.Text = DSBrowse3.SelectedPath;
            }
            DSBrowse3.Dispose();
        }

        //Return the values in the textbox
        public string GetPublishPath_pdf()
        {
            return DSEdSetup3.Text;
        }

        public string GetPublishPath_dwf()
        {
            return DSEdSetup2.Text;
        }

        public string GetSourceDWGdirectory()
        {
            return DSEdSetup1.Text;
        }

        public bool PublishDWF()
        {
            return DwfCheckBox.Checked;
        }
        public bool PublishPDF()
        {
            return PdfCheckBox.Checked;
        }



        /// <summary>
        /// Requires an existing source folder. It then builds the publish list with
        /// Commands.BuildList and stops if that returns false. After that it shows the configure
        /// dialog against that list.
        /// </summary>
        void btnConfigDwgLayouts_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(DSEdSetup1.Text))
            {
                Application.ShowAlertDialog
                (
                    ProtectedStrings.ConfigSourceFolderNotFound()
                );
                DSEdSetup1.Focus();
                return;
            }

            bool includeDwg = false;
            bool includeDxf = false;
            string timeout = ProtectedStrings.Empty();
            bool skipUpToDate = false;
            bool leaveOutModel = false;

            ConfigureDlg.GetSavedSettings(
                            ref includeDwg,
                            ref includeDxf,
                            ref timeout,
                            ref skipUpToDate,
                            ref leaveOutModel);

            bool success = Commands.BuildList(
                                    GetSourceDWGdirectory(),
                                    true,
                                    true
                                 );

            if (!success) return;

            ConfigureDlg configDlg = new ConfigureDlg();
            // A result other than OK discards the selections: every drawing is un-skipped and
            // every layout is marked for publishing again. An OK result keeps the selections and
            // takes the dialog's timeout.
            if (Application.ShowModalDialog(configDlg) != DialogResult.OK)
            {
                foreach (PublishInfo pubInfo in Commands.PubInfos)
                {
                    pubInfo.SkipDwg = false;
                    foreach (LayoutInfo layInfo in pubInfo.LayoutInfos)
                    {
                        layInfo.Publish = true;
                    }
                }
            }
            else
            {
                _Timeout = configDlg.Timeout;
            }
            configDlg.Dispose();
        }



        #region Designer generated code
        /// <summary>
        /// Releases the designer component container when disposing; the base class disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every event handler, including Load. The constructor must
        /// call it before the form is shown. The output controls sit in a panel anchored on all
        /// four sides, so that panel stretches with the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.DSEdSetup1 = new System.Windows.Forms.TextBox();
            this.DSBrowseSetup = new System.Windows.Forms.FolderBrowserDialog();
            this.DSBrowseButton1 = new System.Windows.Forms.Button();
            this.DSLabelSetup1 = new System.Windows.Forms.Label();
            this.PublishBtn = new System.Windows.Forms.Button();
            this.ExitBtn = new System.Windows.Forms.Button();
            this.ClearBtn = new System.Windows.Forms.Button();
            this.btnConfigDwgLayouts = new System.Windows.Forms.Button();
            this.DSEdSetup2 = new System.Windows.Forms.TextBox();
            this.DSBrowseButton2 = new System.Windows.Forms.Button();
            this.DSLabelSetup2 = new System.Windows.Forms.Label();
            this.DwfCheckBox = new System.Windows.Forms.CheckBox();
            this.PdfCheckBox = new System.Windows.Forms.CheckBox();
            this.DSEdSetup3 = new System.Windows.Forms.TextBox();
            this.DSBrowseButton3 = new System.Windows.Forms.Button();
            this.DSLabelSetup3 = new System.Windows.Forms.Label();
            this.pnlDestinationFolders = new System.Windows.Forms.Panel();
            this.pnlDestinationFolders.SuspendLayout();
            this.SuspendLayout();
            // 
            // DSEdSetup1
            // 
            this.DSEdSetup1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DSEdSetup1.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DSEdSetup1.Location = new System.Drawing.Point(142, 23);
            this.DSEdSetup1.Name = ProtectedStrings.SourceTextBoxName();
            this.DSEdSetup1.Size = new System.Drawing.Size(303, 20);
            this.DSEdSetup1.TabIndex = 0;
            // 
            // DSBrowseButton1
            // 
            this.DSBrowseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DSBrowseButton1.Location = new System.Drawing.Point(447, 23);
            this.DSBrowseButton1.Name = ProtectedStrings.SourceBrowseButtonName();
            this.DSBrowseButton1.Size = new System.Drawing.Size(34, 22);
            this.DSBrowseButton1.TabIndex = 1;
            this.DSBrowseButton1.Text = ProtectedStrings.BrowseButtonText();
            this.DSBrowseButton1.UseVisualStyleBackColor = true;
            this.DSBrowseButton1.Click += new System.EventHandler(this.DSBrowseButton1_Click);
            // 
            // DSLabelSetup1
            // 
            this.DSLabelSetup1.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DSLabelSetup1.Location = new System.Drawing.Point(15, 23);
            this.DSLabelSetup1.Name = ProtectedStrings.SourceLabelName();
            this.DSLabelSetup1.Size = new System.Drawing.Size(135, 22);
            this.DSLabelSetup1.TabIndex = 11;
            this.DSLabelSetup1.Text = ProtectedStrings.SourceLabelText();
            // 
            // PublishBtn
            // 
            this.PublishBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            )));
            this.PublishBtn.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PublishBtn.Location = new System.Drawing.Point(329, 178);
            this.PublishBtn.Name = ProtectedStrings.PublishButtonName();
            this.PublishBtn.Size = new System.Drawing.Size(63, 29);
            this.PublishBtn.TabIndex = 9;
            this.PublishBtn.Text = ProtectedStrings.PublishButtonText();
            this.PublishBtn.UseVisualStyleBackColor = true;
            this.PublishBtn.Click += new System.EventHandler(this.PublishBtn_Click);
            // 
            // ExitBtn
            // 
            this.ExitBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)
            )));
            this.ExitBtn.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ExitBtn.Location = new System.Drawing.Point(418, 178);
            this.ExitBtn.Name = ProtectedStrings.ExitButtonName();
            this.ExitBtn.Size = new System.Drawing.Size(63, 29);
            this.ExitBtn.TabIndex = 10;
            this.ExitBtn.Text = ProtectedStrings.ExitButtonText();
            this.ExitBtn.UseVisualStyleBackColor = true;
            this.ExitBtn.Click += new System.EventHandler(this.ExitBtn_Click);
            // 
            // ClearBtn
            // 
            this.ClearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            )));
            this.ClearBtn.Location = new System.Drawing.Point(10, 178);
            this.ClearBtn.Name = ProtectedStrings.ClearButtonName();
            this.ClearBtn.Size = new System.Drawing.Size(71, 29);
            this.ClearBtn.TabIndex = 8;
            this.ClearBtn.Text = ProtectedStrings.ClearButtonText();
            this.ClearBtn.UseVisualStyleBackColor = true;
            this.ClearBtn.Click += new System.EventHandler(this.ClearBtn_Click);
            // 
            // btnConfigDwgLayouts
            // 
            this.btnConfigDwgLayouts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConfigDwgLayouts.Location = new System.Drawing.Point(87, 178);
            this.btnConfigDwgLayouts.Name = ProtectedStrings.ConfigButtonName();
            this.btnConfigDwgLayouts.Size = new System.Drawing.Size(90, 29);
            this.btnConfigDwgLayouts.TabIndex = 15;
            this.btnConfigDwgLayouts.Text = ProtectedStrings.ConfigButtonText();
            this.btnConfigDwgLayouts.UseVisualStyleBackColor = true;
            this.btnConfigDwgLayouts.Click += new System.EventHandler(this.btnConfigDwgLayouts_Click);
            // 
            // DSEdSetup2
            // 
            this.DSEdSetup2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DSEdSetup2.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DSEdSetup2.Location = new System.Drawing.Point(132, 26);
            this.DSEdSetup2.Name = ProtectedStrings.DwfTextBoxName();
            this.DSEdSetup2.Size = new System.Drawing.Size(300, 20);
            this.DSEdSetup2.TabIndex = 3;
            // 
            // DSBrowseButton2
            // 
            this.DSBrowseButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DSBrowseButton2.Location = new System.Drawing.Point(436, 26);
            this.DSBrowseButton2.Name = ProtectedStrings.DwfBrowseButtonName();
            this.DSBrowseButton2.Size = new System.Drawing.Size(34, 22);
            this.DSBrowseButton2.TabIndex = 4;
            this.DSBrowseButton2.Text = ProtectedStrings.BrowseButtonText();
            this.DSBrowseButton2.UseVisualStyleBackColor = true;
            this.DSBrowseButton2.Click += new System.EventHandler(this.DSBrowseButton2_Click);
            // 
            // DSLabelSetup2
            // 
            this.DSLabelSetup2.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DSLabelSetup2.Location = new System.Drawing.Point(14, 26);
            this.DSLabelSetup2.Name = ProtectedStrings.DwfLabelName();
            this.DSLabelSetup2.Size = new System.Drawing.Size(170, 22);
            this.DSLabelSetup2.TabIndex = 12;
            this.DSLabelSetup2.Text = ProtectedStrings.DwfLabelText();
            // 
            // DwfCheckBox
            // 
            this.DwfCheckBox.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DwfCheckBox.Location = new System.Drawing.Point(8, -4);
            this.DwfCheckBox.Name = ProtectedStrings.DwfCheckBoxName();
            this.DwfCheckBox.Size = new System.Drawing.Size(170, 25);
            this.DwfCheckBox.TabIndex = 2;
            this.DwfCheckBox.Text = ProtectedStrings.DwfCheckBoxText();
            this.DwfCheckBox.UseVisualStyleBackColor = true;
            this.DwfCheckBox.CheckedChanged += new System.EventHandler(this.DwfCheckBox_CheckedChanged);
            // 
            // PdfCheckBox
            // 
            this.PdfCheckBox.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PdfCheckBox.Location = new System.Drawing.Point(8, 51);
            this.PdfCheckBox.Name = ProtectedStrings.PdfCheckBoxName();
            this.PdfCheckBox.Size = new System.Drawing.Size(170, 25);
            this.PdfCheckBox.TabIndex = 5;
            this.PdfCheckBox.Text = ProtectedStrings.PdfCheckBoxText();
            this.PdfCheckBox.UseVisualStyleBackColor = true;
            this.PdfCheckBox.CheckedChanged += new System.EventHandler(this.PdfCheckBox_CheckedChanged);
            // 
            // DSEdSetup3
            // 
            this.DSEdSetup3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DSEdSetup3.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DSEdSetup3.Location = new System.Drawing.Point(132, 82);
            this.DSEdSetup3.Name = ProtectedStrings.PdfTextBoxName();
            this.DSEdSetup3.Size = new System.Drawing.Size(300, 20);
            this.DSEdSetup3.TabIndex = 6;
            // 
            // DSBrowseButton3
            // 
            this.DSBrowseButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.DSBrowseButton3.Location = new System.Drawing.Point(437, 82);
            this.DSBrowseButton3.Name = ProtectedStrings.PdfBrowseButtonName();
            this.DSBrowseButton3.Size = new System.Drawing.Size(34, 22);
            this.DSBrowseButton3.TabIndex = 7;
            this.DSBrowseButton3.Text = ProtectedStrings.BrowseButtonText();
            this.DSBrowseButton3.UseVisualStyleBackColor = true;
            this.DSBrowseButton3.Click += new System.EventHandler(this.DSBrowseButton3_Click);
            // 
            // DSLabelSetup3
            // 
            this.DSLabelSetup3.Font = new System.Drawing.Font(ProtectedStrings.DialogFontName(), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DSLabelSetup3.Location = new System.Drawing.Point(14, 82);
            this.DSLabelSetup3.Name = ProtectedStrings.PdfLabelName();
            this.DSLabelSetup3.Size = new System.Drawing.Size(170, 22);
            this.DSLabelSetup3.TabIndex = 13;
            this.DSLabelSetup3.Text = ProtectedStrings.PdfLabelText();
            // 
            // pnlDestinationFolders
            // 
            this.pnlDestinationFolders.AccessibleDescription = ProtectedStrings.Empty();
            this.pnlDestinationFolders.AccessibleName = ProtectedStrings.Empty();
            this.pnlDestinationFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDestinationFolders.Controls.Add(this.DSEdSetup3);
            this.pnlDestinationFolders.Controls.Add(this.DSEdSetup2);
            this.pnlDestinationFolders.Controls.Add(this.DSLabelSetup3);
            this.pnlDestinationFolders.Controls.Add(this.DSBrowseButton3);
            this.pnlDestinationFolders.Controls.Add(this.PdfCheckBox);
            this.pnlDestinationFolders.Controls.Add(this.DwfCheckBox);
            this.pnlDestinationFolders.Controls.Add(this.DSLabelSetup2);
            this.pnlDestinationFolders.Controls.Add(this.DSBrowseButton2);
            this.pnlDestinationFolders.Location = new System.Drawing.Point(10, 55);
            this.pnlDestinationFolders.Name = ProtectedStrings.DestinationPanelName();
            this.pnlDestinationFolders.Size = new System.Drawing.Size(476, 115);
            this.pnlDestinationFolders.TabIndex = 14;
            this.pnlDestinationFolders.Tag = ProtectedStrings.Empty();
            // 
            // BatchPublishDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 214);
            this.Controls.Add(this.DSEdSetup1);
            this.Controls.Add(this.pnlDestinationFolders);
            this.Controls.Add(this.ClearBtn);
            this.Controls.Add(this.btnConfigDwgLayouts);
            this.Controls.Add(this.ExitBtn);
            this.Controls.Add(this.PublishBtn);
            this.Controls.Add(this.DSLabelSetup1);
            this.Controls.Add(this.DSBrowseButton1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ProtectedStrings.DialogName();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ProtectedStrings.DialogTitle();
            this.Load += new System.EventHandler(this.BatchPublishDlg_Load);
            this.pnlDestinationFolders.ResumeLayout(false);
            this.pnlDestinationFolders.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Private Variables

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox DSEdSetup1;
        private System.Windows.Forms.FolderBrowserDialog DSBrowseSetup;
        private System.Windows.Forms.Button DSBrowseButton1;
        private System.Windows.Forms.Label DSLabelSetup1;
        private System.Windows.Forms.Button PublishBtn;
        private System.Windows.Forms.Button ExitBtn;
        private System.Windows.Forms.TextBox DSEdSetup2;
        private System.Windows.Forms.Button DSBrowseButton2;
        private System.Windows.Forms.Label DSLabelSetup2;
        private System.Windows.Forms.CheckBox DwfCheckBox;
        private System.Windows.Forms.CheckBox PdfCheckBox;
        private System.Windows.Forms.TextBox DSEdSetup3;
        private System.Windows.Forms.Button DSBrowseButton3;
        private System.Windows.Forms.Label DSLabelSetup3;
        private System.Windows.Forms.Panel pnlDestinationFolders;
        private System.Windows.Forms.Button ClearBtn;
        private System.Windows.Forms.Button btnConfigDwgLayouts;


        #endregion
    }
}
