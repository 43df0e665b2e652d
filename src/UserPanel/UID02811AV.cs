/*
 * Serves one data-entry screen for a header record: it builds the input form, a search lookup and
 * a paged grid, moves values between the controls and an entity, and renders everything through a
 * Window. OnInit must run first, because it reads the request status, resolves the logon user and
 * language from the live session block, and creates the StreamContext that every helper shares. It
 * then builds each fixed field, the custom fields from ZZCDF and, when permission allows, the
 * security and audit captions, and attaches the form, lookup and grid to the window. setValue and
 * getValue copy field values between the controls and the entity in opposite directions. Render
 * builds three toolbars, writes the view status and stage back, turns the lookup text into a grid
 * filter, and renders the window.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Web; //--

using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

using Dot.StreamObject;     //--
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
    public class UID02811AV
    {
        /// <summary>
        /// Used as the source tag on every ZZTrace debug and error message written by this class.
        /// </summary>
        private const string ZFILE_NAME  = "UID02811AV";
        /// <summary>
        /// Handed to the grid panel's ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";

        #region -- Graphic --
        /// <summary>
        /// Created in OnInit and stays null until then, so nothing may add controls to the form
        /// before OnInit runs.
        /// </summary>
        private XForm oXForm;

        /// <summary>
        /// Built from DbName in OnInit and shared by the converter, permissions, dbTab, window,
        /// lookup, toolbars and grid; Render reuses the same instance, so it needs OnInit to have
        /// run.
        /// </summary>
        private StreamContext Trans;

        //--Object Controls
        private WebPanels       objWebPanels        = new WebPanels();
        private XEventArgs      objXEventArgs       = new XEventArgs();
        /// <summary>
        /// Decides in OnInit whether the security and audit captions are placed on the form.
        /// </summary>
        private ZZDocsPermission    _DocsPermission     = new ZZDocsPermission();
        /// <summary>
        /// Holds the request status values loaded in OnInit; setValue reads its IsPostBack entry,
        /// and Render writes the view status and stage back before passing it to the window.
        /// </summary>
        private XStatus         _STATUS_DATA        = new XStatus();
        /// <summary>
        /// Its Text is the search value; Render filters the grid only when both this and the option
        /// text are non-empty.
        /// </summary>
        private WebLookup       _WebLookup          = new WebLookup();
        /// <summary>
        /// Its Text names the column or columns to search; the entries are added in OnInit and
        /// exposed through ZZWebOption.
        /// </summary>
        private WebOption       _WebOption          = new WebOption();
        private Window          oWindow             = new Window();
        private WebBTNS         objWebBTNS          = new WebBTNS();
        /// <summary>
        /// Paged grid configured in OnInit and filtered and processed in Render.
        /// </summary>
        private WebCellsPanel   _WebCellsPanel      = new WebCellsPanel();
        /// <summary>
        /// The six security captions are filled by getValue but reach the form only when the
        /// SECURITY_CODE access check passes in OnInit.
        /// </summary>
        private WebCaption      objFGNHDTM_USECURITY_CODE1 = new WebCaption();
        private WebCaption      objFGNHDTM_USECURITY_CODE2 = new WebCaption();
        private WebCaption      objFGNHDTM_USECURITY_CODE3 = new WebCaption();
        private WebCaption      objFGNHDTM_USECURITY_CODE4 = new WebCaption();
        private WebCaption      objFGNHDTM_USECURITY_CODE5 = new WebCaption();
        private WebCaption      objFGNHDTM_USECURITY_CODE6 = new WebCaption();
        /// <summary>
        /// Audit captions for add and change date and user, filled from the entity by getValue and
        /// shown under the same access check.
        /// </summary>
        private WebCaption      objFGNHDTM_UZADD_DATE= new WebCaption();
        private WebCaption      objFGNHDTM_UZADD_USER= new WebCaption();
        private WebCaption      objFGNHDTM_UZCHG_DATE= new WebCaption();
        private WebCaption      objFGNHDTM_UZCHG_USER= new WebCaption();
        private WebCaption      objFGNHDTM_USECURITY_RIGHT= new WebCaption();
        private WebCaption      objFGNHDTM_USTAGE_CODE= new WebCaption();
        /// <summary>
        /// Hidden box added to the form in OnInit with status HIDDEN; getValue and setValue never
        /// touch it.
        /// </summary>
        private WebHideBox      objDATA_VFS_UXDIR_CODE= new WebHideBox();
        private WebCaption      objFGNHDTM_XUID_CODE = new WebCaption();

        /// <summary>
        /// Collects every custom field control created in OnInit, in the order ZZCDFS yields them.
        /// </summary>
        private List<AComponent>    _ZZCDFElect       = new List<AComponent>();
        /// <summary>
        /// Only read and written through the ATVT_CODE property.
        /// </summary>
        private string              _ATVT_CODE          = "";
        #endregion

        #region -- Define Form Properties --
        /// <summary>
        /// Key for captions, panels, options, dependencies, custom fields, permissions and
        /// toolbars; OnInit assigns the same value again.
        /// </summary>
        private string UID_CODE = "UID02811A";
        private string _DbName = "";
        /// <summary>
        /// Starts at "NONE" and is only exposed through DATA_STATUS_CODE; the toolbars in Render
        /// take the entity's DATA_STATUS_CODE.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";
        /// <summary>
        /// Key into XLiveManagement for the current user's session values; set from the request
        /// status in OnInit.
        /// </summary>
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";
        #endregion

        #region -- Define Project Properties --
        /// <summary>
        /// Does every text and date conversion between controls and entity; OnInit gives it the
        /// live block and Trans.
        /// </summary>
        private XConvert      _Convert = new XConvert();
        private ZZCaptions     _Captions = new ZZCaptions();

        /// <summary>
        /// The record being edited; setValue fills it from the controls, getValue reads it back,
        /// and the Entity property can swap it.
        /// </summary>
        private UID02811AE _UID02811AEntity = new UID02811AE();
        #endregion

        #region -- Define Object Controls --
        /// <summary>
        /// Passed to the window just before rendering.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        /// <summary>
        /// Each fixed field is set up in OnInit with the name "Txt_FGNHDTM_" plus its column, so
        /// the names must match the column list used for options and the grid filter.
        /// </summary>
        private WebTextBox objFGNHDTM_FG_NO = new WebTextBox();
        private WebTextBox objFGNHDTM_COMP_CODE = new WebTextBox();
        private WebBrowser objFGNHDTM_COMP_CODEBrw = new WebBrowser();
        private WebTextBox objFGNHDTM_ODTP_STATUS = new WebTextBox();
        private WebTextBox objFGNHDTM_TRANS_CODE = new WebTextBox();
        private WebBrowser objFGNHDTM_TRANS_CODEBrw = new WebBrowser();
        private WebTextBox objFGNHDTM_WH_CODE = new WebTextBox();
        private WebBrowser objFGNHDTM_WH_CODEBrw = new WebBrowser();
        private WebDateBox objFGNHDTM_TRANS_DATE = new WebDateBox();
        private WebTextBox objFGNHDTM_ODTP_CODE = new WebTextBox();
        private WebBrowser objFGNHDTM_ODTP_CODEBrw = new WebBrowser();
        private WebTextBox objFGNHDTM_REFX_NO = new WebTextBox();
        private WebTextBox objFGNHDTM_DOC_NO = new WebTextBox();
        private WebMemoBox objFGNHDTM_FGN_ODTP_RMKS = new WebMemoBox();
        #endregion

        #region -- Methode Method --
        /// <summary>
        /// Copies each control's Text into the entity through _Convert, overwriting every mapped
        /// entity field, including with empty text.
        /// </summary>
        public void setValue()
        {
            _UID02811AEntity.FG_NO=_Convert.ToString(objFGNHDTM_FG_NO.Text);
            // An empty IsPostBack entry marks the first request; only then may a non-empty
            // lnk_FGNHDTM_FG_NO request value replace the FG_NO just read from the text box.
            if (_STATUS_DATA["IsPostBack"] == "") {
	            if (ZZGeneral.XRequest("lnk_FGNHDTM_FG_NO") != "") {
	                _UID02811AEntity.FG_NO = ZZGeneral.XRequest("lnk_FGNHDTM_FG_NO");
	            }
	        }
            _UID02811AEntity.COMP_CODE=_Convert.ToString(objFGNHDTM_COMP_CODE.Text);
            _UID02811AEntity.ODTP_STATUS=_Convert.ToString(objFGNHDTM_ODTP_STATUS.Text);
            _UID02811AEntity.TRANS_CODE=_Convert.ToString(objFGNHDTM_TRANS_CODE.Text);
            _UID02811AEntity.WH_CODE=_Convert.ToString(objFGNHDTM_WH_CODE.Text);
            // The date is the only field converted to DateTime rather than string, so its result
            // depends on how XConvert parses the box text.
            _UID02811AEntity.TRANS_DATE=_Convert.ToDateTime(objFGNHDTM_TRANS_DATE.Text);
            _UID02811AEntity.ODTP_CODE=_Convert.ToString(objFGNHDTM_ODTP_CODE.Text);
            _UID02811AEntity.REFX_NO=_Convert.ToString(objFGNHDTM_REFX_NO.Text);
            _UID02811AEntity.DOC_NO=_Convert.ToString(objFGNHDTM_DOC_NO.Text);
            _UID02811AEntity.FGN_ODTP_RMKS=_Convert.ToString(objFGNHDTM_FGN_ODTP_RMKS.Text);
        }

        /// <summary>
        /// Copies the entity back into the controls, the opposite of setValue, and also fills the
        /// security and audit captions, which setValue never reads back.
        /// </summary>
        public void getValue()
        {
            // Also stores FG_NO in the panel slot "XFG_NO" under this screen's code.
            objWebPanels["UID02811A", "XFG_NO"] = _Convert.ToString(_UID02811AEntity.FG_NO);
            objFGNHDTM_FG_NO.Text = _Convert.ToString(_UID02811AEntity.FG_NO);
            objFGNHDTM_COMP_CODE.Text = _Convert.ToString(_UID02811AEntity.COMP_CODE);
            objFGNHDTM_ODTP_STATUS.Text = _Convert.ToString(_UID02811AEntity.ODTP_STATUS);
            objFGNHDTM_TRANS_CODE.Text = _Convert.ToString(_UID02811AEntity.TRANS_CODE);
            objFGNHDTM_WH_CODE.Text = _Convert.ToString(_UID02811AEntity.WH_CODE);
            objFGNHDTM_TRANS_DATE.Text = _Convert.ToString(_UID02811AEntity.TRANS_DATE);
            objFGNHDTM_ODTP_CODE.Text = _Convert.ToString(_UID02811AEntity.ODTP_CODE);
            objFGNHDTM_REFX_NO.Text = _Convert.ToString(_UID02811AEntity.REFX_NO);
            objFGNHDTM_DOC_NO.Text = _Convert.ToString(_UID02811AEntity.DOC_NO);
            objFGNHDTM_FGN_ODTP_RMKS.Text = _Convert.ToString(_UID02811AEntity.FGN_ODTP_RMKS);
            // Security and audit values go straight into the captions without _Convert; only
            // USECURITY_RIGHT is turned into text with ToString.
            objFGNHDTM_USECURITY_CODE1.Text = _UID02811AEntity.USECURITY_CODE1;
            objFGNHDTM_USECURITY_CODE2.Text = _UID02811AEntity.USECURITY_CODE2;
            objFGNHDTM_USECURITY_CODE3.Text = _UID02811AEntity.USECURITY_CODE3;
            objFGNHDTM_USECURITY_CODE4.Text = _UID02811AEntity.USECURITY_CODE4;
            objFGNHDTM_USECURITY_CODE5.Text = _UID02811AEntity.USECURITY_CODE5;
            objFGNHDTM_USECURITY_CODE6.Text = _UID02811AEntity.USECURITY_CODE6;
            objFGNHDTM_USECURITY_RIGHT.Text = _UID02811AEntity.USECURITY_RIGHT.ToString();
            objFGNHDTM_UZADD_DATE.Text= _UID02811AEntity.UZADD_DATE;
            objFGNHDTM_UZADD_USER.Text= _UID02811AEntity.UZADD_USER;
            objFGNHDTM_UZCHG_DATE.Text= _UID02811AEntity.UZCHG_DATE;
            objFGNHDTM_UZCHG_USER.Text= _UID02811AEntity.UZCHG_USER;
        }

        /// <summary>
        /// Builds the whole screen in a fixed order: status and session values, shared Trans,
        /// panels, lookup options, fixed fields, custom fields, permission captions, metadata
        /// fields, dependencies, then the grid, with the window initialised last.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            UID_CODE = "UID02811A";
            // DbName is set before Trans is created because the StreamContext is built from it.
            DbName = ZZGeneral.DbName();
            _STATUS_DATA.OnInit(objHttpContext);
            // Records this screen's code and query code in the shared status so later steps can
            // read them.
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02811A";
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            // Created only after DbName is known; every helper configured below takes this
            // instance.
            Trans = new StreamContext(DbName);

            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            //--Get LOGON_ID: ระบุตัวผู้ใช้งาน
            XLiveManagement _LiveManager = XLiveManagement.getInstance();
            _LiveManager.DbName = DbName;
            // The logon id comes from the user's live session block, not from the request.
            ZZLOGON_ID = _LiveManager[ZZLiveBlock].getValue("LOGON_ID");
            //--Reset LOGON_LANG By User Session
            if (LOGON_LANG == "") {
                LOGON_LANG = _LiveManager[ZZLiveBlock].getValue("LOGON_LANG");
            }
            //--
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;
            // A fresh captions object replaces the one made at field declaration, then gets DbName
            // before LoadCaption is called.
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;

            _DocsPermission.Trans = Trans;

            // dbTab builds the panel set for this screen, and the result replaces objWebPanels.
            dbTab _DbTab = new dbTab();
            _DbTab.UID_CODE = UID_CODE;
            _DbTab.Trans = Trans;
            _DbTab.Create();
            objWebPanels = _DbTab.Panels;

            //--
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;
            ZZSetting _ZZSetting=new ZZSetting();
            _ZZSetting.Trans=Trans;

            _Captions.LoadCaption();
            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            // Reads ZZLOOKUP_ANY_COLUMN with "YES" as default; when true, the any-column entry is
            // added first and the option status becomes HIDDEN, so with the default the list
            // starts with it followed by nine column entries.
            bool _ZZLOOKUP_ANY_COLUMN = _ZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES");
            if (_ZZLOOKUP_ANY_COLUMN)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // Option keys are "FGNHDTM.<column>" and match the column list Render builds;
            // TRANS_DATE has no entry.
            _WebOption.Add("FGNHDTM.FG_NO", _Captions.Caption(UID_CODE, "lbl_FG_NO"));
            _WebOption.Add("FGNHDTM.COMP_CODE", _Captions.Caption(UID_CODE, "lbl_COMP_CODE"));
            _WebOption.Add("FGNHDTM.ODTP_STATUS", _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS"));
            _WebOption.Add("FGNHDTM.TRANS_CODE", _Captions.Caption(UID_CODE, "lbl_TRANS_CODE"));
            _WebOption.Add("FGNHDTM.WH_CODE", _Captions.Caption(UID_CODE, "lbl_WH_CODE"));
            _WebOption.Add("FGNHDTM.ODTP_CODE", _Captions.Caption(UID_CODE, "lbl_ODTP_CODE"));
            _WebOption.Add("FGNHDTM.REFX_NO", _Captions.Caption(UID_CODE, "lbl_REFX_NO"));
            _WebOption.Add("FGNHDTM.DOC_NO", _Captions.Caption(UID_CODE, "lbl_DOC_NO"));
            _WebOption.Add("FGNHDTM.FGN_ODTP_RMKS", _Captions.Caption(UID_CODE, "lbl_FGN_ODTP_RMKS"));
            // The lookup shares Trans and DbName and carries the option list into the window.
            _WebLookup.UGET_CODE = "QDD02811A";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption=_WebOption;
            oWindow.AddLookUp(_WebLookup);

            XOption _Option = new XOption();
            _Option.UID_CODE = UID_CODE;
            _Option.Trans = Trans;

            // Dependencies are processed only after every field has been added to the form.
            XDepend    _XDepend=new XDepend();
            _XDepend.UID_CODE = UID_CODE;
            _XDepend.Trans    = Trans;

            ZZCDF _ZZCDF = new ZZCDF();
            _ZZCDF.UID_CODE = UID_CODE;
            _ZZCDF.Trans = Trans;

            // Fields below are added in increasing Index steps of 1000, from 102000 for FG_NO to
            // 111000 for the remarks.
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
            // NEW_LINE is true for FG_NO, TRANS_CODE, ODTP_CODE and the remarks, giving rows
            // FG_NO, COMP_CODE, ODTP_STATUS; then TRANS_CODE, WH_CODE, TRANS_DATE; then ODTP_CODE,
            // REFX_NO, DOC_NO; then the remarks alone.
            objFGNHDTM_FG_NO.Name = "Txt_FGNHDTM_FG_NO";
            objFGNHDTM_FG_NO.OnBlurEvents = "";
            objFGNHDTM_FG_NO.Length = 12;
            objFGNHDTM_FG_NO.Height = 0;
            objFGNHDTM_FG_NO.Decimal_Point = 0;
            // STATUS_CODE lists statuses such as "ADDNEW" or "ADDNEW,UPDATE"; FG_NO and
            // ODTP_STATUS get an empty list.
            objFGNHDTM_FG_NO.STATUS_CODE = "";
            objFGNHDTM_FG_NO.Compulsory = false;
            objFGNHDTM_FG_NO.Caption = _Captions.Caption(UID_CODE, "lbl_FG_NO");
            objFGNHDTM_FG_NO.COLSPAN = 1;
            objFGNHDTM_FG_NO.ROWSPAN = 1;
            objFGNHDTM_FG_NO.Index = 102000;
            objFGNHDTM_FG_NO.NEW_LINE = true;
            objFGNHDTM_FG_NO.NEW_CELL = true;
            objFGNHDTM_FG_NO.LINE_REVEAL = false; 
            oXForm.AddObject(objFGNHDTM_FG_NO);       
            objFGNHDTM_COMP_CODE.Name = "Txt_FGNHDTM_COMP_CODE";
            objFGNHDTM_COMP_CODE.OnBlurEvents = "";
            objFGNHDTM_COMP_CODE.Length = 8;
            objFGNHDTM_COMP_CODE.Height = 0;
            objFGNHDTM_COMP_CODE.Decimal_Point = 0;
            objFGNHDTM_COMP_CODE.STATUS_CODE = "ADDNEW";
            objFGNHDTM_COMP_CODE.Compulsory = true;
            objFGNHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
            objFGNHDTM_COMP_CODE.COLSPAN = 1;
            objFGNHDTM_COMP_CODE.ROWSPAN = 1;
            objFGNHDTM_COMP_CODE.Index = 103000;
            objFGNHDTM_COMP_CODE.NEW_LINE = false;
            objFGNHDTM_COMP_CODE.NEW_CELL = true;
            objFGNHDTM_COMP_CODE.LINE_REVEAL = false; 
            oXForm.AddObject(objFGNHDTM_COMP_CODE);
            // A browse field gets its browser after being added to the form; the browser's
            // UGET_CODE and ACTIVE_FIELD point at the lookup source and its key column.
            objFGNHDTM_COMP_CODE.Browser = objFGNHDTM_COMP_CODEBrw;
            objFGNHDTM_COMP_CODEBrw.UGET_CODE = "COMP_CODE";
            objFGNHDTM_COMP_CODEBrw.Data_Viewer = "";
            objFGNHDTM_COMP_CODEBrw.ACTIVE_FIELD = "ZNCOMPTM.COMP_CODE";
            // This replaces the empty OnBlurEvents set above; the script passes the same UGET_CODE
            // and the control's own name.
            objFGNHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_FGNHDTM_COMP_CODE');";
            objFGNHDTM_COMP_CODE.UGET_CODE = "COMP_CODE";
            objFGNHDTM_ODTP_STATUS.Name = "Txt_FGNHDTM_ODTP_STATUS";
            objFGNHDTM_ODTP_STATUS.OnBlurEvents = "";
            objFGNHDTM_ODTP_STATUS.Length = 8;
            objFGNHDTM_ODTP_STATUS.Height = 0;
            objFGNHDTM_ODTP_STATUS.Decimal_Point = 0;
            objFGNHDTM_ODTP_STATUS.STATUS_CODE = "";
            objFGNHDTM_ODTP_STATUS.Compulsory = false;
            objFGNHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS");
            objFGNHDTM_ODTP_STATUS.COLSPAN = 1;
            objFGNHDTM_ODTP_STATUS.ROWSPAN = 1;
            objFGNHDTM_ODTP_STATUS.Index = 104000;
            objFGNHDTM_ODTP_STATUS.NEW_LINE = false;
            objFGNHDTM_ODTP_STATUS.NEW_CELL = true;
            objFGNHDTM_ODTP_STATUS.LINE_REVEAL = false; 
            oXForm.AddObject(objFGNHDTM_ODTP_STATUS);     
            objFGNHDTM_TRANS_CODE.Name = "Txt_FGNHDTM_TRANS_CODE";
            objFGNHDTM_TRANS_CODE.OnBlurEvents = "";
            objFGNHDTM_TRANS_CODE.Length = 8;
            objFGNHDTM_TRANS_CODE.Height = 0;
            objFGNHDTM_TRANS_CODE.Decimal_Point = 0;
            // Unlike COMP_CODE, which lists only "ADDNEW", the transaction code also lists
            // "UPDATE".
            objFGNHDTM_TRANS_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objFGNHDTM_TRANS_CODE.Compulsory = true;
            objFGNHDTM_TRANS_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_CODE");
            objFGNHDTM_TRANS_CODE.COLSPAN = 1;
            objFGNHDTM_TRANS_CODE.ROWSPAN = 1;
            objFGNHDTM_TRANS_CODE.Index = 105000;
            objFGNHDTM_TRANS_CODE.NEW_LINE = true;
            objFGNHDTM_TRANS_CODE.NEW_CELL = true;
            objFGNHDTM_TRANS_CODE.LINE_REVEAL = false; 
            oXForm.AddObject(objFGNHDTM_TRANS_CODE);
            objFGNHDTM_TRANS_CODE.Browser = objFGNHDTM_TRANS_CODEBrw;
            objFGNHDTM_TRANS_CODEBrw.UGET_CODE = "UGET0022A";
            objFGNHDTM_TRANS_CODEBrw.Data_Viewer = "";
            objFGNHDTM_TRANS_CODEBrw.ACTIVE_FIELD = "TRANCDM.TRANS_CODE";
            objFGNHDTM_TRANS_CODE.OnBlurEvents = "RefreshData('UGET0022A','XREF','Txt_FGNHDTM_TRANS_CODE');";
            objFGNHDTM_TRANS_CODE.UGET_CODE = "UGET0022A";
            objFGNHDTM_WH_CODE.Name = "Txt_FGNHDTM_WH_CODE";
            objFGNHDTM_WH_CODE.OnBlurEvents = "";
            objFGNHDTM_WH_CODE.Length = 8;
            objFGNHDTM_WH_CODE.Height = 0;
            objFGNHDTM_WH_CODE.Decimal_Point = 0;
            objFGNHDTM_WH_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objFGNHDTM_WH_CODE.Compulsory = false;
            objFGNHDTM_WH_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_WH_CODE");
            objFGNHDTM_WH_CODE.COLSPAN = 1;
            objFGNHDTM_WH_CODE.ROWSPAN = 1;
            objFGNHDTM_WH_CODE.Index = 106000;
            objFGNHDTM_WH_CODE.NEW_LINE = false;
            objFGNHDTM_WH_CODE.NEW_CELL = true;
            objFGNHDTM_WH_CODE.LINE_REVEAL = false; 
            oXForm.AddObject(objFGNHDTM_WH_CODE);
            objFGNHDTM_WH_CODE.Browser = objFGNHDTM_WH_CODEBrw;
            objFGNHDTM_WH_CODEBrw.UGET_CODE = "WH_CODE";
            objFGNHDTM_WH_CODEBrw.Data_Viewer = "";
            objFGNHDTM_WH_CODEBrw.ACTIVE_FIELD = "WHCDTBM.WH_CODE";
            objFGNHDTM_WH_CODE.OnBlurEvents = "RefreshData('WH_CODE','XREF','Txt_FGNHDTM_WH_CODE');";
            objFGNHDTM_WH_CODE.UGET_CODE = "WH_CODE";
            objFGNHDTM_TRANS_DATE.Name = "Txt_FGNHDTM_TRANS_DATE";
            objFGNHDTM_TRANS_DATE.OnBlurEvents = "";
            objFGNHDTM_TRANS_DATE.Length = 0;
            objFGNHDTM_TRANS_DATE.Height = 0;
            objFGNHDTM_TRANS_DATE.Decimal_Point = 0;
            objFGNHDTM_TRANS_DATE.STATUS_CODE = "ADDNEW,UPDATE";
            objFGNHDTM_TRANS_DATE.Compulsory = true;
            objFGNHDTM_TRANS_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_TRANS_DATE");
            objFGNHDTM_TRANS_DATE.COLSPAN = 1;
            objFGNHDTM_TRANS_DATE.ROWSPAN = 1;
            objFGNHDTM_TRANS_DATE.Index = 107000;
            objFGNHDTM_TRANS_DATE.NEW_LINE = false;
            objFGNHDTM_TRANS_DATE.NEW_CELL = true;
            objFGNHDTM_TRANS_DATE.LINE_REVEAL = false; 
            // Only the date field gets a Title, taken from the shared date column caption rather
            // than this screen's captions.
            objFGNHDTM_TRANS_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objFGNHDTM_TRANS_DATE);
            objFGNHDTM_ODTP_CODE.Name = "Txt_FGNHDTM_ODTP_CODE";
            objFGNHDTM_ODTP_CODE.OnBlurEvents = "";
            objFGNHDTM_ODTP_CODE.Length = 8;
            objFGNHDTM_ODTP_CODE.Height = 0;
            objFGNHDTM_ODTP_CODE.Decimal_Point = 0;
            // ODTP_CODE, like COMP_CODE, lists only "ADDNEW", while being compulsory.
            objFGNHDTM_ODTP_CODE.STATUS_CODE = "ADDNEW";
            objFGNHDTM_ODTP_CODE.Compulsory = true;
            objFGNHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
            objFGNHDTM_ODTP_CODE.COLSPAN = 1;
            objFGNHDTM_ODTP_CODE.ROWSPAN = 1;
            objFGNHDTM_ODTP_CODE.Index = 108000;
            objFGNHDTM_ODTP_CODE.NEW_LINE = true;
            objFGNHDTM_ODTP_CODE.NEW_CELL = true;
            objFGNHDTM_ODTP_CODE.LINE_REVEAL = false; 
            oXForm.AddObject(objFGNHDTM_ODTP_CODE);
            objFGNHDTM_ODTP_CODE.Browser = objFGNHDTM_ODTP_CODEBrw;
            objFGNHDTM_ODTP_CODEBrw.UGET_CODE = "UGET0021A";
            objFGNHDTM_ODTP_CODEBrw.Data_Viewer = "";
            objFGNHDTM_ODTP_CODEBrw.ACTIVE_FIELD = "ZUODTPTM.ODTP_CODE";
            objFGNHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('UGET0021A','XREF','Txt_FGNHDTM_ODTP_CODE');";
            objFGNHDTM_ODTP_CODE.UGET_CODE = "UGET0021A";
            objFGNHDTM_REFX_NO.Name = "Txt_FGNHDTM_REFX_NO";
            objFGNHDTM_REFX_NO.OnBlurEvents = "";
            objFGNHDTM_REFX_NO.Length = 15;
            objFGNHDTM_REFX_NO.Height = 0;
            objFGNHDTM_REFX_NO.Decimal_Point = 0;
            objFGNHDTM_REFX_NO.STATUS_CODE = "ADDNEW,UPDATE";
            objFGNHDTM_REFX_NO.Compulsory = false;
            objFGNHDTM_REFX_NO.Caption = _Captions.Caption(UID_CODE, "lbl_REFX_NO");
            objFGNHDTM_REFX_NO.COLSPAN = 1;
            objFGNHDTM_REFX_NO.ROWSPAN = 1;
            objFGNHDTM_REFX_NO.Index = 109000;
            objFGNHDTM_REFX_NO.NEW_LINE = false;
            objFGNHDTM_REFX_NO.NEW_CELL = true;
            objFGNHDTM_REFX_NO.LINE_REVEAL = false; 
            oXForm.AddObject(objFGNHDTM_REFX_NO);
            objFGNHDTM_DOC_NO.Name = "Txt_FGNHDTM_DOC_NO";
            objFGNHDTM_DOC_NO.OnBlurEvents = "";
            objFGNHDTM_DOC_NO.Length = 15;
            objFGNHDTM_DOC_NO.Height = 0;
            objFGNHDTM_DOC_NO.Decimal_Point = 0;
            objFGNHDTM_DOC_NO.STATUS_CODE = "ADDNEW,UPDATE";
            objFGNHDTM_DOC_NO.Compulsory = false;
            objFGNHDTM_DOC_NO.Caption = _Captions.Caption(UID_CODE, "lbl_DOC_NO");
            objFGNHDTM_DOC_NO.COLSPAN = 1;
            objFGNHDTM_DOC_NO.ROWSPAN = 1;
            objFGNHDTM_DOC_NO.Index = 110000;
            objFGNHDTM_DOC_NO.NEW_LINE = false;
            objFGNHDTM_DOC_NO.NEW_CELL = true;
            objFGNHDTM_DOC_NO.LINE_REVEAL = false; 
            oXForm.AddObject(objFGNHDTM_DOC_NO);
            objFGNHDTM_FGN_ODTP_RMKS.Name = "Txt_FGNHDTM_FGN_ODTP_RMKS";
            objFGNHDTM_FGN_ODTP_RMKS.OnBlurEvents = "";
            objFGNHDTM_FGN_ODTP_RMKS.Length = 80;
            objFGNHDTM_FGN_ODTP_RMKS.Height = 0;
            objFGNHDTM_FGN_ODTP_RMKS.Decimal_Point = 0;
            objFGNHDTM_FGN_ODTP_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
            objFGNHDTM_FGN_ODTP_RMKS.Compulsory = false;
            objFGNHDTM_FGN_ODTP_RMKS.Caption = _Captions.Caption(UID_CODE, "lbl_FGN_ODTP_RMKS");
            // The remarks span four columns on their own row, and their length is the largest of
            // the fixed fields at 80.
            objFGNHDTM_FGN_ODTP_RMKS.COLSPAN = 4;
            objFGNHDTM_FGN_ODTP_RMKS.ROWSPAN = 1;
            objFGNHDTM_FGN_ODTP_RMKS.Index = 111000;
            objFGNHDTM_FGN_ODTP_RMKS.NEW_LINE = true;
            objFGNHDTM_FGN_ODTP_RMKS.NEW_CELL = true;
            objFGNHDTM_FGN_ODTP_RMKS.LINE_REVEAL = false; 
            oXForm.AddObject(objFGNHDTM_FGN_ODTP_RMKS);
            //--CDF
            _ZZCDF.Process();
            AComponent Txt_CDF;
            foreach (VContexts _VContexts in _ZZCDF.ZZCDFS) {
                // CDF_TP_CODE picks the control: "D" gives a date box, "L" a check box, "N" a
                // float box, and any other value a text box; for example CDF_CODE "X1" with type
                // "N" becomes a WebFloatBox named "Txt_CDF_X1".
                if (_VContexts.getValue("CDF_TP_CODE") == "D") //--Convert Type DateTime
                {
                    Txt_CDF = new WebDateBox();
                }
                else if (_VContexts.getValue("CDF_TP_CODE") == "L") //--Convert Type Logical
                {
                    Txt_CDF = new WebCheckBox();
                } else if (_VContexts.getValue("CDF_TP_CODE") == "N") //--Convert Type Numeric
                {
                    Txt_CDF = new WebFloatBox();
                } else {
                    Txt_CDF = new WebTextBox();
                } 

                //--Configure Compulsory and Permission
                Txt_CDF.Name = "Txt_CDF_" + _VContexts.getValue("CDF_CODE");
                Txt_CDF.Length = _VContexts.getInteger("CDF_LENGTH");
                Txt_CDF.Height = 1;
                Txt_CDF.Decimal_Point = _VContexts.getInteger("DECIMAL_POINT");
                Txt_CDF.STATUS_CODE = _VContexts.getValue("STATUS_CODE");
                // A non-nullable column makes the field compulsory.
                Txt_CDF.Compulsory = !_VContexts.getBoolean("COLUMN_NULLABLE");
		        // A non-empty LABEL_ID is looked up as a caption; otherwise CDF_NAME01 is used as
		        // the caption text.
		        if (_VContexts.getValue("LABEL_ID") != "") {
                    Txt_CDF.Caption = _Captions.Caption(UID_CODE, _VContexts.getValue("LABEL_ID"));
                }
                else
                {
                    Txt_CDF.Caption = _VContexts.getValue("CDF_NAME01");
                }
                Txt_CDF.COLSPAN = 1;
                Txt_CDF.ROWSPAN = 1;
                // The position comes from ORDINAL, not from the 1000-step sequence used for the
                // fixed fields.
                Txt_CDF.Index = _VContexts.getInteger("ORDINAL"); 
                Txt_CDF.NEW_LINE = true;
                Txt_CDF.NEW_CELL = true;
                Txt_CDF.LINE_REVEAL = false;
                _ZZCDFElect.Add(Txt_CDF);
                oXForm.AddObject(Txt_CDF);
            }
            // These captions are added with AuthObject, and only when the logon user passes the
            // SECURITY_CODE check for this screen.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE")) {
                // NEW_LINE is set true on the first of each pair and left unset on the second,
                // except USTAGE_CODE, which is set false explicitly.
                objFGNHDTM_USECURITY_CODE1.NEW_LINE = true;
                objFGNHDTM_USECURITY_CODE1.Name = "Txt_FGNHDTM_USECURITY_CODE1";
                objFGNHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
                oXForm.AuthObject(objFGNHDTM_USECURITY_CODE1);
                objFGNHDTM_USECURITY_CODE2.Name = "Txt_FGNHDTM_USECURITY_CODE2";
                objFGNHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
                oXForm.AuthObject(objFGNHDTM_USECURITY_CODE2);
                objFGNHDTM_USECURITY_CODE3.NEW_LINE = true;
                objFGNHDTM_USECURITY_CODE3.Name = "Txt_FGNHDTM_USECURITY_CODE3";
                objFGNHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
                oXForm.AuthObject(objFGNHDTM_USECURITY_CODE3);
                objFGNHDTM_USECURITY_CODE4.Name = "Txt_FGNHDTM_USECURITY_CODE4";
                objFGNHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
                oXForm.AuthObject(objFGNHDTM_USECURITY_CODE4);
                objFGNHDTM_USECURITY_CODE5.NEW_LINE = true;
                objFGNHDTM_USECURITY_CODE5.Name = "Txt_FGNHDTM_USECURITY_CODE5";
                objFGNHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
                oXForm.AuthObject(objFGNHDTM_USECURITY_CODE5);
                objFGNHDTM_USECURITY_CODE6.Name = "Txt_FGNHDTM_USECURITY_CODE6";
                objFGNHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
                oXForm.AuthObject(objFGNHDTM_USECURITY_CODE6);
                objFGNHDTM_USECURITY_RIGHT.NEW_LINE = true;
                objFGNHDTM_USECURITY_RIGHT.Name = "Txt_FGNHDTM_USECURITY_RIGHT";
                objFGNHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objFGNHDTM_USECURITY_RIGHT);
                objFGNHDTM_USTAGE_CODE.NEW_LINE = false;
                objFGNHDTM_USTAGE_CODE.Name = "Txt_FGNHDTM_USTAGE_CODE";
                objFGNHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
                oXForm.AuthObject(objFGNHDTM_USTAGE_CODE);
                objFGNHDTM_UZADD_DATE.NEW_LINE = true;
                objFGNHDTM_UZADD_DATE.Name = "Txt_FGNHDTM_UZADD_DATE";
                objFGNHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
                oXForm.AuthObject(objFGNHDTM_UZADD_DATE);
                objFGNHDTM_UZADD_USER.Name = "Txt_FGNHDTM_UZADD_USER";
                objFGNHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
                oXForm.AuthObject(objFGNHDTM_UZADD_USER);
                objFGNHDTM_UZCHG_DATE.NEW_LINE = true;
                objFGNHDTM_UZCHG_DATE.Name = "Txt_FGNHDTM_UZCHG_DATE";
                objFGNHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
                oXForm.AuthObject(objFGNHDTM_UZCHG_DATE);
                objFGNHDTM_UZCHG_USER.Name = "Txt_FGNHDTM_UZCHG_USER";
                objFGNHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objFGNHDTM_UZCHG_USER);                                                               
            }
            //--MetaData
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
            // The screen-code caption is added with AuthObject outside the permission check, with
            // its text fixed to this screen's code.
            objFGNHDTM_XUID_CODE.NEW_LINE = true;
            objFGNHDTM_XUID_CODE.Name = "Txt_FGNHDTM_XUID_CODE";
            objFGNHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");
            objFGNHDTM_XUID_CODE.Text = "UID02811A";
            oXForm.AuthObject(objFGNHDTM_XUID_CODE);        
        
            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");

            // Runs after every fixed, custom and permission field is on the form, and the result
            // is attached before the form reaches the window.
            _XDepend.Process();
            oXForm.AddXDepend(_XDepend.Depends);
            oWindow.AddWebForm(oXForm);

            //--2011-05-16 15:15:28 Call Window.
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02811A"; //--USQL_CODE: Meta File Config.
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize = 15;
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;
            // USQL_CODE is checked after the grid's OnInit; it is attached to the window only when
            // non-empty.
            if (_WebCellsPanel.USQL_CODE != "") {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }
            oWindow.DbName = DbName;
            // Window initialisation comes last, after panels, lookup, form and grid are attached.
            oWindow.OnInit(objHttpContext);
        }

        /// <summary>
        /// Relies on OnInit: builds the toolbars, syncs view status and stage, filters and
        /// processes the grid, then writes the window HTML to objTextWriter.
        /// </summary>
        public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
        {
            // The grid's VIEW_STATUS and the current stage are stored in the panel set for this
            // screen.
            objWebPanels.setValue("UID02811A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02811A", "stage"] = ZZVIEW_STAGEU_CODE; 
            //--3c. กำหนด ToolBar: Buttons: Static Button
            dbToolbar _dbToolbar=new dbToolbar();
            _dbToolbar.BTNS_CODE = "BASIC_POST;";
            _dbToolbar.UID_CODE = UID_CODE;
            _dbToolbar.Trans = Trans;
            _dbToolbar.DATA_STATUS_CODE = _UID02811AEntity.DATA_STATUS_CODE;
            _dbToolbar.Process();
            objWebBTNS = _dbToolbar.XWebBTNS;
            //--3d. กำหนด ToolBar: Buttons: Static Button
            ZZBTNS _ZZBTNS = new ZZBTNS();           //--new class event generate Toolbar
            _ZZBTNS.BTNS_CODE = "UID02811A_FUNS;Basic_VFS";
            _ZZBTNS.UID_CODE = UID_CODE;
            _ZZBTNS.BTN_CLASS_CODE = "FUNS";
            _ZZBTNS.Trans = Trans;
            _ZZBTNS.DATA_STATUS_CODE = _UID02811AEntity.DATA_STATUS_CODE;
            _ZZBTNS.Process();
            //--3e. กำหนด ToolBar: Buttons: PrintXReport Button
            ZZBTNS _ZZBTNSAdv = new ZZBTNS();           //--new class event generate Toolbar
            _ZZBTNSAdv.BTNS_CODE = "ADVANCE;UID02811A";
            _ZZBTNSAdv.UID_CODE = UID_CODE;
            _ZZBTNSAdv.BTN_CLASS_CODE = "PRINT";
            // Only the print toolbar receives the view stage.
            _ZZBTNSAdv.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _ZZBTNSAdv.Trans = Trans;
            _ZZBTNSAdv.DATA_STATUS_CODE = _UID02811AEntity.DATA_STATUS_CODE;
            _ZZBTNSAdv.Process();
            //--Result Rendering HTML
            oWindow.AddToolBar(objWebBTNS);
            oWindow.AddToolBar(_ZZBTNS.XWebBTNS);
            oWindow.AddToolBar(_ZZBTNSAdv.XWebBTNS);

            // The stage caption shows the view stage, and status, window and grid all get the same
            // status and stage values.
            objFGNHDTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs; //--evt|EventArgument
            // The grid receives the entity's PK_DATA as its pointer value.
            _WebCellsPanel.Pointer_Value = _UID02811AEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "") {
                // A filter is added only when both the chosen option and the search text are
                // non-empty.
                if (_WebOption.Text != "" && _WebLookup.Text != "") {
                    // Built as ";FGNHDTM.FG_NO;FGNHDTM.COMP_CODE;...;FGNHDTM.FGN_ODTP_RMKS", with
                    // a leading semicolon, for the any-column case.
                    String _LookupColumns = "";
                    _LookupColumns += ";FGNHDTM.FG_NO";
                    _LookupColumns += ";FGNHDTM.COMP_CODE";
                    _LookupColumns += ";FGNHDTM.ODTP_STATUS";
                    _LookupColumns += ";FGNHDTM.TRANS_CODE";
                    _LookupColumns += ";FGNHDTM.WH_CODE";
                    _LookupColumns += ";FGNHDTM.ODTP_CODE";
                    _LookupColumns += ";FGNHDTM.REFX_NO";
                    _LookupColumns += ";FGNHDTM.DOC_NO";
                    _LookupColumns += ";FGNHDTM.FGN_ODTP_RMKS";
                    // Logs the chosen option text at error level on every filtered render.
                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);
                    // Option text containing ";" is passed as an any-column list; exactly
                    // "ZZLOOKUP_ANY_COLUMN" expands to the nine columns above; anything else is
                    // one column, for example "FGNHDTM.WH_CODE" with text "W01" becomes
                    // AddXWhereClause("", "FGNHDTM.WH_CODE", "W01").
                    if (_WebOption.Text.IndexOf(";") >= 0) {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    } else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN") {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _LookupColumns, _WebLookup.Text);
                    } else {
                        _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                    }
                }
            }
            // Processing comes after the filter is added, so the filter applies to this render.
            _WebCellsPanel.Process();
            // The window gets the updated status, Trans and exceptions right before rendering.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02811A";                    //--เลข Form
            oWindow.Template = "";                   //--รูปแบบตาราง ที่ใช้ แสดง Form
            oWindow.Trans = Trans;                   // Stream Config.
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);          //--ส่งค่า objTextWriter ออกไป
        }
        #endregion

        #region -- Gen Form Properties --
        //--Port any value
        public UID02811AE Entity
        {
            // Replacing the entity changes what setValue fills, getValue shows and Render reads
            // for status and key.
            get { return _UID02811AEntity; }
            set { _UID02811AEntity = value; }
        }

        public string ZZLookup
        {
            // Reads and writes the lookup's search text directly, which Render uses for the grid
            // filter.
            get { return _WebLookup.Text;  }
            set { _WebLookup.Text = value; }
        }
        public string ZZWebOption
        {
            // Reads and writes the chosen option text directly; Render decides the filter case
            // from it.
            get { return _WebOption.Text;  }
            set { _WebOption.Text = value; }
        }

        //--Public Value
        //--ZZ for: Master Data Configurations
        public WebPanels ZZPanels
        {
            // Any value set before OnInit is replaced by the panels built there.
            get { return objWebPanels;  }
            set { objWebPanels = value; }
        } 
        public string DbName
        {
            // OnInit overwrites this from ZZGeneral before building Trans.
            get { return _DbName; }
            set { _DbName = value; }
        } 
        public string ZZLiveBlock
        {
            // OnInit overwrites this from the request status before reading session values.
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public string ZZLOGON_ID
        {
            // OnInit sets this from the live session; the permission check uses it.
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }
        public string ZZEventOpts
        {
            get { return _ZZEventOpts;  }
            set { _ZZEventOpts = value; }
        }
        public string ZZVIEW_STATUS_CODE
        {
            // Read from the request status in OnInit and written back in Render.
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }
        public string ZZVIEW_STAGEU_CODE
        {
            // Read in OnInit, shown in the stage caption, passed to window, grid and print
            // toolbar, and written back in Render.
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }
        public string ZZEventStatus
        {
            get { return _ZZEventStatus;  }
            set { _ZZEventStatus = value; }
        }
        public string ZZEventStage
        {
            get { return _ZZEventStage;  }
            set { _ZZEventStage = value; }
        }
        public string ZZEventArgs
        {
            // Passed to the grid as its event arguments in Render.
            get { return _ZZEventArgs;  }
            set { _ZZEventArgs = value; }
        }
        public string LOGON_LANG
        {
            // Filled from the request status, or from the session when that is empty, then passed
            // to the window.
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }
        public string ATVT_CODE
        {
            // Stored only through this property.
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
        public string DATA_STATUS_CODE
        {
            // Separate from the entity's DATA_STATUS_CODE, which is what the toolbars use.
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        #endregion --End other connection code.
    }
}
