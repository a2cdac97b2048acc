/*
 * Deletes one voucher's rows, matched by branch, voucher type and number, from the year-tagged
 * gllink table.
 */
using Microsoft.VisualBasic;
using MySqlConnector;

namespace OEUPDTSLS
{
    public static class ADGLLink
    {
        public static void RemoveGLLink(string brancode, string vochtype, string vochno)
        {
            // Val reads the leading number of brancode, so "12A" gives 12 and an empty code gives
            // 0.
            DBFunctions.exec_sql(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, "Delete from gllink" + DLLModule.sYearTag + " where brancode=@brancode and vochtype=@vochtype and vochno=@vochno",
                new MySqlParameter("@brancode", Conversion.Val(brancode)), new MySqlParameter("@vochtype", vochtype), new MySqlParameter("@vochno", vochno));
        }
    }
}
