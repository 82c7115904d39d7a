using System.Collections.Generic;
using System.Windows.Forms;
using elmeTia.Controls.Utilities.Scanner.KeyboardScanner.View;
using Xunit;

namespace elmeTia.Tests
{
    public class MainWindowTests
    {
        private class TestScanner : Cl_KeyboardScanner
        {
            public void KeyUp(Keys vrpKey)
            {
                OnKeyUp(new KeyEventArgs(vrpKey));
            }
        }

        [Theory]
        [InlineData("", "12345", "12345")]
        [InlineData("#", "#12345", "12345")]
        [InlineData("#", "12345", "12345")]
        public void ScannerRaisesCodeOnceWithoutPrefixAndSuffix(string vrpPrefix, string vrpTyped, string vrpExpected)
        {
            using (TestScanner vrlScanner = new TestScanner { Prefix = vrpPrefix })
            {
                List<string> vrlCodes = new List<string>();
                vrlScanner.CodeScanned += (s, e) => vrlCodes.Add(e.ScannedCode);

                vrlScanner.Text = vrpTyped;
                vrlScanner.KeyUp(Keys.D5);
                vrlScanner.Text = vrpTyped;
                vrlScanner.KeyUp(Keys.Enter);

                Assert.Equal(new[] { vrpExpected }, vrlCodes);
                Assert.Equal(string.Empty, vrlScanner.Text);
            }
        }
    }
}
