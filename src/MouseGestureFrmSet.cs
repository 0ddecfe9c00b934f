/*
 * Provides a dialog for editing six mouse-gesture bindings kept in the "MouseGesture" table of the
 * XML file at QCommon.m_pathRemind. Load reads the file into m_dsMouseGesture, takes the first row
 * for each MouseGestureType, and fills three combos per gesture: action, modifier and key.
 * Changing an action combo turns that row's modifier and key combos on or off. Save reloads the
 * file, copies the combo values back into the same six rows, writes the whole dataset out, and
 * then raises OnSaveSuccess. Save uses the table reference that Load stores in m_dtMouseGesture.
 */
using cloudz;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
namespace Quickey
{
    public class MouseGestureFrmSet : CForm
    {
        /// <summary>
        /// Raised only after the XML write and the tip have both succeeded. Its delegate takes no
        /// arguments, so subscribers learn that a save finished but not what changed.
        /// </summary>
        public event SaveSuccessHandle OnSaveSuccess;

        /// <summary>
        /// InitializeComponent has to run first, because the combos assigned below are created
        /// inside it.
        /// </summary>
        public MouseGestureFrmSet()
        {
            this.InitializeComponent();
            this.cbxDown.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            this.cbxDownRight.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            this.cbxLeft.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            this.cbxRight.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            this.cbxRightDown.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            this.cbxUp.DataSource = FrameEnumHelper.GetEnumView(typeof(TriggerCornerFunType));
            // ValueMember "key" is the value written to and read from FunType, and "value" is the
            // text shown. Until ValueMember is set, SelectedValue is the whole list item, so a
            // handler fired by the DataSource assignments above can fail to parse it; the empty
            // catch in each handler absorbs that.
            this.cbxDown.ValueMember = this.cbxDownRight.ValueMember = this.cbxLeft.ValueMember = this.cbxRight.ValueMember = this.cbxRightDown.ValueMember = this.cbxUp.ValueMember = "key";
            this.cbxDown.DisplayMember = this.cbxDownRight.DisplayMember = this.cbxLeft.DisplayMember = this.cbxRight.DisplayMember = this.cbxRightDown.DisplayMember = this.cbxUp.DisplayMember = "value";
        }

        /// <summary>
        /// Both Load and Save use this dataset. The table field below starts as a detached
        /// placeholder and is pointed at the dataset's "MouseGesture" table only when Load runs.
        /// </summary>
        private DataSet m_dsMouseGesture=new DataSet();
        private DataTable m_dtMouseGesture=new DataTable();

