// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace cloudz
{
    /// <summary>
    /// The message box of CommonFun: it closes itself after the given seconds (as Cancel).
    /// </summary>
    internal class MessageForm : Form
    {
        /// <summary>
        /// Builds a topmost fixed dialog with 是/否 or 确定 buttons; a timer started on Load closes it
        /// after at least one second, and is disposed on close.
        /// </summary>
        private Timer m_timer = new Timer();

        public MessageForm(string text, string title, int seconds, bool question)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            TopMost = true;
            ClientSize = new Size(320, 120);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            if (question)
            {
                buttons.Controls.Add(new Button { Text = "否", DialogResult = DialogResult.No });
                buttons.Controls.Add(new Button { Text = "是", DialogResult = DialogResult.Yes });
            }
            else
            {
                buttons.Controls.Add(new Button { Text = "确定", DialogResult = DialogResult.OK });
            }
            Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            Controls.Add(buttons);
            m_timer.Interval = Math.Max(1, seconds) * 1000;
            m_timer.Tick += delegate { m_timer.Stop(); Close(); };
            Load += delegate { m_timer.Start(); };
            FormClosed += delegate { m_timer.Dispose(); };
        }
    }
}
