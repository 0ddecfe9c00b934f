/*
 * Tests the built-in ALT+G stock row, the stock settings form, the quote list and the price
 * alerts. Most tests run inside a Services scope: its Stocks file holds the served prices, and
 * Requests counts the calls made to it. The last test runs without one. Hotkeys are faked by
 * sending WM_HOTKEY with the id that RegisterKey.GetKeyId gives, and quotes or alerts are read
 * from the grid of the ShortcutKeyChoiceFrm that opens.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using cloudz;
using Xunit;

namespace Quickey.Tests
{
    /// <summary>The built-in stock row (ALT+G), FrmStockSet, the quotes and the alerts.</summary>
    public class StockTests
    {
        const int WM_HOTKEY = 0x312;
        /// <summary>
        /// The id sent with WM_HOTKEY, which the form must map back to ALT+G.
        /// </summary>
        static readonly int AltG = RegisterKey.GetKeyId("ALT", "G");

        /// <summary>
        /// Presses ALT+G, copies the chooser's grid lines and closes it. The using block limits the
        /// hook to this one press, and the method returns null if no chooser appeared.
        /// </summary>
        static string[] quotes(Form1 form)
        {
            string[] lines = null;
            using (Harness.WhenShown<ShortcutKeyChoiceFrm>(chooser =>
            {
                lines = Harness.Lines(Harness.Controls(chooser).OfType<DataGridView>().First());
                chooser.Close();
            }))
            {
                Harness.Send(form, WM_HOTKEY, AltG);
            }
            return lines;
        }

        static void openStockRow(Form1 form)
        {
            // Selects the G row and calls the double-click handler directly, as a user's
            // double-click would.
            Harness.Select(form, r => r["KeyName2"].ToString() == "G");
            Harness.Call(form, "dgvShortcutKey_DoubleClick", null, EventArgs.Empty);
        }

        static DataTable myStock(params string[] codeUpDown)
        {
            DataTable dt = new DataTable("MyStock");
            foreach (string column in new[] { "Code", "UpPrice", "DownPrice" }) dt.Columns.Add(column);
            // Values come in code, up-price, down-price triples; a length that is not a multiple
            // of three throws on the last triple.
            for (int i = 0; i < codeUpDown.Length; i += 3) dt.Rows.Add(codeUpDown[i], codeUpDown[i + 1], codeUpDown[i + 2]);
            // Adding the table to a DataSet lets callers reach dt.DataSet, for example to write it
            // out as XML.
            new DataSet().Tables.Add(dt);
            return dt;
        }

        [Fact]
        public void AltGShowsTheQuotesAndItsEntryAndTheStockRowOpenTheSettings()
        {
            using (new Services())
            {
                Harness.WithMain((form, dialogs) =>
                {
                    form.Hide();
                    // The chooser's link must open the stock settings. The form waits for the
                    // settings' handle, then closes them on their own thread.
                    using (Harness.WhenShown<ShortcutKeyChoiceFrm>(chooser => Harness.Call(chooser, "lnkEntry_LinkClicked", null, null)))
                    {
                        Harness.Send(form, WM_HOTKEY, AltG);
                    }
                    FrmStockSet set = Harness.WaitFor<FrmStockSet>(f => f.IsHandleCreated);
                    Harness.On(set, set.Close);
                    Assert.Equal(new[] { "sh600000 浦发银行 10.50 +0.20", "sz000001 平安银行 11.20 -0.15" }, quotes(form));

                    bool opened = false;
                    using (Harness.WhenShown<FrmStockSet>(f => { opened = true; f.Close(); }))
                    {
                        openStockRow(form);
                    }
                    Assert.True(opened);
                });
            }
        }

        [Fact]
        public void AStockAddedInTheSettingsIsQuotedAndBadRowsAreRefused()
        {
            using (new Services())
            {
                Harness.WithMain((form, dialogs) =>
                {
                    // The file text is kept so the test can check that a refused save leaves it
                    // unchanged.
                    string before = File.ReadAllText(CommonFun.m_pathMyStock);
                    using (Harness.WhenShown<FrmStockSet>(f =>
                    {
                        // Saving a new blank row is refused and gives the first dialog text.
                        Harness.Click(f, "btnNew");
                        Harness.Click(f, "btnSave");
                        DataRow row = ((DataSet)Harness.Get(f, "m_dsStock")).Tables["MyStock"].Rows.Cast<DataRow>().Last();
                        row["Code"] = "sh601318";
                        // A non-numeric up price is also refused, and the file must still match
                        // its earlier text. The numeric 50.5 is then accepted, and the new code
                        // appears in the quotes.
                        row["UpPrice"] = "abc";
                        Harness.Click(f, "btnSave");
                        Assert.Equal(before, File.ReadAllText(CommonFun.m_pathMyStock));
                        row["UpPrice"] = "50.5";
                        Harness.Click(f, "btnSave");
                        f.Close();
                    }))
                    {
                        openStockRow(form);
                    }
                    Assert.Equal(new[] { "股票代码不能为空", "股票 sh601318 的提醒价必须是数字" }, dialogs.Texts);
                    Assert.Contains("sh601318 中国平安 45.10 +0.30", quotes(form));
                });
            }
        }

        [Fact]
        public void AnAlertPriceReachedIsReportedOnceADay()
        {
            using (Services services = new Services())
            {
                // The sz000001 row has no prices, so it never alerts.
                DataTable mine = myStock("sh601318", "45.00", "44.00", "sz000001", "", "");
                Assert.Equal(new[] { "sh601318 中国平安 45.10 已涨到提醒价 45.00" }, CommonFun.Instance.runStockService(mine).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
                // A second run on the same day reports the same rise again as nothing.
                Assert.Empty(CommonFun.Instance.runStockService(mine).Rows);
                // Dropping the price to 43.50, below the 44.00 down price, is still reported the
                // same day, so the daily rule does not hide the other limit.
                File.WriteAllText(services.Stocks, File.ReadAllText(services.Stocks).Replace("45.10", "43.50"));
                Assert.Equal(new[] { "sh601318 中国平安 43.50 已跌到提醒价 44.00" }, CommonFun.Instance.runStockService(mine).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
            }
        }

        [Fact]
        public void TradingHoursAreWeekdayMorningsAndAfternoons()
        {
            DateTime monday = new DateTime(2026, 12, 14);
            // Checks a time of day on the chosen weekday. Both bounds are inclusive: 9:30:00 and
            // 15:00:00 pass, while 11:30:01 and 15:00:01 fail.
            Func<int, int, int, bool> at = (h, m, s) => CommonFun.Instance.checkStockTime(monday.Add(new TimeSpan(h, m, s)));
            Assert.False(at(9, 29, 59));
            Assert.True(at(9, 30, 0));
            Assert.True(at(11, 30, 0));
            Assert.False(at(11, 30, 1));
            Assert.False(at(12, 59, 59));
            Assert.True(at(13, 0, 0));
            Assert.True(at(15, 0, 0));
            Assert.False(at(15, 0, 1));
            // Five days later at 10:00 is refused, even though that hour lies inside the morning
            // session.
            Assert.False(CommonFun.Instance.checkStockTime(monday.AddDays(5).AddHours(10)));
        }

        [Fact]
        public void ThePollPopsUpAnAlertInTradingHoursAndAsksNothingOutside()
        {
            using (Services services = new Services())
            {
                Harness.WithMain((form, dialogs) =>
                {
                    // The served price drops to 1.00 against a 2.00 down price, written with its
                    // schema to the user's stock file.
                    File.WriteAllText(services.Stocks, File.ReadAllText(services.Stocks).Replace("11.20", "1.00"));
                    myStock("sz000001", "", "2.00").DataSet.WriteXml(CommonFun.m_pathMyStock, XmlWriteMode.WriteSchema);
                    string[] alerts = null;
                    using (Harness.WhenShown<ShortcutKeyChoiceFrm>(chooser =>
                    {
                        alerts = Harness.Lines(Harness.Controls(chooser).OfType<DataGridView>().First());
                        chooser.Close();
                    }))
                    {
                        Harness.Call(form, "timerStockService_Tick", null, EventArgs.Empty);
                    }
                    // The outcome depends on the wall clock. Inside trading hours the alert pops
                    // up; outside them the poll must not request /quotes at all.
                    if (CommonFun.Instance.checkStockTime())
                        Assert.Equal(new[] { "sz000001 平安银行 1.00 已跌到提醒价 2.00" }, alerts);
                    else
                        Assert.Equal(0, services.Requests("/quotes"));
                });
            }
        }

        [Fact]
        public void AnUnreachableServiceIsReportedAndTheProgramGoesOn()
        {
            Harness.WithMain((form, dialogs) =>
            {
                // With no service running, the chooser opens with an empty grid and exactly one
                // error dialog.
                Assert.Empty(quotes(form));
                Assert.Equal("网络无法访问或者股票服务出现问题", dialogs.All);
                // The alert check answers an empty table instead of throwing.
                Assert.Empty(CommonFun.Instance.runStockService(myStock("sh600000", "1", "")).Rows);
            });
        }
    }
}
