/*
 * Runs a Windows form for browsing, creating, editing and cancelling sales vouchers of the type
 * "SLS" for one configured branch. Its data lives in MySQL tables whose names carry a year suffix.
 * Two VariantType fields act as the form's state. AddMode Empty means browsing and Null means
 * adding or editing, while CurRec above zero means a saved voucher is loaded. Most actions change
 * those fields and then call InitReco, which reloads the header through RefrForm and then sets
 * field and button states through ActiForm and ButtRefr. Header queries embed values escaped by
 * SqlText, while stock and navigation queries pass MySqlParameter values.
 */
using System;
using System.Configuration;
using System.Data;
using System.Windows.Forms;
using MySqlConnector;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace OEUPDTSLS
{
    public partial class OEUpdtSLS : Form
    {
        /// <summary>
        /// AddMode uses Empty (0) for browsing and Null (1) for adding or editing. CurRec is above
        /// zero once a saved voucher has been loaded. misErrors counts failed cancellation
        /// attempts.
        /// </summary>
        private VariantType AddMode, CurRec, misErrors;
        /// <summary>
        /// Date given to a new voucher when RefrForm enters add mode.
        /// </summary>
        private DateTime mCurrDate = DateTime.Today;
        private string mQuery, mErrMessage;
        // Stand-in for the larger program's user-rights service: every right is granted.
        internal bool AlowAdd = true, AlowEdt = true, AlowDel = true, AlowPrnt = true;
        private double mlocacode_defa;
        private string mlocadesc_defa;

        public OEUpdtSLS()
        {
            InitializeComponent();
        }

        private void OEUpdtSLS_Load(object sender, EventArgs e)
        {
            // The branch code comes from the app settings, and the voucher type is fixed at "SLS".
            // Every query on this form filters on both values.
            brancode.Text = ConfigurationManager.AppSettings["brancode"];
            vochtype.Text = "SLS";
            // Starting in browse mode with no record makes InitReco show an empty form with Edit,
            // Delete and Print disabled.
            AddMode = VariantType.Empty; CurRec = VariantType.Empty;
            InitReco();
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the value can sit inside a single-quoted MySQL
        /// literal. For example, O'Neil becomes O''Neil and a\b becomes a\\b. A null value becomes
        /// an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "''");
        }

        private void RefrForm()
        {
            System.Data.DataTable theDataTable;

            // Header fields are cleared in browse mode and for a new voucher. When an existing
            // voucher is being edited (AddMode Null with CurRec above zero), this block is skipped
            // so the user's edits are kept.
            if (AddMode == VariantType.Empty || (AddMode == VariantType.Null && CurRec == VariantType.Empty))
            {
                isCancel.Visible = false; txtMessage.Text = "";
                corrcode.Text = ""; prtyname.Text = ""; address.Text = ""; telno.Text = "";
                tamount.Text = "0"; tdiscamnt.Text = "0"; nnetamnt.Text = "0";
                cartcode.Text = ""; cartdesc.Text = ""; cartamnt.Text = "0";
                remarks.Text = ""; invdiscp.Text = "0"; invdisca.Text = "0";
                refno.Text = ""; vatno.Text = "";

                // With no loaded record, only add mode gets the "**NEW**" placeholder and the
                // default date. In browse mode the fields simply stay blank.
                if ((int)CurRec <= 0)
                {
                    if (AddMode == VariantType.Null) { vochno.Text = "**NEW**"; vochdate.Value = Conversions.ToDate(Strings.Format(mCurrDate, DLLModule.sDTDefaultFMT)); }
                }
                else
                {
                    // A loaded record is reread from glmast by branch, type and number. If no row
                    // matches, the fields stay cleared.
                    if (Strings.Len(Strings.Trim(vochno.Text)) != 0)
                    {
                        mQuery = "Select * from glmast" + DLLModule.sYearTag + " where vochtype='" + SqlText(vochtype.Text) + "' and vochno='" + SqlText(vochno.Text) + "' and brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                        theDataTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                        if (theDataTable.Rows.Count >= 1)
                        {
                            {
                                var withBlock = theDataTable.Rows[0];
                                // A document counts as cancelled only when iscancel is positive. A
                                // null, zero or negative value leaves it active.
                                isCancel.Visible = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(withBlock["iscancel"]), false, Interaction.IIf(Operators.ConditionalCompareObjectLessEqual(withBlock["iscancel"], 0, false), false, true)));
                                vochno.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock["vochno"]), "", withBlock["vochno"]));
                                vochdate.Value = Conversions.ToDate(Strings.Format(withBlock["vochdate"], DLLModule.sDTDefaultFMT));
                                corrcode.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock["corrcode"]), "", withBlock["corrcode"]));
                                prtyname.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock["prtyname"]), "", withBlock["prtyname"]));
                                address.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock["address"]), "", withBlock["address"]));
                                telno.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock["telno"]), "", withBlock["telno"]));
                                if (Information.IsDBNull(withBlock["cartcode"])) cartcode.Text = ""; else cartcode.Text = Conversions.ToString(withBlock["cartcode"]);
                                if (Information.IsDBNull(withBlock["cartamnt"])) cartamnt.Text = "0"; else cartamnt.Text = Conversions.ToString(withBlock["cartamnt"]);
                                if (Information.IsDBNull(withBlock["remarks"])) remarks.Text = ""; else remarks.Text = Conversions.ToString(withBlock["remarks"]);
                                if (!Information.IsDBNull(withBlock["invdisca"])) invdisca.Text = Conversions.ToString(Conversion.Val(withBlock["invdisca"]));
                                if (!Information.IsDBNull(withBlock["invdiscp"])) invdiscp.Text = Conversions.ToString(Conversion.Val(withBlock["invdiscp"]));
                                if (Information.IsDBNull(withBlock["refno"])) refno.Text = ""; else refno.Text = Conversions.ToString(withBlock["refno"]);
                                if (Information.IsDBNull(withBlock["vatno"])) vatno.Text = ""; else vatno.Text = Conversions.ToString(withBlock["vatno"]);
                            }
                        }
                    }
                }
            }

            // If the customer code matches an account in glaccts, the name, address and phone from
            // that account replace the values read from glmast. If it does not match, the glmast
            // or blank values stay.
            mQuery = "Select * from glaccts" + DLLModule.sYearTag + " where brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " and acctcode='" + SqlText(corrcode.Text) + "' ";
            theDataTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
            if (theDataTable.Rows.Count >= 1)
            {
                {
                    var withBlock = theDataTable.Rows[0];
                    prtyname.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock["acctdesc"]), "", withBlock["acctdesc"]));
                    address.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock["address"]), "", withBlock["address"]));
                    telno.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock["telno"]), "", withBlock["telno"]));
                }
            }
            mQuery = "Select * from glaccts" + DLLModule.sYearTag + " where brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " and acctcode='" + SqlText(cartcode.Text) + "' ";
            theDataTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
            if (theDataTable.Rows.Count >= 1)
                cartdesc.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(theDataTable.Rows[0]["acctdesc"]), "", theDataTable.Rows[0]["acctdesc"]));
            // ReturnsExist is hidden on each refresh. ButtRefr reads it together with isCancel, so
            // both must be set before ActiForm runs.
            ReturnsExist.Visible = false;
            PopulateDataGridView();
            RefrTotal();
        }

        private void ButtRefr()
        {
            // Every button is disabled first and then enabled for the current mode. Exit is the
            // only one that stays on in both modes.
            cmdNew.Enabled = false; cmdEdt.Enabled = false; cmdDel.Enabled = false;
            cmdSav.Enabled = false; cmdRev.Enabled = false;
            cmdExt.Enabled = true; cmdPrint.Enabled = false;
            cmdPrev.Enabled = false; cmdNext.Enabled = false;
            cmdCopy.Enabled = false; cmdSwBranch.Enabled = false;

            if (AddMode == VariantType.Empty)
            {
                cmdSwBranch.Enabled = true;
                cmdNew.Enabled = AlowAdd;
                // Edit and Delete need the matching right, a loaded voucher that is not cancelled,
                // and ReturnsExist hidden.
                cmdEdt.Enabled = AlowEdt && (int)CurRec > 0 && isCancel.Visible == false && ReturnsExist.Visible == false;
                cmdDel.Enabled = AlowDel && (int)CurRec > 0 && isCancel.Visible == false && ReturnsExist.Visible == false;
                cmdCopy.Enabled = (int)CurRec > 0;
                cmdPrint.Enabled = AlowPrnt == true && ((int)CurRec > 0 && isCancel.Visible == false);
                cmdSav.Enabled = false; cmdRev.Enabled = false; cmdExt.Enabled = true;
                cmdPrev.Enabled = true; cmdNext.Enabled = true;
            }
            else
            {
                // While adding or editing, only Save, Revert and Exit are available, so navigation
                // cannot leave unsaved changes behind.
                cmdSav.Enabled = true; cmdRev.Enabled = true;
            }
        }

        private void cmdNew_Click(object sender, EventArgs e)
        {
            TabControl1.SelectedTab = TabPage1;
            if (AddMode == VariantType.Empty)
            {
                // Clearing CurRec together with AddMode Null makes RefrForm blank the header and
                // show the "**NEW**" number.
                AddMode = VariantType.Null; CurRec = VariantType.Empty;
                InitReco();
            }
        }

        private void cmdEdt_Click(object sender, EventArgs e)
        {
            TabControl1.SelectedTab = TabPage1;
            // CurRec is left as it is and RefrForm is not called, so the loaded values stay on
            // screen and only become editable.
            if (AddMode == VariantType.Empty) AddMode = VariantType.Null;
            ActiForm();
        }

        private void cmdDel_Click(object sender, EventArgs e)
        {
            TabControl1.SelectedTab = TabPage1;
            if (AddMode == VariantType.Empty)
            {
                // A non-zero error count from an earlier failed cancel blocks another attempt
                // until InitReco resets it when a record is loaded again.
                if ((int)misErrors > 0) return;

                var DelBtn = Interaction.MsgBox("Are You Sure, Cancel this document ?", MsgBoxStyle.YesNo, "Question");
                if (DelBtn == MsgBoxResult.Yes)
                {
                    // Cancellation marks ictran, then gltran, then glmast. Each update runs only
                    // if the previous one returned a blank message, because exec_sql reports
                    // failure through a non-blank returned text.
                    misErrors = VariantType.Empty; mErrMessage = "";

                    mQuery = "Update ictran" + DLLModule.sYearTag + " set ";
                    mQuery += "iscancel=1 ";
                    mQuery += "Where vochtype='" + SqlText(vochtype.Text) + "' and vochno='" + SqlText(vochno.Text) + "' and brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                    mErrMessage = DBFunctions.exec_sql(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);

                    if (Strings.Len(Strings.Trim(mErrMessage)) <= 0)
                    {
                        mQuery = "Update gltran" + DLLModule.sYearTag + " set ";
                        mQuery += "iscancel=1 ";
                        mQuery += "Where vochtype='" + SqlText(vochtype.Text) + "' and vochno='" + SqlText(vochno.Text) + "' and brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                        mErrMessage = DBFunctions.exec_sql(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                    }
                    if (Strings.Len(Strings.Trim(mErrMessage)) <= 0)
                    {
                        mQuery = "Update glmast" + DLLModule.sYearTag + " set ";
                        mQuery += "iscancel=1,";
                        mQuery = mQuery + "cancuser='" + DLLModule.sUserId + "',";
                        // glmast also records who cancelled the document and when, with the time
                        // as text in the yyyy/MM/dd HH:mm format.
                        mQuery = mQuery + "cancdttm='" + Strings.Format(DateAndTime.Now, "yyyy/MM/dd HH:mm") + "' ";
                        mQuery += "Where vochtype='" + SqlText(vochtype.Text) + "' and vochno='" + SqlText(vochno.Text) + "' and brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                        mErrMessage = DBFunctions.exec_sql(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                    }

                    if (Strings.Len(Strings.Trim(mErrMessage)) > 0)
                    {
                        misErrors = (VariantType)((int)misErrors + 1);
                        txtMessage.Text = mErrMessage;
                        Interaction.MsgBox("Cancellation Failed ...... " + Strings.Trim(mErrMessage), MsgBoxStyle.OkOnly, null);
                        return;
                    }
                    // The GL link is removed only after all three updates succeed. Clearing the
                    // number and CurRec afterwards makes InitReco show an empty browse form.
                    ADGLLink.RemoveGLLink(brancode.Text, vochtype.Text, vochno.Text);
                    Interaction.MsgBox("Document Cancelled Seccessfully!", MsgBoxStyle.OkOnly, null);
                    vochno.Text = ""; AddMode = VariantType.Empty; CurRec = VariantType.Empty;
                    InitReco();
                }
            }
        }

        private void SetupGridView1()
        {
            // The early return keeps repeated calls from adding duplicate columns.
            if (DataGridView1.Columns.Count > 0) return;
            // The names and headers are parallel arrays with 23 entries each, so a column added to
            // one must be added to the other at the same position.
            string[] columnNames = { "tranno", "locacode", "H_LOCACODE", "locadesc", "itemcode", "H_ITEMCODE", "refitemcode", "H_REFITEMCODE", "itemdesc", "pkngunit", "qty", "qtyc", "qtyp", "rate", "amount", "discpct", "discamnt", "staxpct", "staxamnt", "netamnt", "invdiscp", "invdisca", "batchid" };
            string[] columnHeaders = { "S.No", "Loc", "", "Location", "Item", "", "Ref Item", "", "Description", "Unit", "Qty", "Ctns", "Pcs", "Rate", "Amount", "Disc %", "Disc Amt", "Tax %", "Tax Amt", "Net Amount", "Inv Disc %", "Inv Disc", "Batch" };
            for (int Count = 0; Count < columnNames.Length; Count++)
            {
                DataGridViewColumn column;
                // A name starting with "H_" becomes a narrow "?" lookup button placed beside its
                // code column. Names ending in "desc" get a 160-pixel text column and all others
                // get 70 pixels.
                if (Strings.Left(columnNames[Count], 2) == "H_")
                    column = new DataGridViewButtonColumn { Text = "?", UseColumnTextForButtonValue = true, Width = 22 };
                else
                    column = new DataGridViewTextBoxColumn { Width = columnNames[Count].EndsWith("desc") ? 160 : 70 };
                column.Name = columnNames[Count];
                column.HeaderText = columnHeaders[Count];
                DataGridView1.Columns.Add(column);
            }
            // These columns are filled from lookups or calculations, not typed in.
            foreach (string columnName in new[] { "tranno", "locadesc", "itemdesc", "amount", "netamnt", "invdisca" })
                DataGridView1.Columns[columnName].ReadOnly = true;
        }

        private void RefrTotal()
        {
            double totalAmount = 0, totalDiscount = 0, totalNet = 0;
            foreach (DataGridViewRow row in DataGridView1.Rows)
            {
                // The placeholder row for new entries is skipped. Conversion.Val turns empty or
                // non-numeric cells into 0.
                if (row.IsNewRow) continue;
                totalAmount += Conversion.Val(row.Cells["amount"].Value);
                totalDiscount += Conversion.Val(row.Cells["discamnt"].Value);
                totalNet += Conversion.Val(row.Cells["netamnt"].Value);
            }
            tamount.Text = Conversions.ToString(Math.Round(totalAmount, 2));
            tdiscamnt.Text = Conversions.ToString(Math.Round(totalDiscount, 2));
            // The net total is the sum of line net amounts, minus the invoice discount, plus the
            // cartage amount. For example, lines of 100 and 50.5 with a discount of 10 and cartage
            // of 5 give 145.5.
            nnetamnt.Text = Conversions.ToString(Math.Round(totalNet - Conversion.Val(invdisca.Text) + Conversion.Val(cartamnt.Text), 2));
        }

        private void ShowStock()
        {
            stockqty.Text = "0";
            // Stock is shown only when both an item and a location are entered. Otherwise it stays
            // at 0.
            if (Strings.Len(Strings.Trim(itemcode.Text)) == 0 || Strings.Len(Strings.Trim(locacode.Text)) == 0) return;
            // Rows of this form's own voucher type count as outgoing and all other types as
            // incoming, with cancelled rows excluded. For example, 20 received and 5 sold gives
            // 15.
            mQuery = "Select sum(case when vochtype=@vochtype then -qty else qty end) as stock from ictran" + DLLModule.sYearTag + " ";
            mQuery += "where (iscancel is null or iscancel<=0) and brancode=@brancode and locacode=@locacode and itemcode=@itemcode";
            DataTable theDataTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery,
                new MySqlParameter("@vochtype", vochtype.Text), new MySqlParameter("@brancode", Conversion.Val(brancode.Text)),
                new MySqlParameter("@locacode", Conversion.Val(locacode.Text)), new MySqlParameter("@itemcode", Conversion.Val(itemcode.Text)));
            // The SUM aggregate returns one row even when nothing matches, with a NULL value in
            // that case, so the display keeps 0.
            if (!Information.IsDBNull(theDataTable.Rows[0]["stock"])) stockqty.Text = Conversions.ToString(Conversion.Val(theDataTable.Rows[0]["stock"]));
        }

        private void ActiForm()
        {
            bool browseMode = AddMode == VariantType.Empty;
            // Browse mode locks the grid and header fields. Adding or editing unlocks them, and
            // ButtRefr then sets the buttons to match.
            DataGridView1.ReadOnly = browseMode;
            DataGridView1.AllowUserToAddRows = !browseMode;
            DataGridView1.AllowUserToDeleteRows = !browseMode;
            vochdate.Enabled = !browseMode;
            foreach (TextBox headerBox in new[] { corrcode, prtyname, address, telno, cartcode, cartamnt, remarks, invdiscp, invdisca, refno, vatno })
                headerBox.ReadOnly = browseMode;
            ButtRefr();
        }

        private void InitReco()
        {
            // Loading a record again resets the failed-cancellation count. RefrForm must run
            // before ActiForm because ButtRefr depends on the visibility flags that RefrForm sets.
            misErrors = VariantType.Empty;
            RefrForm();
            ActiForm();
        }

        private void MoveRecord(string direction)
        {
            mQuery = "Select vochno from glmast" + DLLModule.sYearTag + " where brancode=@brancode and vochtype=@vochtype ";
            // The direction text is placed into the SQL as the comparison operator. With no record
            // loaded there is no number filter, so Previous goes to the highest number and Next
            // goes to the lowest.
            if ((int)CurRec > 0) mQuery += "and vochno" + direction + "@vochno ";
            mQuery += "order by vochno" + (direction == "<" ? " desc" : "") + " limit 1";
            DataTable theDataTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery,
                new MySqlParameter("@brancode", Conversion.Val(brancode.Text)), new MySqlParameter("@vochtype", vochtype.Text), new MySqlParameter("@vochno", vochno.Text));
            // When there is no neighbouring voucher, the current one stays on screen unchanged.
            if (theDataTable.Rows.Count <= 0) return;
            vochno.Text = Conversions.ToString(theDataTable.Rows[0]["vochno"]);
            // Marking a record as current makes RefrForm reload it from glmast.
            CurRec = (VariantType)1;
            InitReco();
        }

        private void cmdPrev_Click(object sender, EventArgs e)
        {
            MoveRecord("<");
        }

        private void cmdNext_Click(object sender, EventArgs e)
        {
            MoveRecord(">");
        }

        private void cmdRev_Click(object sender, EventArgs e)
        {
            // Reverting a new, unsaved voucher blanks the "**NEW**" placeholder. For a saved
            // voucher, InitReco reloads its stored values, which discards any edits.
            if ((int)CurRec <= 0) vochno.Text = "";
            AddMode = VariantType.Empty;
            InitReco();
        }

        private void cmdExt_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
