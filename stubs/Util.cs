// Replacement of the Ixlelin framework (Ixlelin.Framework.Util), which can't be had: checks, conversions, splitting.
using System;
using System.Globalization;
using System.Text;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class Util
    {
        public static bool IsNullOrEmpty(string cValue) { return String.IsNullOrEmpty(cValue); }
        public static bool IsNullOrEmpty(DateTime dtValue) { return dtValue == DateTime.MinValue; }
    }

    /// <summary>Form text to values and back; dates as yyyy-MM-dd, an empty date as "".</summary>
    public class XConvert
    {
        private string _ZZLiveBlock = "";
        private StreamContext _Trans;

        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        public StreamContext Trans
        {
            get { return _Trans; }
            set { _Trans = value; }
        }

        public string ToString(string cValue) { return cValue ?? ""; }
        public string ToString(DateTime dtValue) { return Format(dtValue, "yyyy-MM-dd"); }
        public string ToDateTimeString(DateTime dtValue) { return Format(dtValue, "yyyy-MM-dd HH:mm:ss"); }

        public DateTime ToDateTime(string cValue)
        {
            DateTime dtValue;
            return DateTime.TryParse(cValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue) ? dtValue : DateTime.MinValue;
        }

        private static string Format(DateTime dtValue, string cFormat)
        {
            return dtValue == DateTime.MinValue ? "" : dtValue.ToString(cFormat, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Splits text on Separator, base64-decodes each part when DecodeBase64, then takes key and value on Separatorb.</summary>
    public class Spliter : VContexts
    {
        private string _Text;
        private char _Separator = '|', _Separatorb = '=';
        private bool _DecodeBase64 = false;

        public Spliter(string cText)
        {
            _Text = cText ?? "";
        }

        public char Separator
        {
            get { return _Separator; }
            set { _Separator = value; }
        }
        public char Separatorb
        {
            get { return _Separatorb; }
            set { _Separatorb = value; }
        }
        public bool DecodeBase64
        {
            get { return _DecodeBase64; }
            set { _DecodeBase64 = value; }
        }

        public void Split()
        {
            foreach (string strPart in _Text.Split(new char[] { _Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string strItem = _DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(strPart)) : strPart;
                int iAt = strItem.IndexOf(_Separatorb);
                if (iAt >= 0)
                {
                    this[strItem.Substring(0, iAt)] = strItem.Substring(iAt + 1);
                }
            }
        }
    }
}
