using System;
using Microsoft.Win32;

namespace SharedResources {
    public static class AppUtils {
        public static void Xx(String serverPath) {
            // Opens the machine-wide Software key for writing, which needs the right permissions;
            // a null result becomes an exception.
            RegistryKey isswRk = Registry.LocalMachine.OpenSubKey("Software", true);

            if (isswRk == null) throw new Exception("Registry.LocalMachine.OpenSubKey(Software) ERROR");

            try {
                RegistryKey osswRk = isswRk.OpenSubKey("InterfaceSSH", true);

                if (osswRk == null) osswRk = isswRk.CreateSubKey("InterfaceSSH");

                if (osswRk == null) throw new Exception("Registry CreateSubKey ERROR");

                try {
                    osswRk.SetValue("ServerPath", serverPath);
                    osswRk.Flush();
                } finally {
                    osswRk.Close();
                }
            } finally {
                isswRk.Close();
            }
        }
    }
}
