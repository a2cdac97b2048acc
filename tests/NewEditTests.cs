/*
 * Checks the New and Edit modes of the sales form and the way Revert leaves them. New shows
 * **NEW**, today's date and zero totals, unlocks the grid and header, and leaves only Save, Revert
 * and Exit. Revert from New returns to browse with no record. Edit unlocks the loaded voucher, and
 * Revert reloads it from the database, dropping unsaved changes.
 */
using System;
using Xunit;

namespace OEUPDTSLS.Tests
{
    public class NewEditTests
    {
        [Fact]
        public void New_ThenRevert_ReturnsToBrowseWithNoRecord_AndExitCloses()
        {
            // No using block here, because the test expects Exit to dispose the form.
            OEUpdtSLS form = TestData.OpenForm();
            form.cmdNext.PerformClick();
            form.cmdNew.PerformClick();
            Assert.Equal("**NEW**|" + DateTime.Today.ToString("yyyy/MM/dd") + "|||||0|0|0", string.Join("|", form.vochno.Text, form.vochdate.Value.ToString("yyyy/MM/dd"),
                form.corrcode.Text, form.prtyname.Text, form.cartcode.Text, form.remarks.Text, form.tamount.Text, form.tdiscamnt.Text, form.nnetamnt.Text));
            Assert.Equal("cmdSav cmdRev cmdExt", TestData.Enabled(form));
            Assert.False(form.DataGridView1.ReadOnly);
            Assert.True(form.DataGridView1.AllowUserToAddRows);
            Assert.False(form.prtyname.ReadOnly);
            // The single row is the grid's new-row placeholder, since adding rows is allowed.
            Assert.Equal(1, form.DataGridView1.Rows.Count);

            form.cmdRev.PerformClick();
            Assert.Equal("", form.vochno.Text);
            Assert.Equal("cmdNew cmdExt cmdPrev cmdNext cmdSwBranch", TestData.Enabled(form));
            Assert.True(form.DataGridView1.ReadOnly);
            Assert.True(form.prtyname.ReadOnly);

            form.cmdExt.PerformClick();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void Edit_ThenRevert_ReloadsTheSavedDocument()
        {
            using (OEUpdtSLS form = TestData.OpenForm())
            {
                form.cmdNext.PerformClick();
                form.cmdEdt.PerformClick();
                // The two saved lines plus the new-row placeholder give 3 rows.
                Assert.Equal("S0001|Acme Traders|3", form.vochno.Text + "|" + form.prtyname.Text + "|" + form.DataGridView1.Rows.Count);
                Assert.Equal("cmdSav cmdRev cmdExt", TestData.Enabled(form));
                Assert.False(form.DataGridView1.ReadOnly);
                Assert.False(form.remarks.ReadOnly);

                form.prtyname.Text = "Changed";
                TestData.Type(form, 0, "qty", "20");
                // 20 times the 25.5 rate gives 510.
                Assert.Equal("510", TestData.Cell(form, 0, "amount"));

                form.cmdRev.PerformClick();
                // The reload brings back the stored quantity shown to three decimals and the saved
                // total of 407.2.
                Assert.Equal("S0001|Acme Traders|2|14.400|407.2", string.Join("|", form.vochno.Text, form.prtyname.Text, form.DataGridView1.Rows.Count, TestData.Cell(form, 0, "qty"), form.tamount.Text));
                Assert.True(form.DataGridView1.ReadOnly);
                Assert.Equal("cmdNew cmdEdt cmdDel cmdExt cmdPrint cmdPrev cmdNext cmdCopy cmdSwBranch", TestData.Enabled(form));
            }
        }
    }
}
