/*
 * Holds one HANDTBM row for the UID02133A panel, with four string columns mapped through
 * AttributeMapping and status, security and audit properties that carry no mapping. The UI layer
 * reads DATA_STATUS_CODE and Exceptions on the copy that the model returns to decide whether to
 * keep it. A fresh instance therefore starts as "Unproven" with an empty exception list. PK_DATA
 * derives a Base64 key string from HAND_CODE alone.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using System.Collections.Generic;

namespace Ixlelin.UserPanel
{
    public class UID02133AE : EntityObject
    {
        public UID02133AE()
        {
        }

        // Key 0
        [AttributeMapping(TableName = "HANDTBM", ColumnName = "HAND_CODE")]
        public string HAND_CODE { get { return _HAND_CODE; } set { _HAND_CODE = value; } }
            /// <summary>
            /// Starts as an empty string, so an entity read before any setter runs returns ""
            /// rather than null, and the same holds for the other mapped columns.
            /// </summary>
            private string _HAND_CODE = "";

        [AttributeMapping(TableName = "HANDTBM", ColumnName = "HAND_NAME01")]
        public string HAND_NAME01 { get { return _HAND_NAME01; } set { _HAND_NAME01 = value; } }
            private string _HAND_NAME01 = "";

        [AttributeMapping(TableName = "HANDTBM", ColumnName = "DIRECT_LINE")]
        public string DIRECT_LINE { get { return _DIRECT_LINE; } set { _DIRECT_LINE = value; } }
            private string _DIRECT_LINE = "";


        [AttributeMapping(TableName = "HANDTBM", ColumnName = "MAIL_ADDR")]
        public string MAIL_ADDR { get { return _MAIL_ADDR; } set { _MAIL_ADDR = value; } }
            private string _MAIL_ADDR = "";

		/// <summary>
		/// This is a public field, not a property. The UI counts it after each model call and
		/// treats zero entries as success, so a failure that reaches only this list still blocks
		/// the commit and keeps the view's entity.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();

        public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }
        public string DATA_ATVT_CODE { get { return _DATA_ATVT_CODE; } set { _DATA_ATVT_CODE = value; } }
        public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }
        public string P_DATA { get { return _P_DATA; } set { _P_DATA = value; } }
        private string _DATA_ATVT_CODE = "";
        /// <summary>
        /// Starts as "Unproven". OnRetrieve keeps the returned entity only when this reads exactly
        /// "Verified", so a retrieve that never sets it leaves the view unchanged.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        private string _ATVT_CODE = "";
        private string _P_DATA = "";
        public Wxf Wxf { get { return _Wxf; } set { _Wxf = value; } }

        /// <summary>
        /// Recomputed on every read. For example, HAND_CODE "A1" gives the encoding of
        /// "HAND_CODE=A1", the same key=value form that the PICKUP branch in the UI reads back. An
        /// empty HAND_CODE still yields the encoding of "HAND_CODE=".
        /// </summary>
        public string PK_DATA { get { return ZZGeneral.Base64Encoder("HAND_CODE=" + HAND_CODE); } }

        private Wxf _Wxf = new Wxf();

        /// <summary>
        /// The six security codes and the rights value have no AttributeMapping, so they are not
        /// tied to HANDTBM columns the way the four fields above are.
        /// </summary>
        public string USECURITY_CODE1 { get { return _USECURITY_CODE1; } set { _USECURITY_CODE1 = value; }}
        public string USECURITY_CODE2 { get { return _USECURITY_CODE2; } set { _USECURITY_CODE2 = value; }}
        public string USECURITY_CODE3 { get { return _USECURITY_CODE3; } set { _USECURITY_CODE3 = value; }}
        public string USECURITY_CODE4 { get { return _USECURITY_CODE4; } set { _USECURITY_CODE4 = value; }}
        public string USECURITY_CODE5 { get { return _USECURITY_CODE5; } set { _USECURITY_CODE5 = value; }}
        public string USECURITY_CODE6 { get { return _USECURITY_CODE6; } set { _USECURITY_CODE6 = value; }}
        public int USECURITY_RIGHT { get { return _USECURITY_RIGHT; } set { _USECURITY_RIGHT = value; }}

        private string _USECURITY_CODE1 = "";
        private string _USECURITY_CODE2 = "";
        private string _USECURITY_CODE3 = "";
        private string _USECURITY_CODE4 = "";
        private string _USECURITY_CODE5 = "";
        private string _USECURITY_CODE6 = "";
        private int _USECURITY_RIGHT = 50;


        /// <summary>
        /// Audit dates are kept as strings, not DateTime, and like the security fields they have no
        /// column mapping.
        /// </summary>
        public string UZADD_DATE { get { return _UZADD_DATE; } set { _UZADD_DATE = value; } }
        public string UZADD_USER { get { return _UZADD_USER; } set { _UZADD_USER = value; } }
        public string UZCHG_DATE { get { return _UZCHG_DATE; } set { _UZCHG_DATE = value; } }
        public string UZCHG_USER { get { return _UZCHG_USER; } set { _UZCHG_USER = value; } }
                
        private string _UZADD_DATE = "";
        private string _UZADD_USER = "";
        private string _UZCHG_DATE = "";
        private string _UZCHG_USER = "";


    }
}
