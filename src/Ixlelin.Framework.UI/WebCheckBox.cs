/*
 * Checkbox whose submitted value is "Y"; any non-empty Text renders it checked.
 */
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    public class WebCheckBox : AComponent
    {
        public override void Render(HtmlTextWriter objTextWriter)
        {
            if (Text != "")
            {
                objTextWriter.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
            }
            // Replaces Text with the submitted value after the checked state has already been
            // decided.
            Text = "Y";
            RenderInput(objTextWriter, "checkbox");
        }
    }
}
