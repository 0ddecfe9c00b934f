/*
 * Keeps a list of hotkey entries, loaded from an XML file into m_dsRemind and shown in the grid
 * through bsShortcutKey. It registers those entries as system hotkeys and runs an entry's action
 * when WM_HOTKEY arrives. Three timers poll the mouse for a right-button double click, the screen
 * corners and a held right button, and all of them end in ExeCommand or shortcutKey. The paths
 * share m_dsRemind/m_dtShortcutKey, the single popup m_NewFrm and the pause flag m_IsRegister.
 * reFreshData must run before anything else reads the tables, and each save rewrites the whole
 * file and then registers every hotkey again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using cloudz;
using cloudz.business;
using System.Runtime.InteropServices;

namespace Quickey
{
    public partial class Form1 : CForm
    {
        #region definition
               /// <summary>
               /// The foreground window is read before a popup takes focus, so that focus can be
               /// handed back to it when the popup is dismissed.
               /// </summary>
               [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
              public static extern IntPtr GetForegroundWindow();
               [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
               public static extern bool SetForegroundWindow(IntPtr hWnd);	//调用SetForegroundWindow函数，用以激活窗体
               [DllImport("user32.dll", EntryPoint = "SetParent")] 
              private static extern int SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
               [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
              public static extern IntPtr GetParent(IntPtr hWnd);

        /// <summary>
        /// WM_SYSCOMMAND is passed straight to the base class, so minimize and close keep their
        /// normal behavior.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        private const int SC_CLOSE = 0xF060;
        private const int WM_HOTKEY = 0x312;
        private const int WM_QUERYENDSESSION = 0x0011;
        /// <summary>
        /// The whole XML file held in memory. It has a ShortcutKey table, a TriggerCorner table and
        /// a CommonInfo table, whose settings are always read from Rows[0].
        /// </summary>
        DataSet m_dsRemind = new DataSet();
        /// <summary>
        /// After reFreshData this is the same object as m_dsRemind.Tables["ShortcutKey"], so edits
        /// through either name touch the same rows. The empty table created here is only used until
        /// Load.
        /// </summary>
        DataTable m_dtShortcutKey = new DataTable();
        /// <summary>
        /// Built by initWeatherTable with the columns cityCode, data and lastDate, and passed to
        /// every weather window.
        /// </summary>
        DataTable m_dtWeather = null;
        /// <summary>
        /// State of the right-button double-click detector in timerMouse_Tick: 0 is idle, 1 means a
        /// first press was seen, 2 means that press was released within the time window.
        /// </summary>
        int m_countMouseRight = 0;
        /// <summary>
        /// Time of the first press. Both the release and the second press are measured against it.
        /// </summary>
        DateTime m_lastClick;
        /// <summary>
        /// Double-click window in milliseconds, counted from the first press and not from the
        /// release.
        /// </summary>
        int m_twoClickInterval = 300;
        /// <summary>
        /// Its period is 86400000 ms, one day, and setCursorPos disposes it on its first callback,
        /// so it fires only once.
        /// </summary>
        System.Threading.Timer m_timer=null;
        /// <summary>
        /// Popup shared by the hotkey, gesture, weather and stock paths. A Tag of "Open" is taken
        /// to mean it is currently showing.
        /// </summary>
        ShortcutKeyChoiceFrm m_NewFrm;
        /// <summary>
        /// Foreground window captured when a right-button hold opened the gesture form. A ClOSE_WIN
        /// action closes this window.
        /// </summary>
        IntPtr m_gestureWindow = IntPtr.Zero;
        /// <summary>
        /// Set by ExeCommand. While it is set, triggerCorner runs no corner action until the cursor
        /// reports "OTHER", so a parked cursor does not repeat the action.
        /// </summary>
        bool m_istrigger = false;
        /// <summary>
        /// Toggled by the pause hotkey. Both mouse timers and the hotkey branch do nothing while it
        /// is false.
        /// </summary>
        bool m_IsRegister = true;//是否暂停快捷键功能
        /// <summary>
        /// False only while showStock's dialog is open. Hotkey paths that finish during that time
        /// skip disposing m_NewFrm.
        /// </summary>
        bool m_isNeedNewFrmDispose = true;
        /// <summary>
        /// Guards against a second weather detail window. It is tested and set under syncRoot.
        /// </summary>
        bool m_isWeatherOpen = false;
        /// <summary>
        /// One-shot timer that runs setCursorPos2 90 ms after the gesture form opens.
        /// </summary>
        System.Threading.Timer m_timer2 = null;
        /// <summary>
        /// Number of timerMouseGesture ticks during which the right button has been held.
        /// </summary>
        int checkTimes = 0;
        /// <summary>
        /// Cursor position recorded when the right button went down. Point(0,0) means no position
        /// has been recorded yet.
        /// </summary>
        Point m_ptOrigin = new Point(0, 0);
        /// <summary>
        /// Static, so Save and showWeatherDetail2 share this one lock across threads and across
        /// instances.
        /// </summary>
        static readonly object syncRoot = new object();

        #endregion

        #region function

        /// <summary>
        /// Full trust is demanded because this override sees every window message, including hotkey
        /// and cross-process messages.
        /// </summary>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref System.Windows.Forms.Message SystemMessage)
        {
            switch (SystemMessage.Msg)
            {
                case WM_SYSCOMMAND:
                    base.WndProc(ref SystemMessage);
                    break;
                // WM_COPYDATA lets another process send "visible" to bring this window back. The
                // form is activated before the payload is checked.
                case 0x4A://WM_COPYDATA
                    SetForegroundWindow(this.Handle);
                    // The lParam is marshalled into CommonFun.COPYDATASTRUCT, and only its lpData
                    // text is compared.
                    CommonFun.COPYDATASTRUCT cds = (CommonFun.COPYDATASTRUCT)SystemMessage.GetLParam(typeof(CommonFun.COPYDATASTRUCT));
                    if (cds.lpData == "visible")
                    {
                        showThis();
                    }
                    break;
                // For WM_HOTKEY, WParam carries the id the hotkey was registered with, compared
                // here as a string.
                case WM_HOTKEY:
                    if (SystemMessage.WParam.ToString() == RegisterKey.PauseKeyId.ToString()&&m_IsRegister)
                    {
                        // Pausing drops the registration of id 998 and of every row's KeyId. It
                        // then clears m_IsRegister so that the timers and the row branch stop
                        // acting.
                        HotKey.UnregisterHotKey(Handle, 998);
                        foreach (DataRow row in m_dtShortcutKey.Rows)
                        {
                            HotKey.UnregisterHotKey(Handle, Convert.ToInt32(row["KeyId"]));
                        }
                        m_IsRegister = false;
                        CommonFun.Instance.showMessage("现在您已暂停了快捷手势功能!", 2);
                    }
                    else if (SystemMessage.WParam.ToString() == RegisterKey.PauseKeyId.ToString()&&!m_IsRegister)
                    {
                        // Resuming registers again from the current ShortcutKey table, using
                        // KeyName1 and KeyName2 as the key pair.
                        RegisterKey register = new RegisterKey(this);
                        register.registerAllHotkey(m_dsRemind.Tables["ShortcutKey"], "KeyName1", "KeyName2");
                        m_IsRegister = true;
                        CommonFun.Instance.showMessage("现在您已启用了快捷手势功能!", 2);
                    }
                    else if (m_IsRegister)
                    {
                        // Several enabled rows can share one KeyId. A single match runs directly,
                        // and more than one match opens the choice popup. A message whose id
                        // matches no row is dropped here without going to base.WndProc.
                        DataRow[] rows = m_dtShortcutKey.Select("KeyId='" + SystemMessage.WParam.ToString() + "' and IsUse<>'0'");
                        if (rows.Length == 0)
                        {
                            return;
                        }
                        else if (rows.Length == 1)
                        {
                            if (rows[0]["IsUse"].ToString() == "0")
                            {
                                return;
                            }
                            else if (rows[0]["Do"].ToString().StartsWith("S.系统快捷键--天气预报") && rows[0]["KeyType"].ToString()=="S")
                            {
                                string isSimple = m_dsRemind.Tables["CommonInfo"].Rows[0]["isSimple"].ToString();
                                if (isSimple=="0")
                                {
                                    showWeatherDetail();
                                }
                                else
                                {
                                    showWeatherSimple();
                                }
                            }
                            else if (rows[0]["Do"].ToString().StartsWith("S.系统快捷键--股票行情") && rows[0]["KeyType"].ToString() == "S")
                            {
                                // The stock entry opens the shared popup in stock mode. Its
                                // settings and stock events call back into this form.
                                m_NewFrm = new ShortcutKeyChoiceFrm(CommonFun.m_paraInput2);
                                m_NewFrm.m_funType = FunType.FUN_FOR_STOCK;
                                m_NewFrm.SetParam("", null);
                                m_NewFrm.OnShowStockSet += new ShortcutKeyChoiceFrm.showStockSetHandle(showStockSet);
                                m_NewFrm.OnShowStock += new ShortcutKeyChoiceFrm.showStockHandle(showStock);
                                m_NewFrm.ShowDialog();
                            }
                            else if (!(rows[0]["Do"].ToString().Contains(@"\") || rows[0]["Do"].ToString().Contains(@"http://")))
                            {
                                Clipboard.SetText(rows[0]["Do"].ToString());
                                CommonFun.Instance.pasteWin(rows[0]["KeyName1"].ToString(), rows[0]["KeyName2"].ToString());
                            }
                            else
                            {
                                CommonFun.Instance.doArray(rows[0]["Do"].ToString(), rows[0]["NeedClose"].ToString());
                            }

                            break;
                        }
                        else if (rows.Length > 1)
                        {
                            if (m_NewFrm!=null&&m_NewFrm.Tag!=null&&m_NewFrm.Tag.ToString()=="Open")//下次进来的时候,如果发现界面没有关,就关闭先.
                            {
                                m_NewFrm.Close();
                                m_NewFrm.Dispose();
                            }
                            // The window that had focus is saved before this form is activated, so
                            // that a DialogResult.No can give focus back to it.
                            IntPtr windowPtr = GetForegroundWindow();
                            SetForegroundWindow(this.Handle);//激活内存中的窗口
                          
                            // The KeyId reaches the popup as a parameter string built from a
                            // one-entry Hashtable.
                            Hashtable hashTable = new Hashtable();
                            hashTable["KeyId"] = SystemMessage.WParam.ToString();
                            string strPara = ParamHelper.GetStrFromHastable(hashTable);

                            // A new popup is created each time. Its events let it reload data,
                            // show this form, or open the weather and stock windows.
                            m_NewFrm = new ShortcutKeyChoiceFrm(CommonFun.m_paraInput2);
                            m_NewFrm.OnReFreshData += new ShortcutKeyChoiceFrm.reFreshDataHandle(frm_OnSaveSuccess);
                            m_NewFrm.OnShow += new ShortcutKeyChoiceFrm.showHandle(showThis);
                            m_NewFrm.OnShowWeather += new ShortcutKeyChoiceFrm.showWeatherHandle(showWeatherDetail);
                            m_NewFrm.OnShowStockSet += new ShortcutKeyChoiceFrm.showStockSetHandle(showStockSet);
                            m_NewFrm.OnShowStock += new ShortcutKeyChoiceFrm.showStockHandle(showStock);
                            m_NewFrm.SetParam(strPara, m_dsRemind);
                            // DialogResult.No means the list was dismissed without a choice, so
                            // focus goes back to the saved window.
                            if (m_NewFrm.ShowDialog() == DialogResult.No)
                            {
                                SetForegroundWindow(windowPtr);//页面关闭,然后激活之前的窗口
                            }
                            else
                            {
                                // Waits half a second on the UI thread before reading the chosen
                                // row and the file.
                                Thread.Sleep(500);
                                DataRowView drv = m_NewFrm.m_drv;
                                // m_drv is the row picked in the popup. Rows deleted in the popup
                                // are skipped.
                                if (drv != null && drv.Row.RowState != DataRowState.Deleted)
                                {
                                    // A fresh copy of the file is edited, so m_dsRemind and its
                                    // pending grid edits are left untouched.
                                    DataSet ds = new DataSet();
                                    ds.Merge(getDataSet());

                                    // rowDT finds the chosen row in the file by KeyId, key names
                                    // and Do, with single quotes doubled for the filter literal.
                                    // rowDS lists every row of that KeyId, newest lastTime first.
                                    // If the chosen row is not already first, it gets the current
                                    // time and is saved. Example: A at 10:00 and B at 09:00 share
                                    // a KeyId and B is picked, so B is stamped with now and comes
                                    // first in that order afterwards.
                                    DataRow[] rowDT = ds.Tables["ShortcutKey"].Select("KeyId='" + drv["KeyId"].ToString() + "' and  KeyName1='" + drv["KeyName1"].ToString() + "' and KeyName2='" + drv["KeyName2"].ToString() + "' and DO='" + drv["DO"].ToString().Replace("'", "''") + "'");
                                    DataRow[] rowDS = ds.Tables["ShortcutKey"].Select("KeyId='" + drv["KeyId"].ToString() + "'", "lastTime desc");
                                    if (rowDT.Length > 0 && rowDS.Length > 0 && rowDT[0]["DO"].ToString() != rowDS[0]["DO"].ToString())
                                    {
                                        rowDT[0]["lastTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                        rowDT[0].EndEdit();
                                        ds.EndInit();
                                        Save(ds);
                                    }
                   
                                }

                            }
                            // The popup is disposed here unless showStock is currently showing.
                            if (m_isNeedNewFrmDispose) m_NewFrm.Dispose(); 
                        }
                    }
                    break;
                default:
                    base.WndProc(ref SystemMessage);
                    break;
            }
        }

        /// <summary>
        /// The file write and AcceptChanges run under syncRoot. An unchanged dataset returns inside
        /// the lock, which also skips the AcceptChanges on m_dsRemind below.
        /// </summary>
        private void Save(DataSet ds)
        {
            lock (syncRoot)//加锁是防止粘贴板和memdb的时候保存有CPU冲突
            {
                m_dsRemind.EndInit();
                if (!CUtility.Instance.DataHasChanged(ds)) return;
                CommonFun.Instance.writeXMLDs(ds, QCommon.m_pathRemind);
                ds.AcceptChanges();
            }
            // After a write, m_dsRemind's row states are accepted too, so CloseForm's change check
            // sees nothing pending.
            m_dsRemind.AcceptChanges();
        }

        /// <summary>
        /// Returns a new DataSet filled from the XML file, separate from m_dsRemind.
        /// </summary>
        private DataSet getDataSet()
        {
            DataSet ds = new DataSet();
            ds.Merge(CommonFun.Instance.readXml(QCommon.m_pathRemind));
            return ds;
        }
        /// <summary>
        /// 窗体保存成功
        /// </summary>
        void frm_OnSaveSuccess()
        {
            // The weather window saves on a thread of its own; the reload runs on the window's.
            if (InvokeRequired) BeginInvoke(new MethodInvoker(reFreshData)); else reFreshData();
        }
        /// <summary>
        /// 显示窗体
        /// </summary>
        private void showThis()
        {
            // Unhides the form and also restores it if it was minimized.
            this.Visible = true;
            this.WindowState = FormWindowState.Normal;
        }
        /// <summary>
        /// The detail window runs on its own STA thread, as WinForms dialogs require, so the caller
        /// returns at once and the window stays modal only to that thread.
        /// </summary>
        private void showWeatherDetail()
        {
            Thread myThread = new Thread(delegate()
                {
                    showWeatherDetail2();
                });
            myThread.SetApartmentState(ApartmentState.STA);
            myThread.Start();
           
        }
        private void showWeatherDetail2()
        {
            // m_isWeatherOpen stops a second detail window from opening while one is showing. It
            // is tested and set under the lock, and cleared when the dialog closes or fails.
            lock (syncRoot)
            {
                if (m_isWeatherOpen)
                {
                    return;
                }
                m_isWeatherOpen = true;
            }
            // The city code comes from CommonInfo.WeatherCity, the column that CheckWeatherRecord
            // adds.
            string cityCode = m_dsRemind.Tables["CommonInfo"].Rows[0]["WeatherCity"].ToString();
            FrmWeather frm = new FrmWeather(cityCode,m_dtWeather);
            try
            {
                frm.OnSaveSuccess += new FrmWeather.SaveSuccessHandle(frm_OnSaveSuccess);
                frm.OnShowWeatherSimple += new FrmWeather.showWeatherSimpleHandle(showWeatherSimple);
                // Modal on the worker thread. The guard flag is cleared once the dialog closes.
                frm.ShowDialog();
                m_isWeatherOpen = false;
                frm.Dispose();
            }
            catch
            {
                m_isWeatherOpen = false;
                CommonFun.Instance.showMessage("网络无法访问或者天气服务出现问题", 3);
                frm.Close();
                frm.Dispose();
            }

        }
        /// <summary>
        /// 显示窗体
        /// </summary>
        private void showWeatherSimple()
        {
            // Same thread pattern as showWeatherDetail: a new STA thread, and the caller does not
            // wait.
            Thread myThread = new Thread(delegate()
            {
                showWeatherSimple2();
            });
            myThread.SetApartmentState(ApartmentState.STA);
            myThread.Start();
        }
        private void showWeatherSimple2()
        {
            try
            {
                // Clears the guard first so that the simple view's switch to the detail window is
                // not blocked.
                m_isWeatherOpen = false;
                string cityCode = m_dsRemind.Tables["CommonInfo"].Rows[0]["WeatherCity"].ToString();
                // Replaces the shared m_NewFrm from this worker thread. The simple view can raise
                // OnShowWeatherDetail to open the detail window.
                m_NewFrm = new ShortcutKeyChoiceFrm(cityCode, m_dtWeather);
                m_NewFrm.OnShowWeatherDetail += new ShortcutKeyChoiceFrm.showWeatherDetailHandle(showWeatherDetail);
                m_NewFrm.m_funType = FunType.FUN_FOR_WEATHER;
                m_NewFrm.SetParam("", null);
                m_NewFrm.ShowDialog();
            }
            catch (Exception)
            {
                // On failure, the popup is closed and disposed only if its Tag still says "Open".
                CommonFun.Instance.showMessage("网络无法访问或者天气服务出现问题", 3);
                if (m_NewFrm != null && m_NewFrm.Tag != null && m_NewFrm.Tag.ToString() == "Open")//下次进来的时候,如果发现界面没有关,就关闭先.
                {
                    m_NewFrm.Close();
                    m_NewFrm.Dispose();
                }
            }
        }
        private void showStockSet()
        {
            // Stock settings also get their own STA thread and do not block the caller.
            Thread myThread = new Thread(delegate()
            {
                showStockSet2();
            });
            myThread.SetApartmentState(ApartmentState.STA);
            myThread.Start();
        }
        private void showStockSet2()
        {
            FrmStockSet frm = new FrmStockSet();
            frm.ShowDialog();

        }
        /// <summary>
        /// Runs on the caller's thread. m_isNeedNewFrmDispose is false only while this dialog is
        /// modal, and the form is disposed here after it closes.
        /// </summary>
        private void showStock()
        {
            m_NewFrm = new ShortcutKeyChoiceFrm(CommonFun.m_paraInput2);
            m_NewFrm.m_funType = FunType.FUN_FOR_STOCK;
            m_NewFrm.SetParam("", null);
            m_NewFrm.OnShowStockSet += new ShortcutKeyChoiceFrm.showStockSetHandle(showStockSet);

            m_isNeedNewFrmDispose = false;
            m_NewFrm.ShowDialog();
            m_isNeedNewFrmDispose = true;
            m_NewFrm.Dispose();
        }
        /// <summary>
        /// Rebuilds everything from the file. Clear keeps the same DataSet and tables, Merge
        /// refills them, and the grid is bound to the ShortcutKey table again.
        /// </summary>
        private void reFreshData()
        {
            m_dsRemind.Clear();
            m_dsRemind.Merge(CommonFun.Instance.readXml(QCommon.m_pathRemind));
            m_dtShortcutKey = m_dsRemind.Tables["ShortcutKey"];
            bsShortcutKey.DataSource = m_dtShortcutKey;
            // The ids unregistered here are those of the rows just read from the file, and every
            // row is then registered again.
            foreach (DataRow row in m_dtShortcutKey.Rows)
            {
                HotKey.UnregisterHotKey(Handle, Convert.ToInt32(row["KeyId"]));
            }
            RegisterKey register = new RegisterKey(this);
            register.registerAllHotkey(m_dsRemind.Tables["ShortcutKey"], "KeyName1", "KeyName2");
            // Sorts before the image column is filled, because setTableSort rebuilds the rows and
            // then accepts all changes.
            setTableSort("ShortcutKey", "isUse desc,KeyName1 asc,KeyName2 asc");
            ForShortcutKeyImagePic();               

        }

     
           
        #endregion function
        /// <summary>
        /// 初始化窗体事件
        /// </summary>
        public Form1()
        {
            // The grid and binding events are attached here in code, in addition to the handlers
            // wired by the designer.
            InitializeComponent();
            bsShortcutKey.CurrentChanged += new EventHandler(bsShortcutKey_CurrentChanged);
            dgvShortcutKey.DragDrop += new DragEventHandler(dgvShortcutKey_DragDrop);
            dgvShortcutKey.DragEnter += new DragEventHandler(dgvShortcutKey_DragEnter);
            dgvShortcutKey.CellContentDoubleClick += new DataGridViewCellEventHandler(dgvShortcutKey_CellContentDoubleClick);
            dgvShortcutKey.MouseUp += new MouseEventHandler(dgvShortcutKey_MouseUp);
            dgvShortcutKey.DataError += new DataGridViewDataErrorEventHandler(dgvShortcutKey_DataError);
            dgvShortcutKey.DoubleClick += new EventHandler(dgvShortcutKey_DoubleClick);
            timerRemindTxt.Tick += new EventHandler(timerRemindTxt_Tick);
            cloudz.StyleHelper.Instance.SetStyle(this.dgvShortcutKey);

            // The file paths are copied into CommonFun's static fields for other windows to use.
            CommonFun.PathDB = QCommon.m_pathRemind;
            CommonFun.PathICO = QCommon.m_pathIco;
        }

        /// <summary>
        /// 页面加载事件
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Must run first: the record checks and the StartMin read below need the loaded
            // tables.
            reFreshData();

            CheckWeatherRecord();
            CheckStockRecord();           
            // Setting Checked fires chkStartMin_CheckedChanged, which stores "1" and saves. Hiding
            // is left to timerVisible's first tick, after Load has returned and the form has been
            // shown.
            if (m_dsRemind.Tables["CommonInfo"].Rows[0]["StartMin"].ToString() == "1")
            {
                chkStartMin.Checked = true;
                timerVisible.Enabled = true;
            }

            // timerMouse polls the mouse buttons every 3 ms. timerRemindTxt checks the screen
            // corners every 500 ms.
            timerMouse.Enabled = true;
            timerRemindTxt.Start();
            // Assigns MouseHelper's hook delegate to its own MouseHookProc.
            MouseHelper.Instance.MouseHookProcedure = new MouseHelper.HookProc(MouseHelper.Instance.MouseHookProc);
            
        }
        /// <summary>
        /// 在初始的时候,给与天气功能一个初始值
        /// </summary>
        void CheckWeatherRecord()
        {
            // The weather cache table is rebuilt empty on every call.
            initWeatherTable();

            bool hasWeatherRow = false;
            // The weather entry is found by its marker prefix together with KeyType "S".
            foreach (DataRow row in m_dtShortcutKey.Rows)
            {
                if (row["Do"].ToString().StartsWith("S.系统快捷键--天气预报") && row["KeyType"].ToString() == "S")
                {
                    hasWeatherRow = true;
                    break;
                }
            }
            if (!hasWeatherRow)
            {
                // When no weather entry exists, a default one is added, enabled on ALT+T with the
                // msn icon.
                DataRow row = m_dtShortcutKey.NewRow();

                row.BeginEdit();
                row["IsUse"] = "1";
                row["NeedClose"] = "0";
                row["KeyType"] = "S";
                row["KeyName1"] = "ALT";
                row["KeyName2"] = "T";
                row["Do"] = "S.系统快捷键--天气预报--双击设置其他城市";
                row["lastTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                row["ImagePic"] = Quickey.Properties.Resources.msn;
                row.EndEdit();

                m_dtShortcutKey.Rows.Add(row);


                // Requires that CommonInfo has neither column yet, because
                // DataColumnCollection.Add throws on a duplicate name. IsSimple is later read as
                // "isSimple", which DataTable resolves case-insensitively.
                DataColumn dc = new DataColumn("WeatherCity");
                m_dsRemind.Tables["CommonInfo"].Columns.Add(dc);

                m_dsRemind.Tables["CommonInfo"].Rows[0]["WeatherCity"] = "58367";

                dc = new DataColumn("IsSimple");
                m_dsRemind.Tables["CommonInfo"].Columns.Add(dc);

                m_dsRemind.Tables["CommonInfo"].Rows[0]["IsSimple"] = "1";
                // PerformClick runs btnSave_Click, which checks the rows and writes the file, so
                // the new entry is persisted at once.
                btnSave.PerformClick();
            }                   
        }
        /// <summary>
        /// Three untyped (string) columns and no rows.
        /// </summary>
        void initWeatherTable()
        {
            m_dtWeather = new DataTable();
            DataColumn dc = new DataColumn("cityCode");
            m_dtWeather.Columns.Add(dc);
            dc = new DataColumn("data");
            m_dtWeather.Columns.Add(dc);
            dc = new DataColumn("lastDate");
            m_dtWeather.Columns.Add(dc);
        }
        void CheckStockRecord()
        {            

            // Same check as the weather one, for the stock entry; the default added here uses
            // ALT+G and the stock icon.
            bool having = false;
            foreach (DataRow row in m_dtShortcutKey.Rows)
            {
                if (row["Do"].ToString().StartsWith("S.系统快捷键--股票行情") && row["KeyType"].ToString() == "S")
                {
                    having = true;
                    break;
                }
            }
            if (!having)
            {
                DataRow row = m_dtShortcutKey.NewRow();

                row.BeginEdit();
                row["IsUse"] = "1";
                row["NeedClose"] = "0";
                row["KeyType"] = "S";
                row["KeyName1"] = "ALT";
                row["KeyName2"] = "G";
                row["Do"] = "S.系统快捷键--股票行情";
                row["lastTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                row["ImagePic"] = Quickey.Properties.Resources.stock;
                row.EndEdit();

                m_dtShortcutKey.Rows.Add(row);

                // Saves at once through btnSave_Click, the same as the weather default.
                btnSave.PerformClick();
            }            
        }

        private void dgvShortcutKey_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataRowView drv = bsShortcutKey.Current as DataRowView;
            if (drv == null) return;

            //-------不存在就添加--------
            if (!m_dtShortcutKey.Columns.Contains("ImagePic")) m_dtShortcutKey.Columns.Add("ImagePic", typeof(System.Drawing.Image));

            // Only the picture column reacts. The chosen file path goes into the hidden Image
            // column, and the bitmap goes into ImagePic.
            if (dgvShortcutKey.Columns[e.ColumnIndex].Name == gridImagePic.Name)
            {
                OpenFileDialog opfd = new OpenFileDialog();
                opfd.Filter = "ico文件(*.ico)|*.ico" + "| Jpeg文件(*.jpg)|*.jpg";
                opfd.ShowDialog();
                // FileName stays empty when the dialog is cancelled. Image keeps the full path,
                // which later marks it as absolute because it is a rooted path.
                if (opfd.FileName != "")
                {
                    drv.Row["Image"] = opfd.FileName;
                    // Image.FromFile keeps the file open until the image is disposed.
                    drv.Row["ImagePic"] = System.Drawing.Image.FromFile(opfd.FileName);
                }
            }

        }
        /// <summary>
        /// 根据Table//gridView,自定义排序，因为GRIDVIEW 本身是不能GRIDLINE的．
        /// </summary>
        /// <param name="tableName">Table名称</param>
        /// <param name="sort">排序字段名称</param>
        private void setTableSort(String tableName, String sort)
        {

            // The copy is selected with a filter that is always true and sorted by the given
            // order. The live table is cleared and refilled in that order. Example with the order
            // "isUse desc,KeyName1 asc,KeyName2 asc": (0,ALT,A), (1,CTRL,B), (1,ALT,Z) become
            // (1,ALT,Z), (1,CTRL,B), (0,ALT,A).
            DataRow[] oldRow = m_dsRemind.Copy().Tables[tableName].Select("1=1", sort);
            m_dsRemind.Tables[tableName].Clear();
            foreach (DataRow temrow in oldRow)
            {
                if ((temrow.RowState == DataRowState.Deleted) || (temrow.RowState == DataRowState.Detached))
                {
                    continue;
                }

                DataRow row = m_dsRemind.Tables[tableName].NewRow();
                // ItemArray copies every column value, including ImagePic if that column exists.
                row.ItemArray = temrow.ItemArray;
                m_dsRemind.Tables[tableName].Rows.Add(row);
            }
            // Accepting makes the rebuilt rows count as unchanged; without it every row would
            // appear Added to DataHasChanged.
            m_dsRemind.Tables[tableName].AcceptChanges();
        }

        /// <summary>
        /// 给表加入一个名叫ImagePic的列,用于给dataGridView的图片一列付值
        /// </summary>
        private void ForShortcutKeyImagePic()
        {
            try
            {
                //--写列到Table中--
                if (!m_dtShortcutKey.Columns.Contains("ImagePic")) m_dtShortcutKey.Columns.Add("ImagePic", typeof(System.Drawing.Image));

                // The resource bitmaps are read once and shared by every row of the same kind.
                Bitmap bitImgDele = Quickey.Properties.Resources.Delete;//删除文件图标
                Bitmap bitImgFolder = Quickey.Properties.Resources.folder;//文件夹的图标
                Bitmap bitImgHtml = Quickey.Properties.Resources.Net;//html图标
                Bitmap bitImgFile = Quickey.Properties.Resources.file;//文件图标
                Bitmap bitImgDefault = Quickey.Properties.Resources.msn;//默认图标

                foreach (DataRow row in m_dtShortcutKey.Rows)
                {
                    if ((row.RowState == System.Data.DataRowState.Deleted) || (row.RowState == System.Data.DataRowState.Detached))
                    {
                        continue;
                    }
                    // An icon file that no longer exists, at its absolute path or in the icon
                    // folder, falls back to the guessed icon, the same as an empty value.
                    string imagePath = Path.IsPathRooted(row["Image"].ToString()) ? row["Image"].ToString() : QCommon.m_pathIco + row["Image"].ToString();
                    if (row["Image"].ToString() == "" || !System.IO.File.Exists(imagePath))
                    {
                        string doValue = row["Do"].ToString();
                        // A KeyName1 of "Close" gets the delete icon before any test on Do.
                        if (row["keyName1"].ToString() == "Close")
                        {
                            row["ImagePic"] = bitImgDele;
                        }
                        else if (!doValue.StartsWith(@"\\") && System.IO.Directory.Exists(doValue))
                        {
                            row["ImagePic"] = bitImgFolder;
                        }
                        else if (doValue.Contains("http://") || doValue.EndsWith("htm") || doValue.EndsWith(".html") || doValue.EndsWith(".xml") || row["Do"].ToString().Contains("http://"))
                        {
                            row["ImagePic"] = bitImgHtml;
                        }
                        else if (doValue.EndsWith(".txt") || doValue.EndsWith(".doc") || doValue.EndsWith(".docx") || doValue.EndsWith(".xls") || doValue.EndsWith(".xlsx") || doValue.EndsWith(".cs") || doValue.EndsWith(".java") || doValue.EndsWith(".config")||doValue.EndsWith(".sql"))
                        {
                            row["ImagePic"] = bitImgFile;
                        }
                        else
                        {
                            row["ImagePic"] = bitImgDefault;
                        }
                    }
                    else
                    {
                        row["ImagePic"] = System.Drawing.Image.FromFile(imagePath);
                    }
                }
            }
            catch { }
            finally
            {
                // Runs even after an error, so assigning pictures never counts as a pending
                // change.
                m_dtShortcutKey.AcceptChanges();
            }
        }
        /// <summary>
        /// 鼠标右键双击时执行对应的触发动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerMouse_Tick(object sender, EventArgs e)
        {
            // Called every 3 ms. It does nothing while paused or while the choice popup is open.
            if (!m_IsRegister) return;
            if (m_NewFrm != null && m_NewFrm.Tag != null && m_NewFrm.Tag.ToString() == "Open") return;
            // Example: press at 0 ms (count 1), release at 80 ms (count 2), press again at 200 ms,
            // which is within 300 ms, so the action fires. A second press at 350 ms does nothing,
            // and the next release resets the count.
            if ((Control.MouseButtons & MouseButtons.Right) == MouseButtons.Right)
            {
                if (m_countMouseRight == 0)
                {
                    m_countMouseRight++;
                    m_lastClick = DateTime.Now;
                }
                else if (DateTime.Now.Subtract(m_lastClick).TotalMilliseconds <= m_twoClickInterval && m_countMouseRight == 2)
                {
                    // At a screen corner, the corner's own action wins over the MRD (mouse right
                    // double) action; the count restarts so that the held button runs neither again.
                    if (triggerCorner(true)) { m_countMouseRight = 0; return; }
                    // The TriggerCorner settings are read from the file on every double click, not
                    // from m_dsRemind. The table must contain an MRD row, because [0] on an empty
                    // result throws.
                    DataSet ds = new DataSet();
                    ds.Merge(CommonFun.Instance.readXml(CommonFun.PathDB));
                    DataRow row = ds.Tables["TriggerCorner"].Select("TriggerCornerType='MRD'")[0];
                    // When IsCtrl is "True", the double click counts only while Ctrl is held.
                    if (Convert.ToBoolean(row["IsCtrl"].ToString()) && (Control.ModifierKeys & Keys.Control) != Keys.Control)
                    {
                        return;
                    }
                    ExeCommand(row);
                    // The timer is stopped for 100 ms on the UI thread while the count is reset,
                    // so the release does not start a new detection.
                    timerMouse.Enabled = false;
                    Thread.Sleep(100);
                    m_countMouseRight = 0;
                    timerMouse.Enabled = true;
                    // setCursorPos fires once after 260 ms on Windows 8 and after 900 ms
                    // otherwise. pressAlt is sent right away.
                    int delay = 0;
                    if (CommonFun.Instance.isWindows8()) delay = 260;
                    else delay = 900;
                    m_timer = new System.Threading.Timer(setCursorPos, null, delay, 86400000);
                    CommonFun.Instance.pressAlt();
                }
            }
            else
            {
                if (DateTime.Now.Subtract(m_lastClick).TotalMilliseconds > m_twoClickInterval)
                {
                    // A release more than 300 ms after the first press resets the detector.
                    if (m_countMouseRight != 0) m_countMouseRight = 0;
                }
                else if (m_countMouseRight == 1)
                {
                    // A release within the window arms the second press.
                    m_countMouseRight = 2;
                }
            }
        }
        /// <summary>
        /// 系统自带的快捷手势不允许修改执行内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bsShortcutKey_CurrentChanged(object sender, EventArgs e)
        {
            // Runs whenever the current grid row changes.
            DataRowView drv = bsShortcutKey.Current as DataRowView;
            if (drv == null) return;
            if (drv.Row["KeyType"].ToString() == "S")
            {
                // Column index 3 is the Do column in the designer's column order, so reordering
                // the columns changes which cell is locked.
                dgvShortcutKey[3, bsShortcutKey.Position].ReadOnly = true;
            }
        }
        /// <summary>
        /// 拖拽的时候出发拖放事件提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShortcutKey_DragEnter(object sender, DragEventArgs e)
        {

            // Only file drops are accepted, and they are shown as a link.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Link;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// 拖拽完成后出发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShortcutKey_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is used. A path that is neither an existing file nor a
            // folder is ignored.
            string strDrop = ((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
            if (!File.Exists(strDrop) && !Directory.Exists(strDrop))
                return;
            dgvShortcutKey.EndEdit();
            bsShortcutKey.EndEdit();
            m_dsRemind.EndInit();
            // The new row is a user entry (KeyType "U") on ALT with no second key. It is not saved
            // until the save button is pressed.
            DataRow dr = m_dsRemind.Tables["ShortcutKey"].NewRow();
            dr.BeginEdit();
            dr["IsUse"] = "1";
            dr["KeyName1"] = "ALT";
            dr["NeedClose"] = "0";
            dr["Do"] = strDrop;
            dr["KeyType"] = "U";            
            dr["lastTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            dr.EndEdit();
            m_dsRemind.Tables["ShortcutKey"].Rows.Add(dr);
            // Moves the selection to the new row, which is added at the end.
            bsShortcutKey.MoveLast();
        }
        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The return value of CloseForm is not used. The form is hidden in either case, and
            // the hotkeys stay registered.
            this.CloseForm();            
            this.Visible = false;
        }

        /// <summary>
        /// 在数据只读的情况下，右键需要选择其中的对应行
        /// datagridView  right click context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShortcutKey_MouseUp(object sender, MouseEventArgs e)
        {
            // A right click first makes the cell under the pointer current, so the menu acts on
            // that row.
            if (dgvShortcutKey.Rows.Count == 0) return;
            if (e.Button == MouseButtons.Right)
            {
                this.打开目录ToolStripMenuItem.Visible = true;
                this.执行动作ToolStripMenuItem.Visible = true;
                DataGridView.HitTestInfo info = dgvShortcutKey.HitTest(e.X, e.Y);
                // A click on a header or on empty grid space shows no menu.
                if (info.RowIndex == -1 || info.ColumnIndex == -1) return;
                dgvShortcutKey.CurrentCell = dgvShortcutKey.Rows[info.RowIndex].Cells[info.ColumnIndex];
                contextMenuStrip1.Show(dgvShortcutKey, e.X, e.Y);
            }
        }

        /// <summary>
        /// Having a handler at all stops DataGridView from showing its default error dialog, for
        /// example when a cell value is not in a combo column's list.
        /// </summary>
        private void dgvShortcutKey_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        /// <summary>
        /// 双击datagridView播放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShortcutKey_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a system row opens its window: the weather details, or the stock
            // settings as a modal dialog.
            DataRowView drv = bsShortcutKey.Current as DataRowView;
            if (drv == null) return;
            if (drv.Row["KeyType"].ToString() == "S")
            {
                dgvShortcutKey[3, bsShortcutKey.Position].ReadOnly = true;
                if (drv.Row["Do"].ToString().StartsWith("S.系统快捷键--天气预报"))
                {
                    showWeatherDetail();
                }
                else if (drv.Row["Do"].ToString().StartsWith("S.系统快捷键--股票行情"))
                {
                    FrmStockSet frm = new FrmStockSet();
                    frm.ShowDialog();
                }
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNew_Click(object sender, EventArgs e)
        {
            dgvShortcutKey.EndEdit();
            bsShortcutKey.EndEdit();
            m_dsRemind.EndInit();
            // The sort is cleared so the appended row really is last for MoveLast.
            bsShortcutKey.Sort = "";
            DataRow dr = m_dsRemind.Tables["ShortcutKey"].NewRow();
            dr.BeginEdit();
            dr["IsUse"] = "1";
            dr["KeyName1"] = "ALT";
            dr["NeedClose"] = "0";
            dr["KeyType"] = "U";
            dr["lastTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            dr["ImagePic"] = Quickey.Properties.Resources.msn;
            dr.EndEdit();
            m_dsRemind.Tables["ShortcutKey"].Rows.Add(dr);
            bsShortcutKey.MoveLast();
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            DataRowView dr = bsShortcutKey.Current as DataRowView;
            if (dr == null) return;
            // The last remaining row cannot be deleted.
            if (bsShortcutKey.Count == 1)
            {
                CommonFun.Instance.setTimerTip(this, "至少需要存在一条记录");
                return;
            }
            // A row that has never been saved is detached right away, even a system one.
            if (dr.Row.RowState == DataRowState.Added)
            {
                dr.Row.Delete();
                return;
            }
            // Saved system rows (KeyType "S") are protected.
            if (dr.Row["KeyType"].ToString() == "S")
            {
                CommonFun.Instance.setTimerTip(this, "系统自带快捷键无法删除");
                return;
            }
            // Marks the row Deleted. It leaves the file only at the next save.
            dr.Row.Delete();            
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCacel_Click(object sender, EventArgs e)
        {
            dgvShortcutKey.EndEdit();
            bsShortcutKey.EndEdit();
            // RejectChanges returns every table to its last accepted state, which includes the
            // pictures accepted by ForShortcutKeyImagePic. The rows are then sorted again.
            m_dsRemind.RejectChanges();
            setTableSort("ShortcutKey", "isUse desc,KeyName1 asc,KeyName2 asc");
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvShortcutKey.EndEdit();
            bsShortcutKey.EndEdit();
            // Pending grid and binding edits are committed first, so validation and the write see
            // them.
            m_dtShortcutKey.EndInit();

            RegisterKey register = new RegisterKey(this);
            // When the check returns false, nothing is written and no hotkey changes.
            bool isAllow = register.checkSaveForShortcutKey(m_dsRemind.Tables["ShortcutKey"], "KeyName1", "KeyName2", "do", "KeyId");
            if (!isAllow) return;


            // The picture column is removed before writing so that bitmaps never reach the XML.
            // ForShortcutKeyImagePic adds it back at the end.
            if (m_dtShortcutKey.Columns.Contains("ImagePic")) m_dsRemind.Tables["ShortcutKey"].Columns.Remove("ImagePic");
            CommonFun.Instance.writeXMLDs(m_dsRemind, QCommon.m_pathRemind);
            m_dsRemind.AcceptChanges();

            // Every row's KeyId is unregistered and then all rows are registered again, so edited
            // key pairs take effect without a restart.
            foreach (DataRow row in m_dtShortcutKey.Rows)
            {
                HotKey.UnregisterHotKey(this.Handle, Convert.ToInt32(row["KeyId"]));
            }
            register.registerAllHotkey(m_dsRemind.Tables["ShortcutKey"], "KeyName1", "KeyName2");
            setTableSort("ShortcutKey", "isUse desc,KeyName1 asc,KeyName2 asc");
            ForShortcutKeyImagePic();
            CommonFun.Instance.setTimerTip(this, "保存成功！");
        }


        /// <summary>
        /// 先继续执行快捷键操作，然后再关闭窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 执行动作ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // System rows first open their window, then fall through to the same test as user
                // rows.
                DataRowView drv = bsShortcutKey.Current as DataRowView;
                if (drv == null) return;
                if (drv.Row["KeyType"].ToString() == "S")
                {
                    if (drv.Row["Do"].ToString().StartsWith("S.系统快捷键--天气预报"))
                    {
                        showWeatherDetail();
                    }
                    else if (drv.Row["Do"].ToString().StartsWith("S.系统快捷键--股票行情"))
                    {
                        FrmStockSet frm = new FrmStockSet();
                        frm.ShowDialog();
                    }
                }

                // Unlike the hotkey path, text is only copied to the clipboard and not pasted. A
                // system row's marker text, which has no backslash, is copied this way too.
                if (!(drv.Row["Do"].ToString().Contains(@"\") || drv.Row["Do"].ToString().Contains(@"http://")))
                    Clipboard.SetText(drv.Row["Do"].ToString());
                else
                    CommonFun.Instance.doArray(drv.Row["Do"].ToString(), drv.Row["NeedClose"].ToString());

            }
            catch (Exception exp)
            {
                CommonFun.Instance.showMessageLocalAutoClose(exp.Message, CommonFun.m_name, 3);
            }
        }
        /// <summary>
        /// 打开文件所在目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 打开目录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView drv = bsShortcutKey.Current as DataRowView;
                string path = drv["Do"].ToString();
                // explorer's /select, switch opens the containing folder with the item
                // highlighted. A missing current row throws, and the message is shown.
                System.Diagnostics.Process.Start("explorer.exe", "/select," + path);
            }
            catch (Exception exp)
            {
                CommonFun.Instance.showMessageLocalAutoClose(exp.Message, CommonFun.m_name, 3);
            }
        }
        /// <summary>
        /// 间隔动作健康检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerRemindTxt_Tick(object sender, EventArgs e)
        {
            try
            {
                // Checks the screen corners every 500 ms. Errors, for example a missing corner
                // row, are ignored.
                triggerCorner(false);
            }
            catch { }
        }
        /// <summary>
        /// 设置触发角
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCorner_Click(object sender, EventArgs e)
        {
            // A successful save in the corner window triggers frm_OnSaveSuccess, which reloads
            // everything from the file.
            TriggerCornerFrm frm = new TriggerCornerFrm();
            frm.OnSaveSuccess += new TriggerCornerFrm.SaveSuccessHandle(frm_OnSaveSuccess);
            frm.ShowDialog();
            frm.Dispose();
        }
        private void lblLanmevia_Click(object sender, EventArgs e)
        {
            frmAbout about = new frmAbout("快捷手势", "1.1");
            about.ShowDialog();
        }
        /// <summary>
        /// 是否开机启动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkStartMin_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is written to CommonInfo and the whole dataset is saved at once, together
            // with any pending grid edits, which go through the same validation.
            m_dsRemind.Tables["CommonInfo"].Rows[0]["StartMin"] = chkStartMin.Checked ? "1" : "0";           
            btnSave.PerformClick();
        }
        private void timerVisible_Tick(object sender, EventArgs e)
        {
            // Hides the form once, then turns itself off.
            this.Visible = false;
            timerVisible.Enabled = false;
        }
        #region 命令

        private void ExeCommand(DataRow row)
        {
            // Set before any action, so corner polling pauses until the cursor leaves the corner.
            m_istrigger = true;
            // FunType must hold the exact name of a TriggerCornerFunType member, otherwise
            // Enum.Parse throws.
            TriggerCornerFunType funType = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), row["FunType"].ToString());
            if (funType == TriggerCornerFunType.SHOW_DESK)
            {
                CommonFun.Instance.displayDesk();
            }
            else if (funType == TriggerCornerFunType.TASK_VIEW)
            {
                CommonFun.Instance.switchWindows();
            }
            else if (funType == TriggerCornerFunType.QUIC_KEY)
            {
                // Runs the ShortcutKey entry whose key names match the names stored on the trigger
                // row.
                shortcutKey(this.m_dsRemind.Tables["ShortcutKey"], row["KeyName1"].ToString(), row["KeyName2"].ToString());
            }
            else if (funType == TriggerCornerFunType.TASKMGR)
            {
                CommonFun.Instance.taskMgr();
            }
            else if (funType == TriggerCornerFunType.ClOSE_WIN)
            {                
                // Closing runs on a worker thread so the UI thread is not blocked. m_gestureWindow is
                // the window captured when the gesture began.
                ThreadStart ts = delegate
                {                    
                    CommonFun.Instance.closeWin(m_gestureWindow);                    
                };
                Thread th = new Thread(ts);
                th.Start();
            }

        }
        /// <summary>
        /// 右下角命令，点击的时候也会执行，不过点击的时候不会设置鼠标复位．只有右下角的时候，才会设置鼠标复位．
        /// </summary>
        /// <returns></returns>
        public bool triggerCorner(bool isDoubleClick)
        {
            // The timer path stops while paused. The double-click path continues, but
            // timerMouse_Tick already returns while paused.
            if (!m_IsRegister && !isDoubleClick) return false;
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            int width = rect.Width;
            int height = rect.Height;
            //Corner数值越大最大边缘区域就越大．　测试发现自动换行的时候，　会返回到左上角的区域．
            int corner = 10;
            // The primary screen size, range and corner are passed unchanged to getPosition, whose
            // result names the corner or "OTHER".
            int range = 5;

            int x = Cursor.Position.X;
            int y = Cursor.Position.Y;
            if (m_istrigger)
            {
                // Example: after an action with the cursor parked top-left, every tick returns
                // false. Moving the cursor away clears the flag, and coming back fires again.
                if (MouseHelper.Instance.getPosition(x, y, range, corner, width, height) == "OTHER")
                {
                    m_istrigger = false;
                }
                return false;
            }
            if (MouseHelper.Instance.getPosition(x, y, range, corner, width, height) == "LT")
            {
                // The table must contain a row for each corner type, because [0] on an empty
                // result throws.
                DataRow row = m_dsRemind.Tables["TriggerCorner"].Select("TriggerCornerType='LT'")[0];
                // IsCtrl requires Ctrl for the timer path only. The double-click path ignores it
                // here.
                if (Convert.ToBoolean(row["IsCtrl"].ToString()) && (Control.ModifierKeys & Keys.Control) != Keys.Control && !isDoubleClick)
                {
                    return false;
                }
                ExeCommand(row);
                return true;
            }
            if (MouseHelper.Instance.getPosition(x, y, range, corner, width, height) == "RT")
            {
                DataRow row = m_dsRemind.Tables["TriggerCorner"].Select("TriggerCornerType='RT'")[0];
                if (Convert.ToBoolean(row["IsCtrl"].ToString()) && (Control.ModifierKeys & Keys.Control) != Keys.Control && !isDoubleClick)
                {
                    return false;
                }
                ExeCommand(row);
                return true;
            }
            if (MouseHelper.Instance.getPosition(x, y, range, corner, width, height) == "LB")
            {
                DataRow row = m_dsRemind.Tables["TriggerCorner"].Select("TriggerCornerType='LB'")[0];
                if (Convert.ToBoolean(row["IsCtrl"].ToString()) && (Control.ModifierKeys & Keys.Control) != Keys.Control && !isDoubleClick)
                {
                    return false;
                }
                ExeCommand(row);
                return true;
            }
            if (MouseHelper.Instance.getPosition(x, y, range, corner, width, height) == "RB")
            {
                DataRow row = m_dsRemind.Tables["TriggerCorner"].Select("TriggerCornerType='RB'")[0];
                if (Convert.ToBoolean(row["IsCtrl"].ToString()) && (Control.ModifierKeys & Keys.Control) != Keys.Control && !isDoubleClick)
                {
                    return false;
                }
                ExeCommand(row);
                return true;
            }
            // Returns true only when a corner action ran. timerMouse_Tick uses this to skip its
            // own double-click action.
            return false;
        }
        public void setCursorPos(object obj)
        {
            // Runs on a thread-pool thread. Disposing the timer on entry makes the callback run
            // only once.
            if (m_timer != null) m_timer.Dispose();
            int mouseX = Control.MousePosition.X;
            int mouseY = Control.MousePosition.Y;
            // Moves to the top middle of the working area, sends a right click there, then puts
            // the cursor back where it was.
            MouseHelper.SetCursorPos((Screen.GetWorkingArea(this).Width / 2), 0);
            MouseHelper.mouse_event(MouseHelper.MouseEventFlag.RightDown, 0, 0, 0, UIntPtr.Zero);
            MouseHelper.mouse_event(MouseHelper.MouseEventFlag.RightUp, 0, 0, 0, UIntPtr.Zero);
            MouseHelper.SetCursorPos(mouseX, mouseY);
            if (m_NewFrm != null && m_NewFrm.Tag != null && m_NewFrm.Tag.ToString() == "Open")//快捷菜单中出发了快捷键的话，先保证整个菜单关闭然后再执行按键．
            {
                MouseHelper.mouse_event(MouseHelper.MouseEventFlag.RightDown, 0, 0, 0, UIntPtr.Zero);
                MouseHelper.mouse_event(MouseHelper.MouseEventFlag.RightUp, 0, 0, 0, UIntPtr.Zero);
            }
                     
        }

        /// <summary>
        /// Finds entries by key names instead of by hotkey id. Any exception inside is swallowed by
        /// the catch at the end.
        /// </summary>
        public void shortcutKey(DataTable dt, string KeyName1, string KeyName2)
        {
            try
            {
                DataRow[] rows = dt.Select("KeyName1='" + KeyName1 + "' and KeyName2='" + KeyName2 + "' and IsUse<>'0'");
                if (rows.Length == 0) return;
                else if (rows.Length == 1)
                {
                    if (rows[0]["IsUse"].ToString() == "0")
                    {
                        return;
                    }
                    if (rows[0]["Do"].ToString().StartsWith("S.系统快捷键--天气预报") && rows[0]["KeyType"].ToString() == "S")
                    {
                        string isSimple = m_dsRemind.Tables["CommonInfo"].Rows[0]["isSimple"].ToString();
                        if (isSimple == "0")
                        {
                            showWeatherDetail();
                        }
                        else
                        {
                            showWeatherSimple();
                        }
                    }
                    else if (rows[0]["Do"].ToString().StartsWith("S.系统快捷键--股票行情") && rows[0]["KeyType"].ToString() == "S")
                    {
                        m_NewFrm = new ShortcutKeyChoiceFrm(CommonFun.m_paraInput2);
                        m_NewFrm.m_funType = FunType.FUN_FOR_STOCK;
                        m_NewFrm.OnShowStockSet += new ShortcutKeyChoiceFrm.showStockSetHandle(showStockSet);
                        m_NewFrm.SetParam("", null);
                        m_NewFrm.ShowDialog();
                    }
                    else
                    {
                        // Here, only an existing file, an existing folder or an http/https address
                        // is executed. Other text is copied to the clipboard without pasting, so a
                        // missing file path is copied as text.
                        if (System.IO.File.Exists(rows[0]["Do"].ToString()) || System.IO.Directory.Exists(rows[0]["Do"].ToString()) || rows[0]["Do"].ToString().ToLower().StartsWith("http://") || rows[0]["Do"].ToString().ToLower().StartsWith("https://"))
                        {
                            CommonFun.Instance.doArray(rows[0]["Do"].ToString(), rows[0]["NeedClose"].ToString());
                        }
                        else
                        {
                            Clipboard.SetText(rows[0]["Do"].ToString());
                        }
                    }
                }
                else if (rows.Length > 1)
                {
                    // An open popup is closed and the call ends there. Unlike the hotkey path, no
                    // new list is opened.
                    if (m_NewFrm != null && m_NewFrm.Tag != null && m_NewFrm.Tag.ToString() == "Open")//下次进来的时候,如果发现界面没有关,就关闭先.
                    {
                        m_NewFrm.Close();
                        m_NewFrm.Dispose();
                        return;
                    }
                    IntPtr windowPtr = GetForegroundWindow();
                    SetForegroundWindow(this.Handle);//激活内存中的窗口

                    Hashtable hashTable = new Hashtable();
                    hashTable["KeyId"] = rows[0]["KeyId"].ToString();
                    string strPara = ParamHelper.GetStrFromHastable(hashTable);

                    m_NewFrm = new ShortcutKeyChoiceFrm(CommonFun.m_paraInput2);
                    // Turned off on this path before the popup is shown.
                    m_NewFrm.m_isSetCursorPos = false;
                    m_NewFrm.SetParam(strPara, m_dsRemind);
                    m_NewFrm.OnReFreshData += new ShortcutKeyChoiceFrm.reFreshDataHandle(frm_OnSaveSuccess);
                    m_NewFrm.OnShow += new ShortcutKeyChoiceFrm.showHandle(showThis);
                    m_NewFrm.OnShowWeather += new ShortcutKeyChoiceFrm.showWeatherHandle(showWeatherDetail);
                    m_NewFrm.OnShowStock += new ShortcutKeyChoiceFrm.showStockHandle(showStock);
                    if (m_NewFrm.ShowDialog() == DialogResult.No)
                    {
                        SetForegroundWindow(windowPtr);//页面关闭,然后激活之前的窗口
                    }
                    else
                    {
                        Thread.Sleep(500);
                        DataRowView drv = m_NewFrm.m_drv;
                        // The only check is for a null row; the Deleted state is not tested here.
                        if (drv != null)
                        {
                            DataSet ds = new DataSet();
                            ds.Merge(getDataSet());

                            DataRow[] rowDT = ds.Tables["ShortcutKey"].Select("KeyId='" + drv["KeyId"].ToString() + "' and  KeyName1='" + drv["KeyName1"].ToString() + "' and KeyName2='" + drv["KeyName2"].ToString() + "' and DO='" + drv["DO"].ToString().Replace("'", "''") + "'");
                            DataRow[] rowDS = ds.Tables["ShortcutKey"].Select("KeyId='" + drv["KeyId"].ToString() + "'", "lastTime desc");
                            if (rowDT.Length > 0 && rowDS.Length > 0 && rowDT[0]["DO"].ToString() != rowDS[0]["DO"].ToString())
                            {
                                rowDT[0]["lastTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                rowDT[0].EndEdit();
                                ds.EndInit();
                                Save(ds);
                            }

                        }
                    }

                    if (m_isNeedNewFrmDispose) m_NewFrm.Dispose(); 
                }
            }
            catch { }
        }
        #endregion
        private void btnMouseGesture_Click(object sender, EventArgs e)
        {
            // A successful save in the gesture settings window triggers frm_OnSaveSuccess, which
            // reloads the data.
            MouseGestureFrmSet frm = new MouseGestureFrmSet();
            frm.OnSaveSuccess += new MouseGestureFrmSet.SaveSuccessHandle(frm_OnSaveSuccess);
            frm.ShowDialog();
            frm.Dispose();
            
        }
      
        /// <summary>
        /// Uses the Timer's default interval of 100 ms. Holding the right button still for three
        /// ticks, about 200 ms after the first tick, opens the gesture form.
        /// </summary>
        private void timerMouseGesture_Tick(object sender, EventArgs e)
        {
            if (!m_IsRegister) return;
            if ((Control.MouseButtons & MouseButtons.Right) == MouseButtons.Right)
            {
                // The position is recorded on the first tick of a press. A press at exactly (0,0)
                // is recorded again on every tick.
                if (m_ptOrigin == new Point(0, 0)) m_ptOrigin = new Point(Control.MousePosition.X, Control.MousePosition.Y);
                checkTimes++;
                // The test is == 3, so while the modal form is open checkTimes keeps rising past
                // 3, and only a release lets the form open again.
                if (checkTimes == 3 && m_ptOrigin == new Point(Control.MousePosition.X, Control.MousePosition.Y))
                {
                    // setCursorPos2 runs 90 ms after the form opens.
                    m_timer2 = new System.Threading.Timer(setCursorPos2, null, 90, 86400000);
                    // The target window is captured before the form takes focus.
                    m_gestureWindow = GetForegroundWindow();
                    MouseGestureForm frm = new MouseGestureForm(m_gestureWindow);
                    // The gesture form runs entries through shortcutKey. DialogResult.Yes sends
                    // pressAlt.
                    frm.OnShortKeyHandle += new MouseGestureForm.shortKeyHandle(shortcutKey);                   
                    DialogResult drr= frm.ShowDialog();
                    frm.Dispose();
                    if (drr == DialogResult.Yes) CommonFun.Instance.pressAlt();
                }                                   
            }
            else
            {
                // Releasing the button resets both the counter and the origin.
                checkTimes = 0;
                m_ptOrigin = new Point(0, 0);
            }
        }

        public void setCursorPos2(object obj)
        {
            // Disposed on entry so it runs once. When both coordinates are above 1, the cursor
            // moves 2 px up and left for a middle click, then returns to where it was.
            if (m_timer2 != null) m_timer2.Dispose();
            int mouseX = Control.MousePosition.X;
            int mouseY = Control.MousePosition.Y;
             if (mouseX > 1 && mouseY > 1) MouseHelper.SetCursorPos(mouseX - 2, mouseY - 2);
            MouseHelper.mouse_event(MouseHelper.MouseEventFlag.MiddleDown, 0, 0, 0, UIntPtr.Zero);
            MouseHelper.mouse_event(MouseHelper.MouseEventFlag.MiddleUp, 0, 0, 0, UIntPtr.Zero);
            MouseHelper.SetCursorPos(mouseX, mouseY);
        }
        public void setCursorPos3(object obj)
        {
            // Same sequence as setCursorPos, but it disposes m_timer2 and sends no second right
            // click.
            if (m_timer2 != null) m_timer2.Dispose();
            int mouseX = Control.MousePosition.X;
            int mouseY = Control.MousePosition.Y;
            MouseHelper.SetCursorPos(Screen.GetWorkingArea(this).Width / 2, 0);
            MouseHelper.mouse_event(MouseHelper.MouseEventFlag.RightDown, 0, 0, 0, UIntPtr.Zero);
            MouseHelper.mouse_event(MouseHelper.MouseEventFlag.RightUp, 0, 0, 0, UIntPtr.Zero);
            MouseHelper.SetCursorPos(mouseX, mouseY);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            //ctrl + S　响应保存按钮
            if (keyData == (Keys.S | Keys.Control))
            {
                // Ctrl+S runs the save button. The key still goes to the base class, and its
                // result is returned.
                btnSave.PerformClick();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <returns></returns>
        protected override bool CloseForm()
        {
            // Pending edits are committed first so the change check sees them.
            dgvShortcutKey.EndEdit();
            bsShortcutKey.EndEdit();
            m_dtShortcutKey.EndInit();
            // Returns true when nothing has changed or when the user agrees to continue.
            if (CUtility.Instance.DataHasChanged(m_dsRemind))
            {
                if (CommonFun.Instance.showMessageQuestionLocalAutoClose("数据已经改变,是否继续?", CommonFun.m_name, 3))
                {
                    return true;
                }
                else
                    return false;
            }
            else return true;            
        }

        private void timerStockService_Tick(object sender, EventArgs e)
        {
            // Every 10 seconds, but only when checkStockTime allows it.
            if (!CommonFun.Instance.checkStockTime()) return;
            DataSet ds = new DataSet();
            ds.Merge(CommonFun.Instance.readXml(CommonFun.m_pathMyStock));
            DataSet ds2 = new DataSet();
            // The service result is renamed ShortcutKey and placed in a new DataSet, the form in
            // which the popup receives its data.
            DataTable dt = CommonFun.Instance.runStockService(ds.Tables["MyStock"]);
            dt.TableName = "ShortcutKey";
            ds2.Tables.Add(dt);
            // The popup opens, modal on the UI thread, only when the service returned rows.
            if (dt.Rows.Count > 0)
            {
                m_NewFrm = new ShortcutKeyChoiceFrm(CommonFun.m_paraInput2);
                m_NewFrm.m_funType = FunType.FUN_FOR_SERVICE;
                m_NewFrm.SetParam("", ds2);
                m_NewFrm.OnShowStockSet += new ShortcutKeyChoiceFrm.showStockSetHandle(showStockSet);
                m_NewFrm.ShowDialog();
            }
        }




    }
}
