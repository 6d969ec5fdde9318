/*
 * Keeps key/value state across posts in one hidden field. Values are stored under "panel.key" in a
 * VContexts, encoded into Text on render and decoded from the request on init. setValue and
 * getVContexts nest another VContexts, as an encoded string, under a single key.
 */
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class WebPanels : AComponent
    {
        private VContexts _Values = new VContexts();

        public string this[string cPanel, string cKey]
        {
            // this["P1","CODE"] reads and writes the entry "P1.CODE".
            get { return _Values[cPanel + "." + cKey]; }
            set { _Values[cPanel + "." + cKey] = value; }
        }

        public void setValue(string cPanel, string cKey, VContexts objValues)
        {
            this[cPanel, cKey] = objValues.Encode();
        }

        public VContexts getVContexts(string cPanel, string cKey)
        {
            return VContexts.Decode(this[cPanel, cKey]);
        }

        public override void OnInit(HttpContext objHttpContext)
        {
            // Replaces the whole store with the posted data, so values set before OnInit are lost.
            _Values = VContexts.Decode(objHttpContext.Request[Name]);
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            Text = _Values.Encode();
            RenderInput(objTextWriter, "hidden");
        }
    }
}
