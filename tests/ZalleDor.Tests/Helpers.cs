using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalleDor.Tests
{
    /// <summary>
    /// Shared set-up: the profile folder the program uses, price files written by the tests, the
    /// sample data folder and the stand-in server's state that tests/run.sh hands in.
    /// </summary>
    static class Helpers
    {
        public static string Profile => UserProfileDefaults.CreateUserProfileDataDirectories(MainWorker.DirectoryToplevel + "\\" + MainWorker.Directory);

        public static string SampleData => Environment.GetEnvironmentVariable("SAMPLE_DATA");

        public static string StubState => Environment.GetEnvironmentVariable("STUB_STATE");

        public static string NewFolder()
        {
            string d = Path.Combine(Path.GetTempPath(), "zd-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>
        /// Writes a price file in the program's format: one weekday a row, oldest first, ending
        /// daysAgo days before today. High and low sit 1% either side of the close.
        /// </summary>
        public static void WritePrices(string folder, string symbol, IList<double> closes, double volume = 1000000, int daysAgo = 1)
        {
            Directory.CreateDirectory(folder);
            StringBuilder sb = new StringBuilder("<TICKER>,<PER>,<DATE>,<TIME>,<OPEN>,<HIGH>,<LOW>,<CLOSE>,<VOL>,<OPENINT>\n");
            DateTime day = DateTime.Today.AddDays(-daysAgo);
            List<DateTime> days = new List<DateTime>();
            while (days.Count < closes.Count)
            {
                if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday) days.Insert(0, day);
                day = day.AddDays(-1);
            }
            for (int i = 0; i < closes.Count; i++)
                sb.AppendFormat("{0}.US,D,{1:yyyyMMdd},000000,{2},{3},{4},{2},{5},0\n", symbol, days[i], closes[i], closes[i] * 1.01, closes[i] * 0.99, volume);
            File.WriteAllText(Path.Combine(folder, symbol.ToLower().Replace(".", "-") + ".us.txt"), sb.ToString());
        }

        public static double[] Series(int count, Func<int, double> close) => Enumerable.Range(0, count).Select(close).ToArray();

        /// <summary>
        /// Loads closes straight into the history buffers, as OpenPriceHistory leaves them.
        /// </summary>
        public static void SetHistory(double[] closes, double volume = 1000000)
        {
            MainWorker.ClosePrice = (double[])closes.Clone();
            MainWorker.CloseVolume = closes.Select(c => volume).ToArray();
            MainWorker.HistoryCounter = closes.Length;
        }

        /// <summary>
        /// Writes a list file of "symbol","name" rows and opens it as the program does.
        /// </summary>
        public static void OpenList(params string[] symbols)
        {
            string file = Path.Combine(NewFolder(), "test.lst");
            File.WriteAllText(file, string.Concat(symbols.Select(s => "\"" + s + "\",\"\"\r\n")));
            MainWorker.CurrentFile = file;
            MainWorker.OpenList(file);
        }

        /// <summary>
        /// Runs the message loop until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> done, int seconds = 30)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.Elapsed.TotalSeconds > seconds) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// A grid on a shown form, with a column for each slot ListStocks fills, as the main
        /// window has it.
        /// </summary>
        public static ListView ShownGrid()
        {
            Form f = new Form();
            ListView l = new ListView { View = View.Details };
            for (int i = 0; i < 31; i++) l.Columns.Add(i.ToString());
            f.Controls.Add(l);
            f.Show();
            return l;
        }

        /// <summary>
        /// Calls a form's event handler as a click on its control would.
        /// </summary>
        public static void Click(Form f, string handler)
        {
            f.GetType().GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(f, new object[] { null, EventArgs.Empty });
        }

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// Runs action, closing each message box that opens meanwhile, and returns their texts.
        /// </summary>
        public static List<string> MessageBoxes(Action action) => MessageBoxes(texts => action());

        /// <summary>
        /// The same, with the texts so far handed to action, so it can wait for a message.
        /// </summary>
        public static List<string> MessageBoxes(Action<List<string>> action)
        {
            List<string> texts = new List<string>();
            Timer t = new Timer { Interval = 100 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            };
            t.Start();
            try { action(texts); }
            finally { t.Dispose(); }
            return texts;
        }

        public static List<string> Row(ListView l, int index) => l.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToList();
    }
}
