/*
 * Builds the full HTML page for a screen. The head holds the title, the styles and the ZZPost
 * script; the body holds a form posting to UID_CODE.aspx with hidden state fields, error messages
 * and the registered components. Each Add method fills one slot and replaces any earlier component
 * there. Components yields the non-null slots in the fixed order panels, toolbar, lookup, form,
 * extra panel. OnInit forwards the request to them, and Render pushes the window's
 * VIEW_STATUS_CODE into each before rendering it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    public class Window
    {
        private AComponent _Panels;
        private AComponent _LookUp;
        private AComponent _WebForm;
        private AComponent _WxfPanel;
        private AComponent _ToolBar;

        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string LOGON_LANG { get; set; }
        public string DbName { get; set; }
        public string UID_CODE { get; set; }
        public string Template { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public XStatus WindowsStatus { get; set; }
        public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

        public void AddPanels(AComponent objComponent)
        {
            _Panels = objComponent;
        }

        public void AddLookUp(AComponent objComponent)
        {
            _LookUp = objComponent;
        }

        public void AddWebForm(AComponent objComponent)
        {
            _WebForm = objComponent;
        }

        public void AddWxfPanel(AComponent objComponent)
        {
            _WxfPanel = objComponent;
        }

        public void AddToolBar(AComponent objComponent)
        {
            _ToolBar = objComponent;
        }

        private IEnumerable<AComponent> Components
        {
            // The order is fixed no matter in which order the Add methods were called.
            get { return new AComponent[] { _Panels, _ToolBar, _LookUp, _WebForm, _WxfPanel }.Where(o => o != null); }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (AComponent objComponent in Components)
            {
                objComponent.OnInit(objHttpContext);
            }
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            objTextWriter.Write("<!DOCTYPE html>");
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Html);
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Head);
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Title);
            objTextWriter.WriteEncodedText(UID_CODE);
            objTextWriter.RenderEndTag();
            objTextWriter.Write("<style>.ZZPointer{background:#ddf}.ZZError{color:red}</style>");
            // ZZPost writes its arguments into the hidden fields ZZEventArgs, ZZEventStatus and
            // ZZEventOpts of the first form and submits it; those fields are emitted by the loop
            // below.
            objTextWriter.Write("<script>function ZZPost(a,s,o){var f=document.forms[0];f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o;f.submit();}</script>");
            objTextWriter.RenderEndTag();
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Body);
            objTextWriter.AddAttribute("method", "post");
            // The form posts back to the page named by UID_CODE, e.g. "HAND01" posts to
            // HAND01.aspx.
            objTextWriter.AddAttribute("action", UID_CODE + ".aspx");
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Form);
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.H3);
            // An empty view status is shown as VIEW, matching AComponent.Editable.
            objTextWriter.WriteEncodedText(UID_CODE + " " + (VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE));
            objTextWriter.RenderEndTag();
            // ZZLiveBlock, the language and the view and stage statuses echo the current values
            // back on the next post. The event fields start empty and are filled by ZZPost.
            // IsPostBack is always 1, so any submit counts as a post back.
            Dictionary<string, string> oFields = new Dictionary<string, string>
            {
                { "ZZLiveBlock", ZZLiveBlock }, { "LOGON_LANG", LOGON_LANG }, { "ZZVIEW_STATUS_CODE", VIEW_STATUS_CODE },
                { "ZZVIEW_STAGEU_CODE", VIEW_STAGEU_CODE }, { "IsPostBack", "1" }, { "ZZEventArgs", "" },
                { "ZZEventStatus", "" }, { "ZZEventStage", "" }, { "ZZEventOpts", "" }
            };
            foreach (KeyValuePair<string, string> oField in oFields)
            {
                WebHideBox objField = new WebHideBox();
                objField.Name = oField.Key;
                objField.Text = oField.Value;
                objField.Render(objTextWriter);
            }
            // Each exception becomes an encoded div with the ZZError class, which the style above
            // shows in red.
            foreach (LogisticException objException in Exceptions)
            {
                objTextWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZError");
                objTextWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                objTextWriter.WriteEncodedText(objException.Name + ": " + objException.Logistic + " " + objException.Refx);
                objTextWriter.RenderEndTag();
            }
            foreach (AComponent objComponent in Components)
            {
                // Overwrites each component's view status; XForm passes it on to its own children.
                objComponent.VIEW_STATUS_CODE = VIEW_STATUS_CODE;
                objComponent.Render(objTextWriter);
            }
            // Closes form, body and html, in that order.
            objTextWriter.RenderEndTag();
            objTextWriter.RenderEndTag();
            objTextWriter.RenderEndTag();
        }
    }
}
