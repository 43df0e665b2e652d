// Replacement of the Ixlelin framework (Ixlelin.Framework.UI), which can't be had: the action base, request state,
// sessions (a stand-in for the sign-in service, over ZZLIVE), panels, captions, custom fields, toolbars and controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    public abstract class BaseAction
    {
        private StreamContext _Trans;
        private string _DbName = "", _ZZEventArgs = "", _ZZVIEW_STATUS_CODE = "";

        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }
        public string ZZVIEW_STATUS_CODE
        {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }

        public abstract void OnInit(HttpContext objHttpContext);
        public abstract void Render(HtmlTextWriter objTextWriter);
        public abstract void OnRetrieve(string cDefined_Code);
        public abstract void OnDefault();
        public abstract void OnAddNew();
        public abstract void OnUpdate();
        public abstract void OnDelete();
        public abstract void OnUserDef(string cAction_Code, string cDefined_Code);

        /// <summary>Dispatches ZZEventArgs (EVENT|ARG) to its handler; no event retrieves.</summary>
        public virtual void Process()
        {
            string[] aryArgs = (_ZZEventArgs ?? "").Split(new char[] { '|' }, 2);
            string strArg = aryArgs.Length > 1 ? aryArgs[1] : "";
            switch (aryArgs[0])
            {
                case "": OnRetrieve(""); break;
                case "RETRIEVE": OnRetrieve(strArg); break;
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                default: OnUserDef(aryArgs[0], strArg); break;
            }
        }
    }

    /// <summary>The request's page and event fields; IsPostBack is "1" on a POST.</summary>
    public class XStatus : VContexts
    {
        private static readonly string[] Fields = { "ZZLiveBlock", "LOGON_LANG", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE",
            "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts" };

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string strField in Fields)
            {
                this[strField] = objHttpContext.Request[strField];
            }
            this["IsPostBack"] = objHttpContext.Request.HttpMethod == "POST" ? "1" : "";
        }
    }

    /// <summary>Stand-in for the sign-in service: a session key (ZZLIVE.LIVE_BLOCK) to its row.</summary>
    public class XLiveManagement
    {
        private static XLiveManagement _Instance = new XLiveManagement();
        private string _DbName = "";

        public static XLiveManagement getInstance() { return _Instance; }

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public VContexts this[string cLiveBlock]
        {
            get
            {
                List<VContexts> listRow = new StreamContext(_DbName).Query("SELECT * FROM ZZLIVE WHERE LIVE_BLOCK = @0", cLiveBlock);
                return listRow.Count > 0 ? listRow[0] : new VContexts();
            }
        }
    }

    /// <summary>[panel, key] values, carried across posts in one hidden field.</summary>
    public class WebPanels : VContexts
    {
        internal const string FIELD_NAME = "ZZPanels";

        public string this[string cPanel, string cKey]
        {
            get { return this[cPanel + "." + cKey]; }
            set { this[cPanel + "." + cKey] = value; }
        }

        public VContexts getVContexts(string cPanel, string cKey) { return Decode(this[cPanel, cKey]); }
        public void setValue(string cPanel, string cKey, VContexts objValue) { this[cPanel, cKey] = Encode(objValue); }

        internal static string Encode(VContexts objValue)
        {
            return String.Join("|", objValue.Select(x => ZZGeneral.Base64Encoder(x.Key + "=" + x.Value)));
        }
        internal static VContexts Decode(string cText)
        {
            Spliter objSpliter = new Spliter(cText);
            objSpliter.DecodeBase64 = true;
            objSpliter.Split();
            return objSpliter;
        }
    }

    public class XOption
    {
        private string _UID_CODE = "";
        private StreamContext _Trans;

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
    }

    public class dbTab : XOption
    {
        private WebPanels _Panels = new WebPanels();

        public WebPanels Panels
        {
            get { return _Panels; }
        }

        public void Create() { _Panels = new WebPanels(); }
    }

    /// <summary>Plain stand-in: no field dependencies are defined, so Depends stays empty.</summary>
    public class XDepend : XOption
    {
        private List<VContexts> _Depends = new List<VContexts>();

        public List<VContexts> Depends
        {
            get { return _Depends; }
        }

        public void Process() { }
    }

    /// <summary>The custom fields (ZZCDF rows) of a screen, in ORDINAL order.</summary>
    public class ZZCDF : XOption
    {
        private List<VContexts> _ZZCDFS = new List<VContexts>();

        public List<VContexts> ZZCDFS
        {
            get { return _ZZCDFS; }
        }

        public void Process()
        {
            _ZZCDFS = Trans.Query("SELECT * FROM ZZCDF WHERE UID_CODE = @0 ORDER BY ORDINAL", UID_CODE);
        }
    }

    /// <summary>ZZCAPTION (UID_CODE, LABEL_ID) to CAPTION; the label id itself when none.</summary>
    public class ZZCaptions
    {
        private string _DbName = "";
        private List<VContexts> _Captions = new List<VContexts>();

        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }

        public void LoadCaption()
        {
            _Captions = new StreamContext(_DbName).Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION");
        }

        public string Caption(string cUID_CODE, string cLABEL_ID)
        {
            VContexts objRow = _Captions.FirstOrDefault(x => x["UID_CODE"] == cUID_CODE && x["LABEL_ID"] == cLABEL_ID);
            return objRow != null ? objRow["CAPTION"] : cLABEL_ID;
        }

        public string Caption(string cLABEL_ID)
        {
            VContexts objRow = _Captions.FirstOrDefault(x => x["LABEL_ID"] == cLABEL_ID);
            return objRow != null ? objRow["CAPTION"] : cLABEL_ID;
        }
    }

    /// <summary>Toolbar buttons: CAPTION, EVENT_ARGS, EVENT_STATUS.</summary>
    public class WebBTNS : List<VContexts>
    {
    }

    /// <summary>The ZZBUTTON rows of each ;-separated BTNS_CODE, in order.</summary>
    public class dbToolbar : XOption
    {
        private string _BTNS_CODE = "", _DATA_STATUS_CODE = "";
        private WebBTNS _XWebBTNS = new WebBTNS();

        public string BTNS_CODE
        {
            get { return _BTNS_CODE; }
            set { _BTNS_CODE = value; }
        }
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public WebBTNS XWebBTNS
        {
            get { return _XWebBTNS; }
        }

        public void Process()
        {
            _XWebBTNS = new WebBTNS();
            foreach (string strCode in _BTNS_CODE.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                _XWebBTNS.AddRange(Trans.Query("SELECT CAPTION, EVENT_ARGS, EVENT_STATUS FROM ZZBUTTON WHERE BTNS_CODE = @0 ORDER BY ORDINAL", strCode));
            }
        }
    }

    public class ZZBTNS : dbToolbar
    {
        private string _BTN_CLASS_CODE = "", _VIEW_STAGEU_CODE = "";

        public string BTN_CLASS_CODE
        {
            get { return _BTN_CLASS_CODE; }
            set { _BTN_CLASS_CODE = value; }
        }
        public string VIEW_STAGEU_CODE
        {
            get { return _VIEW_STAGEU_CODE; }
            set { _VIEW_STAGEU_CODE = value; }
        }
    }

    /// <summary>A form control: a value holder that Window reads.</summary>
    public class AComponent
    {
        private string _Name = "", _Caption = "", _Text = "", _STATUS_CODE = "", _OnBlurEvents = "";
        private int _Length = 0, _Height = 0, _Decimal_Point = 0, _COLSPAN = 1, _ROWSPAN = 1, _Index = 0;
        private bool _Compulsory = false, _NEW_LINE = false, _NEW_CELL = false, _LINE_REVEAL = false;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value ?? ""; }
        }
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public string OnBlurEvents
        {
            get { return _OnBlurEvents; }
            set { _OnBlurEvents = value; }
        }
        public int Length
        {
            get { return _Length; }
            set { _Length = value; }
        }
        public int Height
        {
            get { return _Height; }
            set { _Height = value; }
        }
        public int Decimal_Point
        {
            get { return _Decimal_Point; }
            set { _Decimal_Point = value; }
        }
        public int COLSPAN
        {
            get { return _COLSPAN; }
            set { _COLSPAN = value; }
        }
        public int ROWSPAN
        {
            get { return _ROWSPAN; }
            set { _ROWSPAN = value; }
        }
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        public bool Compulsory
        {
            get { return _Compulsory; }
            set { _Compulsory = value; }
        }
        public bool NEW_LINE
        {
            get { return _NEW_LINE; }
            set { _NEW_LINE = value; }
        }
        public bool NEW_CELL
        {
            get { return _NEW_CELL; }
            set { _NEW_CELL = value; }
        }
        public bool LINE_REVEAL
        {
            get { return _LINE_REVEAL; }
            set { _LINE_REVEAL = value; }
        }
    }

    public class WebTextBox : AComponent
    {
        private string _UGET_CODE = "";
        private WebBrowser _Browser;

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
        public WebBrowser Browser
        {
            get { return _Browser; }
            set { _Browser = value; }
        }
    }

    public class WebDateBox : AComponent
    {
        private string _Title = "";

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
    }

    public class WebMemoBox : AComponent { }
    public class WebCheckBox : AComponent { }
    public class WebFloatBox : AComponent { }
    public class WebHideBox : AComponent { }
    public class WebCaption : AComponent { }

    /// <summary>The values of ACTIVE_FIELD (TABLE.COLUMN) offered for a text box.</summary>
    public class WebBrowser
    {
        private string _UGET_CODE = "", _Data_Viewer = "", _ACTIVE_FIELD = "";

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
        public string Data_Viewer
        {
            get { return _Data_Viewer; }
            set { _Data_Viewer = value; }
        }
        public string ACTIVE_FIELD
        {
            get { return _ACTIVE_FIELD; }
            set { _ACTIVE_FIELD = value; }
        }
    }

    /// <summary>The lookup's column choice: values with their captions.</summary>
    public class WebOption : AComponent
    {
        private string _VIEW_STATUS_CODE = "", _VIEW_STAGEU_CODE = "";
        private List<KeyValuePair<string, string>> _Options = new List<KeyValuePair<string, string>>();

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
        internal List<KeyValuePair<string, string>> Options
        {
            get { return _Options; }
        }

        public void Add(string cValue, string cCaption)
        {
            _Options.Add(new KeyValuePair<string, string>(cValue, cCaption));
        }
    }

    /// <summary>The quick lookup's text, posted as Txt_Quick_Lookup.</summary>
    public class WebLookup : AComponent
    {
        private string _UGET_CODE = "", _DbName = "";
        private StreamContext _Trans;
        private WebOption _XWebOption = new WebOption();

        public WebLookup()
        {
            Name = "Txt_Quick_Lookup";
        }

        public string UGET_CODE
        {
            get { return _UGET_CODE; }
            set { _UGET_CODE = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }
        public WebOption XWebOption
        {
            get { return _XWebOption; }
            set { _XWebOption = value; }
        }
    }

    public class XForm
    {
        private string _UID_CODE = "", _DbName = "";
        private List<AComponent> _Objects = new List<AComponent>();
        private List<AComponent> _AuthObjects = new List<AComponent>();
        private List<VContexts> _Depends = new List<VContexts>();

        public string UID_CODE
        {
            get { return _UID_CODE; }
            set { _UID_CODE = value; }
        }
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        internal List<AComponent> Objects
        {
            get { return _Objects; }
        }
        internal List<AComponent> AuthObjects
        {
            get { return _AuthObjects; }
        }

        public void AddObject(AComponent objComponent) { _Objects.Add(objComponent); }
        public void AuthObject(WebCaption objCaption) { _AuthObjects.Add(objCaption); }
        public void AddXDepend(List<VContexts> listDepend) { _Depends.AddRange(listDepend); }
    }
}
