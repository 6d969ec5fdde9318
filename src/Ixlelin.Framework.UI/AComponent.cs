/*
 * Base for form controls: OnInit loads Text from the request field named Name, and Render writes
 * an input element. STATUS_CODE is a comma-separated list of view statuses in which the control is
 * editable. VIEW_STATUS_CODE, set by the container before rendering, is the current status.
 */
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    public class AComponent
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string Caption { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public int COLSPAN { get; set; }
        public int ROWSPAN { get; set; }
        public int Index { get; set; }
        public bool Compulsory { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }

        public virtual void OnInit(HttpContext objHttpContext)
        {
            // A field missing from the request leaves Text unchanged, so a preset value survives
            // the first load.
            string cText = objHttpContext.Request[Name];
            if (cText != null)
            {
                Text = cText;
            }
        }

        public virtual void Render(HtmlTextWriter objTextWriter)
        {
            RenderInput(objTextWriter, "text");
        }

        protected bool Editable
        {
            // Both sides are wrapped in commas to match whole entries, and an empty view counts as
            // VIEW. Example: "ADDNEW,UPDATE" with view "UPDATE" is editable; with view "" it looks
            // for ",VIEW," and is read-only.
            get { return ("," + STATUS_CODE + ",").Contains("," + (VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE) + ","); }
        }

        protected void RenderInput(HtmlTextWriter objTextWriter, string cType)
        {
            // A HIDDEN status forces a hidden input whatever type the caller asked for.
            cType = STATUS_CODE == "HIDDEN" ? "hidden" : cType;
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Type, cType);
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            if (Length > 0)
            {
                objTextWriter.AddAttribute(HtmlTextWriterAttribute.Maxlength, Length.ToString());
                objTextWriter.AddAttribute(HtmlTextWriterAttribute.Size, Length.ToString());
            }
            // Hidden inputs never get readonly.
            if (!Editable && cType != "hidden")
            {
                objTextWriter.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
            }
            // Attributes a subclass added before calling this method also attach to this input
            // tag.
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Input);
            objTextWriter.RenderEndTag();
        }
    }
}
