/*
 * Renders a div of buttons from VContexts rows carrying STATUS_CODE, CAPTION, EVENT_ARGS and
 * EVENT_STATUS. A button appears only when its STATUS_CODE makes it editable in the current view.
 */
using System.Collections.Generic;
using System.Web.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class WebBTNS : AComponent
    {
        public List<VContexts> Buttons { get; } = new List<VContexts>();

        public override void Render(HtmlTextWriter objTextWriter)
        {
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (VContexts oButton in Buttons)
            {
                // Reuses the inherited STATUS_CODE as scratch so Editable can test each button;
                // after rendering it holds the last button's value.
                STATUS_CODE = oButton.getValue("STATUS_CODE");
                if (Editable)
                {
                    RenderButton(objTextWriter, oButton.getValue("CAPTION"), oButton.getValue("EVENT_ARGS"), oButton.getValue("EVENT_STATUS"));
                }
            }
            objTextWriter.RenderEndTag();
        }

        internal static void RenderButton(HtmlTextWriter objTextWriter, string cCaption, string cEventArgs, string cEventStatus)
        {
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Value, cCaption);
            // The click calls the page's ZZPost script with the event args and status; the script
            // fills the hidden fields and submits the form.
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "ZZPost('" + cEventArgs + "','" + cEventStatus + "','')");
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objTextWriter.RenderEndTag();
        }
    }
}
