// Stand-in for Internet Explorer's loading engine, shared by Mono.WebKit.WebBrowser (behind
// System.Windows.Forms.WebBrowser) and AxSHDocVw.AxWebBrowser. It fetches, parses (AngleSharp) and
// submits pages and reports each load later on the UI thread, as IE does; it draws nothing and
// runs no script.
namespace Mono.WebKit
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using AngleSharp;
    using AngleSharp.Html.Dom;
    using AngleSharp.Io;
    using Dom = AngleSharp.Dom;

    internal sealed class BrowserCore
    {
        /// <summary>
        /// Names the replacement of the mall's item-admin site (http://127.0.0.1:PORT); requests for
        /// SiteHost go there while the pages keep their own addresses.
        /// </summary>
        public const string SiteSetting = "RMS_ITEM_ADMIN_URL";
        private const string SiteHost = "item.rms.rakuten.co.jp";

        private int loadId;
        private bool shutdown;

        public BrowserCore()
        {
            this.Document = Parse(new MemoryStream(), "about:blank", null);
        }

        public Dom.IDocument Document { get; private set; }

        /// <summary>Raised on the UI thread when a load has finished; the argument is its address.</summary>
        public event Action<string> Loaded;

        /// <summary>Asked to open a link with target="_blank"; without it such a link opens nothing.</summary>
        public Action<string> OpenNewWindow;

        public void Navigate(string url)
        {
            this.Schedule(() => Fetch("GET", url, null, null));
        }

        public void LoadHtml(string html)
        {
            this.Schedule(() => Parse(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(html)), "about:blank", "text/html; charset=utf-8"));
        }

        public void Shutdown()
        {
            this.shutdown = true;
        }

        /// <summary>
        /// A link loads its href (or asks for a new window); a submit button submits its form with
        /// the form's current values. Anything else does nothing, as no script runs.
        /// </summary>
        public void Click(Dom.IElement element)
        {
            IHtmlAnchorElement anchor = element as IHtmlAnchorElement;
            if (anchor != null && anchor.HasAttribute("href"))
            {
                if (anchor.Target == "_blank")
                {
                    if (this.OpenNewWindow != null)
                        this.OpenNewWindow(anchor.Href);
                }
                else
                {
                    this.Navigate(anchor.Href);
                }
                return;
            }
            IHtmlInputElement input = element as IHtmlInputElement;
            if (input != null && input.Type == "submit" && input.Form != null)
            {
                DocumentRequest request = input.Form.GetSubmission(input);
                MemoryStream body = new MemoryStream();
                request.Body.CopyTo(body);
                string method = request.Method.ToString().ToUpperInvariant();
                string contentType = request.Headers.ContainsKey(HeaderNames.ContentType) ? request.Headers[HeaderNames.ContentType] : request.MimeType;
                this.Schedule(() => Fetch(method, request.Target.Href, method == "GET" ? null : body.ToArray(), contentType));
            }
        }

        /// <summary>
        /// The load runs later on the UI thread; a newer navigation makes an older one void. A meta
        /// refresh is followed once the load has been reported and handled.
        /// </summary>
        private void Schedule(Func<Dom.IDocument> load)
        {
            int id = ++this.loadId;
            SynchronizationContext context = SynchronizationContext.Current ?? new System.Windows.Forms.WindowsFormsSynchronizationContext();
            context.Post(delegate
            {
                if (id != this.loadId || this.shutdown)
                    return;
                this.Document = load();
                if (this.Loaded != null)
                    this.Loaded(this.Document.Url);
                if (id == this.loadId && !this.shutdown)
                    this.FollowRefresh();
            }, null);
        }

        private void FollowRefresh()
        {
            Dom.IElement meta = this.Document.QuerySelectorAll("meta[http-equiv]")
                .FirstOrDefault(m => string.Equals(m.GetAttribute("http-equiv"), "refresh", StringComparison.OrdinalIgnoreCase));
            if (meta == null)
                return;
            string content = meta.GetAttribute("content") ?? "";
            int at = content.IndexOf("url=", StringComparison.OrdinalIgnoreCase);
            if (at >= 0)
                this.Navigate(new Uri(new Uri(this.Document.Url), content.Substring(at + 4).Trim()).AbsoluteUri);
        }

        private static Dom.IDocument Fetch(string method, string url, byte[] body, string contentType)
        {
            if (url == "about:blank")
                return Parse(new MemoryStream(), url, null);
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Map(new Uri(url)));
                request.Method = method;
                if (body != null)
                {
                    request.ContentType = contentType;
                    using (Stream stream = request.GetRequestStream())
                        stream.Write(body, 0, body.Length);
                }
                using (WebResponse response = request.GetResponse())
                    return Read(response, url);
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (WebResponse response = ex.Response)
                    return Read(response, url);
            }
            catch (Exception ex)
            {
                return Parse(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(
                    "<html><body>このページは表示できません。" + WebUtility.HtmlEncode(ex.Message) + "</body></html>")), url, "text/html; charset=utf-8");
            }
        }

        private static Uri Map(Uri uri)
        {
            string site = Environment.GetEnvironmentVariable(SiteSetting);
            if (string.IsNullOrEmpty(site) || uri.Host != SiteHost)
                return uri;
            return new Uri(new Uri(site), uri.PathAndQuery);
        }

        private static Dom.IDocument Read(WebResponse response, string url)
        {
            MemoryStream content = new MemoryStream();
            using (Stream stream = response.GetResponseStream())
                stream.CopyTo(content);
            content.Position = 0;
            return Parse(content, url, response.ContentType);
        }

        private static Dom.IDocument Parse(Stream content, string url, string contentType)
        {
            IBrowsingContext context = BrowsingContext.New(Configuration.Default);
            // Off the UI thread, so that AngleSharp's continuations never wait for it.
            return Task.Run(() => context.OpenAsync(response =>
            {
                response.Content(content, true).Address(url);
                if (contentType != null)
                    response.Header(HeaderNames.ContentType, contentType);
            })).Result;
        }
    }
}
