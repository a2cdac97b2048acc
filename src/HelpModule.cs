/*
 * Shows a modal look-up list for a code field and returns a value from the chosen row. HelpShow
 * picks a fixed query by help name, fills a grid from it, and treats Enter or a row double-click
 * as OK and Escape as Cancel. On OK with a current row it returns that row's returnField cell as
 * text. On Cancel, on closing the window, or for an unknown help name it returns defaultValue.
 */
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using MySqlConnector;

namespace OEUPDTSLS
{
    public static class HelpModule
    {
        /// <summary>
        /// Enter and Escape are taken in ProcessCmdKey, so Enter closes the list with OK instead of
        /// being handled by the grid.
        /// </summary>
        private class HelpForm : Form
        {
            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                if (keyData == Keys.Enter) { DialogResult = DialogResult.OK; return true; }
                if (keyData == Keys.Escape) { DialogResult = DialogResult.Cancel; return true; }
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        public static string HelpShow(string helpName, string formName, string filter, string returnField, int branCode, string defaultValue)
        {
            string query;
            // Matching is case-insensitive; both item names return the same four columns, sorted
            // by whichever column was asked for.
            switch (helpName.ToLower())
            {
                case "locacode":
                    query = "Select locacode,locadesc from icloca" + DLLModule.sYearTag + " where brancode=@brancode and (iscancel is null or iscancel<=0) and (inactive is null or inactive<=0) order by locacode";
                    break;
                case "itemcode":
                case "refitemcode":
                    query = "Select itemcode,refitemcode,itemdesc,pkngunit from icitems" + DLLModule.sYearTag + " where (iscancel is null or iscancel<=0) and (inactive is null or inactive<=0) order by " + helpName.ToLower();
                    break;
                case "unitcode":
                    query = "Select unitcode,unitdesc from icunits" + DLLModule.sYearTag + " order by unitcode";
                    break;
                default:
                    return defaultValue;
            }
            // @brancode is always passed, but only the location query uses it, so item and unit
            // lists are not filtered by branch.
            DataTable theDataTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, query, new MySqlParameter("@brancode", branCode));

            var helpForm = new HelpForm { Name = "HelpForm", Text = "Help - " + helpName, StartPosition = FormStartPosition.CenterParent, ClientSize = new System.Drawing.Size(520, 360) };
            var helpGrid = new DataGridView { Name = "HelpGrid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            // RowIndex is -1 for a header double-click, which is ignored.
            helpGrid.CellDoubleClick += (sender, e) => { if (e.RowIndex >= 0) helpForm.DialogResult = DialogResult.OK; };
            helpForm.Controls.Add(helpGrid);
            helpGrid.DataSource = theDataTable;
            // ShowDialog does not dispose the form, so the using block does, after the current row
            // has been read.
            using (helpForm)
            {
                if (helpForm.ShowDialog() == DialogResult.OK && helpGrid.CurrentRow != null)
                    return Conversions.ToString(helpGrid.CurrentRow.Cells[returnField].Value);
            }
            return defaultValue;
        }
    }
}
