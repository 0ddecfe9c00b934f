/*
 * Loads the stock file into one DataSet when the form loads and binds its MyStock table to the
 * grid. Adding and removing rows only changes that table in memory. Save first commits any pending
 * grid edit, then checks every row that is not deleted. It writes the whole DataSet back to the
 * file only when all rows pass, and then accepts the changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using cloudz;

namespace Quickey
{
    /// <summary>
    /// The user's stocks (CommonFun.m_pathMyStock, table MyStock): the code, and the prices to be
    /// told at or above (UpPrice) and at or below (DownPrice).
    /// </summary>
    public class FrmStockSet : CForm
    {
        /// <summary>
        /// The form's single store: filled once on Load, edited through the grid binding, and
        /// written whole by Save.
        /// </summary>
        private DataSet m_dsStock = new DataSet();

        public FrmStockSet()
        {
            InitializeComponent();
        }

        private void FrmStockSet_Load(object sender, EventArgs e)
        {
            // Merge copies the tables that were read into the field's own DataSet, so the grid and
            // Save work on the same object.
            m_dsStock.Merge(CommonFun.Instance.readXml(CommonFun.m_pathMyStock));
            dgvStock.DataSource = m_dsStock.Tables["MyStock"];
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The new row starts with every field empty, so Save refuses it until a Code is typed.
            m_dsStock.Tables["MyStock"].Rows.Add(m_dsStock.Tables["MyStock"].NewRow());
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // CurrentRow is null on an empty grid. Removing a bound row deletes it from the table,
            // and Save then skips it.
            if (dgvStock.CurrentRow != null) dgvStock.Rows.Remove(dgvStock.CurrentRow);
        }

        /// <summary>
        /// Every row needs a code, and an alert price is empty or a number; else nothing is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits the cell being typed in and then the row's pending edit. Without both steps
            // the checks below could miss the last value typed.
            dgvStock.EndEdit();
            BindingContext[m_dsStock.Tables["MyStock"]].EndCurrentEdit();
            decimal price;
            foreach (DataRow row in m_dsStock.Tables["MyStock"].Rows)
            {
                // Reading a field of a deleted row throws, so deleted rows are skipped.
                if (row.RowState == DataRowState.Deleted) continue;
                // An empty cell holds DBNull, whose text is "", so a new untouched row fails this
                // check.
                if (row["Code"].ToString().Trim() == "")
                {
                    CommonFun.Instance.showMessage("股票代码不能为空", 3);
                    return;
                }
                foreach (string column in new string[] { "UpPrice", "DownPrice" })
                {
                    string text = row[column].ToString().Trim();
                    // An empty price passes. "12.50" parses and passes, while "abc" fails. The
                    // parsed value is discarded, and the cell keeps the text as typed.
                    if (text != "" && !decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out price))
                    {
                        CommonFun.Instance.showMessage("股票 " + row["Code"] + " 的提醒价必须是数字", 3);
                        return;
                    }
                }
            }
            // Reached only when no row failed; the first bad row stops the whole save.
            CommonFun.Instance.writeXMLDs(m_dsStock, CommonFun.m_pathMyStock);
            // Clears the row states, so deleted rows are dropped and the next Save checks only
            // live rows.
            m_dsStock.AcceptChanges();
            CommonFun.Instance.setTimerTip(this, "保存成功!");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.dgvStock = new DataGridView();
            this.gridCode = new DataGridViewTextBoxColumn();
            this.gridUpPrice = new DataGridViewTextBoxColumn();
            this.gridDownPrice = new DataGridViewTextBoxColumn();
            this.tsMain = new ToolStrip();
            this.btnClose = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.btnDel = new ToolStripButton();
            this.btnNew = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStock)).BeginInit();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            this.dgvStock.AllowUserToAddRows = false;
            this.dgvStock.AllowUserToDeleteRows = false;
            this.dgvStock.AutoGenerateColumns = false;
            this.dgvStock.BackgroundColor = Color.White;
            this.dgvStock.Columns.AddRange(new DataGridViewColumn[] { this.gridCode, this.gridUpPrice, this.gridDownPrice });
            this.dgvStock.Dock = DockStyle.Fill;
            this.gridCode.DataPropertyName = "Code";
            this.gridCode.HeaderText = "股票代码";
            this.gridUpPrice.DataPropertyName = "UpPrice";
            this.gridUpPrice.HeaderText = "涨到提醒价";
            this.gridDownPrice.DataPropertyName = "DownPrice";
            this.gridDownPrice.HeaderText = "跌到提醒价";
            this.tsMain.AutoSize = false;
            this.tsMain.Dock = DockStyle.Bottom;
            this.tsMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new ToolStripItem[] { this.btnClose, this.btnSave, this.btnDel, this.btnNew });
            this.tsMain.RightToLeft = RightToLeft.Yes;
            this.tsMain.Size = new Size(360, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new EventHandler(this.btnDel_Click);
            this.btnNew.Text = "添加";
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            this.ClientSize = new Size(360, 240);
            this.Controls.Add(this.dgvStock);
            this.Controls.Add(this.tsMain);
            this.MainToolStrip = this.tsMain;
            this.MaximizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "股票设置";
            this.Load += new EventHandler(this.FrmStockSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvStock)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DataGridView dgvStock;
        private DataGridViewTextBoxColumn gridCode;
        private DataGridViewTextBoxColumn gridUpPrice;
        private DataGridViewTextBoxColumn gridDownPrice;
        private ToolStrip tsMain;
        private ToolStripButton btnClose;
        private ToolStripButton btnSave;
        private ToolStripButton btnDel;
        private ToolStripButton btnNew;
    }
}
