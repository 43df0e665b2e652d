/*
 * Exercises the FG note screen end to end. Each test posts name=value form fields through the
 * fixture's Page helper and inspects the returned HTML with Value, GridRows and Editable, while
 * Sql seeds or checks the tables directly. The seeded data holds three notes, FGN000001 to
 * FGN000003, and the refusal tests treat the second as posted. Tests that need another state first
 * change tables such as ZZRIGHT, ZZSETTING or ZZBUTTON through Sql, then open the page.
 * ZZEventArgs picks the job, ZZEventStatus gives the mode the screen was in, and the Txt_ fields
 * carry the record.
 */
using System;
using Xunit;

namespace UID02811A.Tests
{
    /// <summary>The screen's jobs, each driven through UID02811AUI as the page runs it.</summary>
    public class ScreenTests : ScreenFixture
    {
        /// <summary>
        /// Header fields for a complete, valid note: company, transaction code, date, order type
        /// and reference. With appends event fields to it so the add and update tests post the same
        /// record, and a REFX_NO of NEW marks any row those tests changed.
        /// </summary>
        private static readonly string[] NewNote = { "Txt_FGNHDTM_COMP_CODE=C01", "Txt_FGNHDTM_TRANS_CODE=FGIN",
            "Txt_FGNHDTM_TRANS_DATE=2026-02-01", "Txt_FGNHDTM_ODTP_CODE=FGN", "Txt_FGNHDTM_REFX_NO=NEW" };

        /// <summary>
        /// Builds a new array so the shared NewNote is never modified; With(NewNote, a, b) returns
        /// seven elements, NewNote's five followed by a and b.
        /// </summary>
        private static string[] With(string[] aryFields, params string[] aryMore)
        {
            string[] aryAll = new string[aryFields.Length + aryMore.Length];
            aryFields.CopyTo(aryAll, 0);
            aryMore.CopyTo(aryAll, aryFields.Length);
            return aryAll;
        }

        [Fact]
        public void OpenShowsFormLookupToolbarGridAndFirstRecord()
        {
            // Page with no fields is a first open: the first note is shown, the quick lookup
            // defaults to any column, the grid lists all three notes and REFX_NO is read-only.
            string strPage = Page();
            Assert.Equal("FGN000001", Value(strPage, "Txt_FGNHDTM_FG_NO"));
            Assert.Contains("FG note no.", strPage);
            // The key field must be rendered before the company field in the form.
            Assert.True(strPage.IndexOf("Txt_FGNHDTM_FG_NO") < strPage.IndexOf("Txt_FGNHDTM_COMP_CODE"));
            Assert.Contains("value=\"RETRIEVE|LOOKUP\"", strPage);
            Assert.Equal("ZZLOOKUP_ANY_COLUMN", Value(strPage, "Txt_Quick_Field"));
            Assert.Equal(new[] { "FGN000001", "FGN000002", "FGN000003" }, GridRows(strPage));
            Assert.False(Editable(strPage, "Txt_FGNHDTM_REFX_NO"));
        }

        [Fact]
        public void DeepLinkShowsThatRecord()
        {
            // A lnk_ field names a record to open directly instead of the first one.
            Assert.Equal("FGN000002", Value(Page("lnk_FGNHDTM_FG_NO=FGN000002"), "Txt_FGNHDTM_FG_NO"));
        }

        /// <summary>
        /// Each row gives the move, the starting key, the expected key and the expected logistic.
        /// Moving past either end keeps the current record, reports DataEOF or DataBOF against
        /// FG_NO and blanks the view status. LAST from FGN000001 reaches FGN000003, and CANCEL from
        /// FGN000003 lands on FGN000001.
        /// </summary>
        [Theory]
        [InlineData("NEXT", "FGN000001", "FGN000002", "")]
        [InlineData("PREV", "FGN000003", "FGN000002", "")]
        [InlineData("LAST", "FGN000001", "FGN000003", "")]
        [InlineData("CANCEL", "FGN000003", "FGN000001", "")]
        [InlineData("NEXT", "FGN000003", "FGN000003", "DataEOF")]
        [InlineData("PREV", "FGN000001", "FGN000001", "DataBOF")]
        public void BrowseToTheNeighbourOrStopAtTheEnds(string cMove, string cFrom, string cShown, string cLogistic)
        {
            string strPage = Page("ZZEventArgs=RETRIEVE|" + cMove, "ZZEventStatus=VIEW", "Txt_FGNHDTM_FG_NO=" + cFrom);
            Assert.Equal(cShown, Value(strPage, "Txt_FGNHDTM_FG_NO"));
            // The logistic list item must appear exactly when one is expected; an empty cLogistic
            // means it is absent.
            Assert.Equal(cLogistic != "", strPage.Contains("<li>FG_NO: " + cLogistic));
            Assert.Equal(cLogistic == "" ? "VIEW" : "", Value(strPage, "ZZVIEW_STATUS_CODE"));
        }

