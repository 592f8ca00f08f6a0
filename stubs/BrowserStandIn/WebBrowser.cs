// Stand-in for the engine behind Mono's System.Windows.Forms.WebBrowser (Mono's own has none):
// Mono.WebBrowser.Manager creates Mono.WebKit.WebBrowser from this assembly when
// MONO_BROWSER_ENGINE=webkit. The members Mono's WebBrowser, HtmlDocument, HtmlElement and
// HtmlElementCollection use on the product editor's paths are real; the rest throw
// NotSupportedException. It draws nothing and runs no script.
namespace Mono.WebKit
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Mono.WebBrowser;
    using Mono.WebBrowser.DOM;
    using Dom = AngleSharp.Dom;

#pragma warning disable 67 // events the engine never raises
    public class WebBrowser : IWebBrowser
    {
        private readonly BrowserCore core = new BrowserCore();

        public WebBrowser()
        {
            // A new load first voids the document Mono's WebBrowser keeps, then completes.
            this.core.Loaded += delegate(string url)
            {
                // Both events go out at once, one right after the other within the core's Loaded
                // call, where a real engine reports a load as the page arrives; nothing such as
                // LoadCommited, ProgressChanged or StatusChanged comes between them.
                if (this.LoadStarted != null)
                    this.LoadStarted(this, new LoadStartedEventArgs(url, ""));
                if (this.LoadFinished != null)
                    this.LoadFinished(this, new LoadFinishedEventArgs(url));
            };
        }

        public IDocument Document => new Document(this.core, this.core.Document, null);
        public INavigation Navigation => new Navigation(this.core);
        public bool Initialized => throw new NotSupportedException();
        public bool Offline { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IWindow Window => throw new NotSupportedException();

        /// <summary>
        /// Returns true without making any native view in the handle, where a real engine embeds
        /// its browser window there; Activate, Resize and the focus calls below likewise do
        /// nothing.
        /// </summary>
        public bool Load(IntPtr handle, int width, int height) => true;
        public void Shutdown() => this.core.Shutdown();
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void ExecuteScript(string script) => throw new NotSupportedException();
        public void Render(byte[] data) => throw new NotSupportedException();
        public void Render(string html) => throw new NotSupportedException();
        public void Render(string html, string uri, string contentType) => throw new NotSupportedException();

        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;
    }

    internal class Navigation : INavigation
    {
        private readonly BrowserCore core;

        public Navigation(BrowserCore core)
        {
            this.core = core;
        }

        public void Go(string url) => this.core.Navigate(url);
        public bool CanGoBack => throw new NotSupportedException();
        public bool CanGoForward => throw new NotSupportedException();
        public int HistoryCount => throw new NotSupportedException();
        public bool Back() => throw new NotSupportedException();
        public bool Forward() => throw new NotSupportedException();
        public void Go(int index) => throw new NotSupportedException();
        public void Go(int index, bool relative) => throw new NotSupportedException();
        public void Go(string url, LoadFlags flags) => throw new NotSupportedException();
        public void Home() => throw new NotSupportedException();
        public void Reload() => throw new NotSupportedException();
        /// <summary>
        /// Mono's WebBrowser calls this whenever its form is disabled or hidden (a modal dialog), only
        /// to repaint; the page stays as it is and, as with IE's refresh, no load is reported.
        /// </summary>
        public void Reload(ReloadOption option) { }
        public void Stop() => throw new NotSupportedException();
    }

    internal abstract class Node : INode
    {
        protected readonly BrowserCore core;

        protected Node(BrowserCore core)
        {
            this.core = core;
        }

        public abstract IDocument Owner { get; }
        public abstract INode Parent { get; }
        public abstract INode Next { get; }

        /// <summary>RaiseEvent: no script runs, so firing an event changes nothing.</summary>
        public void FireEvent(string eventName) { }

        public INode AppendChild(INode child) => throw new NotSupportedException();
        public void AttachEventHandler(string eventName, Delegate handler) => throw new NotSupportedException();
        public void AttachEventHandler(string eventName, EventHandler handler) => throw new NotSupportedException();
        public void DetachEventHandler(string eventName, Delegate handler) => throw new NotSupportedException();
        public void DetachEventHandler(string eventName, EventHandler handler) => throw new NotSupportedException();
        public INode InsertBefore(INode newChild, INode refChild) => throw new NotSupportedException();
        public INode RemoveChild(INode child) => throw new NotSupportedException();
        public INode ReplaceChild(INode newChild, INode oldChild) => throw new NotSupportedException();
        public IntPtr AccessibleObject => throw new NotSupportedException();
        public IAttributeCollection Attributes => throw new NotSupportedException();
        public INodeList ChildNodes => throw new NotSupportedException();
        public INode FirstChild => throw new NotSupportedException();
        public INode LastChild => throw new NotSupportedException();
        public string LocalName => throw new NotSupportedException();
        public INode Previous => throw new NotSupportedException();
        public NodeType Type => throw new NotSupportedException();
        public string Value { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public event NodeEventHandler Click;
        public event NodeEventHandler DoubleClick;
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseOver;
        public event NodeEventHandler MouseUp;
        public event NodeEventHandler OnBlur;
        public event NodeEventHandler OnFocus;
    }

    /// <summary>
    /// A page. Mono's HtmlElement.InvokeMember("click") reaches only element.Owner.InvokeScript, so
    /// each element's Owner is a Document that answers for that element (invoker).
    /// </summary>
    internal class Document : Node, IDocument
    {
        private readonly Dom.IDocument document;
        private readonly Dom.IElement invoker;

        public Document(BrowserCore core, Dom.IDocument document, Dom.IElement invoker)
            : base(core)
        {
            this.document = document;
            this.invoker = invoker;
        }

        public override IDocument Owner => this;
        public override INode Parent => null;
        public override INode Next => null;
        public IElement Body => new Element(this.core, this.document.Body);
        public IElement DocumentElement => new Element(this.core, this.document.DocumentElement);

        public IElementCollection GetElementsByTagName(string id) => new ElementCollection(this.core, this.document.GetElementsByTagName(id));

        /// <summary>Clicks the element this document answers for on "eval ('click()');"; runs no other script.</summary>
        public string InvokeScript(string script)
        {
            // Any other script is neither run nor reported as an error, and the result is null in
            // every case, where a real engine returns what the script evaluates to.
            if (this.invoker != null && script == "eval ('click()');")
                this.core.Click(this.invoker);
            return null;
        }

        public IAttribute CreateAttribute(string name) => throw new NotSupportedException();
        public IElement CreateElement(string tagName) => throw new NotSupportedException();
        public IElement GetElement(int x, int y) => throw new NotSupportedException();
        public IElement GetElementById(string id) => throw new NotSupportedException();
        public void Write(string text) => throw new NotSupportedException();
        public IElement Active => throw new NotSupportedException();
        public string ActiveLinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElementCollection Anchors => throw new NotSupportedException();
        public IElementCollection Applets => throw new NotSupportedException();
        public string BackColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string Background { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string Charset { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string Cookie { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IDocumentType DocType => throw new NotSupportedException();
        public string Domain => throw new NotSupportedException();
        public string ForeColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElementCollection Forms => throw new NotSupportedException();
        public IElementCollection Images => throw new NotSupportedException();
        public IDOMImplementation Implementation => throw new NotSupportedException();
        public string LinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElementCollection Links => throw new NotSupportedException();
        public IStylesheetList Stylesheets => throw new NotSupportedException();
        public string Title { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string Url => throw new NotSupportedException();
        public string VisitedLinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IWindow Window => throw new NotSupportedException();

        public event EventHandler LoadStopped;
    }

    internal class Element : Node, IElement
    {
        private readonly Dom.IElement element;

        public Element(BrowserCore core, Dom.IElement element)
            : base(core)
        {
            this.element = element;
        }

        public override IDocument Owner => new Document(this.core, this.element.Owner, this.element);
        public override INode Parent => this.element.ParentElement == null ? null : new Element(this.core, this.element.ParentElement);
        /// <summary>
        /// Walks element siblings only, so text and comment nodes between elements are skipped,
        /// where a DOM node's next sibling can be such a node.
        /// </summary>
        public override INode Next => this.element.NextElementSibling == null ? null : new Element(this.core, this.element.NextElementSibling);
        public IElementCollection All => new ElementCollection(this.core, this.element.QuerySelectorAll("*"));
        public IElementCollection Children => new ElementCollection(this.core, this.element.Children);
        public string TagName => this.element.TagName;
        public string InnerText { get => IeDom.GetInnerText(this.element); set => IeDom.SetInnerText(this.element, value); }

        /// <summary>Only the root's is written (WebBrowser.DocumentText): the page is replaced and its load reported.</summary>
        public string OuterHTML
        {
            get => throw new NotSupportedException();
            set
            {
                if (this.element != this.element.Owner.DocumentElement)
                    throw new NotSupportedException();
                this.core.LoadHtml(value);
            }
        }

        public string GetAttribute(string name) => IeDom.GetAttribute(this.element, name);
        public void SetAttribute(string name, string value) => IeDom.SetAttribute(this.element, name, value);
        public bool HasAttribute(string name) => this.element.HasAttribute(name);
        public IElementCollection GetElementsByTagName(string id) => new ElementCollection(this.core, this.element.GetElementsByTagName(id));

        public IElement AppendChild(IElement child) => throw new NotSupportedException();
        public void Blur() => throw new NotSupportedException();
        public void Focus() => throw new NotSupportedException();
        public void ScrollIntoView(bool alignWithTop) => throw new NotSupportedException();
        public int ClientHeight => throw new NotSupportedException();
        public int ClientWidth => throw new NotSupportedException();
        public Stream ContentStream => throw new NotSupportedException();
        public bool Disabled { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string InnerHTML { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int OffsetHeight => throw new NotSupportedException();
        public int OffsetLeft => throw new NotSupportedException();
        public IElement OffsetParent => throw new NotSupportedException();
        public int OffsetTop => throw new NotSupportedException();
        public int OffsetWidth => throw new NotSupportedException();
        public string OuterText { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int ScrollHeight => throw new NotSupportedException();
        public int ScrollLeft { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int ScrollTop { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int ScrollWidth => throw new NotSupportedException();
        public string Style { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public int TabIndex { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    }

    /// <summary>A fixed list of elements; Mono's HtmlElementCollection only enumerates it.</summary>
    internal class ElementCollection : IElementCollection
    {
        private readonly List<IElement> elements;

        public ElementCollection(BrowserCore core, IEnumerable<Dom.IElement> elements)
        {
            // The elements are copied when the collection is made, so later changes to the page do
            // not show in it, unlike the DOM's live tag-name and children collections.
            this.elements = elements.Select(e => (IElement)new Element(core, e)).ToList();
        }

        public int Count => this.elements.Count;
        public IEnumerator GetEnumerator() => this.elements.GetEnumerator();
        public IElement this[int index] { get => this.elements[index]; set => throw new NotSupportedException(); }

        INode INodeList.this[int index] { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        object IList.this[int index] { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        bool IList.IsFixedSize => throw new NotSupportedException();
        bool IList.IsReadOnly => throw new NotSupportedException();
        bool ICollection.IsSynchronized => throw new NotSupportedException();
        object ICollection.SyncRoot => throw new NotSupportedException();
        int IList.Add(object value) => throw new NotSupportedException();
        void IList.Clear() => throw new NotSupportedException();
        bool IList.Contains(object value) => throw new NotSupportedException();
        int IList.IndexOf(object value) => throw new NotSupportedException();
        void IList.Insert(int index, object value) => throw new NotSupportedException();
        void IList.Remove(object value) => throw new NotSupportedException();
        void IList.RemoveAt(int index) => throw new NotSupportedException();
        void ICollection.CopyTo(Array array, int index) => throw new NotSupportedException();
    }
#pragma warning restore 67
}
