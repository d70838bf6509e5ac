/*
 * Static version strings; the constructor does nothing.
 */
using System.Windows.Forms;
using System;


namespace TestPro2025_Lite
{
    public class Globalsettings
    {
        public Globalsettings()
        {

        }
        public static string VersionCode = "01.10.00";
        public static string VersionValue ="TestPro 2025 Version 1.1";
    }
}
