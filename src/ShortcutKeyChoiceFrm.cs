using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using cloudz;
using cloudz.business;

namespace Quickey
{
    /// <summary>
    /// A small list shown by a hotkey. By m_funType: the rows of one hotkey to choose from (the
    /// default), today's weather of a city, the quotes of the user's stocks, or the stock alerts.
    /// Tag is "Open" while it is shown.
    /// </summary>
    public class ShortcutKeyChoiceFrm : CForm
    {
        public delegate void reFreshDataHandle();
        public delegate void showHandle();
        public delegate void showWeatherHandle();
        public delegate void showWeatherDetailHandle();
        public delegate void showStockSetHandle();
        public delegate void showStockHandle();

        /// <summary>
        /// Asks the main window to reload the data file when a chooser with a choice is disposed:
        /// the main window writes the chosen row's lastTime after ShowDialog, then disposes it.
        /// </summary>
        public event reFreshDataHandle OnReFreshData;
        public event showHandle OnShow;
        public event showWeatherHandle OnShowWeather;
        public event showWeatherDetailHandle OnShowWeatherDetail;
        public event showStockSetHandle OnShowStockSet;
        public event showStockHandle OnShowStock;

        public FunType m_funType;
        /// <summary>True puts the pointer on the chooser when it opens; false opens it at the pointer.</summary>
        public bool m_isSetCursorPos = true;
        /// <summary>The row chosen, or null.</summary>
        public DataRowView m_drv;

        private string m_cityCode;
        private DataTable m_dtWeather;
        private DataGridView dgvList;
        private LinkLabel lnkEntry;

        /// <summary>
        /// cityCode and dtWeather (the main window's forecasts of today) serve the weather view.
        /// </summary>
        public ShortcutKeyChoiceFrm(string cityCode, DataTable dtWeather = null)
        {
            m_cityCode = cityCode;
            m_dtWeather = dtWeather;
            Tag = "Close";
            InitializeComponent();
        }

        /// <summary>
        /// Fills the list. The hotkey rows: param holds the KeyId, ds the ShortcutKey table. The
        /// stock alerts: ds holds them in table "ShortcutKey". The weather view throws when the
        /// weather service fails.
        /// </summary>
        public void SetParam(string param, DataSet ds)
        {
            switch (m_funType)
            {
                case FunType.FUN_FOR_WEATHER:
                    DataTable days = FrmWeather.GetForecast(m_cityCode, m_dtWeather);
                    // The first day of the forecast is today.
                    while (days.Rows.Count > 1) days.Rows.RemoveAt(1);
                    Text = "今日天气 " + m_cityCode;
                    bind(days.DefaultView, "date", "日期", "weather", "天气", "temperature", "温度", "wind", "风力");
                    lnkEntry.Text = "详细天气";
                    break;
                case FunType.FUN_FOR_STOCK:
                    Text = "股票行情";
                    bind(getQuotes().DefaultView, "Code", "代码", "Name", "名称", "Price", "现价", "Change", "涨跌");
                    lnkEntry.Text = "股票设置";
                    break;
                case FunType.FUN_FOR_SERVICE:
                    Text = "股票提醒";
                    bind(ds.Tables["ShortcutKey"].DefaultView, "Code", "代码", "Name", "名称", "Price", "现价", "Alert", "提醒");
                    lnkEntry.Text = "股票设置";
                    break;
                default:
                    string keyId = ParamHelper.GetHastableFromStr(param)["KeyId"] as string;
                    DataTable rows = ds.Tables["ShortcutKey"].Clone();
                    foreach (DataRow row in ds.Tables["ShortcutKey"].Rows)
                    {
                        if (row.RowState != DataRowState.Deleted && row["KeyId"].ToString() == keyId && row["IsUse"].ToString() != "0") rows.ImportRow(row);
                    }
                    if (rows.Columns.Contains("ImagePic")) dgvList.Columns.Add(new DataGridViewImageColumn { DataPropertyName = "ImagePic", Width = 30 });
                    bind(new DataView(rows, "", "lastTime desc", DataViewRowState.CurrentRows), "Do", "执行内容");
                    dgvList.ColumnHeadersVisible = false;
                    lnkEntry.Text = "显示主界面";
                    break;
            }
        }

        /// <summary>
        /// The user's stocks as the quote service answers them; when it can't be reached, a
        /// message says so and the list is empty.
        /// </summary>
        private DataTable getQuotes()
        {
            DataSet ds = CommonFun.Instance.readXml(CommonFun.m_pathMyStock);
            List<string> codes = new List<string>();
            foreach (DataRow row in ds.Tables["MyStock"].Rows) codes.Add(row["Code"].ToString());
            try
            {
                return StockClient.Instance.GetQuotes(codes.ToArray());
            }
            catch (WebException)
            {
                CommonFun.Instance.showMessage("网络无法访问或者股票服务出现问题", 3);
                return new DataTable();
            }
        }

