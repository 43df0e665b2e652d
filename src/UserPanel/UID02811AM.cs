/*
 * Business logic for one maintenance screen over FGNHDTM header rows keyed by FG_NO. Initialize
 * wires up the shared helpers. Default fills blank fields, Verify checks required and reference
 * codes, and AddNew, Update and Delete write through Trans, while Search and Retrieves read rows
 * back for a grid or for record-by-record browsing. Search, Retrieves, AddNew, Update and Delete
 * each first check the UID02811A document right for their action and report a refusal by adding a
 * LogisticException to the entity's Exceptions list instead of throwing. The _DataPermission
 * helper is shared by all methods: its TABLE_NAME is reassigned before each lookup and keeps the
 * last value set.
 */
using System;
using Dot.StreamObject;
using System.Collections.Generic;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Derives from BLogic, whose ZZLiveBlock, Trans and ZZLOGON_ID must already be set when
    /// Initialize is called, because Initialize hands them to the helper objects the other methods
    /// use.
    /// </summary>
    public class UID02811AM : BLogic
    {
        /// <summary>
        /// Source tag passed to ZZTrace.Debug so trace lines from this class can be told apart.
        /// </summary>
        private const string ZFILE_NAME = "UID02811AM";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Scratch query state reused by several methods; each use overwrites it, so nothing in
        /// these three fields carries meaning from one call to the next.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;

        /// <summary>
        /// Supplies per-field default values for the screen code set in the constructor.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Adds row-level access filters to queries, and in AddNew supplies the security codes
        /// stamped on new rows.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Answers the document-level rights checks (ACCESS, ADDNEW, UPDATE, DELETE) made at the
        /// top of the public methods.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Read in Retrieves for the sort direction used when browsing.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Turns the audit DateTime values into the strings shown on the screen.
        /// </summary>
        private XConvert _Convert = new XConvert();

        public UID02811AM()
        {
            // Screen code keying the defaults; the rights checks and the Search statement use the
            // same literal separately.
            objDefault.UID_CODE = "UID02811A";
        }
        /// <summary>
        /// Must run once after the base ZZLiveBlock, Trans and ZZLOGON_ID are set and before any
        /// other method, since it copies them into the helpers. ZZDataPermission also needs
        /// TABLE_NAME before DataAccessRight, which loads the user's access authority for FGNHDTM.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = base.ZZLiveBlock;
            objDefault.Trans = base.Trans;
            objDefault.ZZLOGON_ID = base.ZZLOGON_ID;

            _Convert.ZZLiveBlock = base.ZZLiveBlock;
            _Convert.Trans = base.Trans;

            _DataPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DataPermission.Trans = base.Trans;
            _DataPermission.TABLE_NAME = "FGNHDTM";
            _DataPermission.ZZLOGON_ID = base.ZZLOGON_ID;
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DocsPermission.Trans = base.Trans;

            _Setting.ZZLOGON_ID = base.ZZLOGON_ID;
            _Setting.Trans = base.Trans;
        }
        /// <summary>
        /// Normalizes and checks one entity in place and returns the same object. Missing or
        /// unknown fields are added to Exceptions, while a missing or posted header throws; callers
        /// test Exceptions.Count to decide whether to write.
        /// </summary>
        public UID02811AE Verify(UID02811AE _Entity)
        {
            // Trim requires FG_NO to be non-null; a null value throws a NullReferenceException
            // before any check runs.
            _Entity.FG_NO = _Entity.FG_NO.Trim();

            #region DataMiss
            // The four DataMiss checks only record problems and the method keeps going, so one
            // call reports every missing field together. WH_CODE has no DataMiss check but is
            // still validated below when it is given.
            if (Util.IsNullOrEmpty(_Entity.COMP_CODE)) { _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", "")); }
            #endregion DataMiss

            #region DataMiss
            if (Util.IsNullOrEmpty(_Entity.TRANS_CODE)) { _Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataMiss", "")); }
            #endregion DataMiss

            #region DataMiss
            if (Util.IsNullOrEmpty(_Entity.TRANS_DATE)) { _Entity.Exceptions.Add(new LogisticException("TRANS_DATE", "DataMiss", "")); }
            #endregion DataMiss

            #region DataMiss
            if (Util.IsNullOrEmpty(_Entity.ODTP_CODE)) { _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", "")); }
            #endregion DataMiss

            #region COMP_CODE
            // Each reference code that is present is looked up with Top = 1 under the data
            // permission filter for its own table. A Verified hit replaces the input with the
            // stored code; no row or an unverified row adds DataNotFd carrying the value the user
            // typed. An empty code skips the lookup, so DataMiss above is its only error.
            if (!Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);
                // TABLE_NAME is switched before AccessCondition so the filter matches the table
                // being queried; the last switch, to ZUODTPTM, stays in effect after Verify
                // returns.
                _DataPermission.TABLE_NAME = "ZNCOMPTM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                }
                else
                {
                    ZNCOMPTMEntity objEntity = (ZNCOMPTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        // Writing back the stored code means later steps save the value as it
                        // appears in the reference table rather than the raw input.
                        _Entity.COMP_CODE = objEntity.COMP_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                    }
                }
            }
            #endregion COMP_CODE

            #region TRANS_CODE
            if (!Util.IsNullOrEmpty(_Entity.TRANS_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(TRANCDMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("TRANS_CODE", _Entity.TRANS_CODE);
                _DataPermission.TABLE_NAME = "TRANCDM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataNotFd", _Entity.TRANS_CODE));
                }
                else
                {
                    TRANCDMEntity objEntity = (TRANCDMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.TRANS_CODE = objEntity.TRANS_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_CODE", "DataNotFd", _Entity.TRANS_CODE));
                    }
                }
            }
            #endregion TRANS_CODE

            #region WH_CODE
            // Same lookup pattern as above, but reached only when a warehouse code was supplied,
            // since it is not a required field.
            if (!Util.IsNullOrEmpty(_Entity.WH_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(WHCDTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("WH_CODE", _Entity.WH_CODE);
                _DataPermission.TABLE_NAME = "WHCDTBM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", _Entity.WH_CODE));
                }
                else
                {
                    WHCDTBMEntity objEntity = (WHCDTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.WH_CODE = objEntity.WH_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", _Entity.WH_CODE));
                    }
                }
            }
            #endregion WH_CODE

            #region ODTP_CODE
            if (!Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);
                _DataPermission.TABLE_NAME = "ZUODTPTM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                }
                else
                {
                    ZUODTPTMEntity objEntity = (ZUODTPTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                    }
                }
            }
            #endregion ODTP_CODE

            #region Exists
            // Skipped for AddNew, whose FG_NO is not allocated yet. For other actions the header
            // must exist and must not have ODTP_STATUS "C". Unlike the checks above, these throw a
            // LogisticException, so the caller gets no entity back and any exceptions collected so
            // far are not returned.
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(FGNHDTMEntity));
                objCondition = objCriteria.NewCondition();
                objCondition.Equals("FG_NO", _Entity.FG_NO);
                // No data permission condition is added to this query, so existence is checked
                // over all headers regardless of the user's row access.
                EntityObject objEntity = Trans.RetrieveEntity(objCriteria);
                if (objEntity != null)
                {
                    FGNHDTMEntity objInstance = (FGNHDTMEntity)objEntity;
                    if (objInstance.ODTP_STATUS == "C")
                    {
                        throw new LogisticException("FG_NO", "Posted", _Entity.FG_NO);
                    }
                }
                else
                {
                    throw new LogisticException("FG_NO", "DataNotFd", _Entity.FG_NO);
                }
            }
            #endregion Exists

            return _Entity;
        }
        /// <summary>
        /// Verifies entities one at a time in input order and returns a new list holding the same
        /// objects Verify changed. If Verify throws for one entity, the loop stops and the entities
        /// before it have already been changed.
        /// </summary>
        public List<UID02811AE> Verify(List<UID02811AE> _Entitys)
        {
            List<UID02811AE> listEntity = new List<UID02811AE>();
            foreach (UID02811AE objEntity in _Entitys)
            {
                listEntity.Add(Verify(objEntity));
            }
            return listEntity;
        }
        /// <summary>
        /// Runs each header field through objDefault, passing the current value so getDefault can
        /// decide whether to keep it, then lets a known transaction code drive ODTP_CODE and
        /// WH_CODE.
        /// </summary>
        public UID02811AE Default(UID02811AE _Entity)
        {
            _Entity.FG_NO = objDefault.getDefault("FG_NO", _Entity.FG_NO);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
            _Entity.TRANS_CODE = objDefault.getDefault("TRANS_CODE", _Entity.TRANS_CODE);
            _Entity.WH_CODE = objDefault.getDefault("WH_CODE", _Entity.WH_CODE);
            _Entity.TRANS_DATE = objDefault.getDefault("TRANS_DATE", _Entity.TRANS_DATE);
            _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
            _Entity.REFX_NO = objDefault.getDefault("REFX_NO", _Entity.REFX_NO);
            _Entity.DOC_NO = objDefault.getDefault("DOC_NO", _Entity.DOC_NO);
            _Entity.FGN_ODTP_RMKS = objDefault.getDefault("FGN_ODTP_RMKS", _Entity.FGN_ODTP_RMKS);
            ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_CODE=" + _Entity.TRANS_CODE);
            // Runs after the field defaults, so a TRANS_CODE supplied by getDefault also triggers
            // the lookup. A Verified TRANCDM row overrides the defaulted ODTP_CODE and WH_CODE
            // with its TRANS_ODTP_CODE and WH_CODE; when no row is found nothing is reported,
            // unlike in Verify.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(TRANCDMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("TRANS_CODE", _Entity.TRANS_CODE);
                _DataPermission.TABLE_NAME = "TRANCDM";
                _DataPermission.AccessCondition(objCondition);

                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "TRANCDM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    TRANCDMEntity objEntity = (TRANCDMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.TRANS_CODE = objEntity.TRANS_CODE;
                        _Entity.ODTP_CODE = objEntity.TRANS_ODTP_CODE;
                        _Entity.WH_CODE = objEntity.WH_CODE;
                    }
                }
            }
            return _Entity;
        }
        /// <summary>
        /// Applies Default to each entity in order and returns a new list of the same objects.
        /// </summary>
        public List<UID02811AE> Default(List<UID02811AE> _Entitys)
        {
            List<UID02811AE> listEntity = new List<UID02811AE>();
            foreach (UID02811AE objEntity in _Entitys)
            {
                listEntity.Add(Default(objEntity));
            }
            return listEntity;
        }
        /// <summary>
        /// Runs the QID02811A statement with up to three extra filters from the event data and
        /// returns the rows in a Wxf grid on _Entity.Wxf, tagging each row with a key string built
        /// from its primary-key columns.
        /// </summary>
        public UID02811AE Search(XEventArgs objEventArgs, UID02811AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02811A", base.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02811A", "NotAccessRight", ""));
                return _Entity;
            }
            // The statement is configured from the QID02811A definition and the screen's live
            // block; oZZQLite is read only after Process has run.
            ZZSQLStatement objSQLStmt = new ZZSQLStatement();
            objSQLStmt.Trans = base.Trans;
            objSQLStmt.UID_CODE = "UID02811A";
            objSQLStmt.ZZLiveBlock = base.ZZLiveBlock;
            objSQLStmt.Restrict = objEventArgs.Top + 1;
            objSQLStmt.Process("QID02811A");
            ZZQLite objQLite = objSQLStmt.oZZQLite;
            // Each pair T1 and V1, T2 and V2, T3 and V3 from the event data is passed to
            // AddXWhereClause; Make must come after all three so the final SQLStatement includes
            // them.
            objQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            objQLite.Make();
            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = objQLite.SQLStatement;
            objQueryRows.Top = 10;

            objQueryRows.Open();
            Wxf objWxf = new Wxf();

            // Columns are declared in AttributeMappings order between XDeclareStart and
            // XDeclareFinal; the row loop below relies on that same order.
            objWxf.XDeclareStart();
            foreach (AttributeMapping objMap in objQLite.AttributeMappings)
            {
                objWxf.XDeclare(objMap);
            }
            objWxf.XDeclareFinal();

            ZZCOLUMN objCOLUMN = new ZZCOLUMN();
            objCOLUMN.Trans = base.Trans;
            string strPK_DATA;
            // Each pass creates one Wxf row, fills it, commits it with Update and only then
            // advances with MoveNext.
            while (!objQueryRows.EOF)
            {
                strPK_DATA = "";
                objWxf.AddNew();
                int iCOLUMN_NO = 0;
                // Values are read by position, so iCOLUMN_NO assumes the query's result columns
                // come in the same order as AttributeMappings.
                foreach (AttributeMapping objMap in objQLite.AttributeMappings)
                {
                    objWxf[objMap.Name] = objQueryRows[iCOLUMN_NO];
                    // objCOLUMN is reloaded for every column to learn whether that column is part
                    // of its table's primary key.
                    objCOLUMN.getDefault(objMap.TableName, objMap.ColumnName);
                    if (objCOLUMN.PK_COLUMN_BIT)
                    {
                        // Key parts are joined with | only between parts, never at the start. For
                        // key columns FG_NO and COMP_CODE the result is the Base64 of
                        // "FG_NO=value", then |, then the Base64 of "COMP_CODE=value"; a row with
                        // no key column gets an empty PK_DATA.
                        if (strPK_DATA != "")
                        {
                            strPK_DATA += "|";
                        }
                        strPK_DATA += ZZGeneral.Base64Encoder(objMap.ColumnName + "=" + objQueryRows[iCOLUMN_NO]);
                    }
                    iCOLUMN_NO++;
                }
                objWxf.PK_DATA = strPK_DATA;
                objWxf.Update();
                objQueryRows.MoveNext();
            }
            // Closed only after every row has been copied into the grid.
            objQueryRows.Close();

            _Entity.Wxf = objWxf;
            return _Entity;
        }
        /// <summary>
        /// Loads a single FGNHDTM header into _Entity for browsing. UDEF_CODE picks the condition
        /// and sort order, and only the first row returned is used.
        /// </summary>
        public UID02811AE Retrieves(XEventArgs objEventArgs, UID02811AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02811A", base.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02811A", "NotAccessRight", ""));
                return _Entity;
            }
            List<UID02811AE> listEntity = new List<UID02811AE>();

            CriteriaRetrieve objQuery = new CriteriaRetrieve(typeof(FGNHDTMEntity));
            objQuery.Top = objEventArgs.Top;
            objCondition = objQuery.NewCondition();

            // Reads the ZZOrderByAsc setting with YES as the fallback; it flips every comparison
            // and sort below, so descending mode walks keys from high to low.
            bool bOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST":
                    objQuery.OrderBy("FG_NO", bOrderByAsc);
                    break;
                // Reverses the usual order so that the first row returned is the last key in
                // display order.
                case "LAST":
                    objQuery.OrderBy("FG_NO", !bOrderByAsc);
                    break;
                // When P_DATA is non-empty it replaces FG_NO as the point to move past. Ascending
                // example with keys A, B, C and FG_NO B: the condition is FG_NO > B, ordered
                // ascending, so row 0 is C.
                case "NEXT":
                    if (_Entity.P_DATA == "")
                    {
                        if (bOrderByAsc)
                            objCondition.GreaterThan("FG_NO", _Entity.FG_NO);
                        else
                            objCondition.LessThan("FG_NO", _Entity.FG_NO);
                    }
                    else
                    {
                        if (bOrderByAsc)
                            objCondition.GreaterThan("FG_NO", _Entity.P_DATA);
                        else
                            objCondition.LessThan("FG_NO", _Entity.P_DATA);
                    }
                    objQuery.OrderBy("FG_NO", bOrderByAsc);
                    break;
                // Same example: FG_NO < B ordered descending puts A first, the nearest earlier
                // key, whereas an ascending sort would return the very first key instead. PREV
                // does not look at P_DATA.
                case "PREV":
                    if (bOrderByAsc)
                        objCondition.LessThan("FG_NO", _Entity.FG_NO);
                    else
                        objCondition.GreaterThan("FG_NO", _Entity.FG_NO);

                    objQuery.OrderBy("FG_NO", !bOrderByAsc);
                    break;
                // Adds no condition, so it returns the first header in display order; if none
                // exists, DATA_STATUS_CODE is still set further down.
                case "CANCEL":
                    objQuery.OrderBy("FG_NO", bOrderByAsc);
                    break;
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);

                    // LOOKUP_COLUMN_NAME may hold several names separated by ;, and each is
                    // matched against the same LOOKUP_DATA through Expression. A ; is appended
                    // before Split, so "A;B" becomes "A;B;" and yields A, B and an empty final
                    // element, and all three pass through the loop.
                    string strLOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string strLOOKUP_DATA = objEventArgs.Data["LOOKUP_DATA"];
                    strLOOKUP_COLUMN_NAME += ";";
                    string[] aryLOOKUP_COLUMN_NAME = strLOOKUP_COLUMN_NAME.Split(';');
                    for (int iLOOKUP_COLUMN_NO = 0; iLOOKUP_COLUMN_NO < aryLOOKUP_COLUMN_NAME.Length; iLOOKUP_COLUMN_NO++)
                    {
                        string strColumnName = aryLOOKUP_COLUMN_NAME[iLOOKUP_COLUMN_NO];
                        // With more than one event data entry, each name gets its own nested
                        // condition from objCondition.NewCondition(); otherwise the expressions
                        // are added to objCondition directly.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objNXCondition = objCondition.NewCondition();
                            objNXCondition.Expression(strColumnName, strLOOKUP_DATA);
                        }
                        else
                        {
                            objCondition.Expression(strColumnName, strLOOKUP_DATA);
                        }
                    }
                    objQuery.OrderBy("FG_NO", bOrderByAsc);
                    break;
                case "ACTIVETAB":
                    // An empty FG_NO adds no condition, so the first header in display order is
                    // returned.
                    if (_Entity.FG_NO != "")
                    {
                        objCondition.Equals("FG_NO", _Entity.FG_NO);
                    }
                    objQuery.OrderBy("FG_NO", bOrderByAsc);
                    break;
                default:
                    if (_Entity.FG_NO != "")
                    {
                        objCondition.Equals("FG_NO", _Entity.FG_NO);
                    }
                    objQuery.OrderBy("FG_NO", bOrderByAsc);
                    break;
            }
            // Applied after the switch so the filter covers every branch; TABLE_NAME is not set
            // here and keeps whatever value Initialize, Verify, Default or an earlier call last
            // gave it.
            _DataPermission.AccessCondition(objCondition);
            List<FGNHDTMEntity> listQueryEntity = Trans.RetrieveEntitys<FGNHDTMEntity>(objQuery);
            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + listQueryEntity.Count);

            // Empty results are reported per action: NEXT gives DataEOF, PREV gives DataBOF, and
            // FIRST and LAST give DataBlank. LOOKUP and ACTIVETAB return the entity unchanged
            // without an exception.
            if (listQueryEntity.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (listQueryEntity.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (listQueryEntity.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (listQueryEntity.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
            }
            else if (listQueryEntity.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
            }
            else if (listQueryEntity.Count == 0)
            {
                // For any other action with no rows, only CANCEL marks the entity Verified; the
                // default action returns it untouched.
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            else
            {
                // Only row 0 is copied, even when Top allows more. Audit dates go through
                // _Convert, and the security codes are copied into the U-prefixed fields for
                // display.
                FGNHDTMEntity objQueryEntity = listQueryEntity[0];
                ZZTrace.IXLELIN_DEBUG_LOG = true;

                _Entity.FG_NO = objQueryEntity.FG_NO;
                _Entity.COMP_CODE = objQueryEntity.COMP_CODE;
                _Entity.ODTP_STATUS = objQueryEntity.ODTP_STATUS;
                _Entity.TRANS_CODE = objQueryEntity.TRANS_CODE;
                _Entity.WH_CODE = objQueryEntity.WH_CODE;
                _Entity.TRANS_DATE = objQueryEntity.TRANS_DATE;
                _Entity.ODTP_CODE = objQueryEntity.ODTP_CODE;
                _Entity.REFX_NO = objQueryEntity.REFX_NO;
                _Entity.DOC_NO = objQueryEntity.DOC_NO;
                _Entity.FGN_ODTP_RMKS = objQueryEntity.FGN_ODTP_RMKS;
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objQueryEntity.ZADD_DATE);
                _Entity.UZADD_USER = objQueryEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objQueryEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objQueryEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objQueryEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objQueryEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objQueryEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objQueryEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objQueryEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objQueryEntity.ZSECURITY_CODE6;
                _Entity.DATA_STATUS_CODE = "Verified";
            }
            return _Entity;
        }
        /// <summary>
        /// Creates a header: it checks the ADDNEW right, verifies the input, allocates FG_NO from
        /// ZZHDKeyLib, stamps audit and security data, and saves with ODTP_STATUS Draft.
        /// </summary>
        public UID02811AE AddNew(UID02811AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02811A", base.ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02811A", "NotAddnewRight", ""));
                return _Entity;
            }
            // Set before Verify so that its existence check is skipped; the new FG_NO is assigned
            // only below.
            _Entity.ATVT_CODE = "ADDNEW";
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            FGNHDTMEntity objEntity = new FGNHDTMEntity();
            // The number comes from ZZHDKeyLib using the verified COMP_CODE and ODTP_CODE with
            // class FG, so any FG_NO the caller supplied is discarded.
            ZZHDKeyLib objHDLib = new ZZHDKeyLib();
            objHDLib.Trans = Trans;
            objHDLib.COMP_CODE = _Entity.COMP_CODE;
            objHDLib.ODTP_CODE = _Entity.ODTP_CODE;
            objHDLib.ODTP_CLASS_CODE = "FG";
            objHDLib.Process();
            _Entity.FG_NO = objHDLib.ORD_NO;
            objEntity.FG_NO = _Entity.FG_NO;
            // Loads by the key set on objEntity; a Verified result means the allocated number
            // already exists, so DataExist is returned and nothing is saved.
            Trans.RetrieveEntity(objEntity);
            if (objEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataExist", _Entity.FG_NO));
                return _Entity;
            }

            objEntity.ZADD_DATE = DateTime.Now;
            objEntity.ZADD_USER = base.ZZLOGON_ID;

            // Verify left TABLE_NAME at another table, so it is reset to FGNHDTM and
            // DataAccessRight is rerun before ACCESS_AUTH is read for the six security codes and
            // SECURITY_RIGHT.
            _DataPermission.TABLE_NAME = "FGNHDTM";
            _DataPermission.DataAccessRight();
            objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
            _Entity.UZADD_USER = objEntity.ZADD_USER;
            // ZCHG_DATE and ZCHG_USER are not assigned on this new entity, so the change fields
            // echo whatever FGNHDTMEntity starts with.
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

            objEntity.FG_NO = _Entity.FG_NO;
            objEntity.COMP_CODE = _Entity.COMP_CODE;
            objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
            objEntity.TRANS_CODE = _Entity.TRANS_CODE;
            objEntity.WH_CODE = _Entity.WH_CODE;
            objEntity.TRANS_DATE = _Entity.TRANS_DATE;
            objEntity.ODTP_CODE = _Entity.ODTP_CODE;
            objEntity.REFX_NO = _Entity.REFX_NO;
            objEntity.DOC_NO = _Entity.DOC_NO;
            objEntity.FGN_ODTP_RMKS = _Entity.FGN_ODTP_RMKS;

            // Overrides the ODTP_STATUS copied from the caller above, so every new header is saved
            // as Draft.
            _Entity.ODTP_STATUS = "Draft";
            objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;

            // SaveChanges runs only once every field is set, and DATA_STATUS_CODE is marked
            // Verified afterwards.
            Trans.SaveChanges(objEntity);

            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }
        /// <summary>
        /// Rewrites an existing header's fields from _Entity, keeping its creation audit and
        /// security codes, and returns the stored audit and security values.
        /// </summary>
        public UID02811AE Update(UID02811AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02811A", base.ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02811A", "NotUpdateRight", ""));
                return _Entity;
            }
            _Entity.ATVT_CODE = "UPDATE";

            // ATVT_CODE was just set to UPDATE, so this check always runs: a missing header or one
            // with ODTP_STATUS "C" throws, and Verify then repeats the same check.
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(FGNHDTMEntity));
                objCondition = objCriteria.NewCondition();
                objCondition.Equals("FG_NO", _Entity.FG_NO);
                EntityObject objEntity = Trans.RetrieveEntity(objCriteria);
                if (objEntity != null)
                {
                    FGNHDTMEntity objInstance = (FGNHDTMEntity)objEntity;
                    if (objInstance.ODTP_STATUS == "C")
                    {
                        throw new LogisticException("FG_NO", "Posted", _Entity.FG_NO);
                    }
                }
                else
                {
                    throw new LogisticException("FG_NO", "DataNotFd", _Entity.FG_NO);
                }
            }

            // This DataMiss is collected together with Verify's errors and returned by the same
            // Exceptions.Count test below.
            if (_Entity.FG_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataMiss", ""));
            }
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(FGNHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("FG_NO", _Entity.FG_NO);
            _DataPermission.TABLE_NAME = "FGNHDTM";
            // UpdateCondition restricts the retrieve to rows the user may update, so a header
            // outside that scope comes back null or unverified and is reported as DataNotFd, not
            // as a rights error.
            _DataPermission.UpdateCondition(objCondition);
            EntityObject objData = Trans.RetrieveEntity(objRetrieveEntity);
            if (objData != null)
            {
                FGNHDTMEntity objEntity = (FGNHDTMEntity)objData;
                if (objEntity.Verified)
                {
                    objEntity.ZCHG_DATE = DateTime.Now;
                    objEntity.ZCHG_USER = base.ZZLOGON_ID;

                    objEntity.FG_NO = _Entity.FG_NO;
                    objEntity.COMP_CODE = _Entity.COMP_CODE;
                    // Unlike in AddNew, the caller's ODTP_STATUS is written as given.
                    objEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
                    objEntity.TRANS_CODE = _Entity.TRANS_CODE;
                    objEntity.WH_CODE = _Entity.WH_CODE;
                    objEntity.TRANS_DATE = _Entity.TRANS_DATE;
                    objEntity.ODTP_CODE = _Entity.ODTP_CODE;
                    objEntity.REFX_NO = _Entity.REFX_NO;
                    objEntity.DOC_NO = _Entity.DOC_NO;
                    objEntity.FGN_ODTP_RMKS = _Entity.FGN_ODTP_RMKS;

                    Trans.SaveChanges(objEntity);

                    // Values are echoed back after SaveChanges so the screen shows the new change
                    // date and user; the creation fields and security codes come from the stored
                    // row, not from the input.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataNotFd", ""));
            }
            return _Entity;
        }
        /// <summary>
        /// Deletes a header and then every FGNDTLM detail row with the same FG_NO, once the DELETE
        /// right, a non-empty FG_NO, the existence and not-posted check and the delete permission
        /// all pass.
        /// </summary>
        public UID02811AE Delete(UID02811AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02811A", base.ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02811A", "NotDeleteRight", ""));
                return _Entity;
            }
            _Entity.ATVT_CODE = "DELETE";

            if (_Entity.FG_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataMiss", ""));
                return _Entity;
            }

            // ATVT_CODE is DELETE here, so this check always runs; a posted ("C") or missing
            // header throws.
            if (_Entity.ATVT_CODE != "ADDNEW")
            {
                CriteriaRetrieve objCriteria = new CriteriaRetrieve(typeof(FGNHDTMEntity));
                objCondition = objCriteria.NewCondition();
                objCondition.Equals("FG_NO", _Entity.FG_NO);
                EntityObject objEntity = Trans.RetrieveEntity(objCriteria);
                if (objEntity != null)
                {
                    FGNHDTMEntity objInstance = (FGNHDTMEntity)objEntity;
                    if (objInstance.ODTP_STATUS == "C")
                    {
                        throw new LogisticException("FG_NO", "Posted", _Entity.FG_NO);
                    }
                }
                else
                {
                    throw new LogisticException("FG_NO", "DataNotFd", _Entity.FG_NO);
                }
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(FGNHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("FG_NO", _Entity.FG_NO);
            // DeleteCondition narrows the retrieve to rows the user may delete; a row outside it
            // is reported as DataNotFd.
            _DataPermission.DeleteCondition(objCondition);
            EntityObject objData = Trans.RetrieveEntity(objRetrieveEntity);
            if (objData != null)
            {
                if (objData.Verified)
                {
                    // The header is deleted before its details, and the details are queried
                    // without any data permission condition, so every detail row sharing this
                    // FG_NO is removed.
                    Trans.DeleteEntity(objData);

                    CriteriaRetrieve objQuery = new CriteriaRetrieve(typeof(FGNDTLMEntity));
                    objCondition = objQuery.NewCondition();
                    objCondition.Equals("FG_NO", _Entity.FG_NO);
                    List<EntityObject> listEntity = Trans.RetrieveEntitys(objQuery);
                    for (int iEntity = 0; iEntity < listEntity.Count; iEntity++)
                    {
                        Trans.DeleteEntity(listEntity[iEntity]);
                    }
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("FG_NO", "DataNotFd", ""));
            }
            return _Entity;
        }

		/// <summary>
		/// Hook for custom actions: cMethod is ignored and the entity is returned unchanged.
		/// </summary>
		public UID02811AE UserDefine (XEventArgs cMethod,UID02811AE _Entity)
		{
			return _Entity;
		}

    }
}