        #region 界面加载
        /// <summary>
        /// Each gesture must have at least one row in the "MouseGesture" table, or its Select's
        /// [0] throws here; this handler has no try, so a missing row surfaces as an unhandled
        /// load error.
        /// </summary>
        private void MouseGestureFrm_Load(object sender, EventArgs e)
        {
            //初始化界面
            this.m_dsMouseGesture.Merge(CommonFun.Instance.readXml(QCommon.m_pathRemind));
            // Save works through this reference. It stays valid after Clear, because Clear removes
            // rows but keeps the table object, and Merge refills that same table.
            m_dtMouseGesture = this.m_dsMouseGesture.Tables["MouseGesture"];
            // If several rows share a type, only the first one Select returns is shown, and only
            // that one is written back on save.
            DataRow drRight = m_dtMouseGesture.Select("MouseGestureType='Right'")[0];
            // Setting SelectedValue raises the matching SelectedIndexChanged handler, which
            // enables the modifier and key boxes when the stored FunType is QUIC_KEY.
            this.cbxRight.SelectedValue = drRight["FunType"].ToString();
            // Both boxes are DropDownList style, so the stored name is matched against their fixed
            // item lists: ALT, CTRL and WindowsKey for the "1" box, and Space, A to Z and F1 to
            // F12 for the "2" box.
            this.cbxRight1.Text = drRight["KeyName1"].ToString();
            this.cbxRight2.Text = drRight["KeyName2"].ToString();
            DataRow drLeft = m_dtMouseGesture.Select("MouseGestureType='Left'")[0];
            this.cbxLeft.SelectedValue = drLeft["FunType"].ToString();
            this.cbxLeft1.Text = drLeft["KeyName1"].ToString();
            this.cbxLeft2.Text = drLeft["KeyName2"].ToString();
            DataRow drUp = m_dtMouseGesture.Select("MouseGestureType='Up'")[0];
            this.cbxUp.SelectedValue = drUp["FunType"].ToString();
            this.cbxUp1.Text = drUp["KeyName1"].ToString();
            this.cbxUp2.Text = drUp["KeyName2"].ToString();
            DataRow drDown = m_dtMouseGesture.Select("MouseGestureType='Down'")[0];
            this.cbxDown.SelectedValue = drDown["FunType"].ToString();
            this.cbxDown1.Text = drDown["KeyName1"].ToString();
            this.cbxDown2.Text = drDown["KeyName2"].ToString();
            DataRow drDownRight = m_dtMouseGesture.Select("MouseGestureType='DownRight'")[0];
            this.cbxDownRight.SelectedValue = drDownRight["FunType"].ToString();
            this.cbxDownRight1.Text = drDownRight["KeyName1"].ToString();
            this.cbxDownRight2.Text = drDownRight["KeyName2"].ToString();
            DataRow drRightDown = m_dtMouseGesture.Select("MouseGestureType='RightDown'")[0];
            this.cbxRightDown.SelectedValue = drRightDown["FunType"].ToString();
            this.cbxRightDown1.Text = drRightDown["KeyName1"].ToString();
            this.cbxRightDown2.Text = drRightDown["KeyName2"].ToString();
        }
        #endregion

        #region  退出
        /// <summary>
        /// Closes without writing anything, so selections that were never saved are lost.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 保存
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The dataset is emptied and then reloaded from disk, so the current file contents
                // are written back and only the six gesture rows take their values from the form.
                this.m_dsMouseGesture.Clear();
                //载入数据
                this.m_dsMouseGesture.Merge(CommonFun.Instance.readXml(QCommon.m_pathRemind));
                DataRow drRight = m_dtMouseGesture.Select("MouseGestureType='Right'")[0];
                // If an action combo has no selection, SelectedValue is null. ToString then
                // throws, the catch below shows the message, and the file is not written.
                drRight["FunType"] = this.cbxRight.SelectedValue.ToString();
                // Modifier and key text is saved even when the boxes are disabled, so a
                // non-QUIC_KEY gesture keeps whatever names were last loaded or chosen.
                drRight["KeyName1"] = this.cbxRight1.Text;
                drRight["KeyName2"] = this.cbxRight2.Text;
                DataRow drLeft = m_dtMouseGesture.Select("MouseGestureType='Left'")[0];
                drLeft["FunType"] = this.cbxLeft.SelectedValue.ToString();
                drLeft["KeyName1"] = this.cbxLeft1.Text;
                drLeft["KeyName2"] = this.cbxLeft2.Text;
                DataRow drDown = m_dtMouseGesture.Select("MouseGestureType='Down'")[0];
                drDown["FunType"] = this.cbxDown.SelectedValue.ToString();
                drDown["KeyName1"] = this.cbxDown1.Text;
                drDown["KeyName2"] = this.cbxDown2.Text;

                DataRow drUp = m_dtMouseGesture.Select("MouseGestureType='Up'")[0];
                drUp["FunType"] = this.cbxUp.SelectedValue.ToString();
                drUp["KeyName1"] = this.cbxUp1.Text;
                drUp["KeyName2"] = this.cbxUp2.Text;

                DataRow drRightDown = m_dtMouseGesture.Select("MouseGestureType='RightDown'")[0];
                drRightDown["FunType"] = this.cbxRightDown.SelectedValue.ToString();
                drRightDown["KeyName1"] = this.cbxRightDown1.Text;
                drRightDown["KeyName2"] = this.cbxRightDown2.Text;

