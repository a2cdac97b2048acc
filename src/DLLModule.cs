using System;

namespace OEUPDTSLS
{
    public static class DLLModule
    {
        public static string sDTDefaultFMT = "yyyy/MM/dd";
        public static string sYearTag = "";
        // Stand-in for the larger program's sign-in: the start sets the OS user name.
        public static string sUserId = "";
        public static bool SelectPickDate;
        public static DateTime sPickDate;
    }
}
