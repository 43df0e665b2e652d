/*
 * Gives each test a fresh SQLite file built from db/ixlelin.sql plus seeded notes, and helpers
 * that push one request through UID02811AUI and read values, editability and grid rows back out of
 * the HTML. The constructor must run first, since Sql reads the data folder it stores in the
 * AppDomain. Every fixture deletes and refills the same file, so tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Mono.Data.Sqlite;
using Ixlelin.UserPanel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02811A.Tests
{
    /// <summary>A fresh database from db/ixlelin.sql with three notes, and the page's request cycle.</summary>
    public abstract class ScreenFixture
    {
        protected ScreenFixture()
        {
            string strRoot = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(strRoot, "db/ixlelin.sql")))
            {
                // BaseDirectory ends in a slash, and GetDirectoryName of "/repo/tests/bin/" would
                // only drop that slash; trimmed first, "/repo/tests/bin" climbs to "/repo/tests".
                strRoot = Path.GetDirectoryName(strRoot.TrimEnd('/'));
            }
            string strDir = Path.Combine(Path.GetTempPath(), "uid02811a-tests/");
            Directory.CreateDirectory(strDir);
            // xUnit builds a new fixture per test, so each test starts from an empty file and the
            // same seeded rows.
            File.Delete(strDir + "ixlelin.db");
            AppDomain.CurrentDomain.SetData("DataDirectory", strDir);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // Seeds FGN000001 (Draft, two detail lines), FGN000002 (status C, none) and FGN000003
            // (Draft, one), plus a ZZHDKEY row holding 3.
            Sql(File.ReadAllText(Path.Combine(strRoot, "db/ixlelin.sql"))
                + "INSERT INTO FGNHDTM (FG_NO, COMP_CODE, ODTP_STATUS, TRANS_CODE, TRANS_DATE, ODTP_CODE, REFX_NO, DOC_NO) VALUES"
                + " ('FGN000001', 'C01', 'Draft', 'FGIN', '2026-01-05 00:00:00', 'FGN', 'ALPHA', 'd1'),"
                + " ('FGN000002', 'C01', 'C', 'FGIN', '2026-01-06 00:00:00', 'FGN', 'beta', 'd2'),"
                + " ('FGN000003', 'C01', 'Draft', 'FGIN', '2026-01-07 00:00:00', 'FGN', 'x', 'gamma');"
                + "INSERT INTO FGNDTLM VALUES ('FGN000001', 1), ('FGN000001', 2), ('FGN000003', 1);"
                + "INSERT INTO ZZHDKEY VALUES ('C01', 'FGN', 'FG', 3);");
        }

        protected string Sql(string cSQL)
        {
            using (SqliteConnection objConnection = new SqliteConnection("Data Source=" + AppDomain.CurrentDomain.GetData("DataDirectory") + "ixlelin.db"))
            {
                objConnection.Open();
                SqliteCommand objCommand = objConnection.CreateCommand();
                objCommand.CommandText = cSQL;
                // Convert.ToString gives "" for a missing row or NULL, never null.
                return Convert.ToString(objCommand.ExecuteScalar());
            }
        }

        /// <summary>One request as UID02811APage runs it: OnInit, Process, Render; fields are name=value.</summary>
        protected string Page(params string[] aryFields)
        {
            if (!aryFields.Any(x => x.StartsWith("ZZLiveBlock=")))
            {
                aryFields = aryFields.Concat(new[] { "ZZLiveBlock=DEMO0001" }).ToArray();
            }
            // Encodes only the part after the first '=', so "A=x=y" becomes "A=x%3dy"; a field
            // without '=' is sent whole, encoded, as a bare name.
            string strQuery = String.Join("&", aryFields.Select(x => x.Substring(0, x.IndexOf('=') + 1) + HttpUtility.UrlEncode(x.Substring(x.IndexOf('=') + 1))));
            HttpContext objContext = new HttpContext(new HttpRequest("", "http://127.0.0.1/UID02811A.aspx", strQuery), new HttpResponse(new StringWriter()));
            // Also made current, so code reading HttpContext.Current sees this request.
            HttpContext.Current = objContext;
            UID02811AUI objUI = new UID02811AUI();
            objUI.OnInit(objContext);
            objUI.Process();
            StringWriter objWriter = new StringWriter();
            objUI.Render(new HtmlTextWriter(objWriter));
            return objWriter.ToString();
        }

        protected static string Value(string cPage, string cName)
        {
            // [^>] keeps name and value in one tag, so a textarea or select, which carries no
            // value attribute, gives null.
            Match objMatch = Regex.Match(cPage, "name=\"" + cName + "\"[^>]*?value=\"([^\"]*)\"");
            return objMatch.Success ? HttpUtility.HtmlDecode(objMatch.Groups[1].Value) : null;
        }

        protected static bool Editable(string cPage, string cName)
        {
            // Any occurrence not directly followed by " readonly" counts, a hidden input of that
            // name included.
            return Regex.IsMatch(cPage, "name=\"" + cName + "\"(?! readonly)");
        }

        protected static string[] GridRows(string cPage)
        {
            // Only cells holding exactly FGN and digits match, in page order; button values and th
            // headers never do.
            return Regex.Matches(cPage, "<td>(FGN\\d+)</td>").Cast<Match>().Select(x => x.Groups[1].Value).ToArray();
        }

        protected static string PK(string cFG_NO)
        {
            // Expected row-button value when FG_NO is the only key column, so no "|" join appears.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes("FG_NO=" + cFG_NO));
        }
    }
}
