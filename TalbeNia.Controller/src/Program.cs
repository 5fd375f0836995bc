using System;
using System.Windows.Forms;
using Microsoft.Win32;
using TalbeNia.Service;
using TalbeNia.Shared;
using TalbeNia.View;

namespace TalbeNia.Controller
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            LocalText.SetLanguageByCurrentOption();
            // As on Windows, an exception in a click is shown and the program goes on.
            Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, LocalText.GetInstance().GetAppText("Idiom_ProgramName"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            MainController controller = new MainController(new MainFrame(), ReadUserLevel());
            Application.Run(controller.MainFrame);
        }

        /// <summary>
        /// The user level follows from the key AuthenticateUserDialog stored: Engineer when it is
        /// this machine's key, else None.
        /// </summary>
        public static UserInfo ReadUserLevel()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AuthenticateUserDialog.UserKeyPath))
            {
                string stored = key == null ? null : key.GetValue("UserKey") as string;
                uint serial = UserAuthentication.GetVolumeSerial("C");
                string expected = string.Format("{0,8:X8}", UserAuthentication.EncryptByTripleXor(serial, CRYPTO_METHOD.DECRYPT));
                return stored == expected ? UserInfo.Engineer : UserInfo.None;
            }
        }
    }
}
