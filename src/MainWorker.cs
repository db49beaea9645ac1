/*
 * Keeps a list of securities in parallel static arrays, indexed 0 to SymbolCounter - 1. It loads
 * and saves that list as a quoted comma-separated file, fills its fields from web downloads and
 * local price files, and shows it in a ListView. A second set of shared arrays (CloseDate,
 * ClosePrice, CloseVolume, HighPrice, LowPrice, counted by HistoryCounter) holds the daily history
 * of one symbol at a time. OpenPriceHistory or OpenDailyHistory fills those arrays, and the
 * indicator methods (moving averages, momentum, Aroon, OBV, line of best fit, trend quality) read
 * them, so a symbol's history must be loaded before any indicator is computed for it. OnStart must
 * run first, because it sets userPathSettings, the screening filters and dataPath, from which the
 * other methods build their file paths. All state is static, so every call shares it, and each
 * history load replaces the previous symbol's data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Media;
using System.Net.Http;

namespace ZalleDor
{
    class MainWorker
    {
        /// <summary>
        /// DirectoryToplevel and Directory are joined with a backslash by GetPathSettings to name
        /// the per-user data folder.
        /// </summary>
        public static string DirectoryToplevel = "Telvalin";
        public static string Directory = "StockAnalyzer";
        /// <summary>
        /// Set by GetPathSettings. The settings, list, History and Daily paths are all built from
        /// it, so it stays empty until OnStart has run.
        /// </summary>
        public static string userPathSettings = "";
        /// <summary>
        /// Parallel arrays: index i in every one of them describes the same list entry, and only
        /// indices below SymbolCounter are meaningful. The capacity is fixed at 11000, so in
        /// OpenList a row past that throws inside the per-row catch and is reported as a message.
        /// </summary>
        public static string[] Symbols = new String[11000];
        public static string[] Name = new String[11000];
        /// <summary>
        /// Close is overwritten from the history file in OpenList, or from a downloaded quote in
        /// GetCurrentPriceData.
        /// </summary>
        public static double[] Close = new Double[11000];
        public static double[] Shares = new Double[11000];
        /// <summary>
        /// Value is recomputed as Close * Shares only in GetCurrentPriceData. Elsewhere it keeps
        /// whatever the list file held.
        /// </summary>
        public static double[] Value = new Double[11000];
        public static double[] Cost = new Double[11000];
        public static String[] PurchaseDate = new String[11000];
        public static String[] Status = new String[11000];
        public static double[] BuyTarget = new Double[11000];
        public static double[] SellTarget = new Double[11000];
        public static String[] Category = new String[11000];
        public static String[] PDate = new String[11000];
        public static String[] InvestmentType = new String[11000];
        /// <summary>
        /// Change is a fraction of the previous close, for example 0.05 for a rise from 100 to 105,
        /// and ListStocks shows it as a percentage.
        /// </summary>
        public static double[] Change = new Double[11000];
        public static double[] Dividend = new Double[11000];
        public static double[] epsNextY = new Double[11000];
        /// <summary>
        /// DownloadStats stores epsGwthNext5Y and Last5YrsSalesGrowth as fractions, dividing the
        /// page's percent by 100. Dividend, epsNextY and TargetPrice are stored as parsed.
        /// </summary>
        public static double[] epsGwthNext5Y = new Double[11000];
        public static double[] TargetPrice = new Double[11000];
        public static double[] Last5YrsSalesGrowth = new Double[11000];
        public static String[] NextEarningsDate = new String[11000];
        public static double[] AnalystRecommendation = new Double[11000];
        /// <summary>
        /// ValueDate and ValueAmount are a reference date and price. ListStocks shows the days
        /// since ValueDate and the percent move of Close over ValueAmount.
        /// </summary>
        public static String[] ValueDate = new String[11000];
        public static double[] ValueAmount = new Double[11000];
        public static double[] ValueGrowth = new Double[11000];
        /// <summary>
        /// CurrentFile is the path SaveList writes to. OnStart gives it a default, and a saved
        /// CurrentFile setting replaces that default.
        /// </summary>
        public static String CurrentFile = "";    
        /// <summary>
        /// Holds the date of the newest history row for the last entry that OpenList refreshed from
        /// history.
        /// </summary>
        public static String closeDateFromPriceHistory = "";
        /// <summary>
        /// SymbolCounter is the count of valid list entries. OpenList resets it to 0 and
        /// DeleteRecord decrements it.
        /// </summary>
        public static int SymbolCounter = 0;
        /// <summary>
        /// These totals are only incremented, once per AroonResult call, so they accumulate across
        /// every symbol evaluated.
        /// </summary>
        public static double upCount = 0, downCount = 0;
        /// <summary>
        /// AroonResult sets these to the days since the 100-day high and low at the newest close.
        /// The Previous pair holds the same counts as of the day before.
        /// </summary>
        public static int SpecificUpResult = 0, SpecificDownResult = 0;
        public static int SpecificUpResultPrevious = 0, SpecificDownResultPrevious = 0;
        /// <summary>
        /// The history arrays start at 20000. OpenPriceHistory grows them to 100000, then trims
        /// them so that Length equals HistoryCounter. OpenDailyHistory grows three of them and does
        /// not trim.
        /// </summary>
        public static string[] CloseDate = new String[20000];
        public static double[] ClosePrice = new Double[20000];
        public static double[] CloseVolume = new Double[20000];
        public static double[] HighPrice = new Double[20000];
        public static double[] LowPrice = new Double[20000];
        /// <summary>
        /// HistoryCounter is the number of loaded history rows. Index HistoryCounter - 1 is the
        /// newest day.
        /// </summary>
        public static int HistoryCounter = 0;
        public static double TotalValue = 0.0;
        /// <summary>
        /// SortList uses these to flip the direction when the same column is clicked twice.
        /// </summary>
        private static int sortColumn = -1, LastSortOrder = 0; // column to sort ListView item on

        /// <summary>
        /// Root folder of the price files. OnStart scans its subfolders only when it is not empty.
        /// </summary>
        public static string dataPath = "";
        /// <summary>
        /// Searched in list order by GetPath and GetAllSymbols, so a symbol found in two folders
        /// resolves to the earlier one.
        /// </summary>
        public static List<string> dataSubDirectories = new List<string>();
        public static List<string> AllSymbols = new List<string>();
        /// <summary>
        /// Stored as yyyy-MM-dd. OnStart rebuilds AllSymbols when this is empty or more than six
        /// whole days old.
        /// </summary>
        public static string lastAllSymbolsListCreated = "";
        public static int lastDiscordChannelUsed = 0;
        //filters
        public static bool fltrPositive90DayOBV = true;
        /// <summary>
        /// These initial filter values apply only when no Settings.xml exists. When the file exists
        /// but lacks a key, TryParse writes false or 0 over them. The exception is
        /// fltrPercentBelowLoBF, which then becomes 0.03 rather than 0.05.
        /// </summary>
        public static double fltrMomentumScore = 1.1;
        public static bool fltrMomentumRequired = true;
        public static bool fltrPriceGT200DayMA = true;
        public static bool fltrPriceGT50DayMA = true;
        public static double fltr9MOTrendVar = 0.15;
        public static bool fltr9MOTrendRequired = true;
        public static bool fltrAroonGreen = true;
        public static bool fltrPriceBelowLineOfBestFit = true;
        public static bool fltrOnLineOfBestFitReturn = true;
        public static double fltrLineOfBestFitVal = 0.15;
        public static bool fltrRequireOBV20DayAvgAt12MonthPeak = true;
        public static bool fltrDipEmergenceInLast8Days = false;
        public static bool fltr9MoTrendVarGreaterThan = true;
        public static bool fltrPriceLT20DaySMA = false;
        public static double fltrPercentBelow20DayMA = 0;
        public static double fltrPercentBelowLoBF = 0.05;

        public class DataPoint
        {
            public double X { get; set; }
            public double Y { get; set; }
        }

        /// <summary>
        /// The order matters. Paths come first so userPathSettings exists; CurrentFile gets its
        /// default before LoadSettings so a saved value can replace it; and the folder scan needs
        /// dataPath from the settings.
        /// </summary>
        public static void OnStart()
        {
            GetPathSettings();
            

            CurrentFile = userPathSettings + "\\Russell1000.lst";
            LoadSettings();
            if (dataPath.Length > 0)
            {
                CreateDataPathSubdirectoryList(dataPath);
                // On a failed parse, DateTime.TryParse sets lastListCreated to DateTime.MinValue,
                // so an unreadable stamp gives a huge span and forces a rebuild.
                DateTime lastListCreated = DateTime.Now;

                DateTime.TryParse(lastAllSymbolsListCreated, out lastListCreated);
                // TimeSpan.Days counts whole days. A stamp 7 days old gives 7 > 6 and rebuilds;
                // one 6 days old keeps the list.
                TimeSpan timeSinceCreated = DateTime.Now.Subtract(lastListCreated);
                // The rebuild leaves ETF folders out, and it also rewrites CompleteList.lst.
                if (lastAllSymbolsListCreated == "" || timeSinceCreated.Days > 6) GetAllSymbols();
            }
            
        }

        /// <summary>
        /// Creates the per-user data folders and returns their path. The list file in the
        /// application folder is copied only when the user copy does not exist yet, so an existing
        /// user list is not overwritten.
        /// </summary>
        private static void GetPathSettings()
        {
            userPathSettings = UserProfileDefaults.CreateUserProfileDataDirectories(MainWorker.DirectoryToplevel + "\\"  +  MainWorker.Directory);
            
            string oldSettings = ApplicationPath.AppPath + "Russell1000.lst";
            string newSettings = userPathSettings + "\\Russell1000.lst";
            if (ApplicationPath.FileExists(oldSettings) && !ApplicationPath.FileExists(newSettings)) ApplicationPath.CopyFile(oldSettings, newSettings);
        }

        /// <summary>
        /// Does nothing when Settings.xml is absent, so the field initializers stay in force.
        /// Doubles are read in the current culture, matching how SaveSettings writes them with
        /// ToString().
        /// </summary>
        public static void LoadSettings()
        {
            if (ApplicationPath.FileExists(userPathSettings + "\\Settings.xml"))
            {
                UserPreferencesGeneric upg = new UserPreferencesGeneric();
                upg.LoadSettingsFile(userPathSettings +  "\\Settings.xml");
                dataPath = upg.GetUserPerferences("dataPath", "");
                
                // The current CurrentFile is passed as the fallback, so the default from OnStart
                // survives when the key is missing.
                CurrentFile = upg.GetUserPerferences("CurrentFile", MainWorker.CurrentFile);

                // Each filter key is read with an empty fallback. An empty string fails TryParse,
                // which sets the out field to false or 0 instead of leaving the initializer.
                bool.TryParse(upg.GetUserPerferences("fltrPositive90DayOBV", ""), out fltrPositive90DayOBV);
                double.TryParse(upg.GetUserPerferences("fltrMomentumScore", ""), out fltrMomentumScore);
                bool.TryParse(upg.GetUserPerferences("fltrMomentumRequired", ""), out fltrMomentumRequired);
                bool.TryParse(upg.GetUserPerferences("fltrPriceGT200DayMA", ""), out fltrPriceGT200DayMA);
                bool.TryParse(upg.GetUserPerferences("fltrPriceGT50DayMA", ""), out fltrPriceGT50DayMA);
                double.TryParse(upg.GetUserPerferences("fltr9MOTrendVar", ""), out fltr9MOTrendVar);
                bool.TryParse(upg.GetUserPerferences("fltr9MOTrendRequired", ""), out fltr9MOTrendRequired);
                bool.TryParse(upg.GetUserPerferences("fltrAroonGreen", ""), out fltrAroonGreen);
                bool.TryParse(upg.GetUserPerferences("fltrPriceBelowLineOfBestFit", ""), out fltrPriceBelowLineOfBestFit);
                bool.TryParse(upg.GetUserPerferences("fltrOnLineOfBestFitReturn", ""), out fltrOnLineOfBestFitReturn);
                double.TryParse(upg.GetUserPerferences("fltrLineOfBestFitVal", ""), out fltrLineOfBestFitVal);
                bool.TryParse(upg.GetUserPerferences("fltrRequireOBV20DayAvgAt12MonthPeak", ""), out fltrRequireOBV20DayAvgAt12MonthPeak);
                bool.TryParse(upg.GetUserPerferences("fltrDipEmergenceInLast8Days", ""), out fltrDipEmergenceInLast8Days);
                bool.TryParse(upg.GetUserPerferences("fltr9MoTrendVarGreaterThan", ""), out fltr9MoTrendVarGreaterThan);
                bool.TryParse(upg.GetUserPerferences("fltrPriceLT20DaySMA", ""), out fltrPriceLT20DaySMA);
                double.TryParse(upg.GetUserPerferences("fltrPercentBelow20DayMA", ""), out fltrPercentBelow20DayMA);
                // This key alone has a fallback of ".03", so a missing entry yields 0.03.
                double.TryParse(upg.GetUserPerferences("fltrPercentBelowLoBF", ".03"), out fltrPercentBelowLoBF);

                // Kept as text; OnStart parses it to decide whether to rebuild AllSymbols.
                lastAllSymbolsListCreated = upg.GetUserPerferences("lastAllSymbolsListCreated", "");
                
            }
        }

        /// <summary>
        /// Writes the current field values under the same keys LoadSettings reads, so a value
        /// round-trips only if its key is spelled identically in both methods. Bools are written as
        /// True or False, which bool.TryParse reads back.
        /// </summary>
        public static void SaveSettings()
        {
            UserPreferencesGeneric upg = new UserPreferencesGeneric();
            upg.UpdateUserPreferences("dataPath", dataPath);           
            upg.UpdateUserPreferences("CurrentFile", CurrentFile);

            upg.UpdateUserPreferences("fltrPositive90DayOBV", fltrPositive90DayOBV.ToString());
            upg.UpdateUserPreferences("fltrMomentumScore", fltrMomentumScore.ToString());
            upg.UpdateUserPreferences("fltrMomentumRequired", fltrMomentumRequired.ToString());
            upg.UpdateUserPreferences("fltrPriceGT200DayMA", fltrPriceGT200DayMA.ToString());
            upg.UpdateUserPreferences("fltrPriceGT50DayMA", fltrPriceGT50DayMA.ToString());
            upg.UpdateUserPreferences("fltr9MOTrendVar", fltr9MOTrendVar.ToString());
            upg.UpdateUserPreferences("fltr9MOTrendRequired", fltr9MOTrendRequired.ToString());
            upg.UpdateUserPreferences("fltrAroonGreen", fltrAroonGreen.ToString());
            upg.UpdateUserPreferences("fltrPriceBelowLineOfBestFit", fltrPriceBelowLineOfBestFit.ToString());
            upg.UpdateUserPreferences("fltrOnLineOfBestFitReturn", fltrOnLineOfBestFitReturn.ToString());
            
            upg.UpdateUserPreferences("fltrLineOfBestFitVal", fltrLineOfBestFitVal.ToString());

            upg.UpdateUserPreferences("fltrRequireOBV20DayAvgAt12MonthPeak", fltrRequireOBV20DayAvgAt12MonthPeak.ToString());
            upg.UpdateUserPreferences("fltrDipEmergenceInLast8Days", fltrDipEmergenceInLast8Days.ToString());
            upg.UpdateUserPreferences("fltr9MoTrendVarGreaterThan", fltr9MoTrendVarGreaterThan.ToString());
            upg.UpdateUserPreferences("fltrPriceLT20DaySMA", fltrPriceLT20DaySMA.ToString());
            // Persisting this stamp is what keeps the symbol list rebuild to roughly once a week
            // across restarts.
            upg.UpdateUserPreferences("lastAllSymbolsListCreated", lastAllSymbolsListCreated);

            upg.UpdateUserPreferences("fltrPercentBelow20DayMA", fltrPercentBelow20DayMA.ToString());
            upg.UpdateUserPreferences("fltrPercentBelowLoBF", fltrPercentBelowLoBF.ToString());

            upg.SaveSettingsFile(userPathSettings + "\\Settings.xml");
            
        }

        

        /// <summary>
        /// Replaces dataSubDirectories only when the folder exists. Otherwise the previous list
        /// stays as it was.
        /// </summary>
        public static void CreateDataPathSubdirectoryList(string parentFolderPath)
        {

            if (ApplicationPath.DirectoryExists(parentFolderPath))
            {
                List<string> subfolders = ApplicationPath.GetSubfolders(parentFolderPath, true);
                dataSubDirectories = subfolders;
             }
          
        }

        

        /// <summary>
        /// Rebuilds AllSymbols from the file names in every data subfolder. Callers must run
        /// CreateDataPathSubdirectoryList first, or the list comes out empty.
        /// </summary>
        public static void GetAllSymbols(bool includeETFs = false)
        {
            AllSymbols.Clear();
            for (int j = 0; j < dataSubDirectories.Count; j++) {
                // A folder whose path contains " etfs" is skipped unless includeETFs is true; the
                // empty branch is the skip.
                if (!includeETFs && dataSubDirectories[j].Contains(" etfs")) { }
                else
                {
                    List<string> fileNames = new List<string>();
                    fileNames = ApplicationPath.GetFileNamesInFolder(dataSubDirectories[j]);
                    for (int i = 0; i < fileNames.Count; i++)
                    {
                        // "aapl.us.txt" becomes "AAPL". A name such as "brk-b.us.txt" becomes
                        // "BRK-B" and is dropped by the test below, because it contains "-".
                        string symbol = Path.GetFileName(fileNames[i]).Replace(".us.txt", "").ToUpper();
                        if (!symbol.Contains("_") && !symbol.Contains("\\") && !symbol.Contains("/") && !symbol.Contains("-")) AllSymbols.Add(symbol);
                    }
                }
            }
            // Sorting first and then removing the duplicates that appear in several folders leaves
            // a sorted list with each symbol once.
            AllSymbols.Sort();
            AllSymbols = AllSymbols.Distinct().ToList();

            // The stamp is set in memory only. SaveSettings must run for it to reach Settings.xml.
            SaveCompleteListOfAllSymbols();
            lastAllSymbolsListCreated = DateTime.Now.ToString("yyyy-MM-dd");

        }

        /// <summary>
        /// With one at -1 this covers entries 0 to SymbolCounter - 1; otherwise it covers only
        /// index one. Each response is written unchanged to History\&lt;symbol&gt;.csv. Any
        /// exception ends the whole run after showing its message, so the later symbols are
        /// skipped.
        /// </summary>
        public static void DownloadHistory(Label l, double years, int one = -1)
        {
            try
            {
                int start = one, maxindex = (one + 1);
                if(one == -1)
                {
                    start = 0;
                    maxindex = SymbolCounter;
                }
                for (int i = start; i < maxindex; i++)
                {
                    string symbol = Symbols[i];
                    DateTime qEnd = DateTime.Now;
                    // Years are converted at 365.25 days each, so 2 years reaches back 730.5 days.
                    DateTime qStart = qEnd.AddDays(-365.25 * years);
                    string qSmonth = (qStart.Month - 1).ToString("00"), qSday = qStart.Day.ToString("00"), qSyear = qStart.Year.ToString("0000");
                    string qEmonth = (qEnd.Month - 1).ToString("00"), qEday = qEnd.Day.ToString("00"), qEyear = qEnd.Year.ToString("0000");
                    // Dates are formatted with the invariant culture so the slashes and digit
                    // order do not change with the machine's locale. %20 encodes the space before
                    // the time of day.
                    string qUrl = "https://www.marketwatch.com/investing/stock/" + symbol + "/downloaddatapartial?startdate=" + qStart.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "%2000:00:00&enddate=" + qEnd.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "%2023:59:59&daterange=d30&frequency=p1d&csvdownload=true&downloadpartial=false&newdates=false";


                  
                
                    l.Text = "Starting Download of " + symbol + " now!";
                    // DoEvents lets the form repaint the label and handle input while this loop
                    // blocks the UI thread.
                    Application.DoEvents();
                    string qResult = WebData.GetWebDataString(qUrl, "ISO-8859-1", true, 99000);
                    FileFunctions.WriteAsciiFile(qResult, userPathSettings + "\\History\\" + symbol + ".csv", true);
                   
                    l.Text = "Sleeping after " + symbol + " now!";
                    Application.DoEvents();
                    // A one-second pause follows each symbol, so a run over N symbols takes at
                    // least N seconds.
                    Thread.Sleep(1000);
                }
                l.Text = "Done!";
                SystemSounds.Beep.Play();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Merges a freshly downloaded CSV into the stored History\&lt;symbol&gt;.us.txt and
        /// returns the merged text. Without a stored file, the response comes back unchanged.
        /// </summary>
        public static string MergeWithHistory(string symbol, string qResponse)
        {
            if (ApplicationPath.FileExists(userPathSettings + "\\History\\" + symbol + ".us.txt"))
            {
                StringBuilder sb = new StringBuilder();
                List<string> qPrevious = FileFunctions.ReadAsciiFile(userPathSettings + "\\History\\" + symbol + ".us.txt", true);
                // Splits on both line-ending styles and drops blank lines, so qLines holds only
                // data rows and the header.
                string[] qLines = qResponse.Split(new string[] { "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                int f = 0;
                string ss = "";
                foreach (string qLine in qLines)
                {
                    try
                    {
                        List<string> z = StringFunctions.ParseCommaDelimitedData(qLine);
                        // f counts response lines. The second line (f == 1) is remembered, and on
                        // the third it is passed with that line to GetCurrentPriceData as today
                        // and the previous day.
                        if (f == 1) ss = qLine;
                        if(f==2) GetCurrentPriceData(symbol, ss, qLine);
                        string thisLine = z[0];
                        // The header row, whose first field is "timestamp", is not merged.
                        if (thisLine != "timestamp")
                        {
                            
                                // The scan starts at 1 to skip the stored header, and it compares
                                // the first field (the date) as a string. An equal date replaces
                                // the stored row. A new date that sorts after a stored row is
                                // inserted before it, which keeps the file ordered only if it runs
                                // newest first. A date older than every stored row is not added.
                                for (int k = 1; k < qPrevious.Count; k++)
                                {
                                    List<string> p = StringFunctions.ParseCommaDelimitedData(qPrevious[k]);
                                    string thatLine = p[0];
                                    int compared = thisLine.CompareTo(thatLine);
                                    if (compared == 0) //if dates are same, set them to be the same
                                    {
                                        qPrevious[k] = qLine;
                                        break;
                                    }
                                    else if (compared == 1) //you need to insert a line
                                    {
                                        qPrevious.Insert(k, qLine);

                                        break;
                                    }
                                }
                            
                        }

                    }
                    catch (Exception e)
                    {
                        // A bad line shows a message naming the symbol and the merge moves on to
                        // the next line.
                        MessageBox.Show(e.Message, "Error merging files on " + symbol);
                    }
                    f++;
                }
                for (int g = 0; g < qPrevious.Count; g++)
                {
                    sb.AppendLine(qPrevious[g]);
                }

                // AppendLine uses Environment.NewLine, so the merged text ends every line with the
                // platform line ending.
                qResponse = sb.ToString();
            }//return qResponse as normal if there is no history
            return qResponse;
            
        }

        /// <summary>
        /// Column 4 is read as the close and column 0 as the date. The first list entry with a
        /// matching symbol gets the new Close, PDate, Value and Change; later duplicates are left
        /// as they were. If no entry matches, nothing changes.
        /// </summary>
        private static void GetCurrentPriceData(string symbol, string currentData, string dayAgo)
        {
            List<string> qCurr = StringFunctions.ParseCommaDelimitedData(currentData);
            List<string> qYest = StringFunctions.ParseCommaDelimitedData(dayAgo);
            double yestClose = 0;
            double.TryParse(qYest[4], out yestClose);
            for (int i = 0; i < SymbolCounter; i++)
            {
                if (Symbols[i] == symbol) {
                    double.TryParse(qCurr[4], out Close[i]);
                    PDate[i] = qCurr[0];
                    Value[i] = Close[i] * Shares[i];
                    // With a close of 105 and a previous close of 100, this gives (105 - 100) /
                    // 100 = 0.05.
                    Change[i] = (Close[i] - yestClose) / yestClose;
                    return;
                }
            }
        }

        /// <summary>
        /// Empties History\Daily, then fetches one day of intraday prices for each entry not typed
        /// "M" into Daily\&lt;symbol&gt;.csv. If the Daily folder is missing, GetFiles throws, the
        /// message is shown and nothing is downloaded.
        /// </summary>
        public static void DownloadCurrentPrices(Label l)
        {
            try
            {
                //delete all files in daily directory - no need to remember all these things
                DirectoryInfo directory = new DirectoryInfo(userPathSettings + "\\History\\Daily\\");
                foreach (System.IO.FileInfo file in directory.GetFiles()) file.Delete();

                for (int i = 0; i < SymbolCounter; i++)
                {
                    if (InvestmentType[i] != "M") //it's not a mutual fund
                    {
                        string symbol = Symbols[i];
                        string qUrl = "http://www.google.com/finance/getprices?i=60&p=1d&f=d,o,h,l,c,v&df=cpct&q=" + symbol;
                        l.Text = "Retrieving current price for: " + symbol + " " + (i + 1).ToString() + " of " + SymbolCounter.ToString();
                        Application.DoEvents();
                        string qResult = WebData.GetWebDataString(qUrl, "ISO-8859-1", true, 200000);
                        FileFunctions.WriteAsciiFile(qResult, userPathSettings + "\\History\\Daily\\" + symbol + ".csv", true);
                    }

                }
                l.Text = "Done!";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Fetches a quote page for each entry of type "S", or only for index justOne when it is 0
        /// or more, and reads figures out of its HTML. Any exception ends the run after showing its
        /// message.
        /// </summary>
        public static void DownloadStats(Label l, int justOne = -1)
        {
            try
            {
                int start = 0, maxIndex = SymbolCounter;
                if (justOne > -1) {start = justOne; maxIndex = justOne + 1;}
                for (int i = start; i < maxIndex; i++)
                {
                    if (InvestmentType[i] == "S")
                    {
                        string symbol = Symbols[i];
                        string qUrl = "http://finviz.com/quote.ashx?t=" + Symbols[i];
                        l.Text = "Retrieving data for: " + symbol + " " + (i + 1).ToString() + " of " + SymbolCounter.ToString();
                        Application.DoEvents();
                        string qResult = WebData.GetWebDataString(qUrl, "ISO-8859-1", true, 200000);
                        Dividend[i] = ParseHTML(qResult, "Dividend</td>");
                        epsNextY[i] = ParseHTML(qResult, "EPS next Y</td>");
                        // The page gives a percent such as "12.50%". ParseHTML returns 12.5, which
                        // is stored here as 0.125.
                        epsGwthNext5Y[i] = ParseHTML(qResult, "EPS next 5Y</td>"); epsGwthNext5Y[i] = epsGwthNext5Y[i] / 100.0;
                        TargetPrice[i] = ParseHTML(qResult, "Target Price</td>");
                        Last5YrsSalesGrowth[i] = ParseHTML(qResult, "Sales past 5Y</td>"); Last5YrsSalesGrowth[i] = Last5YrsSalesGrowth[i] / 100.0;
                        AnalystRecommendation[i] = ParseHTML(qResult, "Recom</td>");

                        // Cleared first so that a page without an earnings cell leaves no stale
                        // date.
                        NextEarningsDate[i] = "";
                        int start2 = qResult.IndexOf("Earnings</td>");
                        // IndexOf returns -1 when the text is missing. The > 0 test also treats a
                        // match at position 0 as missing.
                        if (start2 > 0)
                        {
                            // The date is the text between the first <b> after the label and the
                            // next </b>.
                            start2 = qResult.IndexOf("<b>", start2) + 3;
                            int upToHere = qResult.IndexOf("</b>", start2);
                            NextEarningsDate[i] = qResult.Substring(start2, upToHere - start2);
                        }

                        // The name is filled only when empty. It is the text starting one
                        // character after the first upper-case occurrence of the symbol, up to the
                        // next "</".
                        if (Name[i].Length == 0) {
                            start2 = qResult.IndexOf((Symbols[i].ToUpper()), 0);
                            if (start2 > 0)
                            {
                                start2 = start2 + Symbols[i].Length + 1;
                                int upToHere = qResult.IndexOf("</", start2);
                                Name[i] = qResult.Substring(start2, upToHere - start2);
                            }
                        }

                    }

                }
                l.Text = "Done!";
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// Removes entry qRecord by shifting every later entry down one slot in every parallel
        /// array, then decrements the count, so the order of the rest is kept. For example, with 5
        /// entries, deleting 1 moves entries 2, 3 and 4 to 1, 2 and 3 and leaves a count of 4. A
        /// new parallel array must get its own shift line here, or its values fall out of step with
        /// the other arrays.
        /// </summary>
        public static void DeleteRecord(int qRecord)
        {
            for (int i = qRecord; i < (SymbolCounter - 1); i++)
            {
                Symbols[i] = Symbols[i + 1];
                Name[i] = Name[i + 1];
                Close[i] = Close[i + 1];
                Shares[i] = Shares[i + 1];
                Value[i] = Value[i + 1];
                Cost[i] = Cost[i + 1];
                PurchaseDate[i] = PurchaseDate[i + 1];
                Status[i] = Status[i + 1];
                BuyTarget[i] = BuyTarget[i + 1];
                SellTarget[i] = SellTarget[i + 1];
                Category[i] = Category[i + 1];
                PDate[i] = PDate[i + 1];
                InvestmentType[i] = InvestmentType[i + 1];
                Change[i] = Change[i + 1];
                Dividend[i] = Dividend[i + 1];
                epsNextY[i] = epsNextY[i + 1];
                epsGwthNext5Y[i] = epsGwthNext5Y[i + 1];
                TargetPrice[i] = TargetPrice[i + 1];
                Last5YrsSalesGrowth[i] = Last5YrsSalesGrowth[i + 1];
                NextEarningsDate[i] = NextEarningsDate[i + 1];
                AnalystRecommendation[i] = AnalystRecommendation[i + 1];
                ValueDate[i] = ValueDate[i + 1];
                ValueAmount[i] = ValueAmount[i + 1];
                ValueGrowth[i] = ValueGrowth[i + 1];
            }
            SymbolCounter--;
        }

        /// <summary>
        /// Returns the number in the first &lt;b&gt; element after tag, or 0. When a &lt;span&gt;
        /// opens right after &lt;b&gt;, the value is read from the span's inner text instead. For
        /// example, "&lt;b&gt;&lt;span ...&gt;1.25%&lt;/span&gt;" gives "1.25" and then 1.25.
        /// </summary>
        private static double ParseHTML(String html, String tag)
        {
            try
            {
                string qResult = "";
                int start = html.IndexOf(tag);
                if (start > 0)
                {
                    start = html.IndexOf("<b>", start) + 3;
                    int upToHere = html.IndexOf("</b>", start);
                    string qTest = html.Substring(start, 5);
                    if (qTest == "<span")
                    {
                        start = html.IndexOf(">", start) + 1;
                        upToHere = html.IndexOf("<", start);
                    }
                    qResult = html.Substring(start, upToHere - start);
                    // The "%" is removed so percent cells parse. Text that still fails to parse,
                    // such as a dash, yields 0 from TryParse.
                    qResult = qResult.Replace("%", "");
                }
                double qValue = 0;
                double.TryParse(qResult, out qValue);
                return qValue;

            }
            catch (Exception e)
            {
                // A Substring running past the end of the page lands here. The message is shown
                // and the figure becomes 0.
                MessageBox.Show(e.Message);
                return 0;
            }

        }

        /// <summary>
        /// Writes one line per entry with 24 quoted, comma-separated fields ending in CRLF. The
        /// field order must match the column indices OpenList reads, 0 to 23, or values load into
        /// the wrong arrays. Numbers use the current culture's ToString.
        /// </summary>
        public static void SaveList()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < MainWorker.SymbolCounter; i++)
            {
                sb.Append("\"" + Symbols[i] + "\",\""
                    + Name[i] + "\",\""
                    + Close[i].ToString() + "\",\""
                    + Shares[i].ToString() + "\",\""
                    + Value[i].ToString() + "\",\""
                    + Cost[i].ToString() + "\",\""
                    + PurchaseDate[i] + "\",\""
                    + Status[i] + "\",\""
                    + BuyTarget[i].ToString() + "\",\""
                    + SellTarget[i].ToString() + "\",\""
                    + Category[i] + "\",\""
                    + PDate[i] + "\",\""
                    + InvestmentType[i] + "\",\""
                    + Change[i].ToString() + "\",\""
                    + Dividend[i].ToString() + "\",\""
                    + epsNextY[i].ToString() + "\",\""
                    + epsGwthNext5Y[i].ToString() + "\",\""
                    + TargetPrice[i].ToString() + "\",\""
                    + Last5YrsSalesGrowth[i].ToString() + "\",\""
                    + NextEarningsDate[i] + "\",\""
                    + AnalystRecommendation[i].ToString() + "\",\""
                    + ValueDate[i] + "\",\""
                    + ValueAmount[i].ToString() + "\",\""
                    + ValueGrowth[i].ToString() + "\"\r\n");
            }
            FileFunctions.WriteAsciiFile(sb.ToString(), MainWorker.CurrentFile, true);

        }

        /// <summary>
        /// Writes each symbol as "SYM","" so the file has two fields per row. OpenList reads such a
        /// row as a symbol with an empty name and default values of type "S".
        /// </summary>
        public static void SaveCompleteListOfAllSymbols()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < AllSymbols.Count; i++)
            {
                sb.Append("\"" + AllSymbols[i] + "\",\""
                    + "\"\r\n");
            }
            FileFunctions.WriteAsciiFile(sb.ToString(), userPathSettings + "\\CompleteList.lst", true);

        }

        /// <summary>
        /// A missing file leaves the current list untouched, because the count is reset only after
        /// the existence check. A row with one or two fields gets default values and type "S". A row with
        /// more fields must have all 24. A shorter one throws, the message is shown, and
        /// SymbolCounter is not advanced, so the next row reuses that slot.
        /// </summary>
        public static void OpenList(string file)
        {

            if (ApplicationPath.FileExists(file))
            {
                // Reset only after the file is known to exist, so a wrong path keeps the loaded
                // list.
                SymbolCounter = 0;
                try
                {
                        // A failure to read the whole file lands in the outer catch, leaving
                        // SymbolCounter at 0.
                        List<string> qLines = FileFunctions.ReadAsciiFile(file, true);
                        foreach (string qLine in qLines)
                        {
                            try
                            {
                                List<string> qRow = StringFunctions.ParseCommaDelimitedData(qLine);
                                // The symbol is stored before the row length is checked, so a row
                                // that then throws leaves partial data in a slot the next row
                                // overwrites.
                                Symbols[SymbolCounter] = qRow[0];
                                // A row with the symbol alone gets an empty name and the defaults below.
                                if (qRow.Count == 1) qRow.Add("");
                                if (qRow.Count > 1)
                                {
                                    Name[SymbolCounter] = qRow[1];
                                    if (qRow.Count > 2)
                                    {
                                        double.TryParse(qRow[2], out Close[SymbolCounter]);
                                        double.TryParse(qRow[3], out Shares[SymbolCounter]);
                                        double.TryParse(qRow[4], out Value[SymbolCounter]);
                                        double.TryParse(qRow[5], out Cost[SymbolCounter]);
                                        PurchaseDate[SymbolCounter] = qRow[6];
                                        Status[SymbolCounter] = qRow[7];
                                        double.TryParse(qRow[8], out BuyTarget[SymbolCounter]);
                                        double.TryParse(qRow[9], out SellTarget[SymbolCounter]);
                                        Category[SymbolCounter] = qRow[10];
                                        PDate[SymbolCounter] = qRow[11];
                                        InvestmentType[SymbolCounter] = qRow[12];
                                        double.TryParse(qRow[13], out Change[SymbolCounter]);
                                        double.TryParse(qRow[14], out Dividend[SymbolCounter]);
                                        double.TryParse(qRow[15], out epsNextY[SymbolCounter]);
                                        double.TryParse(qRow[16], out epsGwthNext5Y[SymbolCounter]);
                                        double.TryParse(qRow[17], out TargetPrice[SymbolCounter]);
                                        double.TryParse(qRow[18], out Last5YrsSalesGrowth[SymbolCounter]);
                                        NextEarningsDate[SymbolCounter] = qRow[19];
                                        double.TryParse(qRow[20], out AnalystRecommendation[SymbolCounter]);

                                        ValueDate[SymbolCounter] = qRow[21];
                                        double.TryParse(qRow[22], out ValueAmount[SymbolCounter]);
                                        double.TryParse(qRow[23], out ValueGrowth[SymbolCounter]);
                                    }
                                    else
                                    {
                                        Close[SymbolCounter] = 0;
                                        Shares[SymbolCounter] = 0;
                                        Value[SymbolCounter] = 0;
                                        Cost[SymbolCounter] = 0;
                                        PurchaseDate[SymbolCounter] = "";
                                        Status[SymbolCounter] = "";
                                        BuyTarget[SymbolCounter] = 0;
                                        SellTarget[SymbolCounter] = 0;
                                        Category[SymbolCounter] = "";
                                        PDate[SymbolCounter] = "";
                                        InvestmentType[SymbolCounter] = "S";
                                        Change[SymbolCounter] = 0;
                                        Dividend[SymbolCounter] = 0;
                                        epsNextY[SymbolCounter] = 0;
                                        epsGwthNext5Y[SymbolCounter] = 0;
                                        TargetPrice[SymbolCounter] = 0;
                                        Last5YrsSalesGrowth[SymbolCounter] = 0;
                                        NextEarningsDate[SymbolCounter] = "";
                                        AnalystRecommendation[SymbolCounter] = 0;
                                        ValueDate[SymbolCounter] = "";
                                        ValueAmount[SymbolCounter] = 0;
                                        ValueGrowth[SymbolCounter] = 0;
                                    }
                                        
                                    // Only entries with shares or a ValueDate take their close
                                    // from the history file; all others get 0, so the Close saved
                                    // in the list file is discarded. Each such entry costs one
                                    // full history file read and replaces the shared history
                                    // arrays.
                                    if (Shares[SymbolCounter] > 0 || ValueDate[SymbolCounter].Length > 0)
                                    {
                                        Close[SymbolCounter] = GetClosingPriceFromHistoryFile(Symbols[SymbolCounter]);
                                        // Relies on the call above having just loaded this
                                        // symbol's history. An empty or missing history leaves
                                        // a close of 0 and no date.
                                        closeDateFromPriceHistory = HistoryCounter > 0 ? CloseDate[HistoryCounter - 1] : "";
                                    }
                                    else Close[SymbolCounter] = 0;
                                    
                                }
                                // Advanced only when the row did not throw.
                                SymbolCounter++;
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show(e.Message);
                            }
                    }

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        /// <summary>
        /// Loads the symbol's history and returns its newest close, or 0 when it has none.
        /// </summary>
        public static double GetClosingPriceFromHistoryFile(string symbol)
        {
            // Replaces the shared history arrays as a side effect, so any history loaded earlier
            // is lost.
            OpenPriceHistory(symbol);
            return HistoryCounter > 0 ? ClosePrice[HistoryCounter - 1] : 0;
        }

        /// <summary>
        /// Fills the ListView with one row per list entry, in list order, then stripes the rows.
        /// The column indices here are the ones SortList's numeric and percent sets refer to, so
        /// the two must change together.
        /// </summary>
        public static void ListStocks(Form f, ListView l)
        {
            // Sorting is turned off so the rows appear in list order.
            l.Sorting = SortOrder.None;
            // One 66-slot array is reused for every row. Slots that are never assigned, such as 29
            // and those from 31 up, stay null.
            string[] qRow = new String[66];
            FormFunctions.SetClearListView(f, l);
            FormFunctions.SetUDBeginEndListView(f, l, true);
            for (int i = 0; i < MainWorker.SymbolCounter; i++)
            {
                // Column 0 is a 1-based position. C2 formats as currency, N0 as a whole number,
                // and P2 multiplies by 100, so a Change of 0.05 shows as 5.00%.
                qRow[0] = (i + 1).ToString();
                qRow[1] = Symbols[i];
                qRow[2] = Name[i];
                qRow[3] = Close[i].ToString("C2");
                qRow[4] = Shares[i].ToString("N0");
                qRow[5] = Value[i].ToString("C2");
                qRow[6] = Cost[i].ToString("C2");
                qRow[7] = PurchaseDate[i];
                qRow[8] = Status[i];
                qRow[9] = BuyTarget[i].ToString("C2");
                qRow[10] = SellTarget[i].ToString("C2");
                qRow[11] = Category[i];
                qRow[12] = PDate[i];
                qRow[13] = InvestmentType[i];
                qRow[14] = Change[i].ToString("P2");
                qRow[15] = "";
                qRow[16] = "";
                qRow[17] = "";
                qRow[18] = "";
                DateTime d = DateTime.Now;
                // The date column stays blank unless ValueDate is non-empty and parses. It is
                // shown as yyyy/MM/dd.
                if (DateTime.TryParse(ValueDate[i], out d))
                {
                    if(ValueDate[i].Length > 0) qRow[18] = d.ToString("yyyy/MM/dd");
                }
                
                qRow[19] = Dividend[i].ToString("C2");
                qRow[20] = epsNextY[i].ToString("C2");
                qRow[21] = epsGwthNext5Y[i].ToString("P2");
                // Column 22 holds the whole days since ValueDate for held entries with a
                // ValueDate; every other entry gets "-1".
                if(Shares[i] > 0 && ValueDate[i].Length > 0)
                {
                    DateTime now = DateTime.Now;
                    TimeSpan daysAgo = now.Subtract(d);
                    qRow[22] = daysAgo.TotalDays.ToString("N0");
                }
                else
                {
                    qRow[22] = "-1";
                }
                qRow[23] = Last5YrsSalesGrowth[i].ToString("P2");
                qRow[24] = NextEarningsDate[i];

                qRow[30] = AnalystRecommendation[i].ToString("N1");
                double qAmount = 0;
                // Dividend yield, guarded against a zero close. A dividend of 2 on a close of 50
                // shows 4.00%.
                if(Close[i] > 0) qAmount = Dividend[i] / Close[i];
                qRow[25] = qAmount.ToString("P2");
                qAmount = 0;
                // Price over next-year EPS, shown only for positive EPS. A close of 100 and EPS of
                // 5 give "20".
                if (epsNextY[i] > 0) qAmount = Close[i] / epsNextY[i];
                qRow[26] = qAmount.ToString("N0");
                // Percent move since the reference price. A close of 110 against a ValueAmount of
                // 100 gives 10.0.
                if (Close[i] > 0 && ValueAmount[i] > 0) qAmount = ((Close[i] - ValueAmount[i]) / ValueAmount[i]) * 100.0; else qAmount = 0;
                qRow[27] = qAmount.ToString("N1");
                qRow[28] = ValueAmount[i].ToString("C2");
                

                ListViewItem lvi = new ListViewItem(qRow);
                FormFunctions.SetAddTextListViewItemAll(f, l, lvi);

            }
            FormFunctions.SetUDBeginEndListView(f, l, false);
            // Striped after all rows are added: even indices Navy, odd MidnightBlue, as
            // AlternateBackcolors would do.
            foreach (ListViewItem item in l.Items)
            {
                if (item.Index % 2 == 0) item.BackColor = Color.Navy;
                else item.BackColor = Color.MidnightBlue;
            }

        }


        /// <summary>
        /// Returns principal * (1 + rate / n) ^ (n * years). For 1000 at 0.06 compounded 12 times
        /// over 1 year, that is 1000 * 1.005^12, about 1061.68.
        /// </summary>
        private static double CompoundInterest(double principal, double interestRate, int timesPerYear, double years)
        {
            double perPeriodRate = 1 + (interestRate / timesPerYear);
            double exponential = timesPerYear * years;
            return principal * Math.Pow(perPeriodRate, exponential);
        }

        /// <summary>
        /// Dots become dashes in the file name, so "BRK.B" looks for "brk-b.us.txt". The columns
        /// read are 2 date (yyyyMMdd), 5 high, 6 low, 7 close and 8 volume. Rows whose date is not
        /// 8 characters, such as the header, are skipped. All indicator methods treat index
        /// HistoryCounter - 1 as the newest day, so rows must run oldest first. When no file is
        /// found, HistoryCounter is set to 0, so no data of the previously loaded symbol is taken for it.
        /// </summary>
        public static void OpenPriceHistory(string symbol, string InvestmentType = "S")
        {
            string f = GetPath(symbol.Replace(".","-"));
            
            
            if(f.Length > 0)
            {
                // The arrays are grown before reading, because the previous load trimmed them to
                // that symbol's row count.
                Array.Resize(ref CloseDate, 100000);
                Array.Resize(ref CloseVolume, 100000);
                Array.Resize(ref ClosePrice, 100000);
                Array.Resize(ref HighPrice, 100000);
                Array.Resize(ref LowPrice, 100000);
                HistoryCounter = 0;
                try
                {
                    List<string> closes = FileFunctions.ReadAsciiFile(f, true);
                    foreach(string ss in closes)
                    {
                        try
                        {
                            List<string> qRow = StringFunctions.ParseCommaDelimitedData(ss);
                            // The yyyyMMdd text is rebuilt as yyyy-MM-dd, so the stored dates sort
                            // correctly as strings.
                            string d = qRow[2];
                            if(d.Length == 8)
                            {
                                CloseDate[HistoryCounter] = d.Substring(0,4) + "-" + d.Substring(4,2) + "-" + d.Substring(6,2);
                                double.TryParse(qRow[5], out HighPrice[HistoryCounter]);
                                double.TryParse(qRow[6], out LowPrice[HistoryCounter]);
                                double.TryParse(qRow[7], out ClosePrice[HistoryCounter]);
                                double.TryParse(qRow[8], out CloseVolume[HistoryCounter]);
                                if (CloseDate[HistoryCounter] != "<DATE>" && CloseDate[HistoryCounter] != "") HistoryCounter++;
                            
                            }
                            
                        }
                        catch (Exception e)
                        {
                            // Any row with fewer than 9 fields throws here. It is skipped after a
                            // message box, one box per bad row.
                            MessageBox.Show("Error opening price file for " + symbol + ".\r\n\r\n" + e.Message);
                        }

                    }
                    // Trimming makes each array's Length equal HistoryCounter, which CalculateSMA
                    // and similar Length-based code rely on.
                    Array.Resize(ref CloseDate, HistoryCounter);
                    Array.Resize(ref CloseVolume, HistoryCounter);
                    Array.Resize(ref ClosePrice, HistoryCounter);
                    Array.Resize(ref HighPrice, HistoryCounter);
                    Array.Resize(ref LowPrice, HistoryCounter);

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            else
            {
                // HistoryCounter is cleared so the indicator methods see no rows. The arrays still
                // hold the old data, but they are not read below the count.
                HistoryCounter = 0;
                MessageBox.Show("File not found for " + symbol);
            }
        }

         /// <summary>
         /// Skips the first 7 lines, then reads column 0 date, 4 close and 5 volume into the shared
         /// date, close and volume arrays, which are grown first so any number of rows fits.
         /// </summary>
         public static void OpenDailyHistory(string symbol)
        {

            // Reset before the existence check, so a missing file leaves zero rows.
            HistoryCounter = 0;
            if (ApplicationPath.FileExists(userPathSettings + "\\History\\" + symbol + ".us.txt"))
            {
                
                int start = 0; //start counter;
                try
                {
                    // Only the date, close and volume arrays are grown, and none is trimmed
                    // afterwards. Their Length stays 100000 and HighPrice and LowPrice keep the
                    // previous symbol's values, so only HistoryCounter gives the row count.
                    Array.Resize(ref CloseDate, 100000);
                    Array.Resize(ref CloseVolume, 100000);
                    Array.Resize(ref ClosePrice, 100000);
                    List<string> closes = FileFunctions.ReadAsciiFile(userPathSettings + "\\History\\" + symbol + ".us.txt", true);
                    foreach (string ss in closes)
                    {
                        try
                        {
                            List<string> qRow = StringFunctions.ParseCommaDelimitedData(ss);
                            
                            // start counts every line read, so the first seven are skipped whether
                            // or not they parse.
                            if (start > 6)
                            {
                                CloseDate[HistoryCounter] = qRow[0];
                                double.TryParse(qRow[4], out ClosePrice[HistoryCounter]);
                                double.TryParse(qRow[5], out CloseVolume[HistoryCounter]);
                                HistoryCounter++;
                            }
                            start++;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            
        }

        /// <summary>
        /// The first subdirectory that holds the file wins, in list order. The file name is lower
        /// case, as in "aapl.us.txt". Returns "" when none does.
        /// </summary>
        public static string GetPath(string symbol)
        {
            for(int i = 0; i < dataSubDirectories.Count; i++)
            {
                // The symbol is lower-cased only for the file name; "AAPL" probes "aapl.us.txt" in
                // each folder.
                string pp = dataSubDirectories[i] + "\\" + symbol.ToLower() + ".us.txt";
                if (ApplicationPath.FileExists(pp) )
                {
                    return pp;
                }
            }
            return "";
        }

       

        /// <summary>
        /// async void: callers cannot await it and it returns at the first await. When started from
        /// the UI thread, the code after the await runs there again, so the label can be set. Every
        /// failure, such as a time-out or a file that cannot be written, is shown. Data always starts at 2019-01-01.
        /// </summary>
        public static async void DownloadIndividualHistoryFromStooq(string symbol, string filePath, Label label)
        {
            string startDate = "20190101"; // Start date in YYYYMMDD format
            string endDate = DateTime.Today.ToString("yyyyMMdd"); // End date in YYYYMMDD forma
            string interval = "d"; // Daily data
            // The .US suffix is appended as given, so "AAPL" is requested as "AAPL.US".
            string symbolUS = symbol + ".US";
            // Construct the URL for the CSV file
            string url = $"https://stooq.com/q/d/l/?s={symbolUS}&d1={startDate}&d2={endDate}&i={interval}";
            // Create an instance of HttpClient
            using (HttpClient client = new HttpClient())
            {
                try
                {
                    // Set a user-agent header to avoid potential blocks
                    client.DefaultRequestHeaders.UserAgent.ParseAdd("C# HttpClient");

                    // Download the CSV content
                    label.Text = "Downloading from: " + url; Application.DoEvents();

                    // GetStringAsync throws on a non-success HTTP status, so an error page is not
                    // saved. The failure goes to the catch and is shown.
                    string csvContent = await client.GetStringAsync(url);

                    // Save the CSV content to a file
                    File.WriteAllText(filePath, csvContent);

                    label.Text = "Successfully downloaded data for " + symbol + " to " + filePath;
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }
            }
        }


        public static void Calculate()
        {
            
        }
        /// <summary>
        /// Sorts the ListView on one column through a new Sorter, toggling the direction when the
        /// same column is clicked again. Numeric columns have their cell text rewritten to plain
        /// numbers first, and the rewritten text stays in the view afterwards.
        /// </summary>
        public static void SortList(ListView listView1, int column)
        {
            listView1.ListViewItemSorter = new Sorter();
            Sorter sorter = (Sorter)listView1.ListViewItemSorter;
            sorter.Column = column;
            // These columns sort numerically. Columns 0, 4 and 22 already hold plain numbers and
            // are not rewritten.
            if (column == 0 || column == 3 || column == 4 || column == 5 || column == 6 || column == 9 || column == 10 || column == 14 || column == 15 || column == 17 || column == 19 || column == 20 || column == 21 || column == 22 || column == 23 || column == 25 || column == 26 || column == 27 || column == 28 || column == 29)
            {
                sorter.NumericSort = true;
                
                if (!(column == 0 || column == 4 || column == 14 || column == 17 || column == 21 || column == 22 || column == 23 || column == 25 || column == 27 || column == 29))
                {
                   
                    // Currency columns are reparsed with NumberStyles.Currency and rewritten as
                    // N2, so "$1,234.50" becomes "1,234.50". A cell that fails to parse is set to
                    // "0".
                    for (int jj = 0; jj < listView1.Items.Count; jj++)
                    {
                        try
                        {
                            
                            double d = double.Parse(listView1.Items[jj].SubItems[column].Text, System.Globalization.NumberStyles.Currency);
                            listView1.Items[jj].SubItems[column].Text = d.ToString("N2");
                            double d2 = 0;
                            bool s = double.TryParse(listView1.Items[jj].SubItems[column].Text, out d2);
                            if (!s) listView1.Items[jj].SubItems[column].Text = "0";
                        }
                        catch
                        {
                            listView1.Items[jj].SubItems[column].Text = "0";
                        }

                    }
                }
                // Percent columns lose their "%" and are trimmed, so "5.00 %" becomes "5.00". Text
                // that still fails to parse becomes "0".
                if (column == 14 || column == 17 || column == 21 || column == 23 || column == 25 || column == 27 || column == 29)
                {

                    for (int jj = 0; jj < listView1.Items.Count; jj++)
                    {
                        string stripped = listView1.Items[jj].SubItems[column].Text.Replace("%", "");
                        listView1.Items[jj].SubItems[column].Text = stripped.Trim();
                        double d2 = 0;
                        bool s = double.TryParse(listView1.Items[jj].SubItems[column].Text, out d2);
                        if (!s) listView1.Items[jj].SubItems[column].Text = "0";

                    }
                }
                
            }

            // Clicking the same column twice gives descending, and a third click ascending again.
            // Any new column starts ascending.
            if (column == sortColumn) //if they sort on the last column
            {
                if (LastSortOrder == 0)
                {

                    sorter.Order = SortOrder.Descending;
                    LastSortOrder = 1;
                }
                else
                {
                    sorter.Order = SortOrder.Ascending;
                    LastSortOrder = 0;
                }
            }
            else
            {//this is a new sort
                sorter.Order = SortOrder.Ascending;
                LastSortOrder = 0;
            }
            listView1.Sort();

            // Saved so the next call can tell whether the same column was clicked.
            sortColumn = sorter.Column;

            // The sorter is detached once the sort is done, so it no longer applies to the view.
            listView1.ListViewItemSorter = null;
            sorter = null;


        }

        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            // Unix timestamp is seconds past epoch
            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            // The epoch is built in UTC before adding seconds, then converted to local time. 86400
            // gives the day after the epoch, shown in the local zone.
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dtDateTime;
        }

        /// <summary>
        /// Returns (End / Start)^(1 / N) - 1. Going from 100 to 121 over 2 periods gives 1.21^0.5 -
        /// 1 = 0.10. It returns 0 when Start or N is zero.
        /// </summary>
        public static double CompoundAnnualGrowthRate(double StartValue, double EndValue, double NumPeriods)
        {
            if (StartValue != 0 && NumPeriods != 0)
            {
                double i = (EndValue / StartValue);
                double T = 1 / NumPeriods;
                return Math.Pow(i, T) - 1;
            }
            else return 0;
        }



        /// <summary>
        /// Maps days since the high (up) and days since the low (down) to a score from 1 to 6. Up
        /// under 11 gives 1 and up under 21 gives 2. Otherwise, down greater than up gives 3. With
        /// up at 21 or more and down no greater than up, the score is 4, 5 when down is under 21,
        /// and 6 when down is under 11. For example, up 30 and down 5 give 6. The parameters hide
        /// the static fields of the same names.
        /// </summary>
        public static double AroonRecommendation(int SpecificDownResult, int SpecificUpResult)
        {
            double rec = 3;
            int x = SpecificDownResult - SpecificUpResult;
            if (SpecificUpResult < 21 || x > 0)
            { //negative
                rec = 3;
                if (SpecificUpResult < 21)
                {
                    rec = 2;
                    if (SpecificUpResult < 11) rec = 1;
                }
            }
            else
            {
                rec = 4;
                if (SpecificDownResult < 21)
                {
                    rec = 5;
                    if (SpecificDownResult < 11) rec = 6;
                }
            }
            return rec;
        }

        /// <summary>
        /// Needs more than 251 rows, or returns "-100". The 6-month change is taken against the
        /// close 124 rows back and the 12-month change against the close 250 rows back, and the two
        /// are averaged.
        /// </summary>
        public static string MomentumScore()
        {
            string sScore = "-100";
            
            if(HistoryCounter > 251)
            {
                
                double SixMonthROC = (ClosePrice[HistoryCounter - 1] / ClosePrice[HistoryCounter - 125]) - 1;
                double TwelveMonthROC = (ClosePrice[HistoryCounter - 1] / ClosePrice[HistoryCounter - 251]) - 1;
                double Score = (SixMonthROC * .5) + (TwelveMonthROC * .5);
                // A positive average becomes 1 + average, and a negative one 1 / (1 - average).
                // The score is therefore above 1 exactly when the average gain is positive.
                // Averages of 0.20 and -0.25 give "1.20" and "0.80".
                if (Score >= 0) Score = 1 + Score;
                else Score = Math.Pow(1 - Score, -1);
                sScore = Score.ToString("N2");
            }
            return sScore;
        }

        /// <summary>
        /// Averages the 5 closes that end 246 rows back and the newest 5 closes. With 251 rows or
        /// fewer, both outputs are 0.
        /// </summary>
        public static void CalculateYearLineBasedonAveragePrice(out double yearOldAvg, out double currentAvg)
        {
            double oneYearAvg = 0;
            double currAvg = 0;
            if (HistoryCounter > 251)
            {
                for (int k = HistoryCounter - 251; k < HistoryCounter - 246; k++)
                {
                    oneYearAvg += ClosePrice[k];
                }

                for (int w = HistoryCounter - 1; w > HistoryCounter - 6; w--)
                {
                    currAvg += ClosePrice[w];
                }

            }
            yearOldAvg = oneYearAvg / 5;
            currentAvg = currAvg / 5;
        }

        /// <summary>
        /// Fits a least-squares line through the last numOfDays + 1 closes, numbered 1 upward. It
        /// returns the fitted value at X = 1, the oldest point, and at X = numOfDays, the point
        /// before the newest. For 250 days, 251 points are fitted and evaluated at X = 1 and X =
        /// 250. A numOfDays of 0 gives one point, so CalculateLineOfBestFit throws.
        /// </summary>
        public static void LineOfBestFitDataCalculation(int numOfDays, out double yearOldAvg, out double currentAvg)
        {
            double yearOldBF = 0;
            double currAvg = 0;
            if (HistoryCounter > numOfDays)
            {
              
                List<DataPoint> data = new List<DataPoint>();
                int datapointcounter = 1;
                for (int j = HistoryCounter - (numOfDays + 1); j < HistoryCounter; j++)
                {
                    data.Add(new DataPoint { X = datapointcounter, Y = ClosePrice[j] });
                    datapointcounter++;
                }
                double slope;
                double intercept;
                CalculateLineOfBestFit(data, out slope, out intercept);

                yearOldBF = 1 * slope + intercept;
                currAvg = numOfDays * slope + intercept;
            }
            yearOldAvg = yearOldBF;
            currentAvg = currAvg;
        }

        /// <summary>
        /// Builds a path that grows from oldPrice at a constant per-day rate and reaches
        /// currentPrice after numOfDays steps. It then returns the mean fractional gap between that
        /// path and the actual closes, so 0.15 means the closes sat 15% off the smooth path on
        /// average. Bad arguments return 0, the same value as a perfect fit.
        /// </summary>
        public static double TrendQualityEvaluation(double oldPrice, double currentPrice, int numOfDays)
        {
            if (numOfDays > 0 && numOfDays < HistoryCounter - 1 && oldPrice > 0 && currentPrice > 0)
            {
                //compounded annual growth rate
                double cAGR = CompoundAnnualGrowthRate(oldPrice, currentPrice, numOfDays);

                //Compounded Expectation
                double[] cE = new double[numOfDays + 1];
                cE[0] = oldPrice;
                for (int i = 1; i < (numOfDays + 1); i++)
                {
                    cE[i] = cE[i - 1] * (cAGR + 1);
                }

                //Distance Calculation
                double d = 0;
                // Step i is compared with the close at HistoryCounter - numOfDays + i. The sum
                // covers steps 1 to numOfDays - 1 but is divided by numOfDays.
                for (int i = 1; i < numOfDays; i++)
                {
                    d += Math.Abs((cE[i] - ClosePrice[HistoryCounter - numOfDays + i]) / ClosePrice[HistoryCounter - numOfDays + i]);
                }
                double dist = d / numOfDays;

                return dist;
            }
            else return 0;
        

        }
        /// <summary>
        /// Over the last 90 rows, volume is added on a day whose close rose from the previous day
        /// and subtracted otherwise, including unchanged days. The result is divided by total
        /// volume, so it lies from -1 (every day down) to 1 (every day up). It returns -100 when
        /// the volume is zero. It reads the close 91 rows back, so at least 91 rows must be loaded.
        /// </summary>
        public static double Calculate90DayOBV()
        {
            double totalVol = 0;
            double totalOBV = 0;
            for (int i = (HistoryCounter - 90); i < HistoryCounter; i++)
            {
                
                
                totalVol += CloseVolume[i];
                if (ClosePrice[i] > ClosePrice[i -1]) totalOBV += CloseVolume[i];
                else totalOBV -= CloseVolume[i];

            }
           
            if (totalVol > 0) return totalOBV / totalVol; else return -100;
          
        }
        /// <summary>
        /// Compares the average daily volume of the newest 30 rows with that of the 60 rows before
        /// them. A 30-day average of 1.2 million against 1.0 million gives 0.2. It returns -100
        /// when the 60-day volume is zero, and it needs at least 90 rows.
        /// </summary>
        public static double Calculate3090AvgVolume()
        {
            double s30 = 0;
            double s60 = 0;
            for (int i = (HistoryCounter - 90); i < HistoryCounter; i++)
            {
                if (i > (HistoryCounter - 31)) s30 += CloseVolume[i];
                else s60 += CloseVolume[i];
            }
            if(s60 > 0)
            {
                s30 = s30 / 30;
                s60 = s60 / 60;
                return (s30 - s60) / s60;
            }
            else
            {
                return -100;
            }


        }


        /// <summary>
        /// Mean of the newest 50 closes. With fewer than 50 rows the index goes negative and
        /// throws.
        /// </summary>
        public static double Calculate50DayMovingAverage()
        {

            double r = 0;
            for (int i = HistoryCounter - 50; i < HistoryCounter; i++)
            {
                r += ClosePrice[i];
            }
            return r / 50;
        }

        /// <summary>
        /// Mean of the newest numOfdays closes. It needs at least that many rows, and a numOfdays
        /// of 0 divides by zero.
        /// </summary>
        public static double CalculateMovingAverage(int numOfdays)
        {

            double r = 0;
            for (int i = (HistoryCounter - numOfdays); i < HistoryCounter; i++)
            {
                r += ClosePrice[i];
            }
            return r / numOfdays;
        }

        /// <summary>
        /// Mean of the newest 200 closes. It needs at least 200 rows.
        /// </summary>
        public static double Calculate200DayMovingAverage()
        {
            
            double r = 0;
            for (int i = HistoryCounter - 200; i < HistoryCounter; i++)
            {
                r += ClosePrice[i];
            }
            return r / 200;
        }

        /// <summary>
        /// Returns one average per full window, oldest first, so the count is Length - period + 1;
        /// 251 prices with a period of 20 give 232 values. It reads prices.Length, so the array
        /// passed must hold only real data.
        /// </summary>
        public static List<double> CalculateSMA(double[] prices, int period)
        {
            List<double> sma = new List<double>();

            for (int i = period - 1; i < prices.Length; i++)
            {
                double sum = 0;
                for (int j = 0; j < period; j++)
                {
                    sum += prices[i - j];
                }
                double average = sum / period;
                sma.Add(average);
            }

            return sma;
        }

        /// <summary>
        /// Needs more than 101 rows, or returns "NA". It scans the newest 101 closes while tracking
        /// the running low and high, and counts the days since each was set. Because the counters
        /// are bumped after each update, a new extreme on a given day reads as 1 day, not 0.
        /// </summary>
        public static string AroonResult()
        {
            

            if (HistoryCounter > 101) //need at least 100 stock price history to continue
            {
                double MaxAroon = 0;
                double MinAroon = 10000000;
                int upDaysSinceMax = 0;
                int downDaysSinceMin = 0;
                int decision = -1;
                for (int i = HistoryCounter - 101; i < HistoryCounter; i++)
                {
                    if ((ClosePrice[i] < MinAroon) || downDaysSinceMin > 100)
                    {
                        if (ClosePrice[i] < MinAroon)
                        {
                            MinAroon = ClosePrice[i];
                            downDaysSinceMin = 0;
                        }
                        else
                        {
                            double mm = 10000000;
                            int dd = 100;
                            for (int j = i - 1; j > i - 102; j--)
                            {
                                if (ClosePrice[j] < mm)
                                {
                                    mm = ClosePrice[j];
                                    dd = i - j;
                                }
                            }
                            MinAroon = mm;
                            downDaysSinceMin = dd;
                        }
                    }

                    if ((ClosePrice[i] > MaxAroon) || upDaysSinceMax > 100)
                    {
                        if (ClosePrice[i] > MaxAroon)
                        {
                            MaxAroon = ClosePrice[i];
                            upDaysSinceMax = 0;
                        }
                        else
                        {
                            double mm = 0;
                            int dd = 100;
                            for (int j = i - 1; j > i - 102; j--)
                            {
                                if (ClosePrice[j] > mm)
                                {
                                    mm = ClosePrice[j];
                                    dd = i - j;
                                }
                            }
                            MaxAroon = mm;
                            upDaysSinceMax = dd;
                        }
                    }

                    upDaysSinceMax++; downDaysSinceMin++;
                    // The state at the second-to-last row is kept both as decision and in the
                    // Previous fields, so the label can report a change of side at the newest row.
                    if (i == (HistoryCounter - 2))
                    {
                        if (downDaysSinceMin > upDaysSinceMax) decision = 1; else decision = -1;
                    }

                    if (i == HistoryCounter - 2 )
                    {
                        SpecificDownResultPrevious = downDaysSinceMin;
                        SpecificUpResultPrevious = upDaysSinceMax;
                    }

                   
                    
                }
                // The label shows up / down day counts. A newest high nearer than the low gives
                // "Rising", or "Buy!" if the day before was not on that side. Otherwise the label
                // is "Falling", or "Sell!" if the day before was on the rising side. For example,
                // up 3 and down 40 gives "Rising 3 / 40" or "Buy! 3 / 40".
                string result = "Rising " + upDaysSinceMax.ToString() + " / " + downDaysSinceMin.ToString();
                if (downDaysSinceMin > upDaysSinceMax) {
                    upCount++;
                    if (decision == -1) result = "Buy! " + upDaysSinceMax.ToString() + " / " + downDaysSinceMin.ToString();
                }
                else
                {
                    downCount++;
                    result = "Falling " + upDaysSinceMax.ToString() + " / " + downDaysSinceMin.ToString();
                    if (decision == 1) result = "Sell! " + upDaysSinceMax.ToString() + " / " + downDaysSinceMin.ToString();
                }
                

                SpecificUpResult = upDaysSinceMax;
                SpecificDownResult = downDaysSinceMin;
                return result;
            }
            else return "NA";

        }

        /// <summary>
        /// Works through the last 60 closes when more than 120 rows are loaded. From the 51st step
        /// onward it compares consecutive 51-close sums, each shifted one day, giving rate changes
        /// 1 to 9. Rate change 0 stays 0 because no previous sum exists yet. With 120 rows or
        /// fewer, every rate is 0 and the result is -1.
        /// </summary>
        public static int CalculateShortAverageRateChange()
        {
            double[] RateChange = new Double[10];
            double previous43DayAvg = 0;
            double MovingAvg = 0;
            int countRateChange = 1;
            int rateChangeCounter = 0;
            if(HistoryCounter > 120)
            {
            for (int i = HistoryCounter - 60; i < HistoryCounter; i++)
                {
                    MovingAvg += ClosePrice[i];
                    if (countRateChange > 50 && MovingAvg > 0)
                    {
                        if(previous43DayAvg > 0) RateChange[rateChangeCounter] = (MovingAvg - previous43DayAvg) / previous43DayAvg;
                        previous43DayAvg = MovingAvg;
                        // Dropping the oldest close after storing the sum makes the next step's
                        // sum cover the same length, one day later.
                        MovingAvg -= ClosePrice[i - 50];
                        rateChangeCounter++;
                    }
                    countRateChange++;
                }
              
            }

           

            //are we FALLING?
            if (RateChange[9] < ( -0.000875 - 0.001350) ) return -1; //we are, well beyond an average day that may throw someone off before setting an alert
            //Did we EVER equal? the determining factor may be the falling factor
            bool HititEven = false;
            // Once the newest rate has passed the -0.002225 test, HititEven is already true at i =
            // 9. The method then returns 9 - i for the newest earlier rate below -0.002225; if
            // rate 7 is the first such, it returns 2.
            for (int i = 9; i > 0; i--)
            {
                if (RateChange[i] >= (-0.000875 - 0.001350) ) HititEven = true;
                if (HititEven && RateChange[i] <  (-0.000875 - 0.001350)) return 9 - i; //yes, we FELL in the last 9 days

            }
            //it's not falling or rising
            return -1;
        }

        

        /// <summary>
        /// Ordinary least squares. For (1,2), (2,4) and (3,6): n = 3, sumX = 6, sumY = 12, sumXY =
        /// 28 and sumXX = 14. The denominator is 42 - 36 = 6, the slope (84 - 72) / 6 = 2, and the
        /// intercept 4 - 2 * 2 = 0.
        /// </summary>
        public static void CalculateLineOfBestFit(List<DataPoint> data, out double slope, out double intercept)
        {
            if (data == null || data.Count < 2)
            {
                throw new ArgumentException("Must have at least 2 data points.");
            }

            // 1) Compute summations
            int n = data.Count;
            double sumX = data.Sum(p => p.X);
            double sumY = data.Sum(p => p.Y);
            double sumXY = data.Sum(p => p.X * p.Y);
            double sumXX = data.Sum(p => p.X * p.X);

            // 2) Compute Slope and Intercept
            //    m = [ n*(sum(XY)) - (sum(X)*sum(Y)) ] / [ n*(sum(X^2)) - (sum(X)^2) ]
            double denominator = n * sumXX - (sumX * sumX);
            if (denominator == 0)
            {
                // Divide by zero scenario (e.g. all X values are the same)
                throw new InvalidOperationException("Cannot calculate slope; all X values are the same.");
            }

            slope = (n * sumXY - sumX * sumY) / denominator;
            double xMean = sumX / n;
            double yMean = sumY / n;

            intercept = yMean - slope * xMean;
        }


        /// <summary>
        /// Uses the newest 251 closes, not volumes. It returns true when the newest 20-day average
        /// is at least 99.5% of the highest 20-day average in that span: with a peak of 100, 99.6
        /// passes and 99.4 fails. It returns false with fewer than 251 rows.
        /// </summary>
        public static bool OBV20DayAvgAt12MOPeak()
        {
            if (HistoryCounter < 251) return false; 
            double[] Peak12Month = new double[251];

            
            
            int k = 0;
            for (int i = HistoryCounter - 251; i < HistoryCounter; i++)
            {
                Peak12Month[k] = ClosePrice[i]; 
                k++;
            }
            List<double> SMA20 = CalculateSMA(Peak12Month, 20);
            double maxVal = 0;
            for(int j = 0; j < SMA20.Count; j++)
            {
                if (SMA20[j] > maxVal) maxVal = SMA20[j];
                
            }
            if (SMA20[SMA20.Count - 1] >= maxVal*.995) return true;
            else return false;


        }

        /// <summary>
        /// Walks back from the end and returns the text after the last backslash or slash, so
        /// "C:\data\aapl.us.txt" gives "aapl.us.txt". A path with no separator, or a null that
        /// throws inside the try, gives "".
        /// </summary>
        public static string GetFileNameFromFilePath(string s)
        {
            Console.WriteLine("Received file path " + s);
            try
            {
                string r = "";
                for (int i = s.Length - 1; i > -1; i--)
                {
                    if (s.Substring(i, 1) != "\\" && s.Substring(i, 1) != "/") r = s.Substring(i, 1) + r;
                    else return r;
                }
            }
            catch
            {

            }
            
            return "";
        }


        /// <summary>
        /// Stripes rows by index: even rows c1, odd rows c2. Rows added afterwards are not
        /// coloured, so call it again after adding rows.
        /// </summary>
        public static void AlternateBackcolors(ListView l, Color c1, Color c2)
        {
            foreach (ListViewItem item in l.Items)
            {
                if (item.Index % 2 == 0) item.BackColor = c1;
                else item.BackColor = c2;
            }
        }





    }
}
