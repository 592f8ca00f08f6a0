// Part of the browser stand-in: the answers Internet Explorer gives where the product editor relies
// on them.
namespace Mono.WebKit
{
    using AngleSharp.Html.Dom;
    using Dom = AngleSharp.Dom;

    internal static class IeDom
    {
        /// <summary>
        /// Attribute names match without case; "checked" and "selected" give "True" or "False",
        /// "value" the current value, and a missing attribute "".
        /// </summary>
        public static string GetAttribute(Dom.IElement element, string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "checked":
                    IHtmlInputElement input = element as IHtmlInputElement;
                    return input != null && input.IsChecked ? "True" : "False";
                case "selected":
                    IHtmlOptionElement option = element as IHtmlOptionElement;
                    return option != null && option.IsSelected ? "True" : "False";
                case "value":
                    if (element is IHtmlInputElement)
                        return ((IHtmlInputElement)element).Value;
                    if (element is IHtmlTextAreaElement)
                        return ((IHtmlTextAreaElement)element).Value;
                    if (element is IHtmlOptionElement)
                        return ((IHtmlOptionElement)element).Value;
                    break;
            }
            return element.GetAttribute(name.ToLowerInvariant()) ?? "";
        }

        /// <summary>
        /// Setting checked, selected or value sets that state (a radio unchecks its group, an
        /// option unselects the others of its select).
        /// </summary>
        public static void SetAttribute(Dom.IElement element, string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "checked":
                    if (element is IHtmlInputElement)
                    {
                        ((IHtmlInputElement)element).IsChecked = true;
                        return;
                    }
                    break;
                case "selected":
                    IHtmlOptionElement option = element as IHtmlOptionElement;
                    if (option != null)
                    {
                        IHtmlSelectElement select = option.ParentElement as IHtmlSelectElement;
                        if (select != null && !select.IsMultiple)
                        {
                            foreach (IHtmlOptionElement other in select.Options)
                                other.IsSelected = false;
                        }
                        option.IsSelected = true;
                        return;
                    }
                    break;
                case "value":
                    if (element is IHtmlInputElement)
                    {
                        ((IHtmlInputElement)element).Value = value;
                        return;
                    }
                    if (element is IHtmlTextAreaElement)
                    {
                        ((IHtmlTextAreaElement)element).Value = value;
                        return;
                    }
                    break;
            }
            element.SetAttribute(name.ToLowerInvariant(), value);
        }

        /// <summary>A textarea's text is its value; any other element's is its text content.</summary>
        public static string GetInnerText(Dom.IElement element)
        {
            IHtmlTextAreaElement textarea = element as IHtmlTextAreaElement;
            return textarea != null ? textarea.Value : element.TextContent;
        }

        public static void SetInnerText(Dom.IElement element, string value)
        {
            IHtmlTextAreaElement textarea = element as IHtmlTextAreaElement;
            if (textarea != null)
                textarea.Value = value;
            else
                element.TextContent = value;
        }
    }
}
