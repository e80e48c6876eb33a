/*
 * Shows a fixed trial-limit message with one OK button that closes the form with DialogResult.OK;
 * Enter presses it through AcceptButton.
 */
namespace BatchPlot
{
    /// <summary>The purchase form: the trial's limit, and that a licence lifts it.</summary>
    public class FormToWeb : System.Windows.Forms.Form
    {
        public FormToWeb()
        {
            this.InitializeComponent();
        }

        #region Designer generated code
        private void InitializeComponent()
        {
            this.TrialLabel = new System.Windows.Forms.Label();
            this.OkBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // TrialLabel
            // 
            this.TrialLabel.Location = new System.Drawing.Point(12, 12);
            this.TrialLabel.Size = new System.Drawing.Size(300, 50);
            this.TrialLabel.Text = ProtectedStrings.TrialLimitText();
            // 
            // OkBtn
            // 
            this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkBtn.Location = new System.Drawing.Point(242, 70);
            this.OkBtn.Name = ProtectedStrings.OkButtonName();
            this.OkBtn.Size = new System.Drawing.Size(70, 29);
            this.OkBtn.TabIndex = 0;
            this.OkBtn.Text = ProtectedStrings.OkButtonText();
            // 
            // FormToWeb
            // 
            this.AcceptButton = this.OkBtn;
            this.ClientSize = new System.Drawing.Size(324, 110);
            this.Controls.Add(this.TrialLabel);
            this.Controls.Add(this.OkBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ProtectedStrings.FormToWebName();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ProtectedStrings.DialogTitle();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label TrialLabel;
        private System.Windows.Forms.Button OkBtn;
    }
}
