/*
 * A progress dialog that starts the comparison on the UI thread once it is shown, subscribing to
 * its status event. Each status report refreshes one list row per connection and pumps messages so
 * Cancel can be clicked. The Cancel button asks the comparison to stop. When Execute returns or
 * throws, the form unsubscribes and closes.
 */
using System;
using System.Windows.Forms;

namespace dbAlign
{
    /// <summary>
    /// Runs the comparison while it is shown, lists each database's progress and lets the user
    /// cancel. It closes itself when the comparison ends.
    /// </summary>
    public class frmCancelStructure : Form
    {
        private clsStructureComparison _comparison;
        private ListView lvwConnections;
        private ColumnHeader colHeaderName;
        private ColumnHeader colHeaderStatus;
        private Button btnCancel;

        public frmCancelStructure(clsStructureComparison comparison)
        {
            _comparison = comparison;
            InitializeComponent();
            foreach (clsConnection connection in _comparison.Connections)
            {
                // Rows are added in the order of Connections, so row i and connection i stay
                // paired when statuses are refreshed.
                lvwConnections.Items.Add(new ListViewItem(new string[] { connection.Name, connection.Status }));
            }
        }

        private void Handle_frmCancelStructure_Shown(object sender, EventArgs e)
        {
            // The comparison raises UpdateUIStatistics without checking for a handler, so the
            // handler is attached before it starts.
            _comparison.UpdateUIStatistics += usrUpdateUIStatistics;
            try
            {
                _comparison.Execute();
            }
            catch (Exception ex)
            {
                _comparison.Error(ex.Message);
            }
            finally
            {
                _comparison.UpdateUIStatistics -= usrUpdateUIStatistics;
            }
            // The form closes on every outcome: finished, canceled, or failed with the error
            // handed to the comparison.
            Close();
        }

        /// <summary>
        /// The comparison polls its queries on this thread, so pending messages such as a Cancel
        /// click are handled here each time it reports.
        /// </summary>
        private void usrUpdateUIStatistics()
        {
            for (int i = 0; i < _comparison.Connections.Count; i++)
            {
                lvwConnections.Items[i].SubItems[1].Text = _comparison.Connections[i].Status;
            }
            Application.DoEvents();
        }

        private void Handle_btnCancel_Click(object sender, EventArgs e)
        {
            // Disabling the button keeps repeated clicks, handled during DoEvents, from calling
            // Cancel again.
            btnCancel.Enabled = false;
            _comparison.Cancel();
        }

        private void InitializeComponent()
        {
            this.lvwConnections = new ListView();
            this.colHeaderName = new ColumnHeader();
            this.colHeaderStatus = new ColumnHeader();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lvwConnections
            // 
            this.lvwConnections.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lvwConnections.Columns.AddRange(new ColumnHeader[] { this.colHeaderName, this.colHeaderStatus });
            this.lvwConnections.FullRowSelect = true;
            this.lvwConnections.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvwConnections.Location = new System.Drawing.Point(6, 6);
            this.lvwConnections.Name = "lvwConnections";
            this.lvwConnections.Size = new System.Drawing.Size(446, 160);
            this.lvwConnections.TabIndex = 0;
            this.lvwConnections.View = View.Details;
            this.colHeaderName.Text = "database";
            this.colHeaderName.Width = 200;
            this.colHeaderStatus.Text = "status";
            this.colHeaderStatus.Width = 220;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(377, 174);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.Handle_btnCancel_Click);
            // 
            // frmCancelStructure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 207);
            this.ControlBox = false;
            this.Controls.Add(this.lvwConnections);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmCancelStructure";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Comparing Databases";
            this.Shown += new EventHandler(this.Handle_frmCancelStructure_Shown);
            this.ResumeLayout(false);
        }
    }
}
