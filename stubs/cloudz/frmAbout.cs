// Replaces the maker's framework library (cloudz); written from the calls that the program makes.
using System.Drawing;
using System.Windows.Forms;

namespace cloudz
{
    /// <summary>
    /// The about box: the program's name and version.
    /// </summary>
    public class frmAbout : Form
    {
        public frmAbout(string name, string version)
        {
            Text = "关于 " + name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(280, 130);
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(190, 92) };
            Controls.Add(new Label { Name = "lblName", Text = name, Font = new Font(Font.FontFamily, 14F, FontStyle.Bold), AutoSize = true, Location = new Point(20, 20) });
            Controls.Add(new Label { Name = "lblVersion", Text = "版本 " + version, AutoSize = true, Location = new Point(22, 58) });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
