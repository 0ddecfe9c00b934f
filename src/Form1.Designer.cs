namespace Quickey
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bsShortcutKey = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.执行动作ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开目录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerMouse = new System.Windows.Forms.Timer(this.components);
            this.dgvShortcutKey = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.gridKeyName1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.gridKeyName2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridImagePic = new System.Windows.Forms.DataGridViewImageColumn();
            this.gridImage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnMouseGesture = new System.Windows.Forms.ToolStripButton();
            this.btnCorner = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnCacel = new System.Windows.Forms.ToolStripButton();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnLanmevia = new System.Windows.Forms.ToolStripButton();
            this.timerRemindTxt = new System.Windows.Forms.Timer(this.components);
            this.chkStartMin = new System.Windows.Forms.CheckBox();
            this.timerVisible = new System.Windows.Forms.Timer(this.components);
            this.timerMouseGesture = new System.Windows.Forms.Timer(this.components);
            this.timerStockService = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bsShortcutKey)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortcutKey)).BeginInit();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.执行动作ToolStripMenuItem,
            this.打开目录ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(137, 48);
            // 
            // 执行动作ToolStripMenuItem
            // 
            this.执行动作ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("执行动作ToolStripMenuItem.Image")));
            this.执行动作ToolStripMenuItem.Name = "执行动作ToolStripMenuItem";
            this.执行动作ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.执行动作ToolStripMenuItem.Text = "执行";
            this.执行动作ToolStripMenuItem.Click += new System.EventHandler(this.执行动作ToolStripMenuItem_Click);
            // 
            // 打开目录ToolStripMenuItem
            // 
            this.打开目录ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("打开目录ToolStripMenuItem.Image")));
            this.打开目录ToolStripMenuItem.Name = "打开目录ToolStripMenuItem";
            this.打开目录ToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.打开目录ToolStripMenuItem.Text = "打开文件夹";
            this.打开目录ToolStripMenuItem.Click += new System.EventHandler(this.打开目录ToolStripMenuItem_Click);
            // 
            // timerMouse
            // 
            this.timerMouse.Interval = 3;
            this.timerMouse.Tick += new System.EventHandler(this.timerMouse_Tick);
            // 
            // dgvShortcutKey
            // 
            this.dgvShortcutKey.AllowDrop = true;
            this.dgvShortcutKey.AllowUserToAddRows = false;
            this.dgvShortcutKey.AllowUserToDeleteRows = false;
            this.dgvShortcutKey.AutoGenerateColumns = false;
            this.dgvShortcutKey.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvShortcutKey.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvShortcutKey.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShortcutKey.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn3,
            this.gridKeyName1,
            this.gridKeyName2,
            this.dataGridViewTextBoxColumn17,
            this.gridImagePic,
            this.gridImage,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn19});
            this.dgvShortcutKey.DataSource = this.bsShortcutKey;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvShortcutKey.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvShortcutKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvShortcutKey.Location = new System.Drawing.Point(0, 0);
            this.dgvShortcutKey.MultiSelect = false;
            this.dgvShortcutKey.Name = "dgvShortcutKey";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvShortcutKey.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvShortcutKey.RowHeadersWidth = 21;
            this.dgvShortcutKey.RowTemplate.Height = 23;
            this.dgvShortcutKey.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvShortcutKey.Size = new System.Drawing.Size(708, 346);
            this.dgvShortcutKey.TabIndex = 27;
            // 
            // dataGridViewCheckBoxColumn3
            // 
            this.dataGridViewCheckBoxColumn3.DataPropertyName = "IsUse";
            this.dataGridViewCheckBoxColumn3.FalseValue = "0";
            this.dataGridViewCheckBoxColumn3.HeaderText = "启用";
            this.dataGridViewCheckBoxColumn3.Name = "dataGridViewCheckBoxColumn3";
            this.dataGridViewCheckBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewCheckBoxColumn3.TrueValue = "1";
            this.dataGridViewCheckBoxColumn3.Width = 40;
            // 
            // gridKeyName1
            // 
            this.gridKeyName1.DataPropertyName = "KeyName1";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridKeyName1.DefaultCellStyle = dataGridViewCellStyle4;
            this.gridKeyName1.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.gridKeyName1.HeaderText = "键1";
            this.gridKeyName1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.gridKeyName1.Name = "gridKeyName1";
            this.gridKeyName1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.gridKeyName1.Width = 70;
            // 
            // gridKeyName2
            // 
            this.gridKeyName2.DataPropertyName = "KeyName2";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridKeyName2.DefaultCellStyle = dataGridViewCellStyle5;
            this.gridKeyName2.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.gridKeyName2.HeaderText = "键2";
            this.gridKeyName2.Items.AddRange(new object[] {
            "Space",
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z",
            "F1",
            "F2",
            "F3",
            "F4",
            "F5",
            "F6",
            "F7",
            "F8",
            "F9",
            "F10",
            "F11",
            "F12"});
            this.gridKeyName2.Name = "gridKeyName2";
            this.gridKeyName2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.gridKeyName2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.gridKeyName2.Width = 60;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.DataPropertyName = "Do";
            dataGridViewCellStyle6.NullValue = null;
            this.dataGridViewTextBoxColumn17.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn17.HeaderText = "执行内容";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.Width = 450;
            // 
            // gridImagePic
            // 
            this.gridImagePic.DataPropertyName = "ImagePic";
            this.gridImagePic.HeaderText = "图片";
            this.gridImagePic.Name = "gridImagePic";
            this.gridImagePic.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.gridImagePic.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.gridImagePic.Width = 50;
            // 
            // gridImage
            // 
            this.gridImage.DataPropertyName = "Image";
            this.gridImage.HeaderText = "ImageAddress";
            this.gridImage.Name = "gridImage";
            this.gridImage.Visible = false;
            this.gridImage.Width = 230;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.DataPropertyName = "KeyId";
            dataGridViewCellStyle7.Format = "g";
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn16.HeaderText = "KeyId";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn16.Visible = false;
            this.dataGridViewTextBoxColumn16.Width = 110;
            // 
            // dataGridViewTextBoxColumn19
            // 
            this.dataGridViewTextBoxColumn19.DataPropertyName = "NeedClose";
            this.dataGridViewTextBoxColumn19.FalseValue = "0";
            this.dataGridViewTextBoxColumn19.HeaderText = "Need Close";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewTextBoxColumn19.TrueValue = "1";
            this.dataGridViewTextBoxColumn19.Visible = false;
            this.dataGridViewTextBoxColumn19.Width = 80;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackColor = System.Drawing.Color.Transparent;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnMouseGesture,
            this.btnCorner,
            this.btnSave,
            this.btnCacel,
            this.btnDel,
            this.btnNew,
            this.btnLanmevia});
            this.tsMain.Location = new System.Drawing.Point(0, 346);
            this.tsMain.Name = "tsMain";
            this.tsMain.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsMain.Size = new System.Drawing.Size(708, 30);
            this.tsMain.TabIndex = 184;
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = false;
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(76, 25);
            this.btnClose.Text = "后台运行";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnMouseGesture
            // 
            this.btnMouseGesture.AutoSize = false;
            this.btnMouseGesture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnMouseGesture.Image = ((System.Drawing.Image)(resources.GetObject("btnMouseGesture.Image")));
            this.btnMouseGesture.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMouseGesture.Name = "btnMouseGesture";
            this.btnMouseGesture.Size = new System.Drawing.Size(100, 25);
            this.btnMouseGesture.Text = "鼠标手势设置";
            this.btnMouseGesture.Click += new System.EventHandler(this.btnMouseGesture_Click);
            // 
            // btnCorner
            // 
            this.btnCorner.AutoSize = false;
            this.btnCorner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCorner.Image = ((System.Drawing.Image)(resources.GetObject("btnCorner.Image")));
            this.btnCorner.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCorner.Name = "btnCorner";
            this.btnCorner.Size = new System.Drawing.Size(100, 25);
            this.btnCorner.Text = "触发角设置";
            this.btnCorner.Click += new System.EventHandler(this.btnCorner_Click);
            // 
            // btnSave
            // 
            this.btnSave.AutoSize = false;
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 25);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCacel
            // 
            this.btnCacel.AutoSize = false;
            this.btnCacel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCacel.Image = ((System.Drawing.Image)(resources.GetObject("btnCacel.Image")));
            this.btnCacel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCacel.Name = "btnCacel";
            this.btnCacel.Size = new System.Drawing.Size(60, 25);
            this.btnCacel.Text = "取消";
            this.btnCacel.Click += new System.EventHandler(this.btnCacel_Click);
            // 
            // btnDel
            // 
            this.btnDel.AutoSize = false;
            this.btnDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDel.Image = ((System.Drawing.Image)(resources.GetObject("btnDel.Image")));
            this.btnDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(60, 25);
            this.btnDel.Text = "删除";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnNew
            // 
            this.btnNew.AutoSize = false;
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(60, 25);
            this.btnNew.Text = "添加";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnLanmevia
            // 
            this.btnLanmevia.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnLanmevia.Image = ((System.Drawing.Image)(resources.GetObject("btnLanmevia.Image")));
            this.btnLanmevia.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLanmevia.Name = "btnLanmevia";
            this.btnLanmevia.Size = new System.Drawing.Size(36, 27);
            this.btnLanmevia.Text = "关于";
            this.btnLanmevia.Click += new System.EventHandler(this.lblLanmevia_Click);
            // 
            // timerRemindTxt
            // 
            this.timerRemindTxt.Interval = 500;
            // 
            // chkStartMin
            // 
            this.chkStartMin.AutoSize = true;
            this.chkStartMin.BackColor = System.Drawing.Color.Transparent;
            this.chkStartMin.Location = new System.Drawing.Point(12, 353);
            this.chkStartMin.Name = "chkStartMin";
            this.chkStartMin.Size = new System.Drawing.Size(84, 16);
            this.chkStartMin.TabIndex = 192;
            this.chkStartMin.Text = "打开后隐藏";
            this.chkStartMin.UseVisualStyleBackColor = false;
            this.chkStartMin.CheckedChanged += new System.EventHandler(this.chkStartMin_CheckedChanged);
            // 
            // timerVisible
            // 
            this.timerVisible.Interval = 1;
            this.timerVisible.Tick += new System.EventHandler(this.timerVisible_Tick);
            // 
            // timerMouseGesture
            // 
            this.timerMouseGesture.Enabled = true;
            this.timerMouseGesture.Tick += new System.EventHandler(this.timerMouseGesture_Tick);
            // 
            // timerStockService
            // 
            this.timerStockService.Enabled = true;
            this.timerStockService.Interval = 10000;
            this.timerStockService.Tick += new System.EventHandler(this.timerStockService_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(708, 376);
            this.Controls.Add(this.chkStartMin);
            this.Controls.Add(this.dgvShortcutKey);
            this.Controls.Add(this.tsMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "快捷手势";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsShortcutKey)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvShortcutKey)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvShortcutKey;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnCorner;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnCacel;
        private System.Windows.Forms.ToolStripButton btnDel;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.BindingSource bsShortcutKey;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 执行动作ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开目录ToolStripMenuItem;
        private System.Windows.Forms.Timer timerMouse;
        private System.Windows.Forms.Timer timerRemindTxt;
        private System.Windows.Forms.ToolStripButton btnLanmevia;
        private System.Windows.Forms.CheckBox chkStartMin;
        private System.Windows.Forms.Timer timerVisible;
        private System.Windows.Forms.ToolStripButton btnMouseGesture;
        private System.Windows.Forms.Timer timerMouseGesture;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private System.Windows.Forms.DataGridViewComboBoxColumn gridKeyName1;
        private System.Windows.Forms.DataGridViewComboBoxColumn gridKeyName2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewImageColumn gridImagePic;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.Timer timerStockService;
    }
}