        [Fact]
        public void BrowseDescendingWhenSettingSaysSoAndBlankOnEmptyTable()
        {
            // With ZZOrderByAsc set to NO the browse order flips, so NEXT from FGN000002 goes to
            // FGN000001.
            Sql("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");
            Assert.Equal("FGN000001", Value(Page("ZZEventArgs=RETRIEVE|NEXT", "Txt_FGNHDTM_FG_NO=FGN000002"), "Txt_FGNHDTM_FG_NO"));
            // Emptying the header table makes even FIRST report DataBlank.
            Sql("DELETE FROM FGNHDTM");
            Assert.Contains("FG_NO: DataBlank", Page("ZZEventArgs=RETRIEVE|FIRST"));
        }

        [Fact]
        public void LookupFindsOnAnyColumnOrOneColumnAndFiltersTheGrid()
        {
            // An any-column lookup for GAMM both shows FGN000003 and narrows the grid to that
            // single row.
            string strPage = Page("ZZEventArgs=RETRIEVE|LOOKUP", "Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Lookup=GAMM");
            Assert.Equal("FGN000003", Value(strPage, "Txt_FGNHDTM_FG_NO"));
            Assert.Equal(new[] { "FGN000003" }, GridRows(strPage));

            // A lookup on one named column, REFX_NO, behaves the same way for BETA.
            strPage = Page("ZZEventArgs=RETRIEVE|LOOKUP", "Txt_Quick_Field=FGNHDTM.REFX_NO", "Txt_Quick_Lookup=BETA");
            Assert.Equal("FGN000002", Value(strPage, "Txt_FGNHDTM_FG_NO"));
            Assert.Equal(new[] { "FGN000002" }, GridRows(strPage));

            // Lowercase gamma on REFX_NO matches nothing, which leaves the form's key blank and
            // the grid empty.
            strPage = Page("ZZEventArgs=RETRIEVE|LOOKUP", "Txt_Quick_Field=FGNHDTM.REFX_NO", "Txt_Quick_Lookup=gamma");
            Assert.Equal("", Value(strPage, "Txt_FGNHDTM_FG_NO"));
            Assert.Empty(GridRows(strPage));
        }

        [Fact]
        public void PickupShowsTheRowsRecordMarkedInTheGrid()
        {
            // PICKUP takes the record from ZZEventOpts, the PK value a grid row's button posts,
            // and that row is rendered with the pointer class.
            string strPage = Page("ZZEventArgs=RETRIEVE|PICKUP", "ZZEventStatus=VIEW", "ZZEventOpts=" + PK("FGN000003"));
            Assert.Equal("FGN000003", Value(strPage, "Txt_FGNHDTM_FG_NO"));
            Assert.Matches("<tr class=\"pointer\"><td><button name=\"ZZEventOpts\" value=\"" + PK("FGN000003"), strPage);
        }

        [Fact]
        public void EditTakesThePanelsRecordWithUpdateFieldsEditable()
        {
            // Opening FGN000003 yields a ZZPanels value. Posting it back with ACTIVETAB in UPDATE
            // mode restores that record over the posted FG_NO, with the transaction code editable
            // and the company code locked.
            string strPanels = Value(Page("lnk_FGNHDTM_FG_NO=FGN000003"), "ZZPanels");
            string strPage = Page("ZZEventArgs=RETRIEVE|ACTIVETAB", "ZZEventStatus=UPDATE", "ZZPanels=" + strPanels, "Txt_FGNHDTM_FG_NO=FGN000001");
            Assert.Equal("FGN000003", Value(strPage, "Txt_FGNHDTM_FG_NO"));
            Assert.True(Editable(strPage, "Txt_FGNHDTM_TRANS_CODE"));
            Assert.False(Editable(strPage, "Txt_FGNHDTM_COMP_CODE"));

            // A panels value taken after a lookup also carries the lookup: the field comes back as
            // FG_NO and the grid stays filtered to FGN000002.
            strPanels = Value(Page("ZZEventArgs=RETRIEVE|LOOKUP", "Txt_Quick_Lookup=FGN000002"), "ZZPanels");
            strPage = Page("ZZEventArgs=RETRIEVE|ACTIVETAB", "ZZEventStatus=UPDATE", "ZZPanels=" + strPanels);
            Assert.Equal("FG_NO", Value(strPage, "Txt_Quick_Field"));
            Assert.Equal(new[] { "FGN000002" }, GridRows(strPage));
        }

