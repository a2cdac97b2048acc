namespace OEUPDTSLS
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class OEUpdtSLS : Form
    {
        /// <summary>
        /// Recomputes the current grid row after an edit or a help key. The current column's name
        /// decides what runs. Branches look up codes, fill descriptions, rate and tax, split or
        /// rebuild quantities, and refresh the amount chain. RefrTotal runs at the end. M_RowIndex
        /// is compared with the last row index, so that row is spared the invalid-code message when
        /// a matched code is null.
        /// </summary>
        private void Datagridupdate1(double M_RowIndex, bool MIs_HelpKey, bool MIsEdit)
        {
            ADPickDate pickDate;
            DataTable locationTable;
            DataTable itemTable;
            DataTable rateTable;
            double taxPct;
            double price;
            string unit;
            decimal quantity;
            decimal cartons;
            decimal pieces;
            decimal area;
            decimal packSize;
            decimal weightPerUnit;
            decimal weightPerPiece;
            int cartonCount;
            int pieceCount;
            // Nothing runs, not even RefrTotal, unless AddMode is at least 1 and the grid is
            // editable and has rows.
            if (((int)AddMode >= 1) && (!DataGridView1.ReadOnly && (DataGridView1.RowCount > 0)))
            {
                txtMessage.Text = " ";
                // The help key only fills the cell. The lookup branch for the same column then
                // still runs below, so a picked code is validated and loaded at once.
                if (MIs_HelpKey)
                {
                    if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ACCTCODE")
                    {
                        // HelpShow is given "" as the default, so cancelling the help clears this
                        // cell.
                        DataGridView1.CurrentRow.Cells["acctcode"].Value = HelpModule.HelpShow("acctcode", Name, "", "acctcode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    }
                    else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "REFDATE")
                    {
                        // The flag is cleared before showing the picker, so closing without OK
                        // leaves REFDATE as it was.
                        DLLModule.SelectPickDate = false;
                        pickDate = new ADPickDate();
                        pickDate.ShowDialog();
                        if (DLLModule.SelectPickDate)
                        {
                            // REFDATE holds the date as an eight-digit year, month, day string.
                            DataGridView1.CurrentRow.Cells["REFDATE"].Value = Strings.Format(DLLModule.sPickDate, "yyyyMMdd");
                        }
                    }
                    else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "PROJCODE")
                    {
                        DataGridView1.CurrentRow.Cells["projcode"].Value = HelpModule.HelpShow("projcode", Name, "", "projcode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    }
                    else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "LOCACODE")
                    {
                        DataGridView1.CurrentRow.Cells["locacode"].Value = HelpModule.HelpShow("locacode", Name, "", "locacode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    }
                    else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ITEMCODE")
                    {
                        DataGridView1.CurrentRow.Cells["itemcode"].Value = HelpModule.HelpShow("itemcode", Name, "", "itemcode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    }
                    else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "REFITEMCODE")
                    {
                        DataGridView1.CurrentRow.Cells["refitemcode"].Value = HelpModule.HelpShow("refitemcode", Name, "", "refitemcode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    }
                    else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "PKNGUNIT")
                    {
                        // The unit help returns the unitdesc column, so the cell receives the unit
                        // description, not the unit code.
                        DataGridView1.CurrentRow.Cells["pkngunit"].Value = HelpModule.HelpShow("unitcode", Name, "", "unitdesc", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    }
                    else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "PCTRCODE")
                    {
                        DataGridView1.CurrentRow.Cells["PCTRCODE"].Value = HelpModule.HelpShow("PCTRCODE", Name, "", "PCTRCODE", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    }
                    DataGridView1.Focus();
                }
                // For a LOCACODE edit, the code is validated against icloca for this branch, and
                // the description and header boxes are refreshed.
                if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "LOCACODE")
                {
                    // Typing "?" in the cell opens the location help instead of looking up the
                    // text.
                    if (Operators.ConditionalCompareObjectEqual(DataGridView1.CurrentRow.Cells["locacode"].Value, "?", false))
                    {
                        DataGridView1.CurrentRow.Cells["locacode"].Value = HelpModule.HelpShow("locacode", Name, "", "locacode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    }
                    mQuery = "Select * from icloca" + DLLModule.sYearTag + " ";
                    // Conversion.Val turns branch and location text into numbers. Non-numeric text
                    // is therefore looked up as 0.
                    mQuery = mQuery + "where (iscancel is null or iscancel<=0) and brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                    mQuery += "and (inactive is null or inactive<=0) ";
                    mQuery = mQuery + "and locacode=" + Conversions.ToString(Conversion.Val(DataGridView1.CurrentRow.Cells["locacode"].Value)) + " ";
                    locationTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                    txtMessage.Text = " ";
                    // No matching row raises the message only when something was typed, so a blank
                    // code passes silently.
                    if (locationTable.Rows.Count <= 0)
                    {
                        if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value))) > 0)
                        {
                            txtMessage.Text = "Invalid Code, please enter a valid one!";
                            DataGridView1.CurrentCell.Selected = true;
                            Interaction.Beep();
                        }
                    }
                    else if (Information.IsDBNull(locationTable.Rows[0]["locacode"]))
                    {
                        // A matched row whose code is null is reported, except on the last grid
                        // row.
                        if ((Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value))) > 0) && (M_RowIndex != (DataGridView1.Rows.Count - 1)))
                        {
                            txtMessage.Text = "Invalid Code, please enter a valid one!";
                            DataGridView1.CurrentCell.Selected = true;
                            Interaction.Beep();
                        }
                    }
                    else
                    {
                        // A DBNull description is shown as empty text.
                        DataGridView1.CurrentRow.Cells["locadesc"].Value = Interaction.IIf(Information.IsDBNull(locationTable.Rows[0]["locadesc"]), "", locationTable.Rows[0]["locadesc"]);
                    }
                    // These values and the header boxes are set even after an invalid code, and
                    // ShowStock still runs.
                    mlocacode_defa = Conversion.Val(DataGridView1["locacode", DataGridView1.CurrentCell.RowIndex].Value);
                    mlocadesc_defa = Conversions.ToString(DataGridView1.CurrentRow.Cells["locadesc"].Value);
                    locacode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value);
                    itemcode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemcode"].Value);
                    itemdesc.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemdesc"].Value);
                    ShowStock();
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "H_LOCACODE")
                {
                    // H_LOCACODE always opens the help first and then validates exactly like
                    // LOCACODE.
                    DataGridView1.CurrentRow.Cells["locacode"].Value = HelpModule.HelpShow("locacode", Name, "", "locacode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    mQuery = "Select * from icloca" + DLLModule.sYearTag + " ";
                    mQuery = mQuery + "where (iscancel is null or iscancel<=0) and brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                    mQuery += "and (inactive is null or inactive<=0) ";
                    mQuery = mQuery + "and locacode=" + Conversions.ToString(Conversion.Val(DataGridView1.CurrentRow.Cells["locacode"].Value)) + " ";
                    locationTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                    txtMessage.Text = " ";
                    if (locationTable.Rows.Count <= 0)
                    {
                        if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value))) > 0)
                        {
                            txtMessage.Text = "Invalid Code, please enter a valid one!";
                            DataGridView1.CurrentCell.Selected = true;
                            Interaction.Beep();
                        }
                    }
                    else if (Information.IsDBNull(locationTable.Rows[0]["locacode"]))
                    {
                        if ((Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value))) > 0) && (M_RowIndex != (DataGridView1.Rows.Count - 1)))
                        {
                            txtMessage.Text = "Invalid Code, please enter a valid one!";
                            DataGridView1.CurrentCell.Selected = true;
                            Interaction.Beep();
                        }
                    }
                    else
                    {
                        DataGridView1.CurrentRow.Cells["locadesc"].Value = Interaction.IIf(Information.IsDBNull(locationTable.Rows[0]["locadesc"]), "", locationTable.Rows[0]["locadesc"]);
                    }
                    mlocacode_defa = Conversion.Val(DataGridView1["locacode", DataGridView1.CurrentCell.RowIndex].Value);
                    mlocadesc_defa = Conversions.ToString(DataGridView1.CurrentRow.Cells["locadesc"].Value);
                    locacode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value);
                    itemcode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemcode"].Value);
                    itemdesc.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemdesc"].Value);
                    ShowStock();
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "ITEMCODE")
                {
                    // For an ITEMCODE edit, typing "?" opens the item help. The pick sets MIsEdit,
                    // so the picked item is always loaded.
                    if (Operators.ConditionalCompareObjectEqual(DataGridView1.CurrentRow.Cells["itemcode"].Value, "?", false))
                    {
                        DataGridView1.CurrentRow.Cells["itemcode"].Value = HelpModule.HelpShow("itemcode", Name, "", "itemcode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                        MIsEdit = true;
                    }
                    // Without MIsEdit, the item is not looked up again and only the amount chain
                    // below is recomputed.
                    if (MIsEdit)
                    {
                        mQuery = "Select a.* ";
                        mQuery = mQuery + "from icitems" + DLLModule.sYearTag + " a ";
                        mQuery += "where (a.iscancel is null or a.iscancel<=0) ";
                        mQuery += "and (a.inactive is null or a.inactive<=0) ";
                        // Item codes are compared as numbers, so leading zeros or trailing text in
                        // the cell are dropped.
                        mQuery = mQuery + "and a.itemcode=" + Conversions.ToString(Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value)) + " ";
                        itemTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                        txtMessage.Text = " ";
                        // Description and reference code are blanked before the lookup, so a
                        // failed match leaves no values from the previous item.
                        DataGridView1.CurrentRow.Cells["itemdesc"].Value = " ";
                        DataGridView1.CurrentRow.Cells["refitemcode"].Value = "";
                        if (itemTable.Rows.Count <= 0)
                        {
                            // Validation is numeric. A code of 0, blank or non-numeric text raises
                            // no message.
                            if (Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value) > 0.0)
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else if (Information.IsDBNull(itemTable.Rows[0]["itemcode"]))
                        {
                            if ((Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value) > 0.0) && (M_RowIndex != (DataGridView1.Rows.Count - 1)))
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else
                        {
                            DataGridView1.CurrentRow.Cells["refitemcode"].Value = "";
                            // Each column is copied only when not DBNull. A null refitemcode or
                            // itemdesc leaves the blank set just above.
                            if (!Information.IsDBNull(itemTable.Rows[0]["refitemcode"]))
                            {
                                DataGridView1.CurrentRow.Cells["refitemcode"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["refitemcode"]));
                            }
                            DataGridView1.CurrentRow.Cells["itemdesc"].Value = "";
                            if (!Information.IsDBNull(itemTable.Rows[0]["itemdesc"]))
                            {
                                DataGridView1.CurrentRow.Cells["itemdesc"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["itemdesc"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["pkngunit"]))
                            {
                                // The unit is written both to the row and to the header box.
                                DataGridView1.CurrentRow.Cells["pkngunit"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["pkngunit"]));
                                pkngunit.Text = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["pkngunit"]));
                            }
                            // packsize and wtpunit boxes feed the quantity split and rebuild
                            // below. A null column leaves the box holding its earlier value.
                            if (!Information.IsDBNull(itemTable.Rows[0]["packsize"]))
                            {
                                packsize.Text = Conversions.ToString(Conversion.Val(itemTable.Rows[0]["packsize"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["wtpunit"]))
                            {
                                wtpunit.Text = Conversions.ToString(Conversion.Val(itemTable.Rows[0]["wtpunit"]));
                            }
                            // Rate and tax stay 0 when icitemrate has no active row for this
                            // branch and item.
                            taxPct = 0.0;
                            price = 0.0;
                            mQuery = "select * from icitemrate a ";
                            mQuery = mQuery + "where (a.iscancel is null or a.iscancel<=0) and a.brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                            mQuery = mQuery + "and a.itemcode=" + Conversions.ToString(Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value)) + " ";
                            rateTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                            // Only the first returned rate row is used.
                            if (rateTable.Rows.Count > 0)
                            {
                                if (!Information.IsDBNull(rateTable.Rows[0]["prprice"]))
                                {
                                    price = Conversion.Val(rateTable.Rows[0]["prprice"]);
                                }
                                if (!Information.IsDBNull(rateTable.Rows[0]["staxpct"]))
                                {
                                    taxPct = Conversion.Val(rateTable.Rows[0]["staxpct"]);
                                }
                            }
                            // Tax percent and rate are filled only when the cell is DBNull or 0.
                            // Values already typed on the row therefore survive a change of item.
                            if (Information.IsDBNull(DataGridView1.CurrentRow.Cells["staxpct"].Value) || (Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value) == 0.0))
                            {
                                DataGridView1.CurrentRow.Cells["staxpct"].Value = taxPct;
                            }
                            if (Information.IsDBNull(DataGridView1.CurrentRow.Cells["rate"].Value) || (Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value) == 0.0))
                            {
                                DataGridView1.CurrentRow.Cells["rate"].Value = price;
                            }
                        }
                    }
                    // The amount chain must run in this order, because each step reads cells
                    // written by the steps above it. For example, qty 10 at rate 12.5 gives amount
                    // 125.00. A discpct of 5 gives 6.25, which rounds to 6. A staxpct of 16 on 119
                    // gives 19.04, and netamnt is 138.04. An invdiscp of 2 gives invdisca 2.50.
                    DataGridView1.CurrentRow.Cells["amount"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["qty"].Value) * Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value), 2);
                    // The line discount is rounded to whole units with Math.Round's default
                    // to-even rule, so 6.25 becomes 6 and 2.5 becomes 2. The other figures keep
                    // two decimals.
                    DataGridView1.CurrentRow.Cells["discamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["discpct"].Value), 100.0), 0);
                    // Tax is charged on the amount after the line discount.
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    // invdisca is taken on the gross amount, before line discount and tax.
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                    // The header boxes mirror the row before ShowStock is called.
                    locacode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value);
                    itemcode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemcode"].Value);
                    itemdesc.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemdesc"].Value);
                    ShowStock();
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "H_ITEMCODE")
                {
                    // H_ITEMCODE always opens the help and forces MIsEdit. The item lookup and the
                    // amount chain below therefore always run, with the same steps as ITEMCODE.
                    DataGridView1.CurrentRow.Cells["itemcode"].Value = HelpModule.HelpShow("itemcode", Name, "", "itemcode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    MIsEdit = true;
                    if (MIsEdit)
                    {
                        mQuery = "Select a.* ";
                        mQuery = mQuery + "from icitems" + DLLModule.sYearTag + " a ";
                        mQuery += "where (a.iscancel is null or a.iscancel<=0) ";
                        mQuery += "and (a.inactive is null or a.inactive<=0) ";
                        mQuery = mQuery + "and a.itemcode=" + Conversions.ToString(Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value)) + " ";
                        itemTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                        txtMessage.Text = " ";
                        // The same clearing as for ITEMCODE, so a cancelled help leaves the row
                        // without description or reference code.
                        DataGridView1.CurrentRow.Cells["itemdesc"].Value = " ";
                        DataGridView1.CurrentRow.Cells["refitemcode"].Value = "";
                        if (itemTable.Rows.Count <= 0)
                        {
                            if (Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value) > 0.0)
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else if (Information.IsDBNull(itemTable.Rows[0]["itemcode"]))
                        {
                            if ((Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value) > 0.0) && (M_RowIndex != (DataGridView1.Rows.Count - 1)))
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else
                        {
                            DataGridView1.CurrentRow.Cells["refitemcode"].Value = "";
                            if (!Information.IsDBNull(itemTable.Rows[0]["refitemcode"]))
                            {
                                DataGridView1.CurrentRow.Cells["refitemcode"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["refitemcode"]));
                            }
                            DataGridView1.CurrentRow.Cells["itemdesc"].Value = "";
                            if (!Information.IsDBNull(itemTable.Rows[0]["itemdesc"]))
                            {
                                DataGridView1.CurrentRow.Cells["itemdesc"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["itemdesc"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["pkngunit"]))
                            {
                                DataGridView1.CurrentRow.Cells["pkngunit"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["pkngunit"]));
                                pkngunit.Text = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["pkngunit"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["packsize"]))
                            {
                                packsize.Text = Conversions.ToString(Conversion.Val(itemTable.Rows[0]["packsize"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["wtpunit"]))
                            {
                                wtpunit.Text = Conversions.ToString(Conversion.Val(itemTable.Rows[0]["wtpunit"]));
                            }
                            taxPct = 0.0;
                            price = 0.0;
                            mQuery = "select * from icitemrate a ";
                            mQuery = mQuery + "where (a.iscancel is null or a.iscancel<=0) and a.brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                            mQuery = mQuery + "and a.itemcode=" + Conversions.ToString(Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value)) + " ";
                            rateTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                            if (rateTable.Rows.Count > 0)
                            {
                                if (!Information.IsDBNull(rateTable.Rows[0]["prprice"]))
                                {
                                    price = Conversion.Val(rateTable.Rows[0]["prprice"]);
                                }
                                if (!Information.IsDBNull(rateTable.Rows[0]["staxpct"]))
                                {
                                    taxPct = Conversion.Val(rateTable.Rows[0]["staxpct"]);
                                }
                            }
                            if (Information.IsDBNull(DataGridView1.CurrentRow.Cells["staxpct"].Value) || (Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value) == 0.0))
                            {
                                DataGridView1.CurrentRow.Cells["staxpct"].Value = taxPct;
                            }
                            if (Information.IsDBNull(DataGridView1.CurrentRow.Cells["rate"].Value) || (Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value) == 0.0))
                            {
                                DataGridView1.CurrentRow.Cells["rate"].Value = price;
                            }
                        }
                    }
                    // Same amount chain and order as in the ITEMCODE branch.
                    DataGridView1.CurrentRow.Cells["amount"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["qty"].Value) * Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value), 2);
                    DataGridView1.CurrentRow.Cells["discamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["discpct"].Value), 100.0), 0);
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                    locacode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value);
                    itemcode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemcode"].Value);
                    itemdesc.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemdesc"].Value);
                    ShowStock();
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "REFITEMCODE")
                {
                    // For a REFITEMCODE edit, the item is found by its text reference code instead
                    // of the numeric item code.
                    if (Operators.ConditionalCompareObjectEqual(DataGridView1.CurrentRow.Cells["refitemcode"].Value, "?", false))
                    {
                        DataGridView1.CurrentRow.Cells["refitemcode"].Value = HelpModule.HelpShow("refitemcode", Name, "", "refitemcode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                        MIsEdit = true;
                    }
                    if (MIsEdit)
                    {
                        mQuery = "Select a.* ";
                        mQuery = mQuery + "from icitems" + DLLModule.sYearTag + " a ";
                        mQuery += "where (a.iscancel is null or a.iscancel<=0) ";
                        mQuery += "and (a.inactive is null or a.inactive<=0) ";
                        // The reference code is trimmed, with single quotes doubled so it stays
                        // inside the SQL string literal.
                        mQuery = mQuery + "and a.refitemcode='" + Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["refitemcode"].Value)).Replace("'", "''") + "' ";
                        itemTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                        txtMessage.Text = " ";
                        DataGridView1.CurrentRow.Cells["itemdesc"].Value = " ";
                        // itemcode is blanked before the lookup, so an unmatched reference code
                        // leaves the row without an item code. The old rate and tax still remain
                        // for the amount chain.
                        DataGridView1.CurrentRow.Cells["itemcode"].Value = "";
                        if (itemTable.Rows.Count <= 0)
                        {
                            // Validation here is by text length, so any non-blank reference code
                            // without a match is reported.
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["refitemcode"].Value))) > 0)
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else if (Information.IsDBNull(itemTable.Rows[0]["refitemcode"]))
                        {
                            if ((Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["refitemcode"].Value))) > 0) && (M_RowIndex != (DataGridView1.Rows.Count - 1)))
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else
                        {
                            DataGridView1.CurrentRow.Cells["itemcode"].Value = "";
                            if (!Information.IsDBNull(itemTable.Rows[0]["itemcode"]))
                            {
                                // The item code comes back trimmed text from the item row.
                                DataGridView1.CurrentRow.Cells["itemcode"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["itemcode"]));
                            }
                            DataGridView1.CurrentRow.Cells["itemdesc"].Value = "";
                            if (!Information.IsDBNull(itemTable.Rows[0]["itemdesc"]))
                            {
                                DataGridView1.CurrentRow.Cells["itemdesc"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["itemdesc"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["pkngunit"]))
                            {
                                DataGridView1.CurrentRow.Cells["pkngunit"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["pkngunit"]));
                                pkngunit.Text = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["pkngunit"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["packsize"]))
                            {
                                packsize.Text = Conversions.ToString(Conversion.Val(itemTable.Rows[0]["packsize"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["wtpunit"]))
                            {
                                wtpunit.Text = Conversions.ToString(Conversion.Val(itemTable.Rows[0]["wtpunit"]));
                            }
                            taxPct = 0.0;
                            price = 0.0;
                            mQuery = "select * from icitemrate a ";
                            mQuery = mQuery + "where (a.iscancel is null or a.iscancel<=0) and a.brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                            // The rate lookup uses the item code just copied from the matched item
                            // row.
                            mQuery = mQuery + "and a.itemcode=" + Conversions.ToString(Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value)) + " ";
                            rateTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                            if (rateTable.Rows.Count > 0)
                            {
                                if (!Information.IsDBNull(rateTable.Rows[0]["prprice"]))
                                {
                                    price = Conversion.Val(rateTable.Rows[0]["prprice"]);
                                }
                                if (!Information.IsDBNull(rateTable.Rows[0]["staxpct"]))
                                {
                                    taxPct = Conversion.Val(rateTable.Rows[0]["staxpct"]);
                                }
                            }
                            if (Information.IsDBNull(DataGridView1.CurrentRow.Cells["staxpct"].Value) || (Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value) == 0.0))
                            {
                                DataGridView1.CurrentRow.Cells["staxpct"].Value = taxPct;
                            }
                            if (Information.IsDBNull(DataGridView1.CurrentRow.Cells["rate"].Value) || (Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value) == 0.0))
                            {
                                DataGridView1.CurrentRow.Cells["rate"].Value = price;
                            }
                        }
                    }
                    // Same amount chain and order as in the ITEMCODE branch.
                    DataGridView1.CurrentRow.Cells["amount"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["qty"].Value) * Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value), 2);
                    DataGridView1.CurrentRow.Cells["discamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["discpct"].Value), 100.0), 0);
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                    locacode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value);
                    itemcode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemcode"].Value);
                    itemdesc.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemdesc"].Value);
                    ShowStock();
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "H_REFITEMCODE")
                {
                    // H_REFITEMCODE always opens the reference-code help first and then runs the
                    // REFITEMCODE steps.
                    DataGridView1.CurrentRow.Cells["refitemcode"].Value = HelpModule.HelpShow("refitemcode", Name, "", "refitemcode", checked((int)Math.Round(Conversion.Val(brancode.Text))), "");
                    MIsEdit = true;
                    if (MIsEdit)
                    {
                        mQuery = "Select a.* ";
                        mQuery = mQuery + "from icitems" + DLLModule.sYearTag + " a ";
                        mQuery += "where (a.iscancel is null or a.iscancel<=0) ";
                        mQuery += "and (a.inactive is null or a.inactive<=0) ";
                        mQuery = mQuery + "and a.refitemcode='" + Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["refitemcode"].Value)).Replace("'", "''") + "' ";
                        itemTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                        txtMessage.Text = " ";
                        DataGridView1.CurrentRow.Cells["itemdesc"].Value = " ";
                        // Cleared before the lookup, as in REFITEMCODE.
                        DataGridView1.CurrentRow.Cells["itemcode"].Value = "";
                        if (itemTable.Rows.Count <= 0)
                        {
                            if (Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["refitemcode"].Value))) > 0)
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else if (Information.IsDBNull(itemTable.Rows[0]["refitemcode"]))
                        {
                            if ((Strings.Len(Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["refitemcode"].Value))) > 0) && (M_RowIndex != (DataGridView1.Rows.Count - 1)))
                            {
                                txtMessage.Text = "Invalid Code, please enter a valid one!";
                                DataGridView1.CurrentCell.Selected = true;
                                Interaction.Beep();
                            }
                        }
                        else
                        {
                            DataGridView1.CurrentRow.Cells["itemcode"].Value = "";
                            if (!Information.IsDBNull(itemTable.Rows[0]["itemcode"]))
                            {
                                DataGridView1.CurrentRow.Cells["itemcode"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["itemcode"]));
                            }
                            DataGridView1.CurrentRow.Cells["itemdesc"].Value = "";
                            if (!Information.IsDBNull(itemTable.Rows[0]["itemdesc"]))
                            {
                                DataGridView1.CurrentRow.Cells["itemdesc"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["itemdesc"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["pkngunit"]))
                            {
                                DataGridView1.CurrentRow.Cells["pkngunit"].Value = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["pkngunit"]));
                                pkngunit.Text = Strings.Trim(Conversions.ToString(itemTable.Rows[0]["pkngunit"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["packsize"]))
                            {
                                packsize.Text = Conversions.ToString(Conversion.Val(itemTable.Rows[0]["packsize"]));
                            }
                            if (!Information.IsDBNull(itemTable.Rows[0]["wtpunit"]))
                            {
                                wtpunit.Text = Conversions.ToString(Conversion.Val(itemTable.Rows[0]["wtpunit"]));
                            }
                            taxPct = 0.0;
                            price = 0.0;
                            mQuery = "select * from icitemrate a ";
                            mQuery = mQuery + "where (a.iscancel is null or a.iscancel<=0) and a.brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
                            mQuery = mQuery + "and a.itemcode=" + Conversions.ToString(Conversion.Val(DataGridView1.CurrentRow.Cells["itemcode"].Value)) + " ";
                            rateTable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                            if (rateTable.Rows.Count > 0)
                            {
                                if (!Information.IsDBNull(rateTable.Rows[0]["prprice"]))
                                {
                                    price = Conversion.Val(rateTable.Rows[0]["prprice"]);
                                }
                                if (!Information.IsDBNull(rateTable.Rows[0]["staxpct"]))
                                {
                                    taxPct = Conversion.Val(rateTable.Rows[0]["staxpct"]);
                                }
                            }
                            if (Information.IsDBNull(DataGridView1.CurrentRow.Cells["staxpct"].Value) || (Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value) == 0.0))
                            {
                                DataGridView1.CurrentRow.Cells["staxpct"].Value = taxPct;
                            }
                            if (Information.IsDBNull(DataGridView1.CurrentRow.Cells["rate"].Value) || (Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value) == 0.0))
                            {
                                DataGridView1.CurrentRow.Cells["rate"].Value = price;
                            }
                        }
                    }
                    // Same amount chain and order as in the ITEMCODE branch.
                    DataGridView1.CurrentRow.Cells["amount"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["qty"].Value) * Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value), 2);
                    DataGridView1.CurrentRow.Cells["discamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["discpct"].Value), 100.0), 0);
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                    locacode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["locacode"].Value);
                    itemcode.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemcode"].Value);
                    itemdesc.Text = Conversions.ToString(DataGridView1.CurrentRow.Cells["itemdesc"].Value);
                    ShowStock();
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "QTY")
                {
                    // A negative quantity returns at once. qtyc, qtyp, the amounts and the totals
                    // keep their earlier values.
                    if (Conversion.Val(DataGridView1.CurrentRow.Cells["qty"].Value) < 0.0)
                    {
                        txtMessage.Text = "Negative Quantity is not allowed!";
                        DataGridView1.CurrentCell.Selected = true;
                        Interaction.Beep();
                        return;
                    }
                    // pkngunit decides how qty splits into cartons (qtyc) and pieces (qtyp).
                    // Matching is by trimmed upper-case text. Any other unit leaves both at 0.
                    unit = Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["pkngunit"].Value));
                    quantity = new decimal(Conversion.Val(DataGridView1.CurrentRow.Cells["QTY"].Value));
                    packSize = new decimal(Conversion.Val(packsize.Text));
                    weightPerUnit = new decimal(Conversion.Val(wtpunit.Text));
                    pieces = default(decimal);
                    cartons = default(decimal);
                    unit = Strings.UCase(unit);
                    // For SQM, cartons are qty divided by wtpunit, and the fraction times packsize
                    // gives pieces. For example, qty 10.5, wtpunit 1.44 and packsize 8 give
                    // 7.2917, rounded to 7.292. The fraction 0.292 × 8 = 2.336, so qtyc is 7 and
                    // qtyp is 2.
                    if (unit == "SQM")
                    {
                        area = quantity;
                        // A wtpunit of 0 makes calcDiv return 0, so both counts become 0.
                        cartons = new decimal(Math.Round(CommModule.calcDiv(Convert.ToDouble(area), Convert.ToDouble(weightPerUnit)), 3));
                        // The fraction is taken after rounding to three decimals, so it can fall
                        // just short of a whole piece. The ToInt32 rounding below brings it back.
                        pieces = decimal.Subtract(cartons, Conversion.Int(cartons));
                        pieces = Math.Round(decimal.Multiply(pieces, packSize), 3);
                        cartons = Conversion.Int(cartons);
                    }
                    else if (unit == "PCS")
                    {
                        cartons = default(decimal);
                        pieces = quantity;
                    }
                    else if (unit == "SET")
                    {
                        cartons = default(decimal);
                        pieces = quantity;
                    }
                    else if (unit == "BOX")
                    {
                        // For BOX, cartons are qty over packsize. For example, qty 25 with
                        // packsize 12 gives 2.0833, rounded to 2.083. Then 0.083 × 12 = 0.996,
                        // which becomes qtyp 1 with qtyc 2. A packsize of 0 gives 0 and 0.
                        cartons = new decimal(Math.Round(CommModule.calcDiv(Convert.ToDouble(quantity), Convert.ToDouble(packSize)), 3));
                        pieces = decimal.Subtract(cartons, Conversion.Int(cartons));
                        pieces = Math.Round(decimal.Multiply(pieces, packSize), 3);
                        cartons = Conversion.Int(cartons);
                    }
                    // Convert.ToInt32 rounds to the nearest integer, ties to even, instead of
                    // truncating. It throws on values outside the int range.
                    cartonCount = Convert.ToInt32(cartons);
                    pieceCount = Convert.ToInt32(pieces);
                    DataGridView1.CurrentRow.Cells["qtyc"].Value = cartonCount;
                    DataGridView1.CurrentRow.Cells["qtyp"].Value = pieceCount;
                    // The amount chain is recomputed from the typed qty, not from the rounded
                    // cartons and pieces.
                    DataGridView1.CurrentRow.Cells["amount"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["qty"].Value) * Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value), 2);
                    DataGridView1.CurrentRow.Cells["discamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["discpct"].Value), 100.0), 0);
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "QTYC")
                {
                    // QTYC rebuilds qty from the cartons and pieces on the row, the reverse of the
                    // QTY split.
                    unit = Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["pkngunit"].Value));
                    quantity = new decimal(Conversion.Val(DataGridView1.CurrentRow.Cells["QTY"].Value));
                    // Cartons and pieces are taken as typed, so fractional values carry into qty.
                    cartons = new decimal(Conversion.Val(DataGridView1.CurrentRow.Cells["QTYC"].Value));
                    pieces = new decimal(Conversion.Val(DataGridView1.CurrentRow.Cells["QTYP"].Value));
                    packSize = new decimal(Conversion.Val(packsize.Text));
                    weightPerUnit = new decimal(Conversion.Val(wtpunit.Text));
                    // The size of one piece is wtpunit over packsize. It is 0 when packsize is 0.
                    weightPerPiece = new decimal(CommModule.calcDiv(Convert.ToDouble(weightPerUnit), Convert.ToDouble(packSize)));
                    unit = Strings.UCase(unit);
                    if (unit == "SQM")
                    {
                        // For example, 7 cartons and 2 pieces with wtpunit 1.44 and packsize 8
                        // give 7 × 1.44 + 2 × 0.18 = 10.44.
                        quantity = decimal.Add(decimal.Multiply(cartons, weightPerUnit), decimal.Multiply(pieces, weightPerPiece));
                    }
                    else if (unit == "PCS")
                    {
                        // For example, 2 cartons at packsize 12 plus 1 piece give qty 25.
                        quantity = new decimal(Conversion.Val(cartons) * Convert.ToDouble(packSize));
                        quantity = decimal.Add(quantity, pieces);
                    }
                    else if (unit == "SET")
                    {
                        quantity = new decimal(Conversion.Val(cartons) * Convert.ToDouble(packSize));
                        quantity = decimal.Add(quantity, pieces);
                    }
                    else if (unit == "BOX")
                    {
                        quantity = new decimal(Conversion.Val(cartons) * Convert.ToDouble(packSize));
                        quantity = decimal.Add(quantity, pieces);
                    }
                    // Any unit other than these four leaves qty at the value read from the row. It
                    // is written back before the amount chain, so amount uses the rebuilt
                    // quantity.
                    DataGridView1.CurrentRow.Cells["QTY"].Value = quantity;
                    DataGridView1.CurrentRow.Cells["amount"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["qty"].Value) * Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value), 2);
                    DataGridView1.CurrentRow.Cells["discamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["discpct"].Value), 100.0), 0);
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "QTYP")
                {
                    // QTYP runs the same rebuild as QTYC.
                    unit = Strings.Trim(Conversions.ToString(DataGridView1.CurrentRow.Cells["pkngunit"].Value));
                    quantity = new decimal(Conversion.Val(DataGridView1.CurrentRow.Cells["QTY"].Value));
                    cartons = new decimal(Conversion.Val(DataGridView1.CurrentRow.Cells["QTYC"].Value));
                    pieces = new decimal(Conversion.Val(DataGridView1.CurrentRow.Cells["QTYP"].Value));
                    packSize = new decimal(Conversion.Val(packsize.Text));
                    weightPerUnit = new decimal(Conversion.Val(wtpunit.Text));
                    weightPerPiece = new decimal(CommModule.calcDiv(Convert.ToDouble(weightPerUnit), Convert.ToDouble(packSize)));
                    unit = Strings.UCase(unit);
                    if (unit == "SQM")
                    {
                        quantity = decimal.Add(decimal.Multiply(cartons, weightPerUnit), decimal.Multiply(pieces, weightPerPiece));
                    }
                    else if (unit == "PCS")
                    {
                        quantity = new decimal(Conversion.Val(cartons) * Convert.ToDouble(packSize));
                        quantity = decimal.Add(quantity, pieces);
                    }
                    else if (unit == "SET")
                    {
                        quantity = new decimal(Conversion.Val(cartons) * Convert.ToDouble(packSize));
                        quantity = decimal.Add(quantity, pieces);
                    }
                    else if (unit == "BOX")
                    {
                        quantity = new decimal(Conversion.Val(cartons) * Convert.ToDouble(packSize));
                        quantity = decimal.Add(quantity, pieces);
                    }
                    // qty is written before the amount chain, so amount uses the rebuilt quantity.
                    DataGridView1.CurrentRow.Cells["QTY"].Value = quantity;
                    DataGridView1.CurrentRow.Cells["amount"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["qty"].Value) * Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value), 2);
                    DataGridView1.CurrentRow.Cells["discamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["discpct"].Value), 100.0), 0);
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "RATE")
                {
                    // A negative rate returns at once. The amounts and the totals keep their
                    // earlier values.
                    if (Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value) < 0.0)
                    {
                        txtMessage.Text = "Negative Rate is not allowed!";
                        DataGridView1.CurrentCell.Selected = true;
                        Interaction.Beep();
                        return;
                    }
                    // Same amount chain and order as after an item change.
                    DataGridView1.CurrentRow.Cells["amount"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["qty"].Value) * Conversion.Val(DataGridView1.CurrentRow.Cells["rate"].Value), 2);
                    DataGridView1.CurrentRow.Cells["discamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["discpct"].Value), 100.0), 0);
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "AMOUNT")
                {
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "DISCPCT")
                {
                    // After a discpct edit, discamnt and everything after it in the chain are
                    // recomputed.
                    DataGridView1.CurrentRow.Cells["discamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["discpct"].Value), 100.0), 0);
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "DISCAMNT")
                {
                    // A typed discamnt is kept as entered, and only tax, net and invdisca follow
                    // from it.
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "STAXPCT")
                {
                    // After a tax percent edit, the tax is recomputed on amount less the line
                    // discount.
                    DataGridView1.CurrentRow.Cells["staxamnt"].Value = Math.Round((Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value)) * CommModule.Calc_Divide(Conversion.Val(DataGridView1.CurrentRow.Cells["staxpct"].Value), 100.0), 2);
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                }
                else if (DataGridView1.Columns[DataGridView1.CurrentCell.ColumnIndex].Name.ToUpper() == "STAXAMNT")
                {
                    // A typed staxamnt is kept, and only net and invdisca are recomputed.
                    DataGridView1.CurrentRow.Cells["netamnt"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) - Conversion.Val(DataGridView1.CurrentRow.Cells["discamnt"].Value) + Conversion.Val(DataGridView1.CurrentRow.Cells["staxamnt"].Value), 2);
                    DataGridView1.CurrentRow.Cells["invdisca"].Value = Math.Round(Conversion.Val(DataGridView1.CurrentRow.Cells["amount"].Value) * CommModule.calcDiv(Conversion.Val(DataGridView1.CurrentRow.Cells["invdiscp"].Value), 100.0), 2);
                }
                // Totals refresh after every branch, including columns with no branch. The only
                // exceptions are the negative quantity and negative rate returns.
                RefrTotal();
            }
        }
    }
}
