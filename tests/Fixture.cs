/*
 * Test helpers built on the SQLite file IXLELIN.db in the working directory, which every test
 * shares, so test parallelization is turned off. Fresh rebuilds the file from the seed script, and
 * Sql and Scalar run statements on short-lived connections. Model builds a UID02133AM for a live
 * block. Page runs UID02133AUI against an in-memory HttpContext and returns the HTML. Click
 * reposts a rendered page by scraping its inputs with Inputs and overriding event and field
 * values. Grid scrapes the first cell of each clickable grid row.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
    public static class Fixture
    {
        public static void Fresh(string cExtraSql = "")
        {
            // File.Delete does not throw when the file is missing, so the first test needs no
            // existing database.
            File.Delete("IXLELIN.db");
            // cExtraSql runs after the seed in the same command, so it can modify the seeded rows.
            Sql(File.ReadAllText("UID02133A.sql") + cExtraSql);
        }

        public static void Sql(string cSql)
        {
            using (SqliteConnection oConnection = new SqliteConnection("Data Source=IXLELIN.db"))
            {
                oConnection.Open();
                SqliteCommand oCommand = oConnection.CreateCommand();
                oCommand.CommandText = cSql;
                oCommand.ExecuteNonQuery();
            }
        }

        public static string Scalar(string cSql)
        {
            using (SqliteConnection oConnection = new SqliteConnection("Data Source=IXLELIN.db"))
            {
                oConnection.Open();
                SqliteCommand oCommand = oConnection.CreateCommand();
                oCommand.CommandText = cSql;
                // Convert.ToString turns a null or DBNull result into "", so an empty SELECT
                // yields "".
                return System.Convert.ToString(oCommand.ExecuteScalar());
            }
        }

        public static UID02133AM Model(string cZZLiveBlock)
        {
            UID02133AM objModel = new UID02133AM();
            objModel.Trans = new StreamContext("IXLELIN");
            // Writeable is set before Initialize so the model can write.
            objModel.Trans.Writeable = true;
            objModel.ZZLiveBlock = cZZLiveBlock;
            // DbName must be set before the live block lookup that reads LOGON_ID.
            XLiveManagement.getInstance().DbName = "IXLELIN";
            objModel.ZZLOGON_ID = XLiveManagement.getInstance()[cZZLiveBlock].getValue("LOGON_ID");
            objModel.Initialize();
            return objModel;
        }

        public static string Page(string cQuery)
        {
            // These AppDomain values let System.Web resolve virtual and physical paths outside a
            // hosted site.
            System.AppDomain.CurrentDomain.SetData(".appVPath", "/");
            System.AppDomain.CurrentDomain.SetData(".appPath", Directory.GetCurrentDirectory() + "/");
            StringWriter oWriter = new StringWriter();
            HttpContext oContext = new HttpContext(new HttpRequest("UID02133A.aspx", "http://127.0.0.1/UID02133A.aspx", cQuery), new HttpResponse(oWriter));
            // Setting Current lets static helpers such as ZZGeneral.XRequest read this request.
            HttpContext.Current = oContext;
            new UID02133AUI().ProcessRequest(oContext);
            return oWriter.ToString();
        }

        public static string Click(string cPage, string cEventArgs, string cEventStatus, params string[] cFields)
        {
            Dictionary<string, string> oFields = Inputs(cPage);
            oFields["ZZEventArgs"] = cEventArgs;
            oFields["ZZEventStatus"] = cEventStatus;
            // cFields holds name/value pairs, for example ("Txt_HANDTBM_HAND_CODE", "S009"), and
            // they override scraped values. An odd count throws on the missing value.
            for (int i = 0; i < cFields.Length; i += 2)
            {
                oFields[cFields[i]] = cFields[i + 1];
            }
            // Values are URL-encoded but keys are not, which is fine for the plain field names
            // used here.
            return Page(string.Join("&", oFields.Select(p => p.Key + "=" + HttpUtility.UrlEncode(p.Value))));
        }

        public static Dictionary<string, string> Inputs(string cPage)
        {
            Dictionary<string, string> oFields = new Dictionary<string, string>();
            // Only self-closed "<input ... />" tags match. Each matched input must carry a value
            // attribute, or the lookup below throws.
            foreach (Match oInput in Regex.Matches(cPage, "<input ([^>]*)/>"))
            {
                Dictionary<string, string> oAttributes = Regex.Matches(oInput.Groups[1].Value, "(\\w+)=\"([^\"]*)\"").Cast<Match>()
                    .ToDictionary(m => m.Groups[1].Value, m => HttpUtility.HtmlDecode(m.Groups[2].Value));
                if (oAttributes.ContainsKey("name"))
                {
                    // A later input with the same name overwrites an earlier one.
                    oFields[oAttributes["name"]] = oAttributes["value"];
                }
            }
            return oFields;
        }

        public static string[] Grid(string cPage)
        {
            // Only rows whose first attribute is onclick match, which leaves out the header row.
            // For example, a row that starts with <td>S002 yields "S002".
            return Regex.Matches(cPage, "<tr onclick[^>]*>\\s*<td>([^<]*)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }
    }
}
