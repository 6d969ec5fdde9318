/*
 * xUnit tests of UID02133AM against the seeded database, using live blocks LB-ADMIN, LB-CLERK and
 * LB-NONE. Retrieve builds an XEventArgs from a UDEF_CODE and name/value pairs, runs Retrieves on
 * a new model from the given current HAND_CODE, and closes the transaction. Error flattens an
 * entity's exceptions to comma-joined "Name:Logistic" text, so an empty string means success. The
 * facts cover browsing and order settings, lookups, add, update and delete checks with audit
 * stamps, defaults, search keys, access rights and security-code row limits.
 */
using System.Linq;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;
using static Ixlelin.Tests.Fixture;

namespace Ixlelin.Tests
{
    public class UID02133AMTests
    {
        public UID02133AMTests()
        {
            // xUnit creates a new instance for each fact, so every fact starts from a freshly
            // seeded file.
            Fresh();
        }

        private static UID02133AE Retrieve(string cLiveBlock, string cUDEF_CODE, string cHAND_CODE, params string[] cData)
        {
            XEventArgs objEventArgs = new XEventArgs();
            objEventArgs.UDEF_CODE = cUDEF_CODE;
            // cData alternates keys and values, for example ("LOOKUP_DATA", "Lin") sets
            // Data["LOOKUP_DATA"] = "Lin".
            for (int i = 0; i < cData.Length; i += 2)
            {
                objEventArgs.Data[cData[i]] = cData[i + 1];
            }
            UID02133AM objModel = Model(cLiveBlock);
            UID02133AE objEntity = objModel.Retrieves(objEventArgs, new UID02133AE { HAND_CODE = cHAND_CODE });
            // Closing after each call means no model or transaction is shared between Retrieve
            // calls.
            objModel.Trans.Close();
            return objEntity;
        }

        private static string Error(UID02133AE objEntity)
        {
            // Exceptions keep their reporting order, for example
            // "HAND_CODE:DataMiss,HAND_NAME01:DataMiss".
            return string.Join(",", objEntity.Exceptions.Select(e => e.Name + ":" + e.Logistic));
        }

        [Fact]
        public void BrowseStopsAtTheEndsAndFollowsOrderSetting()
        {
            Assert.Equal("S001", Retrieve("LB-ADMIN", "FIRST", "").HAND_CODE);
            // In ascending order S001 to S004, NEXT from S002 lands on S003 and PREV lands on
            // S001.
            Assert.Equal("S003", Retrieve("LB-ADMIN", "NEXT", "S002").HAND_CODE);
            Assert.Equal("S001", Retrieve("LB-ADMIN", "PREV", "S002").HAND_CODE);
            UID02133AE objLast = Retrieve("LB-ADMIN", "LAST", "");
            // The seeded S004 has an empty UZADD_DATE, which shows as nothing between the last two
            // bars.
            Assert.Equal("S004|Verified|", objLast.HAND_CODE + "|" + objLast.DATA_STATUS_CODE + "|" + objLast.UZADD_DATE);
            // Stepping past either end reports DataEOF or DataBOF instead of moving.
            Assert.Equal("HAND_CODE:DataEOF", Error(Retrieve("LB-ADMIN", "NEXT", "S004")));
            Assert.Equal("HAND_CODE:DataBOF", Error(Retrieve("LB-ADMIN", "PREV", "S001")));
            // Setting ZZOrderByAsc to NO reverses browsing: FIRST becomes S004, and NEXT from S002
            // goes to S001.
            Sql("UPDATE ZZSETTING SET SETTING_VALUE = 'NO' WHERE SETTING_CODE = 'ZZOrderByAsc'");
            Assert.Equal("S004", Retrieve("LB-ADMIN", "FIRST", "").HAND_CODE);
            Assert.Equal("S001", Retrieve("LB-ADMIN", "NEXT", "S002").HAND_CODE);
            Sql("DELETE FROM HANDTBM");
            // With no rows at all, even LAST reports DataBlank.
            Assert.Equal("HAND_CODE:DataBlank", Error(Retrieve("LB-ADMIN", "LAST", "")));
        }

