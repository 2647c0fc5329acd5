/*
 * A modal options dialog for the paths of the external text and comparison utilities. On load it
 * reads both paths from AppSettings, which may probe for and save a default path; the text boxes
 * are read-only, so a path changes only through its browse button. OK writes both paths back to
 * AppSettings and closes with DialogResult.OK, while Cancel closes without writing anything.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dbAlign
{
    public class frmOptions : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtCompareUtility;
        private Label lblCompareUtility;
        private Button btnCompareUtility;
        private Label label1;
        private Label label2;
        private Button btnTextUtility;
        private TextBox txtTextUtility;
        private Label lblTextUtility;

        public frmOptions()
        {
            InitializeComponent();
        }

        private void Handle_frmOptions_Load(object sender, EventArgs e)
        {
            txtCompareUtility.Text = AppSettings.Application_CompareUtility;
            txtTextUtility.Text = AppSettings.Application_TextUtility;
        }

        /// <summary>
        /// Both settings are written even if unchanged; with immediate execution on, each
        /// assignment is its own database write.
        /// </summary>
        private void Handle_btnOK_Click(object sender, EventArgs e)
        {
            AppSettings.Application_CompareUtility = txtCompareUtility.Text;
            AppSettings.Application_TextUtility = txtTextUtility.Text;

            DialogResult = DialogResult.OK;
        }

        private void Handle_btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The file dialog starts in the current path's folder when that folder exists and
        /// preselects the file when it exists; CheckFileExists means only an existing file can be
        /// chosen, and the text box changes only when the user confirms.
        /// </summary>
        private void Handle_btnCompareUtility_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (txtCompareUtility.Text.Length > 0)
                {
                    FileInfo fInfo = new FileInfo(txtCompareUtility.Text);
                    if (fInfo.Directory.Exists)
                    {
                        dlg.InitialDirectory = fInfo.DirectoryName;
                    }
                    if (fInfo.Exists)
                    {
                        dlg.FileName = fInfo.Name;
                    }
                }
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;
                dlg.CheckFileExists = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtCompareUtility.Text = dlg.FileName;
                }
            }
        }

        /// <summary>
        /// Same browse logic as the comparison-utility button, applied to the text-utility path.
        /// </summary>
        private void btnTextUtility_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (txtTextUtility.Text.Length > 0)
                {
                    FileInfo fInfo = new FileInfo(txtTextUtility.Text);
                    if (fInfo.Directory.Exists)
                    {
                        dlg.InitialDirectory = fInfo.DirectoryName;
                    }
                    if (fInfo.Exists)
                    {
                        dlg.FileName = fInfo.Name;
                    }
                }
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;
                dlg.CheckFileExists = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtTextUtility.Text = dlg.FileName;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton map Enter to OK and Escape to Cancel, and the hidden
        /// control box leaves those buttons as the only ways to close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.txtCompareUtility = new TextBox();
            this.lblCompareUtility = new Label();
            this.btnCompareUtility = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.btnTextUtility = new Button();
            this.txtTextUtility = new TextBox();
            this.lblTextUtility = new Label();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(297, 178);
            this.btnOK.Margin = new Padding(4, 3, 4, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.Handle_btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(380, 178);
            this.btnCancel.Margin = new Padding(4, 3, 4, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.Handle_btnCancel_Click);
            // 
            // txtCompareUtility
            // 
            this.txtCompareUtility.BackColor = System.Drawing.SystemColors.Window;
            this.txtCompareUtility.Location = new System.Drawing.Point(6, 118);
            this.txtCompareUtility.Name = "txtCompareUtility";
            this.txtCompareUtility.ReadOnly = true;
            this.txtCompareUtility.Size = new System.Drawing.Size(425, 22);
            this.txtCompareUtility.TabIndex = 5;
            // 
            // lblCompareUtility
            // 
            this.lblCompareUtility.AutoSize = true;
            this.lblCompareUtility.Location = new System.Drawing.Point(3, 101);
            this.lblCompareUtility.Name = "lblCompareUtility";
            this.lblCompareUtility.Size = new System.Drawing.Size(177, 14);
            this.lblCompareUtility.TabIndex = 4;
            this.lblCompareUtility.Text = "External Comparison Utility";
            // 
            // btnCompareUtility
            // 
            this.btnCompareUtility.Image = global::dbAlign.Properties.Resources.Ellipsis;
            this.btnCompareUtility.Location = new System.Drawing.Point(431, 118);
            this.btnCompareUtility.Name = "btnCompareUtility";
            this.btnCompareUtility.Size = new System.Drawing.Size(24, 22);
            this.btnCompareUtility.TabIndex = 6;
            this.btnCompareUtility.UseVisualStyleBackColor = true;
            this.btnCompareUtility.Click += new EventHandler(this.Handle_btnCompareUtility_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label1.Location = new System.Drawing.Point(3, 143);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(277, 28);
            this.label1.TabIndex = 7;
            this.label1.Text = "( set this to an external comparision utility \r\n  such as BeyondCompare )";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label2.Location = new System.Drawing.Point(3, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(227, 28);
            this.label2.TabIndex = 3;
            this.label2.Text = "( set this to an external text utility \r\n  such as UltraEdit )";
            // 
            // btnTextUtility
            // 
            this.btnTextUtility.Image = global::dbAlign.Properties.Resources.Ellipsis;
            this.btnTextUtility.Location = new System.Drawing.Point(431, 29);
            this.btnTextUtility.Name = "btnTextUtility";
            this.btnTextUtility.Size = new System.Drawing.Size(24, 22);
            this.btnTextUtility.TabIndex = 2;
            this.btnTextUtility.UseVisualStyleBackColor = true;
            this.btnTextUtility.Click += new EventHandler(this.btnTextUtility_Click);
            // 
            // txtTextUtility
            // 
            this.txtTextUtility.BackColor = System.Drawing.SystemColors.Window;
            this.txtTextUtility.Location = new System.Drawing.Point(6, 29);
            this.txtTextUtility.Name = "txtTextUtility";
            this.txtTextUtility.ReadOnly = true;
            this.txtTextUtility.Size = new System.Drawing.Size(425, 22);
            this.txtTextUtility.TabIndex = 1;
            // 
            // lblTextUtility
            // 
            this.lblTextUtility.AutoSize = true;
            this.lblTextUtility.Location = new System.Drawing.Point(3, 12);
            this.lblTextUtility.Name = "lblTextUtility";
            this.lblTextUtility.Size = new System.Drawing.Size(128, 14);
            this.lblTextUtility.TabIndex = 0;
            this.lblTextUtility.Text = "External Text Utility";
            // 
            // frmOptions
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(458, 207);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnTextUtility);
            this.Controls.Add(this.txtTextUtility);
            this.Controls.Add(this.lblTextUtility);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCompareUtility);
            this.Controls.Add(this.txtCompareUtility);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblCompareUtility);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "frmOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new EventHandler(this.Handle_frmOptions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