        [Fact]
        public void NewFillsDefaultsAndTheTransactionCodesOrderTypeAndWarehouse()
        {
            // DEFAULT in ADDNEW mode fills the company and today's date, derives order type FGN
            // and warehouse WH01 from transaction code FGIN, and leaves the company code editable.
            string strPage = Page("ZZEventArgs=DEFAULT", "ZZEventStatus=ADDNEW", "Txt_FGNHDTM_TRANS_CODE=FGIN");
            Assert.Equal("C01", Value(strPage, "Txt_FGNHDTM_COMP_CODE"));
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Value(strPage, "Txt_FGNHDTM_TRANS_DATE"));
            Assert.Equal("FGN", Value(strPage, "Txt_FGNHDTM_ODTP_CODE"));
            Assert.Equal("WH01", Value(strPage, "Txt_FGNHDTM_WH_CODE"));
            Assert.True(Editable(strPage, "Txt_FGNHDTM_COMP_CODE"));
        }

        [Fact]
        public void AddNumbersAndStampsTheNewNote()
        {
            // Adding numbers the note from ZZHDKEY: LAST_NO goes from 3 to 4, which gives
            // FGN000004, and the new note also appears in the grid.
            string strPage = Page(With(NewNote, "ZZEventArgs=ADDNEW", "ZZEventStatus=VIEW"));
            Assert.Equal("FGN000004", Value(strPage, "Txt_FGNHDTM_FG_NO"));
            Assert.Contains("<td>FGN000004</td>", strPage);
            // The row is stamped with Draft status, the logon user, security code HQ, right 50 and
            // the posted reference. The last part compares the add date as text against a year
            // prefix, giving 1 when the stamp is later.
            Assert.Equal("Draft|ADMIN|HQ|50|NEW|1", Sql("SELECT ODTP_STATUS || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT"
                + " || '|' || REFX_NO || '|' || (ZADD_DATE > '2026') FROM FGNHDTM WHERE FG_NO = 'FGN000004'"));
            Assert.Equal("4", Sql("SELECT LAST_NO FROM ZZHDKEY"));
        }

        [Fact]
        public void AddRefusesMissingOrUnknownCodesAndWithoutTheRight()
        {
            // With no company or date and with unknown transaction and warehouse codes, every
            // problem is listed against its own field in the same page.
            string strPage = Page("ZZEventArgs=ADDNEW", "Txt_FGNHDTM_TRANS_CODE=NOPE", "Txt_FGNHDTM_WH_CODE=NOPE", "Txt_FGNHDTM_ODTP_CODE=FGN");
            Assert.Contains("COMP_CODE: DataMiss", strPage);
            Assert.Contains("TRANS_DATE: DataMiss", strPage);
            Assert.Contains("TRANS_CODE: DataNotFd NOPE", strPage);
            Assert.Contains("WH_CODE: DataNotFd NOPE", strPage);
            // Removing the ADDNEW right refuses an otherwise valid note with a screen-level
            // message.
            Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'ADDNEW'");
            Assert.Contains("UID02811A: NotAddnewRight", Page(With(NewNote, "ZZEventArgs=ADDNEW")));
            // Neither refused add left a row or used a number: there are still three notes and
            // LAST_NO is still 3.
            Assert.Equal("3|3", Sql("SELECT COUNT(*) || '|' || (SELECT LAST_NO FROM ZZHDKEY) FROM FGNHDTM"));
        }

