/*
 * Handles one FGNHDTM record, keyed by FG_NO, for a web page, and defines the entity that holds
 * that record's columns. OnInit fills the controller from the view, and Process opens a writeable
 * StreamContext, shares it with the model and then calls base.Process. Each On* handler sends the
 * view's entity to the _UID02811AM model and reads back a returned entity. When that entity has no
 * exceptions, the handler copies it and the event status and stage to the view. The update, add,
 * default and delete handlers commit first. Process rolls back on any thrown exception and closes
 * the transaction in its finally block.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Timers;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Security.Principal;
using System.Messaging;
using Ixlelin.Framework.Business;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// UID02811A
	/// </summary>
	public class UID02811AUI: BaseAction
	{		
		/// <summary>
		/// Tag passed to every ZZTrace call in this class, so all of its log lines can be grouped
		/// together.
		/// </summary>
		const string ZFILE_NAME = "UID02811AC";
		const string IXLELIN_EDITION = "MIN";
	

		/// <summary>
		/// Kept as a field, so UDEF_CODE, Events and Data set by one handler are still present when
		/// a later handler on the same instance passes these args to the model.
		/// </summary>
		XEventArgs _XEventArgs = new XEventArgs();

		/// <summary>
		/// The model gets its Trans and ZZLiveBlock in Process before Initialize is called, so none
		/// of its operations should run before Process.
		/// </summary>
		UID02811AM _UID02811AM = new UID02811AM();

        WebLookup objWebLookup = new WebLookup();
        WebOption objWebOption = new WebOption();
        /// <summary>
        /// Only VIEW_STATUS is written, and only in the ACTIVETAB branch of OnRetrieve.
        /// </summary>
        WebCellsPanel oWebWxfPanel = new WebCellsPanel();

		ZZCaptions _Captions = new ZZCaptions();


        /// <summary>
        /// View object: the source of the entity, event status and stage, and panel store for each
        /// handler, and the place where results and exceptions are written back.
        /// </summary>
        UID02811AV _UID02811AV = new UID02811AV();

		public UID02811AUI()
		{
		}


		/// <summary>
		/// Retrieve By PKey
		/// </summary>
		/// <param name="cDefined_Code"></param>
		public override void OnRetrieve(string cDefined_Code)
		{
			// Set before any branch so that Retrieves sees which mode (LOOKUP, PICKUP, ACTIVETAB,
			// NEXT or other) it was called for.
			_XEventArgs.UDEF_CODE = cDefined_Code;
            // Key fields set below by PICKUP and ACTIVETAB go into this entity, which is then
            // passed to Retrieves.
            UID02811AE oUID02811AE = _UID02811AV.Entity;

            string lc_lookup; Spliter oPK_DATA;


            // An empty ZZWebOption searches FG_NO, "ZZLOOKUP_ANY_COLUMN" searches a fixed column
            // list, and any other value is used as the column name. Each case stores the lookup
            // text and column in ZZPanels under "UID02811A" so ACTIVETAB can restore them later.
            if (cDefined_Code == "LOOKUP")
            {
                if (_UID02811AV.ZZWebOption != "")
                {
                    if (_UID02811AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02811AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02811AV.ZZWebOption;
                        _UID02811AV.ZZPanels["UID02811A", "lookup"] = _UID02811AV.ZZLookup;
                        _UID02811AV.ZZPanels["UID02811A", "column"] = _UID02811AV.ZZWebOption;
                    }
                    else
                    {
                        // Builds ";FGNHDTM.FG_NO;FGNHDTM.COMP_CODE;…" with a leading semicolon,
                        // covering nine columns but not TRANS_DATE. The panel stores the marker
                        // rather than this list, so the list is rebuilt on each lookup.
                        lc_lookup = ""; lc_lookup += ";FGNHDTM.FG_NO";
                        lc_lookup += ";FGNHDTM.COMP_CODE";
                        lc_lookup += ";FGNHDTM.ODTP_STATUS";
                        lc_lookup += ";FGNHDTM.TRANS_CODE";
                        lc_lookup += ";FGNHDTM.WH_CODE";
                        lc_lookup += ";FGNHDTM.ODTP_CODE";
                        lc_lookup += ";FGNHDTM.REFX_NO";
                        lc_lookup += ";FGNHDTM.DOC_NO";
                        lc_lookup += ";FGNHDTM.FGN_ODTP_RMKS";
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02811AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = lc_lookup;
                        _UID02811AV.ZZPanels["UID02811A", "lookup"] = _UID02811AV.ZZLookup;
                        _UID02811AV.ZZPanels["UID02811A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02811AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "FG_NO";
                    _UID02811AV.ZZPanels["UID02811A", "lookup"] = _UID02811AV.ZZLookup;
                    _UID02811AV.ZZPanels["UID02811A", "column"] = "FG_NO";
                }
            }


            // ZZEventOpts is split into '|'-separated pairs, with '=' between key and value and
            // Base64 decoding turned on. This matches the Base64 "FG_NO=…" form that the entity's
            // PK_DATA produces.
            if (cDefined_Code == "PICKUP")
            {
                oPK_DATA = new Spliter(_UID02811AV.ZZEventOpts);
                oPK_DATA.Separator = '|';
                oPK_DATA.Separatorb = '=';
                oPK_DATA.DecodeBase64 = true;
                oPK_DATA.Split();

                // Entity ////////////
                oUID02811AE.FG_NO = oPK_DATA["FG_NO"];
            }

            // Restores the lookup text and column saved by the LOOKUP branch, together with stage,
            // view status and the saved key "XFG_NO", so a tab switch reloads the same record and
            // search.
            if (cDefined_Code == "ACTIVETAB")
            {
                // Workflow ///////////////
                _UID02811AV.ZZLookup = _UID02811AV.ZZPanels["UID02811A", "lookup"];
                _UID02811AV.ZZWebOption = _UID02811AV.ZZPanels["UID02811A", "column"];
                _UID02811AV.ZZEventStage = _UID02811AV.ZZPanels["UID02811A", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02811AV.ZZPanels.getVContexts("UID02811A", "view_status");

                // Entity ////////////
                oUID02811AE.FG_NO = _UID02811AV.ZZPanels["UID02811A", "XFG_NO"];
            }



            // Codes with no branch above, such as "NEXT" from OnDelete, reach Retrieves with the
            // view's entity unchanged.
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            UID02811AE cEntityRet= _UID02811AM.Retrieves(_XEventArgs, oUID02811AE);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 "+ cEntityRet.DATA_STATUS_CODE);

            // Writes each returned exception to the trace log only. The user sees them through the
            // Exceptions assignment at the end of this method.
            foreach (LogisticException logEx in cEntityRet.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + logEx.Name + " - " + logEx.Logistic + " - " + logEx.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + cEntityRet.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, cEntityRet.FG_NO);

            // Both branches do the same thing: the view only takes the result when
            // DATA_STATUS_CODE is "Verified". A new entity starts as "Unproven", so a retrieve
            // that never sets the status leaves the view's entity as it was.
            if (cDefined_Code == "LOOKUP")
            {
                if (cEntityRet.DATA_STATUS_CODE == "Verified")
                {
                    _UID02811AV.Entity = cEntityRet;
                    _UID02811AV.ZZVIEW_STATUS_CODE = _UID02811AV.ZZEventStatus;
                    _UID02811AV.ZZVIEW_STAGEU_CODE = _UID02811AV.ZZEventStage;
                }
            }
            else
            {
                if (cEntityRet.DATA_STATUS_CODE == "Verified")
                {
                    _UID02811AV.Entity = cEntityRet;
                    _UID02811AV.ZZVIEW_STATUS_CODE = _UID02811AV.ZZEventStatus;
                    _UID02811AV.ZZVIEW_STAGEU_CODE = _UID02811AV.ZZEventStage;
                }
            }

            // Runs whatever the status is, so the view always shows this retrieve's exceptions,
            // including an empty list.
            _UID02811AV.Exceptions = cEntityRet.Exceptions;

        }



		/// <summary>
		/// Call when user press this.Default
		/// </summary>
		public override void OnDefault()
		{	            

			//Move Entity to Controller.Retrieve
			UID02811AE cEntityRet= _UID02811AM.Default(_UID02811AV.Entity);


			// A count of zero means success. The commit comes before the view is updated. On
			// failure nothing is committed here, and the view keeps its entity but shows the
			// exceptions.
			if(cEntityRet.Exceptions.Count <= 0) 
			{ 
				//Pass   Property to Web OR or Moving Data From Controller to View
				base.Trans.Commit();
				_UID02811AV.Entity = cEntityRet; 

				_UID02811AV.ZZVIEW_STATUS_CODE = _UID02811AV.ZZEventStatus;
				_UID02811AV.ZZVIEW_STAGEU_CODE = _UID02811AV.ZZEventStage;
			}
			_UID02811AV.Exceptions = cEntityRet.Exceptions;
		}

		/// <summary>
		/// Call when user press Approve (except For Encrypt)
		/// </summary>
		public override void OnUpdate()
		{
			//Move Entity to Controller.Retrieve
			UID02811AE cEntityRet= _UID02811AM.Update(_UID02811AV.Entity);
			// Same pattern as OnDefault, with trace logging of the status and of each exception
			// before the success check.
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 "+ cEntityRet.DATA_STATUS_CODE);

            foreach (LogisticException logEx in cEntityRet.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + logEx.Name + " - " + logEx.Logistic + " - " + logEx.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + cEntityRet.Exceptions.Count);

			if(cEntityRet.Exceptions.Count <= 0) 
			{ 
				//Pass   Property to Web OR or Moving Data From Controller to View
				base.Trans.Commit();
				_UID02811AV.Entity = cEntityRet; 

				_UID02811AV.ZZVIEW_STATUS_CODE = _UID02811AV.ZZEventStatus;
				_UID02811AV.ZZVIEW_STAGEU_CODE = _UID02811AV.ZZEventStage;
			}
			_UID02811AV.Exceptions = cEntityRet.Exceptions;
		}

		/// <summary>
		/// Call when user press This.AddNew
		/// </summary>
		public override void OnAddNew()
		{
			//Move Entity to Controller.Retrieve
			UID02811AE cEntityRet= _UID02811AM.AddNew(_UID02811AV.Entity);
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 "+ cEntityRet.DATA_STATUS_CODE);

            foreach (LogisticException logEx in cEntityRet.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + logEx.Name + " - " + logEx.Logistic + " - " + logEx.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + cEntityRet.Exceptions.Count);


			// Same commit-then-copy rule as OnUpdate, applied to the newly added record.
			if(cEntityRet.Exceptions.Count <= 0) 
			{ 
				//Pass   Property to Web OR or Moving Data From Controller to View
				base.Trans.Commit();
				_UID02811AV.Entity = cEntityRet; 

				_UID02811AV.ZZVIEW_STATUS_CODE = _UID02811AV.ZZEventStatus;
				_UID02811AV.ZZVIEW_STAGEU_CODE = _UID02811AV.ZZEventStage;
			}
			_UID02811AV.Exceptions = cEntityRet.Exceptions;

		}

		/// <summary>
		/// Call when user press this.Delete
		/// </summary>
		public override void OnDelete()
		{
			//Move Entity to Controller.Retrieve
			UID02811AE cEntityRet= _UID02811AM.Delete(_UID02811AV.Entity);


			// After the commit, OnRetrieve("NEXT") reloads using the view's current entity.
			// OnRetrieve sets view Exceptions to the retrieve's list, and the assignment at the
			// end of this method then replaces it with the delete's empty list.
			if(cEntityRet.Exceptions.Count <= 0) 
			{ 
				//Pass   Property to Web OR or Moving Data From Controller to 
				base.Trans.Commit();
				this.OnRetrieve("NEXT");

				_UID02811AV.ZZVIEW_STATUS_CODE = _UID02811AV.ZZEventStatus;
				_UID02811AV.ZZVIEW_STAGEU_CODE = _UID02811AV.ZZEventStage;
			}
			_UID02811AV.Exceptions = cEntityRet.Exceptions;
		}

		/// <summary>
		/// Call when user press This.UserDef
		/// </summary>
		/// <param name="cAction_Code"></param>
		/// <param name="cDefined_Code"></param>
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{			
			//Move Entity to Controller.Retrieve
			_XEventArgs.UDEF_CODE = cDefined_Code; 
			// The sender is fixed as "UID02811A" and the status comes from the current view, so
			// the model sees which page and state triggered the action. Unlike the other handlers,
			// this one does not commit.
			_XEventArgs.Events = cAction_Code;	//VIEW_REQ
			_XEventArgs.STATUS_CODE = _UID02811AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02811A";

			UID02811AE cEntityRet= _UID02811AM.UserDefine(_XEventArgs, _UID02811AV.Entity); 

			if(cEntityRet.Exceptions.Count <= 0) 
			{
				//Pass   Property to Web OR or Moving Data From Controller to View
				_UID02811AV.Entity = cEntityRet; 
				_UID02811AV.ZZVIEW_STATUS_CODE = _UID02811AV.ZZEventStatus;
				_UID02811AV.ZZVIEW_STAGEU_CODE = _UID02811AV.ZZEventStage;
				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}
			_UID02811AV.Exceptions = cEntityRet.Exceptions;
		}

		/// <summary>
		/// Run To Event Method 
		/// </summary>
		public override void Process()
		{
			// Order matters: DbName must already be set by OnInit, and the model must hold the
			// same transaction and be initialised before base.Process runs the handlers.
			try
			{
				base.Trans = new StreamContext(base.DbName);
				base.Trans.Writeable = true;
				_UID02811AM.Trans = base.Trans;
				_UID02811AM.ZZLiveBlock = _UID02811AV.ZZLiveBlock;
                _UID02811AM.Initialize();			
				base.Process();
				ZZTrace.Debug(ZFILE_NAME, "Process");
			}
			catch(LogisticException cException)
			{
				// Business exceptions are shown on the view and the work is rolled back. A failure
				// during rollback is logged instead of replacing the original error.
				_UID02811AV.Exceptions.Add(cException);
                ZZTrace.Error(ZFILE_NAME, cException);
                try { base.Trans.RollBack(); } catch(Exception e) { ZZTrace.Error(ZFILE_NAME, e); }
			}
			catch(Exception e)	//Urgent For Internal
			{
                // Other exceptions are logged but not added to the view's exceptions, and any
                // failure during their rollback is ignored.
                ZZTrace.Error(ZFILE_NAME, e);
                try { base.Trans.RollBack(); } catch(Exception) { }
            }
			finally
			{
                // Runs on success and on failure alike, after a commit or a rollback.
                base.Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
			}
		}


		public override void OnInit(HttpContext objHttpContext)
		{
			// The view must be set up from the request first, because the database name, event
			// args, status and logon id below are all read from it. setValue runs last, after
			// those values are copied.
			_UID02811AV.OnInit(objHttpContext);
			base.DbName = _UID02811AV.DbName; //Db_Connection		
			base.ZZEventArgs = _UID02811AV.ZZEventArgs;
			base.ZZVIEW_STATUS_CODE = _UID02811AV.ZZVIEW_STATUS_CODE;

			_UID02811AM.ZZLOGON_ID = _UID02811AV.ZZLOGON_ID;			

			_UID02811AV.setValue();
		}



		public override void Render(HtmlTextWriter objTextWriter)
		{
            // getValue runs before Render so the view has its values ready when it writes its
            // output.
            _UID02811AV.getValue(); 
			_UID02811AV.Render(objTextWriter);		
		}

    }

	/// <summary>
	/// Holds the FGNHDTM record fields, each mapped to its column by AttributeMapping. Strings
	/// start as "" and TRANS_DATE starts as default(DateTime), so an unfilled entity has no null
	/// strings.
	/// </summary>
	public class UID02811AE : EntityObject
	{

		#region "DB-Attribute"
		string _FG_NO = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="FG_NO")]
		public string FG_NO
		{ 
			get
			{			
				return _FG_NO;
			}
		
			set
			{
				_FG_NO = value;
			}
		}

		string _COMP_CODE = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="COMP_CODE")]
		public string COMP_CODE
		{ 
			get
			{			
				return _COMP_CODE;
			}
		
			set
			{
				_COMP_CODE = value;
			}
		}

		string _ODTP_STATUS = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ODTP_STATUS")]
		public string ODTP_STATUS
		{ 
			get
			{			
				return _ODTP_STATUS;
			}
		
			set
			{
				_ODTP_STATUS = value;
			}
		}

		string _TRANS_CODE = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="TRANS_CODE")]
		public string TRANS_CODE
		{ 
			get
			{			
				return _TRANS_CODE;
			}
		
			set
			{
				_TRANS_CODE = value;
			}
		}

		string _WH_CODE = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="WH_CODE")]
		public string WH_CODE
		{ 
			get
			{			
				return _WH_CODE;
			}
		
			set
			{
				_WH_CODE = value;
			}
		}

		System.DateTime _TRANS_DATE;

		[AttributeMapping(TableName="FGNHDTM",ColumnName="TRANS_DATE")]
		public System.DateTime TRANS_DATE
		{ 
			get
			{			
				return _TRANS_DATE;
			}
		
			set
			{
				_TRANS_DATE = value;
			}
		}

		string _ODTP_CODE = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="ODTP_CODE")]
		public string ODTP_CODE
		{ 
			get
			{			
				return _ODTP_CODE;
			}
		
			set
			{
				_ODTP_CODE = value;
			}
		}

		string _REFX_NO = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="REFX_NO")]
		public string REFX_NO
		{ 
			get
			{			
				return _REFX_NO;
			}
		
			set
			{
				_REFX_NO = value;
			}
		}

		string _DOC_NO = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="DOC_NO")]
		public string DOC_NO
		{ 
			get
			{			
				return _DOC_NO;
			}
		
			set
			{
				_DOC_NO = value;
			}
		}

		string _FGN_ODTP_RMKS = "";

		[AttributeMapping(TableName="FGNHDTM",ColumnName="FGN_ODTP_RMKS")]
		public string FGN_ODTP_RMKS
		{ 
			get
			{			
				return _FGN_ODTP_RMKS;
			}
		
			set
			{
				_FGN_ODTP_RMKS = value;
			}
		}


		#endregion

		#region "Exception-in-Entity"
		/// <summary>
		/// Each entity has its own list. The controller treats an empty list as success and copies
		/// the list to the view after every call.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		#endregion

		#region "Non-DB-Attribute"
		/// <summary>
		/// Starts as "Unproven". OnRetrieve only copies a result to the view once the model has set
		/// this to "Verified".
		/// </summary>
		string _DATA_STATUS_CODE = "Unproven";
		public string DATA_STATUS_CODE
		{ 
			get
			{			
				return _DATA_STATUS_CODE;
			}
		
			set
			{
				_DATA_STATUS_CODE = value;
			}
		}

		string _DATA_ATVT_CODE = "";
		public string DATA_ATVT_CODE
		{ 
			get
			{			
				return _DATA_ATVT_CODE;
			}
		
			set
			{
				_DATA_ATVT_CODE = value;
			}
		}

		string _ATVT_CODE = "";
		public string ATVT_CODE
		{ 
			get
			{			
				return _ATVT_CODE;
			}
		
			set
			{
				_ATVT_CODE = value;
			}
		}



		string _P_DATA="";
		public string P_DATA
		{ 
			get
			{			
				return _P_DATA;
			}
		
			set
			{
				_P_DATA = value;
			}
		}

		Wxf _Wxf = new Wxf();
		public Wxf Wxf
		{ 
			get
			{			
				return _Wxf;
			}
		
			set
			{
				_Wxf = value;
			}
		}

        /// <summary>
        /// Recomputed on every read from the current FG_NO. For example, FG_NO "A1" gives the
        /// Base64 form of "FG_NO=A1", which is the format the PICKUP branch decodes.
        /// </summary>
        public string PK_DATA
        {
            get
            {
                return ZZGeneral.Base64Encoder("FG_NO=" + FG_NO);
            }
        }

		#endregion

		#region "Defined-Security"

		string _USECURITY_CODE1 = "";
		public string USECURITY_CODE1 
		{
			get
			{			
				return _USECURITY_CODE1;
			}
		
			set
			{
				_USECURITY_CODE1 = value;
			}
		}


		string _USECURITY_CODE2 = "";
		public string USECURITY_CODE2 
		{
			get
			{			
				return _USECURITY_CODE2;
			}
		
			set
			{
				_USECURITY_CODE2 = value;
			}
		}


		string _USECURITY_CODE3 = "";
		public string USECURITY_CODE3 
		{
			get
			{			
				return _USECURITY_CODE3;
			}
		
			set
			{
				_USECURITY_CODE3 = value;
			}
		}


		string _USECURITY_CODE4 = "";
		public string USECURITY_CODE4 
		{
			get
			{			
				return _USECURITY_CODE4;
			}
		
			set
			{
				_USECURITY_CODE4 = value;
			}
		}


		string _USECURITY_CODE5 = "";
		public string USECURITY_CODE5 
		{
			get
			{			
				return _USECURITY_CODE5;
			}
		
			set
			{
				_USECURITY_CODE5 = value;
			}
		}


		string _USECURITY_CODE6 = "";
		public string USECURITY_CODE6 
		{
			get
			{			
				return _USECURITY_CODE6;
			}
		
			set
			{
				_USECURITY_CODE6 = value;
			}
		}


		int _USECURITY_RIGHT = 50;
		public int USECURITY_RIGHT
		{
			get
			{			
				return _USECURITY_RIGHT;
			}
		
			set
			{
				_USECURITY_RIGHT = value;
			}
		}

		#endregion

		#region "DB-Optional"
		/// <summary>
		/// These audit fields are plain strings and carry no AttributeMapping, unlike the column
		/// properties above.
		/// </summary>
		string _UZADD_DATE = "", _UZADD_USER = "", _UZCHG_DATE = "", _UZCHG_USER = "";

		/// <summary>
		/// Record Added DateTime
		/// </summary>
		public string UZADD_DATE
		{ 
			get
			{			
				return _UZADD_DATE;
			}
		
			set
			{
				_UZADD_DATE = value;
			}
		}


		/// <summary>
		/// Record Added User
		/// </summary>
		public string UZADD_USER
		{ 
			get
			{			
				return _UZADD_USER;
			}
		
			set
			{
				_UZADD_USER = value;
			}
		}


		/// <summary>
		/// Record Last Changed DateTime
		/// </summary>
		public string UZCHG_DATE
		{ 
			get
			{			
				return _UZCHG_DATE;
			}
		
			set
			{
				_UZCHG_DATE = value;
			}
		}


		/// <summary>
		/// Record Last Changed User
		/// </summary>
		public string UZCHG_USER
		{ 
			get
			{			
				return _UZCHG_USER;
			}
		
			set
			{
				_UZCHG_USER = value;
			}
		}


		#endregion
	}
}
