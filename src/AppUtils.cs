/*
 * Writes a server path into the local machine registry as the ServerPath value under
 * Software\InterfaceSSH, creating that subkey when it is absent and closing both keys even if a
 * later step throws.
 */
using System;
using Microsoft.Win32;

namespace SharedResources {
    public static class AppUtils {
        public static void Xx(String serverPath) {
            // Opened writable because CreateSubKey and SetValue below need a writable parent key;
            // a null result becomes an exception.
            RegistryKey softwareKey = Registry.LocalMachine.OpenSubKey("Software", true);

            if (softwareKey == null) throw new Exception("Registry.LocalMachine.OpenSubKey(Software) ERROR");

            try {
                RegistryKey interfaceSshKey = softwareKey.OpenSubKey("InterfaceSSH", true);

                if (interfaceSshKey == null) interfaceSshKey = softwareKey.CreateSubKey("InterfaceSSH");

                if (interfaceSshKey == null) throw new Exception("Registry CreateSubKey ERROR");

                try {
                    interfaceSshKey.SetValue("ServerPath", serverPath);
                    interfaceSshKey.Flush();
                } finally {
                    interfaceSshKey.Close();
                }
            } finally {
                softwareKey.Close();
            }
        }
    }
}
