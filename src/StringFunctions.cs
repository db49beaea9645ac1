using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Http;
using System.Linq;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace ZalleDor
{
        #region String Functions
        /// <summary>
        /// Every member is static, and the class holds no instance state.
        /// </summary>
        public class StringFunctions
        {
                /// <summary>
                /// This lock is shared by every locked method in this class, so those calls run one
                /// at a time across all threads. Monitor locks are re-entrant, so a locked method
                /// can call another on the same thread without deadlock, as the two-character hex
                /// decoders do.
                /// </summary>
                private static Object lockThis = new Object();

                /// <summary>
                /// Capitalize keypress
                /// </summary>
                /// <param name="e"></param>
                /// <returns>KeyPressEventArgs</returns>
                public static KeyPressEventArgs CapitalForce(KeyPressEventArgs e)
                {
                        // 97..122 is 'a'..'z', and subtracting 32 gives 'A'..'Z'. Only ASCII
                        // letters change; accented letters pass through unchanged.
                        if (e.KeyChar >= 97 && e.KeyChar <= 122)
                        {
                                int keyVal;
                                keyVal = Convert.ToInt32(e.KeyChar);
                                keyVal = keyVal - 32;
                                e.KeyChar = (char)keyVal;
                        }
                        return e;
                }

                /// <summary>
                /// Capitalize keypress and disable non-alpha characters
                /// </summary>
                /// <param name="e"></param>
                /// <param name="beep"></param>
                /// <returns>KeyPressEventArgs</returns>
                public static KeyPressEventArgs CapitalForceLettersOnly(KeyPressEventArgs e, Boolean beep)
                {
                        //Dissallow Number characters
                        if (e.KeyChar > 47 && e.KeyChar < 59)
                        {
                                // KeyChar becomes 0 here, so the capitalising test below leaves it
                                // alone.
                                e.KeyChar = (char)0;
                                e.Handled = true;
                                if (beep == true) System.Media.SystemSounds.Beep.Play();
                        }
                        //Capitalize lower case characters
                        if (e.KeyChar >= 97 && e.KeyChar <= 122)
                        {
                                int keyVal;
                                keyVal = Convert.ToInt32(e.KeyChar);
                                keyVal = keyVal - 32;
                                e.KeyChar = (char)keyVal;
                        }
                        return e;
                }

                /// <summary>
                /// Force lower case on keypress
                /// </summary>
                /// <param name="e"></param>
                /// <returns>KeyPressEventArgs</returns>
                public static KeyPressEventArgs LowerCaseForce(KeyPressEventArgs e)
                {
                        // 65..90 is 'A'..'Z', and adding 32 gives lower case. Other characters,
                        // accented ones included, pass through unchanged.
                        if (e.KeyChar >= 65 && e.KeyChar <= 90)
                        {
                                int keyVal;
                                keyVal = Convert.ToInt32(e.KeyChar);
                                keyVal = keyVal + 32;
                                e.KeyChar = (char)keyVal;
                        }
                        return e;
                }

                /// <summary>
                /// Disable non-numeric characters
                /// </summary>
                /// <param name="e"></param>
                /// <param name="beep"></param>
                /// <returns>KeyPressEventArgs</returns>
                public static KeyPressEventArgs NumberForce(KeyPressEventArgs e, Boolean beep, bool convertToCutNumber = false)
                {
                        //Checks for Backspace and Carriage Return also
                        if (e.KeyChar != (char)8 && e.KeyChar != (char)13)
                        {
                            // The mapping runs before the digit test, so mapped letters are
                            // accepted as digits and other letters are still blocked.
                            if (convertToCutNumber)
                                e.KeyChar = ((char)ConvertToCutNumbers( e));

                            // Setting KeyChar to 0 and Handled to true both stop the key from
                            // reaching the text.
                            if (e.KeyChar < '0' | e.KeyChar > '9')
                                {
                                        e.KeyChar = (char)0;
                                        e.Handled = true;
                                        if (beep == true) System.Media.SystemSounds.Beep.Play();
                                }
                        }

                        return e;
                }

                /// <summary>
                /// Disable non-numeric characters, with accepting a decimal point
                /// </summary>
                /// <param name="e"></param>
                /// <param name="beep"></param>
                /// <returns>KeyPressEventArgs</returns>
                public static KeyPressEventArgs NumberForceDecimal(KeyPressEventArgs e, Boolean beep)
                {
                        //Checks for Backspace and Carriage Return also
                        if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != '.' && e.KeyChar != '-')
                        {
                                // The filter checks one key at a time, so '.' and '-' pass at any
                                // position and any number of times.
                                if (e.KeyChar < '0' | e.KeyChar > '9')
                                {
                                        e.KeyChar = (char)0;
                                        e.Handled = true;
                                        if (beep == true) System.Media.SystemSounds.Beep.Play();
                                }
                        }
                        return e;
                }

                public static KeyPressEventArgs NumberForceDecimalComma(KeyPressEventArgs e, Boolean beep)
                {
                        //Checks for Backspace and Carriage Return also
                        if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != '.' && e.KeyChar != '-' && e.KeyChar != ',')
                        {
                                // Same rule as NumberForceDecimal, with ',' also passing anywhere.
                                if (e.KeyChar < '0' | e.KeyChar > '9')
                                {
                                        e.KeyChar = (char)0;
                                        e.Handled = true;
                                        if (beep == true) System.Media.SystemSounds.Beep.Play();
                                }
                        }
                        return e;
                }

                public static KeyPressEventArgs NumberForceDateTime(KeyPressEventArgs e, Boolean beep)
                {
                        //Checks for Backspace and Carriage Return also
                        if (e.KeyChar != (char)8 && e.KeyChar != (char)13)
                        {
                                // '/' to ':' spans '/', the ten digits and ':', which covers text
                                // such as 12/31 and 23:59.
                                if (e.KeyChar < '/' | e.KeyChar > ':')
                                {
                                        e.KeyChar = (char)0;
                                        e.Handled = true;
                                        if (beep == true) System.Media.SystemSounds.Beep.Play();
                                }
                        }
                        return e;
                }

                public static KeyPressEventArgs NumberForceDash(KeyPressEventArgs e, Boolean beep)
                {
                        //Checks for Backspace and Carriage Return also
                        if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != '-')
                        {
                                // '-' passes at any position and any number of times.
                                if (e.KeyChar < '0' | e.KeyChar > '9')
                                {
                                        e.KeyChar = (char)0;
                                        e.Handled = true;
                                        if (beep == true) System.Media.SystemSounds.Beep.Play();
                                }
                        }
                        return e;
                }

                public static int ConvertToCutNumbers(KeyPressEventArgs e)
                {
                        // Maps letters of either case to digit characters: T→0, A→1, U→2, V→3,
                        // E→5, G→7, D→8, N→9. Any other key is returned unchanged.
                        int keynumber = e.KeyChar; //e.KeyChar is assigned as Char so it has to be assigned to an int
                        if (e.KeyChar == 'T' || e.KeyChar == 't') keynumber = 48; //Convert to CUT numbers for contests that require them
                        else if (e.KeyChar == 'A' || e.KeyChar == 'a') keynumber = 49; //Convert to CUT numbers for contests that require them
                        else if (e.KeyChar == 'U' || e.KeyChar == 'u') keynumber = 50; //Convert to CUT numbers for contests that require them
                        else if (e.KeyChar == 'V' || e.KeyChar == 'v') keynumber = 51; //Convert to CUT numbers for contests that require them
                        else if (e.KeyChar == 'E' || e.KeyChar == 'e') keynumber = 53; //Convert to CUT numbers for contests that require them
                        else if (e.KeyChar == 'G' || e.KeyChar == 'g') keynumber = 55; //Convert to CUT numbers for contests that require them
                        else if (e.KeyChar == 'D' || e.KeyChar == 'd') keynumber = 56; //Convert to CUT numbers for contests that require them
                        else if (e.KeyChar == 'N' || e.KeyChar == 'n') keynumber = 57; //Convert to CUT numbers for contests that require them
                        return keynumber;
                }

                /// <summary>
                /// Disable single and double quote characters
                /// </summary>
                /// <param name="e"></param>
                /// <param name="beep"></param>
                /// <returns>KeyPressEventArgs</returns>
                public static KeyPressEventArgs CheckForNastyCharacters(KeyPressEventArgs e, Boolean beep)
                {
                        if (e.KeyChar == '\'' | e.KeyChar == '"')
                        {
                                e.KeyChar = (char)0;
                                e.Handled = true;
                                if (beep == true) System.Media.SystemSounds.Beep.Play();
                        }
                        return e;
                }

                /// <summary>
                /// Makes sure that a string is in a properly formatted date string
                /// </summary>
                /// <param name="d"></param>
                /// <returns>string</returns>
                public static string DateSlashEnsure(string d)
                {
                        if (d != null)
                        {
                                // Digits and letters are kept and every other character becomes
                                // '/', so "5-6.7" gives "5/6/7". The comparisons use the current
                                // culture's string order, not character codes. A null input is
                                // returned as null.
                                string dsStr = "";
                                for (int j = 0; j < d.Length; j++)
                                {
                                        string c = d.Substring(j, 1);
                                        int LowAnsiValue = c.CompareTo("0");
                                        int HighAnsiValue = c.CompareTo("9");
                                        if (LowAnsiValue > -1 && HighAnsiValue < 1) dsStr += c;
                                        else
                                        {
                                                LowAnsiValue = c.CompareTo("a");
                                                HighAnsiValue = c.CompareTo("Z");
                                                if (LowAnsiValue > -1 && HighAnsiValue < 1) dsStr += c;
                                                else dsStr += "/"; //Any special characters
                                        }
                                }
                                return dsStr;
                        }
                        else
                                return d;
                }

                /// <summary>
                /// Checks to make sure a string in Textbox is a numeric value
                /// </summary>
                /// <param name="t"></param>
                /// <param name="DefaultIfNotDouble"></param>
                /// <param name="ShowMessageBox"></param>
                /// <param name="KeepFocusOnControl"></param>
                /// <returns></returns>
                public static double CheckForNumericOnleave(Control t, double DefaultIfNotDouble, Boolean ShowMessageBox, Boolean KeepFocusOnControl)
                {
                        double retVal = 0.0;
                        // Parsing uses the current culture, so the accepted decimal separator
                        // follows the user's regional settings. On failure the message shows the
                        // rejected text before the box is reset.
                        Boolean status = Double.TryParse(t.Text, out retVal);
                        if (status) return retVal;
                        else
                        {
                                if (ShowMessageBox) MessageBox.Show(t.Text + " is not a numeric value.  Please enter a numeric value.", "Invalid Value", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                if (KeepFocusOnControl) t.Focus();
                                t.Text = DefaultIfNotDouble.ToString();
                                return DefaultIfNotDouble;
                        }
                }

                /// <summary>
                /// Pulls a computer name out of a UNC path
                /// </summary>
                /// <param name="s"></param>
                /// <returns></returns>
                public static string GetPCNameFromFilePath(string s)
                {
                        try
                        {
                                // Example: \\server\share\file.txt gives "server". The first
                                // double backslash anywhere counts. A name with no backslash after
                                // it, or a null path, gives "".
                                int pos1 = s.IndexOf("\\\\");
                                int pos2 = 0;
                                if (pos1 > -1)
                                {
                                        pos2 = s.IndexOf("\\", pos1 + 2);
                                        if (pos2 > pos1) return s.Substring(pos1 + 2, pos2 - (pos1 + 2));
                                }

                        }
                        catch { }

                        return "";
                }

                /// <summary>
                /// Extracts a fileName from a given file path
                /// </summary>
                /// <param name="s"></param>
                /// <returns></returns>
                public static string GetFileNameFromFilePath(string s)
                {
                        Console.WriteLine("Received file path " + s);
                        try
                        {
                                string returnStr = "";
                                // Walks back from the end to the last '\' or '/'. Example:
                                // C:\dir\a.txt gives "a.txt". A trailing separator gives "", and
                                // input with no separator also gives "", because only the
                                // separator branch returns the collected text.
                                for (int j = s.Length - 1; j > -1; j--)
                                {
                                        if (s.Substring(j, 1) != "\\" && s.Substring(j, 1) != "/") returnStr = s.Substring(j, 1) + returnStr;
                                        else return returnStr;
                                }

                        }
                        catch { }
                        return "";
                }

                /// <summary>
                /// Checks to see if a string can convert to a valid DateTime
                /// </summary>
                /// <param name="q"></param>
                /// <returns></returns>
                public static Boolean CheckValidDateTime(string q)
                {
                        // TryParse overwrites this initial value, so it has no effect on the
                        // result. Parsing uses the current culture.
                        DateTime d = Convert.ToDateTime("1900/01/01");
                        Boolean retVal = DateTime.TryParse(q, out d);
                        return retVal;
                }

                /// <summary>
                /// Right Justify a bunch of tabs in a string
                /// </summary>
                /// <param name="StartingString"></param>
                /// <param name="EndingString"></param>
                /// <param name="tab"></param>
                /// <returns></returns>
                public static string TabRightJustify(string StartingString, string EndingString, int tab)
                {
                        string TabStr = "";
                        // Pads so that StartingString followed by the result ends at column tab;
                        // the result excludes StartingString. Example: "AB", "12", tab 10 gives 6
                        // spaces then "12", for 10 columns in all. If StartingString is already
                        // too long, no spaces are added.
                        for (int j = StartingString.Length; j < tab - EndingString.Length; j++)
                        {
                                TabStr = TabStr + " ";
                        }
                        TabStr += EndingString;
                        return TabStr;
                }

                /// <summary>
                /// Left justify a bunch of tabs in a string
                /// </summary>
                /// <param name="StartingString"></param>
                /// <param name="EndingString"></param>
                /// <param name="tab"></param>
                /// <returns></returns>
                public static string TabLeftJustify(string StartingString, string EndingString, int tab)
                {
                        string TabStr = "";
                        // Pads so that EndingString starts at zero-based column tab - 1 after
                        // StartingString. Example: "AB" with tab 10 gives 7 spaces, so
                        // EndingString starts at index 9.
                        for (int j = StartingString.Length; j < tab - 1; j++)
                        {
                                TabStr = TabStr + " ";
                        }

                        TabStr += EndingString;
                        return TabStr;
                }

                /// <summary>
                /// Convert a single character string to its ASCII value
                /// </summary>
                /// <param name="q"></param>
                /// <returns></returns>
                public static int AsciiValueSingleCharacterString(string q)
                {
                        // ASCII encoding turns any character above 127 into '?', so all such
                        // characters give 63. An empty string throws at values[0].
                        byte[] values = UTF8Encoding.ASCII.GetBytes(q);
                        return values[0];
                }

                /// <summary>
                /// Convert a Color in string format created by ColorToString() back to Color object
                /// </summary>
                /// <param name="q"></param>
                /// <returns></returns>
                public static Color StringToColor(string q)
                {
                        try
                        {
                                // Expects "R,G,B" as written by ColorToString, and alpha is always
                                // 255. A missing part, a non-number or a value outside 0-255
                                // returns Black.
                                string[] f = q.Split(',');
                                return Color.FromArgb(Convert.ToInt32(f[0]), Convert.ToInt32(f[1]), Convert.ToInt32(f[2]));
                        }
                        catch
                        {
                                return Color.Black;
                        }
                }

                /// <summary>
                /// Save RGB values of a color as a string for easy registry storage
                /// </summary>
                /// <param name="c"></param>
                /// <returns></returns>
                public static string ColorToString(Color c)
                {
                        try
                        {
                                int[] values = new int[3];
                                // Alpha is not stored, so a translucent colour comes back opaque.
                                values[0] = c.R;
                                values[1] = c.G;
                                values[2] = c.B;
                                return values[0].ToString() + "," + values[1].ToString() + "," + values[2].ToString();
                        }
                        catch
                        {
                                return "";
                        }
                }

                /// <summary>
                /// Convert a Font in string format created by FontConverter() back to Font object
                /// </summary>
                /// <param name="q"></param>
                /// <returns></returns>
                public static Font StringToFont(string q)
                {
                        try
                        {
                                // Any parse failure falls back to 14.25pt regular Arial.
                                FontConverter fc = new FontConverter();
                                Font retFont = fc.ConvertFromString(q) as Font;
                                return retFont;
                        }
                        catch
                        {
                                Font f = new Font("Arial", 14.25f, FontStyle.Regular, GraphicsUnit.Point);
                                return f;
                        }
                }

                /// <summary>
                /// Converts a Font object to a string for easy registry storage
                /// </summary>
                /// <param name="f"></param>
                /// <returns></returns>
                public static string FontToString(Font f)
                {
                        if (f != null)
                        {
                                try
                                {
                                        FontConverter fc = new FontConverter();
                                        return fc.ConvertToString(f);
                                }
                                catch
                                {
                                        return "";
                                }

                        }
                        else
                        {
                                return "";
                        }
                }

                /// <summary>
                /// Ensures a control contains a numeric value, or it at least resets the value 
                /// </summary>
                /// <param name="t"></param>
                /// <param name="BlankOK"></param>
                /// <returns></returns>
                public static string EnsureNumericTextbox(TextBox t, Boolean BlankOK)
                {
                        if (BlankOK && t.TextLength == 0) return "";
                        else
                        {
                                // Anything that is not a whole Int32 becomes "0", including "1.5"
                                // and blank text when BlankOK is false. The box itself is not
                                // changed.
                                int retVal = 0;
                                Int32.TryParse(t.Text, out retVal);
                                return retVal.ToString();
                        }
                }

                /// <summary>
                /// Gets an int number from a control numeric value, or it at least resets the value 
                /// </summary>
                /// <param name="t"></param>
                /// <returns></returns>
                public static double GetNumericValueFromTextbox(TextBox t)
                {
                        if (t.TextLength == 0) return 0;
                        else
                        {
                                // Only whole numbers are read, returned as a double, so "2.5"
                                // gives 0.
                                int retVal = 0;
                                Int32.TryParse(t.Text, out retVal);
                                return retVal;
                        }
                }

                /// <summary>
                /// Returns relevant debug details from an Exception
                /// </summary>
                /// <param name="ex"></param>
                /// <returns></returns>
                public static string GetExceptionDetails(Exception ex)
                {
                        if (ex != null)
                        {
                                // Recurses through InnerException until it is null, with a blank
                                // line between levels.
                                return "Message: " + ex.Message + "\r\nSource: " + ex.Source + "\r\nStackTrace: " + ex.StackTrace + "\r\nTargetSite: " + ex.TargetSite + "\r\n\r\n" + GetExceptionDetails(ex.InnerException);
                        }
                        else return "";
                }

                /// <param name="keyName">registry key "HKEY_CURRENT_USER\\SOFTWARE\\Regional" </param>
                /// <param name="valueName"></param>
                /// <param name="defaultValue"></param>
                /// <returns></returns>
                public static String GetRegisteryString(string keyName, string valueName, object defaultValue)
                {
                        try
                        {
                                // Registry.GetValue returns null when the key does not exist, so
                                // ToString throws and the catch returns "". A missing value name
                                // under an existing key returns the text of defaultValue.
                                string value = Microsoft.Win32.Registry.GetValue(keyName, valueName, defaultValue).ToString();
                                return value;
                        }
                        catch
                        {
                                return "";
                        }
                }

                /// <summary>
                /// Division and Conquer Algorithm to find a string with Matching Similar characters (case insensitive)
                /// </summary>
                /// <param name="q"></param> --- The string we are searching for
                /// <param name="qArray"></param>  --- The string array we are searching (must be presorted)
                /// <param name="qArrayCounter"></param> --- Number of items in the array to search
                /// <param name="qBegin"></param>  --- Beginning index of qArray[] that matches the string perfectly
                /// <param name="qEnd"></param>  --- Ending index of qArray[] that matches the string perfectly
                /// <param name="SearchComplete"></param>  --- This returns 1 if it was found, 2 if it couldn't be found
                /// <param name="ShowErrorMessage"></param>  --- defaults to false, this displays errors
                public static void FindSortedArray(string q, string[] qArray, int qArrayCounter, ref int qBegin, ref int qEnd, ref byte SearchComplete, bool ShowErrorMessage = false)
                {
                        // The first qArrayCounter entries must be sorted in ToUpper().CompareTo
                        // order. On a hit, qBegin..qEnd are the inclusive bounds of every
                        // case-insensitive equal entry. Example: ["AA","BB","BB","CC"] with q "bb"
                        // hits index 2 and widens to qBegin 1, qEnd 2, SearchComplete 1.
                        lock (lockThis)
                        {
                                try
                                {
                                        if (q.Length == 0)
                                        {
                                                SearchComplete = 2;
                                                return;
                                        }
                                        int DivideNumber = 0;
                                        // qEnd starts at qArrayCounter, one past the last index,
                                        // so the midpoint can reach qArrayCounter. The next check
                                        // treats that as not found instead of reading past the
                                        // searched range.
                                        qBegin = 0; qEnd = qArrayCounter; SearchComplete = 0;
                                        if (qArrayCounter == 0) { SearchComplete = 2; return; }
                                        while (SearchComplete == 0)
                                        {
                                                // Midpoint is the floor of (qBegin + qEnd) / 2 for
                                                // non-negative bounds. Rounding to one decimal keeps
                                                // the .5 and the int cast drops it, so (1 + 4) / 2 =
                                                // 2.5 becomes 2.
                                                DivideNumber = (int)Math.Round(((double)qBegin + (double)qEnd) / (double)2, 1);
                                                if ((DivideNumber < 0 || DivideNumber == qArrayCounter) || DivideNumber > qArrayCounter) { SearchComplete = 2; return; }
                                                if (qBegin > qEnd || qEnd < 0) { SearchComplete = 2; return; }
                                                // A null or empty entry is treated as lower than q
                                                // and the search moves right. Blank entries are
                                                // therefore expected at the start of the sorted
                                                // range.
                                                if (qArray[DivideNumber] == null || qArray[DivideNumber].Length == 0)
                                                {
                                                        qBegin = DivideNumber + 1;
                                                }
                                                else
                                                {
                                                        int Found = q.ToUpper().CompareTo(qArray[DivideNumber].ToUpper());
                                                        if (Found == 0) SearchComplete = 1;
                                                        else if (Found < 0)
                                                                qEnd = DivideNumber - 1;
                                                        else
                                                                qBegin = DivideNumber + 1;
                                                }
                                        }
                                        // A hit can land on any one of several equal entries, so
                                        // walk left to the first of them. The break at -1 leaves
                                        // qBegin at 0 when the run starts at index 0.
                                        while (q.ToUpper() == qArray[DivideNumber].ToUpper())
                                        {
                                                DivideNumber--;
                                                if (DivideNumber < 0) { break; }
                                        }
                                        qBegin = DivideNumber + 1;
                                        DivideNumber = qBegin;
                                        // Walk right from the first match. Stopping at
                                        // qArrayCounter keeps qEnd at most qArrayCounter - 1.
                                        while (q.ToUpper() == qArray[DivideNumber].ToUpper())
                                        {
                                                DivideNumber++;
                                                if (DivideNumber == qArrayCounter) { break; }
                                        }
                                        qEnd = DivideNumber - 1;
                                }
                                catch (Exception e)
                                {
                                        // Any exception, including the one from a null q, reports
                                        // not found. qBegin and qEnd may then hold partial values.
                                        SearchComplete = 2;
                                        if (ShowErrorMessage == true) MessageBox.Show(e.Message + "\r\n\r\nError finding: " + q, "FindSortedArray Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                        }
                }

                /// <summary>
                /// Division and Conquer Algorithm to find a string with Matching Similar characters (case insensitive)
                /// </summary>
                /// <param name="q"></param> --- The string we are searching for
                /// <param name="qArray"></param>  --- The string array we are searching (must be presorted)
                /// <param name="qArrayCounter"></param> --- Number of items in the array to search
                /// <param name="qBegin"></param>  --- Beginning index of qArray[] that matches the string as best as possible
                /// <param name="qEnd"></param>  --- Ending index of qArray[] that matches the string as best as possible
                /// <param name="SearchComplete"></param>  --- This returns 1 if it was found, 2 if it couldn't be found
                /// <param name="ShowErrorMessage"></param>  --- defaults to false, this displays errors
                public static void FindInstringSortedArray(string q, string[] qArray, int qArrayCounter, ref int qBegin, ref int qEnd, ref byte SearchComplete, bool ShowErrorMessage = false)
                {
                        try
                        {
                                lock (lockThis)
                                {
                                        if (q.Length == 0)
                                        {
                                                SearchComplete = 2;
                                                return;
                                        }
                                }
                                // This is the same search as FindSortedArray, but an entry matches
                                // when it starts with q, ignoring case. The lock above covers only
                                // the empty check, so the search itself runs outside the shared
                                // lock.
                                int DivideNumber = 0;
                                qBegin = 0; qEnd = qArrayCounter; SearchComplete = 0;
                                if (qArrayCounter == 0) { SearchComplete = 2; return; }
                                while (SearchComplete == 0)
                                {
                                        DivideNumber = (int)Math.Round(((double)qBegin + (double)qEnd) / (double)2, 1);
                                        if ((DivideNumber < 0 || DivideNumber == qArrayCounter) || DivideNumber > qArrayCounter) { SearchComplete = 2; return; }
                                        if (qBegin > qEnd || qEnd < 0) { SearchComplete = 2; return; }
                                        if (qArray[DivideNumber] == null || qArray[DivideNumber].Length == 0)
                                        {
                                                qBegin = DivideNumber + 1;
                                        }
                                        else
                                        {
                                                // An entry shorter than q can't start with q, so it
                                                // only steers the search. The part of q as long as
                                                // the entry is compared with the entry.
                                                if (qArray[DivideNumber].Length < q.Length)
                                                {
                                                        int Found = q.Substring(0, qArray[DivideNumber].Length).ToUpper().CompareTo(qArray[DivideNumber].ToUpper());
                                                        if (Found == -1)
                                                                qEnd = DivideNumber - 1;
                                                        else
                                                                qBegin = DivideNumber + 1;
                                                }
                                                else
                                                {

                                                        // An entry at least as long as q is cut to q's
                                                        // length, so "AP" equals "APRICOT" here. Example:
                                                        // ["APPLE","APRICOT","BANANA"] with q "ap" hits
                                                        // index 1 and widens to qBegin 0, qEnd 1.
                                                        int Found = q.ToUpper().CompareTo(qArray[DivideNumber].Substring(0, q.Length).ToUpper());
                                                        if (Found == 0) SearchComplete = 1;
                                                        else if (Found < 0)
                                                                qEnd = DivideNumber - 1;
                                                        else
                                                                qBegin = DivideNumber + 1;
                                                }
                                        }
                                }
                                // The length test guards Substring. SearchComplete is always 1
                                // here, because every not-found path has already returned.
                                while (SearchComplete == 1 && qArray[DivideNumber].Length >= q.Length && q.ToUpper() == qArray[DivideNumber].Substring(0, q.Length).ToUpper())
                                {
                                        DivideNumber--;
                                        if (DivideNumber < 0) { break; }
                                }
                                qBegin = DivideNumber + 1;
                                DivideNumber = qBegin;
                                while (SearchComplete == 1 && qArray[DivideNumber].Length >= q.Length && q.ToUpper() == qArray[DivideNumber].Substring(0, q.Length).ToUpper())
                                {
                                        DivideNumber++;
                                        if (DivideNumber == qArrayCounter) { break; }
                                }
                                qEnd = DivideNumber - 1;
                        }
                        catch (Exception e)
                        {
                                SearchComplete = 2;
                                if (ShowErrorMessage == true) MessageBox.Show(e.Message + "\r\n\r\nError finding: " + q, "FindInstringSortedArray Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                }

                /// <summary>
                /// Python equiv. List insert if not exists (case insensitive)
                /// </summary>
                /// <param name="l"></param> -- Must be sorted string List<string>
                /// <param name="q"></param> ---- String to add
                private static void FindInSortedListAndAddIfUnique(List<string> l, string q)
                {
                        // Inserts q into l while keeping the case-insensitive sort order. It skips
                        // q when an equal entry, ignoring case, already exists. An empty q is
                        // never added.
                        try
                        {
                                int qBegin = 0;
                                int qEnd = l.Count;
                                int qArrayCounter = l.Count; ;
                                byte SearchComplete = 0;
                                int DivideNumber = 0;

                                if (q.Length == 0) return;
                                if (qArrayCounter == 0) { l.Add(q); return; }
                                while (SearchComplete == 0)
                                {
                                        DivideNumber = (int)Math.Round(((double)qBegin + (double)qEnd) / (double)2, 1);
                                        if ((DivideNumber < 0 || DivideNumber == qArrayCounter) || DivideNumber > qArrayCounter)
                                        {
                                                // Reaching qArrayCounter means q sorts after every
                                                // entry, so it is appended. Example: ["AA","CC"]
                                                // with q "DD" tests midpoint 1, qBegin rises to 2,
                                                // and midpoint 2 equals Count, so "DD" goes at the
                                                // end.
                                                if (DivideNumber < 0) l.Insert(0, q);
                                                if (DivideNumber >= qArrayCounter) l.Add(q);
                                                SearchComplete = 2;
                                                return;
                                        }
                                        if (qBegin > qEnd || qEnd < 0)
                                        {
                                                // When the bounds cross, qBegin is the insertion
                                                // point. Example: ["AA","CC"] with q "BB" drops qEnd
                                                // to 0 and raises qBegin to 1, giving
                                                // ["AA","BB","CC"].
                                                if (qBegin > qEnd) l.Insert(qBegin, q);
                                                else l.Insert(0, q);
                                                SearchComplete = 2;
                                                return;
                                        }
                                        if (l[DivideNumber] == null || l[DivideNumber].Length == 0)
                                        {
                                                qBegin = DivideNumber + 1;
                                        }
                                        else
                                        {
                                                int Found = q.ToUpper().CompareTo(l[DivideNumber].ToUpper());
                                                // A match means q is already present ignoring case,
                                                // so nothing is inserted.
                                                if (Found == 0) SearchComplete = 1;
                                                else if (Found < 0)
                                                        qEnd = DivideNumber - 1;
                                                else
                                                        qBegin = DivideNumber + 1;
                                        }
                                }
                                while (q.ToUpper() == l[DivideNumber].ToUpper())
                                {
                                        DivideNumber--;
                                        if (DivideNumber < 0) { break; }
                                }
                                qBegin = DivideNumber + 1;
                                DivideNumber = qBegin;
                                while (q.ToUpper() == l[DivideNumber].ToUpper())
                                {
                                        DivideNumber++;
                                        if (DivideNumber == qArrayCounter) { break; }
                                }
                                qEnd = DivideNumber - 1;
                        }
                        catch (Exception)
                        {
                        }
                }

                /// <summary>
                /// Copies the contents of a winform ListBox to the Windows Copy/Paste Clipboard.
                /// </summary>
                /// <param name="l"></param> -- the list box
                /// <param name="DisplayMessage"></param> -- do we want to confirm that it worked
                public static void CopyListBoxContentsToClipboard(ListBox l, bool DisplayMessage)
                {
                        StringBuilder sb = new StringBuilder();
                        for (int j = 0; j < l.Items.Count; j++)
                        {
                                sb.Append(l.Items[j]);
                                sb.Append("\r\n");
                        }
                        Clipboard.Clear();
                        // Clipboard.SetText throws on an empty string, so an empty list only
                        // clears the clipboard. Clipboard calls need an STA thread, as the
                        // WinForms UI thread is. Every item, the last included, ends with CRLF.
                        if (sb.Length > 0) Clipboard.SetText(sb.ToString());
                        if (DisplayMessage) MessageBox.Show("The listed items have been copied to your Windows clipboard.  Start your spreadsheet or word processsing program and from the menu items in that program click Edit > Paste.", "Copy Successful.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                /// <summary>
                /// Split a data string by a comma delimeter and ignore the comma delimiter if it is wrapped by quotes
                /// </summary>
                /// <param name="stringToParse"></param>  --- The data string to parse
                /// <returns></returns>  ---  List<string> variable - 1 index for each split
                public static List<string> ParseCommaDelimitedData(string stringToParse)
                {
                        // Splits on commas but keeps commas inside a quoted field. Quote
                        // characters are never copied into a field. Example: a,"b,c",d gives "a",
                        // "b,c" and "d".
                        List<string> fieldList = new List<string>();
                        bool FoundQuoteMark = false;
                        string buildField = "";
                        string currentChar = "";
                        lock (lockThis)
                        {
                                for (int j = 0; j < stringToParse.Length; j++)
                                {
                                        try
                                        {
                                                currentChar = stringToParse.Substring(j, 1);
                                                switch (currentChar)
                                                {
                                                        case ",":
                                                                if (!FoundQuoteMark)
                                                                {
                                                                        fieldList.Add(buildField);
                                                                        buildField = "";
                                                                }
                                                                else
                                                                {
                                                                        buildField = buildField + currentChar;
                                                                }
                                                                break;
                                                        case "\"":
                                                                // A quote opens a quoted field only at the start of
                                                                // the string or right after a comma. It closes one
                                                                // only right before a comma or as the last
                                                                // character. A quote anywhere else is dropped and
                                                                // leaves the state as it was.
                                                                if (j == stringToParse.Length - 1)
                                                                {
                                                                        FoundQuoteMark = false;
                                                                }
                                                                else
                                                                {
                                                                        if (j == 0) FoundQuoteMark = true;
                                                                        else
                                                                        {
                                                                                if (stringToParse.Substring(j - 1, 1) == ",") FoundQuoteMark = true;
                                                                                if (stringToParse.Substring(j + 1, 1) == ",") FoundQuoteMark = false;
                                                                        }
                                                                }
                                                                break;
                                                        default:
                                                                buildField = buildField + currentChar;
                                                                break;
                                                }
                                        }
                                        catch (Exception ex)
                                        {
                                                // Each character is parsed in its own try, so an
                                                // error shows a message and parsing goes on with the
                                                // next character.
                                                MessageBox.Show(ex.Message + "\r\n\r\nError parsing string: " + stringToParse, "Error Parsing String", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                }
                        }
                        // The text after the last comma is always added. Empty input therefore
                        // returns one empty field, and "a," returns "a" plus an empty field.
                        fieldList.Add(buildField);
                        buildField = "";
                        FoundQuoteMark = false;
                        return fieldList;
                }

                /// <summary>
                /// Sorts a list and finds a string that matches text currently in a textbox.
                /// It then replaces the text in the textbox with the string from the list
                /// </summary>
                /// <param name="e"></param>
                /// <param name="c"></param>
                /// <param name="qArray"></param>
                /// <param name="qArrayCounter"></param>
                public static void InStringKeyPressLookup(KeyPressEventArgs e, TextBox c, string[] qArray, int qArrayCounter)
                {
                        lock (lockThis)
                        {
                                // Keys outside '/'..'z', such as backspace, space and control
                                // keys, return at once and keep the control's normal handling.
                                if (e.KeyChar < '/' || e.KeyChar > 'z')
                                {//not a lookup character--abort
                                        return;
                                }
                        }
                        int qBegin = 0;
                        int qEnd = 0;
                        byte SearchComplete = 0;
                        // This is taken before Text is changed, because assigning Text moves the
                        // caret. It is the caret position just after the typed key.
                        int currentTextLength = c.SelectionStart + 1;
                        // Text right of the caret is dropped, including an earlier completed tail
                        // left selected, so the lookup uses only what was typed.
                        c.Text = c.Text.Substring(0, c.SelectionStart);
                        c.SelectionStart = currentTextLength;
                        String keyCharStr = e.KeyChar.ToString();
                        // Example: text "AP" with the caret at 2 and key 'P' looks up "APP". On a
                        // hit of "APPLE" the box shows "APPLE" with "LE" selected (start 3, length
                        // 2), so the next key overwrites the suggestion.
                        StringFunctions.FindInstringSortedArray(c.Text + e.KeyChar.ToString(), qArray, qArrayCounter, ref qBegin, ref qEnd, ref SearchComplete);
                        if (SearchComplete == 1)
                        {
                                // qBegin is the first entry with the typed prefix, so ties go to
                                // the lowest index in sort order.
                                c.Text = qArray[qBegin];
                                c.SelectionStart = currentTextLength;
                                c.SelectionLength = c.TextLength - currentTextLength;
                                // The typed character is already part of the completed text, so
                                // the key is cancelled to stop it going in a second time.
                                e.KeyChar = (char)0;
                                e.Handled = true;
                        }
                }

                public static void InStringKeyPressLookupComboBox(KeyPressEventArgs e, ComboBox c, string[] qArray, int qArrayCounter)
                {
                        lock (lockThis)
                        {
                                // Same flow as InStringKeyPressLookup, for a ComboBox.
                                if (e.KeyChar < '/' || e.KeyChar > 'z')
                                {//not a lookup character--abort
                                        return;
                                }
                        }
                        int qBegin = 0;
                        int qEnd = 0;
                        byte SearchComplete = 0;
                        int currentTextLength = c.SelectionStart + 1;
                        c.Text = c.Text.Substring(0, c.SelectionStart);
                        c.SelectionStart = currentTextLength;
                        String keyCharStr = e.KeyChar.ToString();
                        StringFunctions.FindInstringSortedArray(c.Text + e.KeyChar.ToString(), qArray, qArrayCounter, ref qBegin, ref qEnd, ref SearchComplete);
                        if (SearchComplete == 1)
                        {
                                c.Text = qArray[qBegin];
                                c.SelectionStart = currentTextLength;
                                c.SelectionLength = c.Text.Length - currentTextLength;
                                e.KeyChar = (char)0;
                                e.Handled = true;
                        }
                }

                /// <summary>
                /// Finds whether a string entered in the textbox is already in the list. True if it is, False if it isn't
                /// Allows user to type spaces if string is not in the list
                /// Otherwise it doesn't allow spaces unless there is already a space on the right or left
                /// </summary>
                /// <param name="e"></param>
                /// <param name="t"></param>
                /// <returns></returns>
                public static bool SeeIfTabRequiredForInStringKeypressLookup(KeyPressEventArgs e, dynamic t)
                {
                        // True when a space is typed into an empty or fully selected box, or when
                        // the character right after the caret is not a space; otherwise false.
                        // Because t is dynamic, any control with Text, SelectionStart and
                        // SelectionLength works, and member errors surface only at run time.
                        if ((e.KeyChar == ' ' && (t.Text.Length == 0 || t.SelectionLength == t.Text.Length)) || (t.Text.Length > t.SelectionStart && t.Text.Substring(t.SelectionStart, 1) != " ")) return true;
                        return false;
                }

                /// <summary>
                /// ASCII Converter for ASCII values above 128
                /// </summary>
                /// <param name="c"></param>
                /// <returns></returns>
                public static int Asc(char c)
                {
                        // Values below 128 are returned as they are. Higher values go through the
                        // system default ANSI code page under the shared lock.
                        int retVal = (int)c;
                        lock (lockThis)
                        {
                                if (retVal >= 128)
                                {
                                        //There is only 2 byte conversions needed because there
                                        //are no codepoints over 65535 in unicode.
                                        byte[] buff = new byte[2];
                                        // GetBytes returns the number of bytes written: 1 for a
                                        // single-byte character, 2 for a double-byte one.
                                        if (System.Text.Encoding.Default.GetBytes(new char[] { c }, 0, 1, buff, 0) == 1)
                                        {
                                                //One byte conversion, equivalent to a single ASC(Char) in vb6.
                                                retVal = buff[0];
                                        }
                                        else
                                        {
                                                //Two byte conversion, old behaviour is to overflow as
                                                // a signed integer as an intermediate step. i.e. -16257
                                                retVal = (short)(buff[0] << 8 | buff[1]);
                                        }
                                }
                        }
                        return retVal;
                }

                /// <summary>
                /// Build a Hex octet from an ASCII integer value 
                /// Does not added delimiter
                /// Does not add leading spaces
                /// </summary>
                /// <param name="intHex"></param>
                /// <returns></returns>
                public static string BuildHexOctet(int intHex)
                {
                        lock (lockThis)
                        {
                                try
                                {
                                        string retHexChar = "";
                                        // Only 10-15 map to letters. 0-9 and any value outside
                                        // 0-15 come back as decimal text, so 16 gives "16". No
                                        // zero padding is added.
                                        switch (intHex)
                                        {
                                                case 15:
                                                        retHexChar = "F";
                                                        break;
                                                case 14:
                                                        retHexChar = "E";
                                                        break;
                                                case 13:
                                                        retHexChar = "D";
                                                        break;
                                                case 12:
                                                        retHexChar = "C";
                                                        break;
                                                case 11:
                                                        retHexChar = "B";
                                                        break;
                                                case 10:
                                                        retHexChar = "A";
                                                        break;
                                                default:
                                                        retHexChar = intHex.ToString();
                                                        break;
                                        }
                                        return retHexChar;
                                }
                                catch
                                {
                                        return "";
                                }
                        }
                }

                /// <summary>
                /// Converts a Hex Character to its numeric decimal value
                /// Input can be Decimal (0-9) or Hex (A-F) (string) and this returns an integer
                /// </summary>
                /// <param name="q"></param>
                /// <returns></returns>
                public static int DecodeHexSingleCharacterToNumeric(string q)
                {
                        lock (lockThis)
                        {
                                try
                                {
                                        int retVal = 0;
                                        // Decimal text is tried first, so "7" gives 7 and "12"
                                        // gives 12. Only upper-case A-F are recognised. "a" or any
                                        // other text leaves retVal at 0, so a 0 result can also
                                        // mean the text was not recognised.
                                        Boolean isDecimal = Int32.TryParse(q, out retVal);
                                        if (!isDecimal)
                                        {
                                                switch (q)
                                                {
                                                        case "A":
                                                                retVal = 10;
                                                                break;
                                                        case "B":
                                                                retVal = 11;
                                                                break;
                                                        case "C":
                                                                retVal = 12;
                                                                break;
                                                        case "D":
                                                                retVal = 13;
                                                                break;
                                                        case "E":
                                                                retVal = 14;
                                                                break;
                                                        case "F":
                                                                retVal = 15;
                                                                break;
                                                }
                                        }
                                        return retVal;
                                }
                                catch
                                {
                                        return -1;
                                }
                        }
                }

                /// <summary>
                /// Converts a two Hex Character to its numeric decimal value
                /// A two Hex character input like FF becomes the Decimal equivalent of 255
                /// Input is a String
                /// Output is an integer
                /// </summary>
                /// <param name="q"></param>
                /// <returns></returns>
                public static int DecodeHexTwoCharacterToNumericDecimal(string q)
                {
                        lock (lockThis)
                        {
                                if (q.Length == 2)
                                {
                                        int masterVal1 = DecodeHexSingleCharacterToNumeric(q.Substring(0, 1));
                                        int masterVal2 = DecodeHexSingleCharacterToNumeric(q.Substring(1, 1));
                                        // Example: "FF" gives 15 * 16 + 15 = 255, and "1A" gives 1
                                        // * 16 + 10 = 26. Any length other than 2 gives -1.
                                        return ((masterVal1 * 16) + masterVal2);
                                }
                                else
                                {
                                        return -1;
                                }
                        }
                }

                /// <summary>
                /// Converts a two Hex Character to its numeric decimal value
                /// Same as above except doesn't convert from Hex to decimal first 
                /// For Instance if you already know you have a Hex value "13"
                /// This method creates a decimal value of "13" and not "19"
                /// </summary>
                /// <param name="q"></param>
                /// <returns></returns>
                public static int DecodeHexTwoCharacterALREADYNumericDecimal(string q)
                {
                        lock (lockThis)
                        {
                                if (q.Length == 2)
                                {
                                        int masterVal1 = DecodeHexSingleCharacterToNumeric(q.Substring(0, 1));
                                        int masterVal2 = DecodeHexSingleCharacterToNumeric(q.Substring(1, 1));
                                        // Each digit is weighted by 10, so "13" gives 13 and "1A"
                                        // gives 1 * 10 + 10 = 20.
                                        return ((masterVal1 * 10) + masterVal2);
                                }
                                else
                                {
                                        return -1;
                                }
                        }
                }

                /// <summary>
                /// Converts from ascii to Hexadecimal equivalent.  Ex. "A" would convert to "41"
                /// </summary>
                /// <param name="qConvert"></param>
                /// <returns></returns>
                public static string ConvertFromHex(string qConvert, bool AddSpace)
                {
                        string retVal = "";
                        try
                        {
                                string sValue = qConvert;
                                foreach (char ch in sValue)
                                {
                                        int iValue = Convert.ToInt32(ch);
                                        // Each character becomes its code in hex, so "A" gives
                                        // "41". X2 sets a minimum width, so codes above 0xFF give
                                        // more digits. With AddSpace a space follows every pair,
                                        // the last one included.
                                        retVal += iValue.ToString("X2");
                                        if (AddSpace) retVal += " ";
                                }
                                // Uses hexadecimal Format(), x2 will convert to upper case
                                return retVal;
                        }
                        catch
                        {
                                return "";
                        }
                }

                /// <summary>
                /// Converts a string of Two Character Pairs ie. "4F4E36565452554964" to the String "ON6VTRUId" 
                /// </summary>
                /// <param name="q"></param>
                /// <returns></returns>
                public static string ConvertTwoCharacterPairsToHex(string q)
                {
                        lock (lockThis)
                        {
                                try
                                {
                                        string retVal = "";


                                        LinkedList<Byte> linkedList = new LinkedList<Byte>();

                                        //Stuff our bytes into our linkedList
                                        for (int i = 0; i < q.Length; i += 2)
                                        {
                                                String thesechars = q.Substring(i, 2);
                                                // Each two-character pair is one byte, so "414243"
                                                // gives "ABC". An odd length or a non-hex pair fails
                                                // the whole call with "".
                                                linkedList.AddLast(Convert.ToByte(thesechars, 16));
                                        }
                                        // ISO-8859-1 maps every byte 0-255 to the character with
                                        // the same code, so no byte is lost or replaced.
                                        retVal = Encoding.GetEncoding("iso-8859-1").GetString(linkedList.ToArray());

                                        return retVal;
                                }
                                catch
                                {
                                        return "";
                                }
                        }
                }

                /// <summary>
                /// Convert an ASC String to Hex
                /// </summary>
                /// <param name="s"></param>
                /// <returns></returns>
                public static string ConvertASCIItoHex(string s)
                {
                        try
                        {
                                char[] values = s.ToCharArray();
                                string returnVal = "";
                                foreach (char letter in values)
                                {
                                        // Get the integral value of the character.
                                        int value = Convert.ToInt32(letter);
                                        // Convert the decimal value to a hexadecimal value in string form.
                                        returnVal += String.Format("{0:X2}", value);
                                }
                                return returnVal;
                        }
                        catch
                        {
                                return "";
                        }
                }


                /// <summary>
                /// Converts a string of multiple space separated hex values to their ASCII text equivalent
                /// </summary>
                /// <param name="q"></param>
                ///RETURN - a string
                public static string HexValuesSplitAndCreateCharacters(string q)
                {
                        lock (lockThis)
                        {
                                try
                                {
                                        string textOut = "Sending:   ";
                                        string textToSend = "";
                                        // The text is split on single spaces. Any token that isn't
                                        // hex, including the empty one left by a trailing or
                                        // doubled space, makes the whole result "". Example: "48
                                        // 49" gives "HI".
                                        string[] charInBytes = (q.Split(new char[] { ' ' }));

                                        foreach (string i in charInBytes)
                                        {
                                                int f = Convert.ToInt32(i, 16);
                                                textOut = textOut + f.ToString() + " ";
                                                textToSend += ((char)f).ToString();
                                        }
                                        return textToSend;
                                }
                                catch
                                {
                                        return "";
                                }
                        }
                }


                /// <summary>
                /// Parse a Field in an XML Record
                /// </summary>
                /// <param name="record"></param>
                /// <param name="fieldtag"></param>
                /// <returns></returns>
                public static string ParseFieldInXMLRecord(string record, string fieldtag)
                {
                        string fieldbeginTag = "<" + fieldtag.ToUpper() + ">";
                        string fieldendTag = "</" + fieldtag.ToUpper() + ">";
                        // Tags are matched case-insensitively by upper-casing both sides, but the
                        // content is cut from the original record, so its case is kept. Only the
                        // first occurrence is read. Example: <Price>12.5</Price> with tag "price"
                        // gives "12.5".
                        int beginPos = record.ToUpper().IndexOf(fieldbeginTag);
                        int endPos = record.ToUpper().IndexOf(fieldendTag);
                        if (beginPos > -1 && endPos > -1)
                        {
                                beginPos += fieldbeginTag.Length;
                                return record.Substring(beginPos, endPos - beginPos);
                        }
                        else
                        {
                                return "";
                        }
                }

                /// <summary>
                /// Repeating XML fields parser
                /// </summary>
                /// <param name="s"></param>  --- The entire XML record to parse
                /// <param name="fieldtag"></param>  --- The fieldtag to search for
                /// <returns></returns>   --- Returns a List of fieldtag data items ie: List[0] ... List[n];
                public static List<string> ParseRepeatingXMLFields(string s, string fieldtag)
                {
                        List<string> retlist = new List<string>();
                        string fieldbeginTag = "<" + fieldtag.ToUpper() + ">";
                        string fieldendTag = "</" + fieldtag.ToUpper() + ">";
                        int beginPos = s.ToUpper().IndexOf(fieldbeginTag);
                        int endPos = s.ToUpper().IndexOf(fieldendTag);

                        try
                        {
                                while (beginPos > -1 && endPos > -1)
                                {
                                        retlist.Add(s.Substring(beginPos + fieldbeginTag.Length, endPos - (beginPos + fieldbeginTag.Length)));
                                        // The next search starts at the previous end tag, so each
                                        // item is read once and in order. Example:
                                        // <X>1</X><X>2</X> gives "1" and "2".
                                        beginPos = s.ToUpper().IndexOf(fieldbeginTag, endPos);
                                        endPos = s.ToUpper().IndexOf(fieldendTag, beginPos + 1);
                                }
                                return retlist;
                        }
                        catch (Exception e)
                        {
                                // On error a message box is shown and null is returned, not an
                                // empty list.
                                MessageBox.Show(e.Message, "Error parsing repeating XML fields");
                                retlist = null;
                                return retlist;
                        }
                }

                /// <summary>
                /// Repeating XML fields parser with data embedded
                /// </summary>
                /// <param name="s"></param> -- String to parse
                /// <param name="fieldtag"></param>  -- Tag to look for
                /// <returns></returns>  -- List<string> of separated fields
                public static List<string> ParseRepeatingXMLFieldsDataEmbedded(string s, string fieldtag)
                {
                        List<string> retlist = new List<string>();
                        // The trailing space means only tags with attributes match. The text
                        // between the tag name and the next '>' is returned, so <ITEM id="5">
                        // gives id="5", and a self-closing tag keeps its '/'.
                        string fieldbeginTag = "<" + fieldtag.ToUpper() + " ";
                        string fieldendTag = ">";
                        int beginPos = s.ToUpper().IndexOf(fieldbeginTag);
                        int endPos = s.ToUpper().IndexOf(fieldendTag, beginPos + 1);

                        try
                        {
                                while (beginPos > -1 && endPos > -1)
                                {
                                        string id = s.Substring(beginPos + fieldbeginTag.Length, endPos - (beginPos + fieldbeginTag.Length));
                                        retlist.Add(id);
                                        beginPos = s.ToUpper().IndexOf(fieldbeginTag, endPos);
                                        endPos = s.ToUpper().IndexOf(fieldendTag, beginPos + 1);
                                }
                                return retlist;
                        }
                        catch (Exception e)
                        {
                                MessageBox.Show(e.Message, "Error parsing repeating XML fields with data embedded");
                                retlist = null;
                                return retlist;
                        }
                }

                /// <summary>
                /// Create an XML Field for an XML String
                /// </summary>
                /// <param name="fieldtag"></param>
                /// <param name="record"></param>
                /// <returns></returns>
                public static string CreateFieldForXMLRecord(string fieldtag, string record, bool ForceUpperCase = true)
                {
                        // Null or empty content gives "" rather than an empty pair of tags.
                        if (record != null && record.Length > 0)
                        {
                                if (ForceUpperCase)
                                {
                                        string fieldbeginTag = "<" + fieldtag.ToUpper() + ">";
                                        string fieldendTag = "</" + fieldtag.ToUpper() + ">";
                                        return fieldbeginTag + record + fieldendTag;
                                }
                                else
                                {
                                        string fieldbeginTag = "<" + fieldtag + ">";
                                        string fieldendTag = "</" + fieldtag + ">";
                                        return fieldbeginTag + record + fieldendTag;
                                }
                        }
                        else
                        {
                                return "";
                        }
                }

                /// <summary>
                /// This function adds carriage returns to a large string to make it more readable.  
                /// It searches the string for the nearest delimiter (by default a space character)
                /// </summary>
                /// <param name="s"></param>  -- The string to modify
                /// <param name="maxLength"></param>  -- How wide we want the string display to be
                /// <param name="delimeter"></param>  -- (defaults to space)  -- Where to search for the closest space before a break
                /// <param name="BeginCheckingAtPos"></param>  -- 0 means begin at the beginning.  This can be rePositioned to also begin at the end of the string
                /// <returns></returns>  -- The modified string
                public static string AddCarriageReturns(string s, int maxLength = 80, String delimeter = " ", int BeginCheckingAtPos = 0)
                {
                        string retVal = "";
                        Boolean endOfLT = false;
                        string mainString = s;
                        try
                        {
                                if (BeginCheckingAtPos > 0)
                                {
                                        retVal = s.Substring(0, BeginCheckingAtPos);
                                        mainString = s.Substring(BeginCheckingAtPos);
                                }
                                while (!endOfLT)
                                {
                                        // Example: "aaa bbb ccc" with maxLength 5 breaks at the
                                        // spaces and gives "aaa", "bbb" and "ccc" on separate
                                        // lines.
                                        if (mainString.Length <= maxLength)
                                        {
                                                retVal = retVal + mainString.Trim();
                                                endOfLT = true;
                                        }
                                        else
                                        {
                                                // Scans back from index maxLength for the delimiter.
                                                // That index is valid because mainString is longer
                                                // than maxLength in this branch. The line ends just
                                                // after the delimiter and is trimmed. Only a
                                                // one-character delimiter can match, since one
                                                // character is compared at a time.
                                                for (int j = maxLength; j > -1; j--)
                                                {
                                                        if (mainString.Substring(j, 1) == delimeter)
                                                        {
                                                                retVal = retVal + mainString.Substring(0, j + 1).Trim() + "\r\n";
                                                                mainString = mainString.Substring(j + 1);
                                                                break;
                                                        }
                                                        // With no delimiter in the first maxLength + 1
                                                        // characters, the line is hard-broken at maxLength.
                                                        if (j == 0)
                                                        {
                                                                retVal = retVal + mainString.Substring(0, maxLength).Trim() + "\r\n";
                                                                mainString = mainString.Substring(maxLength);
                                                        }
                                                }
                                        }
                                }
                                return retVal;
                        }
                        catch (Exception)
                        {
                                // Any failure returns s unchanged.
                                return s;
                        }
                }

                /// <summary>
                /// Formats a TimeSpan as total hours, minutes and seconds (hh:mm:ss)
                /// </summary>
                /// <param name="span"></param>
                /// <returns></returns>
                public static string FormatElapsedTime(TimeSpan span)
                {
                        try
                        {
                                // TotalHours is truncated and not wrapped, so hours go past 24: 1
                                // day 2:03:04 gives "26:03:04".
                                return String.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
                        }
                        catch
                        {
                                return span.ToString();
                        }
                }

                /// <summary>
                /// Checks to see if a particular string is in another string
                /// Safeguards against PartialMatch/Jumper, where stringtofind is in the beginning of another string ie
                /// AA in AAA or AAAAA, AA is only true if it is an exact match
                /// </summary>
                /// <param name="MainString"></param>
                /// <param name="StringToFind"></param>
                /// <returns></returns>
                public static bool InStringSpaceBeginningEndCheck(string MainString, string StringToFind)
                {
                        if (MainString == null || StringToFind == null) return false;
                        else
                        {
                                int PerfectMatch = -1;
                                if (MainString == StringToFind) PerfectMatch = 0;
                                // Matches StringToFind only as a whole space-separated word. It
                                // counts as the whole string, at the start followed by a space,
                                // between spaces, or at the very end after a space. Example: "AA
                                // BB" finds "AA" and "BB" but not "A". The comparison is
                                // case-sensitive.
                                int BeginningOnly = MainString.IndexOf(StringToFind + " ");
                                int PadMiddle = MainString.IndexOf(" " + StringToFind + " ");
                                int EndingOnly = MainString.LastIndexOf(" " + StringToFind);
                                // A match followed by a space counts only at index 0.
                                if (BeginningOnly > 0) BeginningOnly = -1;
                                // A match preceded by a space counts only when it ends the string.
                                if (EndingOnly != MainString.Length - (StringToFind.Length + 1)) EndingOnly = -1;
                                if (PerfectMatch > -1 || BeginningOnly > -1 || PadMiddle > -1 || EndingOnly > -1) return true;
                                else return false;
                        }
                }

                /// <summary>
                /// Run all C# conversions using a point decimal for commas in Europe, etc.
                /// Returns 0.0 if unsuccessful
                /// </summary>
                /// <param name="s"></param>
                /// <returns></returns>
                public static double TryParseStringToDouble(string s)
                {
                        double Numeric = 0.0;
                        lock (lockThis)
                        {
                                try
                                {
                                        // Parsing uses the invariant culture, where '.' is the
                                        // decimal separator and NumberStyles.Any allows ',' as a
                                        // thousands separator, so "1,234.5" gives 1234.5. A
                                        // failure or null input leaves 0.0.
                                        double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out Numeric);
                                }
                                catch { }
                        }
                        return Numeric;
                }

                //*********************************************************************
                // * Lightly encrypt and decrypt a string of characters. If character *
                // * is above ASCII 126 then it brings you back to the begining of  *
                // * character set.  Text String should only contain those         *
                // * characters like those you would type from keyboard.           *
                // ****************************************************************

                /// <summary>
                /// Encrypt Test using a shift of x
                /// </summary>
                /// <param name="s"></param>
                /// <param name="shift"></param>
                /// <returns></returns>
                public static string EncryptLight(string s, int shift)
                {
                        StringBuilder es = new StringBuilder();
                        int maxAscii = 126;
                        int minAscii = 32;
                        // The shift must be 0 to 93. A shift of 0 returns the text unchanged.
                        if (shift < 0)
                        {
                                MessageBox.Show("Please enter a positive value for the shift!", "Encrypt Error!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return "";
                        }
                        else if (shift >= (maxAscii - minAscii))
                        {
                                MessageBox.Show("Shift too large for character set!", "Encrypt Error!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return "";
                        }
                        else
                        {
                                foreach (char c in s.ToCharArray())
                                {
                                        // Only codes 32-126, the 95 printable characters, are
                                        // shifted. Others, line breaks included, pass through
                                        // unchanged.
                                        if (c > (minAscii - 1) && c < (maxAscii + 1))
                                        {
                                                char enc = (char)(c + shift);
                                                // Values past 126 wrap back to 32. Example: '~'
                                                // (126) with shift 1 gives 127, which becomes 31 + 1
                                                // = 32, a space.
                                                if (enc > maxAscii) enc = (char)((minAscii - 1) + (enc - maxAscii));
                                                es.Append(enc.ToString());
                                        }
                                        else es.Append(c.ToString());
                                }
                                return es.ToString();
                        }
                }

                /// <summary>
                /// Decrypt Text using a shift of x
                /// </summary>
                /// <param name="s"></param>
                /// <param name="shift"></param>
                /// <returns></returns>
                public static string DecryptLight(string s, int shift)
                {
                        StringBuilder ds = new StringBuilder();
                        int maxAscii = 126;
                        int minAscii = 32;
                        // Pass the negative of the encrypt shift, from -93 to 0.
                        if (shift > 0)
                        {
                                MessageBox.Show("Please enter a negative value for the shift!", "Decrypt Error!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return "";
                        }
                        else if ((shift * -1) >= (maxAscii - minAscii))
                        {
                                MessageBox.Show("Shift too large for character set!", "Decrypt Error!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return "";
                        }
                        else
                        {
                                foreach (char c in s.ToCharArray())
                                {
                                        if (c > (minAscii - 1) && c < (maxAscii + 1))
                                        {
                                                char dec = (char)(c + shift);
                                                // Values below 32 wrap back to 126. Example: ' '
                                                // (32) with shift -1 gives 31, which becomes 127 - 1
                                                // = 126, undoing the encrypt example.
                                                if (dec < minAscii) dec = (char)((maxAscii + 1) - (minAscii - dec));
                                                ds.Append(dec.ToString());
                                        }
                                        else ds.Append(c.ToString());
                                }
                                return ds.ToString();
                        }
                }

                /// <summary>
                /// Takes a "/" delimited callsign and pulls everything off but the first entry
                /// </summary>
                /// <param name="call"></param>
                /// <returns></returns>
                public static string RemoveSuffix(string call, string delimeter)
                {
                        // Only the first delimiter counts, so "AB/CD/EF" with "/" gives "AB". With
                        // no delimiter, call is returned unchanged.
                        int delPos = call.IndexOf(delimeter);

                        if (delPos == -1) return call;
                        else return call.Substring(0, delPos);
                }

                /// <summary>
                /// Strips out letter characters from a string
                /// </summary>
                /// <param name="s"></param>
                /// <returns></returns>
                public static string StripLettersFromString(string s, bool ReturnDecimals = true, bool ReturnCommas = true)
                {
                        string retVal = "";
                        foreach (char c in s.ToCharArray())
                        {
                                // Keeps only characters that Char.IsNumber accepts, plus '.' and
                                // ',' when enabled. '-' is dropped, so "-3.5 kg" gives "3.5".
                                if (Char.IsNumber(c) || (ReturnDecimals && c == '.') || (ReturnCommas && c == ',')) retVal += c.ToString();
                        }
                        return retVal;
                }

                /// <summary>
                /// Strips out numeric characters from a string
                /// </summary>
                /// <param name="s"></param>
                /// <returns></returns>
                public static string StripNumbersFromString(string s, bool ReturnDecimals = false, bool ReturnCommas = false, bool ReturnSpaces = false)
                {
                        string retVal = "";
                        foreach (char c in s.ToCharArray())
                        {
                                // By default digits, '.', ',' and ' ' are all removed; setting a
                                // flag true keeps that character. Example: "A1 B.2" gives "AB".
                                if (!(Char.IsNumber(c) || (!ReturnDecimals && c == '.') || (!ReturnCommas && c == ',') || (!ReturnSpaces && c == ' '))) retVal += c.ToString();
                        }
                        return retVal;
                }

                /// <summary>
                /// Sees whether decimals are formatted as 6.4 or 6,4
                /// and returns a boolean telling us which locality we are in
                /// </summary>
                public static bool CheckIfCommaForDecimalFormat()
                {
                        Decimal _decimal = 1.0m;

                        // 1.0 is below 1000, so "N1" shows no group separator. Any comma in the
                        // result must be the current culture's decimal separator.
                        String decimalString = _decimal.ToString("N1");

                        if (decimalString.Contains(","))
                                return true;
                        return false;
                }

                /// <summary>
                /// Checks to see if locality is for Comma instead of Decimal
                /// and reverses the Comma and Period if it is
                /// (this is similar to EU where 6,4 is actually 6.4
                /// </summary>
                public static string CheckAndReformatForCommaInsteadOfDecimal(string s)
                {
                        if (CheckIfCommaForDecimalFormat())
                        {
                                // Every comma is replaced, not only a decimal one.
                                s = s.Replace(",", ".");
                                return s;
                        }
                        return s;
                }

                public static string CheckAndReplaceDecimalWithComma(string s)
                {
                        if (CheckIfCommaForDecimalFormat())
                        {
                                // Every '.' becomes ',' when the current culture uses a decimal
                                // comma.
                                s = s.Replace(".", ",");
                                return s;
                        }
                        return s;
                }

                /// <param name="CurrentVersion"></param>
                /// <param name="ComparedVersion"></param>
                /// <returns>
                /// -1 if it is less than
                /// 0 if it is same
                /// 1 if it is greater than
                /// -2 if the version string is messed up
                /// </returns>
                public static int VersionCompare(string CurrentVersion, string ComparedVersion)
                {
                        try
                        {
                                // System.Version needs two to four numeric parts, so "1", text or
                                // null throws and gives -2. Unset parts count as lower than zero,
                                // so "1.2" is below "1.2.0".
                                Version v1 = new Version(CurrentVersion);
                                Version v2 = new Version(ComparedVersion);
                                return v1.CompareTo(v2);
                        }
                        catch
                        {
                                return -2;
                        }
                }

                public static string Ensure6DigitGridHasProperCase(string grid)
                {
                        if (grid.Length < 5)
                        {
                                grid = grid.ToUpper();
                        }
                        else
                        {
                                // Example: "fn42ab" gives "FN42ab", with the first four characters
                                // upper case and the rest lower. A grid shorter than 5 is made all
                                // upper case.
                                string l = grid.Substring(0, 4).ToUpper();
                                string r = grid.Substring(4, grid.Length - 4).ToLower();
                                grid = l + r;
                        }
                        return grid;
                }
        }
        #endregion
}
