/*
 * A fixed dialog with a single-date calendar; OK, or Enter as the accept button, stores the chosen
 * day in DLLModule.sPickDate, sets SelectPickDate and closes.
 */
using System;
using System.Windows.Forms;

namespace OEUPDTSLS
{
    public class ADPickDate : Form
    {
        internal MonthCalendar MonthCalendar1;
        internal Button cmdOK;

        public ADPickDate()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.MonthCalendar1 = new System.Windows.Forms.MonthCalendar();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // MonthCalendar1
            // 
            this.MonthCalendar1.Location = new System.Drawing.Point(9, 9);
            this.MonthCalendar1.MaxSelectionCount = 1;
            this.MonthCalendar1.Name = "MonthCalendar1";
            this.MonthCalendar1.TabIndex = 0;
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(80, 180);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // ADPickDate
            // 
            this.AcceptButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(240, 212);
            this.Controls.Add(this.MonthCalendar1);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ADPickDate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pick Date";
            this.ResumeLayout(false);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            DLLModule.sPickDate = MonthCalendar1.SelectionStart;
            DLLModule.SelectPickDate = true;
            Close();
        }
    }
}
