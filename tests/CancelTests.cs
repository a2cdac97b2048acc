/*
 * Checks cancelling a sales voucher through the Delete button, which asks for confirmation and
 * then shows a message. One test cancels S0001 and checks the cancel flags, the user and time
 * stamp, and that S0003 is untouched. The other makes every gltran update fail with a trigger and
 * checks that the error is shown, that a second try on the same loaded record does nothing, and
 * that the cancel succeeds after a reload.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace OEUPDTSLS.Tests
{
    public class CancelTests
    {
        /// <summary>
        /// Joins four digits for S0001: ictran cancel, gltran cancel, glmast cancel and the gllink
        /// row count; ifnull turns missing values into 0, so the seed gives 0001 and a full cancel
        /// gives 1110.
        /// </summary>
        private const string Flags = "select concat(ifnull(max(a.iscancel),0),(select ifnull(max(iscancel),0) from gltran where vochno='S0001'),(select iscancel from glmast where vochno='S0001'),(select count(*) from gllink where vochno='S0001')) from ictran a where a.vochno='S0001'";

        [Fact]
        public void Cancel_FlagsTheDocumentAndRemovesItsLedgerLink()
        {
            using (OEUpdtSLS form = TestData.OpenForm())
            {
                form.cmdNext.PerformClick();
                // Answering No to the confirmation leaves everything as seeded.
                TestData.Answer(-1, DialogResult.No);
                form.cmdDel.PerformClick();
                Assert.Equal("0001", TestData.Value(Flags));

                // Yes confirms the cancel and OK closes the message box that follows.
                TestData.Answer(-1, DialogResult.Yes, DialogResult.OK);
                form.cmdDel.PerformClick();
                Assert.Equal("1110", TestData.Value(Flags));
                Assert.Equal(DLLModule.sUserId, TestData.Value("select cancuser from glmast where vochno='S0001'"));
                DateTime cancelled = Convert.ToDateTime(TestData.Value("select cancdttm from glmast where vochno='S0001'"));
                // The cancel time is stored without seconds and must be within two minutes of now.
                Assert.True(Math.Abs((DateTime.Now - cancelled).TotalMinutes) < 2 && cancelled.Second == 0);
                // S0003 keeps its link and its flags, so only the current voucher is cancelled.
                Assert.Equal("1|0|0", TestData.Value("select count(*) from gllink where vochno='S0003'") + "|" + TestData.Value("select max(iscancel) from gltran where vochno='S0003'") + "|" + TestData.Value("select iscancel from glmast where vochno='S0003'"));
                // After the cancel the form clears the record, empties the grid and shows the
                // no-record browse buttons.
                Assert.Equal("|cmdNew cmdExt cmdPrev cmdNext cmdSwBranch|0", form.vochno.Text + "|" + TestData.Enabled(form) + "|" + form.DataGridView1.Rows.Count);
            }
        }

        [Fact]
        public void Cancel_FailedUpdate_KeepsLinkAndBlocksRetryUntilReload()
        {
            using (OEUpdtSLS form = TestData.OpenForm())
            {
                // The trigger makes every gltran update raise an error, and the form must show
                // that error's text.
                TestData.Exec("create trigger gltran_locked before update on gltran for each row signal sqlstate '45000' set message_text='gltran is locked'");
                form.cmdNext.PerformClick();
                TestData.Answer(-1, DialogResult.Yes, DialogResult.OK);
                form.cmdDel.PerformClick();
                Assert.Contains("gltran is locked", form.txtMessage.Text);
                Assert.Equal("S0001", form.vochno.Text);
                // The ictran flag is already set and the gllink row is kept.
                Assert.Equal("1001", TestData.Value(Flags));

                TestData.Exec("drop trigger gltran_locked");
                // Disposing the timer after the block stops any answers left unused if no box
                // opens.
                using (TestData.Answer(-1, DialogResult.Yes, DialogResult.OK))
                {
                    form.cmdDel.PerformClick();
                    Assert.Equal("1001", TestData.Value(Flags));
                }

                // Moving away and back reloads S0001, after which the cancel completes.
                form.cmdNext.PerformClick();
                form.cmdPrev.PerformClick();
                TestData.Answer(-1, DialogResult.Yes, DialogResult.OK);
                form.cmdDel.PerformClick();
                Assert.Equal("1110", TestData.Value(Flags));
            }
        }
    }
}
