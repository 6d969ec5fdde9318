/*
 * Renders Text as HTML-encoded, read-only text inside a span whose id is Name.
 */
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    public class WebCaption : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter)
        {
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Span);
            objTextWriter.WriteEncodedText(Text);
            objTextWriter.RenderEndTag();
        }
    }
}
