// Replacement of the Ixlelin framework (Ixlelin.Framework.UI), which can't be had: the grid and the window that
// draws one plain HTML page (no script library) and reads the posted fields back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
    /// <summary>
    /// The grid: PageSize rows a page of the USQL_CODE query, filtered by AddXWhereClause; each row picks its record
    /// (RETRIEVE|PICKUP with its PK_DATA); the row equal to Pointer_Value is marked. The page comes as Name_PAGE.
    /// </summary>
    public class WebCellsPanel : XOption
    {
        private string _ZZMUKI_EDITION = "", _Name = "", _USQL_CODE = "", _STATUS_CODE = "", _DbName = "";
        private string _VIEW_STATUS_CODE = "", _VIEW_STAGEU_CODE = "", _ZZEventArgs = "", _Pointer_Value = "";
        private int _PageSize = 15;
        private bool _IsRender = true, _WxfLook_Up = false, _More = false;
        private VContexts _VIEW_STATUS = new VContexts();
        private List<string[]> _XWhereClauses = new List<string[]>();
        private Wxf _Wxf = new Wxf();

        public string ZZMUKI_EDITION
        {
            get { return _ZZMUKI_EDITION; }
            set { _ZZMUKI_EDITION = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string USQL_CODE
        {
            get { return _USQL_CODE; }
            set { _USQL_CODE = value; }
        }
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public string VIEW_STATUS_CODE
        {
            get { return _VIEW_STATUS_CODE; }
            set { _VIEW_STATUS_CODE = value; }
        }
        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }
        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }
        public string Pointer_Value
        {
            get { return _Pointer_Value; }
            set { _Pointer_Value = value; }
        }
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }
        public bool IsRender
        {
            get { return _IsRender; }
            set { _IsRender = value; }
        }
        public bool WxfLook_Up
        {
            get { return _WxfLook_Up; }
            set { _WxfLook_Up = value; }
        }
        public VContexts VIEW_STATUS
        {
            get { return _VIEW_STATUS; }
            set { _VIEW_STATUS = value; }
        }

        private int Page
        {
            get { return Math.Max(1, _VIEW_STATUS.getInteger("PAGE")); }
        }

        public void OnInit(HttpContext objHttpContext)
        {
            _VIEW_STATUS["PAGE"] = objHttpContext.Request[_Name + "_PAGE"] ?? "1";
        }

        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            _XWhereClauses.Add(new string[] { cMode, cColumns, cValue });
        }

        public void Process()
        {
            ZZSQLStatement objSQLStmt = new ZZSQLStatement();
            objSQLStmt.Trans = Trans;
            objSQLStmt.Process(_USQL_CODE);
            ZZQLite objQLite = objSQLStmt.oZZQLite;
            foreach (string[] aryClause in _XWhereClauses)
            {
                objQLite.AddXWhereClause(aryClause[0], aryClause[1], aryClause[2]);
            }
            objQLite.Make();
            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = objQLite.SQLStatement + " ORDER BY 1 LIMIT " + (_PageSize + 1) + " OFFSET " + (Page - 1) * _PageSize;
            objQueryRows.Open();
            _Wxf = new Wxf();
            _Wxf.XDeclareStart();
            objQLite.AttributeMappings.ForEach(_Wxf.XDeclare);
            ZZCOLUMN objCOLUMN = new ZZCOLUMN();
            objCOLUMN.Trans = Trans;
            List<bool> listKey = objQLite.AttributeMappings.Select(x => { objCOLUMN.getDefault(x.TableName, x.ColumnName); return objCOLUMN.PK_COLUMN_BIT; }).ToList();
            int iRow = 0;
            while (!objQueryRows.EOF && iRow++ < _PageSize)
            {
                _Wxf.AddNew();
                List<string> listPK = new List<string>();
                for (int i = 0; i < objQLite.AttributeMappings.Count; i++)
                {
                    AttributeMapping objMap = objQLite.AttributeMappings[i];
                    _Wxf[objMap.Name] = objQueryRows[i];
                    if (listKey[i])
                    {
                        listPK.Add(ZZGeneral.Base64Encoder(objMap.ColumnName + "=" + objQueryRows[i]));
                    }
                }
                _Wxf.PK_DATA = String.Join("|", listPK);
                _Wxf.Update();
                objQueryRows.MoveNext();
            }
            _More = !objQueryRows.EOF;
            objQueryRows.Close();
        }

        internal void Render(HtmlTextWriter objWriter)
        {
            objWriter.Write("<table class=\"Wxf\"><tr>" + String.Concat(_Wxf.Columns.Select(x => "<th>" + Html(x.Name) + "</th>")) + "</tr>");
            foreach (VContexts objRow in _Wxf.Rows)
            {
                objWriter.Write(objRow["PK_DATA"] == _Pointer_Value ? "<tr class=\"pointer\">" : "<tr>");
                objWriter.Write("<td><button name=\"ZZEventOpts\" value=\"" + Html(objRow["PK_DATA"])
                    + "\" formaction=\"?ZZEventArgs=RETRIEVE%7CPICKUP&amp;ZZEventStatus=VIEW\">&gt;</button></td>");
                objWriter.Write(String.Concat(_Wxf.Columns.Select(x => "<td>" + Html(objRow[x.Name]) + "</td>")) + "</tr>");
            }
            objWriter.Write("</table>");
            if (Page > 1)
            {
                objWriter.Write("<button name=\"" + _Name + "_PAGE\" value=\"" + (Page - 1) + "\">&lt;</button>");
            }
            objWriter.Write(" " + Page + " ");
            if (_More)
            {
                objWriter.Write("<button name=\"" + _Name + "_PAGE\" value=\"" + (Page + 1) + "\">&gt;</button>");
            }
        }

        internal static string Html(string cText)
        {
            return HttpUtility.HtmlEncode(cText);
        }
    }

    public class Window : XOption
    {
        private string _ZZLiveBlock = "", _LOGON_LANG = "", _DbName = "", _VIEW_STATUS_CODE = "", _VIEW_STAGEU_CODE = "", _Template = "";
        private WebPanels _Panels = new WebPanels();
        private WebLookup _WebLookup = new WebLookup();
        private XForm _XForm = new XForm();
        private WebCellsPanel _WxfPanel;
        private WebBTNS _WebBTNS = new WebBTNS();
        private XStatus _WindowsStatus = new XStatus();
        private List<LogisticException> _Exceptions = new List<LogisticException>();

        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public string VIEW_STATUS_CODE
        {
            get { return _VIEW_STATUS_CODE; }
            set { _VIEW_STATUS_CODE = value; }
        }
        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }
        public string Template
        {
            get { return _Template; }
            set { _Template = value; }
        }
        public XStatus WindowsStatus
        {
            get { return _WindowsStatus; }
            set { _WindowsStatus = value; }
        }
        public List<LogisticException> Exceptions
        {
            get { return _Exceptions; }
            set { _Exceptions = value; }
        }

        public void AddPanels(WebPanels objPanels) { _Panels = objPanels; }
        public void AddLookUp(WebLookup objWebLookup) { _WebLookup = objWebLookup; }
        public void AddWebForm(XForm objXForm) { _XForm = objXForm; }
        public void AddWxfPanel(WebCellsPanel objWxfPanel) { _WxfPanel = objWxfPanel; }
        public void AddToolBar(WebBTNS objWebBTNS) { _WebBTNS.AddRange(objWebBTNS); }

        /// <summary>Fills the form's controls, the lookup, its option and the panels from the request.</summary>
        public void OnInit(HttpContext objHttpContext)
        {
            foreach (AComponent objComponent in _XForm.Objects.Concat(new AComponent[] { _WebLookup, _WebLookup.XWebOption }))
            {
                objComponent.Text = objHttpContext.Request[objComponent.Name] ?? objComponent.Text;
            }
            foreach (KeyValuePair<string, string> objItem in WebPanels.Decode(objHttpContext.Request[WebPanels.FIELD_NAME]))
            {
                _Panels[objItem.Key] = objItem.Value;
            }
        }

        public void Render(HtmlTextWriter objWriter)
        {
            ZZDocsPermission objDocsPermission = new ZZDocsPermission();
            objDocsPermission.Trans = Trans;
            bool bAccess = objDocsPermission.AccessRight(UID_CODE, XLiveManagement.getInstance()[_ZZLiveBlock]["LOGON_ID"], "ACCESS");
            if (!bAccess)
            {
                _Exceptions = new List<LogisticException> { new LogisticException(UID_CODE, "NotAccessRight", "") };
            }
            objWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + UID_CODE + "</title></head><body>"
                + "<form method=\"post\" action=\"?\"><div class=\"toolbar\">");
            foreach (VContexts objButton in bAccess ? _WebBTNS : new WebBTNS())
            {
                objWriter.Write("<button name=\"ZZEventArgs\" value=\"" + Html(objButton["EVENT_ARGS"]) + "\" formaction=\"?ZZEventStatus="
                    + HttpUtility.UrlEncode(objButton["EVENT_STATUS"]) + "\">" + Html(objButton["CAPTION"]) + "</button>");
            }
            objWriter.Write("</div><ul class=\"exceptions\">"
                + String.Concat(_Exceptions.Select(x => "<li>" + Html(x.Name + ": " + x.Logistic + " " + x.Refx) + "</li>")) + "</ul>");
            if (bAccess)
            {
                RenderLookup(objWriter);
                objWriter.Write("<div class=\"form\">");
                _XForm.Objects.OrderBy(x => x.Index).ToList().ForEach(x => RenderControl(objWriter, x));
                objWriter.Write("</div><div class=\"auth\">"
                    + String.Concat(_XForm.AuthObjects.Select(x => "<span id=\"" + Html(x.Name) + "\">" + Html(x.Caption) + ": " + Html(x.Text) + "</span> "))
                    + "</div>");
                if (_WxfPanel != null)
                {
                    _WxfPanel.Render(objWriter);
                }
            }
            foreach (KeyValuePair<string, string> objItem in _WindowsStatus.Where(x => !x.Key.StartsWith("ZZEvent") && x.Key != "IsPostBack"))
            {
                Hidden(objWriter, objItem.Key, objItem.Value);
            }
            Hidden(objWriter, WebPanels.FIELD_NAME, WebPanels.Encode(_Panels));
            objWriter.Write("</form></body></html>");
        }

        private void RenderLookup(HtmlTextWriter objWriter)
        {
            WebOption objOption = _WebLookup.XWebOption;
            objWriter.Write("<div class=\"lookup\">");
            if (objOption.STATUS_CODE == "HIDDEN")
            {
                Hidden(objWriter, objOption.Name, objOption.Text != "" ? objOption.Text : objOption.Options.Select(x => x.Key).FirstOrDefault());
            }
            else
            {
                objWriter.Write("<select name=\"" + Html(objOption.Name) + "\">" + String.Concat(objOption.Options.Select(x => "<option value=\""
                    + Html(x.Key) + "\"" + (x.Key == objOption.Text ? " selected" : "") + ">" + Html(x.Value) + "</option>")) + "</select>");
            }
            objWriter.Write("<input name=\"" + Html(_WebLookup.Name) + "\" value=\"" + Html(_WebLookup.Text) + "\"></div>");
        }

        /// <summary>Caption and value; editable when VIEW_STATUS_CODE is one of the control's STATUS_CODE words, else read-only.</summary>
        private void RenderControl(HtmlTextWriter objWriter, AComponent objComponent)
        {
            if (objComponent.STATUS_CODE == "HIDDEN")
            {
                Hidden(objWriter, objComponent.Name, objComponent.Text);
                return;
            }
            string strName = Html(objComponent.Name);
            string strAttr = " name=\"" + strName + "\""
                + (objComponent.STATUS_CODE.Split(',', ';', ' ').Contains(_VIEW_STATUS_CODE) && _VIEW_STATUS_CODE != "" ? "" : " readonly");
            objWriter.Write((objComponent.NEW_LINE ? "<br>" : "") + "<label>" + Html(objComponent.Caption) + " ");
            if (objComponent is WebMemoBox)
            {
                objWriter.Write("<textarea" + strAttr + ">" + Html(objComponent.Text) + "</textarea>");
            }
            else if (objComponent is WebCheckBox)
            {
                objWriter.Write("<input type=\"checkbox\"" + strAttr + " value=\"YES\"" + (objComponent.Text == "YES" ? " checked" : "") + ">");
            }
            else
            {
                WebBrowser objBrowser = objComponent is WebTextBox ? ((WebTextBox)objComponent).Browser : null;
                string strType = objComponent is WebDateBox ? "date" : objComponent is WebFloatBox ? "number" : "text";
                objWriter.Write("<input type=\"" + strType + "\"" + strAttr + " value=\"" + Html(objComponent.Text) + "\""
                    + (objBrowser != null ? " list=\"" + strName + "_list\"" : "") + ">");
                if (objBrowser != null)
                {
                    string[] aryField = objBrowser.ACTIVE_FIELD.Split('.');
                    objWriter.Write("<datalist id=\"" + strName + "_list\">" + String.Concat(Trans.Query("SELECT DISTINCT "
                        + Condition.Column(objBrowser.ACTIVE_FIELD) + " FROM " + Condition.Column(aryField[0]))
                        .Select(x => "<option value=\"" + Html(x.Values.First()) + "\">")) + "</datalist>");
                }
            }
            objWriter.Write("</label> ");
        }

        private static void Hidden(HtmlTextWriter objWriter, string cName, string cValue)
        {
            objWriter.Write("<input type=\"hidden\" name=\"" + Html(cName) + "\" value=\"" + Html(cValue) + "\">");
        }

        private static string Html(string cText)
        {
            return WebCellsPanel.Html(cText);
        }
    }
}
