/*
 * Tests for saving a receipt, run against the receipt screen and the sample database that Screen
 * reloads for each test. Each test scans codes and clicks the save button, then checks the dialogs
 * the screen showed and the database rows through Read. A successful save is checked across the
 * receipt header, its detail rows and the label status. A refused or failed save is checked by the
 * receipt table staying empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Torvoza.Controls;
using Torvoza.Fgs.Agent;
using Xunit;

namespace Eip.Tests
{
    public class SaveTests
    {
        /// <summary>
        /// Joins each row's cells with a space and the rows with "|", so an empty result reads as
        /// "". Null cells read as empty text, which is why an empty column leaves a double space in
        /// the expected strings.
        /// </summary>
        private static string Read(string sql)
        {
            return string.Join("|", Generic.Query(sql).Rows.Cast<System.Data.DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        [Fact]
        public void ALabelBatchAndALooseBatchAreEachSavedAsOneDocument()
        {
            using (var screen = new Screen().Ready("WH01", "SP01"))
            {
                // The receipt number is this prefix plus a four-digit counter: the first save of
                // the day ends in 0001 and the next in 0002.
                string number = "RC" + DateTime.Now.ToString("yyyyMMdd");
                screen.Get<TextEdit>("txtManual_ID").Text = "M-1";
                screen.Get<MemoEdit>("txtRemark").Text = "到货";
                screen.Scan("L0001");
                screen.Scan("L0002");
                screen.Click("btnOK");
                Assert.Equal("成功生成单据" + number + "0001", screen.Messages.Single());
                Assert.Equal(number + "0001 " + DateTime.Today.ToString("yyyy-MM-dd") + " M-1 WH01 到货 admin",
                    Read("SELECT Receipt_ID, DATE_FORMAT(BillDate, '%Y-%m-%d'), Manual_ID, Warehouse_No, Remark, UserID FROM WareReceipt"));
                // The empty `Long` column gives the double space between 01 and the size. Label
                // L0001 books 3 and label L0002 books 2.
                Assert.Equal("正常收货 L0001 PO001 SP01 G001 01  M 3|正常收货 L0002 PO001 SP01 G001 01  L 2",
                    Read("SELECT Mode, LabelNo, Purchase_ID, Supply_No, Goods_No, ColorID, `Long`, Size, Quantity FROM WareReceiptDetail ORDER BY LabelNo"));
                // L0003 was not scanned, so its status stays 0 while the two saved labels turn to
                // 1.
                Assert.Equal("L0001 1|L0002 1|L0003 0", Read("SELECT LabelNo, LabelStatus FROM GoodsLabel WHERE LabelNo <= 'L0003'"));
                // After a save the grid is emptied, the warehouse is cleared and the header fields
                // become editable again.
                Assert.Empty(screen.Rows.Rows);
                Assert.Equal("", screen.Get<SelectControl>("selWarehouse_No").Value);
                Assert.False(screen.Get<SelectControl>("bteSelectSupply").ReadOnly);
                Assert.False(screen.Get<DateEdit>("deDate").ReadOnly);

                // The warehouse was cleared by the save, so it has to be picked again before
                // scanning.
                screen.Ready("WH01");
                screen.Scan("L0001");
                // L0001 now has status 1, so scanning it again adds no row.
                Assert.Empty(screen.Rows.Rows);
                screen.Press(screen.Form, Keys.F11);
                // With no purchase-order rule set, the loose quantity of 4 goes to PO002 first.
                screen.Scan("6901001", 4);
                screen.Click("btnOK");
                Assert.Equal("成功生成单据" + number + "0002", screen.Messages.Last());
                Assert.Equal("PO002 M 4", Read("SELECT Purchase_ID, Size, Quantity FROM WareReceiptDetail WHERE Receipt_ID = '" + number + "0002'"));
            }
        }

        [Fact]
        public void AZeroPurchasePriceIsListedAndNoSavesNothing()
        {
            using (var screen = new Screen().Ready("WH01"))
            {
                screen.Scan("L0008");
                // DialogResult.No answers the confirmation question. The list dialog shown before
                // it needs no reply.
                screen.Click("btnOK", DialogResult.No);
                // The list's title is recorded in Messages just ahead of the question text.
                Assert.Equal(new[] { "以下货号采购价为零", "是否继续生成厂家来货单？" }, screen.Messages);
                Assert.Equal("G002 0.00", string.Join(" ", screen.Lists.Single().Rows[0].ItemArray));
                Assert.Equal("", Read("SELECT * FROM WareReceipt"));
            }
        }

        [Theory]
        [InlineData("2026-11-29", "L0003", null, "单据日期不能小于结存日期,请检查!")]
        [InlineData("2026-11-30", "L0001", "SP01", "单据日期必须大于供应商结账日期2026-11-30,请检查!")]
        [InlineData("tomorrow", "L0001", null, "出货日期不能大于当前日期,请检查!")]
        [InlineData("today", "L0001", "", "供应商不能为空,请检查!")]
        [InlineData("today", null, null, "没有符合条件的记录,请检查!")]
        public void ASaveIsRefused(string date, string label, string supplier, string message)
        {
            using (var screen = new Screen().Ready("WH01", supplier == "" ? null : supplier))
            {
                // InlineData only takes constants, so "today" and "tomorrow" are resolved here
                // when the test runs.
                screen.Get<DateEdit>("deDate").DateTime = date == "today" ? DateTime.Today : date == "tomorrow" ? DateTime.Today.AddDays(1) : DateTime.Parse(date);
                if (label != null)
                {
                    screen.Scan(label);
                }
                // Blanking Supply_No after the scan reaches the supplier check at save time, since
                // the scan itself needs a supplier.
                if (supplier == "")
                {
                    screen.Rows.Rows[0]["Supply_No"] = "";
                }
                screen.Click("btnOK");
                Assert.Equal(message, screen.Messages.Single());
                Assert.Equal("", Read("SELECT * FROM WareReceipt"));
            }
        }

        [Fact]
        public void AFailureOfTheDatabaseIsShownAndNothingIsHalfSaved()
        {
            // The added check lets L0002's quantity of 2 through but rejects L0001's quantity of
            // 3. The test then shows that the rows written before that error do not remain.
            using (var screen = new Screen("ALTER TABLE WareReceiptDetail ADD CHECK (Quantity < 3);").Ready("WH01"))
            {
                screen.Scan("L0002");
                screen.Scan("L0001");
                screen.Click("btnOK");
                Assert.Contains("WareReceiptDetail", screen.Messages.Single());
                Assert.Equal("", Read("SELECT * FROM WareReceipt"));
                // The label status stays 0, so the status update is undone along with the inserts.
                Assert.Equal("L0001 0|L0002 0", Read("SELECT LabelNo, LabelStatus FROM GoodsLabel WHERE LabelNo IN ('L0001', 'L0002')"));
            }
        }
    }
}
