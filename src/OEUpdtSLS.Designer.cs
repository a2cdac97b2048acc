using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace OEUPDTSLS
{
    public partial class OEUpdtSLS : global::System.Windows.Forms.Form
    {
        private void PopulateDataGridView()
        {
            DataGridView1.Rows.Clear();
            SetupGridView1();
            mQuery = "select a.*,b.locadesc,c.itemdesc,c.refitemcode,c.pkngunit ";
            mQuery = mQuery + "from ((ictran a ";
            mQuery = mQuery + "left join icloca b on b.brancode=a.brancode and b.locacode=a.locacode) ";
            mQuery = mQuery + "left join icitems c on c.itemcode=a.itemcode) ";
            mQuery = mQuery + "where a.brancode=" + Conversions.ToString(Conversion.Val(brancode.Text)) + " ";
            var withBlock = this;
            withBlock.mQuery = mQuery + "and a.vochtype='" + Strings.Trim(vochtype.Text).Replace("'", "''") + "' and a.vochno='" + Strings.Trim(vochno.Text).Replace("'", "''") + "' ";
            mQuery = mQuery + "order by a.brancode,a.vochtype,a.vochno,a.tranno ";
            DataTable dtable = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
            var loopTo = checked(dtable.Rows.Count - 1);
            for (int Count = 0; Count <= loopTo; Count++)
            {
                if (!Information.IsDBNull(dtable.Rows[Count]["itemcode"]))
                {
                    string[] row = new[] { Conversions.ToString(checked(Count + 1)), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["locacode"]), 0, dtable.Rows[Count]["locacode"])), "", Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["locadesc"]), " ", dtable.Rows[Count]["locadesc"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["itemcode"]), "", dtable.Rows[Count]["itemcode"])), "", Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["refitemcode"]), " ", dtable.Rows[Count]["refitemcode"])), "", Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["itemdesc"]), " ", dtable.Rows[Count]["itemdesc"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["pkngunit"]), " ", dtable.Rows[Count]["pkngunit"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["qty"]), 0, dtable.Rows[Count]["qty"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["qtyc"]), 0, dtable.Rows[Count]["qtyc"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["qtyp"]), 0, dtable.Rows[Count]["qtyp"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["rate"]), 0, dtable.Rows[Count]["rate"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["amount"]), 0, dtable.Rows[Count]["amount"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["discpct"]), 0, dtable.Rows[Count]["discpct"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["discamnt"]), 0, dtable.Rows[Count]["discamnt"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["staxpct"]), 0, dtable.Rows[Count]["staxpct"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["staxamnt"]), 0, dtable.Rows[Count]["staxamnt"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["netamnt"]), 0, dtable.Rows[Count]["netamnt"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["invdiscp"]), 0, dtable.Rows[Count]["invdiscp"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["invdisca"]), 0, dtable.Rows[Count]["invdisca"])), Conversions.ToString(Interaction.IIf(Information.IsDBNull(dtable.Rows[Count]["batchid"]), "", dtable.Rows[Count]["batchid"])) };
                    DataGridView1.Rows.Add((object[])row);
                }
            }
        }

        private void DataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
        }

        private void DataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((int)AddMode < 1)
            {
                return;
            }

            Datagridupdate1(Conversions.ToDouble(e.RowIndex), false, false);
        }

        private void DataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if ((int)AddMode < 1)
            {
                return;
            }

            Datagridupdate1(Conversions.ToDouble(e.RowIndex), false, true);
        }

        private void DataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)AddMode < 1)
            {
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.F2:
                    {
                        Datagridupdate1(Conversions.ToDouble("0"), true, true);
                        break;
                    }
            }
        }

        private void DataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            RefrTotal();
        }
    }
}
