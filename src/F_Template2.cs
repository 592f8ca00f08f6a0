/*
 * Supplies F_Template with the sales-description caption, a centred HTML catch-copy block and the
 * same 10240-character limit as the product description.
 */
namespace RMSup
{
    using System.Windows.Forms;

    /// <summary>
    /// テンプレートから新規作成 for the PC sales description (tB18).
    /// </summary>
    public class F_Template2 : F_Template
    {
        /// <summary>
        /// Two placeholder lines for the user to replace.
        /// </summary>
        private const string SaleLegend =
            "<div style=\"width:100%; text-align:center;\">\r\n" +
            "<font size=\"5\" color=\"#cc0000\"><b>ここにキャッチコピーを入力してください</b></font><br />\r\n" +
            "<font size=\"3\">ここに商品の特長を入力してください。</font>\r\n" +
            "</div>";

        public F_Template2(TextBox tbox, Form owner)
            : base(tbox, owner, "■PC用販売説明文", SaleLegend, 10240)
        {
        }
    }
}
