namespace RMSup.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.SQLite;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using AngleSharp.Dom;
    using AngleSharp.Html.Dom;
    using AngleSharp.Html.Parser;

    /// <summary>
    /// Runs the program's forms on one UI thread, as a user would drive them: clicks, dialogs
    /// answered when they open, message boxes read and closed. The stand-in servers run at the
    /// LicenseServerUrl of the tests' App.config.
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        private static readonly List<KeyValuePair<Type, Action<Form>>> Handlers = new List<KeyValuePair<Type, Action<Form>>>();

        /// <summary>
        /// Started on first use as the start command does: the stand-in servers in their own process,
        /// the browser engine setting, the UI thread.
        /// </summary>
        private static class Host
        {
            public static readonly string Site = new Uri(ConfigurationManager.AppSettings["LicenseServerUrl"]).GetLeftPart(UriPartial.Authority);
            public static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

            static Host()
            {
                Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
                Environment.SetEnvironmentVariable("RMS_ITEM_ADMIN_URL", Site);
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RmsStandIn.exe") + "\" " + Site + "/ " + Process.GetCurrentProcess().Id);
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                Process.Start(start).StandardOutput.ReadLine();
                Thread thread = new Thread(Loop);
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }

            private static void Loop()
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += delegate { Answer(); };
                timer.Start();
                foreach (Action action in Work.GetConsumingEnumerable())
                    action();
            }
        }

        /// <summary>The fields of the item the site keeps under this number, read from its edit form; null when unknown.</summary>
        public static Dictionary<string, string> Item(string number)
        {
            WebClient client = new WebClient();
            client.Encoding = Encoding.UTF8;
            IDocument page = new HtmlParser().ParseDocument(client.DownloadString(Host.Site + "/rms/mall/rsf/item/vc?__event=RI03_001_002&mng_number=" + Uri.EscapeDataString(number)));
            if (page.QuerySelector("form") == null)
                return null;
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (IHtmlInputElement input in page.QuerySelectorAll("input[name]").OfType<IHtmlInputElement>().Where(i => i.Type != "radio" || i.IsChecked))
                fields[input.Name] = input.Value;
            foreach (IHtmlTextAreaElement textarea in page.QuerySelectorAll("textarea").OfType<IHtmlTextAreaElement>())
                fields[textarea.Name] = textarea.Value;
            foreach (IHtmlSelectElement select in page.QuerySelectorAll("select").OfType<IHtmlSelectElement>())
                fields[select.Name] = select.Value;
            return fields;
        }

        /// <summary>Runs a test body on the UI thread; its failure fails the test.</summary>
        public static void Run(Action body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Host.Work.Add(delegate
            {
                try
                {
                    lock (Handlers)
                        Handlers.Clear();
                    Messages.Clear();
                    body();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Dispose();
                    done.Set();
                }
            });
            if (!done.Wait(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("the UI thread did not finish");
            if (error != null)
                throw new Exception(error.Message, error);
        }

        /// <summary>Handles the next form of type T (or derived) once it is shown (also inside a modal loop).</summary>
        public static void When<T>(Action<T> answer) where T : Form
        {
            lock (Handlers)
                Handlers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f)));
        }

        /// <summary>Pumps messages until the condition holds (timeout: failure).</summary>
        public static void Pump(Func<bool> until)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!until())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("waited in vain; messages: " + string.Join(" / ", Messages));
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public static T Get<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks a button, first showing the tab page it is on, as a user must.</summary>
        public static void Click(Control form, string name)
        {
            Button button = Get<Button>(form, name);
            for (Control c = button; c != null; c = c.Parent)
            {
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            }
            button.PerformClick();
        }

        public static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>A product editor opened from the main window (both behind the licence).</summary>
        public static F_FormEdit Editor()
        {
            F_main main = new F_main();
            main.Show();
            F_FormEdit edit = new F_FormEdit(main);
            edit.Show();
            Pump(() => edit.Visible);
            return edit;
        }

        /// <summary>A new, empty database and no key file.</summary>
        public static void ResetData()
        {
            SQLiteDBCommon db = new SQLiteDBCommon();
            File.Delete(db.db_path);
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RMSup.key"));
            db.CreateDB();
        }

        public static void SaveProduct(string goodsNo, string name, string image1, string image2)
        {
            new SQLiteDBCommon().ExecuteDataTable(
                "insert into RegInfo (GoodsNo,No,GoodsName,PcCatch,MobileCatch,Price,Disp_Price,Outgo,Postage,nosi,S_tame_day,S_tame_H,E_tame_day,E_tame_H,Zaiko,Zaiko_num,PcLegend,MobileLegend,Smartp_Legend,SaleLegend,Image1,ALT1,Image2,ALT2,Image3,ALT3,DirectoryID)" +
                " values (@No,'A-1',@Name,'PCキャッチ','モバイルキャッチ','1980','0,2500,当店通常価格','0','1','0','0','0','0','0','0','7','PC説明','モバイル説明','スマホ説明','販売説明',@Image1,'画像1',@Image2,'画像2','','','100371')",
                new[] { new SQLiteParameter("@No", goodsNo), new SQLiteParameter("@Name", name), new SQLiteParameter("@Image1", image1), new SQLiteParameter("@Image2", image2) });
        }

        private static void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(form.Text + "|" + Field(form, "msgbox_text"));
                    form.DialogResult = DialogResult.OK;
                    continue;
                }
                Action<Form> answer = null;
                lock (Handlers)
                {
                    int i = Handlers.FindIndex(h => h.Key.IsInstanceOfType(form));
                    if (i >= 0)
                    {
                        answer = Handlers[i].Value;
                        Handlers.RemoveAt(i);
                    }
                }
                // Posted, so that a dialog the answer opens is itself answered by the next ticks.
                if (answer != null)
                    form.BeginInvoke(answer, form);
            }
        }
    }
}
