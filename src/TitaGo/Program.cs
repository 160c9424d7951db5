/*
 * Disables one fixed Today item and enables the one the current user has selected, then notifies
 * the desktop window that settings changed.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;


namespace TitaGo
{
    class Program
    {
        public const int HWND_BROADCAST = 0xffff;
        public const int WM_WININICHANGE = 0x001A;

        [DllImport("coredll.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("coredll.dll")]
        private static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);


        static void Main(string[] args)
        {
            RegistryKey rootKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Today\\Max", true);
            // Falls back to the quoted default name when the key or value is missing; the quotes
            // become part of the item key path.
            string strToday = rootKey != null ? (string)rootKey.GetValue("Today", "\"Windows Default\"") : "\"Windows Default\"";
            strToday = "Software\\Microsoft\\Today\\Items\\" + strToday;
      

            rootKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Today\\Items\\TouchFLO 3D", true);
            if (rootKey == null)
            {
                rootKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Today\\Items\\HTC Sense", true);
                // Returns with nothing changed when neither fixed item key exists.
                if (rootKey == null)
                    return;
            }

            rootKey.SetValue("Enabled", 0, RegistryValueKind.DWord);

            // A missing selected item key makes OpenSubKey return null, so SetValue throws; the
            // exception is swallowed and the notification still runs.
            try
            {
                rootKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strToday, true);
                rootKey.SetValue("Enabled", 1, RegistryValueKind.DWord);
            }
            catch
            {
            }

            // Runs after the registry writes.
            SendMessage(GetDesktopWindow(), WM_WININICHANGE, 242, 0);
        }
    }
} 
