/*
 * Runs Program.Main on freshly seeded tables and uses a WinForms timer, which ticks inside Main's
 * message loop, to record the opening form's state and close it; closing the form ends
 * Application.Run, so Main returns.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OEUPDTSLS.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OpensBrowseScreenWithNoCurrentRecord()
        {
            TestData.Reset();
            string seen = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                OEUpdtSLS form = Application.OpenForms.OfType<OEUpdtSLS>().FirstOrDefault();
                // Ticks before the form exists are skipped.
                if (form == null) return;
                timer.Stop();
                seen = string.Join("|", form.brancode.Text, form.vochtype.Text, form.vochno.Text, TestData.Enabled(form), form.DataGridView1.Columns.Count,
                    form.DataGridView1.Rows.Count, form.DataGridView1.ReadOnly, form.tamount.Text, form.tdiscamnt.Text, form.nnetamnt.Text);
                form.Close();
            };
            timer.Start();
            Program.Main();
            Assert.Equal("1|SLS||cmdNew cmdExt cmdPrev cmdNext cmdSwBranch|23|0|True|0|0|0", seen);
        }
    }
}
