/*
 * Holds column declarations and a list of rows built one at a time. XDeclareStart clears both
 * lists and XDeclare adds columns. XDeclareFinal or AddNew starts a fresh current row, which the
 * indexer and PK_DATA fill, and Update appends that row to Rows.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class Wxf
    {
        private VContexts _Row = new VContexts();

        public List<AttributeMapping> Columns { get; } = new List<AttributeMapping>();
        public List<VContexts> Rows { get; } = new List<VContexts>();

        public object this[string cName]
        {
            // Reads go through VContexts, so an unset name returns "".
            get { return _Row[cName]; }
            // Values are stored as strings, and Convert.ToString turns null into "".
            set { _Row[cName] = Convert.ToString(value); }
        }

        public string PK_DATA
        {
            get { return _Row["PK_DATA"]; }
            set { _Row["PK_DATA"] = value; }
        }

        public void XDeclareStart()
        {
            Columns.Clear();
            Rows.Clear();
        }

        public void XDeclare(AttributeMapping objAttributeMapping)
        {
            Columns.Add(objAttributeMapping);
        }

        public void XDeclareFinal()
        {
            _Row = new VContexts();
        }

        public void AddNew()
        {
            _Row = new VContexts();
        }

        public void Update()
        {
            // Rows keeps a reference to the row. Call AddNew before filling the next row, or the
            // same object is changed and added again.
            Rows.Add(_Row);
        }
    }
}
