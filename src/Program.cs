/*
 * Entry point: reads the dsnComp connection string from the app config, takes the OS user name as
 * the user id, then runs the sales form.
 */
using System;
using System.Configuration;
using System.Windows.Forms;

namespace OEUPDTSLS
{
    internal static class Program
    {
        [STAThread]
        internal static void Main()
        {
            DBFunctions.dsnCompStr = ConfigurationManager.ConnectionStrings["dsnComp"].ConnectionString;
            DLLModule.sUserId = Environment.UserName;
            Application.EnableVisualStyles();
            Application.Run(new OEUpdtSLS());
        }
    }
}
