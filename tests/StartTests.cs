using System;
using Microsoft.Win32;
using Xunit;

namespace CalbeZo.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Mono keeps the current user's registry under HOME, which test.sh points at a
        /// temporary folder; without the key, this is a first start.
        /// </summary>
        [Fact]
        public void FirstStartWritesTheSerialAndOpensTheLicenceWindow()
        {
            Registry.CurrentUser.DeleteSubKeyTree("CYVELORTech", false);
            string shown = null;
            Module2.Lic.Load += (s, e) => { shown = Module2.Lic.Controls[0].Text; Module2.Lic.BeginInvoke((Action)Module2.Lic.Close); };

            Module2.Main();

            RegistryKey key = Registry.CurrentUser.OpenSubKey("CYVELORTech");
            string serial = (string)key.GetValue("MCTCSerial");
            Assert.Matches("^11102[0-9]{14}$", serial);
            Assert.Contains(serial, shown);
            Assert.Equal("0", key.GetValue("MCTCCnt"));
            Assert.NotEmpty((string)key.GetValue("MCTCPath"));
            Assert.NotEmpty((string)key.GetValue("MCTCDt"));
        }
    }
}
