/*
 * Starts the Windows Forms application. It sets the working directory, fills AppInfo with fixed
 * values, loads each settings store in a fixed order and runs FormMain until the main window
 * closes. An exception thrown inside the try block, during setup or while the form runs, is shown
 * in a FormError dialog. The log is closed in the finally block on both paths.
 */
using System;
using System.Windows.Forms;
using BELLERO;

namespace Pellera
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its message loop and COM-based
        /// dialogs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // This runs before the try, so a failure here never reaches the FormError handler
            // below.
            BELLERO.AppUtil.SetSafeCurrentDirectory();

            try
            {
                Application.EnableVisualStyles();
                // Must run before any window is created; the framework throws if a window already
                // exists.
                Application.SetCompatibleTextRenderingDefault(false);

                //-------------------------------------------

                AppInfo.SetDefault();
                AppInfo.TestDays = 30;
                AppInfo.UniqueText = "7D32659F_E459_47db_A7BC_B51B1CD854D8";
                AppInfo.PublicKey = "<RSAKeyValue><Modulus>443c8IDoOsKElp40prxtWhQ6vthsf1uEwDyUm6NmNefsrr7KC9hgJ6ZnVjLIGoZ1eNPLg6WFB1a/tG0G88TKfSljCsJtAkvwWI3FYPGL9ZOjEtdh6PJaJhd9+ghFNSsGNlJkG5b2lovKE0g0COTXPqvuNTLi6FGAr6+FCDwwOHM=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                AppInfo.Hash = "/2OHsrK0mg/7p7uc3P5fwsiAg6c=";

                //-------------------------------------------

                Context.Get.RaiseException();

                StartTime.Init();
                // Opened here and closed in finally, so the log stays open for the whole run,
                // including Application.Run.
                BELLERO.Log.OpenInApplicationData("log.txt");

                BELLERO.RegistManager.Get.LoadSettings(null);

                Settings.Get.LoadSettings(null);
                OpenHistory.Get.LoadSettings(null);
                SearchHistory.Get.LoadSettings(null);

                FolderFirstFiles.LoadSettings(null);
                FnameFilterSetting.Get.LoadSettings(null);
                FolderFnameFilterSetting.Get.LoadSettings(null);

                // Runs after Settings.Get.LoadSettings, so PeriodManager receives the instance
                // that already holds the loaded values.
                BELLERO.PeriodManager.Get.Init(Settings.Get);

                // Called only after every store is loaded, so the thread manager reacts to the
                // loaded settings.
                ThreadManager.Get.OnChangeSettings();

                AppInfo.Image32 = Properties.Resources._32;
                AppInfo.Image48 = Properties.Resources._48;

                AppInfo.DisplayName = Properties.Resources.StringDisplayName;
                AppInfo.RegistUrl = Properties.Resources.StringRegistUrl;
                AppInfo.ExpiredText = Properties.Resources.StringRegistExpired;
                AppInfo.RemainText = Properties.Resources.StringRegistRemain;

                // Blocks until the main form closes; the finally block runs only after that.
                Application.Run(new FormMain());
            }
            catch (Exception e)
            {
                // The dialog gets a null owner and empty text, so only the exception supplies its
                // content.
                new FormError().ShowDialog(null, "", e);
            }
            finally
            {
                Log.Close();
            }
        }
    }
}
