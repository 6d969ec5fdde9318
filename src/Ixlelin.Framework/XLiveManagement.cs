/*
 * Shared object that looks up a live block's logon id and language in ZZLIVE. Each indexer read
 * opens and closes its own StreamContext on DbName, so DbName must be set first.
 */
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class XLiveManagement
    {
        /// <summary>
        /// The instance is created once with the type, so getInstance returns the same object and
        /// every caller shares one DbName.
        /// </summary>
        private static XLiveManagement _Instance = new XLiveManagement();

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public string DbName { get; set; }

        public VContexts this[string cZZLiveBlock]
        {
            get
            {
                StreamContext oTrans = new StreamContext(DbName);
                VContexts oLive = new VContexts();
                foreach (VContexts oRow in oTrans.Select("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVE WHERE LIVE_BLOCK = @p0", cZZLiveBlock))
                {
                    // The last matching row is kept. With no match, the empty VContexts is
                    // returned and every read from it gives "".
                    oLive = oRow;
                }
                oTrans.Close();
                return oLive;
            }
        }
    }
}
