// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace cloudz
{
    /// <summary>
    /// Base of the program's forms: a close is cancelled when CloseForm answers false.
    /// </summary>
    public class CForm : Form
    {
        /// <summary>
        /// The form's own tool strip, as its designer code names it.
        /// </summary>
        public ToolStrip MainToolStrip { get; set; }

        protected virtual bool CloseForm()
        {
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Mono lays out a right-to-left tool strip from the left, under what the form puts
            // there; its items are aligned right, where Windows shows them.
            foreach (Control control in Controls)
            {
                ToolStrip strip = control as ToolStrip;
                if (strip == null || strip.RightToLeft != RightToLeft.Yes) continue;
                foreach (ToolStripItem item in strip.Items) item.Alignment = ToolStripItemAlignment.Right;
            }
            // Under Mono, a timer whose Tick shows this dialog stays busy until the dialog has
            // closed: it does not tick in the dialog's loop, as on Windows, and that loop never
            // sleeps. The thread's timers may tick again.
            Type x11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            if (Modal && x11 != null)
            {
                BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
                object queue = x11.GetMethod("ThreadQueue", any).Invoke(x11.GetField("Instance", any).GetValue(null), new object[] { System.Threading.Thread.CurrentThread });
                foreach (Timer timer in (ArrayList)queue.GetType().GetField("timer_list", any).GetValue(queue)) typeof(Timer).GetField("Busy", any).SetValue(timer, false);
            }
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!CloseForm()) e.Cancel = true;
            base.OnFormClosing(e);
        }
    }
}