        [Fact]
        public void UpdateChangesTheRowAndStampsIt()
        {
            // Updating FGN000001 with the NewNote fields saves REFX_NO NEW, the change user and
            // the posted date, and the form shows the saved reference.
            string strPage = Page(With(NewNote, "ZZEventArgs=UPDATE", "ZZEventStatus=VIEW", "Txt_FGNHDTM_FG_NO=FGN000001", "Txt_FGNHDTM_ODTP_STATUS=Draft"));
            Assert.Equal("NEW", Value(strPage, "Txt_FGNHDTM_REFX_NO"));
            Assert.Equal("NEW|ADMIN|2026-02-01 00:00:00", Sql("SELECT REFX_NO || '|' || ZCHG_USER || '|' || TRANS_DATE FROM FGNHDTM WHERE FG_NO = 'FGN000001'"));
        }

        [Fact]
        public void UpdateRefusesPostedMissingUnknownAndWithoutTheRight()
        {
            // FGN000002 is refused as posted and FGN000009 as not found, and each message names
            // the key.
            Assert.Contains("FG_NO: Posted FGN000002", Page(With(NewNote, "ZZEventArgs=UPDATE", "Txt_FGNHDTM_FG_NO=FGN000002")));
            Assert.Contains("FG_NO: DataNotFd FGN000009", Page(With(NewNote, "ZZEventArgs=UPDATE", "Txt_FGNHDTM_FG_NO=FGN000009")));
            // A missing company code is reported even when the record exists.
            Assert.Contains("COMP_CODE: DataMiss", Page("ZZEventArgs=UPDATE", "Txt_FGNHDTM_FG_NO=FGN000001", "Txt_FGNHDTM_REFX_NO=NEW"));
            Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'UPDATE'");
            Assert.Contains("UID02811A: NotUpdateRight", Page(With(NewNote, "ZZEventArgs=UPDATE", "Txt_FGNHDTM_FG_NO=FGN000001")));
            // None of the refused updates touched a row: no row has REFX_NO of NEW and none has a
            // change user.
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM FGNHDTM WHERE REFX_NO = 'NEW' OR ZCHG_USER IS NOT NULL"));
        }

        [Fact]
        public void DeleteRemovesHeaderAndLinesAndShowsTheNext()
        {
            // Deleting FGN000001 also removes its detail lines, leaving one FGNDTLM row. The
            // following note is shown and the grid drops to two rows.
            string strPage = Page("ZZEventArgs=DELETE", "ZZEventStatus=VIEW", "Txt_FGNHDTM_FG_NO=FGN000001");
            Assert.Equal("FGN000002", Value(strPage, "Txt_FGNHDTM_FG_NO"));
            Assert.Equal(new[] { "FGN000002", "FGN000003" }, GridRows(strPage));
            Assert.Equal("1", Sql("SELECT COUNT(*) FROM FGNDTLM"));
        }

        [Fact]
        public void DeleteRefusesPostedMissingAndWithoutTheRight()
        {
            Assert.Contains("FG_NO: Posted FGN000002", Page("ZZEventArgs=DELETE", "Txt_FGNHDTM_FG_NO=FGN000002"));
            // An empty key is reported as DataMiss, not as not found.
            Assert.Contains("FG_NO: DataMiss", Page("ZZEventArgs=DELETE", "Txt_FGNHDTM_FG_NO="));
            Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'DELETE'");
            Assert.Contains("UID02811A: NotDeleteRight", Page("ZZEventArgs=DELETE", "Txt_FGNHDTM_FG_NO=FGN000001"));
            // After the refusals all three headers and all three detail rows remain.
            Assert.Equal("3|3", Sql("SELECT COUNT(*) || '|' || (SELECT COUNT(*) FROM FGNDTLM) FROM FGNHDTM"));
        }

        [Fact]
        public void UserDefinedEventKeepsThePostedValues()
        {
            // Two buttons are registered, one under UID02811A_FUNS and one under ADVANCE. The
            // PRINT|A4 event redisplays the posted, typed reference as editable in UPDATE mode and
            // renders both buttons.
            Sql("INSERT INTO ZZBUTTON VALUES ('UID02811A_FUNS', 1, 'Approve', 'APPROVE|Y', 'VIEW'), ('ADVANCE', 1, 'Print', 'PRINT|A4', 'VIEW')");
            string strPage = Page("ZZEventArgs=PRINT|A4", "ZZEventStatus=UPDATE", "Txt_FGNHDTM_FG_NO=FGN000003", "Txt_FGNHDTM_REFX_NO=typed");
            Assert.Equal("typed", Value(strPage, "Txt_FGNHDTM_REFX_NO"));
            Assert.True(Editable(strPage, "Txt_FGNHDTM_REFX_NO"));
            Assert.Contains("value=\"APPROVE|Y\"", strPage);
            Assert.Contains("value=\"PRINT|A4\"", strPage);
        }

