/*
 * Registers the phoenixgame URL scheme under HKEY_CLASSES_ROOT, so Windows starts the launcher
 * with the full URL as its argument.
 */
using Microsoft.Win32;
using PhoenixSimpleLauncher.Properties;
using System.Windows.Forms;

namespace PhoenixSimpleLauncher {
    class RegisterProtocol {

        public static void register(string path)
        {
            RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey("phoenixgame");
            
            // An existing key is left as it is, including its command path.
            if (registryKey == null)
            {
                registryKey = Registry.ClassesRoot.CreateSubKey("phoenixgame");
                registryKey.SetValue(string.Empty, "URL: phoenixgame://startGame");
                registryKey.SetValue("URL Protocol", string.Empty);
                using (RegistryKey command = registryKey.CreateSubKey("shell\\open\\command"))
                    command.SetValue(string.Empty, path + " %1");
            }
            registryKey.Close();
        }

    }
}
