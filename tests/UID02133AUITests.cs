/*
 * End-to-end tests that render UID02133AUI through Fixture.Page and drive it by reposting each
 * page's scraped inputs with Click. Fields are read back by input names such as
 * Txt_HANDTBM_HAND_CODE, grid rows through Grid, the mode through page text like "UID02133A VIEW",
 * and saved data through Scalar.
 */
using System.Collections.Generic;
using Xunit;
using static Ixlelin.Tests.Fixture;

namespace Ixlelin.Tests
{
    public class UID02133AUITests
    {
        public UID02133AUITests()
        {
            // Each fact starts from a freshly seeded database.
            Fresh();
        }

        [Fact]
        public void OpenShowsFirstOrLinkedRecordWithGrid()
        {
            // With no record link, the page opens the first record and lists all four rows in the
            // grid.
            string cPage = Page("ZZLiveBlock=LB-ADMIN");
            Assert.Equal("S001", Inputs(cPage)["Txt_HANDTBM_HAND_CODE"]);
            Assert.Equal("Alice Chen", Inputs(cPage)["Txt_HANDTBM_HAND_NAME01"]);
            Assert.Contains("<th>Salesperson *</th>", cPage);
            Assert.Equal(new[] { "S001", "S002", "S003", "S004" }, Grid(cPage));
            Assert.Contains("value=\"Next\"", cPage);
            // lnk_HANDTBM_HAND_CODE opens the named record instead of the first.
            Assert.Equal("S002", Inputs(Page("ZZLiveBlock=LB-ADMIN&lnk_HANDTBM_HAND_CODE=S002"))["Txt_HANDTBM_HAND_CODE"]);
        }

        [Fact]
        public void ToolbarBrowses()
        {
            // Each click reposts the previous page's inputs, so browsing moves from the shown
            // record: S001, then S002, S004, S003, and back to S001.
            string cPage = Click(Page("ZZLiveBlock=LB-ADMIN"), "RETRIEVE:NEXT", "VIEW");
            Assert.Equal("S002", Inputs(cPage)["Txt_HANDTBM_HAND_CODE"]);
            cPage = Click(cPage, "RETRIEVE:LAST", "VIEW");
            Assert.Equal("S004", Inputs(cPage)["Txt_HANDTBM_HAND_CODE"]);
            cPage = Click(cPage, "RETRIEVE:PREV", "VIEW");
            Assert.Equal("S003", Inputs(cPage)["Txt_HANDTBM_HAND_CODE"]);
            cPage = Click(cPage, "RETRIEVE:FIRST", "VIEW");
            Assert.Equal("S001", Inputs(cPage)["Txt_HANDTBM_HAND_CODE"]);
        }

        [Fact]
        public void QuickLookupShowsFirstMatchAndFiltersGrid()
        {
            // Quick lookup both picks the first match and narrows the grid to matching rows.
            string cPage = Click(Page("ZZLiveBlock=LB-ADMIN"), "RETRIEVE:LOOKUP", "VIEW", "Txt_Quick_Lookup", "carol@");
            Assert.Equal("S003", Inputs(cPage)["Txt_HANDTBM_HAND_CODE"]);
            Assert.Equal(new[] { "S003" }, Grid(cPage));
        }

        [Fact]
        public void PickupShowsGridRow()
        {
            string cPage = Page("ZZLiveBlock=LB-ADMIN");
            // The grid renders this key, and posting it as ZZEventOpts selects that row. The
            // Replace below undoes the encoding of apostrophes in the onclick attribute.
            string cPK_DATA = new UserPanel.UID02133AE { HAND_CODE = "S004" }.PK_DATA;
            Assert.Contains(cPK_DATA, cPage);
            cPage = Click(cPage, "RETRIEVE:PICKUP", "VIEW", "ZZEventOpts", cPK_DATA);
            Assert.Equal("David Huang", Inputs(cPage)["Txt_HANDTBM_HAND_NAME01"]);
            Assert.Contains("'" + cPK_DATA + "')\" class=\"ZZPointer\"", cPage.Replace("&#39;", "'"));
        }

        [Fact]
        public void AddThenSaveInserts()
        {
            // DEFAULT with status ADDNEW switches to add mode and fills configured defaults such
            // as DIRECT_LINE.
            string cPage = Click(Page("ZZLiveBlock=LB-ADMIN"), "DEFAULT", "ADDNEW");
            Assert.Contains("UID02133A ADDNEW", cPage);
            Assert.Equal("02-2700-0000", Inputs(cPage)["Txt_HANDTBM_DIRECT_LINE"]);
            // A valid SAVE inserts the row, returns to VIEW and lists the new row in the grid.
            cPage = Click(cPage, "SAVE", "VIEW", "Txt_HANDTBM_HAND_CODE", "S009", "Txt_HANDTBM_HAND_NAME01", "Nine");
            Assert.Contains("UID02133A VIEW", cPage);
            Assert.Equal("Nine", Scalar("SELECT HAND_NAME01 FROM HANDTBM WHERE HAND_CODE = 'S009'"));
            Assert.Contains("S009", Grid(cPage));
        }