        [Fact]
        public void LookupByOneColumnOrAnyColumn()
        {
            // A single LOOKUP_COLUMN_NAME searches only that column: "Lin" finds S002 by name,
            // while the same text against MAIL_ADDR yields Unproven.
            Assert.Equal("S002", Retrieve("LB-ADMIN", "LOOKUP", "", "LOOKUP_DATA", "Lin", "LOOKUP_COLUMN_NAME", "HANDTBM.HAND_NAME01").HAND_CODE);
            Assert.Equal("Unproven", Retrieve("LB-ADMIN", "LOOKUP", "", "LOOKUP_DATA", "Lin", "LOOKUP_COLUMN_NAME", "HANDTBM.MAIL_ADDR").DATA_STATUS_CODE);
            // A semicolon-led list searches any of the listed columns, so "1003" reaches S003.
            Assert.Equal("S003", Retrieve("LB-ADMIN", "LOOKUP", "", "LOOKUP_DATA", "1003", "LOOKUP_COLUMN_NAME", ";HANDTBM.HAND_CODE;HANDTBM.HAND_NAME01;HANDTBM.DIRECT_LINE").HAND_CODE);
        }

        [Fact]
        public void AddNewChecksAndStamps()
        {
            // The seed lacks this row, and the CLERK role needs it to add records.
            Sql("INSERT INTO ZZDOCS_RIGHT VALUES ('UID02133A', 'CLERK', 'ADDNEW')");
            UID02133AM objModel = Model("LB-CLERK");
            // An empty entity reports both required fields in that order.
            Assert.Equal("HAND_CODE:DataMiss,HAND_NAME01:DataMiss", Error(objModel.AddNew(new UID02133AE())));
            Assert.Equal("HAND_CODE:DataExist", Error(objModel.AddNew(new UID02133AE { HAND_CODE = "S001", HAND_NAME01 = "X" })));
            // The surrounding spaces are gone in storage, since the query below finds 'S009'.
            UID02133AE objEntity = objModel.AddNew(new UID02133AE { HAND_CODE = " S009 ", HAND_NAME01 = "Nine" });
            // The add stamps the logon user and the live block's security code NORTH onto the
            // returned entity.
            Assert.Equal("Verified|CLERK|NORTH", objEntity.DATA_STATUS_CODE + "|" + objEntity.UZADD_USER + "|" + objEntity.USECURITY_CODE1);
            // Commit comes before Close so that Scalar's separate connection can see the row.
            objModel.Trans.Commit();
            objModel.Trans.Close();
            // The last part is 1 only when the add set ZADD_DATE and left ZCHG_DATE null.
            Assert.Equal("Nine|CLERK|NORTH|30|1", Scalar("SELECT HAND_NAME01 || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT || '|' || (ZADD_DATE IS NOT NULL AND ZCHG_DATE IS NULL) FROM HANDTBM WHERE HAND_CODE = 'S009'"));
        }

        [Fact]
        public void UpdateSavesOrReportsNotFound()
        {
            UID02133AM objModel = Model("LB-ADMIN");
            UID02133AE objEntity = objModel.Update(new UID02133AE { HAND_CODE = "S003", HAND_NAME01 = "Carol Lee", MAIL_ADDR = "c@x" });
            Assert.Equal("Verified|ADMIN", objEntity.DATA_STATUS_CODE + "|" + objEntity.UZCHG_USER);
            // A missing key reports DataNotFd and does not undo the earlier update, which is
            // committed below.
            Assert.Equal("HAND_CODE:DataNotFd", Error(objModel.Update(new UID02133AE { HAND_CODE = "S999", HAND_NAME01 = "X" })));
            objModel.Trans.Commit();
            objModel.Trans.Close();
            // DIRECT_LINE was not set on the entity and is stored empty, so the update writes
            // every field.
            Assert.Equal("Carol Lee|c@x||ADMIN", Scalar("SELECT HAND_NAME01 || '|' || MAIL_ADDR || '|' || DIRECT_LINE || '|' || ZCHG_USER FROM HANDTBM WHERE HAND_CODE = 'S003'"));
        }

        [Fact]
        public void DeleteRemovesRowAndReportsMissingOne()
        {
            UID02133AM objModel = Model("LB-ADMIN");
            // The first delete succeeds with no exceptions, and repeating it on the same code
            // reports DataNotFd.
            Assert.Equal("", Error(objModel.Delete(new UID02133AE { HAND_CODE = "S002" })));
            Assert.Equal("HAND_CODE:DataNotFd", Error(objModel.Delete(new UID02133AE { HAND_CODE = "S002" })));
            objModel.Trans.Commit();
            objModel.Trans.Close();
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM HANDTBM WHERE HAND_CODE = 'S002'"));
        }

