// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using cloudz.business;

namespace cloudz
{
    /// <summary>
    /// The program's shared services: the data files, messages, starting an action, and the keys
    /// and messages sent to the desktop (user32).
    /// </summary>
    public class CommonFun
    {
        public static readonly CommonFun Instance = new CommonFun();

        public static string m_name = "快捷手势";
        /// <summary>The parameter string handed to the program's choosers.</summary>
        public static string m_paraInput2 = "";
        public static string m_pathMyStock = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "MyStock.xml");
        public static string PathDB;
        public static string PathICO;

        /// <summary>
        /// The data of a WM_COPYDATA message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        private const int KEYEVENTF_KEYUP = 0x2;
        private const int WM_CLOSE = 0x10;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, UIntPtr dwExtraInfo);
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>Alert prices already reported, by code and direction, with the day they were.</summary>
        private Dictionary<string, string> m_alerted = new Dictionary<string, string>();

        #region 数据文件
        /// <summary>
        /// The file's DataSet, its rows unchanged.
        /// </summary>
        public DataSet readXml(string path)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(path);
            ds.AcceptChanges();
            return ds;
        }

        public void writeXMLDs(DataSet ds, string path)
        {
            ds.WriteXml(path, XmlWriteMode.WriteSchema);
        }
        #endregion

        #region 消息
        public void showMessage(string text, int seconds)
        {
            showMessageLocalAutoClose(text, m_name, seconds);
        }

        public void showMessageLocalAutoClose(string text, string title, int seconds)
        {
            show(new MessageForm(text, title, seconds, false));
        }

        /// <summary>
        /// Yes answers true; No, or no answer within the seconds, answers false.
        /// </summary>
        public bool showMessageQuestionLocalAutoClose(string text, string title, int seconds)
        {
            return show(new MessageForm(text, title, seconds, true)) == DialogResult.Yes;
        }

        private DialogResult show(MessageForm frm)
        {
            // Under Mono, a dialog that failed on this thread (an error in its Load) leaves a
            // message that would end the next dialog at once; it is handled first.
            Application.DoEvents();
            using (frm)
            {
                return frm.ShowDialog();
            }
        }

        /// <summary>
        /// Shows a tip at the top of the form for two seconds.
        /// </summary>
        public void setTimerTip(Form form, string text)
        {
            Label tip = new Label { Name = "lblTimerTip", Text = text, AutoSize = true, BackColor = Color.LightYellow, BorderStyle = BorderStyle.FixedSingle };
            form.Controls.Add(tip);
            tip.Location = new Point(Math.Max(0, (form.ClientSize.Width - tip.PreferredWidth) / 2), 8);
            tip.BringToFront();
            Timer timer = new Timer { Interval = 2000 };
            timer.Tick += delegate
            {
                timer.Dispose();
                form.Controls.Remove(tip);
                tip.Dispose();
            };
            timer.Start();
        }
        #endregion

        /// <summary>
        /// Starts what a row's 执行内容 names: a program, a file, a folder or a web address.
        /// </summary>
        public void doArray(string doText, string needClose)
        {
            try
            {
                Process.Start(doText);
            }
            catch (Exception ex)
            {
                // Under Mono, Process.Start runs programs only: a web address, a folder or a
                // document goes to the desktop's opener, a Windows path as the path it names here.
                bool isAddress = doText.Contains("://");
                if (Environment.OSVersion.Platform == PlatformID.Unix && (isAddress || File.Exists(doText) || Directory.Exists(doText)))
                {
                    try
                    {
                        Process.Start("xdg-open", "\"" + (isAddress ? doText : Path.GetFullPath(doText)) + "\"");
                        return;
                    }
                    catch (Exception)
                    {
                    }
                }
                showMessage(doText + "\n" + ex.Message, 3);
            }
        }

        #region 桌面按键
        /// <summary>
        /// Releases the hotkey's own keys, then pastes into the window in front with Ctrl+V.
        /// </summary>
        public void pasteWin(string keyName1, string keyName2)
        {
            keybd_event(virtualKey(keyName2), 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
            keybd_event(virtualKey(keyName1), 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
            pressKeys((byte)Keys.ControlKey, (byte)Keys.V);
        }

        public void pressAlt()
        {
            pressKeys((byte)Keys.Menu);
        }

        public void displayDesk()
        {
            pressKeys((byte)Keys.LWin, (byte)Keys.D);
        }

        public void switchWindows()
        {
            pressKeys((byte)Keys.LWin, (byte)Keys.Tab);
        }

        public void taskMgr()
        {
            pressKeys((byte)Keys.ControlKey, (byte)Keys.ShiftKey, (byte)Keys.Escape);
        }

        public void closeWin(IntPtr hwnd)
        {
            PostMessage(hwnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        public bool isWindows8()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 2);
        }

        /// <summary>
        /// Presses the keys in order and releases them in the reverse order.
        /// </summary>
        private void pressKeys(params byte[] keys)
        {
            foreach (byte key in keys) keybd_event(key, 0, 0, UIntPtr.Zero);
            for (int i = keys.Length - 1; i >= 0; i--) keybd_event(keys[i], 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }

        private byte virtualKey(string keyName)
        {
            switch (keyName)
            {
                case "ALT": return (byte)Keys.Menu;
                case "CTRL": return (byte)Keys.ControlKey;
                case "WindowsKey": return (byte)Keys.LWin;
                default: return (byte)(Keys)Enum.Parse(typeof(Keys), keyName, true);
            }
        }
        #endregion

        #region 股票
        public bool checkStockTime()
        {
            return checkStockTime(DateTime.Now);
        }

        /// <summary>
        /// Trading hours: weekdays from 9:30 to 11:30 and from 13:00 to 15:00.
        /// </summary>
        public bool checkStockTime(DateTime now)
        {
            if (now.DayOfWeek == DayOfWeek.Saturday || now.DayOfWeek == DayOfWeek.Sunday) return false;
            TimeSpan t = now.TimeOfDay;
            return (t >= new TimeSpan(9, 30, 0) && t <= new TimeSpan(11, 30, 0)) || (t >= new TimeSpan(13, 0, 0) && t <= new TimeSpan(15, 0, 0));
        }

        /// <summary>
        /// One row for each of the user's stocks whose price has reached its alert price at or
        /// above (UpPrice) or at or below (DownPrice); each alert once a day for a stock. An
        /// unreachable quote service gives no rows.
        /// </summary>
        public DataTable runStockService(DataTable myStock)
        {
            DataTable alerts = new DataTable();
            alerts.Columns.Add("Code");
            alerts.Columns.Add("Name");
            alerts.Columns.Add("Price");
            alerts.Columns.Add("Alert");
            List<string> codes = new List<string>();
            foreach (DataRow row in myStock.Rows) codes.Add(row["Code"].ToString());
            DataTable quotes;
            try
            {
                quotes = StockClient.Instance.GetQuotes(codes.ToArray());
            }
            catch (WebException)
            {
                return alerts;
            }
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            foreach (DataRow quote in quotes.Rows)
            {
                decimal price = decimal.Parse(quote["Price"].ToString(), CultureInfo.InvariantCulture);
                foreach (DataRow stock in myStock.Rows)
                {
                    if (stock["Code"].ToString() != quote["Code"].ToString()) continue;
                    string up = stock["UpPrice"].ToString();
                    string down = stock["DownPrice"].ToString();
                    if (up != "" && price >= decimal.Parse(up, CultureInfo.InvariantCulture))
                        addAlert(alerts, quote, "up", today, "已涨到提醒价 " + up);
                    if (down != "" && price <= decimal.Parse(down, CultureInfo.InvariantCulture))
                        addAlert(alerts, quote, "down", today, "已跌到提醒价 " + down);
                }
            }
            return alerts;
        }

        private void addAlert(DataTable alerts, DataRow quote, string direction, string today, string text)
        {
            string key = quote["Code"] + "|" + direction;
            string day;
            if (m_alerted.TryGetValue(key, out day) && day == today) return;
            m_alerted[key] = today;
            alerts.Rows.Add(quote["Code"], quote["Name"], quote["Price"], text);
        }
        #endregion
    }
}
