/*
 * Drop-down of value/caption pairs kept in insertion order. Text holds the selected value and is
 * loaded from the request by the inherited OnInit. With a HIDDEN status the control renders a
 * hidden input instead.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    public class WebOption : AComponent
    {
        private List<KeyValuePair<string, string>> _Options = new List<KeyValuePair<string, string>>();

        public void Add(string cValue, string cCaption)
        {
            _Options.Add(new KeyValuePair<string, string>(cValue, cCaption));
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            if (STATUS_CODE == "HIDDEN")
            {
                // An empty hidden value defaults to the first option's key, so a value is posted
                // whenever options exist.
                if (Text == "" && _Options.Count > 0)
                {
                    Text = _Options[0].Key;
                }
                RenderInput(objTextWriter, "hidden");
                return;
            }
            // The select is built directly rather than through RenderInput, so it gets no
            // readonly, maxlength or size.
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Name, Name);
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Select);
            foreach (KeyValuePair<string, string> oOption in _Options)
            {
                objTextWriter.AddAttribute(HtmlTextWriterAttribute.Value, oOption.Key);
                // Every option whose key equals Text is marked selected.
                if (oOption.Key == Text)
                {
                    objTextWriter.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                }
                objTextWriter.RenderBeginTag(HtmlTextWriterTag.Option);
                objTextWriter.WriteEncodedText(oOption.Value);
                objTextWriter.RenderEndTag();
            }
            objTextWriter.RenderEndTag();
        }
    }
}
