/*
 * Tests the screen-corner triggers, the right double-click, right-button gestures and the settings
 * forms for corners and gestures, all driven against a running main form through Harness. The
 * helpers change TriggerCorner rows in the form's in-memory DataSet "m_dsRemind", so those changes
 * act at once without saving. Harness.EditFile changes the stored file instead. Each bound
 * script's name shows up in Harness.Ran(dir), one per line, so the tests count runs from that
 * text. Pointer moves use Cursor.Position, and real clicks go through xdotool. Harness.Pump gives
 * the form's timers time between the steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Quickey.Tests
{
    /// <summary>Screen corners, the right double-click, gestures and their settings forms.</summary>
    public class MouseTests
    {
        /// <summary>
        /// Returns the one TriggerCorner row of the given type from the loaded DataSet. Single
        /// throws when the type is missing or repeated, so each type used here must occur exactly
        /// once.
        /// </summary>
        static DataRow corner(Form1 form, string type)
        {
            return ((DataSet)Harness.Get(form, "m_dsRemind")).Tables["TriggerCorner"].Rows.Cast<DataRow>().Single(r => r["TriggerCornerType"].ToString() == type);
        }

        /// <summary>Sets the loaded corner of this type to press ALT+key2.</summary>
        static DataRow cornerPresses(Form1 form, string type, string key2)
        {
            // The row is edited in place, so the running form sees the new action without a save.
            DataRow row = corner(form, type);
            row["FunType"] = "QUIC_KEY";
            row["KeyName1"] = "ALT";
            row["KeyName2"] = key2;
            return row;
        }

        /// <summary>
        /// Adds a shortcut row on key2 that runs the named script in dir, with its slashes turned
        /// into backslashes. It returns dir so the caller can read back what ran there.
        /// </summary>
        static string script(Form1 form, string dir, string key2, string name)
        {
            Harness.AddRow(form, key2, Harness.Script(dir, name).Replace('/', '\\'));
            return dir;
        }

        [Fact]
        public void GetPositionAnswersEachCornerAndNothingJustOutside()
        {
            // The asserts fix the corner zone: one coordinate must be within 5 pixels of an edge
            // and the other within 10, with 799 as the last pixel of 800. For example, (10,5) and
            // (5,589) count as corners. (6,6) does not, because neither axis is within 5. (11,0)
            // fails because 11 is over 10.
            MouseHelper m = MouseHelper.Instance;
            Assert.Equal("LT", m.getPosition(0, 0, 5, 10, 800, 600));
            Assert.Equal("LT", m.getPosition(10, 5, 5, 10, 800, 600));
            Assert.Equal("RT", m.getPosition(799, 10, 5, 10, 800, 600));
            Assert.Equal("LB", m.getPosition(5, 589, 5, 10, 800, 600));
            Assert.Equal("RB", m.getPosition(794, 599, 5, 10, 800, 600));
            Assert.Equal("OTHER", m.getPosition(11, 0, 5, 10, 800, 600));
            Assert.Equal("OTHER", m.getPosition(6, 6, 5, 10, 800, 600));
            Assert.Equal("OTHER", m.getPosition(799, 11, 5, 10, 800, 600));
            Assert.Equal("OTHER", m.getPosition(400, 300, 5, 10, 800, 600));
        }

        [Fact]
        public void StrokesAreReadAsTheSixGestures()
        {
            // Turns a flat x,y list into Points, so {100,100,40,110} is the stroke (100,100) to
            // (40,110).
            Func<int[], string> read = xy => MouseGestureForm.ReadStroke(Enumerable.Range(0, xy.Length / 2).Select(i => new Point(xy[2 * i], xy[2 * i + 1])).ToList());
            Assert.Equal("Right", read(new[] { 100, 100, 120, 102, 180, 105 }));
            Assert.Equal("Left", read(new[] { 100, 100, 40, 110 }));
            Assert.Equal("Up", read(new[] { 100, 100, 100, 40 }));
            Assert.Equal("Down", read(new[] { 100, 100, 95, 180 }));
            // A down leg followed by a right leg reads as one two-part gesture. The small sideways
            // drift in the single-leg strokes above still reads as one direction.
            Assert.Equal("DownRight", read(new[] { 100, 100, 100, 160, 170, 160 }));
            Assert.Equal("RightDown", read(new[] { 100, 100, 160, 100, 160, 170, 165, 200 }));
            // Up then Left is not among the six gestures, and a 10-by-10 diagonal gives no gesture
            // at all; both answer null.
            Assert.Null(read(new[] { 100, 100, 100, 40, 40, 40 }));
            Assert.Null(read(new[] { 100, 100, 110, 110 }));
        }

        [Fact]
        public void ACornerRunsItsActionOnceAndAgainOnlyAfterThePointerLeft()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = script(form, Harness.TempDir(), "B", "corner.sh");
                DataRow lt = cornerPresses(form, "LT", "B");
                // IsCtrl "False" lets the corner fire with no key held. It is set to "True" later
                // to show that entering then runs nothing.
                lt["IsCtrl"] = "False";
                Cursor.Position = new Point(0, 0);
                Assert.Equal("corner.sh\n", Harness.Ran(dir));
                // Staying in the corner for 1200 ms must not repeat the action. Leaving for 700 ms
                // re-arms it, so the second entry gives exactly two runs.
                Harness.Pump(1200);
                Cursor.Position = new Point(300, 300);
                Harness.Pump(700);
                Cursor.Position = new Point(0, 0);
                Assert.True(Harness.PumpUntil(() => Harness.Ran(dir) == "corner.sh\ncorner.sh\n"));

                lt["IsCtrl"] = "True";
                Cursor.Position = new Point(300, 300);
                Harness.Pump(700);
                Cursor.Position = new Point(0, 0);
                Harness.Pump(1200);
                // With IsCtrl "True" and no key held by the test, the count must still be two.
                Assert.Equal("corner.sh\ncorner.sh\n", Harness.Ran(dir));
            });
        }

        [Fact]
        public void ACornerWithSeveralRowsOpensTheWholeChooserOnTheScreenAndTheCornerAgainClosesIt()
        {
            Harness.WithMain((form, dialogs) =>
            {
                // Two rows on the same key B make the corner's ALT+B ambiguous, so the chooser
                // opens instead of a single action.
                Harness.AddRow(form, "B", "one");
                Harness.AddRow(form, "B", "two");
                cornerPresses(form, "RB", "B")["IsCtrl"] = "False";
                // The corner point is the last pixel of the primary working area. The chooser's
                // bounds must fit inside that same area.
                Rectangle area = Screen.PrimaryScreen.WorkingArea, shown = Rectangle.Empty;
                Point rightBottom = new Point(area.Right - 1, area.Bottom - 1);
                bool closed = false;
                // The callback runs while the chooser is up. It leaves the corner and comes back
                // to trigger it a second time, which must hide the chooser within 3 seconds.
                Harness.WhenShown<ShortcutKeyChoiceFrm>(chooser =>
                {
                    shown = chooser.Bounds;
                    Cursor.Position = new Point(300, 300);
                    Harness.Pump(700);
                    Cursor.Position = rightBottom;
                    closed = Harness.PumpUntil(() => !chooser.Visible, 3000);
                    // On timeout the chooser is closed by hand, so the test ends and fails on
                    // closed rather than hanging.
                    if (!closed) chooser.Close();
                });
                Cursor.Position = rightBottom;
                Assert.True(Harness.PumpUntil(() => closed));
                Assert.True(area.Contains(shown), shown.ToString());
            });
        }

        [Fact]
        public void ARightDoubleClickRunsTheStoredSettingAndACornerWins()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = script(form, Harness.TempDir(), "B", "double.sh");
                script(form, dir, "C", "corner.sh");
                // The MRD row is written to the stored file rather than to the in-memory set.
                Harness.EditFile("TriggerCorner", "TriggerCornerType", "MRD", "FunType", "QUIC_KEY", "KeyName1", "ALT", "KeyName2", "B");
                Cursor.Position = form.PointToScreen(new Point(400, 300));
                // Two right clicks 0.1 s apart make the double-click.
                Harness.Xdotool("mousedown 3 sleep 0.05 mouseup 3 sleep 0.1 mousedown 3 sleep 0.1 mouseup 3");
                Assert.Equal("double.sh\n", Harness.Ran(dir));

                cornerPresses(form, "LT", "C");
                // Moving the form to the origin puts the pointer at (1,1) over it and inside the
                // LT corner zone. The form gets 1200 ms and then 700 ms to settle.
                form.Location = new Point(0, 0);
                Harness.Pump(1200);
                Cursor.Position = new Point(1, 1);
                Harness.Pump(700);
                Harness.Xdotool("mousedown 3 sleep 0.05 mouseup 3 sleep 0.1 mousedown 3 sleep 0.1 mouseup 3");
                Harness.PumpUntil(() => Harness.Ran(dir) != "double.sh\n");
                // The extra 500 ms lets any second run appear before the exact comparison, which
                // needs one corner.sh and no second double.sh.
                Harness.Pump(500);
                Assert.Equal("double.sh\ncorner.sh\n", Harness.Ran(dir));
            });
        }

        [Fact]
        public void AHeldRightButtonRunsTheGestureOfItsStroke()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string dir = script(form, Harness.TempDir(), "B", "gesture.sh");
                Harness.EditFile("MouseGesture", "MouseGestureType", "Right", "FunType", "QUIC_KEY", "KeyName1", "ALT", "KeyName2", "B");
                Cursor.Position = form.PointToScreen(new Point(300, 250));
                // Holding for 0.6 s, moving 100 pixels right and releasing is a Right stroke.
                // Stderr collects the desktop's output until the "flags 0x40" text shows up.
                string desktop = Harness.Stderr(() => Harness.Xdotool("mousedown 3 sleep 0.6 mousemove_relative 100 0 sleep 0.3 mouseup 3"), text => text.Contains("flags 0x40"));
                Assert.Equal("gesture.sh\n", Harness.Ran(dir));
                // The middle button pressed while the gesture opens is released again.
                Assert.Contains("mouse_event(flags 0x20", desktop);
                Assert.Contains("mouse_event(flags 0x40", desktop);

                Cursor.Position = form.PointToScreen(new Point(300, 250));
                // The "--" keeps xdotool from reading -100 as an option. An Up-then-Left stroke is
                // no gesture, so the run count stays at one.
                Harness.Xdotool("mousedown 3 sleep 0.6 mousemove_relative 0 -100 sleep 0.2 mousemove_relative -- -100 0 sleep 0.3 mouseup 3");
                Harness.Pump(1000);
                Assert.Equal("gesture.sh\n", Harness.Ran(dir));
            });
        }

        [Fact]
        public void TheCornerSettingsShowTheStoredOnesAndSaveAChange()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string[] shown = null;
                int listed = 0;
                Harness.WhenShown<TriggerCornerFrm>(f =>
                {
                    // Reads the chosen function of each corner combo in the order LT, LB, RT, RB,
                    // MRD, and compares it below with the stored defaults.
                    shown = new[] { "LT", "LB", "RT", "RB", "MRD" }.Select(c => ((ComboBox)Harness.Get(f, "cbx" + c + "Sel")).SelectedValue.ToString()).ToArray();
                    listed = ((ComboBox)Harness.Get(f, "cbxRBSel")).Items.Count;
                    ((ComboBox)Harness.Get(f, "cbxRBSel")).SelectedValue = "QUIC_KEY";
                    ((ComboBox)Harness.Get(f, "cbxRB1")).Text = "ALT";
                    ((ComboBox)Harness.Get(f, "cbxRB2")).Text = "G";
                    ((CheckBox)Harness.Get(f, "chkRBIsNeedControlKey")).Checked = false;
                    // Saves RB as ALT+G with no control key before closing.
                    Harness.Click(f, "btnSave");
                    f.Close();
                });
                Harness.Click(form, "btnCorner");
                Assert.Equal(new[] { "TASK_VIEW", "QUIC_KEY", "TASKMGR", "SHOW_DESK", "SHOW_DESK" }, shown);
                Assert.Equal(5, listed);
                // The stored file and the form's in-memory row must both carry the new RB action.
                DataRow rb = Harness.Rows("TriggerCorner").Single(r => r["TriggerCornerType"].ToString() == "RB");
                Assert.Equal(new object[] { "QUIC_KEY", "ALT", "G", "False" }, new[] { rb["FunType"], rb["KeyName1"], rb["KeyName2"], rb["IsCtrl"] });
                Assert.Equal("QUIC_KEY", corner(form, "RB")["FunType"]);
            });
        }

        [Fact]
        public void TheGestureSettingsShowTheStoredOnesAndSaveAChange()
        {
            Harness.WithMain((form, dialogs) =>
            {
                string[] shown = null;
                Harness.WhenShown<MouseGestureFrmSet>(f =>
                {
                    // Each entry joins a gesture's function with its second-key text. An empty key
                    // text leaves a trailing space, as in "TASKMGR ".
                    shown = new[] { "Right", "Left", "Up", "Down", "DownRight", "RightDown" }.Select(g => ((ComboBox)Harness.Get(f, "cbx" + g)).SelectedValue + " " + ((ComboBox)Harness.Get(f, "cbx" + g + "2")).Text).ToArray();
                    ((ComboBox)Harness.Get(f, "cbxUp")).SelectedValue = "ClOSE_WIN";
                    Harness.Click(f, "btnSave");
                    f.Close();
                });
                Harness.Click(form, "btnMouseGesture");
                Assert.Equal(new[] { "QUIC_KEY T", "TASKMGR ", "TASK_VIEW ", "SHOW_DESK ", "ClOSE_WIN ", "QUIC_KEY G" }, shown);
                // Only the stored Up row is checked for the new function.
                Assert.Equal("ClOSE_WIN", Harness.Rows("MouseGesture").Single(r => r["MouseGestureType"].ToString() == "Up")["FunType"]);
            });
        }
    }
}
