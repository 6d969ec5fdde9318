/*
 * Provides search, single-record navigation, insert, update and delete for HANDTBM rows keyed by
 * HAND_CODE, exchanging values through UID02133AE entities. Initialize passes the inherited
 * transaction, live block and logon id to the helper objects, so it has to run before the other
 * methods. Search, Retrieves, AddNew, Update and Delete first check document rights for UID02133A.
 * They report problems by adding LogisticException entries to the entity's Exceptions and return
 * that same entity. AddNew and Update run Verify before writing, and the data-permission helper
 * adds row-level conditions to reads, updates and deletes.
 */
using System;
using System.Collections.Generic;

using Ixlelin.Framework.Business;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Wxfs;


namespace Ixlelin.UserPanel
{
	public class UID02133AM:BLogic
	{
		///<summary>
		///Variable
		///</summary>
		///<remarks></remarks>
		private const string ZFILE_NAME = "UID02133AM";
		/// <summary>
		/// Unused by the methods below; only ZFILE_NAME is referenced, as the trace tag in
		/// Retrieves.
		/// </summary>
		private const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Update and Delete reassign this field on every call, while Retrieves declares a local of
		/// the same name that hides it.
		/// </summary>
		private CriteriaRetrieve objRetrieveEntity;
		private List<EntityObject> objEntityContainer;
		/// <summary>
		/// Shared condition slot, replaced on each Retrieves, Update or Delete call, so it never
		/// carries criteria from one call into the next.
		/// </summary>
		private Condition objCondition;
		private ZZDefault objDefault = new ZZDefault();
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		private ZZSetting _Setting = new ZZSetting();
		private XConvert _Convert = new XConvert();

		///<summary>
		///Constructor
		///</summary>
		///<remarks></remarks>
		public UID02133AM()
		{
			// The helper is tagged with the screen code here, while its transaction and logon id
			// arrive later in Initialize.
			objDefault.UID_CODE = "UID02133A";
		}

		///<summary>
		///Initialize
		///</summary>
		///<remarks></remarks>
		public void Initialize()
		{
			// Copies the inherited context into every helper; this is the only place they receive
			// it.
			objDefault.ZZLiveBlock = this.ZZLiveBlock;
			objDefault.Trans = this.Trans;
			objDefault.ZZLOGON_ID = this.ZZLOGON_ID;

			_Convert.ZZLiveBlock = this.ZZLiveBlock;
			_Convert.Trans = this.Trans;

			_DataPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DataPermission.Trans = this.Trans;
			// The table name must be set before DataAccessRight runs, because that call works
			// against the table named here.
			_DataPermission.TABLE_NAME = "HANDTBM";
			_DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
			_DataPermission.DataAccessRight();

			_DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DocsPermission.Trans = this.Trans;

			_Setting.ZZLOGON_ID = this.ZZLOGON_ID;
			_Setting.Trans = this.Trans;
		}

		///<summary>
		///Verify
		///</summary>
		///<remarks></remarks>
		public UID02133AE Verify(UID02133AE _Entity)
		{
			
			// The code is trimmed in place, so the caller's entity keeps the trimmed value and a
			// code of only spaces counts as missing below.
			_Entity.HAND_CODE = _Entity.HAND_CODE.Trim();
			//7.欄位必輸入
			if(Util.IsNullOrEmpty(_Entity.HAND_CODE)){
				_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataMiss",""));
			}
			//12.欄位必輸入
			if(Util.IsNullOrEmpty(_Entity.HAND_NAME01)){
				_Entity.Exceptions.Add(new LogisticException("HAND_NAME01","DataMiss",""));
			}
			return _Entity;
		}
		///<summary>
		///Verify[s]
		///</summary>
		///<remarks></remarks>
		public List<UID02133AE> Verify(List<UID02133AE> _Entitys)
		{
			// Returns a new list in input order, but the entities in it are the same objects,
			// modified in place.
			List<UID02133AE> _out = new List<UID02133AE>();
			foreach(UID02133AE _Entity in _Entitys){
				_out.Add(Verify(_Entity));
			}
			return _out;
		}

