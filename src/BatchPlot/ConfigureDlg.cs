/*
 * Lets the user choose which drawings and layouts of Commands.PubInfos get published, and set the
 * DWG, DXF, timeout, up-to-date and model-layout options. On load it fills the controls from
 * GetSavedSettings and builds a tree with one node per drawing and one child per layout, in list
 * order. OK writes the checks back into those same PublishInfo and LayoutInfo objects by position,
 * saves the options to the user settings and returns DialogResult.OK. Cancel only closes with
 * DialogResult.Cancel, so nothing is changed.
 */
namespace BatchPlot
{
    using System;
    using System.Windows.Forms;
    using BatchPlot.Properties;

    /// <summary>
    /// Which drawings and layouts of Commands.PubInfos to publish, and the options the command reads
    /// back through GetSavedSettings.
    /// </summary>
    public class ConfigureDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns the text box contents unparsed, possibly empty.
        /// </summary>
        public string Timeout
            {
                get { return TimeoutTextBox.Text; }
            }

        public ConfigureDlg()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// In the order the command uses them: the DWG and DXF switches, the timeout, the up-to-date
        /// check and the model-layout filter. Before anything is saved every layout of every drawing
        /// is published.
        /// </summary>
        public static void GetSavedSettings(ref bool dwg, ref bool dxf, ref string timeout, ref bool skipUpToDate, ref bool leaveOutModel)
        {
            dwg = Settings.Default.includeDwg;
            dxf = Settings.Default.includeDxf;
            // A saved "120" comes back as "120"; an empty saved value gives
            // ProtectedStrings.DefaultTimeout(), which is "300".
            timeout = Settings.Default.timeout.Length > 0 ? Settings.Default.timeout : ProtectedStrings.DefaultTimeout();
            skipUpToDate = Settings.Default.skipUpToDate;
            leaveOutModel = Settings.Default.leaveOutModel;
        }

        void ConfigureDlg_Load(object sender, EventArgs e)
        {
            // GetSavedSettings overwrites all of these starting values; they are needed only
            // because ref arguments must be definitely assigned before the call.
            bool dwg = true, dxf = true, skipUpToDate = false, leaveOutModel = false;
            string timeout = ProtectedStrings.Empty();
            GetSavedSettings(ref dwg, ref dxf, ref timeout, ref skipUpToDate, ref leaveOutModel);
            DwgCheckBox.Checked = dwg;
            DxfCheckBox.Checked = dxf;
            TimeoutTextBox.Text = timeout;
            UpToDateCheckBox.Checked = skipUpToDate;
            ModelCheckBox.Checked = leaveOutModel;

            // A drawing that could not be read is shown unchecked.
            foreach (PublishInfo pubInfo in Commands.PubInfos)
            {
                TreeNode drawing = DrawingsTree.Nodes.Add(pubInfo.ToString());
                drawing.Checked = !pubInfo.SkipDwg && !pubInfo.Failed;
                foreach (LayoutInfo layInfo in pubInfo.LayoutInfos)
                {
                    // Layout children follow LayoutInfos order, so child j stands for
                    // LayoutInfos[j]. The tree does not cascade checks, so a drawing's box and its
                    // layouts' boxes are set independently.
                    drawing.Nodes.Add(layInfo.Layout).Checked = layInfo.Publish;
                }
            }
            DrawingsTree.ExpandAll();
        }

