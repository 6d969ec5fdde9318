/*
 * Lays out child controls for the page. OnInit passes the request to each added object. Render
 * writes HIDDEN objects first as bare inputs, then the other objects sorted by Index in one table,
 * then the authorization objects in a second table. Each control gets a header cell with its
 * caption, plus " *" when compulsory, and a data cell; a new row starts when NEW_LINE is set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public class XForm : AComponent
    {
        private List<AComponent> _Objects = new List<AComponent>();
        private List<AComponent> _AuthObjects = new List<AComponent>();
        private List<VContexts> _Depends = new List<VContexts>();

        public string UID_CODE { get; set; }
        public string DbName { get; set; }

        public void AddObject(AComponent objComponent)
        {
            _Objects.Add(objComponent);
        }

        public void AuthObject(AComponent objComponent)
        {
            _AuthObjects.Add(objComponent);
        }

        public void AddXDepend(List<VContexts> objDepends)
        {
            _Depends.AddRange(objDepends);
        }

        public override void OnInit(HttpContext objHttpContext)
        {
            foreach (AComponent objComponent in _Objects)
            {
                objComponent.OnInit(objHttpContext);
            }
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            foreach (AComponent objComponent in _Objects.Where(o => o.STATUS_CODE == "HIDDEN"))
            {
                objComponent.Render(objTextWriter);
            }
            // OrderBy is stable, so controls with an equal Index keep the order in which they were
            // added.
            RenderTable(objTextWriter, _Objects.Where(o => o.STATUS_CODE != "HIDDEN").OrderBy(o => o.Index));
            RenderTable(objTextWriter, _AuthObjects);
        }

        private void RenderTable(HtmlTextWriter objTextWriter, IEnumerable<AComponent> objComponents)
        {
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Table);
            bool bOpen = false;
            foreach (AComponent objComponent in objComponents)
            {
                // The first control always opens a row; NEW_LINE closes the current row and starts
                // the next.
                if (objComponent.NEW_LINE || !bOpen)
                {
                    if (bOpen)
                    {
                        objTextWriter.RenderEndTag();
                    }
                    objTextWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
                    bOpen = true;
                }
                objTextWriter.RenderBeginTag(HtmlTextWriterTag.Th);
                objTextWriter.WriteEncodedText(objComponent.Caption + (objComponent.Compulsory ? " *" : ""));
                objTextWriter.RenderEndTag();
                if (objComponent.COLSPAN > 1)
                {
                    // Each control uses two cells, caption and value, so spanning N controls needs
                    // N*2-1 cells for the value: COLSPAN 3 gives colspan 5.
                    objTextWriter.AddAttribute(HtmlTextWriterAttribute.Colspan, (objComponent.COLSPAN * 2 - 1).ToString());
                }
                objTextWriter.RenderBeginTag(HtmlTextWriterTag.Td);
                // Passes the form's view status, received from Window, down so each child's
                // Editable check uses it.
                objComponent.VIEW_STATUS_CODE = VIEW_STATUS_CODE;
                objComponent.Render(objTextWriter);
                objTextWriter.RenderEndTag();
            }
            // The last row is closed only if one was opened; an empty list renders an empty table.
            if (bOpen)
            {
                objTextWriter.RenderEndTag();
            }
            objTextWriter.RenderEndTag();
        }
    }
}
