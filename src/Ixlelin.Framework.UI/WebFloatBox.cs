/*
 * Number input; step "any" allows decimals and lands on the same input tag.
 */
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    public class WebFloatBox : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter)
        {
            objTextWriter.AddAttribute("step", "any");
            RenderInput(objTextWriter, "number");
        }
    }
}