                DataRow drDownRight = m_dtMouseGesture.Select("MouseGestureType='DownRight'")[0];
                drDownRight["FunType"] = this.cbxDownRight.SelectedValue.ToString();
                drDownRight["KeyName1"] = this.cbxDownRight1.Text;
                drDownRight["KeyName2"] = this.cbxDownRight2.Text;

                // The main window is notified only after this write returns; a write that throws
                // notifies nobody.
                CommonFun.Instance.writeXMLDs(m_dsMouseGesture, QCommon.m_pathRemind);
                // The success tip appears only when writeXMLDs returns normally. Any throw above
                // skips both the tip and the event.
                CommonFun.Instance.setTimerTip(this, "保存成功!");
                //调回主窗体子菜单
                if (OnSaveSuccess != null)
                {
                    OnSaveSuccess();
                }
            }
            catch (Exception ex)
            {
                // Any failure from reading, row lookup or writing ends up here as a message.
                // Nothing is rethrown.
                CommonFun.Instance.showMessage(ex.Message, 5);
            }
        }
        #endregion

        #region 鼠标手势状态改变事件
        private void cbxRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Enum.Parse accepts a member name or a numeric string. For example, a key of
                // "QUIC_KEY" enables both boxes and any other member disables them. A null or
                // unparsable value falls into the empty catch and leaves Enabled unchanged.
                TriggerCornerFunType tf = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                // Modifier and key are editable only for QUIC_KEY; every other action
                // disables both.
                this.cbxRight2.Enabled = this.cbxRight1.Enabled = tf == TriggerCornerFunType.QUIC_KEY;
            }
            catch { }
        }
        /// <summary>
        /// Applies the same QUIC_KEY rule as the Right handler to the Left row. The Down, Up,
        /// DownRight and RightDown handlers below do the same for their own rows.
        /// </summary>
        private void cbxLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TriggerCornerFunType tf = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                this.cbxLeft2.Enabled = this.cbxLeft1.Enabled = tf == TriggerCornerFunType.QUIC_KEY;
            }
            catch { }
        }
        private void cbxDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TriggerCornerFunType tf = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                this.cbxDown2.Enabled = this.cbxDown1.Enabled = tf == TriggerCornerFunType.QUIC_KEY;
            }
            catch { }
        }
        private void cbxUp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TriggerCornerFunType tf = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                this.cbxUp2.Enabled = this.cbxUp1.Enabled = tf == TriggerCornerFunType.QUIC_KEY;
            }
            catch { }
        }
        private void cbxDownRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TriggerCornerFunType tf = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                this.cbxDownRight2.Enabled = this.cbxDownRight1.Enabled = tf == TriggerCornerFunType.QUIC_KEY;
            }
            catch { }
        }
        private void cbxRightDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TriggerCornerFunType tf = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), ((ComboBox)sender).SelectedValue.ToString());
                this.cbxRightDown2.Enabled = this.cbxRightDown1.Enabled = tf == TriggerCornerFunType.QUIC_KEY;
            }
            catch { }
        }
        #endregion

        #region 释放资源
        /// <summary>
        /// Disposes the designer container only on an explicit dispose (disposing true), then lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 代码生成
        private IContainer components = null;

        /// <summary>
        /// Lays out six gesture rows 41 pixels apart, each with a picture, an action combo, a
        /// modifier combo and a key combo. The last two start disabled until an action handler
        /// enables them. The toolstrip is docked at the bottom with right-to-left order, and Load
        /// is wired here so that the stored values are applied when the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MouseGestureFrmSet));
            this.cbxRight = new System.Windows.Forms.ComboBox();
            this.cbxRight2 = new System.Windows.Forms.ComboBox();
            this.cbxRight1 = new System.Windows.Forms.ComboBox();
            this.cbxLeft = new System.Windows.Forms.ComboBox();
            this.cbxLeft2 = new System.Windows.Forms.ComboBox();
            this.cbxLeft1 = new System.Windows.Forms.ComboBox();
            this.cbxDown = new System.Windows.Forms.ComboBox();
            this.cbxDown2 = new System.Windows.Forms.ComboBox();
            this.cbxDown1 = new System.Windows.Forms.ComboBox();
            this.cbxUp = new System.Windows.Forms.ComboBox();
            this.cbxUp2 = new System.Windows.Forms.ComboBox();
            this.cbxUp1 = new System.Windows.Forms.ComboBox();
            this.cbxDownRight = new System.Windows.Forms.ComboBox();
            this.cbxDownRight2 = new System.Windows.Forms.ComboBox();
            this.cbxDownRight1 = new System.Windows.Forms.ComboBox();
            this.picRight = new System.Windows.Forms.PictureBox();
            this.picLeft = new System.Windows.Forms.PictureBox();
            this.picDown = new System.Windows.Forms.PictureBox();
            this.picUp = new System.Windows.Forms.PictureBox();
            this.picDownRight = new System.Windows.Forms.PictureBox();
            this.picRightDown = new System.Windows.Forms.PictureBox();
            this.cbxRightDown = new System.Windows.Forms.ComboBox();
            this.cbxRightDown2 = new System.Windows.Forms.ComboBox();
            this.cbxRightDown1 = new System.Windows.Forms.ComboBox();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.label1 = new System.Windows.Forms.Label();

            ((System.ComponentModel.ISupportInitialize)(this.picRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDownRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRightDown)).BeginInit();
            tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxRight
            // 
            this.cbxRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRight.FormattingEnabled = true;
            this.cbxRight.Location = new System.Drawing.Point(119, 26);
            this.cbxRight.Name = "cbxRight";
            this.cbxRight.Size = new System.Drawing.Size(132, 20);
            this.cbxRight.TabIndex = 5;
            this.cbxRight.SelectedIndexChanged += new System.EventHandler(this.cbxRight_SelectedIndexChanged);
            // 
            // cbxRight2
            // 
            this.cbxRight2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRight2.Enabled = false;
            this.cbxRight2.FormattingEnabled = true;
            this.cbxRight2.Items.AddRange(new object[] {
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
            this.cbxRight2.Location = new System.Drawing.Point(354, 26);
            this.cbxRight2.Name = "cbxRight2";
            this.cbxRight2.Size = new System.Drawing.Size(60, 20);
            this.cbxRight2.TabIndex = 4;
            // 
            // cbxRight1
            // 
            this.cbxRight1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRight1.Enabled = false;
            this.cbxRight1.FormattingEnabled = true;
            this.cbxRight1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxRight1.Location = new System.Drawing.Point(263, 26);
            this.cbxRight1.Name = "cbxRight1";
            this.cbxRight1.Size = new System.Drawing.Size(86, 20);
            this.cbxRight1.TabIndex = 3;
            // 
            // cbxLeft
            // 
            this.cbxLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLeft.FormattingEnabled = true;
            this.cbxLeft.Location = new System.Drawing.Point(119, 67);
            this.cbxLeft.Name = "cbxLeft";
            this.cbxLeft.Size = new System.Drawing.Size(132, 20);
            this.cbxLeft.TabIndex = 8;
            this.cbxLeft.SelectedIndexChanged += new System.EventHandler(this.cbxLeft_SelectedIndexChanged);
            // 
            // cbxLeft2
            // 
            this.cbxLeft2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLeft2.Enabled = false;
            this.cbxLeft2.FormattingEnabled = true;
            this.cbxLeft2.Items.AddRange(new object[] {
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
            this.cbxLeft2.Location = new System.Drawing.Point(354, 67);
            this.cbxLeft2.Name = "cbxLeft2";
            this.cbxLeft2.Size = new System.Drawing.Size(60, 20);
            this.cbxLeft2.TabIndex = 7;
            // 
            // cbxLeft1
            // 
            this.cbxLeft1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLeft1.Enabled = false;
            this.cbxLeft1.FormattingEnabled = true;
            this.cbxLeft1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxLeft1.Location = new System.Drawing.Point(263, 67);
            this.cbxLeft1.Name = "cbxLeft1";
            this.cbxLeft1.Size = new System.Drawing.Size(86, 20);
            this.cbxLeft1.TabIndex = 6;
            // 
            // cbxDown
            // 
            this.cbxDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDown.FormattingEnabled = true;
            this.cbxDown.Location = new System.Drawing.Point(119, 108);
            this.cbxDown.Name = "cbxDown";
            this.cbxDown.Size = new System.Drawing.Size(132, 20);
            this.cbxDown.TabIndex = 11;
            this.cbxDown.SelectedIndexChanged += new System.EventHandler(this.cbxDown_SelectedIndexChanged);
            // 
            // cbxDown2
            // 
            this.cbxDown2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDown2.Enabled = false;
            this.cbxDown2.FormattingEnabled = true;
            this.cbxDown2.Items.AddRange(new object[] {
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
            this.cbxDown2.Location = new System.Drawing.Point(354, 108);
            this.cbxDown2.Name = "cbxDown2";
            this.cbxDown2.Size = new System.Drawing.Size(60, 20);
            this.cbxDown2.TabIndex = 10;
            // 
            // cbxDown1
            // 
            this.cbxDown1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDown1.Enabled = false;
            this.cbxDown1.FormattingEnabled = true;
            this.cbxDown1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxDown1.Location = new System.Drawing.Point(263, 108);
            this.cbxDown1.Name = "cbxDown1";
            this.cbxDown1.Size = new System.Drawing.Size(86, 20);
            this.cbxDown1.TabIndex = 9;
            // 
            // cbxUp
            // 
            this.cbxUp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUp.FormattingEnabled = true;
            this.cbxUp.Location = new System.Drawing.Point(119, 149);
            this.cbxUp.Name = "cbxUp";
            this.cbxUp.Size = new System.Drawing.Size(132, 20);
            this.cbxUp.TabIndex = 14;
            this.cbxUp.SelectedIndexChanged += new System.EventHandler(this.cbxUp_SelectedIndexChanged);
            // 
            // cbxUp2
            // 
            this.cbxUp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUp2.Enabled = false;
            this.cbxUp2.FormattingEnabled = true;
            this.cbxUp2.Items.AddRange(new object[] {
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
            this.cbxUp2.Location = new System.Drawing.Point(354, 149);
            this.cbxUp2.Name = "cbxUp2";
            this.cbxUp2.Size = new System.Drawing.Size(60, 20);
            this.cbxUp2.TabIndex = 13;
            // 
            // cbxUp1
            // 
            this.cbxUp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUp1.Enabled = false;
            this.cbxUp1.FormattingEnabled = true;
            this.cbxUp1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxUp1.Location = new System.Drawing.Point(263, 149);
            this.cbxUp1.Name = "cbxUp1";
            this.cbxUp1.Size = new System.Drawing.Size(86, 20);
            this.cbxUp1.TabIndex = 12;
            // 
            // cbxDownRight
            // 
            this.cbxDownRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDownRight.FormattingEnabled = true;
            this.cbxDownRight.Location = new System.Drawing.Point(119, 190);
            this.cbxDownRight.Name = "cbxDownRight";
            this.cbxDownRight.Size = new System.Drawing.Size(132, 20);
            this.cbxDownRight.TabIndex = 17;
            this.cbxDownRight.SelectedIndexChanged += new System.EventHandler(this.cbxDownRight_SelectedIndexChanged);
            // 
            // cbxDownRight2
            // 
            this.cbxDownRight2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDownRight2.Enabled = false;
            this.cbxDownRight2.FormattingEnabled = true;
            this.cbxDownRight2.Items.AddRange(new object[] {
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
            this.cbxDownRight2.Location = new System.Drawing.Point(354, 190);
            this.cbxDownRight2.Name = "cbxDownRight2";
            this.cbxDownRight2.Size = new System.Drawing.Size(60, 20);
            this.cbxDownRight2.TabIndex = 16;
            // 
            // cbxDownRight1
            // 
            this.cbxDownRight1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDownRight1.Enabled = false;
            this.cbxDownRight1.FormattingEnabled = true;
            this.cbxDownRight1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxDownRight1.Location = new System.Drawing.Point(263, 190);
            this.cbxDownRight1.Name = "cbxDownRight1";
            this.cbxDownRight1.Size = new System.Drawing.Size(86, 20);
            this.cbxDownRight1.TabIndex = 15;
            // 
            // picRight
            // 
            this.picRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRight.BackgroundImage")));
            this.picRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picRight.Location = new System.Drawing.Point(17, 21);
            this.picRight.Name = "picRight";
            this.picRight.Size = new System.Drawing.Size(91, 31);
            this.picRight.TabIndex = 18;
            this.picRight.TabStop = false;
            // 
            // picLeft
            // 
            this.picLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picLeft.BackgroundImage")));
            this.picLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picLeft.Location = new System.Drawing.Point(17, 62);
            this.picLeft.Name = "picLeft";
            this.picLeft.Size = new System.Drawing.Size(91, 31);
            this.picLeft.TabIndex = 19;
            this.picLeft.TabStop = false;
            // 
            // picDown
            // 
            this.picDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picDown.BackgroundImage")));
            this.picDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picDown.Location = new System.Drawing.Point(17, 103);
            this.picDown.Name = "picDown";
            this.picDown.Size = new System.Drawing.Size(91, 31);
            this.picDown.TabIndex = 20;
            this.picDown.TabStop = false;
            // 
            // picUp
            // 
            this.picUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picUp.BackgroundImage")));
            this.picUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picUp.Location = new System.Drawing.Point(17, 144);
            this.picUp.Name = "picUp";
            this.picUp.Size = new System.Drawing.Size(91, 31);
            this.picUp.TabIndex = 21;
            this.picUp.TabStop = false;
            // 
            // picDownRight
            // 
            this.picDownRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picDownRight.BackgroundImage")));
            this.picDownRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picDownRight.Location = new System.Drawing.Point(17, 185);
            this.picDownRight.Name = "picDownRight";
            this.picDownRight.Size = new System.Drawing.Size(91, 31);
            this.picDownRight.TabIndex = 22;
            this.picDownRight.TabStop = false;
            // 
            // picRightDown
            // 
            this.picRightDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRightDown.BackgroundImage")));
            this.picRightDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picRightDown.Location = new System.Drawing.Point(17, 225);
            this.picRightDown.Name = "picRightDown";
            this.picRightDown.Size = new System.Drawing.Size(91, 31);
            this.picRightDown.TabIndex = 26;
            this.picRightDown.TabStop = false;
            // 
            // cbxRightDown
            // 
            this.cbxRightDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRightDown.FormattingEnabled = true;
            this.cbxRightDown.Location = new System.Drawing.Point(119, 230);
            this.cbxRightDown.Name = "cbxRightDown";
            this.cbxRightDown.Size = new System.Drawing.Size(132, 20);
            this.cbxRightDown.TabIndex = 25;
            this.cbxRightDown.SelectedIndexChanged += new System.EventHandler(this.cbxRightDown_SelectedIndexChanged);
            // 
            // cbxRightDown2
            // 
            this.cbxRightDown2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRightDown2.Enabled = false;
            this.cbxRightDown2.FormattingEnabled = true;
            this.cbxRightDown2.Items.AddRange(new object[] {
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
            this.cbxRightDown2.Location = new System.Drawing.Point(354, 230);
            this.cbxRightDown2.Name = "cbxRightDown2";
            this.cbxRightDown2.Size = new System.Drawing.Size(60, 20);
            this.cbxRightDown2.TabIndex = 24;
            // 
            // cbxRightDown1
            // 
            this.cbxRightDown1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRightDown1.Enabled = false;
            this.cbxRightDown1.FormattingEnabled = true;
            this.cbxRightDown1.Items.AddRange(new object[] {
            "ALT",
            "CTRL",
            "WindowsKey"});
            this.cbxRightDown1.Location = new System.Drawing.Point(263, 230);
            this.cbxRightDown1.Name = "cbxRightDown1";
            this.cbxRightDown1.Size = new System.Drawing.Size(86, 20);
            this.cbxRightDown1.TabIndex = 23;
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
            this.tsMain.Location = new System.Drawing.Point(0, 297);
            this.tsMain.Name = "tsMain";
            this.tsMain.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsMain.Size = new System.Drawing.Size(434, 30);
            this.tsMain.TabIndex = 186;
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Maroon;
            this.label1.Location = new System.Drawing.Point(117, 271);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(299, 12);
            this.label1.TabIndex = 187;
            this.label1.Text = "提示：鼠标不移动,按住右键半秒钟则进入鼠标手势模式";
            // 
            // MouseGestureFrmSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Quickey.Properties.Resources.Flower_Pattern_Background_WA01_003La;
            this.ClientSize = new System.Drawing.Size(434, 327);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.picRightDown);
            this.Controls.Add(this.cbxRightDown);
            this.Controls.Add(this.cbxRightDown2);
            this.Controls.Add(this.cbxRightDown1);
            this.Controls.Add(this.picDownRight);
            this.Controls.Add(this.picUp);
            this.Controls.Add(this.picDown);
            this.Controls.Add(this.picLeft);
            this.Controls.Add(this.picRight);
            this.Controls.Add(this.cbxDownRight);
            this.Controls.Add(this.cbxDownRight2);
            this.Controls.Add(this.cbxDownRight1);
            this.Controls.Add(this.cbxUp);
            this.Controls.Add(this.cbxUp2);
            this.Controls.Add(this.cbxUp1);
            this.Controls.Add(this.cbxDown);
            this.Controls.Add(this.cbxDown2);
            this.Controls.Add(this.cbxDown1);
            this.Controls.Add(this.cbxLeft);
            this.Controls.Add(this.cbxLeft2);
            this.Controls.Add(this.cbxLeft1);
            this.Controls.Add(this.cbxRight);
            this.Controls.Add(this.cbxRight2);
            this.Controls.Add(this.cbxRight1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainToolStrip = this.tsMain;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MouseGestureFrmSet";
            this.Text = "鼠标右键手势设置";
            this.Load += new System.EventHandler(this.MouseGestureFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDownRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRightDown)).EndInit();
            tsMain.ResumeLayout(false);
            tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 声明变量
        /// <summary>
        /// In each gesture's set, the unsuffixed combo holds the action, "1" holds the modifier and
        /// "2" holds the key.
        /// </summary>
        private ComboBox cbxRight;
        private ComboBox cbxRight2;
        private ComboBox cbxRight1;
        private ComboBox cbxLeft;
        private ComboBox cbxLeft2;
        private ComboBox cbxLeft1;
        private ComboBox cbxDown;
        private ComboBox cbxDown2;
        private ComboBox cbxDown1;
        private ComboBox cbxUp;
        private ComboBox cbxUp2;
        private ComboBox cbxUp1;
        private ComboBox cbxDownRight;
        private ComboBox cbxDownRight2;
        private ComboBox cbxDownRight1;
        private PictureBox picRight;
        private PictureBox picLeft;
        private PictureBox picDown;
        private PictureBox picUp;
        private PictureBox picDownRight;
        private PictureBox picRightDown;
        private ComboBox cbxRightDown;
        private ComboBox cbxRightDown2;
        private ComboBox cbxRightDown1;
        private ToolStrip tsMain;
        private ToolStripButton btnClose;
        private ToolStripButton btnSave;
        private Label label1;
        #endregion

        /// <summary>
        /// Signature for OnSaveSuccess. Handlers receive no data and read any new settings
        /// themselves.
        /// </summary>
        public delegate void SaveSuccessHandle();
    }
}
