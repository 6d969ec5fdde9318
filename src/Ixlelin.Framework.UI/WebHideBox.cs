/*
 * Always a hidden input carrying Text under Name, never read-only.
 */
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    public class WebHideBox : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter)
        {
            RenderInput(objTextWriter, "hidden");
        }
    }
}
