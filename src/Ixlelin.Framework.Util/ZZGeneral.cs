/*
 * Static helpers for Base64 over UTF-8 text, the configured database name and the current
 * request's values.
 */
using System;
using System.Configuration;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
    public static class ZZGeneral
    {
        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }

        public static string DbName()
        {
            // Falls back to IXLELIN when the DbName setting is absent.
            return ConfigurationManager.AppSettings["DbName"] ?? "IXLELIN";
        }

        public static string XRequest(string cName)
        {
            // A missing parameter gives "" instead of null; HttpContext.Current must be set.
            return HttpContext.Current.Request[cName] ?? "";
        }
    }
}
