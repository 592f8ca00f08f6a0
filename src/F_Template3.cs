namespace RMSup
{
    using System.Windows.Forms;

    /// <summary>
    /// テンプレートから新規作成 for the mobile description (mode 1, at most 1024 single-byte
    /// characters) and the smartphone description (mode 2, at most 5120), with the product name in
    /// the text.
    /// </summary>
    public class F_Template3 : F_Template
    {
        public F_Template3(TextBox tbox, string goodsName, int mode, Form owner)
            : base(tbox, owner,
                mode == 1 ? "■モバイル用商品説明文" : "■スマートフォン用商品説明文",
                mode == 1 ? MobileLegend(goodsName) : SmartphoneLegend(goodsName),
                mode == 1 ? 1024 : 5120)
        {
        }

        private static string MobileLegend(string goodsName)
        {
            return goodsName + "\r\n" +
                "■商品説明\r\nここに説明を入力してください。\r\n" +
                "■サイズ\r\n\r\n" +
                "■素材\r\n";
        }

        private static string SmartphoneLegend(string goodsName)
        {
            return "<b>" + goodsName + "</b><br />\r\n" +
                "<br />\r\n" +
                "■商品説明<br />\r\nここに説明を入力してください。<br />\r\n" +
                "■サイズ<br />\r\n<br />\r\n" +
                "■素材<br />\r\n";
        }
    }
}
