using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using cloudz;

namespace Quickey
{
    /// <summary>
    /// Opened while the right button is held: follows the pointer until the button is released,
    /// reads the stroke, and runs the action of that gesture's MouseGesture row. Closes with Yes
    /// when a gesture ran, with No otherwise.
    /// </summary>
    public class MouseGestureForm : Form
    {
        public delegate void shortKeyHandle(DataTable dt, string KeyName1, string KeyName2);
        public event shortKeyHandle OnShortKeyHandle;

        /// <summary>How far the pointer moves before a move counts as a stroke.</summary>
        private const int STEP = 30;
        private static readonly string[] GESTURES = { "Right", "Left", "Up", "Down", "DownRight", "RightDown" };

        private IntPtr m_hwnd;
        private List<Point> m_points = new List<Point>();
        private Timer m_timer = new Timer();
        private Label lblStroke = new Label();

        /// <param name="hwnd">The window in front when the gesture began; ClOSE_WIN closes it.</param>
        public MouseGestureForm(IntPtr hwnd)
        {
            m_hwnd = hwnd;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(120, 28);
            Location = new Point(Cursor.Position.X + 16, Cursor.Position.Y + 16);
            BackColor = Color.LightYellow;
            lblStroke.Dock = DockStyle.Fill;
            lblStroke.TextAlign = ContentAlignment.MiddleCenter;
            lblStroke.Text = "鼠标手势";
            Controls.Add(lblStroke);
            m_timer.Interval = 20;
            m_timer.Tick += new EventHandler(m_timer_Tick);
            Load += delegate
            {
                m_points.Add(Cursor.Position);
                m_timer.Start();
            };
            FormClosed += delegate { m_timer.Dispose(); };
        }

        /// <summary>
        /// The gesture of a pointer's path: the directions of its strokes joined, when they are
        /// one of Right, Left, Up, Down, DownRight and RightDown; else null.
        /// </summary>
        public static string ReadStroke(IList<Point> points)
        {
            string stroke = "", last = "";
            Point anchor = points.Count > 0 ? points[0] : Point.Empty;
            foreach (Point p in points)
            {
                int dx = p.X - anchor.X, dy = p.Y - anchor.Y;
                if (Math.Abs(dx) < STEP && Math.Abs(dy) < STEP) continue;
                string dir = Math.Abs(dx) >= Math.Abs(dy) ? (dx > 0 ? "Right" : "Left") : (dy > 0 ? "Down" : "Up");
                if (dir != last) stroke += dir;
                last = dir;
                anchor = p;
            }
            return Array.IndexOf(GESTURES, stroke) >= 0 ? stroke : null;
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            Point p = Cursor.Position;
            if (p != m_points[m_points.Count - 1]) m_points.Add(p);
            lblStroke.Text = ReadStroke(m_points) ?? "鼠标手势";
            if ((Control.MouseButtons & MouseButtons.Right) == MouseButtons.Right) return;
            m_timer.Stop();
            string gesture = ReadStroke(m_points);
            if (gesture == null)
            {
                DialogResult = DialogResult.No;
                return;
            }
            DialogResult = DialogResult.Yes;
            runGesture(gesture);
        }

        private void runGesture(string gesture)
        {
            DataSet ds = CommonFun.Instance.readXml(QCommon.m_pathRemind);
            foreach (DataRow row in ds.Tables["MouseGesture"].Rows)
            {
                if (row["MouseGestureType"].ToString() != gesture) continue;
                TriggerCornerFunType funType = (TriggerCornerFunType)Enum.Parse(typeof(TriggerCornerFunType), row["FunType"].ToString());
                if (funType == TriggerCornerFunType.SHOW_DESK) CommonFun.Instance.displayDesk();
                else if (funType == TriggerCornerFunType.TASK_VIEW) CommonFun.Instance.switchWindows();
                else if (funType == TriggerCornerFunType.TASKMGR) CommonFun.Instance.taskMgr();
                else if (funType == TriggerCornerFunType.ClOSE_WIN) CommonFun.Instance.closeWin(m_hwnd);
                else if (OnShortKeyHandle != null) OnShortKeyHandle(ds.Tables["ShortcutKey"], row["KeyName1"].ToString(), row["KeyName2"].ToString());
                return;
            }
        }
    }
}
