/*
 * Runs parameterized MySQL statements on a new connection per call: getdata fills a DataTable from
 * a query, and exec_sql runs a command and reports failure as text. dsnCompStr must be set before
 * the first call.
 */
using System;
using System.Data;
using MySqlConnector;

namespace OEUPDTSLS
{
    public static class DBFunctions
    {
        public static string dsnCompType = "MySql";
        public static string dsnCompStr = "";

        public static DataTable getdata(string type, string connStr, string query, params MySqlParameter[] parameters)
        {
            var theDataTable = new DataTable();
            using (var theConnection = new MySqlConnection(connStr))
            using (var theCommand = new MySqlCommand(query, theConnection))
            {
                theCommand.Parameters.AddRange(parameters);
                // Fill opens and closes the connection itself, so no Open is needed; errors reach
                // the caller as exceptions.
                new MySqlDataAdapter(theCommand).Fill(theDataTable);
            }
            return theDataTable;
        }

        public static string exec_sql(string type, string connStr, string query, params MySqlParameter[] parameters)
        {
            // An empty return means success, and any exception becomes its message, so callers
            // must check the returned text.
            try
            {
                using (var theConnection = new MySqlConnection(connStr))
                using (var theCommand = new MySqlCommand(query, theConnection))
                {
                    theCommand.Parameters.AddRange(parameters);
                    theConnection.Open();
                    theCommand.ExecuteNonQuery();
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
