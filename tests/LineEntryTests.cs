/*
 * Checks entry in the line grid of a new or edited sales document. The tests cover code look-ups
 * that fill descriptions, stock and rates, the amount arithmetic, the look-up list opened by F2,
 * by "?" or by a button column, line delete, the split of a quantity into cartons and pieces, and
 * the messages for bad input. NewDocumentWithLine clicks New, adds an empty row 0 and returns the
 * shown form, which callers dispose.
 */
using System.Windows.Forms;
using Xunit;

namespace OEUPDTSLS.Tests
{
    public class LineEntryTests
    {
        private static OEUpdtSLS NewDocumentWithLine()
        {
            OEUpdtSLS form = TestData.OpenForm();
            form.cmdNew.PerformClick();
            form.DataGridView1.Rows.Add();
            return form;
        }

        [Fact]
        public void LineEntry_FillsTheLineStockAndTotals()
        {
            using (OEUpdtSLS form = NewDocumentWithLine())
            {
                TestData.Type(form, 0, "locacode", "1");
                Assert.Equal("Main Store", TestData.Cell(form, 0, "locadesc"));
                TestData.Type(form, 0, "itemcode", "101");
                // Rate 25.5 and tax 5 come from item 101's branch-1 icitemrate row.
                Assert.Equal("Floor Tile|FT-60|SQM|25.5|5", TestData.Line(form, "itemdesc", "refitemcode", "pkngunit", "rate", "staxpct"));
                // Pack size 4 and unit weight 1.44 come from icitems; stock 85.6 is 100 bought
                // less 14.4 sold in branch 1, without the cancelled 5 or the branch-2 50.
                Assert.Equal("4|1.44|85.6", form.packsize.Text + "|" + form.wtpunit.Text + "|" + form.stockqty.Text);
                TestData.Type(form, 0, "invdiscp", "5");
                TestData.Type(form, 0, "qty", "14.4");
                TestData.Type(form, 0, "discpct", "10");
                // 14.4 / 1.44 gives 10 cartons; amount 14.4 * 25.5 = 367.2; 10% of it, 36.72,
                // shows as 37; tax is 5% of 330.2 = 16.51; net is 367.2 - 37 + 16.51 = 346.71; and
                // 5% invoice discount is 18.36.
                Assert.Equal("10|0|367.2|37|16.51|346.71|18.36", TestData.Line(form, "qtyc", "qtyp", "amount", "discamnt", "staxamnt", "netamnt", "invdisca"));
                Assert.Equal("367.2|37|346.71", form.tamount.Text + "|" + form.tdiscamnt.Text + "|" + form.nnetamnt.Text);
            }
        }

        [Fact]
        public void LookUp_F2QuestionMarkAndButtonFillTheCode_EscLeavesItEmpty()
        {
            using (OEUpdtSLS form = NewDocumentWithLine())
            {
                DataGridView grid = form.DataGridView1;
                grid.CurrentCell = grid.Rows[0].Cells["itemcode"];
                // Row 1 of the item list sorted by itemcode is 102, since inactive item 105 is
                // left out.
                TestData.Answer(1, DialogResult.OK);
                TestData.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.F2));
                Assert.Equal("102|Bolt M8|BM8", TestData.Line(form, "itemcode", "itemdesc", "refitemcode"));

                // Typing "?" opens the location list, whose row 0 is location 1; location 3
                // carries a flag and is left out.
                TestData.Answer(0, DialogResult.OK);
                TestData.Type(form, 0, "locacode", "?");
                Assert.Equal("1|Main Store", TestData.Line(form, "locacode", "locadesc"));

