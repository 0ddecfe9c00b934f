/*
 * Tests the built-in ALT+T weather row. The CommonInfo IsSimple value decides whether a hotkey
 * press opens the simple chooser view or the detailed FrmWeather, and each view can switch to the
 * other. The tests also cover saving another city, the error dialogs for an unknown one and the
 * once-a-day forecast cache. The views are touched only through Harness.On or BeginInvoke, which
 * run the code on the view's own thread, and are waited for with WaitForChooser and
 * WaitForWeather.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using cloudz;
using Xunit;

namespace Quickey.Tests
{
    /// <summary>The built-in weather row (ALT+T), FrmWeather and the simple view.</summary>
    public class WeatherTests
    {
        const int WM_HOTKEY = 0x312;
        static readonly int AltT = RegisterKey.GetKeyId("ALT", "T");

        /// <summary>
        /// Returns the form's first grid; First throws if the form has none.
        /// </summary>
        static DataGridView grid(Form form)
        {
            return Harness.Controls(form).OfType<DataGridView>().First();
        }

        static void close(Form form)
        {
            // Closes the form on its own thread, then pumps until it is hidden. The pump's result
            // is not checked.
            Harness.On(form, form.Close);
            Harness.PumpUntil(() => !form.Visible);
        }

        /// <summary>
        /// Changes IsSimple only in memory, which is enough for the next hotkey press.
        /// </summary>
        static void setIsSimple(Form1 form, string isSimple)
        {
            ((DataSet)Harness.Get(form, "m_dsRemind")).Tables["CommonInfo"].Rows[0]["IsSimple"] = isSimple;
        }

        [Fact]
        public void AltTOpensTheViewThatIsSimpleSaysAndEachViewSwitchesToTheOther()
        {
            using (new Services())
            {
                Harness.WithMain((form, dialogs) =>
                {
                    // Only the weather views paint: Mono's drawing is not safe on two threads at once.
                    form.Hide();
                    Harness.Send(form, WM_HOTKEY, AltT);
                    ShortcutKeyChoiceFrm simple = Harness.WaitForChooser();
                    // The default settings give the simple view, titled with city 58367.
                    Assert.Equal("今日天气 58367", simple.Text);
                    string[] today = null;
                    Harness.On(simple, () => today = Harness.Lines(grid(simple)));
                    // The simple view holds one line: today's date with the forecast.
                    Assert.Equal(new[] { DateTime.Now.ToString("yyyy-MM-dd") + " 多云 6~13℃ 东北风3级" }, today);
                    Harness.On(simple, () => Harness.Call(simple, "lnkEntry_LinkClicked", null, null));
                    FrmWeather detail = Harness.WaitForWeather();
                    int days = 0;
                    Harness.On(detail, () => days = grid(detail).Rows.Count);
                    // The detailed view lists three days.
                    Assert.Equal(3, days);
                    // Its simple button hides it and brings the simple view back, which is then
                    // closed.
                    Harness.On(detail, () => Harness.Click(detail, "btnSimple"));
                    Assert.True(Harness.PumpUntil(() => !detail.Visible));
                    close(Harness.WaitForChooser());

                    // IsSimple "0" makes ALT+T open the detailed view directly.
                    setIsSimple(form, "0");
                    Harness.Send(form, WM_HOTKEY, AltT);
                    close(Harness.WaitForWeather());
                });
            }
        }

        [Fact]
        public void DoubleClickAndRunOnTheWeatherRowOpenTheDetailedView()
        {
            using (new Services())
            {
                Harness.WithMain((form, dialogs) =>
                {
                    // Only the weather views paint: Mono's drawing is not safe on two threads at once.
                    form.Hide();
                    // Double-clicking the T row opens the detailed view. The run-action menu item
                    // does the same afterwards.
                    Harness.Select(form, r => r["KeyName2"].ToString() == "T");
                    Harness.Call(form, "dgvShortcutKey_DoubleClick", null, EventArgs.Empty);
                    close(Harness.WaitForWeather());
                    // A second detailed view opens once the first one's ShowDialog has returned.
                    Harness.PumpUntil(() => !(bool)Harness.Get(form, "m_isWeatherOpen"));
                    Harness.Call(form, "执行动作ToolStripMenuItem_Click", null, EventArgs.Empty);
                    close(Harness.WaitForWeather());
                });
            }
        }

        [Fact]
        public void AnotherCitySavedIsShownFromThenOn()
        {
            using (new Services())
            {
                Harness.WithMain((form, dialogs) =>
                {
                    // Only the weather views paint: Mono's drawing is not safe on two threads at once.
                    form.Hide();
                    setIsSimple(form, "0");
                    Harness.Send(form, WM_HOTKEY, AltT);
                    FrmWeather detail = Harness.WaitForWeather();
                    Harness.On(detail, () =>
                    {
                        ((TextBox)Harness.Get(detail, "txtCity")).Text = "54511";
                        ((CheckBox)Harness.Get(detail, "chkSimple")).Checked = true;
                        // Saving sets the new city and the simple flag together. After 200 ms both
                        // must be in the stored CommonInfo row.
                        Harness.Click(detail, "btnSave");
                    });
                    Harness.Pump(200);
                    Assert.Equal(new object[] { "54511", "1" }, new[] { Harness.Rows("CommonInfo")[0]["WeatherCity"], Harness.Rows("CommonInfo")[0]["IsSimple"] });
                    close(detail);
                    // The next ALT+T opens the simple view titled with the newly saved city.
                    Harness.Send(form, WM_HOTKEY, AltT);
                    ShortcutKeyChoiceFrm simple = Harness.WaitForChooser();
                    Assert.Equal("今日天气 54511", simple.Text);
                    close(simple);
                });
            }
        }

        [Fact]
        public void AnUnknownCityShowsTheServiceErrorAndIsNotSaved()
        {
            using (new Services())
            {
                Harness.WithMain((form, dialogs) =>
                {
                    // Only the weather views paint: Mono's drawing is not safe on two threads at once.
                    form.Hide();
                    // The edited file sets an unknown city and the detailed view. The form then
                    // runs its after-save handler.
                    Harness.EditFile("CommonInfo", "StartMin", "0", "WeatherCity", "99999", "IsSimple", "0");
                    Harness.Call(form, "frm_OnSaveSuccess");
                    // Each press adds one error dialog, and after two presses the form must still
                    // be alive.
                    for (int i = 1; i <= 2; i++)
                    {
                        Harness.Send(form, WM_HOTKEY, AltT);
                        Assert.True(Harness.PumpUntil(() => dialogs.Texts.Count == i));
                    }
                    Assert.All(dialogs.Texts, text => Assert.Equal("网络无法访问或者天气服务出现问题", text));
                    Assert.False(form.IsDisposed);

                    Harness.EditFile("CommonInfo", "StartMin", "0", "WeatherCity", "58367");
                    Harness.Call(form, "frm_OnSaveSuccess");
                    Harness.Send(form, WM_HOTKEY, AltT);
                    FrmWeather detail = Harness.WaitForWeather();
                    // Saving the unknown city from an open view gives a third error. The stored
                    // city must stay 58367.
                    detail.BeginInvoke((MethodInvoker)delegate
                    {
                        ((TextBox)Harness.Get(detail, "txtCity")).Text = "99999";
                        Harness.Click(detail, "btnSave");
                    });
                    Assert.True(Harness.PumpUntil(() => dialogs.Texts.Count == 3));
                    Assert.Equal("58367", Harness.Rows("CommonInfo")[0]["WeatherCity"]);
                    close(detail);
                });
            }
        }

        [Fact]
        public void TheViewsAskTheServiceOnceADayForACity()
        {
            using (Services services = new Services())
            {
                Harness.WithMain((form, dialogs) =>
                {
                    // Only the weather views paint: Mono's drawing is not safe on two threads at once.
                    form.Hide();
                    // Two presses ask the service for the city only once.
                    for (int i = 0; i < 2; i++)
                    {
                        Harness.Send(form, WM_HOTKEY, AltT);
                        close(Harness.WaitForChooser());
                    }
                    Assert.Equal(1, services.Requests("/weather/58367"));
                });
            }
        }

        [Fact]
        public void AnAnswerOfAnotherDayIsAskedAgainAndTodaysIsKept()
        {
            DataTable cache = new DataTable();
            foreach (string column in new[] { "cityCode", "data", "lastDate" }) cache.Columns.Add(column);
            // The cache row for 58367 is dated yesterday, so it must not be served as today's.
            cache.Rows.Add("58367", "2000-01-01\t晴\t1℃\t无风\n", DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
            using (new Services())
            {
                // With the service up, the stale entry is fetched again and gives three days.
                Assert.Equal(3, FrmWeather.GetForecast("58367", cache).Rows.Count);
            }
            // With the service gone, today's entry is still read from the cache. The single row is
            // updated to today's date in place, with no second row added.
            Assert.Equal(3, FrmWeather.GetForecast("58367", cache).Rows.Count);
            Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), cache.Rows.Cast<DataRow>().Single()["lastDate"]);
        }
    }
}
