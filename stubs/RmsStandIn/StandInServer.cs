// Stand-in for the mall's item-admin site and for the licence server (neither can be had here).
// The site part is a small working replacement written from the product editor's own code: it keeps
// items in memory, checks submitted forms, and serves well-formed Japanese pages whose rows sit at
// the indices the editor reads and writes. The licence part refuses every key.
namespace RmsStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Web;

    public class StandInServer
    {
        private const string ShopBid = "261122";
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Dictionary<string, string>> items = new Dictionary<string, Dictionary<string, string>>();
        private int lastNumber = 10000000;

        public StandInServer(string prefix)
        {
            this.Prefix = prefix;
            this.listener.Prefixes.Add(prefix);
        }

        public string Prefix { get; }

        public void Start()
        {
            this.listener.Start();
            Thread thread = new Thread(this.Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Serve()
        {
            // One thread answers every request, so the items need no lock.
            while (this.listener.IsListening)
            {
                HttpListenerContext context = this.listener.GetContext();
                string text = this.Answer(context.Request);
                byte[] body = Encoding.UTF8.GetBytes(text);
                context.Response.ContentType = text.StartsWith("<") ? "text/html; charset=utf-8" : "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private string Answer(HttpListenerRequest request)
        {
            if (request.Url.AbsolutePath == "/license/check")
                return "NG";
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query, Encoding.UTF8);
            if (request.HttpMethod == "POST")
            {
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    query.Add(HttpUtility.ParseQueryString(reader.ReadToEnd(), Encoding.UTF8));
            }
            Dictionary<string, string> form = query.AllKeys.Where(k => k != null).ToDictionary(k => k, k => query.GetValues(k)[0]);
            switch (query["__event"])
            {
                case "RI00_001_101":
                    return Page("商品管理",
                        "<table><tbody>" +
                        "<tr><td><a href=\"vc?__event=RI00_001_004&amp;shop_bid=" + ShopBid + "&amp;detail_sell_type=0\">商品個別登録</a></td></tr>" +
                        "<tr><td><a href=\"vc?__event=RI00_001_003&amp;shop_bid=" + ShopBid + "\">商品個別編集(完全一致)</a></td></tr>" +
                        "</tbody></table>");
                case "RI00_001_004":
                    return ItemForm(new Dictionary<string, string>(), null, "");
                case "RI00_001_005":
                    return this.Register(form);
                case "RI00_001_003":
                    return Page("商品個別編集",
                        "<form method=\"get\" action=\"vc\"><input type=\"hidden\" name=\"__event\" value=\"RI00_001_006\" />" +
                        "<input type=\"hidden\" name=\"shop_bid\" value=\"" + ShopBid + "\" />" +
                        "商品管理番号（商品URL） <input type=\"text\" name=\"mng_number\" value=\"\" /> <input type=\"submit\" value=\"　検索する　\" /></form>");
                case "RI00_001_006":
                    return Page("検索結果", this.items.ContainsKey(form["mng_number"])
                        ? "<p>" + Encode(form["mng_number"]) + "</p><a href=\"vc?__event=RI03_001_002&amp;shop_bid=" + ShopBid + "&amp;mng_number=" + HttpUtility.UrlEncode(form["mng_number"]) + "\">商品情報の変更をする</a>"
                        : "<p>該当する商品はありませんでした。</p>");
                case "RI03_001_002":
                    return this.items.ContainsKey(form["mng_number"])
                        ? ItemForm(this.items[form["mng_number"]], form["mng_number"], "")
                        : Page("商品情報の変更", "<p>エラーが発生しました：該当する商品がありません。</p>");
                case "RI03_001_003":
                    return this.Update(form);
                case "RI00_001_009":
                    return Page("全商品ディレクトリID検索",
                        "<table><tbody><tr><td>ディレクトリID</td><td>ジャンル</td></tr>" +
                        "<tr><td>100371</td><td>レディースファッション</td></tr>" +
                        "<tr><td>551177</td><td>メンズファッション</td></tr>" +
                        "<tr><td>100227</td><td>食品</td></tr></tbody></table>");
            }
            return Page("エラー", "<p>エラーが発生しました：ページが見つかりません。</p>");
        }

        private string Register(Dictionary<string, string> form)
        {
            string number = Value(form, "mng_number");
            List<string[]> errors = Check(form);
            if (number.Length > 32 || number.Any(c => c < 0x21 || c > 0x7e))
                errors.Insert(0, new[] { "商品管理番号（商品URL）", "半角32文字以内で入力してください。" });
            if (errors.Count > 0)
                return ItemForm(form, null, ErrorBlock(errors));
            if (number.Length == 0)
                number = (++this.lastNumber).ToString();
            form["mng_number"] = number;
            this.items[number] = form;
            return Completed(number, "登録");
        }

        private string Update(Dictionary<string, string> form)
        {
            string number = Value(form, "mng_number");
            if (!this.items.ContainsKey(number))
                return Page("商品情報の変更", "<p>エラーが発生しました：該当する商品がありません。</p>");
            List<string[]> errors = Check(form);
            if (errors.Count > 0)
                return ItemForm(form, number, ErrorBlock(errors));
            this.items[number] = form;
            return Completed(number, "変更");
        }

        /// <summary>商品名, 販売価格 and 全商品ディレクトリID are required; price up to 9 digits, ID up to 6.</summary>
        private static List<string[]> Check(Dictionary<string, string> form)
        {
            List<string[]> errors = new List<string[]>();
            if (Value(form, "item_name").Trim().Length == 0)
                errors.Add(new[] { "商品名【必須】", "商品名を入力してください。" });
            if (!Digits(Value(form, "price"), 9))
                errors.Add(new[] { "販売価格【必須】", "半角数字9桁以内で入力してください。" });
            if (!Digits(Value(form, "genre_id"), 6))
                errors.Add(new[] { "全商品ディレクトリID 【必須】", "半角数字6桁以内で入力してください。" });
            return errors;
        }

        private static bool Digits(string s, int max)
        {
            return s.Length > 0 && s.Length <= max && s.All(c => c >= '0' && c <= '9');
        }

        /// <summary>A red heading cell, then per field a red label cell whose next cell's child holds the message.</summary>
        private static string ErrorBlock(List<string[]> errors)
        {
            StringBuilder html = new StringBuilder("<table><tbody><tr><td bgcolor=\"#ff0000\" colspan=\"2\"><font color=\"#ffffff\">入力内容にエラーがあります</font></td></tr>");
            foreach (string[] error in errors)
                html.Append("<tr><td bgcolor=\"#ff0000\">" + error[0] + "</td><td><div><font color=\"#ff0000\">" + error[1] + "</font></div></td></tr>");
            return html.Append("</tbody></table>").ToString();
        }

        private static string Completed(string number, string what)
        {
            return "<html><head><meta charset=\"utf-8\" /><meta http-equiv=\"refresh\" content=\"1;URL=vc?__event=RI00_001_101\" /><title>" + what + "完了</title></head><body>" +
                "<p>商品の" + what + "が完了しました。</p><table><tbody><tr><td bgcolor=\"#ffe8bb\">商品管理番号（商品URL）</td><td><b>" + Encode(number) + "</b></td></tr></tbody></table></body></html>";
        }

        /// <summary>
        /// The new-item form (number null) or an item's edit form, in three sections whose first row
        /// holds an orange cell; every other row is a label cell and a value cell.
        /// </summary>
        private static string ItemForm(Dictionary<string, string> item, string number, string errors)
        {
            StringBuilder html = new StringBuilder(errors);
            html.Append("<form method=\"post\" action=\"vc\" accept-charset=\"utf-8\">");
            html.Append("<input type=\"hidden\" name=\"__event\" value=\"" + (number == null ? "RI00_001_005" : "RI03_001_003") + "\" />");
            html.Append("<input type=\"hidden\" name=\"shop_bid\" value=\"" + ShopBid + "\" />");
            html.Append(Section("基本情報",
                Row("商品管理番号（商品URL）", number == null ? Input("mng_number", item) : Encode(number) + "<input type=\"hidden\" name=\"mng_number\" value=\"" + Encode(number) + "\" />"),
                Row("商品番号", Input("item_number", item)),
                Row("商品名【必須】", TextArea("item_name", item)),
                Row("PC用キャッチコピー", TextArea("catch_copy", item)),
                Row("モバイル用キャッチコピー", TextArea("mobile_catch_copy", item)),
                Row("販売価格【必須】", Input("price", item)),
                Row("表示価格", Radio("display_price_type", "0", item, "r01") + "表示価格 " + Input("display_price", item) +
                    Radio("display_price_type", "1", item, null) + "オープン価格 " +
                    Select("double_price_text", item, new[] { "選択してください", "当店通常価格", "メーカー希望小売価格", "自動選択" }, new[] { "0", "1", "2", "3" })),
                Row("消費税", Pair("tax_flag", item, "0", "消費税別", "1", "消費税込")),
                Row("送料", Radio("postage_flag", "0", item, null) + "送料別 " + Radio("postage_flag", "1", item, null) + "送料込"),
                Row("販売期間指定", Period("sale_stime", item) + " ～ " + Period("sale_etime", item)),
                Row("在庫タイプ", Radio("inventory_type", "1", item, null) + "通常在庫 " + Radio("inventory_type", "2", item, null) + "在庫設定なし " +
                    Radio("inventory_type", "3", item, null) + "項目選択肢別在庫"),
                Row("在庫数  （通常在庫）", "<span>在庫数：" + Encode(Value(item, "inventory")) + "</span> " + Input("inventory", item) +
                    " 残り在庫数 " + Radio("nokori", "0", item, null) + "表示する " + Radio("nokori", "1", item, null) + "表示しない"),
                Row("項目選択肢別在庫", "横軸 " + Input("ha_name", item) + " 縦軸 " + Input("va_name", item) + " 表示形式 " +
                    Radio("inventory_disp_type", "0", item, null) + "表 " + Radio("inventory_disp_type", "1", item, null) + "リスト " +
                    Radio("inventory_disp_type", "2", item, null) + "表示しない"),
                Row("のし対応", Pair("noshi", item, "1", "対応する", "0", "対応しない"))));
            html.Append(Section("商品ページ情報",
                Row("PC用商品説明文", TextArea("pc_description", item)),
                Row("モバイル用商品説明文", TextArea("mobile_description", item)),
                Row("スマートフォン用商品説明文", TextArea("smartphone_description", item)),
                Row("PC用販売説明文", TextArea("sales_description", item)),
                ImageRow(1, item), ImageRow(2, item), ImageRow(3, item)));
            html.Append(Section("全商品登録情報",
                Row("全商品ディレクトリID 【必須】", Input("genre_id", item) +
                    " <a href=\"vc?__event=RI00_001_009&amp;shop_bid=" + ShopBid + "\" target=\"_blank\">ID検索</a>")));
            html.Append("<input type=\"submit\" value=\"" + (number == null ? "　商品を登録する　" : "　商品情報を変更する　") + "\" /></form>");
            return Page(number == null ? "商品個別登録" : "商品情報の変更", html.ToString());
        }

        private static string Section(string title, params string[] rows)
        {
            return "<table border=\"1\"><tbody><tr><td bgcolor=\"#ff6600\" colspan=\"2\">" + title + "</td></tr>" + string.Concat(rows) + "</tbody></table>";
        }

        private static string Row(string label, string value)
        {
            return "<tr><td>" + label + "</td><td>" + value + "</td></tr>";
        }

        private static string ImageRow(int n, Dictionary<string, string> item)
        {
            return Row("商品画像(" + n + ")", "<input type=\"hidden\" name=\"image_no" + n + "\" value=\"" + n + "\" />URL " +
                Input("image_url" + n, item) + " 名称(ALT) " + Input("image_alt" + n, item));
        }

        /// <summary>Two radios in a nested table: the first in cell 0, the second in cell 3.</summary>
        private static string Pair(string name, Dictionary<string, string> item, string value1, string text1, string value2, string text2)
        {
            return "<table><tbody><tr><td>" + Radio(name, value1, item, null) + "</td><td>" + text1 + "</td><td>　</td><td>" +
                Radio(name, value2, item, null) + "</td><td>" + text2 + "</td></tr></tbody></table>";
        }

        /// <summary>Year, month, day, hour and minute selects with two-digit values and an empty first option.</summary>
        private static string Period(string name, Dictionary<string, string> item)
        {
            int year = DateTime.Now.Year;
            return Select(name + "_year", item, Enumerable.Range(year - 5, 11).Select(y => y.ToString()).ToArray(), null) + "年" +
                Select(name + "_month", item, Numbers(1, 12), null) + "月" + Select(name + "_day", item, Numbers(1, 31), null) + "日" +
                Select(name + "_hour", item, Numbers(0, 23), null) + "時" + Select(name + "_min", item, Numbers(0, 59), null) + "分";
        }

        private static string[] Numbers(int from, int to)
        {
            return Enumerable.Range(from, to - from + 1).Select(i => i.ToString("00")).ToArray();
        }

        /// <summary>A select of texts; values are the texts themselves (after an empty option) unless given.</summary>
        private static string Select(string name, Dictionary<string, string> item, string[] texts, string[] values)
        {
            if (values == null)
            {
                texts = new[] { "" }.Concat(texts).ToArray();
                values = texts;
            }
            StringBuilder html = new StringBuilder("<select name=\"" + name + "\">");
            for (int i = 0; i < texts.Length; i++)
                html.Append("<option value=\"" + values[i] + "\"" + (Value(item, name) == values[i] ? " selected=\"selected\"" : "") + ">" + texts[i] + "</option>");
            return html.Append("</select>").ToString();
        }

        private static string Radio(string name, string value, Dictionary<string, string> item, string id)
        {
            return "<input type=\"radio\" name=\"" + name + "\" value=\"" + value + "\"" + (id == null ? "" : " id=\"" + id + "\"") +
                (Value(item, name) == value ? " checked=\"checked\"" : "") + " />";
        }

        private static string Input(string name, Dictionary<string, string> item)
        {
            return "<input type=\"text\" name=\"" + name + "\" value=\"" + Encode(Value(item, name)) + "\" />";
        }

        private static string TextArea(string name, Dictionary<string, string> item)
        {
            return "<textarea name=\"" + name + "\">" + Encode(Value(item, name)) + "</textarea>";
        }

        private static string Value(Dictionary<string, string> item, string name)
        {
            return item.TryGetValue(name, out string value) ? value : "";
        }

        private static string Encode(string s)
        {
            return WebUtility.HtmlEncode(s);
        }

        private static string Page(string title, string body)
        {
            return "<html><head><meta charset=\"utf-8\" /><title>" + title + "</title></head><body><h1>" + title + "</h1>" + body + "</body></html>";
        }
    }
}