        private void bind(DataView view, params string[] columns)
        {
            for (int i = 0; i < columns.Length; i += 2)
            {
                dgvList.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = columns[i], HeaderText = columns[i + 1], AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            }
            dgvList.DataSource = view;
        }

        /// <summary>
        /// Runs the chosen row as a single row of a hotkey runs, and closes.
        /// </summary>
        private void choose()
        {
            DataRowView drv = dgvList.CurrentRow == null ? null : dgvList.CurrentRow.DataBoundItem as DataRowView;
            if (m_funType != FunType.FUN_FOR_SHORTCUTKEY || drv == null) return;
            m_drv = drv;
            string doText = drv["Do"].ToString();
            bool isSystem = drv["KeyType"].ToString() == "S";
            if (doText.StartsWith("S.系统快捷键--天气预报") && isSystem)
            {
                if (OnShowWeather != null) OnShowWeather();
            }
            else if (doText.StartsWith("S.系统快捷键--股票行情") && isSystem)
            {
                if (OnShowStock != null) OnShowStock();
            }
            else if (!(doText.Contains(@"\") || doText.Contains(@"http://")))
            {
                Clipboard.SetText(doText);
                CommonFun.Instance.pasteWin(drv["KeyName1"].ToString(), drv["KeyName2"].ToString());
            }
            else
            {
                CommonFun.Instance.doArray(doText, drv["NeedClose"].ToString());
            }
            DialogResult = DialogResult.OK;
        }

        private void lnkEntry_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult = DialogResult.OK;
            switch (m_funType)
            {
                case FunType.FUN_FOR_WEATHER:
                    if (OnShowWeatherDetail != null) OnShowWeatherDetail();
                    break;
                case FunType.FUN_FOR_STOCK:
                case FunType.FUN_FOR_SERVICE:
                    if (OnShowStockSet != null) OnShowStockSet();
                    break;
                default:
                    if (OnShow != null) OnShow();
                    break;
            }
        }

        private void ShortcutKeyChoiceFrm_Load(object sender, EventArgs e)
        {
            Tag = "Open";
            if (!m_isSetCursorPos)
            {
                StartPosition = FormStartPosition.Manual;
                Point pointer = Cursor.Position;
                Rectangle area = Screen.FromPoint(pointer).WorkingArea;
                Location = new Point(Math.Max(area.Left, Math.Min(pointer.X, area.Right - Width)), Math.Max(area.Top, Math.Min(pointer.Y, area.Bottom - Height)));
            }
        }

        private void ShortcutKeyChoiceFrm_Shown(object sender, EventArgs e)
        {
            if (m_isSetCursorPos) Cursor.Position = dgvList.PointToScreen(new Point(dgvList.Width / 2, dgvList.ColumnHeadersHeight + 10));
        }

        private void ShortcutKeyChoiceFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Tag = "Close";
        }

        /// <summary>
        /// Anything but a choice (Esc, closing) answers No.
        /// </summary>
        protected override bool CloseForm()
        {
            if (DialogResult != DialogResult.OK) DialogResult = DialogResult.No;
            return true;
        }

        private bool m_disposeAfterDialog;

        /// <summary>
        /// Under Mono, a dialog disposed while its ShowDialog still runs beneath the caller never
        /// ends that loop, and the next dialog shown there ends at once: such a dispose only
        /// closes the chooser, which is disposed once its ShowDialog has returned.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            DialogResult result = base.ShowDialog();
            if (m_disposeAfterDialog) Dispose();
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Modal)
            {
                m_disposeAfterDialog = true;
                Close();
                return;
            }
            if (disposing && !IsDisposed && m_drv != null && OnReFreshData != null) OnReFreshData();
            base.Dispose(disposing);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            if (keyData == Keys.Enter)
            {
                choose();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.dgvList = new DataGridView();
            this.lnkEntry = new LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AutoGenerateColumns = false;
            this.dgvList.BackgroundColor = Color.White;
            this.dgvList.Dock = DockStyle.Fill;
            this.dgvList.MultiSelect = false;
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.CellDoubleClick += delegate { choose(); };
            this.lnkEntry.Dock = DockStyle.Bottom;
            this.lnkEntry.Height = 22;
            this.lnkEntry.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkEntry_LinkClicked);
            this.ClientSize = new Size(420, 200);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.lnkEntry);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = CommonFun.m_name;
            this.TopMost = true;
            this.Load += new EventHandler(this.ShortcutKeyChoiceFrm_Load);
            this.Shown += new EventHandler(this.ShortcutKeyChoiceFrm_Shown);
            this.FormClosed += new FormClosedEventHandler(this.ShortcutKeyChoiceFrm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
