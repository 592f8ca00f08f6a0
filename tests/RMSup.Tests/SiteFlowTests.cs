/*
 * Tests the editor's register, read, overwrite and directory-ID flows against the item-admin site.
 * Fill puts known values into every field. Register clicks btn_New and waits until the editor is
 * disposed with DialogResult OK. Results are checked twice: on the site as a dictionary keyed by
 * site field name, and in the RegInfo table read through SQLiteDBCommon. Item numbers come from
 * NewNumber, whose static counter is shared by every test in the class.
 */
namespace RMSup.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using mshtml;
    using Xunit;

    /// <summary>
    /// The editor's flows on the item-admin site (the replacement in stubs/): register, read,
    /// overwrite and the directory-ID popup, through webB1's and axWebB2's state machines.
    /// </summary>
    public class SiteFlowTests
    {
        /// <summary>
        /// Both dates fall in the next calendar year, so they lie after now. Their hour and minute
        /// values are not zero, so the split time fields can be told apart.
        /// </summary>
        private static readonly DateTime Start = new DateTime(DateTime.Now.Year + 1, 3, 5, 10, 30, 0);
        private static readonly DateTime End = new DateTime(DateTime.Now.Year + 1, 4, 6, 18, 45, 0);
        private static int items;

        /// <summary>
        /// The time of day plus the counter keeps numbers distinct within a run. For example, the
        /// second call at 14:05:09 gives "t140509-2".
        /// </summary>
        private static string NewNumber() => "t" + DateTime.Now.ToString("HHmmss") + "-" + ++items;

        private static void Set(Control form, string name, string text) => Ui.Get<Control>(form, name).Text = text;

        private static void Check(Control form, params string[] names)
        {
            foreach (string name in names)
                Ui.Get<RadioButton>(form, name).Checked = true;
        }

        private static void Fill(F_FormEdit edit, string number, string name)
        {
            Set(edit, "tB01", number);
            Set(edit, "tB02", "SKU-88");
            Set(edit, "tB03", name);
            Set(edit, "tB04", "PCキャッチ");
            Set(edit, "tB05", "モバイルキャッチ");
            Set(edit, "tB06", "1980");
            Set(edit, "tB07", "2500");
            Set(edit, "cBox2重", "当店通常価格");
            Set(edit, "tB13", "7");
            // Checking gB11_rB2 enables the date pickers set next. tB15 to tB24 then receive "値15"
            // to "値24".
            Check(edit, "rB_希望価格", "gB08_rB1", "gB09_rB2", "gB10_rB1", "gB13_rB1", "gB11_rB2");
            Ui.Get<DateTimePicker>(edit, "dTP11").Value = Start;
            Ui.Get<DateTimePicker>(edit, "dTP12").Value = Start;
            Ui.Get<DateTimePicker>(edit, "dTP13").Value = End;
            Ui.Get<DateTimePicker>(edit, "dTP14").Value = End;
            for (int i = 15; i <= 24; i++)
                Set(edit, "tB" + i, "値" + i);
            Set(edit, "tB25", "100371");
        }

        private static DataTable Saved(string number)
        {
            // The number is passed as a parameter, not spliced into the SQL.
            return new SQLiteDBCommon().ExecuteDataTable("SELECT * FROM RegInfo WHERE GoodsNo = @No", new[] { new SQLiteParameter("@No", number) });
        }

        /// <summary>新規登録 of a filled form, until the form closes on the load after 登録完了.</summary>
        private static void Register(string number, string name)
        {
            F_FormEdit edit = Ui.Editor();
            Fill(edit, number, name);
            Ui.Click(edit, "btn_New");
            // The flow is complete only when the editor form has been disposed.
            Ui.Pump(() => edit.IsDisposed);
            Assert.Equal(DialogResult.OK, edit.DialogResult);
        }

        [Fact]
        public void RegisterSavesTheItemOnTheSiteAndInPcData()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                string number = NewNumber();
                Register(number, "春のワンピース");
                Assert.Equal("登録完了|WebとPC内データへの登録完了", Ui.Messages.Single());
                Dictionary<string, string> item = Ui.Item(number);
                // Site values follow the form. For example, 希望価格 is stored as display_price_type
                // "0", the stock count 7 as inventory, tB19 as image_url1 and tB20 as image_alt1.
                Assert.Equal(new[] { "SKU-88", "春のワンピース", "1980", "0", "2500", "1", "0", "1", "1", "1", "7", "1", "100371", "値19", "値20" },
                    new[] { "item_number", "item_name", "price", "display_price_type", "display_price", "double_price_text", "tax_flag", "postage_flag", "noshi", "inventory_type", "inventory", "nokori", "genre_id", "image_url1", "image_alt1" }.Select(k => item[k]));
                // The sale times are split into year, month, day, hour and minute fields with zero
                // padding. Start's part ends "03 05 10 30".
                Assert.Equal(Start.ToString("yyyy MM dd HH mm") + " " + End.ToString("yyyy MM dd HH mm"),
                    string.Join(" ", new[] { "sale_stime_year", "sale_stime_month", "sale_stime_day", "sale_stime_hour", "sale_stime_min", "sale_etime_year", "sale_etime_month", "sale_etime_day", "sale_etime_hour", "sale_etime_min" }.Select(k => item[k])));
                DataRow row = Saved(number).Rows.Cast<DataRow>().Single();
                Assert.Equal("春のワンピース", row["GoodsName"]);
                // Disp_Price joins the price type, the reference price and its label with commas.
                Assert.Equal("0,2500,当店通常価格", row["Disp_Price"]);
            });
        }

        [Fact]
        public void RegisterWithoutNumberTakesTheNumberTheSiteGives()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                // Registering with an empty number makes the single RegInfo row hold the number
                // the site assigned. Single() requires there to be exactly one row.
                Register("", "番号なし商品");
                DataRow row = new SQLiteDBCommon().ExecuteDataTable("SELECT * FROM RegInfo", new SQLiteParameter[0]).Rows.Cast<DataRow>().Single();
                Assert.Equal("番号なし商品", Ui.Item((string)row["GoodsNo"])["item_name"]);
            });
        }

        [Fact]
        public void RegisterRejectedByTheSiteListsItsMessagesAndSavesNothing()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                string number = NewNumber();
                F_FormEdit edit = Ui.Editor();
                // Four errors are set up: a non-ASCII character appended to the number, an empty
                // name, a price with a letter, and a non-numeric directory ID. The message lists
                // them in a different order from the fields.
                Fill(edit, number + "番", "");
                Set(edit, "tB06", "12a");
                Set(edit, "tB25", "abc");
                Ui.Click(edit, "btn_New");
                Ui.Pump(() => Ui.Messages.Count > 0);
                Assert.Equal("【入力内容に誤りがあります】|" +
                    "▼全商品ディレクトリID 【必須】\n　　  →半角数字6桁以内で入力してください。\n\n" +
                    "▼商品名【必須】\n　　  →商品名を入力してください。\n\n" +
                    "▼商品管理番号（商品URL）\n　　  →半角32文字以内で入力してください。\n\n" +
                    "▼販売価格【必須】\n　　  →半角数字9桁以内で入力してください。\n\n", Ui.Messages.Single());
                Assert.All(new[] { "tB01", "tB03", "tB06", "tB25" }, n => Assert.Equal(Color.Pink, Ui.Get<TextBox>(edit, n).BackColor));
                // Only the fields with errors turn pink. The SKU box tB02 does not.
                Assert.NotEqual(Color.Pink, Ui.Get<TextBox>(edit, "tB02").BackColor);
                // After a rejection the form stays open, and nothing is saved on the site or in PC
                // data.
                Assert.False(edit.IsDisposed);
                Assert.Null(Ui.Item(number));
                Assert.Empty(Saved(number).Rows);
            });
        }

        [Fact]
        public void NormalStockWithoutCountStopsBeforeTheSite()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                string number = NewNumber();
                F_FormEdit edit = Ui.Editor();
                Fill(edit, number, "在庫なし");
                // An empty count with normal stock is stopped locally. The site condition field
                // stays at 90 and btn_New stays enabled, so the user can retry.
                Set(edit, "tB13", "");
                Ui.Click(edit, "btn_New");
                Assert.Equal("|通常在庫数を入れて下さい。", Ui.Messages.Single());
                Assert.Equal(90, Ui.Field(edit, "wbDocCompCondition"));
                Assert.True(Ui.Get<Button>(edit, "btn_New").Enabled);
            });
        }

        [Fact]
        public void ReadFromRmsFillsAFreshFormWithEveryRegisteredValue()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                string number = NewNumber();
                Register(number, "夏のシャツ");
                Ui.Messages.Clear();
                F_FormEdit edit = Ui.Editor();
                Set(edit, "tB_No", number);
                Ui.Click(edit, "btn_read");
                // The read is asynchronous, so the checks wait until the name box is filled.
                Ui.Pump(() => Ui.Get<TextBox>(edit, "tB03").Text.Length > 0);
                Assert.Equal(new[] { number, "SKU-88", "夏のシャツ", "PCキャッチ", "モバイルキャッチ", "1980", "2500", "当店通常価格", "7", "100371" },
                    new[] { "tB01", "tB02", "tB03", "tB04", "tB05", "tB06", "tB07", "cBox2重", "tB13", "tB25" }.Select(n => Ui.Get<Control>(edit, n).Text));
                Assert.Equal(Enumerable.Range(15, 10).Select(i => "値" + i), Enumerable.Range(15, 10).Select(i => Ui.Get<TextBox>(edit, "tB" + i).Text));
                Assert.All(new[] { "rB_希望価格", "gB08_rB1", "gB09_rB2", "gB10_rB1", "gB13_rB1", "gB11_rB2" }, n => Assert.True(Ui.Get<RadioButton>(edit, n).Checked, n));
                // The dates come back through dTP11 and dTP13, and the times through dTP12 and
                // dTP14.
                Assert.Equal(Start.Date, Ui.Get<DateTimePicker>(edit, "dTP11").Value.Date);
                Assert.Equal(Start.TimeOfDay, Ui.Get<DateTimePicker>(edit, "dTP12").Value.TimeOfDay);
                Assert.Equal(End.Date, Ui.Get<DateTimePicker>(edit, "dTP13").Value.Date);
                Assert.Equal(End.TimeOfDay, Ui.Get<DateTimePicker>(edit, "dTP14").Value.TimeOfDay);
                Assert.Empty(Ui.Messages);

                Set(edit, "tB_No", "unknown-99");
                Ui.Click(edit, "btn_read");
                Ui.Pump(() => Ui.Messages.Count > 0);
                // An unknown number on the site gives a different message from the one the PC-data
                // read gives.
                Assert.Equal("商品管理番号エラー|入力した商品管理番号は検索できませんでした。\n再度入力してください。", Ui.Messages.Single());
                Assert.Equal(Color.Pink, Ui.Get<TextBox>(edit, "tB_No").BackColor);
            });
        }

        [Fact]
        public void OverwriteChangesTheItemOnTheSiteAndInPcData()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                string number = NewNumber();
                Register(number, "秋のコート");
                Ui.Messages.Clear();
                F_FormEdit edit = Ui.Editor();
                Fill(edit, number, "秋のコート");
                // Only the price is changed. The site's price and the RegInfo Price column must
                // both become 2480.
                Set(edit, "tB06", "2480");
                Ui.Click(edit, "btn_over");
                Ui.Pump(() => edit.IsDisposed);
                Assert.Equal("登録完了|WebとPC内データへの登録完了", Ui.Messages.Single());
                Assert.Equal("2480", Ui.Item(number)["price"]);
                Assert.Equal("2480", Saved(number).Rows.Cast<DataRow>().Single()["Price"]);

                Ui.Messages.Clear();
                edit = Ui.Editor();
                Set(edit, "tB01", "unknown-99");
                // gB13_rB3 disables the stock count, so the empty tB13 does not stop the flow
                // before the site is searched.
                Check(edit, "gB13_rB3");
                Ui.Click(edit, "btn_over");
                Ui.Pump(() => Ui.Messages.Count > 0);
                Assert.Equal("|該当番号が見つかりません。", Ui.Messages.Single());
                Assert.Null(Ui.Item("unknown-99"));
            });
        }

        [Fact]
        public void DirectoryIdSelectionOpensThePopupAndTakesTheGenreId()
        {
            Ui.Run(() =>
            {
                F_FormEdit edit = Ui.Editor();
                Ui.Click(edit, "btn_dID");
                F_NewWindow popup = null;
                // The popup counts as ready once its document has the directory-ID search heading.
                Ui.Pump(() => (popup = Application.OpenForms.OfType<F_NewWindow>().FirstOrDefault()) != null
                    && ((IHTMLDocument3)popup.axWeb1.Document).getElementsByTagName("h1").Cast<IHTMLElement>().Any(h => h.innerText == "全商品ディレクトリID検索"));

                // What the popup's script does on a choice: write the ID into the opener's form.
                AxSHDocVw.AxWebBrowser opener = (AxSHDocVw.AxWebBrowser)Ui.Field(edit, "axWebB2");
                // The opener's genre_id input is found by name. Setting its value must be mirrored
                // into tB25.
                dynamic genreId = ((HTMLDocument)opener.Document).getElementsByName("genre_id").item(0, Missing.Value);
                genreId.value = "551177";
                // The popup is closed before the check. Its closing must leave tB25 holding the
                // new ID and raise no message.
                popup.Close();
                Assert.Equal("551177", Ui.Get<TextBox>(edit, "tB25").Text);
                Assert.Empty(Ui.Messages);
            });
        }
    }
}
