/*
 * Tests for the shared helpers. StringFunctions word, wrap and tag parsing must read the whole
 * input. getWindowsVersion must parse "major.minor" in any culture. FormResize.Resize must scale a
 * control that inherits the form's font only once, and a control with its own font by the same
 * ratio.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ZalleDor.Tests
{
    /// <summary>
    /// The text, path and window helpers every screen rests on.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void StringFunctions_ReadTheWholeInput()
        {
            // "AA" counts only as a whole word between spaces or at the ends. Inside "AAB" it does
            // not count.
            Assert.True(StringFunctions.InStringSpaceBeginningEndCheck("XX AAB AA", "AA"));
            Assert.False(StringFunctions.InStringSpaceBeginningEndCheck("XX AAB", "AA"));
            // Text shorter than the width of 80 comes back unchanged.
            Assert.Equal("abcdef ghi", StringFunctions.AddCarriageReturns("abcdef ghi", 80, " ", 3));
            // Without an opening tag there is no field. The next line shows the tag name is
            // matched regardless of case.
            Assert.Equal("", StringFunctions.ParseFieldInXMLRecord("12.5</PRICE>", "price"));
            Assert.Equal("12.5", StringFunctions.ParseFieldInXMLRecord("<Price>12.5</Price>", "price"));
        }

        [Fact]
        public void WindowsVersion_ReadsTheDotAsADecimalPointInAnyCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as the decimal mark. Parsing "10.0" with this culture
            // would misread it, so the expected value is parsed invariantly.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Version v = Environment.OSVersion.Version;
                Assert.Equal(double.Parse(v.Major + "." + v.Minor, CultureInfo.InvariantCulture), ApplicationPath.getWindowsVersion());
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void Resize_ScalesAnInheritedFontOnce()
        {
            Form f = new Form { Name = "frmInheritedFont", ClientSize = new Size(800, 520) };
            Label inherits = new Label { Name = "inherits", Size = new Size(100, 20) };
            Label own = new Label { Name = "own", Size = new Size(100, 20), Font = new Font("Arial", 10) };
            f.Controls.AddRange(new Control[] { inherits, own });
            // The display's height must differ from the designed 1040 for any scaling to happen.
            Assert.NotEqual(1040, Screen.PrimaryScreen.WorkingArea.Height);
            float formSize = f.Font.Size;
            FormResize.Resize(f, 0, 0, 800, 520, true, true, "", false);
            // The label with no font of its own follows the form's new size and is not scaled a
            // second time.
            Assert.Equal(f.Font.Size, inherits.Font.Size);
            // The label with its own 10 pt font grows by the same ratio as the form's font, to
            // three decimals.
            Assert.Equal(10 * f.Font.Size / formSize, own.Font.Size, 3);
            f.Dispose();
        }
    }
}
