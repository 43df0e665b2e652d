/*
 * Calls UID02811AM.Search directly, without the page, as another screen would. The Search helper
 * sets a stub HTTP context, gives the logic a database context and the logon ID, initializes it,
 * and passes filters as T1/V1, T2/V2 column-value pairs with Top 20. The tests then check the
 * rows, keys, columns and exceptions on the returned UID02811AE.
 */
using System.IO;
using System.Linq;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02811A.Tests
{
    /// <summary>Another screen calls UID02811AM.Search.</summary>
    public class SearchTests : ScreenFixture
    {
        private static UID02811AE Search(string cLOGON_ID, params string[] aryFilters)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            UID02811AM objLogic = new UID02811AM();
            objLogic.Trans = new StreamContext(ZZGeneral.DbName());
            objLogic.ZZLOGON_ID = cLOGON_ID;
            objLogic.Initialize();
            XEventArgs objArgs = new XEventArgs();
            objArgs.Top = 20;
            // Filters come as column, value pairs, and pair i/2 fills Tn and Vn with n starting at
            // 1, so three pairs fill T1 to T3.
            for (int i = 0; i < aryFilters.Length; i += 2)
            {
                objArgs.Data["T" + (i / 2 + 1)] = aryFilters[i];
                objArgs.Data["V" + (i / 2 + 1)] = aryFilters[i + 1];
            }
            return objLogic.Search(objArgs, new UID02811AE());
        }

        [Fact]
        public void SearchReturnsAtMostTenRowsMatchingEveryFilterWithTheirKeys()
        {
            Sql("INSERT INTO FGNHDTM (FG_NO) VALUES ('FGN000011'), ('FGN000012'), ('FGN000013'), ('FGN000014'), ('FGN000015'),"
                + " ('FGN000016'), ('FGN000017'), ('FGN000018'), ('FGN000019'), ('FGN000020')");
            // Thirteen notes exist and Top is 20, yet only ten rows come back.
            Assert.Equal(10, Search("ADMIN").Wxf.Rows.Count);

            // The three filters together leave only FGN000002, whose row carries its PK_DATA and
            // whose first column is FG_NO.
            UID02811AE objEntity = Search("ADMIN", "FGNHDTM.REFX_NO", "A", "ODTP_STATUS", "c", "DOC_NO", "");
            Assert.Equal(new[] { "FGN000002" }, objEntity.Wxf.Rows.Select(x => x["FG_NO"]).ToArray());
            Assert.Equal(PK("FGN000002"), objEntity.Wxf.Rows[0]["PK_DATA"]);
            Assert.Equal("FG_NO", objEntity.Wxf.Columns[0].Name);
        }

        [Fact]
        public void SearchWithoutAccessRefuses()
        {
            Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'ACCESS'");
            UID02811AE objEntity = Search("ADMIN");
            // Without ACCESS the refusal comes back as a single exception on the entity, with no
            // rows.
            Assert.Equal("NotAccessRight", objEntity.Exceptions.Single().Logistic);
            Assert.Empty(objEntity.Wxf.Rows);
        }
    }
}
