/*
 * Loads rows from a stored query into a grid and renders them as an HTML table. OnInit reads the
 * live block from the request. AddXWhereClause queues extra filters. Process then asks
 * ZZSQLStatement for a ZZQLite built from USQL_CODE, replays the queued clauses, and runs the
 * resulting SQL. It fills _Wxf with one grid row per result row and stamps each row with a PK_DATA
 * key built from its primary-key columns. Render reads only _Wxf, so it shows nothing until
 * Process has run.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Wxfs;

namespace Ixlelin.Framework.UI
{
    public class WebCellsPanel : AComponent
    {
        /// <summary>
        /// Each entry is {mode, column, value}. Entries are replayed onto the query in the order
        /// added, so they must be added before Process.
        /// </summary>
        private List<string[]> _Clauses = new List<string[]>();
        /// <summary>
        /// Carries columns and rows from Process to Render; Render never touches the database.
        /// </summary>
        private Wxf _Wxf = new Wxf();
        /// <summary>
        /// Set only in OnInit, so Process passes null to ZZSQLStatement if OnInit was not called
        /// first.
        /// </summary>
        private string _ZZLiveBlock;

        public string ZZIXLELIN_EDITION { get; set; }
        public string UID_CODE { get; set; }
        public string USQL_CODE { get; set; } = "";
        public bool IsRender { get; set; }
        public string DbName { get; set; }
        public StreamContext Trans { get; set; }
        public int PageSize { get; set; }
        public VContexts VIEW_STATUS { get; set; } = new VContexts();
        public string ZZEventArgs { get; set; }
        public bool WxfLook_Up { get; set; }
        public string Pointer_Value { get; set; }

        public void AddXWhereClause(string cMode, string cColumn, string cValue)
        {
            _Clauses.Add(new string[] { cMode, cColumn, cValue });
        }

        public override void OnInit(HttpContext objHttpContext)
        {
            _ZZLiveBlock = objHttpContext.Request["ZZLiveBlock"];
        }

        public void Process()
        {
            ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
            objZZSQLStatement.Trans = Trans;
            objZZSQLStatement.UID_CODE = UID_CODE;
            objZZSQLStatement.ZZLiveBlock = _ZZLiveBlock;
            // PageSize is handed over as the row limit of the generated statement.
            objZZSQLStatement.Restrict = PageSize;
            objZZSQLStatement.Process(USQL_CODE);
            ZZQLite objZZQLite = objZZSQLStatement.oZZQLite;
            // Clauses are applied before Make so that they end up in the SQLStatement text read
            // below.
            foreach (string[] cClause in _Clauses)
            {
                objZZQLite.AddXWhereClause(cClause[0], cClause[1], cClause[2]);
            }
            objZZQLite.Make();

            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;
            // Indexed in parallel with AttributeMappings: entry i says whether mapping i is a
            // primary-key column.
            List<bool> bPK_COLUMN = new List<bool>();
            _Wxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
            {
                _Wxf.XDeclare(objAttributeMapping);
                // PK_COLUMN_BIT is read right after getDefault, so it reflects the column just
                // looked up.
                objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                bPK_COLUMN.Add(objZZCOLUMN.PK_COLUMN_BIT);
            }
            _Wxf.XDeclareFinal();
            QueryRows objRows = new QueryRows(Trans);
            objRows.CommandText = objZZQLite.SQLStatement;
            objRows.Open();
            while (!objRows.EOF)
            {
                List<string> cPK_DATA = new List<string>();
                _Wxf.AddNew();
                for (int i = 0; i < objZZQLite.AttributeMappings.Count; i++)
                {
                    AttributeMapping objAttributeMapping = objZZQLite.AttributeMappings[i];
                    // Assumes result column i lines up with mapping i.
                    _Wxf[objAttributeMapping.Name] = objRows[i];
                    if (bPK_COLUMN[i])
                    {
                        // For example, HAND_CODE holding S002 adds the Base64 of the UTF-8 text
                        // "HAND_CODE=S002".
                        cPK_DATA.Add(ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objRows[i]));
                    }
                }
                // Two key columns give "a|b", and a row with no key columns gets an empty PK_DATA.
                _Wxf.PK_DATA = string.Join("|", cPK_DATA);
                // Update closes the row opened by AddNew, so each result row becomes exactly one
                // grid row.
                _Wxf.Update();
                objRows.MoveNext();
            }
            objRows.Close();
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            // Attributes must be added before RenderBeginTag so that they land on the tag being
            // opened.
            objTextWriter.AddAttribute(HtmlTextWriterAttribute.Id, Name);
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Table);
            objTextWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
            {
                objTextWriter.RenderBeginTag(HtmlTextWriterTag.Th);
                objTextWriter.WriteEncodedText(objAttributeMapping.Name);
                objTextWriter.RenderEndTag();
            }
            objTextWriter.RenderEndTag();
            foreach (VContexts oRow in _Wxf.Rows)
            {
                if (Editable)
                {
                    // Clicking the row posts RETRIEVE:PICKUP in VIEW status with this row's
                    // PK_DATA. The writer HTML-encodes the attribute value, so the quotes come out
                    // as entities.
                    objTextWriter.AddAttribute(HtmlTextWriterAttribute.Onclick, "ZZPost('RETRIEVE:PICKUP','VIEW','" + oRow["PK_DATA"] + "')");
                }
                // The row whose key equals Pointer_Value is marked with class ZZPointer as the
                // current record.
                if (oRow["PK_DATA"] == Pointer_Value)
                {
                    objTextWriter.AddAttribute(HtmlTextWriterAttribute.Class, "ZZPointer");
                }
                objTextWriter.RenderBeginTag(HtmlTextWriterTag.Tr);
                foreach (AttributeMapping objAttributeMapping in _Wxf.Columns)
                {
                    objTextWriter.RenderBeginTag(HtmlTextWriterTag.Td);
                    // Cell text is HTML-encoded, and cells follow the same column order as the
                    // header.
                    objTextWriter.WriteEncodedText(oRow[objAttributeMapping.Name]);
                    objTextWriter.RenderEndTag();
                }
                objTextWriter.RenderEndTag();
            }
            objTextWriter.RenderEndTag();
        }
    }
}
