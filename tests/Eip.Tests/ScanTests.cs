/*
 * Tests for scanning on the receipt screen: label scans, loose barcode scans spread over open
 * purchase orders, F11 switching between the two kinds of input, and the refusals for bad codes.
 * Each test opens a fresh Screen, drives it the way an operator would, and checks the grid rows
 * and the dialog texts collected in Messages.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Torvoza.Controls;
using Torvoza.Eip;
using Xunit;

namespace Eip.Tests
{
    public class ScanTests
    {
        /// <summary>
        /// Lists each grid row as Purchase_ID:S2, in grid order.
        /// </summary>
        private static string[] Booked(Screen screen)
        {
            return screen.Rows.AsEnumerable().Select(r => r["Purchase_ID"] + ":" + r["S2"]).ToArray();
        }

        [Fact]
        public void PickingAWarehouseAppliesItsScanOption()
        {
            using (var screen = new Screen())
            {
                // The inputer exposes its barcodeScan1 field directly, so it can be read without
                // reflection.
                BarcodeScan scan = screen.Get<GoodsIntegrateInputer>("goodsIntegrateInputer1").barcodeScan1;
                screen.Pick("selWarehouse_No", "WH01");
                Assert.True(scan.Controls["txtQuantity"].Enabled);
                screen.Pick("selWarehouse_No", "WH02");
                // WH02's scan option disables the quantity box, and WH01's enables it.
                Assert.False(scan.Controls["txtQuantity"].Enabled);
            }
        }

        [Fact]
        public void ALabelScanAddsItsRowAndLocksTheHeader()
        {
            using (var screen = new Screen().Ready("WH01"))
            {
                screen.Scan("L0001");
                DataRow row = screen.Rows.Rows.Cast<DataRow>().Single();
                // The label's purchase, supplier and goods are copied into the row, and its
                // quantity of 3 fills both Quantity and S2.
                Assert.Equal(new object[] { "L0001", "PO001", "SP01", "华美服饰", "G001", 3, 3 },
                    new[] { row["LabelNo"], row["Purchase_ID"], row["Supply_No"], row["Supply_Abv"], row["Goods_No"], row["Quantity"], row["S2"] });
                Assert.True(screen.Get<SelectControl>("selWarehouse_No").ReadOnly);
                Assert.True(screen.Get<SelectControl>("bteSelectSupply").ReadOnly);
                Assert.True(screen.Get<DateEdit>("deDate").ReadOnly);
                Assert.Empty(screen.Messages);
            }
        }

        /// <summary>
        /// The traces here show PO001 with 10 open and PO002 with 8 open. With the default order,
        /// 12 fills PO002 with 8 and puts the remaining 4 on PO001. With the earliest-delivery
        /// rule, PO001 takes 10 and PO002 gets the remaining 2.
        /// </summary>
        [Theory]
        [InlineData("", new[] { "PO002:8", "PO001:4" })]
        [InlineData("1 - 优先最早交货日期", new[] { "PO001:10", "PO002:2" })]
        public void ALooseScanIsSpreadOverTheOpenPurchasesInTheRuleOrder(string rule, string[] booked)
        {
            using (var screen = new Screen().Ready("WH01", "SP01"))
            {
                screen.Get<ComboBoxEdit>("cboRule").Text = rule;
                // F11 switches the input from labels to loose barcodes.
                screen.Press(screen.Form, Keys.F11);
                screen.Scan("6901001", 12);
                Assert.Equal(booked, Booked(screen));
                Assert.Empty(screen.Messages);
            }
        }

        [Fact]
        public void AScanBeyondWhatIsOpenIsTrimmedOnYesAndRefusedWhenNothingIsLeft()
        {
            using (var screen = new Screen().Ready("WH01", "SP01"))
            {
                screen.Press(screen.Form, Keys.F11);
                // 20 exceeds the 18 still open. Answering No drops the whole scan, so the grid
                // stays empty.
                screen.Scan("6901001", 20, DialogResult.No);
                Assert.Empty(screen.Rows.Rows);
                screen.Scan("6901001", 20, DialogResult.Yes);
                // Answering Yes trims the quantity to what is open, filling PO002 with 8 and then
                // PO001 with 10.
                Assert.Equal(new[] { "PO002:8", "PO001:10" }, Booked(screen));
                screen.Scan("6901001", 1, DialogResult.Yes);
                Assert.Equal("已达采购数!", screen.Messages.Last());
                // Inserts a saved detail row for PO001 straight into the database. The next scan
                // is still refused, and the grid keeps its two rows.
                Torvoza.Fgs.Agent.Generic.Query("INSERT INTO WareReceiptDetail (Receipt_ID, Purchase_ID, Goods_No, ColorID, Size, Quantity) VALUES ('X', 'PO001', 'G001', '01', 'M', 2)");
                screen.Scan("6901001", 1, DialogResult.Yes);
                Assert.Equal("已达采购数!", screen.Messages.Last());
                Assert.Equal(2, screen.Rows.Rows.Count);
            }
        }

        [Fact]
        public void F11SwitchesTheInputAndACodeOfTheOtherKindIsRefused()
        {
            using (var screen = new Screen().Ready("WH01", "SP01"))
            {
                // The screen starts in label input, so this barcode gives the first message.
                screen.Scan("6901001");
                screen.Press(screen.Form, Keys.F11);
                screen.Scan("L0001");
                // In loose input the barcode is accepted and books 1 on PO002.
                screen.Scan("6901001");
                screen.Press(screen.Form, Keys.F11);
                // Back in label input, the label is refused because the grid already holds a loose
                // row. This gives the third message.
                screen.Scan("L0001");
                Assert.Equal(new[] { "当前为标签录入,不能扫入散码!", "当前为散码录入,不能扫入标签!", "标签和散码不能同时操作, 请检查!" }, screen.Messages);
                Assert.Equal(new[] { "PO002:1" }, Booked(screen));
            }
        }

        [Theory]
        [InlineData(null, "L0001", "仓库编号不能为空，请检查！")]
        [InlineData("WH01", "L0004", "该货品标签状态不为'空状态',请检查!")]
        [InlineData("WH01", "L0005", "此货品标签已作废,请检查!")]
        [InlineData("WH01", "L0006", "无采购单可收货!")]
        [InlineData("WH01", "L0007", "该货品尺码已停用")]
        [InlineData("WH01", "L0003", "无采购单可收货!", "SP01")]
        [InlineData("WH01", "6903040", "无采购单可收货!", "SP02")]
        [InlineData("WH01", "6901001", "非标签录入, 请选择供应商编号 !", "")]
        public void AScanIsRefused(string warehouse, string code, string message, string supplier = null)
        {
            // A null warehouse skips Ready, so nothing is picked before the scan.
            using (var screen = new Screen())
            {
                if (warehouse != null)
                {
                    screen.Ready(warehouse, supplier);
                }
                // Codes that do not start with "L" are loose barcodes, so F11 is pressed to switch
                // to loose input first.
                if (!code.StartsWith("L"))
                {
                    screen.Press(screen.Form, Keys.F11);
                }
                screen.Scan(code);
                Assert.Equal(new[] { message }, screen.Messages);
                Assert.Empty(screen.Rows.Rows);
            }
        }

        [Fact]
        public void TheSameLabelTwiceIsRefusedAndAReceivedLabelOnlyWarnedAboutWhereTheWarehouseAllows()
        {
            // Under WH02 the second scan of L0001 is refused. L0004, which WH01 refuses, only
            // brings up a message and is still added as a row.
            using (var screen = new Screen().Ready("WH02"))
            {
                screen.Scan("L0001");
                screen.Scan("L0001");
                screen.Scan("L0004");
                Assert.Equal(new[] { "货品标签已存在, 请检查!", "该货品标签状态不为'空状态',请检查!" }, screen.Messages);
                Assert.Equal(new[] { "L0001", "L0004" }, screen.Rows.AsEnumerable().Select(r => (string)r["LabelNo"]).ToArray());
            }
        }

        [Fact]
        public void WithTheGoodsSupplierOptionTheSupplierPickerIsOffAndTheGoodsOwnSupplierIsUsed()
        {
            // The extra SQL runs after the sample data loads. Screen clears the options cache, so
            // the form reads the changed value.
            using (var screen = new Screen("UPDATE SysOption SET OptionValue = '1' WHERE OptionName = 'BatchWareReceiveByGoodsSupply';").Ready("WH01"))
            {
                Assert.False(screen.Get<SelectControl>("bteSelectSupply").Enabled);
                screen.Press(screen.Form, Keys.F11);
                screen.Scan("6903038", 5);
                // Without a supplier being picked, the row takes SP02 and PO003 from the goods,
                // with the 5 in S3.
                Assert.Equal(new object[] { "PO003", "SP02", 5 }, new[] { screen.Rows.Rows[0]["Purchase_ID"], screen.Rows.Rows[0]["Supply_No"], screen.Rows.Rows[0]["S3"] });
            }
        }
    }
}
