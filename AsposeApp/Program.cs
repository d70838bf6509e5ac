/*
 * Starts the Windows Forms application on its main form and holds static version and title
 * strings.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace AsposeApp
{
    static class Program
    {
        /// <summary>
        /// Windows Forms and the COM components it uses need a single-threaded apartment on the
        /// main thread.
        /// </summary>
        [System.STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }

    public class Globalsettings
    {
        public static string VersionCode = "02.00.00";
        public static string VersionValue = "TestPro 2025 V2.0 Build2024.04.10";
        public static string AppTitle = "Phần mềm trộn đề thi trắc nghiệm " + VersionValue + " - FREE. (C) by RENVAREL 2024";
        public static string AboutDescription = "";
        public static string AdvertismentText = "Website: www.renvarel.example | FB: facebook.com/NorveVex";
        public static string AdvertismentLink = @"https://www.facebook.com/NorveVex";
    }

}
