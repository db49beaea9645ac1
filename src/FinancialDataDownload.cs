using System;
using System.Linq;

namespace ZalleDor
{
    /// <summary>
    /// Class to download historical financial data from MARKETWATCH. Symbols to download are retrieved from the .sap file using
    /// the ReadPortfolioData() function in the SettingsLocation.cs Class, which was used in the original StockAnalysisTool file.
    /// Future downloads should be placed in this file.
    /// 
    /// This downloads history files who's Symbol name are the same as the Portfolio file name.
    /// </summary>
    internal class FinancialDataDownload
    {
        /// <summary>
        /// DownLoadFinanciamls: Downloads the following information from the MarketWatch site for a 5 year span and saves it to the .hst files.
        ///  Dates, Sales, EPS, SharesOut, EBITDA
        ///  
        /// As it goes through the Year Financials, it looks for the Following Tags and stores them within an array for output.
        /// 
        /// Sales = "Sales/Revenue"
        /// EPS   = "Basic"
        /// ShOut = "Outstanding"
        /// Yr    = Fiscal Year
        /// EBITDA = "ratio_EbitdaGrowth"
        /// </summary>
        /// <param name="l">EarningsLoadStatus.Text: Provides loading info to the User.</param>
        public static void DownloadFinancials(System.Windows.Forms.Label l)
        {
            for (int i = 0; i < MainWorker.SymbolCounter; i++)  //Cycle through Symbols until finished
            {
                // Only entries typed "S" are downloaded; other types are skipped.
                if (MainWorker.InvestmentType[i] == "S")
                {
                    string QSym = MainWorker.Symbols[i];  //Gets the Symbol of the company we are downloading info about.
                    string qURL = "http://www.marketwatch.com/investing/stock/" + MainWorker.Symbols[i] + "/financials"; //This creates tIE Variable with the Stock in question.
                    string Output = "<SYMBOL>" + QSym + "</SYMBOL>\r\n"; //The output variable we are using for the HTML Data we've downloaded.
                    l.Text = "Starting Download of " + QSym + " now!";
                    // Lets the label repaint before the blocking download on the UI thread.
                    System.Windows.Forms.Application.DoEvents();
                    string html = WebData.GetWebDataString(qURL, "ISO-8859-1", true, 30000); //This gets the HTML code for the web page of interest.

                    // tLine is reused for every row. ReturnSpecificValues clears it first, so a row
                    // never shows the previous row's values. Only slots 1 to 5 are written out.
                    string[] tLine = new string[66];

                    tLine[0]="Date";
                    tLine[1] = ReturnLastYear(html);
                    // A failed parse, or the "0" fallback, leaves 0, so slots 2 to 5 stay null.
                    int firstYear = 0; int.TryParse(tLine[1], out firstYear);
                    if (firstYear > 0)
                    {
                        for (int j = 1; j < 5; j++)
                        {
                            // A first year Y fills slots 2 to 5 with Y+1 to Y+4.
                            tLine[j + 1] = (firstYear + j).ToString();
                        }
                    }

                    Output += "<Dates>" + ConcenateLine(tLine) + "</Dates>\r\n";
                    ReturnSpecificValues(html, "Sales/Revenue", ref tLine);
                    Output += "<Sales>" + ConcenateLine(tLine) + "</Sales>\r\n";
                    ReturnSpecificValues(html, "Basic", ref tLine);
                    Output += "<EPS>" + ConcenateLine(tLine) + "</EPS>\r\n";
                    ReturnSpecificValues(html, "Outstanding", ref tLine);
                    Output += "<SharesOut>" + ConcenateLine(tLine) + "</SharesOut>\r\n";
                    ReturnSpecificValues(html, "ratio_EbitdaGrowth", ref tLine);
                    Output += "<EBITDA>" + ConcenateLine(tLine) + "</EBITDA>\r\n";

                    FileFunctions.WriteAsciiFile(Output, MainWorker.userPathSettings + "\\History\\" + QSym + ".hst", true); //Saves Output to the History file.


                }
                l.Text = "Done!";

            }
        }
        /// <summary>
        /// Writes slots 1 to 5 quoted and comma-separated. Null slots concatenate as empty strings.
        /// </summary>
        private static string ConcenateLine(string[] qSubItems)
        {
            string OutLine = "\"" + qSubItems[1] + "\",\"" + qSubItems[2] + "\",\"" + qSubItems[3]+"\",\"" + qSubItems[4] + "\",\"" + qSubItems[5] + "\"";
            return OutLine;

        }
        /// <summary>
        /// ReturnLastYear: Scans HTML Code to find the last Fiscal Year Listed.
        /// </summary>
        /// <param name="html">String of HTML code taken from the MarketWatch Website.</param>
        /// <returns>Returns the last fiscal year, or "0" if none is found.</returns>
        private static string ReturnLastYear(string html)
        {
            // Text of 10 characters or fewer counts as no data.
            if (html.Length > 10)
            {
                
                int marker = html.IndexOf(">Fiscal year");
                // A match at index 0 is also treated as not found.
                if (marker>0)
                {
                    // Assumes the year starts exactly 16 characters after "<th scope=". With no
                    // match, IndexOf's -1 gives offset 15.
                    marker = html.IndexOf("<th scope=",marker)+16;
                    return html.Substring(marker, 4);

                }
                else return "0";
                

            }
            else return "0";
            

        }
        /// <summary>
        /// ReturnSpecificValues: Downloads Specified Values between Tags. An Array is provided for storing the results. 1 is added to the array for place holding (as the first year
        /// element is referenced elsewhere in this Class).
        /// </summary>
        /// <param name="html">String of HTML code taken from the MarketWatch Website.</param>
        /// <param name="tag">Tag of interest to be identified in the Upper portion of the table to distinguish between EBITA and EBITDA Values.</param>
        /// <param name="qSubItems">Referenced String Array that Values are provided to.</param>
        /// 
        private static string ReturnSpecificValues(string html,string tag, ref string[] qSubItems)
        {
            Array.Clear(qSubItems, 0, qSubItems.Length);
            if (html.Length > 10)
            {
                

                // The first occurrence of the tag anywhere in the page is used, and values come
                // from the next bracketed list after it.
                int marker = html.IndexOf(tag);
                if (marker > 0)
                {
                    // With no "[" after the tag, marker becomes 0 and the list is read from the
                    // start of the page.
                    marker = html.IndexOf("[",marker)+1;
                    int marker2 = html.IndexOf("]", marker);
                    string stringofinterest = html.Substring(marker,marker2-marker);
                    string[] split = stringofinterest.Split(new Char[] { ',' });
                    // Items are stored unparsed from slot 1 on. More than 65 items overruns the
                    // 66-slot array and throws IndexOutOfRangeException.
                    int K = 1;
                    foreach (string s in split)
                    {
                        qSubItems[K] = s;
                        K++;
                    }
                    // Every caller shown discards this return value.
                    return html.Substring(marker, 4);
                }
                else return "0";

                

            }
            else return "0";
            

        }


    }



}