        void OkBtn_Click(object sender, EventArgs e)
        {
            // Node i is matched to PubInfos[i] by position, which holds only while the list keeps
            // the order and count it had when Load built the tree. An unchecked drawing, including
            // a failed one left unchecked, gets SkipDwg set to true.
            for (int i = 0; i < Commands.PubInfos.Count; i++)
            {
                PublishInfo pubInfo = Commands.PubInfos[i];
                pubInfo.SkipDwg = !DrawingsTree.Nodes[i].Checked;
                for (int j = 0; j < pubInfo.LayoutInfos.Count; j++)
                {
                    pubInfo.LayoutInfos[j].Publish = DrawingsTree.Nodes[i].Nodes[j].Checked;
                }
            }
            Settings.Default.includeDwg = DwgCheckBox.Checked;
            Settings.Default.includeDxf = DxfCheckBox.Checked;
            Settings.Default.timeout = TimeoutTextBox.Text;
            Settings.Default.skipUpToDate = UpToDateCheckBox.Checked;
            Settings.Default.leaveOutModel = ModelCheckBox.Checked;
            // Persists the options, so the next GetSavedSettings call returns them.
            Settings.Default.Save();
            // Setting DialogResult closes a dialog shown with ShowDialog, which then returns OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #region Designer generated code
        /// <summary>
        /// AcceptButton lets Enter press OK, and CancelButton lets Escape close the form with
        /// Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.DrawingsTree = new System.Windows.Forms.TreeView();
            this.DwgCheckBox = new System.Windows.Forms.CheckBox();
            this.DxfCheckBox = new System.Windows.Forms.CheckBox();
            this.UpToDateCheckBox = new System.Windows.Forms.CheckBox();
            this.ModelCheckBox = new System.Windows.Forms.CheckBox();
            this.TimeoutLabel = new System.Windows.Forms.Label();
            this.TimeoutTextBox = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // DrawingsTree
            // 
            this.DrawingsTree.CheckBoxes = true;
            this.DrawingsTree.Location = new System.Drawing.Point(10, 10);
            this.DrawingsTree.Name = ProtectedStrings.DrawingsTreeName();
            this.DrawingsTree.Size = new System.Drawing.Size(250, 240);
            this.DrawingsTree.TabIndex = 0;
            // 
            // DwgCheckBox
            // 
            this.DwgCheckBox.Location = new System.Drawing.Point(275, 10);
            this.DwgCheckBox.Name = ProtectedStrings.DwgCheckBoxName();
            this.DwgCheckBox.Size = new System.Drawing.Size(230, 24);
            this.DwgCheckBox.TabIndex = 1;
            this.DwgCheckBox.Text = ProtectedStrings.DwgCheckBoxText();
            // 
            // DxfCheckBox
            // 
            this.DxfCheckBox.Location = new System.Drawing.Point(275, 38);
            this.DxfCheckBox.Name = ProtectedStrings.DxfCheckBoxName();
            this.DxfCheckBox.Size = new System.Drawing.Size(230, 24);
            this.DxfCheckBox.TabIndex = 2;
            this.DxfCheckBox.Text = ProtectedStrings.DxfCheckBoxText();
            // 
            // UpToDateCheckBox
            // 
            this.UpToDateCheckBox.Location = new System.Drawing.Point(275, 66);
            this.UpToDateCheckBox.Name = ProtectedStrings.UpToDateCheckBoxName();
            this.UpToDateCheckBox.Size = new System.Drawing.Size(230, 24);
            this.UpToDateCheckBox.TabIndex = 3;
            this.UpToDateCheckBox.Text = ProtectedStrings.UpToDateCheckBoxText();
            // 
            // ModelCheckBox
            // 
            this.ModelCheckBox.Location = new System.Drawing.Point(275, 94);
            this.ModelCheckBox.Name = ProtectedStrings.ModelCheckBoxName();
            this.ModelCheckBox.Size = new System.Drawing.Size(230, 24);
            this.ModelCheckBox.TabIndex = 4;
            this.ModelCheckBox.Text = ProtectedStrings.ModelCheckBoxText();
            // 
            // TimeoutLabel
            // 
            this.TimeoutLabel.Location = new System.Drawing.Point(275, 128);
            this.TimeoutLabel.Size = new System.Drawing.Size(120, 22);
            this.TimeoutLabel.Text = ProtectedStrings.TimeoutLabelText();
            // 
            // TimeoutTextBox
            // 
            this.TimeoutTextBox.Location = new System.Drawing.Point(400, 125);
            this.TimeoutTextBox.Name = ProtectedStrings.TimeoutTextBoxName();
            this.TimeoutTextBox.Size = new System.Drawing.Size(60, 20);
            this.TimeoutTextBox.TabIndex = 5;
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new System.Drawing.Point(355, 221);
            this.OkBtn.Name = ProtectedStrings.OkButtonName();
            this.OkBtn.Size = new System.Drawing.Size(70, 29);
            this.OkBtn.TabIndex = 6;
            this.OkBtn.Text = ProtectedStrings.OkButtonText();
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(435, 221);
            this.CancelBtn.Name = ProtectedStrings.CancelButtonName();
            this.CancelBtn.Size = new System.Drawing.Size(70, 29);
            this.CancelBtn.TabIndex = 7;
            this.CancelBtn.Text = ProtectedStrings.CancelButtonText();
            // 
            // ConfigureDlg
            // 
            this.AcceptButton = this.OkBtn;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(515, 260);
            this.Controls.Add(this.DrawingsTree);
            this.Controls.Add(this.DwgCheckBox);
            this.Controls.Add(this.DxfCheckBox);
            this.Controls.Add(this.UpToDateCheckBox);
            this.Controls.Add(this.ModelCheckBox);
            this.Controls.Add(this.TimeoutLabel);
            this.Controls.Add(this.TimeoutTextBox);
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = ProtectedStrings.ConfigDialogName();
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ProtectedStrings.ConfigDialogTitle();
            this.Load += new System.EventHandler(this.ConfigureDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Private Variables
        private System.Windows.Forms.TreeView DrawingsTree;
        private System.Windows.Forms.CheckBox DwgCheckBox;
        private System.Windows.Forms.CheckBox DxfCheckBox;
        private System.Windows.Forms.CheckBox UpToDateCheckBox;
        private System.Windows.Forms.CheckBox ModelCheckBox;
        private System.Windows.Forms.Label TimeoutLabel;
        private System.Windows.Forms.TextBox TimeoutTextBox;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
        #endregion
    }
}
