/*
 * Checks the main window's own work: the built-in rows on a first start, save validation, delete
 * and cancel, dropped files, picking a row's picture, the row menu, hide and close prompts,
 * starting hidden, and the about box. Tests drive Form1 through its private fields and handlers by
 * reflection in Harness. They check results in the data file (Harness.Rows reads it fresh), in the
 * bound table, in the tip label and in the messages collected by Dialogs. Restart tests dispose
 * the first window and call Harness.Start on the same files.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using cloudz;
using Xunit;

namespace Quickey.Tests
{
    /// <summary>The main window's own jobs.</summary>
    public class MainWindowTests
    {
        static string tip(Form form)
        {
            // The newest tip is brought to the front, which is the first place.
            Label label = form.Controls.OfType<Label>().FirstOrDefault(l => l.Name == "lblTimerTip");
            // Returns "" when no tip is showing, so callers can compare the text directly.
            return label == null ? "" : label.Text;
        }

        [Fact]
        public void FirstStartAddsTheBuiltInRowsOnceAndListsThemWithIcons()
        {
            Harness.WithMain((first, dialogs) =>
            {
                // A first start on the default files adds exactly the ALT+G and ALT+T rows.
                Assert.Equal(new[] { "ALT+G", "ALT+T" }, Harness.Rows("ShortcutKey").Select(r => r["KeyName1"] + "+" + r["KeyName2"]).OrderBy(k => k));
                first.Dispose();
                // The second window runs on the same files. Still finding two rows shows the
                // built-in rows are not added again. The using disposes this window, because
                // WithMain disposes only the one it started.
                using (Form1 form = Harness.Start())
                {
                    Assert.Equal(2, Harness.Rows("ShortcutKey").Length);
                    DataGridView grid = (DataGridView)Harness.Get(form, "dgvShortcutKey");
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.All(grid.Rows.Cast<DataGridViewRow>(), row => Assert.IsAssignableFrom<Image>(row.Cells["gridImagePic"].Value));
                }
            });
        }

        [Fact]
        public void SaveRefusesARowWithoutContentAndWritesAValidOne()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string before = File.ReadAllText(QCommon.m_pathRemind);
                // A row with empty content is refused with a message, and the data file must stay
                // byte for byte unchanged.
                DataRowView row = Harness.AddRow(form, "B", "");
                Assert.Contains("执行内容都不能为空", dialogs.All);
                Assert.Equal(before, File.ReadAllText(QCommon.m_pathRemind));

                row["Do"] = "hello";
                row.EndEdit();
                Harness.Click(form, "btnSave");
                DataRow saved = Harness.Rows("ShortcutKey").Single(r => r["Do"].ToString() == "hello");
                // ReadXml without a schema reads every column as a string, so the saved KeyId is
                // compared as text.
                Assert.Equal(RegisterKey.GetKeyId("ALT", "B").ToString(), saved["KeyId"]);
                Assert.Equal("保存成功！", tip(form));
            });
        }

        [Fact]
        public void DeleteKeepsBuiltInRowsDiscardsUnsavedOnesAndCancelRejectsEdits()
        {
            Harness.WithMain((form, dialogs) =>
            {
                Harness.AddRow(form, "B", "saved text");
                // Rows with KeyType "S" are the built-in ones, and deleting one only shows a tip.
                Harness.Select(form, r => r["KeyType"].ToString() == "S");
                Harness.Click(form, "btnDel");
                Assert.Equal("系统自带快捷键无法删除", tip(form));

                Harness.Click(form, "btnNew");
                Harness.Click(form, "btnDel");
                // Deleting a row that was never saved drops it, leaving 3 rows: the 2 built-in
                // rows and the one saved row.
                Assert.Equal(3, ((BindingSource)Harness.Get(form, "bsShortcutKey")).Count);

                DataRowView row = Harness.Select(form, r => r["Do"].ToString() == "saved text");
                row["Do"] = "edited";
                row.EndEdit();
                // Cancel rejects the unsaved edit, so the saved text is back in the table.
                Harness.Click(form, "btnCacel");
                Assert.Contains(((DataTable)Harness.Get(form, "m_dtShortcutKey")).Rows.Cast<DataRow>(), r => r["Do"].ToString() == "saved text");
            });
        }

        [Fact]
        public void DroppingAFileOrAFolderAddsARow()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = Harness.TempDir();
                string file = Harness.Script(dir, "dropped.sh");
                foreach (string path in new[] { file, dir, Path.Combine(dir, "missing") })
                {
                    // The drop is handed straight to the grid's DragDrop handler with a file-drop
                    // DataObject holding one path.
                    DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link);
                    Harness.Call(form, "dgvShortcutKey_DragDrop", Harness.Get(form, "dgvShortcutKey"), e);
                }
                DataTable table = (DataTable)Harness.Get(form, "m_dtShortcutKey");
                // Only the existing file and folder become user rows ("U"), each keeping its path
                // unchanged. The missing path adds nothing.
                Assert.Equal(new[] { file, dir }, table.Rows.Cast<DataRow>().Where(r => r["KeyType"].ToString() == "U").Select(r => r["Do"].ToString()));
            });
        }

        [Fact]
        public void DoubleClickingThePictureCellPicksAPictureThatStaysAfterARestart()
        {
            Harness.WithMain((first, dialogs) =>
            {
                string picture = Path.Combine(Harness.TempDir(), "mine.jpg");
                using (Bitmap bitmap = new Bitmap(16, 16)) bitmap.Save(picture, ImageFormat.Jpeg);
                Harness.AddRow(first, "B", "text");
                DataGridView grid = (DataGridView)Harness.Get(first, "dgvShortcutKey");
                int row = grid.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem)["KeyName2"].ToString() == "B").Index;
                Rectangle cell = grid.GetCellDisplayRectangle(((DataGridViewColumn)Harness.Get(first, "gridImagePic")).Index, row, false);
                // A real double click needs screen coordinates, so the test takes the centre of
                // the row's picture cell.
                Point at = grid.PointToScreen(new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
                // Mono's open file dialog: its file name box is the combo box without text.
                foreach (string button in new[] { "Cancel", "Open" })
                {
                    // Cancel comes first, so the test sees that a cancelled dialog leaves Image
                    // empty before Open fills in the path.
                    Harness.WhenShown(dialog => dialog.GetType().Name == "DialogForm", dialog =>
                    {
                        Harness.Controls(dialog).OfType<ComboBox>().First(c => c.Text == "").Text = picture;
                        Harness.Controls(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
                    });
                    Harness.Xdotool("mousemove " + at.X + " " + at.Y + " click --repeat 2 --delay 80 1");
                    Assert.Equal(button == "Open" ? picture : "", ((DataRowView)grid.Rows[row].DataBoundItem)["Image"].ToString());
                }
                Harness.Click(first, "btnSave");
                first.Dispose();
                using (Form1 form = Harness.Start())
                {
                    DataRow saved = ((DataTable)Harness.Get(form, "m_dtShortcutKey")).Rows.Cast<DataRow>().Single(r => r["KeyName2"].ToString() == "B");
                    // After a restart, both the saved path and the picture loaded from it (as
                    // JPEG) must be present.
                    Assert.Equal(picture, saved["Image"]);
                    Assert.Equal(ImageFormat.Jpeg, ((Image)saved["ImagePic"]).RawFormat);
                }
            });
        }

        [Fact]
        public void TheMenuRunsTheRowAndAsksTheFileManagerToShowIt()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = Harness.TempDir();
                string script = Harness.Script(dir, "menu.sh");
                string path = Environment.GetEnvironmentVariable("PATH");
                // PATH is prefixed with stubs/bin so that the explorer.exe found there is started.
                // Its report goes to stderr, which Harness.Stderr captures until the expected line
                // appears.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(Harness.Root, "stubs", "bin") + ":" + path);
                try
                {
                    string windowsPath = script.Replace('/', '\\');
                    Harness.AddRow(form, "B", windowsPath);
                    Harness.Select(form, r => r["Do"].ToString() == windowsPath);
                    // The menu's run item acts on the current row, which Select has just made the
                    // script row.
                    Harness.Call(form, "执行动作ToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.Equal("menu.sh\n", Harness.Ran(dir));
                    // Mono's argument parsing drops the backslashes of a Windows path.
                    string shown = "explorer.exe: show " + windowsPath.Replace("\\", "") + "\n";
                    Assert.Contains(shown, Harness.Stderr(() => Harness.Call(form, "打开目录ToolStripMenuItem_Click", null, EventArgs.Empty), text => text.Contains(shown)));
                    Assert.Empty(dialogs.Texts);
                }
                finally
                {
                    // PATH is restored even on failure, so later tests start programs normally.
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            });
        }

        [Fact]
        public void HidingAndClosingAskFirstWhenThereAreUnsavedChanges()
        {
            Harness.WithMain((form, dialogs) =>
            {
                Harness.Click(form, "btnClose");
                // With no changes, the close button hides the window without asking.
                Assert.False(form.Visible);
                Assert.Empty(dialogs.Texts);

                form.Show();
                Harness.Click(form, "btnNew");
                Harness.Click(form, "btnClose");
                // An unsaved new row makes hiding ask exactly once.
                Assert.Equal("数据已经改变,是否继续?", dialogs.All);
                form.Close();
                // Dialogs answers No by default, so the close is refused and the window survives.
                // After switching the answer to Yes, the same close disposes it.
                Assert.False(form.IsDisposed);

                dialogs.Answer = DialogResult.Yes;
                form.Close();
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void StartHiddenIsSavedAndHidesTheNextStart()
        {
            Harness.WithMain((first, dialogs) =>
            {
                ((CheckBox)Harness.Get(first, "chkStartMin")).Checked = true;
                // Checking the box writes StartMin straight to the data file, without a Save
                // click.
                Assert.Equal("1", Harness.Rows("CommonInfo")[0]["StartMin"]);
                first.Dispose();
                using (Form1 form = Harness.Start())
                {
                    // The next start reads StartMin and must hide itself within two seconds.
                    Assert.True(Harness.PumpUntil(() => !form.Visible, 2000));
                }
            });
        }

        [Fact]
        public void AboutShowsTheNameAndTheVersion()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string shown = null;
                Harness.WhenShown<frmAbout>(about =>
                {
                    shown = string.Join(" ", about.Controls.OfType<Label>().Select(l => l.Text));
                    about.Close();
                });
                // The about box is handled by WhenShown, because the test cannot act on it after
                // the click. Its labels hold the program's name and its version.
                Harness.Click(form, "btnLanmevia");
                Assert.Contains("快捷手势", shown);
                Assert.Contains("1.1", shown);
            });
        }
    }
}
