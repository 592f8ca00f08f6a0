// Stand-in for mshtml (Internet Explorer's document interfaces, a Windows interop assembly that
// does not exist here): the members the product editor calls, over the browser stand-in's pages.
namespace mshtml
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Mono.WebKit;
    using Dom = AngleSharp.Dom;

    public interface HTMLDocument
    {
        IHTMLElementCollection getElementsByName(string v);
    }

    public interface IHTMLDocument3
    {
        IHTMLElementCollection getElementsByTagName(string v);
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        object item(object name, object index);
    }

    public interface IHTMLElement
    {
        string innerText { get; }

        IHTMLElement parentElement { get; }

        string outerHTML { get; }

        void click();
    }

    public class HTMLDocumentStandIn : HTMLDocument, IHTMLDocument3
    {
        private readonly BrowserCore core;
        private readonly Dom.IDocument document;

        internal HTMLDocumentStandIn(BrowserCore core, Dom.IDocument document)
        {
            this.core = core;
            this.document = document;
        }

        public IHTMLElementCollection getElementsByName(string v)
        {
            return new HTMLElementCollectionStandIn(this.core, this.document.GetElementsByName(v));
        }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            return new HTMLElementCollectionStandIn(this.core, this.document.GetElementsByTagName(v));
        }
    }

    /// <summary>An element; value is the current value, as the editor reads it through dynamic.</summary>
    public class HTMLElementStandIn : IHTMLElement
    {
        private readonly BrowserCore core;
        private readonly Dom.IElement element;

        internal HTMLElementStandIn(BrowserCore core, Dom.IElement element)
        {
            this.core = core;
            this.element = element;
        }

        public string innerText => IeDom.GetInnerText(this.element);

        public IHTMLElement parentElement => this.element.ParentElement == null ? null : new HTMLElementStandIn(this.core, this.element.ParentElement);

        public string outerHTML => this.element.OuterHtml;

        public string value
        {
            get { return IeDom.GetAttribute(this.element, "value"); }
            set { IeDom.SetAttribute(this.element, "value", value); }
        }

        public void click()
        {
            this.core.Click(this.element);
        }
    }

    internal class HTMLElementCollectionStandIn : IHTMLElementCollection
    {
        private readonly List<HTMLElementStandIn> elements;

        public HTMLElementCollectionStandIn(BrowserCore core, IEnumerable<Dom.IElement> elements)
        {
            // The elements are copied into a list when the collection is made, so later changes to
            // the page do not show in it, unlike mshtml's collections, which follow the live page.
            this.elements = elements.Select(e => new HTMLElementStandIn(core, e)).ToList();
        }

        public IEnumerator GetEnumerator()
        {
            return this.elements.GetEnumerator();
        }

        /// <summary>item(n, Missing.Value): the n-th element.</summary>
        public object item(object name, object index)
        {
            // A name that is not an int throws NotSupportedException in this stub, where mshtml's
            // item looks up elements by their name or id.
            if (!(name is int))
                throw new NotSupportedException();
            return this.elements[(int)name];
        }
    }
}
