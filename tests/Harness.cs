using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using cloudz;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quickey.Tests
{
    /// <summary>
    /// Starts the program's forms on copies of the data files, reaches their controls, and
    /// answers their dialogs.
    /// </summary>
    static class Harness
    {
        public static readonly string Root = findRoot();
        public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static string findRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        /// <summary>A new folder for one test's files.</summary>
        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "quickey-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Points the program at fresh copies of the default data files.</summary>
        public static string NewDataFiles()
        {
            string dir = TempDir();
            QCommon.m_pathRemind = Path.Combine(dir, "Remind.xml");
            CommonFun.m_pathMyStock = Path.Combine(dir, "MyStock.xml");
            File.Copy(Path.Combine(Root, "src", "data", "Remind.xml"), QCommon.m_pathRemind);
            File.Copy(Path.Combine(Root, "src", "data", "MyStock.xml"), CommonFun.m_pathMyStock);
            return QCommon.m_pathRemind;
        }

        /// <summary>Starts the main window as Program does, on the current data file.</summary>
        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            Pump(200);
            return form;
        }

        public static Form1 StartNew()
        {
            NewDataFiles();
            return Start();
        }

        /// <summary>Runs a test on a main window started on new data files, then closes it.</summary>
        public static void WithMain(Action<Form1, Dialogs> test)
        {
            using (Dialogs dialogs = new Dialogs())
            {
                Form1 form = StartNew();
                try
                {
                    test(form, dialogs);
                }
                finally
                {
                    // The desktop frees a destroyed window's hotkeys when it hears of it; the
                    // next test's window must not find them held.
                    if (!form.IsDisposed)
                    {
                        foreach (DataRow row in ((DataTable)Get(form, "m_dtShortcutKey")).Rows)
                        {
                            if (row.RowState != DataRowState.Deleted && row["KeyId"] != DBNull.Value) HotKey.UnregisterHotKey(form.Handle, Convert.ToInt32(row["KeyId"]));
                        }
                        HotKey.UnregisterHotKey(form.Handle, RegisterKey.PauseKeyId);
                    }
                    form.Dispose();
                    Pump(50);
                }
            }
        }

        public static object Get(object o, string member)
        {
            return o.GetType().GetField(member, Any).GetValue(o);
        }

        public static void Set(object o, string member, object value)
        {
            o.GetType().GetField(member, Any).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(method, Any).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object form, string button)
        {
            ((ToolStripItem)Get(form, button)).PerformClick();
        }

        /// <summary>Sends a message to the form's WndProc, as the desktop does.</summary>
        public static void Send(Form form, int msg, int wParam, IntPtr lParam = default(IntPtr))
        {
            Message m = Message.Create(form.Handle, msg, (IntPtr)wParam, lParam);
            object[] args = { m };
            Call(form, "WndProc", args);
        }

        public static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static bool PumpUntil(Func<bool> done, int ms = 8000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > ms) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static T Find<T>() where T : Form
        {
            return OpenForms().OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>The open forms; other threads may open one while they are read.</summary>
        public static Form[] OpenForms()
        {
            while (true)
            {
                try
                {
                    return Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Runs act on the first form of type T that is shown (on whichever thread shows it),
        /// while the test goes on or waits in a dialog.
        /// </summary>
        public static IDisposable WhenShown<T>(Action<T> act) where T : Form
        {
            return WhenShown(form => form is T, form => act((T)form));
        }

        public static IDisposable WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = OpenForms().FirstOrDefault(f => f.Visible && f.IsHandleCreated && match(f));
                if (form == null) return;
                timer.Dispose();
                form.Invoke((MethodInvoker)delegate { act(form); });
            };
            timer.Start();
            return timer;
        }

        /// <summary>Waits for a form of type T that another thread shows, until it is ready.</summary>
        public static T WaitFor<T>(Func<T, bool> ready) where T : Form
        {
            T form = null;
            PumpUntil(() => (form = Find<T>()) != null && ready(form));
            Assert.NotNull(form);
            return form;
        }

        /// <summary>The simple view or the chooser, once its Load has run.</summary>
        public static ShortcutKeyChoiceFrm WaitForChooser()
        {
            return WaitFor<ShortcutKeyChoiceFrm>(f => "Open".Equals(f.Tag));
        }

        /// <summary>The detailed weather view, once its Load has run.</summary>
        public static FrmWeather WaitForWeather()
        {
            return WaitFor<FrmWeather>(f =>
            {
                string city = null;
                On(f, () => city = ((TextBox)Get(f, "txtCity")).Text);
                return city != "";
            });
        }

        /// <summary>Does something on the thread of a form that another thread shows.</summary>
        public static void On(Form form, Action act)
        {
            form.Invoke((MethodInvoker)delegate { act(); });
        }

        public static string[] Lines(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", ((DataRowView)r.DataBoundItem).Row.ItemArray)).ToArray();
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandchild in Controls(child)) yield return grandchild;
            }
        }

        public static DataRow[] Rows(string table)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(QCommon.m_pathRemind);
            return ds.Tables[table].Rows.Cast<DataRow>().ToArray();
        }

        /// <summary>Makes the first row that which picks the main window's current row.</summary>
        public static DataRowView Select(Form1 form, Func<DataRowView, bool> which)
        {
            BindingSource bs = (BindingSource)Get(form, "bsShortcutKey");
            bs.Position = bs.Cast<DataRowView>().ToList().FindIndex(r => which(r));
            return (DataRowView)bs.Current;
        }

        /// <summary>Adds a user row to the main window and saves it, as 添加 and 保存 do.</summary>
        public static DataRowView AddRow(Form1 form, string key2, string doText, string isUse = "1")
        {
            Click(form, "btnNew");
            DataRowView row = (DataRowView)((BindingSource)Get(form, "bsShortcutKey")).Current;
            row["KeyName2"] = key2;
            row["Do"] = doText;
            row["IsUse"] = isUse;
            row.EndEdit();
            Click(form, "btnSave");
            return row;
        }

        /// <summary>A script that writes its name into a file each time it runs.</summary>
        public static string Script(string dir, string name)
        {
            return Executable(Path.Combine(dir, name), "echo " + name + " >> " + Path.Combine(dir, "ran.txt"));
        }

        public static string Executable(string path, string command)
        {
            File.WriteAllText(path, "#!/bin/sh\n" + command + "\n");
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        /// <summary>Runs xdotool (a user's mouse on the display) while the program goes on.</summary>
        public static void Xdotool(string commands)
        {
            Process xdotool = Process.Start("xdotool", commands);
            PumpUntil(() => xdotool.HasExited);
        }

        /// <summary>Changes the data file as another settings window would, without a reload.</summary>
        public static void EditFile(string table, string key, string value, params string[] columnsAndValues)
        {
            DataSet ds = CommonFun.Instance.readXml(QCommon.m_pathRemind);
            DataRow row = ds.Tables[table].Rows.Cast<DataRow>().Single(r => r[key].ToString() == value);
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[columnsAndValues[i]] = columnsAndValues[i + 1];
            CommonFun.Instance.writeXMLDs(ds, QCommon.m_pathRemind);
        }

        [DllImport("libc")] static extern int open(string path, int flags, int mode);
        [DllImport("libc")] static extern int dup(int fd);
        [DllImport("libc")] static extern int dup2(int fd, int fd2);
        [DllImport("libc")] static extern int close(int fd);

        /// <summary>What this process and the programs it starts write on stderr while act runs, until done.</summary>
        public static string Stderr(Action act, Func<string, bool> done)
        {
            string path = Path.Combine(TempDir(), "stderr.txt");
            int file = open(path, 0x241, 0x1A4), saved = dup(2);
            dup2(file, 2);
            try
            {
                act();
                PumpUntil(() => done(File.ReadAllText(path)), 3000);
            }
            finally
            {
                dup2(saved, 2);
                close(saved);
                close(file);
            }
            return File.ReadAllText(path);
        }

        public static string Ran(string dir)
        {
            string path = Path.Combine(dir, "ran.txt");
            PumpUntil(() => File.Exists(path), 3000);
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }
    }

    /// <summary>
    /// Closes every message box of CommonFun as it opens, keeping its text; a question is given
    /// Answer.
    /// </summary>
    class Dialogs : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        public DialogResult Answer = DialogResult.No;
        private readonly List<Form> m_seen = new List<Form>();
        private readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 30 };

        public Dialogs()
        {
            m_timer.Tick += delegate
            {
                foreach (Form form in Harness.OpenForms())
                {
                    if (form.GetType().Name != "MessageForm" || !form.Visible || m_seen.Contains(form)) continue;
                    m_seen.Add(form);
                    lock (Texts) Texts.Add(form.Controls.OfType<Label>().First().Text);
                    form.BeginInvoke((MethodInvoker)delegate { form.DialogResult = Answer; });
                }
            };
            m_timer.Start();
        }

        public string All
        {
            get { lock (Texts) return string.Join("\n", Texts); }
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }

    /// <summary>
    /// The services stand-in on the tests' port (App.config), on copies of its data files.
    /// </summary>
    class Services : IDisposable
    {
        public readonly string Stocks;
        private readonly Process m_process;
        private readonly List<string> m_log = new List<string>();

        public Services()
        {
            string dir = Harness.TempDir();
            string weather = Path.Combine(dir, "weather.txt");
            Stocks = Path.Combine(dir, "stocks.txt");
            File.Copy(Path.Combine(Harness.Root, "stubs", "services", "weather.txt"), weather);
            File.Copy(Path.Combine(Harness.Root, "stubs", "services", "stocks.txt"), Stocks);
            ProcessStartInfo info = new ProcessStartInfo("python3", "-u " + Path.Combine(Harness.Root, "stubs", "services", "services.py") + " 18701 " + weather + " " + Stocks)
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            m_process = Process.Start(info);
            m_process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (m_log) m_log.Add(e.Data); };
            m_process.BeginErrorReadLine();
            Harness.PumpUntil(() => { try { new System.Net.Sockets.TcpClient("127.0.0.1", 18701).Close(); return true; } catch { return false; } }, 5000);
        }

        /// <summary>How many requests for that path the service has answered.</summary>
        public int Requests(string path)
        {
            lock (m_log) return m_log.Count(line => line.Contains("GET " + path));
        }

        public void Dispose()
        {
            m_process.Kill();
            m_process.WaitForExit();
        }
    }
}
