/*
 * Checks in the live HKEY_LOCAL_MACHINE hive that ServerPath takes each call's argument, first on
 * a new key, then on an existing one.
 */
using Microsoft.Win32;
using SharedResources;
using Xunit;

public class AppUtilsTests {
    [Fact]
    public void XxCreatesTheKeyThenReplacesTheServerPath() {
        // Passing false keeps an absent key from throwing.
        Registry.LocalMachine.DeleteSubKeyTree(@"Software\InterfaceSSH", false);

        AppUtils.Xx("/srv/first");
        Assert.Equal("/srv/first", Registry.LocalMachine.OpenSubKey(@"Software\InterfaceSSH").GetValue("ServerPath"));

        AppUtils.Xx("/srv/second");
        Assert.Equal("/srv/second", Registry.LocalMachine.OpenSubKey(@"Software\InterfaceSSH").GetValue("ServerPath"));
    }
}
