/*
 * Presses hotkeys by handing Form1 a WM_HOTKEY message through Harness.Send, with ids from
 * RegisterKey.GetKeyId, and checks what follows. Each test runs inside Harness.WithMain on fresh
 * data files and adds rows with Harness.AddRow, which saves them. The saving also registers the
 * combinations, as the refusal test shows. Results are read from a script's ran.txt, the
 * clipboard, the message texts that Dialogs collects, or a ShortcutKeyChoiceFrm. Handling for a
 * chooser is set up with Harness.WhenShown before the key is sent, so it runs as soon as that form
 * appears.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using cloudz;
using Xunit;

namespace Quickey.Tests
{
    /// <summary>Pressing a hotkey: the desktop's WM_HOTKEY handed to Form1.WndProc.</summary>
    public class HotkeyTests
    {
        /// <summary>
        /// In WM_HOTKEY the wParam carries the id that the combination was registered under, and
        /// that id is what GetKeyId returns.
        /// </summary>
        const int WM_HOTKEY = 0x312;
        /// <summary>
        /// Because an id depends only on its combination, this value matches the id Form1 registers
        /// for any ALT+B row.
        /// </summary>
        static readonly int AltB = RegisterKey.GetKeyId("ALT", "B");

        [Fact]
        public void APathRowRunsAndATextRowIsPasted()
        {
            // The script row stores its path with backslashes, in the Windows form the rows use.
            // The text row is not a path, so its content is expected on the clipboard instead.
            Harness.WithMain((form, dialogs) =>
            {
                string dir = Harness.TempDir();
                Harness.AddRow(form, "B", Harness.Script(dir, "b.sh").Replace('/', '\\'));
                Harness.AddRow(form, "C", "some text");
                Harness.Send(form, WM_HOTKEY, AltB);
                // Ran waits up to three seconds for ran.txt to appear, because the script may
                // finish after Send has returned.
                Assert.Equal("b.sh\n", Harness.Ran(dir));
                Harness.Send(form, WM_HOTKEY, RegisterKey.GetKeyId("ALT", "C"));
                Assert.Equal("some text", Clipboard.GetText());
            });
        }

        [Fact]
        public void AWebAddressOrAFolderGoesToTheDesktopsOpenerAndAMissingFileIsReported()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = Harness.TempDir();
                // BROWSER points at a script that appends its arguments to ran.txt. The test takes
                // that script as the desktop's opener for both the web address and the folder.
                Environment.SetEnvironmentVariable("BROWSER", Harness.Executable(Path.Combine(dir, "browser.sh"), "echo \"$@\" >> " + Path.Combine(dir, "ran.txt")));
                try
                {
                    const string address = "http://127.0.0.1:8701/quotes?codes=sh600000";
                    Harness.AddRow(form, "U", address);
                    Harness.AddRow(form, "F", dir.Replace('/', '\\'));
                    Harness.AddRow(form, "M", Path.Combine(dir, "missing.sh").Replace('/', '\\'));
                    Harness.Send(form, WM_HOTKEY, RegisterKey.GetKeyId("ALT", "U"));
                    Assert.Equal(address + "\n", Harness.Ran(dir));
                    Harness.Send(form, WM_HOTKEY, RegisterKey.GetKeyId("ALT", "F"));
                    // Ran returns as soon as the file exists, possibly before the folder's line is
                    // written, so the full text is polled for.
                    Assert.True(Harness.PumpUntil(() => Harness.Ran(dir) == address + "\n" + dir + "\n"));
                    // Neither the address nor the folder may raise a message box.
                    Assert.Empty(dialogs.Texts);
                    Harness.Send(form, WM_HOTKEY, RegisterKey.GetKeyId("ALT", "M"));
                    // The message for a missing file starts with the path as it is stored in the
                    // row.
                    Assert.StartsWith(Path.Combine(dir, "missing.sh").Replace('/', '\\') + "\n", dialogs.All);
                }
                finally
                {
                    // BROWSER is cleared even on failure, so that later tests do not inherit the
                    // script.
                    Environment.SetEnvironmentVariable("BROWSER", null);
                }
            });
        }

        [Fact]
        public void ThePauseKeyStopsTheHotkeysAndResumesThem()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = Harness.TempDir();
                Harness.AddRow(form, "B", Harness.Script(dir, "b.sh").Replace('/', '\\'));
                Harness.Send(form, WM_HOTKEY, RegisterKey.PauseKeyId);
                // The first pause press must show exactly one message, the pause text.
                Assert.Equal("现在您已暂停了快捷手势功能!", dialogs.All);
                Harness.Send(form, WM_HOTKEY, AltB);
                // During the pause ALT+B must run nothing. Here Ran waits its full three seconds
                // and returns "".
                Assert.Equal("", Harness.Ran(dir));
                Harness.Send(form, WM_HOTKEY, RegisterKey.PauseKeyId);
                Assert.Contains("现在您已启用了快捷手势功能!", dialogs.All);
                // Exactly two messages shows that ALT+B pressed while paused produced no message
                // of its own.
                Assert.Equal(2, dialogs.Texts.Count);
                Harness.Send(form, WM_HOTKEY, AltB);
                Assert.Equal("b.sh\n", Harness.Ran(dir));
            });
        }

        [Fact]
        public void SeveralRowsOpenTheChooserAndTheChoiceComesFirstNextTime()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = Harness.TempDir();
                Harness.AddRow(form, "B", Harness.Script(dir, "older.sh").Replace('/', '\\'));
                DataRowView newer = Harness.AddRow(form, "B", Harness.Script(dir, "newer.sh").Replace('/', '\\'));
                // The third row is disabled, so the chooser must leave it out.
                Harness.AddRow(form, "B", "disabled", "0");
                foreach (DataRow row in ((DataTable)Harness.Get(form, "m_dtShortcutKey")).Rows)
                {
                    // Stamping newer.sh with the later date makes the expected order newest first:
                    // newer.sh, then older.sh.
                    row["lastTime"] = row["Do"].ToString().Contains("newer") ? "2026-01-02 00:00:00" : "2026-01-01 00:00:00";
                }
                Harness.Click(form, "btnSave");

                string[] listed = null;
                Harness.WhenShown<ShortcutKeyChoiceFrm>(chooser =>
                {
                    DataGridView grid = Harness.Controls(chooser).OfType<DataGridView>().First();
                    listed = grid.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem)["Do"].ToString()).ToArray();
                    // Picking the second listed row, older.sh, and calling choose should run it
                    // and stamp it as most recent.
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    Harness.Call(chooser, "choose");
                });
                Harness.Send(form, WM_HOTKEY, AltB);
                Assert.Equal(new[] { "newer.sh", "older.sh" }, listed.Select(System.IO.Path.GetFileName));
                Assert.Equal("older.sh\n", Harness.Ran(dir));
                // The data file is read without a Save click, so choosing has already written the
                // new lastTime.
                Assert.Contains("older.sh", Harness.Rows("ShortcutKey").OrderByDescending(r => r["lastTime"]).First()["Do"].ToString());

                // A made-up handle is made the foreground window, so the test can check that it is
                // the foreground again once the chooser closes.
                Form1.SetForegroundWindow((IntPtr)4242);
                Harness.WhenShown<ShortcutKeyChoiceFrm>(chooser =>
                {
                    listed = Harness.Lines(Harness.Controls(chooser).OfType<DataGridView>().First());
                    chooser.Close();
                });
                // This time the chooser is closed without a choice. older.sh must be listed first,
                // and saving must keep it the most recent row.
                Harness.Send(form, WM_HOTKEY, AltB);
                Assert.Equal((IntPtr)4242, Form1.GetForegroundWindow());
                Assert.Contains("older.sh", listed[0]);
                Harness.Click(form, "btnSave");
                Assert.Contains("older.sh", Harness.Rows("ShortcutKey").OrderByDescending(r => r["lastTime"]).First()["Do"].ToString());
            });
        }

        [Fact]
        public void AHotkeyWhileAListIsOpenClosesTheListAndTheNewChooserWaitsForAChoice()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = Harness.TempDir();
                Harness.AddRow(form, "B", Harness.Script(dir, "one.sh").Replace('/', '\\'));
                Harness.AddRow(form, "B", Harness.Script(dir, "two.sh").Replace('/', '\\'));
                ShortcutKeyChoiceFrm list = null;
                bool stayed = false;
                Harness.WhenShown<ShortcutKeyChoiceFrm>(shown =>
                {
                    list = shown;
                    // A second handler waits for a ShortcutKeyChoiceFrm other than the open list.
                    // It pumps for half a second to see whether the new chooser stays open, and
                    // only then makes the choice.
                    Harness.WhenShown(f => f is ShortcutKeyChoiceFrm && f != list, chooser =>
                    {
                        Harness.Pump(500);
                        stayed = chooser.Visible;
                        Harness.Call(chooser, "choose");
                    });
                    // ALT+B is sent while the list opened by ALT+G is still showing.
                    Harness.Send(form, WM_HOTKEY, AltB);
                });
                // ALT+G is one of the built-in rows that a first start adds, and it opens the
                // list.
                Harness.Send(form, WM_HOTKEY, RegisterKey.GetKeyId("ALT", "G"));
                Assert.True(list.IsDisposed);
                Assert.True(stayed);
                // Only one of the two scripts may run, and only once.
                Assert.Matches("^(one|two).sh\n$", Harness.Ran(dir));
            });
        }

        [Fact]
        public void TheChooserTakesThePointerOrOpensWhereThePointerIs()
        {
            Harness.WithMain((form, dialogs) =>
            {
                Harness.AddRow(form, "B", "one");
                Harness.AddRow(form, "B", "two");
                Cursor.Position = new Point(50, 60);
                bool pointerOnChooser = false;
                // When the hotkey arrives through WndProc, the test checks only that the pointer
                // ends inside the chooser. Disposing the timer stops the handler if no chooser
                // appeared.
                using (Harness.WhenShown<ShortcutKeyChoiceFrm>(chooser => { pointerOnChooser = chooser.Bounds.Contains(Cursor.Position); chooser.Close(); }))
                {
                    Harness.Send(form, WM_HOTKEY, AltB);
                }
                Assert.True(pointerOnChooser);

                Point at = Point.Empty;
                Cursor.Position = new Point(50, 60);
                using (Harness.WhenShown<ShortcutKeyChoiceFrm>(chooser => { at = chooser.Location; chooser.Close(); }))
                {
                    // When shortcutKey is called directly with the table and the combination, the
                    // chooser's top-left corner must be exactly at the pointer.
                    form.shortcutKey((DataTable)Harness.Get(form, "m_dtShortcutKey"), "ALT", "B");
                }
                Assert.Equal(new Point(50, 60), at);
            });
        }

        [Fact]
        public void ADisabledRowAloneDoesNothing()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = Harness.TempDir();
                Harness.AddRow(form, "B", Harness.Script(dir, "b.sh").Replace('/', '\\'), "0");
                Harness.Send(form, WM_HOTKEY, AltB);
                // A combination whose only row is disabled runs nothing, and Ran waits its full
                // three seconds to confirm it.
                Assert.Equal("", Harness.Ran(dir));
            });
        }

        [Fact]
        public void CopyDataVisibleShowsTheHiddenWindow()
        {
            Harness.WithMain((form, dialogs) =>
            {
                form.Visible = false;
                // WM_COPYDATA (0x4A) carries a COPYDATASTRUCT. Here cbData is the seven characters
                // of "visible" plus a terminating zero, which is 8.
                CommonFun.COPYDATASTRUCT data = new CommonFun.COPYDATASTRUCT { lpData = "visible", cbData = 8 };
                // The structure is copied to unmanaged memory because lParam must point at it.
                // Send calls WndProc directly, so the memory can be freed right after the call
                // returns.
                IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(data));
                Marshal.StructureToPtr(data, ptr, false);
                Harness.Send(form, 0x4A, 0, ptr);
                Marshal.FreeHGlobal(ptr);
                Assert.True(form.Visible);
            });
        }

        [Fact]
        public void KeyIdsDependOnTheCombinationAloneAndStayInRange()
        {
            // The ids cover 3 modifiers times 29 keys (Space, F1, F12 and A to Z), 87 in all. Each
            // id must be distinct and within 1 to 0xBFFF, the range RegisterHotKey accepts for
            // application ids.
            var ids = (from k1 in new[] { "ALT", "CTRL", "WindowsKey" }
                       from k2 in new[] { "Space", "F1", "F12" }.Concat(Enumerable.Range('A', 26).Select(c => ((char)c).ToString()))
                       select RegisterKey.GetKeyId(k1, k2)).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());
            Assert.All(ids, id => Assert.InRange(id, 1, 0xBFFF));
            // Ids 998 and 999 must never be produced for a combination.
            Assert.DoesNotContain(998, ids);
            Assert.DoesNotContain(999, ids);
            Assert.Equal(RegisterKey.GetKeyId("CTRL", "K"), RegisterKey.GetKeyId("CTRL", "K"));
        }

        [Fact]
        public void EachCombinationIsRegisteredOnceAndARefusalIsReported()
        {
            Harness.WithMain((form, dialogs) =>
            {
                Harness.AddRow(form, "B", "one");
                Harness.AddRow(form, "B", "two");
                // Two rows on ALT+B must not raise a refusal, so the combination is registered
                // only once.
                Assert.Empty(dialogs.Texts);
                using (Form other = new Form())
                {
                    // Another window holds ALT+K first. Saving a K row must then show the refusal,
                    // and disposing that window releases ALT+K again.
                    Assert.True(HotKey.RegisterHotKey(other.Handle, 1, HotKey.MOD_ALT, (int)Keys.K));
                    Harness.AddRow(form, "K", "held elsewhere");
                    Assert.Equal("快捷键 ALT+K 已被其他程序占用,无法注册", dialogs.All);
                }
            });
        }
    }
}