		///<summary>
		///Default
		///</summary>
		///<remarks></remarks>
		public UID02133AE Default(UID02133AE _Entity)
		{
			//預設值......
			_Entity.HAND_CODE = this.objDefault.getDefault("HAND_CODE", _Entity.HAND_CODE);//業務員
			_Entity.HAND_NAME01 = this.objDefault.getDefault("HAND_NAME01", _Entity.HAND_NAME01);//負責人中文姓名
			_Entity.DIRECT_LINE = this.objDefault.getDefault("DIRECT_LINE", _Entity.DIRECT_LINE);//單位專線電話
			_Entity.MAIL_ADDR = this.objDefault.getDefault("MAIL_ADDR", _Entity.MAIL_ADDR);//Email信箱
			return _Entity;
		}
		///<summary>
		///Default[s]
		///</summary>
		///<remarks></remarks>
		public List<UID02133AE> Default(List<UID02133AE> _Entitys)
		{
			// Like the list form of Verify, the entities are changed in place and collected into a
			// fresh list.
			List<UID02133AE> _out = new List<UID02133AE>();
			foreach(UID02133AE _Entity in _Entitys){
				_out.Add(Default(_Entity));
			}
			return _out;
		}

		///<summary>
		///Search
		///</summary>
		///<remarks></remarks>
		public UID02133AE Search(XEventArgs objEventArgs,UID02133AE _Entity)
		{
			if(!this._DocsPermission.AccessRight("UID02133A",ZZLOGON_ID,"ACCESS")){
				_Entity.Exceptions.Add(new LogisticException("UID02133A","NotAccessRight",""));
				return _Entity;
			}
			ZZSQLStatement _objZZSQLStatement = new ZZSQLStatement();
			_objZZSQLStatement.Trans = Trans;
			_objZZSQLStatement.UID_CODE = "UID02133A";
			_objZZSQLStatement.ZZLiveBlock = ZZLiveBlock;
			// The row limit is one more than the requested Top.
			_objZZSQLStatement.Restrict= objEventArgs.Top + 1;
			_objZZSQLStatement.Process("QID02133A");
			ZZQLite _objZZQLite = _objZZSQLStatement.oZZQLite;

			// Each T/V pair from the event data becomes one extra where clause; all three are
			// added before Make builds the final SQL text.
			_objZZQLite.AddXWhereClause("",objEventArgs.Data["T1"],objEventArgs.Data["V1"]);
			_objZZQLite.AddXWhereClause("",objEventArgs.Data["T2"],objEventArgs.Data["V2"]);
			_objZZQLite.AddXWhereClause("",objEventArgs.Data["T3"],objEventArgs.Data["V3"]);
			_objZZQLite.Make();

			QueryRows _Rows = new QueryRows(this.Trans);
			_Rows.CommandText = _objZZQLite.SQLStatement;
			_Rows.Top= 10;
			_Rows.Open();

			Wxf _wxf = new Wxf();
			// The result set's columns are declared from the query's attribute mappings, so each
			// row below must fill them in the same order.
			_wxf.XDeclareStart();
			foreach(AttributeMapping _AttributeMapping in _objZZQLite.AttributeMappings){
				_wxf.XDeclare(_AttributeMapping);
			}
			_wxf.XDeclareFinal();

			Ixlelin.Framework.ZZCOLUMN _objZZCOLUMN=new Ixlelin.Framework.ZZCOLUMN();
			_objZZCOLUMN.Trans = this.Trans;
			String _PK_DATA;
			// Each row gets a PK_DATA string built from its primary-key columns. Each part is the
			// Base64 of "COLUMN=value", and parts are joined with "|". Two key columns give
			// "enc1|enc2"; one gives a single part with no separator.
			while(!_Rows.EOF){
				_PK_DATA = "";
				_wxf.AddNew();
				int _i = 0;
				foreach(AttributeMapping _AttributeMapping in _objZZQLite.AttributeMappings){
					// Column values are read by position, so the i-th mapping takes the i-th
					// column of the row.
					Object _obj = _Rows[_i];
					_wxf[_AttributeMapping.Name]=_obj;
					// Loads the column settings for this mapping, so PK_COLUMN_BIT below reflects
					// the current column.
					_objZZCOLUMN.getDefault(_AttributeMapping.TableName,_AttributeMapping.ColumnName);
					if(_objZZCOLUMN.PK_COLUMN_BIT){
						if(_PK_DATA != ""){
							_PK_DATA += "|";
						}
						_PK_DATA += ZZGeneral.Base64Encoder(_AttributeMapping.ColumnName + "=" + _obj);
					}
					_i++;
				}
				_wxf.PK_DATA = _PK_DATA;
				_wxf.Update();
				_Rows.MoveNext();
			}
			_Rows.Close();
			_Entity.Wxf = _wxf;
			return _Entity;
		}