        [Fact]
        public void DefaultFillsConfiguredColumnsOnly()
        {
            UID02133AE objEntity = Model("LB-ADMIN").Default(new UID02133AE { HAND_NAME01 = "Typed" });
            // Default keeps the typed HAND_NAME01 and fills only the configured DIRECT_LINE.
            Assert.Equal("Typed|02-2700-0000", objEntity.HAND_NAME01 + "|" + objEntity.DIRECT_LINE);
        }

        [Fact]
        public void SearchFiltersRowsWithKeys()
        {
            XEventArgs objEventArgs = new XEventArgs();
            objEventArgs.Top = 5;
            // T1/V1 pair a column with a search value; "n" keeps S001, S002 and S004 but not S003.
            objEventArgs.Data["T1"] = "HANDTBM.HAND_NAME01";
            objEventArgs.Data["V1"] = "n";
            UID02133AE objEntity = Model("LB-ADMIN").Search(objEventArgs, new UID02133AE());
            Assert.Equal(new[] { "S001", "S002", "S004" }, objEntity.Wxf.Rows.Select(r => r["HAND_CODE"]).ToArray());
            // Grid rows carry the same PK_DATA as an entity with that key, so a row's key can be
            // posted back for PICKUP.
            Assert.Equal(new UID02133AE { HAND_CODE = "S002" }.PK_DATA, objEntity.Wxf.Rows[1]["PK_DATA"]);
        }

        [Fact]
        public void RightsAreChecked()
        {
            // Without access, both Retrieve and Search fail under the document code UID02133A.
            Assert.Equal("UID02133A:NotAccessRight", Error(Retrieve("LB-NONE", "FIRST", "")));
            UID02133AM objNone = Model("LB-NONE");
            Assert.Equal("UID02133A:NotAccessRight", Error(objNone.Search(new XEventArgs(), new UID02133AE())));
            objNone.Trans.Close();
            UID02133AM objClerk = Model("LB-CLERK");
            // The seeded CLERK rights grant none of add, update or delete.
            Assert.Equal("UID02133A:NotAddnewRight", Error(objClerk.AddNew(new UID02133AE { HAND_CODE = "S009", HAND_NAME01 = "X" })));
            Assert.Equal("UID02133A:NotUpdateRight", Error(objClerk.Update(new UID02133AE { HAND_CODE = "S002", HAND_NAME01 = "X" })));
            Assert.Equal("UID02133A:NotDeleteRight", Error(objClerk.Delete(new UID02133AE { HAND_CODE = "S002" })));
        }

        [Fact]
        public void SecurityCodeLimitsRows()
        {
            // Granting update and delete means the failures below come from the security code, not
            // from rights.
            Sql("INSERT INTO ZZDOCS_RIGHT VALUES ('UID02133A', 'CLERK', 'UPDATE'), ('UID02133A', 'CLERK', 'DELETE')");
            // The clerk sees only S002 and S004. S003 via PICKUP is Unproven, and S001 acts as
            // absent for update and delete.
            Assert.Equal("S002", Retrieve("LB-CLERK", "FIRST", "").HAND_CODE);
            Assert.Equal("S004", Retrieve("LB-CLERK", "NEXT", "S002").HAND_CODE);
            Assert.Equal("Unproven", Retrieve("LB-CLERK", "PICKUP", "S003").DATA_STATUS_CODE);
            UID02133AM objClerk = Model("LB-CLERK");
            Assert.Equal("HAND_CODE:DataNotFd", Error(objClerk.Update(new UID02133AE { HAND_CODE = "S001", HAND_NAME01 = "X" })));
            Assert.Equal("HAND_CODE:DataNotFd", Error(objClerk.Delete(new UID02133AE { HAND_CODE = "S001" })));
            XEventArgs objEventArgs = new XEventArgs();
            objEventArgs.Top = 5;
            Assert.Equal(new[] { "S002", "S004" }, objClerk.Search(objEventArgs, new UID02133AE()).Wxf.Rows.Select(r => r["HAND_CODE"]).ToArray());
        }
    }
}
