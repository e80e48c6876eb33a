/*
 * Reports per-drawing publish progress while the command runs. PopulateList must be called first:
 * it creates one row per PublishInfo, stores the row number in each Index and sizes the progress
 * bar. The command then reports through UpdateFileStatus and newFile, and ends the run with
 * PublishOver. Each update calls Application.DoEvents so the window repaints and button clicks are
 * handled during the run. Stop only sets a flag for the caller to read, while Retry closes the
 * form and hands the saved timeout to Commands.RetryFailedDrawings.
 */
namespace BatchPlot
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Shown modeless while the command publishes: a row a drawing with its DWF and PDF status, time
    /// and output, the progress, Stop, and Retry once the run is over with failures.
    /// </summary>
    public class PublishStatusDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each format owns three adjacent columns holding status, time and output: DWF uses
        /// columns 1 to 3 and PDF uses 4 to 6, after the drawing name in column 0.
        /// </summary>
        private const int DwfColumn = 1;
        private const int PdfColumn = 4;
        private string _Timeout;
        private bool _Stop = false;
        public bool Stop
            {
                get { return _Stop; }
            }

        public PublishStatusDlg()
        {
            this.InitializeComponent();
        }

        /// <summary>A row a drawing; each drawing's Index is its row.</summary>
        public void PopulateList(ref List<PublishInfo> pubInfos, string timeout)
        {
            _Timeout = timeout;
            StatusList.Items.Clear();
            foreach (PublishInfo pubInfo in pubInfos)
            {
                ListViewItem row = StatusList.Items.Add(pubInfo.ToString());
                // Adds an empty cell for each column after the first, so sub-items 1 to 6 exist
                // before UpdateFileStatus writes them.
                for (int i = 1; i < StatusList.Columns.Count; i++)
                {
                    row.SubItems.Add(ProtectedStrings.Empty());
                }
                pubInfo.Index = row.Index;
            }
            // With Step set to 1, each newFile call moves the bar by one, so after Count calls the
            // bar is full.
            PublishProgress.Maximum = pubInfos.Count;
            PublishProgress.Value = 0;
            Application.DoEvents();
        }

        public void UpdateFileStatus(int index, string status, string outputFile, bool isDwf, string time)
        {
            ListViewItem row = StatusList.Items[index];
            // For a PDF result, column 4 gets the status, column 5 the time and column 6 the
            // output path.
            int column = isDwf ? DwfColumn : PdfColumn;
            row.SubItems[column].Text = status;
            row.SubItems[column + 1].Text = time;
            row.SubItems[column + 2].Text = outputFile;
            Application.DoEvents();
        }

        public void newFile()
        {
            PublishProgress.PerformStep();
            Application.DoEvents();
        }

        public void PublishOver(int failCount)
        {
            StatusLabel.Text = ProtectedStrings.PublishOverText() + failCount;
            StopBtn.Enabled = false;
            // The label reads, for example, "Publishing is over. Failed drawings: 2"; Retry is
            // enabled only when failCount is above zero.
            RetryBtn.Enabled = failCount > 0;
        }

        void StopBtn_Click(object sender, EventArgs e)
        {
            // Nothing in the form resets the flag, so once clicked it stays true for this
            // instance.
            _Stop = true;
        }

        void RetryBtn_Click(object sender, EventArgs e)
        {
            this.Close();
            Commands.RetryFailedDrawings(_Timeout);
        }

        #region Designer generated code
        private void InitializeComponent()
        {
            this.StatusList = new System.Windows.Forms.ListView();
            this.PublishProgress = new System.Windows.Forms.ProgressBar();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.StopBtn = new System.Windows.Forms.Button();
            this.RetryBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // StatusList
            // 
            this.StatusList.Columns.Add(ProtectedStrings.DrawingColumnText(), 120);
            this.StatusList.Columns.Add(ProtectedStrings.DwfStatusColumnText(), 80);
            this.StatusList.Columns.Add(ProtectedStrings.TimeColumnText(), 135);
            this.StatusList.Columns.Add(ProtectedStrings.OutputColumnText(), 160);
            this.StatusList.Columns.Add(ProtectedStrings.PdfStatusColumnText(), 80);
            this.StatusList.Columns.Add(ProtectedStrings.TimeColumnText(), 135);
            this.StatusList.Columns.Add(ProtectedStrings.OutputColumnText(), 160);
            this.StatusList.FullRowSelect = true;
            this.StatusList.Location = new System.Drawing.Point(10, 10);
            this.StatusList.Name = ProtectedStrings.StatusListName();
            this.StatusList.Size = new System.Drawing.Size(860, 250);
            this.StatusList.TabIndex = 0;
            this.StatusList.View = System.Windows.Forms.View.Details;
            // 
            // PublishProgress
            // 
            this.PublishProgress.Location = new System.Drawing.Point(10, 270);
            this.PublishProgress.Size = new System.Drawing.Size(860, 20);
            this.PublishProgress.Step = 1;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(10, 305);
            this.StatusLabel.Name = ProtectedStrings.StatusLabelName();
            this.StatusLabel.Size = new System.Drawing.Size(700, 22);
            // 
            // StopBtn
            // 
            this.StopBtn.Location = new System.Drawing.Point(720, 300);
            this.StopBtn.Name = ProtectedStrings.StopButtonName();
            this.StopBtn.Size = new System.Drawing.Size(70, 29);
            this.StopBtn.TabIndex = 1;
            this.StopBtn.Text = ProtectedStrings.StopButtonText();
            this.StopBtn.Click += new System.EventHandler(this.StopBtn_Click);
            // 
            // RetryBtn
            // 
            this.RetryBtn.Enabled = false;
            this.RetryBtn.Location = new System.Drawing.Point(800, 300);
            this.RetryBtn.Name = ProtectedStrings.RetryButtonName();
            this.RetryBtn.Size = new System.Drawing.Size(70, 29);
            this.RetryBtn.TabIndex = 2;
            this.RetryBtn.Text = ProtectedStrings.RetryButtonText();
            this.RetryBtn.Click += new System.EventHandler(this.RetryBtn_Click);
            // 
            // PublishStatusDlg
            // 
            this.ClientSize = new System.Drawing.Size(880, 340);
            this.Controls.Add(this.StatusList);
            this.Controls.Add(this.PublishProgress);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.StopBtn);
            this.Controls.Add(this.RetryBtn);
            this.MaximizeBox = false;
            this.Name = ProtectedStrings.StatusDialogName();
            this.Text = ProtectedStrings.StatusDialogTitle();
            this.ResumeLayout(false);
        }
        #endregion

        #region Private Variables
        private System.Windows.Forms.ListView StatusList;
        private System.Windows.Forms.ProgressBar PublishProgress;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.Button StopBtn;
        private System.Windows.Forms.Button RetryBtn;
        #endregion
    }
}