        [Fact]
        public void SaveWithEmptyNameShowsDataMissAndKeepsValues()
        {
            string cPage = Click(Page("ZZLiveBlock=LB-ADMIN"), "DEFAULT", "ADDNEW");
            // A failed save stays in ADDNEW, shows the field error, keeps the typed values and
            // writes nothing.
            cPage = Click(cPage, "SAVE", "VIEW", "Txt_HANDTBM_HAND_CODE", "S009", "Txt_HANDTBM_HAND_NAME01", "", "Txt_HANDTBM_MAIL_ADDR", "typed@x");
            Assert.Contains("HAND_NAME01: DataMiss", cPage);
            Assert.Contains("UID02133A ADDNEW", cPage);
            Assert.Equal("S009", Inputs(cPage)["Txt_HANDTBM_HAND_CODE"]);
            Assert.Equal("typed@x", Inputs(cPage)["Txt_HANDTBM_MAIL_ADDR"]);
            Assert.Equal("0", Scalar("SELECT COUNT(*) FROM HANDTBM WHERE HAND_CODE = 'S009'"));
        }

        [Fact]
        public void EditThenSaveUpdates()
        {
            // ACTIVETAB with UPDATE opens edit mode, where the key input is readonly.
            string cPage = Click(Page("ZZLiveBlock=LB-ADMIN&lnk_HANDTBM_HAND_CODE=S002"), "RETRIEVE:ACTIVETAB", "UPDATE");
            Assert.Contains("UID02133A UPDATE", cPage);
            Assert.Contains("name=\"Txt_HANDTBM_HAND_CODE\" value=\"S002\" maxlength=\"8\" size=\"8\" readonly", cPage);
            // Only the name is overridden, and the other fields come back from the scraped inputs.
            cPage = Click(cPage, "SAVE", "VIEW", "Txt_HANDTBM_HAND_NAME01", "Bob Lee");
            Assert.Contains("UID02133A VIEW", cPage);
            Assert.Equal("Bob Lee|ADMIN", Scalar("SELECT HAND_NAME01 || '|' || ZCHG_USER FROM HANDTBM WHERE HAND_CODE = 'S002'"));
        }

        [Fact]
        public void CancelReturnsToView()
        {
            string cPage = Click(Page("ZZLiveBlock=LB-ADMIN"), "RETRIEVE:ACTIVETAB", "UPDATE");
            // CANCEL drops the typed name and shows the stored value again.
            cPage = Click(cPage, "RETRIEVE:CANCEL", "VIEW", "Txt_HANDTBM_HAND_NAME01", "Not saved");
            Assert.Contains("UID02133A VIEW", cPage);
            Assert.Equal("Alice Chen", Inputs(cPage)["Txt_HANDTBM_HAND_NAME01"]);
        }

        [Fact]
        public void DeleteShowsNextRecord()
        {
            // Deleting the shown S001 moves to S002 and removes it from the grid.
            string cPage = Click(Page("ZZLiveBlock=LB-ADMIN"), "DELETE", "VIEW");
            Assert.Equal("S002", Inputs(cPage)["Txt_HANDTBM_HAND_CODE"]);
            Assert.Equal(new[] { "S002", "S003", "S004" }, Grid(cPage));
        }

        [Fact]
        public void UserDefinedEventKeepsRecord()
        {
            // An unhandled user event keeps the current record. The stylesheet's .ZZError class is
            // stripped so that only an actual error message would match.
            string cPage = Click(Page("ZZLiveBlock=LB-ADMIN&lnk_HANDTBM_HAND_CODE=S003"), "PRINT:A4", "VIEW");
            Assert.Equal("S003", Inputs(cPage)["Txt_HANDTBM_HAND_CODE"]);
            Assert.DoesNotContain("ZZError", cPage.Replace(".ZZError", ""));
        }

        [Fact]
        public void AuditFieldsNeedSecurityCodeRight()
        {
            // The audit field appears for the admin block and is hidden for the clerk block.
            Assert.Contains("Txt_HANDTBM_UZADD_USER", Page("ZZLiveBlock=LB-ADMIN"));
            Assert.DoesNotContain("Txt_HANDTBM_UZADD_USER", Page("ZZLiveBlock=LB-CLERK"));
        }

        [Fact]
        public void CustomFieldsAppearAsTheirInputs()
        {
            // JOIN_DATE comes from the seed script. The inserted BONUS row renders as a number
            // input with step "any", placed after its label in the same table row.
            Sql("INSERT INTO ZZCDF VALUES ('UID02133A', 'BONUS', 'N', 'Bonus', '', 8, 2, 'ADDNEW,UPDATE', 'Y', 300000)");
            string cPage = Page("ZZLiveBlock=LB-ADMIN");
            Assert.Contains("<th>Joined on</th><td><input type=\"date\" name=\"Txt_CDF_JOIN_DATE\"", cPage);
            Assert.Contains("<th>Bonus</th><td><input step=\"any\" type=\"number\" name=\"Txt_CDF_BONUS\"", cPage);
        }
    }
}
