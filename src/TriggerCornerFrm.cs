/*
 * Lets the user assign an action to each of five triggers (LT, LB, RT, RB and MRD), stored as rows
 * of the TriggerCorner table in the XML file at QCommon.m_pathRemind. The constructor binds every
 * function combo to the TriggerCornerFunType list. Load reads the file and copies each row into
 * its controls. Save re-reads the file, writes the control values back into the same rows and
 * saves the whole DataSet. Changing a function combo enables its two key combos only for QUIC_KEY,
 * and OnSaveSuccess fires only after the write has succeeded.
 */
using System;
using System.Windows.Forms;
using cloudz;
using System.Data;
using Quickey.Properties;

namespace Quickey
{
    /// <summary>
    /// Derives from CForm, whose MainToolStrip property receives tsMain in InitializeComponent.
    /// </summary>
    public class TriggerCornerFrm : CForm
    {

        /// <summary>
        /// 保存成功委托
        /// </summary>
        public delegate void SaveSuccessHandle();

        /// <summary>
        /// 保存成功事件
        /// </summary>
        public event SaveSuccessHandle OnSaveSuccess;

        /// <summary>
        /// Receives everything readXml returns, not just the TriggerCorner table, and that whole
        /// set is what Save writes back.
        /// </summary>
        private DataSet m_dsTriggerCorner = new DataSet();
        /// <summary>
        /// After Load this points at the TriggerCorner table inside m_dsTriggerCorner, replacing
        /// the initial empty table, and Save edits rows through this reference.
        /// </summary>
        private DataTable m_dtTriggerCorner = new DataTable();
        /// <summary>
        /// Each combo gets its own GetEnumView result, because ComboBoxes bound to one shared list
        /// object would keep their selections in step through a shared currency manager.
        /// </summary>
        public TriggerCornerFrm()
        {
            InitializeComponent();
            this.cbxLTSel.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            this.cbxMRDSel.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            this.cbxRBSel.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            this.cbxRTSel.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            this.cbxLBSel.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));


