/*
 * Tests for the editor's template and image-search dialogs. Each check passes a lambda for the
 * dialog type it expects, then clicks the editor button that opens that dialog. It then asserts on
 * the values the lambda captured and on the editor box the dialog fills. A cancel pass comes
 * before each create or select pass, so the test sees both that cancelling leaves the box alone
 * and that confirming writes it.
 */
namespace RMSup.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>The editor's dialogs: templates and the image search in PC data.</summary>
    public class DialogTests
    {
        [Fact]
        public void TemplateButtonsWriteTheirTemplatesIntoTheirBoxes()
        {
            Ui.Run(() =>
            {
                F_FormEdit edit = Ui.Editor();
                // The product name is set first because two of the templates start from it. The
                // third row expects the template to begin with this name, and the fourth expects
                // it in bold.
                Ui.Get<TextBox>(edit, "tB03").Text = "麻のシャツ";
                // Each row holds the button, the editor box it fills, the expected start of the
                // template text, and the expected MaxLength of the dialog's template box (10240
                // for the first two).
                foreach (string[] button in new[]
                {
                    new[] { "btn_Template1", "tB15", "<table", "10240" },
                    new[] { "btn_Template2", "tB18", "<div", "10240" },
                    new[] { "btn_Template3", "tB16", "麻のシャツ\r\n■商品説明", "1024" },
                    new[] { "btn_Template4", "tB17", "<b>麻のシャツ</b>", "5120" }
                })
                {
                    Ui.When<F_Template>(f => Ui.Click(f, "btn_Cancel"));
                    Ui.Click(edit, button[0]);
                    // Cancelling must leave the target box empty.
                    Assert.Equal("", Ui.Get<TextBox>(edit, button[1]).Text);

                    string shown = null;
                    int maxLength = 0;
                    // The text and MaxLength are read before btn_Create is clicked, while the
                    // dialog still shows them.
                    Ui.When<F_Template>(f =>
                    {
                        maxLength = Ui.Get<TextBox>(f, "tB_Template").MaxLength;
                        shown = Ui.Get<TextBox>(f, "tB_Template").Text;
                        Ui.Click(f, "btn_Create");
                    });
                    Ui.Click(edit, button[0]);
                    Assert.StartsWith(button[2], shown);
                    // The box gets exactly the text the dialog showed.
                    Assert.Equal(shown, Ui.Get<TextBox>(edit, button[1]).Text);
                    Assert.Equal(int.Parse(button[3]), maxLength);
                    Assert.True(edit.Visible);
                }
            });
        }

        [Fact]
        public void ImageSearchPutsTheChosenUrlIntoItsBox()
        {
            Ui.Run(() =>
            {
                // With the data reset, the first click finds no saved images, and the dialog's
                // label carries that message.
                Ui.ResetData();
                F_FormEdit edit = Ui.Editor();
                string said = null;
                Ui.When<F_SelectImage>(f => { said = Ui.Get<Label>(f, "label1").Text; f.Close(); });
                Ui.Click(edit, "btnImage1");
                Assert.Equal("PC内データに登録済みの画像がありません。", said);

                // The second product has an empty second image. The expected list below has three
                // rows, so that empty URL is not listed.
                Ui.SaveProduct("goods-01", "春のワンピース", "https://image.example/1.jpg", "https://image.example/1b.jpg");
                Ui.SaveProduct("goods-02", "夏のシャツ", "https://image.example/2.jpg", "");
                foreach (string[] button in new[] { new[] { "btnImage1", "tB19" }, new[] { "btnImage2", "tB21" }, new[] { "btnImage3", "tB23" } })
                {
                    string[] listed = null;
                    Ui.When<F_SelectImage>(f =>
                    {
                        ListView list = Ui.Get<ListView>(f, "lV_Image");
                        // Each row is written as URL, image label and product number. The expected
                        // order is all first images, then the second images.
                        listed = list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text + " " + i.SubItems[2].Text).ToArray();
                        // Row 1 is goods-02's first image, so each target box should receive
                        // 2.jpg.
                        list.Items[1].Selected = true;
                        Ui.Click(f, "btn_Select");
                    });
                    Ui.Click(edit, button[0]);
                    Assert.Equal(new[] { "https://image.example/1.jpg 画像1 goods-01", "https://image.example/2.jpg 画像1 goods-02", "https://image.example/1b.jpg 画像2 goods-01" }, listed);
                    Assert.Equal("https://image.example/2.jpg", Ui.Get<TextBox>(edit, button[1]).Text);
                }

                // Cancelling keeps the URL chosen earlier in tB19.
                Ui.When<F_SelectImage>(f => Ui.Click(f, "btn_Cancel"));
                Ui.Click(edit, "btnImage1");
                Assert.Equal("https://image.example/2.jpg", Ui.Get<TextBox>(edit, "tB19").Text);
            });
        }
    }
}
