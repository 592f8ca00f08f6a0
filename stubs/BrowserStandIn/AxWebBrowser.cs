// Stand-in for AxSHDocVw (the Internet Explorer ActiveX control, a Windows interop assembly that
// does not exist here), over the same engine as Mono.WebKit.WebBrowser. It draws nothing and runs
// no script.
namespace AxSHDocVw
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Mono.WebKit;

    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

    public delegate void DWebBrowserEvents2_NewWindow2EventHandler(object sender, DWebBrowserEvents2_NewWindow2Event e);

    public class DWebBrowserEvents2_DocumentCompleteEvent
    {
    }

    /// <summary>The handler may hand another browser's Application back in ppDisp to load the popup there.</summary>
    public class DWebBrowserEvents2_NewWindow2Event
    {
        public object ppDisp;
    }

    public class AxWebBrowser : Control, ISupportInitialize
    {
        private readonly BrowserCore core = new BrowserCore();

        public AxWebBrowser()
        {
            this.core.Loaded += delegate
            {
                if (this.DocumentComplete != null)
                    this.DocumentComplete(this, new DWebBrowserEvents2_DocumentCompleteEvent());
            };
            this.core.OpenNewWindow = this.OnNewWindow;
        }

        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;

        public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;

        public AxHost.State OcxState { get; set; }

        public bool RegisterAsBrowser { get; set; }

        /// <summary>The browser's automation object: this control.</summary>
        public object Application => this;

        /// <summary>The current page, both mshtml.HTMLDocument and mshtml.IHTMLDocument3.</summary>
        public object Document => new mshtml.HTMLDocumentStandIn(this.core, this.core.Document);

        public void Navigate(string url)
        {
            this.core.Navigate(url);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void Dispose(bool disposing)
        {
            this.core.Shutdown();
            base.Dispose(disposing);
        }

        private void OnNewWindow(string url)
        {
            DWebBrowserEvents2_NewWindow2Event e = new DWebBrowserEvents2_NewWindow2Event();
            if (this.NewWindow2 != null)
                this.NewWindow2(this, e);
            AxWebBrowser browser = e.ppDisp as AxWebBrowser;
            if (browser != null)
                browser.Navigate(url);
        }
    }
}
