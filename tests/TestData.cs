/*
 * Shared helpers for tests on a live MySQL database named by the dsnComp connection string. Reset
 * empties the tables and seeds fixed accounts, locations, units, items, rates, vouchers, lines and
 * ledger rows, and OpenForm resets them and shows a new sales form. Answer, Type and Raise drive
 * modal boxes, grid edits and protected event methods, and Value, Cell, Line and Enabled read
 * results back as strings. Tests run one at a time because they all share the database and the
 * static DLLModule fields.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OEUPDTSLS.Tests
{
    internal static class TestData
    {
        /// <summary>
        /// Runs before any helper is first used, setting the connection and the fixed user id that
        /// the cancel tests compare against.
        /// </summary>
        static TestData()
        {
            DBFunctions.dsnCompStr = ConfigurationManager.ConnectionStrings["dsnComp"].ConnectionString;
            DLLModule.sUserId = "tester";
        }

        internal static void Reset()
        {
            // Every seeded table is emptied and the cancel test's trigger is dropped, so one
            // test's leftovers cannot reach the next.
            foreach (string table in new[] { "glmast", "glaccts", "gltran", "gllink", "ictran", "icloca", "icitems", "icitemrate", "icunits" })
                Exec("delete from " + table);
            Exec("drop trigger if exists gltran_locked");
            // The inserts give no column list, so their values follow the tables' column order.
            Exec("insert into glaccts values (1,'C001','Acme Traders','12 Market St','555-0101'),(1,'CART1','Fast Cartage','',''),(2,'WALKIN','Other Branch','','')");
            Exec("insert into icloca values (1,1,'Main Store',0,0),(1,2,'Back Store',null,null),(1,3,'Closed Store',1,0)");
            Exec("insert into icunits values ('BOX','Box'),('PCS','Pieces'),('SQM','Square metre')");
            Exec("insert into icitems values (101,'Floor Tile','FT-60','SQM',4,1.44,0,0),(102,'Bolt M8','BM8','BOX',50,0,0,0),(103,'Tap','TP1','PCS',1,0,0,0),(104,'Loose Tile','LT-1','SQM',0,0,0,0),(105,'Old Tile','OT-1','SQM',4,1,0,1)");
            // Only items 101 and 102 have branch-1 rates.
            Exec("insert into icitemrate values (1,101,25.50,5,0),(1,102,0.40,10,0)");
            Exec("insert into glmast values (1,'SLS','S0001','2026-12-01','C001','Typed Name','Typed Addr','000','CART1',150,'first','R1','V1',0,10,0,null,null)," +
                 "(1,'SLS','S0002','2026-12-02','WALKIN','Walk-in','Somewhere','999','',0,'','','',0,0,1,'bob','2026-12-03 10:00')," +
                 "(1,'SLS','S0003','2026-12-03','','Cash','','','',0,'','','',0,0,0,null,null)," +
                 "(1,'PUR','P0001','2026-11-01','','Supplier','','','',0,'','','',0,0,0,null,null),(2,'SLS','S0009','2026-12-01','','Far','','','',0,'','','',0,0,0,null,null)");
            Exec("insert into ictran values (1,'SLS','S0001',2,2,102,100,2,0,0.4,40,0,0,5,2,42,0,0,'',0),(1,'SLS','S0001',1,1,101,14.4,10,0,25.5,367.2,10,37,5,16.51,346.71,0,0,'',0)," +
                 "(1,'PUR','P0001',1,1,101,100,0,0,20,2000,0,0,0,0,2000,0,0,'',0),(1,'PUR','P0002',1,1,101,5,0,0,20,100,0,0,0,0,100,0,0,'',1),(2,'PUR','P0003',1,1,101,50,0,0,20,1000,0,0,0,0,1000,0,0,'',0)");
            Exec("insert into gltran values (1,'SLS','S0001',1,0),(1,'SLS','S0001',2,0),(1,'SLS','S0003',1,0)");
            Exec("insert into gllink values (1,'SLS','S0001'),(1,'SLS','S0003')");
        }

        internal static void Exec(string sql)
        {
            // Any error text from exec_sql fails the test at once.
            Assert.Equal("", DBFunctions.exec_sql(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, sql));
        }

        internal static string Value(string sql)
        {
            // Reads the first column of the first row, so a query that returns no row throws.
            return Conversions.ToString(DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, sql).Rows[0][0]);
        }

        internal static OEUpdtSLS OpenForm()
        {
            Reset();
            var form = new OEUpdtSLS();
            form.Show();
            // DoEvents processes the queued messages, such as the Shown event, before the test
            // acts.
            Application.DoEvents();
            return form;
        }

        internal static string Enabled(OEUpdtSLS form)
        {
            // Enabled names come out in this fixed order, so expected strings must follow it.
            return string.Join(" ", new[] { form.cmdNew, form.cmdEdt, form.cmdDel, form.cmdSav, form.cmdRev, form.cmdExt, form.cmdPrint, form.cmdPrev, form.cmdNext, form.cmdCopy, form.cmdSwBranch }
                .Where(button => button.Enabled).Select(button => button.Name));
        }

        // Answers each modal box or look-up list that opens, in turn; a look-up row, when given, is chosen first.
        internal static Timer Answer(int helpRow, params DialogResult[] results)
        {
            // The timer ticks on the UI thread, which keeps pumping messages while a modal
            // ShowDialog runs, so it can answer boxes that block the test.
            var timer = new Timer { Interval = 50 };
            int answered = 0;
            timer.Tick += (sender, e) =>
            {
                // The first visible form that is not the sales form counts as the open box.
                Form box = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(open => !(open is OEUpdtSLS) && open.Visible);
                if (box == null) return;
                var helpGrid = box.Controls["HelpGrid"] as DataGridView;
                // Only look-up lists have a HelpGrid, so message boxes ignore helpRow, and -1
                // keeps the list's own current row.
                if (helpGrid != null && helpRow >= 0) helpGrid.CurrentCell = helpGrid.Rows[helpRow].Cells[0];
                // Setting DialogResult closes the modal box with that result; each box uses the
                // next result, and the timer stops after the last.
                box.DialogResult = results[answered++];
                if (answered == results.Length) timer.Stop();
            };
            timer.Start();
            // Returned so a caller can dispose it and stop answers it no longer needs.
            return timer;
        }

        internal static void Type(OEUpdtSLS form, int row, string column, string text)
        {
            DataGridView grid = form.DataGridView1;
            grid.CurrentCell = grid.Rows[row].Cells[column];
            // Editing through the editing control and EndEdit commits the text the way typing
            // would, so the grid's end-edit handling runs.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        internal static string Cell(OEUpdtSLS form, int row, string column)
        {
            return Conversions.ToString(form.DataGridView1.Rows[row].Cells[column].Value);
        }

        internal static string Line(OEUpdtSLS form, params string[] columns)
        {
            // Reads the named cells of row 0 only, joined with "|".
            return string.Join("|", Array.ConvertAll(columns, column => Cell(form, 0, column)));
        }

        internal static void Raise(Control control, string method, EventArgs e)
        {
            // Finds the non-public instance method with that name taking exactly this event-args
            // type, including inherited ones such as OnKeyDown, and calls it as if the control
            // raised the event.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }
    }
}