        [Fact]
        public void GridPagesFifteenRowsKeepingTheFilter()
        {
            // Adds FGN000010 to FGN000029, for 23 notes in all; REFX_NO is bulk for 10 to 26 and
            // empty for 27 to 29.
            for (int i = 10; i < 30; i++)
            {
                Sql("INSERT INTO FGNHDTM (FG_NO, REFX_NO) VALUES ('FGN0000" + i + "', '" + (i < 27 ? "bulk" : "") + "')");
            }
            string strFirst = Page();
            // The grid shows fifteen rows per page: the first page has 15 and offers page 2, which
            // holds the other 8.
            Assert.Equal(15, GridRows(strFirst).Length);
            Assert.Contains("name=\"Wxf_PAGE\" value=\"2\"", strFirst);
            Assert.Equal(8, GridRows(Page("Wxf_PAGE=2")).Length);
            // The bulk filter matches 17 rows, so page 2 shows only FGN000025 and FGN000026 and
            // offers a link back to page 1.
            string strPage = Page("Wxf_PAGE=2", "Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN", "Txt_Quick_Lookup=bulk");
            Assert.Equal(new[] { "FGN000025", "FGN000026" }, GridRows(strPage));
            Assert.Contains("name=\"Wxf_PAGE\" value=\"1\"", strPage);
        }

        [Fact]
        public void SecurityCaptionsOnlyWithTheRightAndCustomFieldsByType()
        {
            // Custom fields of types D, L, N and C render as date, checkbox, number and text
            // inputs named Txt_CDF_ plus their code. N1 has no caption of its own and takes its
            // label from lbl_FG_NO.
            Sql("INSERT INTO ZZCDF VALUES ('UID02811A', 'D1', 'D', 10, 0, 'ADDNEW', 'YES', '', 'Due', 1),"
                + " ('UID02811A', 'L1', 'L', 1, 0, '', 'YES', '', 'Checked', 2), ('UID02811A', 'N1', 'N', 8, 2, '', 'NO', 'lbl_FG_NO', '', 3),"
                + " ('UID02811A', 'C1', 'C', 8, 0, '', 'YES', '', 'Note', 4)");
            Sql("UPDATE FGNHDTM SET ZSECURITY_CODE1 = 'HQ'");
            string strPage = Page();
            Assert.Contains("Security code 1: HQ", strPage);
            Assert.Contains("Due <input type=\"date\" name=\"Txt_CDF_D1\"", strPage);
            Assert.Contains("<input type=\"checkbox\" name=\"Txt_CDF_L1\"", strPage);
            Assert.Contains("FG note no. <input type=\"number\" name=\"Txt_CDF_N1\"", strPage);
            Assert.Contains("Note <input type=\"text\" name=\"Txt_CDF_C1\"", strPage);
            // Without the SECURITY_CODE right the security caption is not rendered at all.
            Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'SECURITY_CODE'");
            Assert.DoesNotContain("Security code 1", Page());
        }

        /// <summary>
        /// Whether the live block is unknown or a demo block, and for both retrieve and default
        /// events, removing ACCESS gives the refusal message and a page with no note keys and no
        /// key field.
        /// </summary>
        [Theory]
        [InlineData("ZZLiveBlock=UNKNOWN", "ZZEventArgs=RETRIEVE|FIRST")]
        [InlineData("ZZLiveBlock=DEMO0001", "ZZEventArgs=DEFAULT")]
        public void NoAccessShowsNotAccessRightAndNoData(string cBlock, string cEvent)
        {
            Sql("DELETE FROM ZZRIGHT WHERE RIGHT_CODE = 'ACCESS'");
            string strPage = Page(cBlock, cEvent, "Txt_FGNHDTM_TRANS_CODE=FGIN");
            Assert.Contains("UID02811A: NotAccessRight", strPage);
            Assert.DoesNotContain("FGN0", strPage);
            Assert.DoesNotContain("Txt_FGNHDTM_FG_NO", strPage);
        }
    }
}
