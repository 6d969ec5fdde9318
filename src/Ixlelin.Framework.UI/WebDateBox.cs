/*
 * Renders Text in an HTML date input; browsers expect the value as yyyy-MM-dd.
 */
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    public class WebDateBox : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter)
        {
            RenderInput(objTextWriter, "date");
        }
    }
}