            // SelectedValue returns the "key" column, which the SelectedIndexChanged handlers pass
            // to Enum.Parse and Save stores as FunType, so every key must be a
            // TriggerCornerFunType name or number.
            this.cbxLTSel.ValueMember = this.cbxMRDSel.ValueMember = this.cbxRBSel.ValueMember = this.cbxRTSel.ValueMember = this.cbxLBSel.ValueMember = "key";
            this.cbxLTSel.DisplayMember = this.cbxMRDSel.DisplayMember = this.cbxRBSel.DisplayMember = this.cbxRTSel.DisplayMember = this.cbxLBSel.DisplayMember = "value";
        }

        private void TriggerCornerFrm_Load(object sender, EventArgs e)
        {
            this.pictureBox1.Image = Resources.corner;
            // Merge keeps m_dsTriggerCorner as the same object. If the file has no TriggerCorner
            // table, the indexer yields null and the first Select throws, with no catch in this
            // handler.
            m_dsTriggerCorner.Merge(CommonFun.Instance.readXml(QCommon.m_pathRemind));
             m_dtTriggerCorner =m_dsTriggerCorner.Tables["TriggerCorner"];

             // Select(...)[0] takes the first row of that type and throws if there is none.
             // Setting SelectedValue raises SelectedIndexChanged, which enables or disables the
             // key combos. IsCtrl must hold "True" or "False" (any case) for Convert.ToBoolean,
             // which is exactly what Save writes.
             DataRow drLT = m_dtTriggerCorner.Select("TriggerCornerType='LT'")[0];
             this.cbxLTSel.SelectedValue = drLT["FunType"].ToString();
             this.cbxLT1.Text = drLT["KeyName1"].ToString();
             this.cbxLT2.Text = drLT["KeyName2"].ToString();
             this.chkLTIsNeedControlKey.Checked = Convert.ToBoolean(drLT["IsCtrl"].ToString());

             DataRow drLB = m_dtTriggerCorner.Select("TriggerCornerType='LB'")[0];
             this.cbxLBSel.SelectedValue = drLB["FunType"].ToString();
             this.cbxLB1.Text = drLB["KeyName1"].ToString();
             this.cbxLB2.Text = drLB["KeyName2"].ToString();
             this.chkLBIsNeedControlKey.Checked = Convert.ToBoolean(drLB["IsCtrl"].ToString());


             DataRow drRT = m_dtTriggerCorner.Select("TriggerCornerType='RT'")[0];
             this.cbxRTSel.SelectedValue = drRT["FunType"].ToString();
             this.cbxRT1.Text = drRT["KeyName1"].ToString();
             this.cbxRT2.Text = drRT["KeyName2"].ToString();
             this.chkRTIsNeedControlKey.Checked = Convert.ToBoolean(drRT["IsCtrl"].ToString());

             DataRow drRB = m_dtTriggerCorner.Select("TriggerCornerType='RB'")[0];
             this.cbxRBSel.SelectedValue = drRB["FunType"].ToString();
             this.cbxRB1.Text = drRB["KeyName1"].ToString();
             this.cbxRB2.Text = drRB["KeyName2"].ToString();
             this.chkRBIsNeedControlKey.Checked = Convert.ToBoolean(drRB["IsCtrl"].ToString());


             // The MRD row has no Ctrl checkbox, so only its function and key names are loaded.
             DataRow drMRD = m_dtTriggerCorner.Select("TriggerCornerType='MRD'")[0];
             this.cbxMRDSel.SelectedValue = drMRD["FunType"].ToString();
             this.cbxMRD1.Text = drMRD["KeyName1"].ToString();
             this.cbxMRD2.Text = drMRD["KeyName2"].ToString();

        }


        //保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Clear empties the rows of every table but keeps the tables themselves, so Merge
                // refills the same TriggerCorner table that m_dtTriggerCorner references. Any
                // columns this form does not set therefore come fresh from the file.
                this.m_dsTriggerCorner.Clear();
                this.m_dsTriggerCorner.Merge(CommonFun.Instance.readXml(QCommon.m_pathRemind));

                DataRow drLT = m_dtTriggerCorner.Select("TriggerCornerType='LT'")[0];
                // SelectedValue.ToString() throws when nothing is selected; the catch below then
                // reports it before anything is written.
                drLT["FunType"] = this.cbxLTSel.SelectedValue.ToString();
                drLT["KeyName1"] = this.cbxLT1.Text;
                drLT["KeyName2"] = this.cbxLT2.Text;
                // bool.ToString gives "True" or "False", which Load reads back with
                // Convert.ToBoolean.
                drLT["IsCtrl"] = this.chkLTIsNeedControlKey.Checked.ToString();

                DataRow drLB = m_dtTriggerCorner.Select("TriggerCornerType='LB'")[0];
                drLB["FunType"] = this.cbxLBSel.SelectedValue.ToString();
                drLB["KeyName1"] = this.cbxLB1.Text;
                drLB["KeyName2"] = this.cbxLB2.Text;
                drLB["IsCtrl"] = this.chkLBIsNeedControlKey.Checked.ToString();


                DataRow drRT = m_dtTriggerCorner.Select("TriggerCornerType='RT'")[0];
                drRT["FunType"] = this.cbxRTSel.SelectedValue.ToString();
                drRT["KeyName1"] = this.cbxRT1.Text;
                drRT["KeyName2"] = this.cbxRT2.Text;
                drRT["IsCtrl"] = this.chkRTIsNeedControlKey.Checked.ToString();

                DataRow drRB = m_dtTriggerCorner.Select("TriggerCornerType='RB'")[0];
                drRB["FunType"] = this.cbxRBSel.SelectedValue.ToString();
                drRB["KeyName1"] = this.cbxRB1.Text;
                drRB["KeyName2"] = this.cbxRB2.Text;
                drRB["IsCtrl"] = this.chkRBIsNeedControlKey.Checked.ToString();


                DataRow drMRD = m_dtTriggerCorner.Select("TriggerCornerType='MRD'")[0];
                drMRD["FunType"] = this.cbxMRDSel.SelectedValue.ToString();
                drMRD["KeyName1"] = this.cbxMRD1.Text;
                drMRD["KeyName2"] = this.cbxMRD2.Text;

                // Runs only after all five rows are updated, so a failure on any row leaves the
                // file as it was.
                CommonFun.Instance.writeXMLDs(m_dsTriggerCorner, QCommon.m_pathRemind);

                CommonFun.Instance.setTimerTip(this, "保存成功!");
                // Raised after the write and the tip; an exception thrown by a subscriber is
                // caught below and reported like a save error.
                if (this.OnSaveSuccess != null)
                {
                    this.OnSaveSuccess();
                }

            }
            catch (Exception ex)
            {
                // A failure in reading, row lookup, writing or a subscriber surfaces only through
                // this message, and the form stays open.
                CommonFun.Instance.showMessage(ex.Message, 5);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbxLTSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // For example, choosing QUIC_KEY enables cbxLT1 and cbxLT2, and any other function
                // disables them, though Save still stores their text. A parse failure, such as a
                // null SelectedValue or a value that is not an enum name, is swallowed and leaves
                // Enabled as it was, which starts as disabled from the designer.
                TriggerCornerFunType enumType = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                if (enumType == TriggerCornerFunType.QUIC_KEY)
                {
                    this.cbxLT1.Enabled = this.cbxLT2.Enabled = true;
                }
                else
                {
                    this.cbxLT1.Enabled = this.cbxLT2.Enabled = false;
                }
            }
            catch
            {

            }
        }

        private void cbxRTSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule as the LT handler, applied to cbxRT1 and cbxRT2.
                TriggerCornerFunType enumType = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                if (enumType == TriggerCornerFunType.QUIC_KEY)
                {
                    this.cbxRT1.Enabled = this.cbxRT2.Enabled = true;
                }
                else
                {
                    this.cbxRT1.Enabled = this.cbxRT2.Enabled = false;
                }
            }
            catch
            {

            }
        }

        private void cbxLBSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule, applied to cbxLB1 and cbxLB2.
                TriggerCornerFunType enumType = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                if (enumType == TriggerCornerFunType.QUIC_KEY)
                {
                    this.cbxLB1.Enabled = this.cbxLB2.Enabled = true;
                }
                else
                {
                    this.cbxLB1.Enabled = this.cbxLB2.Enabled = false;
                }
            }
            catch
            {

            }
        }

        private void cbxRBSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule, applied to cbxRB1 and cbxRB2.
                TriggerCornerFunType enumType = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                if (enumType == TriggerCornerFunType.QUIC_KEY)
                {
                    this.cbxRB1.Enabled = this.cbxRB2.Enabled = true;
                }
                else
                {
                    this.cbxRB1.Enabled = this.cbxRB2.Enabled = false;
                }
            }
            catch
            {

            }
        }

        private void cbxMRDSel_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same rule, applied to cbxMRD1 and cbxMRD2.
                TriggerCornerFunType enumType = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                if (enumType == TriggerCornerFunType.QUIC_KEY)
                {
                    this.cbxMRD1.Enabled = this.cbxMRD2.Enabled = true;
                }
                else
                {
                    this.cbxMRD1.Enabled = this.cbxMRD2.Enabled = false;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Designer container that Dispose releases along with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases components only on an explicit Dispose, not from the finalizer, then lets the
        /// base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Every combo is a DropDownList. The "1" combos list ALT, CTRL and
        /// WindowsKey, and the "2" combos list Space, A–Z and F1–F12, with all of them starting
        /// disabled. The Ctrl checkboxes start checked, so Load must overwrite them from the file.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriggerCornerFrm));
            this.label1 = new System.Windows.Forms.Label();
            this.cbxMRDSel = new System.Windows.Forms.ComboBox();
            this.cbxMRD2 = new System.Windows.Forms.ComboBox();
            this.cbxMRD1 = new System.Windows.Forms.ComboBox();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.cbxRBSel = new System.Windows.Forms.ComboBox();
            this.cbxRB2 = new System.Windows.Forms.ComboBox();
            this.cbxRB1 = new System.Windows.Forms.ComboBox();
            this.cbxLBSel = new System.Windows.Forms.ComboBox();
            this.cbxLB2 = new System.Windows.Forms.ComboBox();
            this.cbxLB1 = new System.Windows.Forms.ComboBox();
            this.cbxRTSel = new System.Windows.Forms.ComboBox();
            this.cbxRT2 = new System.Windows.Forms.ComboBox();
            this.cbxRT1 = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cbxLTSel = new System.Windows.Forms.ComboBox();
            this.cbxLT2 = new System.Windows.Forms.ComboBox();
            this.cbxLT1 = new System.Windows.Forms.ComboBox();
            this.chkRTIsNeedControlKey = new System.Windows.Forms.CheckBox();
            this.chkLBIsNeedControlKey = new System.Windows.Forms.CheckBox();
            this.chkRBIsNeedControlKey = new System.Windows.Forms.CheckBox();
            this.chkLTIsNeedControlKey = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(333, 118);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 190;
            this.label1.Text = "鼠标右键双击";
            // 
            // cbxMRDSel
            // 
            this.cbxMRDSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMRDSel.FormattingEnabled = true;
            this.cbxMRDSel.Location = new System.Drawing.Point(417, 114);
            this.cbxMRDSel.Name = "cbxMRDSel";
            this.cbxMRDSel.Size = new System.Drawing.Size(132, 20);
            this.cbxMRDSel.TabIndex = 189;
            this.cbxMRDSel.SelectedIndexChanged += new System.EventHandler(this.cbxMRDSel_SelectedIndexChanged);
            // 
            // cbxMRD2
            // 
            this.cbxMRD2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMRD2.Enabled = false;
            this.cbxMRD2.FormattingEnabled = true;
            this.cbxMRD2.Items.AddRange(new object[] {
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
            this.cbxMRD2.Location = new System.Drawing.Point(649, 114);
            this.cbxMRD2.Name = "cbxMRD2";
            this.cbxMRD2.Size = new System.Drawing.Size(60, 20);
            this.cbxMRD2.TabIndex = 188;
            // 
            // cbxMRD1
            // 
            this.cbxMRD1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMRD1.Enabled = false;
            this.cbxMRD1.FormattingEnabled = true;
            this.cbxMRD1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxMRD1.Location = new System.Drawing.Point(558, 114);
            this.cbxMRD1.Name = "cbxMRD1";
            this.cbxMRD1.Size = new System.Drawing.Size(86, 20);
            this.cbxMRD1.TabIndex = 187;
            // 
            // tsMain
            // 
            this.tsMain.AutoSize = false;
            this.tsMain.BackColor = System.Drawing.Color.Transparent;
            this.tsMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.tsMain.Location = new System.Drawing.Point(0, 169);
            this.tsMain.Name = "tsMain";
            this.tsMain.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsMain.Size = new System.Drawing.Size(721, 30);
            this.tsMain.TabIndex = 185;
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = false;
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(60, 25);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
            // cbxRBSel
            // 
            this.cbxRBSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRBSel.FormattingEnabled = true;
            this.cbxRBSel.Location = new System.Drawing.Point(417, 70);
            this.cbxRBSel.Name = "cbxRBSel";
            this.cbxRBSel.Size = new System.Drawing.Size(132, 20);
            this.cbxRBSel.TabIndex = 12;
            this.cbxRBSel.SelectedIndexChanged += new System.EventHandler(this.cbxRBSel_SelectedIndexChanged);
            // 
            // cbxRB2
            // 
            this.cbxRB2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRB2.Enabled = false;
            this.cbxRB2.FormattingEnabled = true;
            this.cbxRB2.Items.AddRange(new object[] {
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
            this.cbxRB2.Location = new System.Drawing.Point(649, 70);
            this.cbxRB2.Name = "cbxRB2";
            this.cbxRB2.Size = new System.Drawing.Size(60, 20);
            this.cbxRB2.TabIndex = 11;
            // 
            // cbxRB1
            // 
            this.cbxRB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRB1.Enabled = false;
            this.cbxRB1.FormattingEnabled = true;
            this.cbxRB1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxRB1.Location = new System.Drawing.Point(558, 70);
            this.cbxRB1.Name = "cbxRB1";
            this.cbxRB1.Size = new System.Drawing.Size(86, 20);
            this.cbxRB1.TabIndex = 10;
            // 
            // cbxLBSel
            // 
            this.cbxLBSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLBSel.FormattingEnabled = true;
            this.cbxLBSel.Location = new System.Drawing.Point(14, 70);
            this.cbxLBSel.Name = "cbxLBSel";
            this.cbxLBSel.Size = new System.Drawing.Size(132, 20);
            this.cbxLBSel.TabIndex = 9;
            this.cbxLBSel.SelectedIndexChanged += new System.EventHandler(this.cbxLBSel_SelectedIndexChanged);
            // 
            // cbxLB2
            // 
            this.cbxLB2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLB2.Enabled = false;
            this.cbxLB2.FormattingEnabled = true;
            this.cbxLB2.Items.AddRange(new object[] {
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
            this.cbxLB2.Location = new System.Drawing.Point(246, 70);
            this.cbxLB2.Name = "cbxLB2";
            this.cbxLB2.Size = new System.Drawing.Size(60, 20);
            this.cbxLB2.TabIndex = 8;
            // 
            // cbxLB1
            // 
            this.cbxLB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLB1.Enabled = false;
            this.cbxLB1.FormattingEnabled = true;
            this.cbxLB1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxLB1.Location = new System.Drawing.Point(155, 70);
            this.cbxLB1.Name = "cbxLB1";
            this.cbxLB1.Size = new System.Drawing.Size(86, 20);
            this.cbxLB1.TabIndex = 7;
            // 
            // cbxRTSel
            // 
            this.cbxRTSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRTSel.FormattingEnabled = true;
            this.cbxRTSel.Location = new System.Drawing.Point(417, 24);
            this.cbxRTSel.Name = "cbxRTSel";
            this.cbxRTSel.Size = new System.Drawing.Size(132, 20);
            this.cbxRTSel.TabIndex = 6;
            this.cbxRTSel.SelectedIndexChanged += new System.EventHandler(this.cbxRTSel_SelectedIndexChanged);
            // 
            // cbxRT2
            // 
            this.cbxRT2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRT2.Enabled = false;
            this.cbxRT2.FormattingEnabled = true;
            this.cbxRT2.Items.AddRange(new object[] {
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
            this.cbxRT2.Location = new System.Drawing.Point(649, 24);
            this.cbxRT2.Name = "cbxRT2";
            this.cbxRT2.Size = new System.Drawing.Size(60, 20);
            this.cbxRT2.TabIndex = 5;
            // 
            // cbxRT1
            // 
            this.cbxRT1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRT1.Enabled = false;
            this.cbxRT1.FormattingEnabled = true;
            this.cbxRT1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxRT1.Location = new System.Drawing.Point(558, 24);
            this.cbxRT1.Name = "cbxRT1";
            this.cbxRT1.Size = new System.Drawing.Size(86, 20);
            this.cbxRT1.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(313, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(96, 66);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // cbxLTSel
            // 
            this.cbxLTSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLTSel.FormattingEnabled = true;
            this.cbxLTSel.Location = new System.Drawing.Point(14, 24);
            this.cbxLTSel.Name = "cbxLTSel";
            this.cbxLTSel.Size = new System.Drawing.Size(132, 20);
            this.cbxLTSel.TabIndex = 2;
            this.cbxLTSel.SelectedIndexChanged += new System.EventHandler(this.cbxLTSel_SelectedIndexChanged);
            // 
            // cbxLT2
            // 
            this.cbxLT2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLT2.Enabled = false;
            this.cbxLT2.FormattingEnabled = true;
            this.cbxLT2.Items.AddRange(new object[] {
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
            this.cbxLT2.Location = new System.Drawing.Point(246, 24);
            this.cbxLT2.Name = "cbxLT2";
            this.cbxLT2.Size = new System.Drawing.Size(60, 20);
            this.cbxLT2.TabIndex = 1;
            // 
            // cbxLT1
            // 
            this.cbxLT1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLT1.Enabled = false;
            this.cbxLT1.FormattingEnabled = true;
            this.cbxLT1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxLT1.Location = new System.Drawing.Point(155, 24);
            this.cbxLT1.Name = "cbxLT1";
            this.cbxLT1.Size = new System.Drawing.Size(86, 20);
            this.cbxLT1.TabIndex = 0;
            // 
            // chkRTIsNeedControlKey
            // 
            this.chkRTIsNeedControlKey.AutoSize = true;
            this.chkRTIsNeedControlKey.BackColor = System.Drawing.Color.Transparent;
            this.chkRTIsNeedControlKey.Checked = true;
            this.chkRTIsNeedControlKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRTIsNeedControlKey.Location = new System.Drawing.Point(417, 45);
            this.chkRTIsNeedControlKey.Name = "chkRTIsNeedControlKey";
            this.chkRTIsNeedControlKey.Size = new System.Drawing.Size(132, 16);
            this.chkRTIsNeedControlKey.TabIndex = 192;
            this.chkRTIsNeedControlKey.Text = "是否需要按下Ctrl键";
            this.chkRTIsNeedControlKey.UseVisualStyleBackColor = false;
            // 
            // chkLBIsNeedControlKey
            // 
            this.chkLBIsNeedControlKey.AutoSize = true;
            this.chkLBIsNeedControlKey.BackColor = System.Drawing.Color.Transparent;
            this.chkLBIsNeedControlKey.Checked = true;
            this.chkLBIsNeedControlKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLBIsNeedControlKey.Location = new System.Drawing.Point(14, 92);
            this.chkLBIsNeedControlKey.Name = "chkLBIsNeedControlKey";
            this.chkLBIsNeedControlKey.Size = new System.Drawing.Size(132, 16);
            this.chkLBIsNeedControlKey.TabIndex = 193;
            this.chkLBIsNeedControlKey.Text = "是否需要按下Ctrl键";
            this.chkLBIsNeedControlKey.UseVisualStyleBackColor = false;
            // 
            // chkRBIsNeedControlKey
            // 
            this.chkRBIsNeedControlKey.AutoSize = true;
            this.chkRBIsNeedControlKey.BackColor = System.Drawing.Color.Transparent;
            this.chkRBIsNeedControlKey.Checked = true;
            this.chkRBIsNeedControlKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRBIsNeedControlKey.Location = new System.Drawing.Point(418, 92);
            this.chkRBIsNeedControlKey.Name = "chkRBIsNeedControlKey";
            this.chkRBIsNeedControlKey.Size = new System.Drawing.Size(132, 16);
            this.chkRBIsNeedControlKey.TabIndex = 194;
            this.chkRBIsNeedControlKey.Text = "是否需要按下Ctrl键";
            this.chkRBIsNeedControlKey.UseVisualStyleBackColor = false;
            // 
            // chkLTIsNeedControlKey
            // 
            this.chkLTIsNeedControlKey.AutoSize = true;
            this.chkLTIsNeedControlKey.BackColor = System.Drawing.Color.Transparent;
            this.chkLTIsNeedControlKey.Checked = true;
            this.chkLTIsNeedControlKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLTIsNeedControlKey.Location = new System.Drawing.Point(14, 46);
            this.chkLTIsNeedControlKey.Name = "chkLTIsNeedControlKey";
            this.chkLTIsNeedControlKey.Size = new System.Drawing.Size(132, 16);
            this.chkLTIsNeedControlKey.TabIndex = 195;
            this.chkLTIsNeedControlKey.Text = "是否需要按下Ctrl键";
            this.chkLTIsNeedControlKey.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Maroon;
            this.label2.Location = new System.Drawing.Point(12, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(341, 12);
            this.label2.TabIndex = 197;
            this.label2.Text = "提示：四个角落可分别设置鼠标移动到屏幕四个角所触发的动作";
            // 
            // TriggerCornerFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(721, 199);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkLTIsNeedControlKey);
            this.Controls.Add(this.chkRBIsNeedControlKey);
            this.Controls.Add(this.chkLBIsNeedControlKey);
            this.Controls.Add(this.chkRTIsNeedControlKey);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbxMRDSel);
            this.Controls.Add(this.cbxMRD2);
            this.Controls.Add(this.cbxMRD1);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.cbxRBSel);
            this.Controls.Add(this.cbxRB2);
            this.Controls.Add(this.cbxRB1);
            this.Controls.Add(this.cbxLBSel);
            this.Controls.Add(this.cbxLB2);
            this.Controls.Add(this.cbxLB1);
            this.Controls.Add(this.cbxRTSel);
            this.Controls.Add(this.cbxRT2);
            this.Controls.Add(this.cbxRT1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.cbxLTSel);
            this.Controls.Add(this.cbxLT2);
            this.Controls.Add(this.cbxLT1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainToolStrip = this.tsMain;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TriggerCornerFrm";
            this.Text = "屏幕触发角设置";
            this.Load += new System.EventHandler(this.TriggerCornerFrm_Load);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// One field per designer control. Each of the five groups has a Sel function combo plus
        /// key combos 1 and 2, and every group except MRD also has a Ctrl checkbox.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxLT1;
        private System.Windows.Forms.ComboBox cbxLT2;
        private System.Windows.Forms.ComboBox cbxLTSel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox cbxRTSel;
        private System.Windows.Forms.ComboBox cbxRT2;
        private System.Windows.Forms.ComboBox cbxRT1;
        private System.Windows.Forms.ComboBox cbxLBSel;
        private System.Windows.Forms.ComboBox cbxLB2;
        private System.Windows.Forms.ComboBox cbxLB1;
        private System.Windows.Forms.ComboBox cbxRBSel;
        private System.Windows.Forms.ComboBox cbxRB2;
        private System.Windows.Forms.ComboBox cbxRB1;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ComboBox cbxMRDSel;
        private System.Windows.Forms.ComboBox cbxMRD2;
        private System.Windows.Forms.ComboBox cbxMRD1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkRTIsNeedControlKey;
        private System.Windows.Forms.CheckBox chkLBIsNeedControlKey;
        private System.Windows.Forms.CheckBox chkRBIsNeedControlKey;
        private System.Windows.Forms.CheckBox chkLTIsNeedControlKey;
        private System.Windows.Forms.Label label2;

    }
}
