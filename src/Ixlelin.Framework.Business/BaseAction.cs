/*
 * Base HTTP handler that runs each request in a fixed order: OnInit loads state, Process
 * dispatches the posted event, and Render writes HTML through an HtmlTextWriter over the response.
 * Process splits ZZEventArgs of the form ACTION:CODE and calls the matching virtual hook.
 * Subclasses override the hooks, which are empty by default.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    public class BaseAction : IHttpHandler
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string ZZEventArgs { get; set; }
        public string ZZVIEW_STATUS_CODE { get; set; }

        public bool IsReusable
        {
            // False tells ASP.NET not to reuse an instance across requests, so per-request
            // properties never carry over.
            get { return false; }
        }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            OnInit(objHttpContext);
            Process();
            objHttpContext.Response.ContentType = "text/html";
            HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            Render(objTextWriter);
            objTextWriter.Flush();
        }

        public virtual void OnInit(HttpContext objHttpContext)
        {
        }

        public virtual void Process()
        {
            string cAction = ZZEventArgs ?? "";
            string cCode = "";
            // Splits at the first colon: "RETRIEVE:LOOKUP" gives action RETRIEVE and code LOOKUP,
            // while "SAVE" leaves the code "".
            int i = cAction.IndexOf(':');
            if (i >= 0)
            {
                cCode = cAction.Substring(i + 1);
                cAction = cAction.Substring(0, i);
            }
            switch (cAction)
            {
                // No event, as on a first load, is treated as a retrieve with an empty code.
                case "":
                    OnRetrieve("");
                    break;
                case "RETRIEVE":
                    OnRetrieve(cCode);
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                case "SAVE":
                    // The view status decides between insert and update; with any other status,
                    // SAVE does nothing.
                    if (ZZVIEW_STATUS_CODE == "ADDNEW")
                    {
                        OnAddNew();
                    }
                    else if (ZZVIEW_STATUS_CODE == "UPDATE")
                    {
                        OnUpdate();
                    }
                    break;
                default:
                    // Any unrecognized action reaches OnUserDef with both parts, e.g. "PRINT:A1"
                    // gives "PRINT" and "A1".
                    OnUserDef(cAction, cCode);
                    break;
            }
        }

        public virtual void Render(HtmlTextWriter objTextWriter)
        {
        }

        public virtual void OnRetrieve(string cDefined_Code)
        {
        }

        public virtual void OnDefault()
        {
        }

        public virtual void OnAddNew()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnDelete()
        {
        }

        public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
        {
        }
    }
}
