/*
 * Tests the collector-file import: each test writes its lines to a temporary file, passes that
 * path to the btnImportData click, then checks the grid rows, the messages shown and any error
 * list. A file of labels adds one row per label, and barcode,quantity lines are spread over
 * purchase rows. A file with faults, a file mixing labels and barcodes, or a cancelled dialog adds
 * no rows.
 */
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Eip.Tests
{
    public class CollectTests
    {
        /// <summary>Loads a collector file of the given lines through 采集.</summary>
        private static void Collect(Screen screen, params string[] lines)
        {
            string file = Path.Combine(Path.GetTempPath(), "eip-collect.txt");
            File.WriteAllLines(file, lines);
            screen.Click("btnImportData", file);
        }

        private static string[] Grid(Screen screen)
        {
            // Each row becomes "label purchase goods quantity"; barcode rows have no label, so
            // their strings start with a space.
            return screen.Rows.AsEnumerable().Select(r => string.Join(" ", r["LabelNo"], r["Purchase_ID"], r["Goods_No"], r["Quantity"])).ToArray();
        }

        [Fact]
        public void AFileOfLabelsAddsEachLabel()
        {
            using (var screen = new Screen().Ready("WH01", "SP01"))
            {
                Collect(screen, "L0001", "L0002", "L0003");
                Assert.Equal(new[] { "L0001 PO001 G001 3", "L0002 PO001 G001 2", "L0003 PO003 G003 4" }, Grid(screen));
                Assert.Empty(screen.Messages);
            }
        }

        [Fact]
        public void AFileOfBarcodesIsBookedOnTheOpenPurchases()
        {
            using (var screen = new Screen().Ready("WH01", "SP01"))
            {
                Collect(screen, "6901001,12", "6901003,2");
                // The 12 pieces of 6901001 are expected to split into 10 on PO001 and 2 on PO002,
                // and 787 expects each quantity in size column S2 or S3.
                Assert.Equal(new[] { " PO001 G001 10", " PO002 G001 2", " PO001 G001 2" }, Grid(screen));
                Assert.Equal(new object[] { 10, 2, 2 }, screen.Rows.AsEnumerable().Select(r => r["S2"] is int ? r["S2"] : r["S3"]));
            }
        }

        [Theory]
        [InlineData(new[] { "L0001", "X999,3" }, "数据异常, 请在采集文件中修改以下内容", "X999 3 条码不存在")]
        [InlineData(new[] { "L0001", "L0001", "L0005", "L0006" }, "采集异常数据", "L0001 3 标签重复|L0005 2 标签已作废|L0006 1 无采购单可收货")]
        [InlineData(new[] { "6901001,19", "6903038" }, "采集异常数据", "6901001 19 收货数19超出采购数18|6903038 1 无采购单可收货")]
        public void AFileWithCodesThatCannotBeReceivedIsListedAndNothingAdded(string[] lines, string title, string errors)
        {
            using (var screen = new Screen().Ready("WH01", "SP01"))
            {
                Collect(screen, lines);
                Assert.Equal(new[] { title }, screen.Messages);
                // The single error list is flattened with its fields joined by spaces and its rows
                // joined by "|", to match the expected strings.
                Assert.Equal(errors, string.Join("|", screen.Lists.Single().AsEnumerable().Select(r => string.Join(" ", r.ItemArray))));
                Assert.Empty(screen.Rows.Rows);
            }
        }

        [Fact]
        public void AFileMixingLabelsAndBarcodesOrACancelledDialogAddsNothing()
        {
            using (var screen = new Screen().Ready("WH01", "SP01"))
            {
                Collect(screen, "L0001", "6901001");
                // A null path stands for a cancelled file dialog; it must add no rows and show no
                // message of its own.
                screen.Click("btnImportData", (string)null);
                Assert.Equal(new[] { "条形码与标签不能同时采集, 请检查!" }, screen.Messages);
                Assert.Empty(screen.Rows.Rows);
            }
        }
    }
}