                // The H_REFITEMCODE button lists items sorted by refitemcode (BM8, FT-60, LT-1,
                // TP1), so row 2 is LT-1 and it fills the item code and description.
                TestData.Answer(2, DialogResult.OK);
                grid.CurrentCell = grid.Rows[0].Cells["H_REFITEMCODE"];
                TestData.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, 0));
                Assert.Equal("LT-1|104|Loose Tile", TestData.Line(form, "refitemcode", "itemcode", "itemdesc"));

                // Cancelling the list returns the default, which leaves locacode empty with no
                // message.
                TestData.Answer(0, DialogResult.Cancel);
                grid.CurrentCell = grid.Rows[0].Cells["H_LOCACODE"];
                TestData.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, 0));
                Assert.Equal("|", TestData.Cell(form, 0, "locacode") + "|" + form.txtMessage.Text.Trim());
            }
        }

        [Fact]
        public void LineDelete_RefreshesTheTotals()
        {
            using (OEUpdtSLS form = TestData.OpenForm())
            {
                form.cmdNext.PerformClick();
                form.cmdEdt.PerformClick();
                DataGridView grid = form.DataGridView1;
                grid.CurrentCell = grid.Rows[0].Cells["qty"];
                grid.Rows[0].Selected = true;
                // Deleting the selected item-101 line leaves the item-102 line: amount 40, no
                // discount, and net 182 = 42 + 150 cartage - 10 invoice discount.
                TestData.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                Assert.Equal("40|0|182", form.tamount.Text + "|" + form.tdiscamnt.Text + "|" + form.nnetamnt.Text);
            }
        }

        [Fact]
        public void UnitConversions_SplitAndRebuildTheQuantity()
        {
            using (OEUpdtSLS form = NewDocumentWithLine())
            {
                TestData.Type(form, 0, "itemcode", "101");
                // 15 is 10 cartons of 1.44 (14.4) plus 0.6, which is 1.67 pieces of 0.36 (1.44 /
                // 4) and shows as 2; rebuilding 2 cartons and 2 pieces gives 2.88 + 0.72 = 3.60
                // and an amount of 91.8.
                TestData.Type(form, 0, "qty", "15");
                Assert.Equal("10|2", TestData.Line(form, "qtyc", "qtyp"));
                TestData.Type(form, 0, "qtyc", "2");
                TestData.Type(form, 0, "qtyp", "2");
                Assert.Equal("3.60|91.8", TestData.Line(form, "qty", "amount"));

                TestData.Type(form, 0, "itemcode", "102");
                // Item 102 has no unit weight, so 120 splits by pack size 50 into 2 cartons and 20
                // pieces, and 3 cartons rebuild 3 * 50 + 20 = 170.
                TestData.Type(form, 0, "qty", "120");
                Assert.Equal("2|20", TestData.Line(form, "qtyc", "qtyp"));
                TestData.Type(form, 0, "qtyc", "3");
                Assert.Equal("170", TestData.Cell(form, 0, "qty"));

                TestData.Type(form, 0, "itemcode", "103");
                // Item 103 has pack size 1, and 7 stays in pieces with no cartons.
                TestData.Type(form, 0, "qty", "7");
                Assert.Equal("0|7", TestData.Line(form, "qtyc", "qtyp"));

                TestData.Type(form, 0, "itemcode", "104");
                // Item 104 has pack size 0, so nothing splits and entering pieces rebuilds a
                // quantity of 0.
                TestData.Type(form, 0, "qty", "9");
                Assert.Equal("0|0", TestData.Line(form, "qtyc", "qtyp"));
                TestData.Type(form, 0, "qtyp", "3");
                Assert.Equal("0", TestData.Cell(form, 0, "qty"));
            }
        }

        [Fact]
        public void Messages_RefuseNegativesAndInvalidCodes_EmptiedLocationIsQuiet()
        {
            using (OEUpdtSLS form = NewDocumentWithLine())
            {
                TestData.Type(form, 0, "itemcode", "101");
                // A negative quantity is refused and the carton split stays empty.
                TestData.Type(form, 0, "qty", "-2");
                Assert.Equal("Negative Quantity is not allowed!|", form.txtMessage.Text + "|" + TestData.Line(form, "qtyc"));
                TestData.Type(form, 0, "rate", "-1");
                Assert.Equal("Negative Rate is not allowed!", form.txtMessage.Text);

                // Codes 999 and NOPE do not exist, while item 105 and location 3 carry a flag, so
                // each is refused.
                foreach (string[] entry in new[] { new[] { "itemcode", "999" }, new[] { "itemcode", "105" }, new[] { "refitemcode", "NOPE" }, new[] { "locacode", "3" } })
                {
                    TestData.Type(form, 0, entry[0], entry[1]);
                    // The entry is put on both sides so a failing assertion names the entry.
                    Assert.Equal(entry[0] + " " + entry[1] + ": Invalid Code, please enter a valid one!", entry[0] + " " + entry[1] + ": " + form.txtMessage.Text);
                }

                // Emptying the location clears the message instead of reporting an invalid code.
                TestData.Type(form, 0, "locacode", "");
                Assert.Equal("", form.txtMessage.Text.Trim());
            }
        }
    }
}
