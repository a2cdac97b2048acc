/*
 * Checks record browsing on the sales form against the data TestData.Reset seeds. The first test
 * walks Next and Prev through the three SLS vouchers of branch 1 and checks header, line and total
 * fields. The second checks which buttons are enabled for a live voucher, a cancelled one, one
 * with all rights off, and one marked as having returns.
 */
using System.Reflection;
using Xunit;

namespace OEUPDTSLS.Tests
{
    public class BrowseTests
    {
        [Fact]
        public void Browse_PrevAndNextWalkTheBranchSalesDocuments()
        {
            using (OEUpdtSLS form = TestData.OpenForm())
            {
                form.cmdNext.PerformClick();
                // The header shows the C001 account's name, address and phone, not the typed
                // values stored on the voucher, and cartage shows the CART1 account name.
                Assert.Equal("S0001|2026/12/01|C001|Acme Traders|12 Market St|555-0101|Fast Cartage|150.00|first|R1|V1|10",
                    string.Join("|", form.vochno.Text, form.vochdate.Value.ToString("yyyy/MM/dd"), form.corrcode.Text, form.prtyname.Text, form.address.Text, form.telno.Text,
                        form.cartdesc.Text, form.cartamnt.Text, form.remarks.Text, form.refno.Text, form.vatno.Text, form.invdisca.Text));
                Assert.Equal(2, form.DataGridView1.Rows.Count);
                // The item-101 line shows first even though it was inserted second, and its
                // location and item descriptions are looked up.
                Assert.Equal("1|Main Store|101|FT-60|Floor Tile|SQM", TestData.Line(form, "locacode", "locadesc", "itemcode", "refitemcode", "itemdesc", "pkngunit"));
                // 407.2 is 367.2 + 40, and 528.71 is the line nets 346.71 + 42 plus 150 cartage
                // minus the 10 invoice discount.
                Assert.Equal("407.2|37|528.71", form.tamount.Text + "|" + form.tdiscamnt.Text + "|" + form.nnetamnt.Text);

                form.cmdNext.PerformClick();
                // S0002 is cancelled in the seed, so the cancel mark is visible and it has no
                // lines.
                Assert.Equal("S0002|Walk-in|Somewhere|999|True|0", form.vochno.Text + "|" + form.prtyname.Text + "|" + form.address.Text + "|" + form.telno.Text + "|" + form.isCancel.Visible + "|" + form.DataGridView1.Rows.Count);
                // From S0002 the first Next reaches S0003 and the second stays there, so the PUR
                // voucher and the branch-2 voucher are never shown.
                form.cmdNext.PerformClick();
                form.cmdNext.PerformClick();
                Assert.Equal("S0003", form.vochno.Text);
                // Three Prev clicks from S0003 stop at S0001, the first voucher.
                form.cmdPrev.PerformClick();
                form.cmdPrev.PerformClick();
                form.cmdPrev.PerformClick();
                Assert.Equal("S0001", form.vochno.Text);
            }
            using (OEUpdtSLS form = TestData.OpenForm())
            {
                // On a fresh form with no current record, Prev goes to the last voucher.
                form.cmdPrev.PerformClick();
                Assert.Equal("S0003", form.vochno.Text);
            }
        }

        [Fact]
        public void Browse_ButtonRulesFollowCancelRightsAndReturns()
        {
            using (OEUpdtSLS form = TestData.OpenForm())
            {
                form.cmdNext.PerformClick();
                Assert.Equal("cmdNew cmdEdt cmdDel cmdExt cmdPrint cmdPrev cmdNext cmdCopy cmdSwBranch", TestData.Enabled(form));
                // A live voucher gets every browse button, while the cancelled S0002 loses Edit,
                // Delete and Print.
                form.cmdNext.PerformClick();
                Assert.Equal("cmdNew cmdExt cmdPrev cmdNext cmdCopy cmdSwBranch", TestData.Enabled(form));

                // With all rights off, Prev lands on S0001 and New, Edit, Delete and Print are
                // disabled.
                form.AlowAdd = false; form.AlowEdt = false; form.AlowDel = false; form.AlowPrnt = false;
                form.cmdPrev.PerformClick();
                Assert.Equal("cmdExt cmdPrev cmdNext cmdCopy cmdSwBranch", TestData.Enabled(form));

                form.AlowAdd = true; form.AlowEdt = true; form.AlowDel = true; form.AlowPrnt = true;
                // ButtRefr is private, so it is invoked by reflection to recompute the buttons
                // once the returns marker shows; that voucher keeps Print but loses Edit and
                // Delete.
                form.ReturnsExist.Visible = true;
                typeof(OEUpdtSLS).GetMethod("ButtRefr", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                Assert.Equal("cmdNew cmdExt cmdPrint cmdPrev cmdNext cmdCopy cmdSwBranch", TestData.Enabled(form));
            }
        }
    }
}
