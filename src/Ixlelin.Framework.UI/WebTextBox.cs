/*
 * Text input with an optional onblur script, which is added before the base Render so it lands on
 * the same input tag.
 */
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    public class WebTextBox : AComponent
    {
        public string OnBlurEvents { get; set; } = "";

        public override void Render(HtmlTextWriter objTextWriter)
        {
            if (OnBlurEvents != "")
            {
                objTextWriter.AddAttribute("onblur", OnBlurEvents);
            }
            base.Render(objTextWriter);
        }
    }
}
