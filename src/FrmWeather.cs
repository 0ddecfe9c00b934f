/*
 * Shows a city's forecast, with the city code and a shared forecast cache passed in by whoever
 * creates the form. The forecast is fetched the first time the form is made visible, and Load
 * reads the simple-view setting from the settings file. Save checks the typed city by fetching its
 * forecast, then writes WeatherCity and IsSimple and raises OnSaveSuccess. The Simple button
 * raises OnShowWeatherSimple, then closes. GetForecast is static, so other windows share the same
 * once-a-day cache.
 */
using System;
using System.Data;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using cloudz;
using cloudz.business;

namespace Quickey
{
    /// <summary>
    /// The detailed weather view: the city's forecast, and the settings of the weather hotkey
    /// (the city code, and whether the hotkey opens the simple view).
    /// </summary>
    public class FrmWeather : CForm
    {
        public delegate void SaveSuccessHandle();
        public delegate void showWeatherSimpleHandle();
        public event SaveSuccessHandle OnSaveSuccess;
        public event showWeatherSimpleHandle OnShowWeatherSimple;

        private string m_cityCode;
        /// <summary>
        /// The cache table, with columns cityCode, data and lastDate in that order. GetForecast
        /// locks it on every read and write.
        /// </summary>
        private DataTable m_dtWeather;

        public FrmWeather(string cityCode, DataTable dtWeather)
        {
            m_cityCode = cityCode;
            m_dtWeather = dtWeather;
            InitializeComponent();
        }

        /// <summary>
        /// The forecast of a city. The service is asked once a day for a city: its answer is kept
        /// in cache (cityCode, data, lastDate) and read there first. Throws when the service fails.
        /// </summary>
        public static DataTable GetForecast(string cityCode, DataTable cache)
        {
            // Cache rows store the date as this exact text, so a hit depends on the same format.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // Only the cache access is locked. The web call below runs outside the lock, so two
            // callers may both fetch, and the later one replaces the other's row.
            lock (cache)
            {
                foreach (DataRow row in cache.Rows)
                {
                    // A hit needs both the city and today's date; a row from an earlier day falls
                    // through to a fresh fetch.
                    if (row["cityCode"].ToString() == cityCode && row["lastDate"].ToString() == today) return WeatherClient.ReadForecast(row["data"].ToString());
                }
            }
            // If this throws, the cache is left unchanged.
            string data = WeatherClient.Instance.GetForecastText(cityCode);
            lock (cache)
            {
                // Walking backwards keeps RemoveAt from skipping rows. Clearing every row of this
                // city leaves just the one added below.
                for (int i = cache.Rows.Count - 1; i >= 0; i--)
                {
                    if (cache.Rows[i]["cityCode"].ToString() == cityCode) cache.Rows.RemoveAt(i);
                }
                cache.Rows.Add(cityCode, data, today);
            }
            return WeatherClient.ReadForecast(data);
        }

        /// <summary>
        /// The forecast is read as the form is first shown: a failing service makes ShowDialog
        /// fail. (An error in Load would not: Mono closes every form of the program on it.)
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            // DataSource is null only before the first show (Save sets it too). Fetching before
            // base.SetVisibleCore makes a failure happen before the window appears.
            if (value && dgvDays.DataSource == null) dgvDays.DataSource = GetForecast(m_cityCode, m_dtWeather);
            base.SetVisibleCore(value);
        }

        private void FrmWeather_Load(object sender, EventArgs e)
        {
            DataSet ds = CommonFun.Instance.readXml(QCommon.m_pathRemind);
            txtCity.Text = m_cityCode;
            // Only "1" checks the box; any other value leaves it unchecked.
            chkSimple.Checked = ds.Tables["CommonInfo"].Rows[0]["IsSimple"].ToString() == "1";
        }

        /// <summary>
        /// A city that the service does not answer for is not saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string cityCode = txtCity.Text.Trim();
            DataTable days;
            try
            {
                // On a WebException nothing is written and the old city stays. Other exceptions
                // are not caught here.
                days = GetForecast(cityCode, m_dtWeather);
            }
            catch (WebException)
            {
                CommonFun.Instance.showMessage("网络无法访问或者天气服务出现问题", 3);
                return;
            }
            // The file is read again at save time, so the other settings keep their current values
            // from disk.
            DataSet ds = CommonFun.Instance.readXml(QCommon.m_pathRemind);
            ds.Tables["CommonInfo"].Rows[0]["WeatherCity"] = cityCode;
            ds.Tables["CommonInfo"].Rows[0]["IsSimple"] = chkSimple.Checked ? "1" : "0";
            CommonFun.Instance.writeXMLDs(ds, QCommon.m_pathRemind);
            // Changed only after the write, so a failed fetch leaves the shown city as it was.
            m_cityCode = cityCode;
            dgvDays.DataSource = days;
            CommonFun.Instance.setTimerTip(this, "保存成功!");
            if (OnSaveSuccess != null) OnSaveSuccess();
        }

        private void btnSimple_Click(object sender, EventArgs e)
        {
            // The event is raised before Close, while this form is still open.
            if (OnShowWeatherSimple != null) OnShowWeatherSimple();
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dgvDays = new DataGridView();
            this.lblCity = new Label();
            this.txtCity = new TextBox();
            this.chkSimple = new CheckBox();
            this.tsMain = new ToolStrip();
            this.btnClose = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.btnSimple = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).BeginInit();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            this.dgvDays.AllowUserToAddRows = false;
            this.dgvDays.AllowUserToDeleteRows = false;
            this.dgvDays.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDays.BackgroundColor = Color.White;
            this.dgvDays.Location = new Point(0, 0);
            this.dgvDays.ReadOnly = true;
            this.dgvDays.RowHeadersVisible = false;
            this.dgvDays.Size = new Size(480, 180);
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new Point(12, 192);
            this.lblCity.Text = "城市代码";
            this.txtCity.Location = new Point(70, 188);
            this.txtCity.Size = new Size(80, 21);
            this.chkSimple.AutoSize = true;
            this.chkSimple.Location = new Point(170, 190);
            this.chkSimple.Text = "热键打开简洁视图";
            this.tsMain.AutoSize = false;
            this.tsMain.Dock = DockStyle.Bottom;
            this.tsMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new ToolStripItem[] { this.btnClose, this.btnSave, this.btnSimple });
            this.tsMain.RightToLeft = RightToLeft.Yes;
            this.tsMain.Size = new Size(480, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnSimple.Text = "简洁";
            this.btnSimple.Click += new EventHandler(this.btnSimple_Click);
            this.ClientSize = new Size(480, 250);
            this.Controls.Add(this.dgvDays);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.chkSimple);
            this.Controls.Add(this.tsMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MainToolStrip = this.tsMain;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "天气预报";
            this.Load += new EventHandler(this.FrmWeather_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDays)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DataGridView dgvDays;
        private Label lblCity;
        private TextBox txtCity;
        private CheckBox chkSimple;
        private ToolStrip tsMain;
        private ToolStripButton btnClose;
        private ToolStripButton btnSave;
        private ToolStripButton btnSimple;
    }
}
