/*
 * Quick-lookup control: a div holding an option list, a text field named Txt_Quick_Lookup and,
 * when editable, a Lookup button. The button posts RETRIEVE:LOOKUP, which BaseAction.Process
 * routes to OnRetrieve("LOOKUP"). OnInit loads the posted values for both the text field and the
 * option list.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class WebLookup : AComponent
    {
        public WebLookup()
        {
            Name = "Txt_Quick_Lookup";
            // A status of VIEW makes the field and button editable only when the view status is
            // empty or VIEW.
            STATUS_CODE = "VIEW";
        }

        public string UGET_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public WebOption XWebOption { get; set; } = new WebOption();

        public override void OnInit(HttpContext objHttpContext)
        {
            base.OnInit(objHttpContext);
            XWebOption.OnInit(objHttpContext);
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Div);
            XWebOption.Render(objTextWriter);
            RenderInput(objTextWriter, "text");
            if (Editable)
            {
                WebBTNS.RenderButton(objTextWriter, "Lookup", "RETRIEVE:LOOKUP", "VIEW");
            }
            objTextWriter.RenderEndTag();
        }
    }
}
