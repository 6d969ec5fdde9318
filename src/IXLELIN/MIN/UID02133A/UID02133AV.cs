/*
 * Builds and renders an ASP.NET maintenance screen for one HANDTBM record (four editable fields),
 * with a paged list panel, a column lookup and custom-defined fields. OnInit must run first: it
 * reads status and session values, opens one StreamContext shared by every helper, and attaches
 * panels, lookup, form fields and list panel to a Window. setValue copies posted text box values
 * into the entity and getValue copies the entity back into the controls. Render then builds the
 * toolbar, turns the lookup option and text into a filter on the list panel, saves the view codes
 * back into status data and writes the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Holds every control as a field, so OnInit, setValue, getValue and Render all work on the
    /// same instances; a new instance needs OnInit before any other call.
    /// </summary>
    public class UID02133AV
    {
        /// <summary>
        /// Source name passed to ZZTrace in OnInit and Render.
        /// </summary>
        private const string ZFILE_NAME = "UID02133AV";
        /// <summary>
        /// Passed to the list panel as ZZIXLELIN_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";

        //Infrastructure
        private XForm oXForm;
        /// <summary>
        /// Stays null until OnInit creates it from DbName; OnInit and Render hand it to every
        /// helper that takes Trans, so Render before OnInit passes null.
        /// </summary>
        private StreamContext Trans = null;
        /// <summary>
        /// This first instance is replaced in OnInit by the panels that dbTab.Create builds, so
        /// getValue before OnInit writes XHAND_CODE into a panel set that is then dropped.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();

        /// <summary>
        /// Its AccessRight result decides whether the security and audit captions are added to the
        /// form.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Keyed string store: read in OnInit, checked for "IsPostBack" in setValue, and written
        /// back with the view codes in Render.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();

        /// <summary>
        /// Holds the search text typed by the user; Render combines it with the selected option
        /// into a where clause.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        /// <summary>
        /// Column choices for the lookup, keyed by table.column; its Text is the chosen key, or
        /// several keys joined with ";".
        /// </summary>
        private WebOption _WebOption = new WebOption();
        /// <summary>
        /// Collects panels, lookup, form, list panel and toolbar, and produces the HTML in Render.
        /// </summary>
        private Window oWindow = new Window();

        /// <summary>
        /// Replaced in Render by the buttons that dbToolbar builds.
        /// </summary>
        private WebBTNS objWebBTNS = new WebBTNS();
        /// <summary>
        /// List panel driven by query QID02133A, 15 rows per page.
        /// </summary>
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();

        //Cell
        private XConvert _Convert = new XConvert();
        /// <summary>
        /// Replaced in OnInit by an instance bound to DbName; LoadCaption runs there before any
        /// Caption lookup.
        /// </summary>
        private ZZCaptions _Captions = new ZZCaptions();

        //Business
        private UID02133AE _UID02133AEntity = new UID02133AE();
        /// <summary>
        /// Key field: length 8, compulsory, editable only in ADDNEW.
        /// </summary>
        private WebTextBox objHANDTBM_HAND_CODE = new WebTextBox();
         /// <summary>
         /// These security and audit captions are added to the form only when AccessRight allows
         /// it, but getValue fills their text in either case.
         /// </summary>
         private WebCaption objHANDTBM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objHANDTBM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objHANDTBM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objHANDTBM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objHANDTBM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objHANDTBM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objHANDTBM_UZADD_DATE = new WebCaption();
        private WebCaption objHANDTBM_UZADD_USER = new WebCaption();
        private WebCaption objHANDTBM_UZCHG_DATE = new WebCaption();
        private WebCaption objHANDTBM_UZCHG_USER = new WebCaption();
        private WebCaption objHANDTBM_USECURITY_RIGHT = new WebCaption();
        /// <summary>
        /// Shows ZZVIEW_STAGEU_CODE, set in Render, not a value from the entity.
        /// </summary>
        private WebCaption objHANDTBM_USTAGE_CODE = new WebCaption();

        /// <summary>
        /// Hidden box at Index 102002, placed right after the key field (102000); added whatever
        /// the permission.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        /// <summary>
        /// Its text is fixed to the screen code in OnInit.
        /// </summary>
        private WebCaption objHANDTBM_XUID_CODE = new WebCaption();    //UID02133A

        /// <summary>
        /// Editable in ADDNEW and UPDATE.
        /// </summary>
        private WebTextBox objHANDTBM_HAND_NAME01 = new WebTextBox();
        private WebTextBox objHANDTBM_DIRECT_LINE = new WebTextBox();
        private WebTextBox objHANDTBM_MAIL_ADDR = new WebTextBox();

        /// <summary>
        /// CDF controls created in OnInit; setValue and getValue do not read or write them.
        /// </summary>
        private List<AComponent> _ZZCDFComponents = new List<AComponent>();
        /// <summary>
        /// Handed to the window just before rendering; public so callers can add entries before
        /// Render.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        private string _ATVT_CODE = "";

        /// <summary>
        /// OnInit assigns the same code again.
        /// </summary>
        private string UID_CODE = "UID02133A";
        private string _DbName = "";
        /// <summary>
        /// Only reached through the DATA_STATUS_CODE property; the toolbars use the entity's own
        /// DATA_STATUS_CODE instead.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";

        private string _LOGON_LANG = "";
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";

        //--------------------------------------------用户自定义-----------------------------------------------
        public void setValue()
        {
            // The text box value is taken first. On a first request (IsPostBack empty), a
            // non-empty lnk_HANDTBM_HAND_CODE request value overrides it: text box "" and lnk
            // value "A001" give HAND_CODE "A001"; on a postback the text box value is kept.
            _UID02133AEntity.HAND_CODE = _Convert.ToString(objHANDTBM_HAND_CODE.Text);
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_HANDTBM_HAND_CODE") != "")
                {
                    _UID02133AEntity.HAND_CODE = ZZGeneral.XRequest("lnk_HANDTBM_HAND_CODE");
                }
            }
            // The other three fields are copied straight from their text boxes through
            // _Convert.ToString, with no request fallback.
            _UID02133AEntity.HAND_NAME01 = _Convert.ToString(objHANDTBM_HAND_NAME01.Text);
            _UID02133AEntity.DIRECT_LINE = _Convert.ToString(objHANDTBM_DIRECT_LINE.Text);
            _UID02133AEntity.MAIL_ADDR = _Convert.ToString(objHANDTBM_MAIL_ADDR.Text);
        }

        public void getValue()
        {
            // Also stores the key in the XHAND_CODE slot of panel UID02133A, so it needs the
            // panels OnInit built.
            objWebPanels["UID02133A", "XHAND_CODE"] = _Convert.ToString(_UID02133AEntity.HAND_CODE);
            objHANDTBM_HAND_CODE.Text = _Convert.ToString(_UID02133AEntity.HAND_CODE);
            objHANDTBM_HAND_NAME01.Text = _Convert.ToString(_UID02133AEntity.HAND_NAME01);
            objHANDTBM_DIRECT_LINE.Text = _Convert.ToString(_UID02133AEntity.DIRECT_LINE);
            objHANDTBM_MAIL_ADDR.Text = _Convert.ToString(_UID02133AEntity.MAIL_ADDR);
            // Security and audit values are assigned as they are, without _Convert; only
            // USECURITY_RIGHT is turned into text with ToString.
            objHANDTBM_USECURITY_CODE1.Text = _UID02133AEntity.USECURITY_CODE1;
            objHANDTBM_USECURITY_CODE2.Text = _UID02133AEntity.USECURITY_CODE2;
            objHANDTBM_USECURITY_CODE3.Text = _UID02133AEntity.USECURITY_CODE3;
            objHANDTBM_USECURITY_CODE4.Text = _UID02133AEntity.USECURITY_CODE4;
            objHANDTBM_USECURITY_CODE5.Text = _UID02133AEntity.USECURITY_CODE5;
            objHANDTBM_USECURITY_CODE6.Text = _UID02133AEntity.USECURITY_CODE6;
            objHANDTBM_USECURITY_RIGHT.Text = _UID02133AEntity.USECURITY_RIGHT.ToString();
            objHANDTBM_UZADD_DATE.Text = _UID02133AEntity.UZADD_DATE;
            objHANDTBM_UZADD_USER.Text = _UID02133AEntity.UZADD_USER;
            objHANDTBM_UZCHG_DATE.Text = _UID02133AEntity.UZCHG_DATE;
            objHANDTBM_UZCHG_USER.Text = _UID02133AEntity.UZCHG_USER;
        }

        public void OnInit(System.Web.HttpContext objHttpContext)
        {
            UID_CODE = "UID02133A";
            // DbName must be set first, since the StreamContext, captions, live management, lookup
            // and form below all read it.
            DbName = ZZGeneral.DbName();

            // Status data is bound to the HttpContext before any key is read or written.
            _STATUS_DATA.OnInit(objHttpContext);
            // Registers the screen and query codes in status data for the framework parts that
            // read them.
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02133A";

            // Copies event, session-block, language and view values out of status data; this
            // overwrites anything set on these properties earlier.
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];

            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];

            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

            // The single StreamContext that every helper below receives as Trans.
            Trans = new StreamContext(DbName);

            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);

            // Shared singleton; its DbName is reset here, then the logon id is read from the
            // session block named by ZZLiveBlock.
            XLiveManagement objXLiveManagement = XLiveManagement.getInstance();
            objXLiveManagement.DbName = DbName;
            ZZLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");

            // Language from status data wins; the session block is only consulted when status data
            // has none.
            if (LOGON_LANG=="")
                LOGON_LANG = objXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");

            // The converter needs the session block and Trans before setValue and getValue use it.
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            _DocsPermission.Trans = Trans;

            //-------------------Panels--------------------
            dbTab objdbTab = new dbTab();

            objdbTab.UID_CODE = UID_CODE;
            objdbTab.Trans = Trans;

            // Builds the panels defined for UID_CODE and replaces objWebPanels with them before
            // they are added to the window.
            objdbTab.Create();
            objWebPanels = objdbTab.Panels;

            oWindow.AddPanels(objWebPanels);

            //---------------------------------------------

            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            ZZSetting objZZSetting = new ZZSetting();

            objZZSetting.Trans = Trans;

            // Captions are loaded here, and every Caption call below comes after this line.
            _Captions.LoadCaption();

            _WebOption.Name = "Txt_Quick_Field";

            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";

            // Setting defaults to "YES". When on, an any-column entry is added ahead of the four
            // columns and the option's STATUS_CODE and VIEW_STAGEU_CODE become HIDDEN, while
            // VIEW_STATUS_CODE stays VIEW.
            bool bZZLOOKUP_ANY_COLUMN = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (bZZLOOKUP_ANY_COLUMN)
            {
               _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }

            // These four keys match the list Render builds for the any-column search.
            _WebOption.Add("HANDTBM.HAND_CODE", _Captions.Caption(UID_CODE, "lbl_HAND_CODE"));
            _WebOption.Add("HANDTBM.HAND_NAME01", _Captions.Caption(UID_CODE, "lbl_HAND_NAME01"));
            _WebOption.Add("HANDTBM.DIRECT_LINE", _Captions.Caption(UID_CODE, "lbl_DIRECT_LINE"));
            _WebOption.Add("HANDTBM.MAIL_ADDR", _Captions.Caption(UID_CODE, "lbl_MAIL_ADDR"));

            // Lookup uses query QDD02133A and is tied to _WebOption for its column choice.
            _WebLookup.UGET_CODE = "QDD02133A";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;

            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);

            XOption objXOption = new XOption();
            objXOption.UID_CODE = UID_CODE;
            objXOption.Trans = Trans;

            XDepend objXDepend = new XDepend();
            objXDepend.UID_CODE = UID_CODE;
            objXDepend.Trans = Trans;

            ZZCDF objZZCDF = new ZZCDF();
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;

            // A new form per OnInit; every field below is added to it, and it is then added to the
            // window.
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;

            //----------------------------------------------
            //HANDTBM.HAND_CODE        HANDTBM_HAND_CODE       業務員
            //----------------------------------------------
            objHANDTBM_HAND_CODE.Name = "Txt_HANDTBM_HAND_CODE";
            objHANDTBM_HAND_CODE.OnBlurEvents = "";
            // Index values 102000, 103000, 107000 and 108000 set the order of the fixed fields;
            // CDF fields use their own ORDINAL on the same scale.
            objHANDTBM_HAND_CODE.Length = 8;
            objHANDTBM_HAND_CODE.Height = 0;
            objHANDTBM_HAND_CODE.Decimal_Point = 0;
            objHANDTBM_HAND_CODE.STATUS_CODE = "ADDNEW";
            objHANDTBM_HAND_CODE.Compulsory = true;
            objHANDTBM_HAND_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_HAND_CODE");

            objHANDTBM_HAND_CODE.COLSPAN = 1;
            objHANDTBM_HAND_CODE.ROWSPAN = 1;
            objHANDTBM_HAND_CODE.Index = 102000;
            objHANDTBM_HAND_CODE.NEW_LINE = true;
            objHANDTBM_HAND_CODE.NEW_CELL = true;
            objHANDTBM_HAND_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objHANDTBM_HAND_CODE);

            //----------------------------------------------
            //HANDTBM.HAND_NAME01        align=HANDTBM_HAND_NAME01       負責人中文姓名
            //----------------------------------------------
            objHANDTBM_HAND_NAME01.Name = "Txt_HANDTBM_HAND_NAME01";
            objHANDTBM_HAND_NAME01.OnBlurEvents = "";
            objHANDTBM_HAND_NAME01.Length = 20;
            objHANDTBM_HAND_NAME01.Height = 0;
            objHANDTBM_HAND_NAME01.Decimal_Point = 0;
            // Compulsory and editable in both ADDNEW and UPDATE, unlike the key field.
            objHANDTBM_HAND_NAME01.STATUS_CODE = "ADDNEW,UPDATE";
            objHANDTBM_HAND_NAME01.Compulsory = true;
            objHANDTBM_HAND_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_HAND_NAME01");

            objHANDTBM_HAND_NAME01.COLSPAN = 1;
            objHANDTBM_HAND_NAME01.ROWSPAN = 1;
            objHANDTBM_HAND_NAME01.Index = 103000;
            objHANDTBM_HAND_NAME01.NEW_LINE = true;
            objHANDTBM_HAND_NAME01.NEW_CELL = true;
            objHANDTBM_HAND_NAME01.LINE_REVEAL = false;
            oXForm.AddObject(objHANDTBM_HAND_NAME01);

           

//----------------------------------------------
            //HANDTBM.DIRECT_LINE        align=HANDTBM_DIRECT_LINE       單位專線電話
            //----------------------------------------------
            objHANDTBM_DIRECT_LINE.Name = "Txt_HANDTBM_DIRECT_LINE";
            objHANDTBM_DIRECT_LINE.OnBlurEvents = "";
            objHANDTBM_DIRECT_LINE.Length = 20;
            objHANDTBM_DIRECT_LINE.Height = 0;
            objHANDTBM_DIRECT_LINE.Decimal_Point = 0;
            objHANDTBM_DIRECT_LINE.STATUS_CODE = "ADDNEW,UPDATE";
            // Optional field, so it may post back empty.
            objHANDTBM_DIRECT_LINE.Compulsory = false;
            objHANDTBM_DIRECT_LINE.Caption = _Captions.Caption(UID_CODE, "lbl_DIRECT_LINE");

            objHANDTBM_DIRECT_LINE.COLSPAN = 1;
            objHANDTBM_DIRECT_LINE.ROWSPAN = 1;
            objHANDTBM_DIRECT_LINE.Index = 107000;
            objHANDTBM_DIRECT_LINE.NEW_LINE = true;
            objHANDTBM_DIRECT_LINE.NEW_CELL = true;
            objHANDTBM_DIRECT_LINE.LINE_REVEAL = false;
            oXForm.AddObject(objHANDTBM_DIRECT_LINE);

            //----------------------------------------------
            //HANDTBM.MAIL_ADDR        align=HANDTBM_MAIL_ADDR       E_MAIL信箱
            //----------------------------------------------
            objHANDTBM_MAIL_ADDR.Name = "Txt_HANDTBM_MAIL_ADDR";
            objHANDTBM_MAIL_ADDR.OnBlurEvents = "";
            objHANDTBM_MAIL_ADDR.Length = 40;
            objHANDTBM_MAIL_ADDR.Height = 0;
            objHANDTBM_MAIL_ADDR.Decimal_Point = 0;
            objHANDTBM_MAIL_ADDR.STATUS_CODE = "ADDNEW,UPDATE";
            // Optional field, length 40.
            objHANDTBM_MAIL_ADDR.Compulsory = false;
            objHANDTBM_MAIL_ADDR.Caption = _Captions.Caption(UID_CODE, "lbl_MAIL_ADDR");

            objHANDTBM_MAIL_ADDR.COLSPAN = 1;
            objHANDTBM_MAIL_ADDR.ROWSPAN = 1;
            objHANDTBM_MAIL_ADDR.Index = 108000;
            objHANDTBM_MAIL_ADDR.NEW_LINE = true;
            objHANDTBM_MAIL_ADDR.NEW_CELL = true;
            objHANDTBM_MAIL_ADDR.LINE_REVEAL = false;
            oXForm.AddObject(objHANDTBM_MAIL_ADDR);

            //CDF function field of Panel 1
            objZZCDF.Process();

            AComponent objCDFComponent;
            foreach (VContexts vc in objZZCDF.ZZCDFS)
            {   
                // Control type follows CDF_TP_CODE: "D" date box, "L" check box, "N" float box;
                // any other value, empty included, gives a text box.
                if(vc.getValue("CDF_TP_CODE") == "D")
                    objCDFComponent = new WebDateBox();
                else if(vc.getValue("CDF_TP_CODE") == "L") 
                    objCDFComponent = new WebCheckBox();
                else if(vc.getValue("CDF_TP_CODE") == "N") 
                    objCDFComponent = new WebFloatBox();
                else
                    objCDFComponent = new WebTextBox();

                // Name is "Txt_CDF_" plus CDF_CODE, so a CDF_CODE "X1" becomes "Txt_CDF_X1".
                objCDFComponent.Name = "Txt_CDF_" + vc.getValue("CDF_CODE");
                objCDFComponent.Length = vc.getInteger("CDF_LENGTH");
                // Height 1 here, where the fixed fields above use 0.
                objCDFComponent.Height = 1;
                objCDFComponent.Decimal_Point = vc.getInteger("DECIMAL_POINT");
                objCDFComponent.STATUS_CODE = vc.getValue("STATUS_CODE");
                // Compulsory is the inverse of COLUMN_NULLABLE: a nullable column gives an
                // optional control.
                objCDFComponent.Compulsory = !vc.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is looked up as a caption; otherwise CDF_NAME01 is shown as
                // it stands.
                if (vc.getValue("LABEL_ID") != "") 
                {
                    objCDFComponent.Caption = _Captions.Caption(UID_CODE, vc.getValue("LABEL_ID"));
                }
                else
                {
                    objCDFComponent.Caption = vc.getValue("CDF_NAME01");
                }
                objCDFComponent.COLSPAN = 1;
                objCDFComponent.ROWSPAN = 1;
                objCDFComponent.Index = vc.getInteger("ORDINAL");
                objCDFComponent.NEW_LINE = true;
                objCDFComponent.NEW_CELL = true;
                objCDFComponent.LINE_REVEAL = false;

                // Kept in _ZZCDFComponents as well as on the form.
                _ZZCDFComponents.Add(objCDFComponent);
                oXForm.AddObject(objCDFComponent);
            }
            
            

            // Only with the SECURITY_CODE right for this logon id are the captions added, through
            // AuthObject. NEW_LINE pairs them: 1 and 2 on one line, then 3 and 4, 5 and 6, right
            // and stage, add date and user, change date and user.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                objHANDTBM_USECURITY_CODE1.NEW_LINE = true;
                objHANDTBM_USECURITY_CODE1.Name = "Txt_HANDTBM_USECURITY_CODE1";
                objHANDTBM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                oXForm.AuthObject(objHANDTBM_USECURITY_CODE1);

                objHANDTBM_USECURITY_CODE2.Name = "Txt_HANDTBM_USECURITY_CODE2";
                objHANDTBM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objHANDTBM_USECURITY_CODE2);

                objHANDTBM_USECURITY_CODE3.NEW_LINE = true;
                objHANDTBM_USECURITY_CODE3.Name = "Txt_HANDTBM_USECURITY_CODE3";
                objHANDTBM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objHANDTBM_USECURITY_CODE3);

                objHANDTBM_USECURITY_CODE4.Name = "Txt_HANDTBM_USECURITY_CODE4";
                objHANDTBM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objHANDTBM_USECURITY_CODE4);

                objHANDTBM_USECURITY_CODE5.NEW_LINE = true;
                objHANDTBM_USECURITY_CODE5.Name = "Txt_HANDTBM_USECURITY_CODE5";
                objHANDTBM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objHANDTBM_USECURITY_CODE5);

                objHANDTBM_USECURITY_CODE6.Name = "Txt_HANDTBM_USECURITY_CODE6";
                objHANDTBM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objHANDTBM_USECURITY_CODE6);

                objHANDTBM_USECURITY_RIGHT.NEW_LINE = true;
                objHANDTBM_USECURITY_RIGHT.Name = "Txt_HANDTBM_USECURITY_RIGHT";
                objHANDTBM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objHANDTBM_USECURITY_RIGHT);

                objHANDTBM_USTAGE_CODE.NEW_LINE = false;
                objHANDTBM_USTAGE_CODE.Name = "Txt_HANDTBM_USTAGE_CODE";
                objHANDTBM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objHANDTBM_USTAGE_CODE);

                objHANDTBM_UZADD_DATE.NEW_LINE = true;
                objHANDTBM_UZADD_DATE.Name = "Txt_HANDTBM_UZADD_DATE";
                objHANDTBM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objHANDTBM_UZADD_DATE);

                objHANDTBM_UZADD_USER.Name = "Txt_HANDTBM_UZADD_USER";
                objHANDTBM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objHANDTBM_UZADD_USER);

                objHANDTBM_UZCHG_DATE.NEW_LINE = true;
                objHANDTBM_UZCHG_DATE.Name = "Txt_HANDTBM_UZCHG_DATE";
                objHANDTBM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objHANDTBM_UZCHG_DATE);

                objHANDTBM_UZCHG_USER.Name = "Txt_HANDTBM_UZCHG_USER";
                objHANDTBM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objHANDTBM_UZCHG_USER);
            }

            // Added in every case with STATUS_CODE HIDDEN, outside the permission check.
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

            // The screen-code caption is added through AuthObject whatever the permission.
            objHANDTBM_XUID_CODE.NEW_LINE = true;
            objHANDTBM_XUID_CODE.Name = "Txt_HANDTBM_XUID_CODE";
            objHANDTBM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objHANDTBM_XUID_CODE.Text = "UID02133A";
            oXForm.AuthObject(objHANDTBM_XUID_CODE);



            // Dependencies are processed after every field is on the form, then attached to it.
            objXDepend.Process();
            oXForm.AddXDepend(objXDepend.Depends);
            oWindow.AddWebForm(oXForm);

            // List panel set to VIEW with page size 15; its own OnInit runs before WxfLook_Up is
            // set.
            _WebCellsPanel.ZZIXLELIN_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02133A";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;

            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            // The panel is added to the window only while its query code is non-empty.
            if (_WebCellsPanel.USQL_CODE != "")
            {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }

            // Window init comes last, after panels, lookup, form and list panel are attached.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            // Passes the list panel's view status and the current stage code into panel UID02133A.
            objWebPanels.setValue("UID02133A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02133A", "stage"] = ZZVIEW_STAGEU_CODE;

            // Basic toolbar; its buttons become objWebBTNS and are added to the window.
            dbToolbar objdbToolbar = new dbToolbar();
            objdbToolbar.BTNS_CODE = "BASIC;";

            objdbToolbar.UID_CODE = UID_CODE;
            objdbToolbar.Trans = Trans;
            objdbToolbar.DATA_STATUS_CODE = _UID02133AEntity.DATA_STATUS_CODE;
            objdbToolbar.Process();
            objWebBTNS = objdbToolbar.XWebBTNS;

            // Function buttons for UID02133A_FUNS and Basic_VFS, processed against the entity's
            // data status.
            ZZBTNS objBASIC_FUNS = new ZZBTNS();
            objBASIC_FUNS.BTNS_CODE = "UID02133A_FUNS;Basic_VFS";
            objBASIC_FUNS.UID_CODE = UID_CODE;
            objBASIC_FUNS.BTN_CLASS_CODE = "FUNS";
            objBASIC_FUNS.Trans = Trans;
            objBASIC_FUNS.DATA_STATUS_CODE = _UID02133AEntity.DATA_STATUS_CODE;

            objBASIC_FUNS.Process();

            // Print buttons, filtered also by the current stage code.
            ZZBTNS objADVANCE_PRINT = new ZZBTNS();
            objADVANCE_PRINT.BTNS_CODE = "ADVANCE;UID02133A";
            objADVANCE_PRINT.UID_CODE = UID_CODE;
            objADVANCE_PRINT.BTN_CLASS_CODE = "PRINT";
            objADVANCE_PRINT.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            
            objADVANCE_PRINT.Trans = Trans;
            objADVANCE_PRINT.DATA_STATUS_CODE = _UID02133AEntity.DATA_STATUS_CODE;
            objADVANCE_PRINT.Process();

            oWindow.AddToolBar(objWebBTNS);

            objHANDTBM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

            // Writing the view codes back lets the next request read them again in OnInit.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;

            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;

            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // The list panel points at the entity's PK_DATA.
            _WebCellsPanel.Pointer_Value = _UID02133AEntity.PK_DATA;

            // A filter is added only when both option and lookup text are set. An option with ";"
            // goes in as given under ZZLOOKUP_ANY_COLUMN. "ZZLOOKUP_ANY_COLUMN" alone expands to
            // ";HANDTBM.HAND_CODE;HANDTBM.HAND_NAME01;HANDTBM.DIRECT_LINE;HANDTBM.MAIL_ADDR". A
            // single column, e.g. "HANDTBM.HAND_NAME01" with text "abc", gives AddXWhereClause("",
            // "HANDTBM.HAND_NAME01", "abc").
            if (_WebCellsPanel.USQL_CODE != "")
            {
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    String wOptions = "" ;
                    wOptions += ";" + "HANDTBM.HAND_CODE";
                    wOptions += ";" + "HANDTBM.HAND_NAME01";
                    wOptions += ";" + "HANDTBM.DIRECT_LINE";
                    wOptions += ";" + "HANDTBM.MAIL_ADDR";
                    
                    // Logs the option text at error level on every filtered render.
                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                    if(_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else
                    {
                        if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                        {
                            _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", wOptions, _WebLookup.Text);
                        }
                        else
                        {
                            _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                        }
                    }
                }
            }
            // Runs the list query after any where clause has been added.
            _WebCellsPanel.Process();

            // Window gets status data, screen code, empty template, Trans and exceptions before it
            // renders.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02133A";
            oWindow.Template = "";
            oWindow.Trans = Trans;

            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }

        /// <summary>
        /// setValue and getValue act on whichever entity is set here at the time.
        /// </summary>
        public UID02133AE Entity
        {
            get { return _UID02133AEntity; }
            set { _UID02133AEntity = value; }
        }

        /// <summary>
        /// Passes straight through to the lookup's Text, which Render uses as the search value.
        /// </summary>
        public string ZZLookup
        {
            get { return _WebLookup.Text; }
            set { _WebLookup.Text = value; }
        }

        /// <summary>
        /// Passes straight through to the option's Text, which Render uses as the column choice.
        /// </summary>
        public string ZZWebOption
        {
            get
            {
                return _WebOption.Text;

            }
            set
            {
                _WebOption.Text = value;
            }
        }

        public WebPanels ZZPanels
        {
            get { return objWebPanels; }
            set { objWebPanels = value; }
        }
        /// <summary>
        /// OnInit overwrites any value set here with ZZGeneral.DbName().
        /// </summary>
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        /// <summary>
        /// Set from status data in OnInit; names the session block that gives logon id and
        /// language.
        /// </summary>
        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }

        /// <summary>
        /// Set in OnInit from the session block and used for the SECURITY_CODE permission check.
        /// </summary>
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }

        public string ZZEventOpts
        {
            get { return _ZZEventOpts; }
            set { _ZZEventOpts = value; }
        }

        /// <summary>
        /// Read from status data in OnInit and written back to it in Render.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

        /// <summary>
        /// Read in OnInit; Render shows it in the stage caption and passes it to the panels, print
        /// buttons, window and list panel.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }

        public string ZZEventStatus
        {
            get { return _ZZEventStatus; }
            set { _ZZEventStatus = value; }
        }

        public string ZZEventStage
        {
            get { return _ZZEventStage; }
            set { _ZZEventStage = value; }
        }

        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }

        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }

        /// <summary>
        /// Separate from the entity's DATA_STATUS_CODE, which is what the toolbars use.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            get
            {
                return this._DATA_STATUS_CODE;
            }
            set
            {
                this._DATA_STATUS_CODE = value;
            }
        }
    }

}
