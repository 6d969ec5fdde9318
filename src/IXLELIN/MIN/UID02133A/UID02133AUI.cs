/*
 * Runs the UID02133A page through BaseAction, with the view object UID02133AV holding the entity
 * and panel state and the model UID02133AM doing the data work. OnInit copies the database name,
 * event arguments, view status and logon id out of the view, and Render pulls values back into the
 * view before it writes HTML. Process opens a writable StreamContext, hands it and the view's live
 * block to the model, calls base.Process, and closes the context in finally on every path. The
 * commits in the handlers depend on that context existing first. Each handler passes the view's
 * entity to the matching model method, swaps in the result only on success, and always copies the
 * returned exceptions to the view.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    public class UID02133AUI : BaseAction
    {
        /// <summary>
        /// Used only as the tag for ZZTrace calls in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02133AC";
        private const string IXLELIN_EDITION = "MIN";

		//..../-- Start Code Development Putting Below
		XEventArgs _XEventArgs = new XEventArgs();
		/// <summary>
		/// Receives ZZLOGON_ID in OnInit, then Trans and ZZLiveBlock in Process before Initialize
		/// runs.
		/// </summary>
		UID02133AM _UID02133AM = new UID02133AM();
		
		//..../-- Panel Controlling
		private WebLookup objWebLookup = new WebLookup(); 
		private WebOption objWebOption = new WebOption(); 
		/// <summary>
		/// Only its VIEW_STATUS is set, in the ACTIVETAB branch of OnRetrieve.
		/// </summary>
		private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
		
		//..../-- Panel Controlling
		private ZZCaptions _Captions = new ZZCaptions();

		/// <summary>
		/// Every handler reads its input entity from this instance and writes its result entity,
		/// status, stage and exceptions back to it.
		/// </summary>
		UID02133AV _UID02133AV = new UID02133AV();

        
        // Constructor
        public UID02133AUI()
        {
        }


        //..../-- Retrieve Override Function
        public override void OnRetrieve(string cDefined_Code)
        {
            // Passes the retrieve code to Retrieves through the shared event arguments. The "NEXT"
            // code sent from OnDelete matches none of the three branches below and goes straight
            // to the model call.
            _XEventArgs.UDEF_CODE = cDefined_Code;

            // The view's current entity is the model input. The PICKUP and ACTIVETAB branches set
            // its HAND_CODE before Retrieves is called.
            UID02133AE oUID02133AE = _UID02133AV.Entity;
			
            if(cDefined_Code == "LOOKUP") {
                // There are three lookup cases: no option searches HAND_CODE, the marker
                // "ZZLOOKUP_ANY_COLUMN" searches all four columns, and any other option is taken
                // as the column name. Each case saves the lookup text and column in ZZPanels so
                // that ACTIVETAB can restore them.
                if(_UID02133AV.ZZWebOption != "")
                {
                	// User Define Style
                    if(_UID02133AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02133AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02133AV.ZZWebOption;
                        
                        _UID02133AV.ZZPanels["UID02133A", "lookup"] = _UID02133AV.ZZLookup;
                        _UID02133AV.ZZPanels["UID02133A", "column"] = _UID02133AV.ZZWebOption;
                    }
                    else
                    {
		               	// Builds
		               	// ";HANDTBM.HAND_CODE;HANDTBM.HAND_NAME01;HANDTBM.DIRECT_LINE;HANDTBM.MAIL_ADDR"
		               	// with a leading ';'. The panel store keeps the marker rather than this
		               	// list, so a later ACTIVETAB restores the marker and the list is rebuilt.
		               	string wOptions = "";
		               	wOptions += ";HANDTBM.HAND_CODE";
		               	wOptions += ";HANDTBM.HAND_NAME01";
		               	wOptions += ";HANDTBM.DIRECT_LINE";
		               	wOptions += ";HANDTBM.MAIL_ADDR";
                        
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02133AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = wOptions;
                        
                        _UID02133AV.ZZPanels["UID02133A", "lookup"] = _UID02133AV.ZZLookup;
                        _UID02133AV.ZZPanels["UID02133A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }else{
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02133AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "HAND_CODE";
                    
                    _UID02133AV.ZZPanels["UID02133A", "lookup"] = _UID02133AV.ZZLookup;
                    _UID02133AV.ZZPanels["UID02133A", "column"] = _UID02133AV.ZZLookup;
                }
            };
            
            if(cDefined_Code == "PICKUP") {
                // ZZEventOpts is split into pairs on '|' and into key and value on '=', with
                // Base64 decoding turned on. Only HAND_CODE is taken, so the picked row is
                // identified by that key alone, which is the form that PK_DATA encodes.
                Spliter oSpliterAttribute = new Spliter(_UID02133AV.ZZEventOpts);
                oSpliterAttribute.Separator = '|';
                oSpliterAttribute.Separatorb = '=';
                oSpliterAttribute.DecodeBase64 = true;
                oSpliterAttribute.Split();
                
                oUID02133AE.HAND_CODE = oSpliterAttribute["HAND_CODE"];
                
            };
            
            if(cDefined_Code == "ACTIVETAB") {
            	//..../-- Refresh Object untuk menghandle Switch Process yg gagal Validasi
                _UID02133AV.ZZLookup     = _UID02133AV.ZZPanels["UID02133A", "lookup"];
                _UID02133AV.ZZWebOption  = _UID02133AV.ZZPanels["UID02133A", "column"];
                _UID02133AV.ZZEventStage = _UID02133AV.ZZPanels["UID02133A", "stage"];

                oWebWxfPanel.VIEW_STATUS = _UID02133AV.ZZPanels.getVContexts("UID02133A", "view_status");
                oUID02133AE.HAND_CODE = _UID02133AV.ZZPanels["UID02133A", "XHAND_CODE"];
            };

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // One model call serves every code, including codes that match no branch above.
            UID02133AE oUID02133AERet = _UID02133AM.Retrieves(_XEventArgs, oUID02133AE);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02133AERet.DATA_STATUS_CODE);

			// These trace lines only log the status and each exception, and they change no state.
			foreach(LogisticException oLogisticExceptionLocal in oUID02133AERet.Exceptions)
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticExceptionLocal.Name + " - " + oLogisticExceptionLocal.Logistic + " - " + oLogisticExceptionLocal.Refx);

			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02133AERet.Exceptions.Count);

			ZZTrace.Debug(ZFILE_NAME, oUID02133AERet.HAND_CODE);
            //..../-- Simpan Dengan benar	
            if(cDefined_Code == "LOOKUP") {
                 // Both branches apply the same rule. The returned entity, event status and stage
                 // reach the view only when DATA_STATUS_CODE is exactly "Verified", so a result
                 // still carrying the default "Unproven" leaves the prior entity in place.
                 if(oUID02133AERet.DATA_STATUS_CODE == "Verified")
                 {
                       _UID02133AV.Entity = oUID02133AERet;
                       _UID02133AV.ZZVIEW_STATUS_CODE = _UID02133AV.ZZEventStatus;
                       _UID02133AV.ZZVIEW_STAGEU_CODE = _UID02133AV.ZZEventStage;
                 }
            }else{
                 if(oUID02133AERet.DATA_STATUS_CODE == "Verified")
                 {
                       _UID02133AV.Entity = oUID02133AERet;
                       _UID02133AV.ZZVIEW_STATUS_CODE = _UID02133AV.ZZEventStatus;
                       _UID02133AV.ZZVIEW_STAGEU_CODE = _UID02133AV.ZZEventStage;
                 }
            };

            // Assigned whatever the status, so a failed retrieve still shows its errors. No commit
            // is made in this handler.
            _UID02133AV.Exceptions = oUID02133AERet.Exceptions;
        }

        //..../-- Default Override Function
        public override void OnDefault()
        {
            // Commits before the view is touched, so the view takes the new entity only after the
            // write succeeds. A non-empty exception list skips both, and Process then closes the
            // context without a commit here.
            UID02133AE oUID02133AERet = _UID02133AM.Default(_UID02133AV.Entity);
				
            if(oUID02133AERet.Exceptions.Count == 0)
			{
				Trans.Commit();
				
	            _UID02133AV.Entity = oUID02133AERet;
    	        _UID02133AV.ZZVIEW_STATUS_CODE = _UID02133AV.ZZEventStatus;
        	    _UID02133AV.ZZVIEW_STAGEU_CODE = _UID02133AV.ZZEventStage;
			}

            //..../-- Simpan dengan benar
            _UID02133AV.Exceptions = oUID02133AERet.Exceptions;
        }
        
        //..../-- Update Override Function
        public override void OnUpdate()
        {
            // Follows the same pattern as OnDefault: the exceptions are traced, then an empty list
            // leads to a commit and the view swap.
            UID02133AE oUID02133AERet = _UID02133AM.Update(_UID02133AV.Entity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02133AERet.DATA_STATUS_CODE);

			foreach(LogisticException oLogisticExceptionLocal in oUID02133AERet.Exceptions)
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticExceptionLocal.Name + " - " + oLogisticExceptionLocal.Logistic + " - " + oLogisticExceptionLocal.Refx);

			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02133AERet.Exceptions.Count);

            //..../-- Simpan Dengan benar	
            if(oUID02133AERet.Exceptions.Count == 0)
			{
				Trans.Commit();

	            _UID02133AV.Entity = oUID02133AERet;
    	        _UID02133AV.ZZVIEW_STATUS_CODE = _UID02133AV.ZZEventStatus;
        	    _UID02133AV.ZZVIEW_STAGEU_CODE = _UID02133AV.ZZEventStage;
			}

            _UID02133AV.Exceptions = oUID02133AERet.Exceptions;
        }

        //..../-- AddNew Override Function
        public override void OnAddNew()
        {
            // Follows the same commit-then-swap rule as OnUpdate, keyed only on an empty exception
            // list.
            UID02133AE oUID02133AERet = _UID02133AM.AddNew(_UID02133AV.Entity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oUID02133AERet.DATA_STATUS_CODE);

			foreach(LogisticException oLogisticExceptionLocal in oUID02133AERet.Exceptions)
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticExceptionLocal.Name + " - " + oLogisticExceptionLocal.Logistic + " - " + oLogisticExceptionLocal.Refx);

			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oUID02133AERet.Exceptions.Count);
            //..../-- Simpan Dengan benar	
            if(oUID02133AERet.Exceptions.Count == 0)
			{
				Trans.Commit();

	            _UID02133AV.Entity = oUID02133AERet;
    	        _UID02133AV.ZZVIEW_STATUS_CODE = _UID02133AV.ZZEventStatus;
        	    _UID02133AV.ZZVIEW_STAGEU_CODE = _UID02133AV.ZZEventStage;
			}

            _UID02133AV.Exceptions = oUID02133AERet.Exceptions;
        }

        public override void OnDelete()
        {
            // After a successful delete and commit, OnRetrieve("NEXT") reloads the view's entity.
            // Status and stage are copied after it, and the final assignment replaces the
            // exceptions that OnRetrieve stored with the delete result's list.
            UID02133AE oUID02133AERet = _UID02133AM.Delete(_UID02133AV.Entity);

            if(oUID02133AERet.Exceptions.Count == 0)
			{
				Trans.Commit();

				OnRetrieve("NEXT");
        	    _UID02133AV.ZZVIEW_STATUS_CODE = _UID02133AV.ZZEventStatus;
        	    _UID02133AV.ZZVIEW_STAGEU_CODE = _UID02133AV.ZZEventStage;
			}

            _UID02133AV.Exceptions = oUID02133AERet.Exceptions;            
        }

        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            // Fills the event arguments with the defined code, the action code, the current view
            // status and the sender "UID02133A" before UserDefine runs. Unlike Default, Update,
            // AddNew and Delete, this handler commits nothing, even on success.
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02133AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02133A";

            UID02133AE oUID02133AERet = _UID02133AM.UserDefine(_XEventArgs, _UID02133AV.Entity);

            //..../-- Simpan dengan benar
            if(oUID02133AERet.Exceptions.Count == 0)
            {
                //..../Get New OBJECT
                _UID02133AV.Entity = oUID02133AERet;
                _UID02133AV.ZZVIEW_STATUS_CODE = _UID02133AV.ZZEventStatus;
                _UID02133AV.ZZVIEW_STAGEU_CODE = _UID02133AV.ZZEventStage;

                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02133AV.Exceptions = oUID02133AERet.Exceptions;
		}
		
        //..../-- Process Override Function
        public override void Process()
        {
            try
            {
                // Declaring Database
                Trans = new StreamContext(DbName);
                // The context must be writeable before the handlers call Trans.Commit.
                Trans.Writeable = true;

                // Injecting Database
                _UID02133AM.Trans = Trans;

				//..../-- Pass processing Block to Handler Model
				_UID02133AM.ZZLiveBlock = _UID02133AV.ZZLiveBlock;
                // Runs only after Trans and ZZLiveBlock are assigned, so the model sees both.
                _UID02133AM.Initialize();
				
                base.Process();

                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch(LogisticException exLoad)
            {
                // A LogisticException is added to the view so it is shown with the other errors,
                // while other exception types are only traced.
                _UID02133AV.Exceptions.Add(exLoad);
                ZZTrace.Error(ZFILE_NAME, exLoad);
                try
                {
                    // The rollback is wrapped in its own try so that a failing rollback is traced
                    // instead of escaping past the finally block.
                    Trans.RollBack();
                }
                catch(Exception ex2)
                {
                    ZZTrace.Error(ZFILE_NAME, ex2);
                }
            }
            catch (Exception e)
            {
                ZZTrace.Error(ZFILE_NAME, e);
                try
                {
                    // Here a rollback failure is swallowed without any trace.
                    Trans.RollBack();
                }
                catch (Exception){}
            }
            finally
            {
                // Closes the context on every path, whether or not a handler committed.
                Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        
        // OverRide Function
        public override void OnInit(HttpContext objHttpContext)
        {
            // Validate Data UID02133AV
		    _UID02133AV.OnInit(objHttpContext);
            
            // Sharing DBName
            DbName = _UID02133AV.DbName;
            // These run after the view has initialised from the request, so the base class and the
            // model receive the values the view parsed.
            ZZEventArgs = _UID02133AV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02133AV.ZZVIEW_STATUS_CODE;
            _UID02133AM.ZZLOGON_ID = _UID02133AV.ZZLOGON_ID;

			// Set Value Function
        	_UID02133AV.setValue();
        }


        //..../-- Rendering Output
        public override void Render(HtmlTextWriter objTextWriter)
        {
        	//..../--Get Value
            _UID02133AV.getValue();

            //..../-- Render Web
            _UID02133AV.Render(objTextWriter);
        }
    }
}