		///<summary>
		///Retrieve s
		///</summary>
		///<remarks></remarks>
		public UID02133AE Retrieves(XEventArgs objEventArgs,UID02133AE _Entity)
		{
			if(!_DocsPermission.AccessRight("UID02133A",ZZLOGON_ID,"ACCESS")){
				_Entity.Exceptions.Add(new LogisticException("UID02133A","NotAccessRight",""));
				return _Entity;
			}
			// A local criteria object is used; only the first row of the result is copied back to
			// the entity.
			CriteriaRetrieve objRetrieveEntity=new CriteriaRetrieve(typeof(HANDTBMEntity));
			objRetrieveEntity.Top = objEventArgs.Top;
			objCondition = objRetrieveEntity.NewCondition();
			// The sort direction comes from the ZZOrderByAsc setting. Every case below flips
			// either the comparison or the order so that row 0 is the wanted record.
			Boolean _OrderByAsc = _Setting.getBoolean("ZZOrderByAsc","YES");
			switch(objEventArgs.UDEF_CODE){
				case "FIRST":
					objRetrieveEntity.OrderBy("HAND_CODE",_OrderByAsc);
					break;
				case "LAST":
					objRetrieveEntity.OrderBy("HAND_CODE",!_OrderByAsc);
					break;
				case "NEXT":
					// P_DATA, when non-empty, replaces the current code as the starting point.
					// With ascending order, codes A01, A02, A03 and a current code of A02, NEXT
					// asks for codes greater than A02, sorted ascending, and row 0 is A03.
					if(_Entity.P_DATA==""){
						if(_OrderByAsc){
							objCondition.GreaterThan("HAND_CODE",_Entity.HAND_CODE);
						}else{
							objCondition.LessThan("HAND_CODE",_Entity.HAND_CODE);
						}
					}else{
						if(_OrderByAsc){
							objCondition.GreaterThan("HAND_CODE",_Entity.P_DATA);
						}else{
							objCondition.LessThan("HAND_CODE",_Entity.P_DATA);
						}
					}
					objRetrieveEntity.OrderBy("HAND_CODE",_OrderByAsc);
					break;
				case "PREV":
					// Reverses both the comparison and the sort. From A02 in ascending mode this
					// asks for codes below A02, sorted descending, so row 0 is A01, the nearest
					// earlier record.
					if(_OrderByAsc){
						objCondition.LessThan("HAND_CODE",_Entity.HAND_CODE);
					}else{
						objCondition.GreaterThan("HAND_CODE",_Entity.HAND_CODE);
					}
					objRetrieveEntity.OrderBy("HAND_CODE",!_OrderByAsc);
					break;
				case "CANCEL":
					objRetrieveEntity.OrderBy("HAND_CODE",_OrderByAsc);
					break;
				case "LOOKUP":
					ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME..." + "["+  objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
					ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA..." + "[" +  objEventArgs.Data["LOOKUP_DATA"]);
					String _LOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					String _LOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
					// The list of lookup columns is separated by semicolons; each piece gets its
					// own Expression with the same lookup data.
					_LOOKUP_COLUMN_NAME += ";";
					String[] _ColumnNames = _LOOKUP_COLUMN_NAME.Split(new Char[] { ';' });
					for (int i = 0; i< _ColumnNames.Length ; i++)
					{
						String _ColumnName = _ColumnNames[i];
						// When the event data holds more than one entry, each column's expression
						// goes into a new sub-condition of the main condition; otherwise it is
						// added to the main condition directly.
						if(objEventArgs.Data.Count > 1)
						{
							Condition objSubCondition = objCondition.NewCondition();
							objSubCondition.Expression(_ColumnName, _LOOKUP_DATA);
						}
						else
						{
							objCondition.Expression(_ColumnName, _LOOKUP_DATA);
						}
					}
					objRetrieveEntity.OrderBy("HAND_CODE",_OrderByAsc);
					break;
				case "ACTIVETAB":
					// An empty code adds no filter, so the first record in sort order is returned.
					if(_Entity.HAND_CODE!=""){
						objCondition.Equals("HAND_CODE",_Entity.HAND_CODE);
					}
					objRetrieveEntity.OrderBy("HAND_CODE",_OrderByAsc);
					break;
				default:
					if(_Entity.HAND_CODE!=""){
						objCondition.Equals("HAND_CODE",_Entity.HAND_CODE);
					}
					objRetrieveEntity.OrderBy("HAND_CODE",_OrderByAsc);
					break;
			}
			// Row-level permission criteria are added to the condition after the case filters,
			// just before the query runs.
			this._DataPermission.AccessCondition(objCondition);
			List<HANDTBMEntity> _Objects = Trans.RetrieveEntitys<HANDTBMEntity>(objRetrieveEntity);
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME,"...123456..." + "["+  _Objects.Count);
			// An empty result is reported by navigation type. NEXT gives DataEOF, PREV gives
			// DataBOF, and FIRST or LAST give DataBlank. LOOKUP and ACTIVETAB return quietly.
			// CANCEL marks the entity Verified, and any other code returns it unchanged.
			if(_Objects.Count==0 && objEventArgs.UDEF_CODE=="NEXT"){
				_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataEOF","DataEOF"));
				return _Entity;
			}else if(_Objects.Count==0 && objEventArgs.UDEF_CODE=="PREV"){
				_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataBOF","DataBOF"));
				return _Entity;
			}else if(_Objects.Count==0 && (objEventArgs.UDEF_CODE=="FIRST" || objEventArgs.UDEF_CODE=="LAST")){
				_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataBlank","DataBlank"));
				return _Entity;
			}else if(_Objects.Count==0 && objEventArgs.UDEF_CODE=="LOOKUP"){
				return _Entity;
			} else if(_Objects.Count == 0 && (objEventArgs.UDEF_CODE == "ACTIVETAB"))
			{
				return _Entity;
			}else if(_Objects.Count==0){
				if(objEventArgs.UDEF_CODE=="CANCEL"){
					_Entity.DATA_STATUS_CODE = "Verified";
				}
				return _Entity;
			}
			HANDTBMEntity _Object=_Objects[0];
			Dot.StreamObject.ZZTrace.IXLELIN_DEBUG_LOG = true;
			_Entity.HAND_CODE = _Object.HAND_CODE;
			_Entity.HAND_NAME01 = _Object.HAND_NAME01;
			_Entity.DIRECT_LINE = _Object.DIRECT_LINE;
			_Entity.MAIL_ADDR = _Object.MAIL_ADDR;
			// Audit dates are turned into display strings through the converter that was given the
			// transaction in Initialize.
			_Entity.UZADD_DATE = _Convert.ToDateTimeString(_Object.ZADD_DATE);
			_Entity.UZADD_USER = _Object.ZADD_USER;
			_Entity.UZCHG_DATE = _Convert.ToDateTimeString(_Object.ZCHG_DATE);
			_Entity.UZCHG_USER = _Object.ZCHG_USER;
			_Entity.USECURITY_CODE1 = _Object.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = _Object.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = _Object.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = _Object.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = _Object.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = _Object.ZSECURITY_CODE6;
			// Only a found record reaches this point, so the Verified status means the entity now
			// mirrors a stored row.
			_Entity.DATA_STATUS_CODE = "Verified";
			return _Entity;
		}

		///<summary>
		///AddNew
		///</summary>
		///<remarks></remarks>
		public UID02133AE AddNew(UID02133AE _Entity)
		{
			if(!_DocsPermission.AccessRight("UID02133A",ZZLOGON_ID,"ADDNEW")){
				_Entity.Exceptions.Add(new LogisticException("UID02133A","NotAddnewRight",""));
				return _Entity;
			}
			// Records the action before Verify runs, so anything that reads ATVT_CODE during
			// validation sees ADDNEW.
			_Entity.ATVT_CODE = "ADDNEW";
			_Entity = Verify(_Entity);
			if(_Entity.Exceptions.Count>0){
				return _Entity;
			}

			HANDTBMEntity _object=new HANDTBMEntity();
			ZZHDKeyLib _objZZHDKeyLib = new ZZHDKeyLib();
			_objZZHDKeyLib.Trans = Trans;

			_object.HAND_CODE = _Entity.HAND_CODE;//業務員
			// Loads by key into the new object; if it comes back Verified, a row with this code
			// already exists and the insert is refused with DataExist.
			Trans.RetrieveEntity(_object);
			if(_object.Verified){
				_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataExist",_Entity.HAND_CODE));
				return _Entity;
			}
			_object.ZADD_DATE = DateTime.Now;
			_object.ZADD_USER = ZZLOGON_ID;
			// Data rights are reloaded for HANDTBM so the security codes and right stamped on the
			// new row reflect the current logon.
			_DataPermission.TABLE_NAME = "HANDTBM";
			_DataPermission.DataAccessRight();
			_object.ZSECURITY_CODE1=_DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
			_object.ZSECURITY_CODE2=_DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
			_object.ZSECURITY_CODE3=_DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
			_object.ZSECURITY_CODE4=_DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
			_object.ZSECURITY_CODE5=_DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
			_object.ZSECURITY_CODE6=_DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
			_object.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
			_Entity.UZADD_DATE = _Convert.ToDateTimeString(_object.ZADD_DATE);
			_Entity.UZADD_USER = _object.ZADD_USER;
			// The change date and user are copied from the new object, which has not had them set
			// in this method.
			_Entity.UZCHG_DATE = _Convert.ToDateTimeString(_object.ZCHG_DATE);
			_Entity.UZCHG_USER = _object.ZCHG_USER;
			_Entity.USECURITY_CODE1 = _object.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = _object.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = _object.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = _object.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = _object.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = _object.ZSECURITY_CODE6;
			//自設定
			_object.HAND_CODE = _Entity.HAND_CODE;//業務員
			_object.HAND_NAME01 = _Entity.HAND_NAME01;//負責人中文姓名
			_object.DIRECT_LINE = _Entity.DIRECT_LINE;//單位專線電話
			_object.MAIL_ADDR = _Entity.MAIL_ADDR;//Email信箱
			// The new row is written only after the duplicate check and the security stamping
			// above.
			Trans.SaveChanges(_object);
			_Entity.DATA_STATUS_CODE = "Verified";
			return _Entity;
		}

		///<summary>
		///Update
		///</summary>
		///<remarks></remarks>
		public UID02133AE Update(UID02133AE _Entity)
		{
			if(!_DocsPermission.AccessRight("UID02133A",ZZLOGON_ID,"UPDATE")){
				_Entity.Exceptions.Add(new LogisticException("UID02133A","NotUpdateRight",""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "UPDATE";
			//7.欄位必輸入
			if(_Entity.HAND_CODE==""){
				_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataMiss",""));
			}
			_Entity = Verify(_Entity);
			if(_Entity.Exceptions.Count>0){
				return _Entity;
			}

			objRetrieveEntity=new CriteriaRetrieve(typeof(HANDTBMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("HAND_CODE",_Entity.HAND_CODE);
			// The update permission helper narrows the lookup, so a row the user may not update is
			// reported as DataNotFd, the same as a missing row.
			this._DataPermission.UpdateCondition(objCondition);
			EntityObject _objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
			if(_objEntityObject!=null){
				HANDTBMEntity _object = (HANDTBMEntity)_objEntityObject;
				if(_object.Verified){
					// Only the change date and user are refreshed. The add date, add user and
					// security codes keep their stored values and are copied back to the entity
					// after saving.
					_object.ZCHG_DATE = DateTime.Now;
					_object.ZCHG_USER = ZZLOGON_ID;
					//自設定
					_object.HAND_CODE = _Entity.HAND_CODE;//業務員
					_object.HAND_NAME01 = _Entity.HAND_NAME01;//負責人中文姓名
					_object.DIRECT_LINE = _Entity.DIRECT_LINE;//單位專線電話
					_object.MAIL_ADDR = _Entity.MAIL_ADDR;//Email信箱
					Trans.SaveChanges(_object);
					_Entity.UZADD_DATE = _Convert.ToDateTimeString(_object.ZADD_DATE);
					_Entity.UZADD_USER = _object.ZADD_USER;
					_Entity.UZCHG_DATE = _Convert.ToDateTimeString(_object.ZCHG_DATE);
					_Entity.UZCHG_USER = _object.ZCHG_USER;
					_Entity.USECURITY_CODE1 = _object.ZSECURITY_CODE1;
					_Entity.USECURITY_CODE2 = _object.ZSECURITY_CODE2;
					_Entity.USECURITY_CODE3 = _object.ZSECURITY_CODE3;
					_Entity.USECURITY_CODE4 = _object.ZSECURITY_CODE4;
					_Entity.USECURITY_CODE5 = _object.ZSECURITY_CODE5;
					_Entity.USECURITY_CODE6 = _object.ZSECURITY_CODE6;
					_Entity.DATA_STATUS_CODE = "Verified";
				}else{
					_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataNotFd",""));
				}
			}else{
				_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataNotFd",""));
			}
			return _Entity;
		}

		///<summary>
		///Delete
		///</summary>
		///<remarks></remarks>
		public UID02133AE Delete(UID02133AE _Entity)
		{
			if(!_DocsPermission.AccessRight("UID02133A",ZZLOGON_ID,"DELETE")){
				_Entity.Exceptions.Add(new LogisticException("UID02133A","NotDeleteRight",""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "DELETE";
			//7.欄位必輸入
			if(_Entity.HAND_CODE==""){
				_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataMiss",""));
				return _Entity;
			}

			objRetrieveEntity=new CriteriaRetrieve(typeof(HANDTBMEntity));
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("HAND_CODE",_Entity.HAND_CODE);
			// The delete permission helper narrows the lookup, so a row outside the user's delete
			// rights is reported as DataNotFd rather than deleted.
			this._DataPermission.DeleteCondition(objCondition);
			EntityObject _objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
			if(_objEntityObject!=null){
				if(_objEntityObject.Verified){
					Trans.DeleteEntity(_objEntityObject);
				}else{
					_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataNotFd",""));
					return _Entity;
				}
			}else{
				_Entity.Exceptions.Add(new LogisticException("HAND_CODE","DataNotFd",""));
			}
			// A successful delete adds no exception and leaves DATA_STATUS_CODE as it was.
			return _Entity;
		}

		///<summary>
		///UserDefine
		///</summary>
		///<remarks></remarks>
		public UID02133AE UserDefine(XEventArgs objEventArgs,UID02133AE _Entity)
		{
			// The entity is returned unchanged, whatever the event arguments hold.
			return _Entity;
		}

	}
}
