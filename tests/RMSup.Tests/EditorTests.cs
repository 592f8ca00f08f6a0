/*
 * Tests for the product editor's local jobs. These cover reading a saved product back by its
 * number, the error messages for bad numbers, Clear, the radio buttons that enable or disable
 * fields, and the preview. Messages are compared as "title|text" strings. The preview test starts
 * this test assembly as a child process whose Main plays the program: it fills the editor, clicks
 * preview and prints what the preview tab shows.
 */
namespace RMSup.Tests
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>The product editor's own jobs: reading PC data, input checks, clear, preview, form rules.</summary>
    public class EditorTests
    {
        /// <summary>
        /// Reads Text from any named control, so combo boxes such as cBox2重 can be compared
        /// alongside text boxes.
        /// </summary>
        private static string Text(Control form, string name) => Ui.Get<Control>(form, name).Text;

        [Fact]
        public void ReadFromPcDataFillsEveryField()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                Ui.SaveProduct("goods-01", "春のワンピース", "https://image.example/1.jpg", "");
                F_FormEdit edit = Ui.Editor();
                Ui.Get<RadioButton>(edit, "rBtn_DB").Checked = true;
                // The spaces around the number do not stop the lookup, so the number is trimmed
                // before the search.
                Ui.Get<TextBox>(edit, "tB_No").Text = " goods-01 ";
                Ui.Click(edit, "btn_read");
                Assert.Empty(Ui.Messages);
                Assert.Equal(new[] { "goods-01", "A-1", "春のワンピース", "PCキャッチ", "モバイルキャッチ", "1980", "2500", "当店通常価格", "7", "100371" },
                    new[] { "tB01", "tB02", "tB03", "tB04", "tB05", "tB06", "tB07", "cBox2重", "tB13", "tB25" }.Select(n => Text(edit, n)));
                // tB19 and tB20 receive the first image URL passed to SaveProduct and its label
                // "画像1".
                Assert.Equal(new[] { "PC説明", "モバイル説明", "スマホ説明", "販売説明", "https://image.example/1.jpg", "画像1" },
                    new[] { "tB15", "tB16", "tB17", "tB18", "tB19", "tB20" }.Select(n => Text(edit, n)));
                Assert.True(Ui.Get<RadioButton>(edit, "rB_希望価格").Checked);
                Assert.True(Ui.Get<RadioButton>(edit, "gB08_rB1").Checked);
                Assert.True(Ui.Get<RadioButton>(edit, "gB09_rB2").Checked);
                Assert.True(Ui.Get<RadioButton>(edit, "gB10_rB1").Checked);
                Assert.True(Ui.Get<RadioButton>(edit, "gB11_rB1").Checked);
            });
        }

        [Fact]
        public void ReadNumberErrorsAreReported()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                F_FormEdit edit = Ui.Editor();
                TextBox number = Ui.Get<TextBox>(edit, "tB_No");
                Ui.Get<RadioButton>(edit, "rBtn_DB").Checked = true;
                number.Text = "unknown-01";
                Ui.Click(edit, "btn_read");
                // An unknown number gives exactly one message and turns the number box pink.
                Assert.Equal("商品管理番号 検索エラー|指定された商品管理番号が見つかりません。\n番号を確認の上、再度入力してください。", Ui.Messages.Single());
                Assert.Equal(System.Drawing.Color.Pink, number.BackColor);

                // The cases are an empty number, full-width letters, and 33 ASCII characters, each
                // expecting its own reason line.
                foreach (string[] wrong in new[]
                {
                    new[] { "", "　　  →再度入力してください。" },
                    new[] { "ＡＢＣ", "　　  →半角で入力してください。" },
                    new[] { new string('a', 33), "　　  →文字数制限を超えています。" }
                })
                {
                    // Cleared for each case so that Single() sees only this case's message.
                    Ui.Messages.Clear();
                    number.Text = wrong[0];
                    Ui.Click(edit, "btn_read");
                    // A reason is formatted as a header, a bullet naming the field, the indented
                    // reason and a blank line.
                    Assert.Equal("【入力内容に誤りがあります】|▼【読込用】商品管理番号\n" + wrong[1] + "\n\n", Ui.Messages.Single());
                    Assert.Equal(System.Drawing.Color.Pink, number.BackColor);
                }
            });
        }

        [Fact]
        public void ClearEmptiesTheBoxesAndResetsTheChoices()
        {
            Ui.Run(() =>
            {
                Ui.ResetData();
                Ui.SaveProduct("goods-01", "春のワンピース", "https://image.example/1.jpg", "");
                F_FormEdit edit = Ui.Editor();
                Ui.Get<RadioButton>(edit, "rBtn_DB").Checked = true;
                Ui.Get<TextBox>(edit, "tB_No").Text = "goods-01";
                Ui.Click(edit, "btn_read");
                // The price choice is moved off the value read in, to show that Clear puts it
                // back.
                Ui.Get<RadioButton>(edit, "rB_オープン価格").Checked = true;
                Ui.Click(edit, "btn_Clear");
                Assert.All(new[] { "tB01", "tB03", "tB06", "tB13", "tB15", "tB19", "tB25" }, n => Assert.Equal("", Text(edit, n)));
                Assert.Equal("選択してください", Text(edit, "cBox2重"));
                // After Clear, these choices are set: 希望価格 for price, gB08_rB2, gB10_rB2, and the
                // first option of gB09, gB11 and gB13.
                Assert.All(new[] { "rB_希望価格", "gB08_rB2", "gB09_rB1", "gB10_rB2", "gB11_rB1", "gB13_rB1" },
                    n => Assert.True(Ui.Get<RadioButton>(edit, n).Checked, n));
            });
        }

        [Fact]
        public void FormRulesEnableAndDisableTheirFields()
        {
            Ui.Run(() =>
            {
                F_FormEdit edit = Ui.Editor();
                // Open price disables both the reference-price box tB07 and its label combo
                // cBox2重, and 希望価格 enables them again.
                Ui.Get<RadioButton>(edit, "rB_オープン価格").Checked = true;
                Assert.False(Ui.Get<TextBox>(edit, "tB07").Enabled || Ui.Get<ComboBox>(edit, "cBox2重").Enabled);
                Ui.Get<RadioButton>(edit, "rB_希望価格").Checked = true;
                Assert.True(Ui.Get<TextBox>(edit, "tB07").Enabled && Ui.Get<ComboBox>(edit, "cBox2重").Enabled);

                // Choosing gB13_rB3 disables the stock count tB13.
                Ui.Get<RadioButton>(edit, "gB13_rB3").Checked = true;
                Assert.False(Ui.Get<TextBox>(edit, "tB13").Enabled);
                Ui.Get<RadioButton>(edit, "gB13_rB1").Checked = true;
                Assert.True(Ui.Get<TextBox>(edit, "tB13").Enabled);

                // The four date and time pickers stay disabled until gB11_rB2 is checked.
                string[] pickers = { "dTP11", "dTP12", "dTP13", "dTP14" };
                Assert.All(pickers, n => Assert.False(Ui.Get<DateTimePicker>(edit, n).Enabled));
                Ui.Get<RadioButton>(edit, "gB11_rB2").Checked = true;
                Assert.All(pickers, n => Assert.True(Ui.Get<DateTimePicker>(edit, n).Enabled));
                Ui.Get<RadioButton>(edit, "gB11_rB1").Checked = true;
                Assert.All(pickers, n => Assert.False(Ui.Get<DateTimePicker>(edit, n).Enabled));
            });
        }

        /// <summary>
        /// Preview reads the entry assembly's folder, so it runs in a child process started like the
        /// program (this test assembly's Main), which prints what the preview tab holds.
        /// </summary>
        [Fact]
        public void PreviewPutsTheBuiltPageIntoThePreviewTab()
        {
            Ui.Run(() => { });
            // The executable path is quoted so a folder with spaces still reaches the child as one
            // argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RMSup.Tests.exe") + "\" preview");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.StandardOutputEncoding = Encoding.UTF8;
            using (Process child = Process.Start(start))
            {
                string output = child.StandardOutput.ReadToEnd();
                string error = child.StandardError.ReadToEnd();
                child.WaitForExit();
                // On a nonzero exit, the child's error output becomes the assertion message.
                Assert.True(child.ExitCode == 0, error);
                string[] lines = output.Split('\n');
                Assert.Equal("2", lines[0]);
                Assert.Contains("春の新作セール", lines[1]);
                Assert.Contains("※以下のカート画像はダミーのため", lines[1]);
                Assert.Contains("素材：綿100%", lines[1]);
                // The images start with the URL from tB19 and end with an image named sk.JPG.
                Assert.StartsWith("https://image.example/1.jpg ", lines[2]);
                Assert.EndsWith("sk.JPG", lines[2].Trim());
            }
        }

        /// <summary>
        /// Returns 1 unless the only argument is "preview". It then builds the main form and an
        /// editor owned by it, as the program does. It fills the sale text, image and PC
        /// description, clicks preview, and prints three lines for the parent test to check.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length != 1 || args[0] != "preview")
                return 1;
            F_main main = new F_main();
            main.Show();
            F_FormEdit edit = new F_FormEdit(main);
            edit.Show();
            Ui.Get<TextBox>(edit, "tB18").Text = "<b>春の新作セール</b>";
            Ui.Get<TextBox>(edit, "tB19").Text = "https://image.example/1.jpg";
            Ui.Get<TextBox>(edit, "tB15").Text = "<p>素材：綿100%</p>";
            Ui.Click(edit, "btn_Preview");
            WebBrowser webB2 = Ui.Get<WebBrowser>(edit, "webB2");
            // The reads below need webB2.Document, so they wait for the condition that it is no
            // longer null.
            Ui.Pump(() => webB2.Document != null);
            // UTF-8 without a byte-order mark keeps the parent's first line exactly "2".
            Console.OutputEncoding = new UTF8Encoding(false);
            Console.WriteLine(Ui.Get<TabControl>(edit, "tabControl1").SelectedIndex);
            Console.WriteLine(webB2.Document.Body.InnerText.Replace("\n", " "));
            Console.WriteLine(string.Join(" ", webB2.Document.GetElementsByTagName("img").Cast<HtmlElement>().Select(i => i.GetAttribute("src"))));
            return 0;
        }
    }
}
