// Replacement of the Ixlelin framework (Ixlelin.Framework), which can't be had: value holders, general helpers, trace.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// <summary>Named string values; a missing name reads as "".</summary>
    public class VContexts : Dictionary<string, string>
    {
        public new string this[string cName]
        {
            get { string strValue; return TryGetValue(cName, out strValue) ? strValue ?? "" : ""; }
            set { base[cName] = value ?? ""; }
        }

        public string getValue(string cName) { return this[cName]; }
        public int getInteger(string cName) { int iValue; int.TryParse(this[cName], out iValue); return iValue; }
        public bool getBoolean(string cName) { return this[cName] == "YES"; }
    }

    public class XEventArgs
    {
        private int _Top = 0;
        private string _UDEF_CODE = "", _Events = "", _STATUS_CODE = "", _Sender = "";
        private VContexts _Data = new VContexts();

        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }
        public string UDEF_CODE
        {
            get { return _UDEF_CODE; }
            set { _UDEF_CODE = value; }
        }
        public string Events
        {
            get { return _Events; }
            set { _Events = value; }
        }
        public string STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }
        public string Sender
        {
            get { return _Sender; }
            set { _Sender = value; }
        }
        public VContexts Data
        {
            get { return _Data; }
        }
    }

    public class LogisticException : Exception
    {
        private string _Name, _Logistic, _Refx;

        public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + ": " + cLogistic + " " + cRefx)
        {
            _Name = cName;
            _Logistic = cLogistic;
            _Refx = cRefx;
        }

        public string Name
        {
            get { return _Name; }
        }
        public string Logistic
        {
            get { return _Logistic; }
        }
        public string Refx
        {
            get { return _Refx; }
        }
    }

    public class ZZGeneral
    {
        public static string DbName()
        {
            return ConfigurationManager.AppSettings["DbName"];
        }

        /// <summary>A field of the current request, from the query string or the posted form; "" when absent.</summary>
        public static string XRequest(string cName)
        {
            return HttpContext.Current.Request[cName] ?? "";
        }

        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }
    }

    public class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile, string cMessage)
        {
            if (IXLELIN_DEBUG_LOG) { Trace.WriteLine(cFile + ": " + cMessage); }
        }
        public static void Error(string cFile, object objError)
        {
            Console.Error.WriteLine(cFile + ": " + objError);
        }
    }

    /// <summary>Rows of declared columns; each row also holds its PK_DATA.</summary>
    public class Wxf
    {
        private List<AttributeMapping> _Columns = new List<AttributeMapping>();
        private List<VContexts> _Rows = new List<VContexts>();
        private VContexts _Row = new VContexts();

        public List<AttributeMapping> Columns
        {
            get { return _Columns; }
        }
        public List<VContexts> Rows
        {
            get { return _Rows; }
        }
        public string this[string cName]
        {
            get { return _Row[cName]; }
            set { _Row[cName] = value; }
        }
        public string PK_DATA
        {
            get { return _Row["PK_DATA"]; }
            set { _Row["PK_DATA"] = value; }
        }

        public void XDeclareStart() { _Columns.Clear(); _Rows.Clear(); }
        public void XDeclare(AttributeMapping objMap) { _Columns.Add(objMap); }
        public void XDeclareFinal() { }
        public void AddNew() { _Row = new VContexts(); }
        public void Update() { _Rows.Add(_Row); }
    }
}
