// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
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

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!CloseForm()) e.Cancel = true;
            base.OnFormClosing(e);
        }
    }
}
