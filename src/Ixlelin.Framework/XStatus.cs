/*
 * Looks up values for a request: a value set through the indexer takes precedence, otherwise the
 * value comes from the HTTP request, or "" when absent.
 */
using System.Collections.Generic;
using System.Web;

namespace Ixlelin.Framework
{
    public class XStatus
    {
        private Dictionary<string, string> _Values = new Dictionary<string, string>();
        private HttpRequest _Request;

        /// <summary>
        /// This must run before any read that misses _Values, because that fallback reads _Request.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            _Request = objHttpContext.Request;
        }

        public string this[string cName]
        {
            get
            {
                string cValue;
                return _Values.TryGetValue(cName, out cValue) ? cValue : _Request[cName] ?? "";
            }
            set { _Values[cName] = value; }
        }
    }
}
