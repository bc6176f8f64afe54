/*
 * Builds, checks and saves the data of a batch goods receipt. Select gives the empty entry table;
 * CheckCollectData takes the codes that BusinessCommon.GetBarcodeDataByBatch2 resolved from a
 * collector file and either checks them as labels or checks them as barcodes against the
 * supplier's open purchase lines, collecting rejects in ErrorInfo. CheckImportData lists goods
 * with a zero price. Save writes the entry rows as one numbered receipt inside
 * Generic.InTransaction, so a throw rolls back the header, details and label updates together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Torvoza.Common;
using Torvoza.Core;
using Torvoza.Fgs.Agent;

namespace Torvoza.Eip
{
    /// <summary>The data of the batch receipt screen: goods received from the factory by label or by loose barcode.</summary>
    public static class LabelWareReceiveByLabelBatch
    {
        /// <summary>The empty entry table: one row per label, or per purchase line of a loose scan, with its quantity
        /// in the size column S&lt;n&gt; of its size.</summary>
        public static DataSet Select()
        {
            var set = new DataSet();
            DataTable table = set.Tables.Add("WareReceipt");
            foreach (string name in new[] { "Mode", "LabelNo", "Purchase_ID", "Supply_No", "Supply_Abv", "Goods_No", "Goods_Name", "ColorID", "Color", "Long", "LabelStatus" })
            {
                table.Columns.Add(name, typeof(string));
            }
            table.Columns.Add("Quantity", typeof(int));
            table.Columns.Add("Size_Class", typeof(string));
            table.Columns.Add("NoSupply_No", typeof(string));
            // The size column count is the most sizes of any class, so goods of a smaller class
            // leave their trailing S columns unused.
            for (int i = 1; i <= CacheManager.MaxSizeCount; i++)
            {
                table.Columns.Add("S" + i, typeof(int));
            }
            return set;
        }

        /// <summary>The label with its goods, color, size column, price and purchase.</summary>
        public static DataSet SelectGoodsLabelWithPurchaseOrWareArrivalByID(string labelNo)
        {
            var set = new DataSet();
            // Goods is an inner join, so a label whose goods is not in Goods gives no row; the
            // other joins are LEFT, so a missing color, size or purchase leaves those fields null.
            set.Tables.Add(Generic.Query(
                "SELECT l.LabelNo, l.Goods_No, g.Goods_Name, l.ColorID, c.Color, l.`Long`, l.Size, l.Quantity, l.LabelStatus,"
                + " CONCAT('S', z.SizeIndex) AS FieldName, g.Size_Class, g.DpPrice, l.Item, l.Flag, p.Supply_No, s.Supply_Abv, p.Purchase_ID"
                + " FROM GoodsLabel l JOIN Goods g ON g.Goods_No = l.Goods_No LEFT JOIN Color c ON c.ColorID = l.ColorID"
                + " LEFT JOIN SizeClass z ON z.Size_Class = g.Size_Class AND z.Size = l.Size LEFT JOIN Purchase p ON p.Purchase_ID = l.Purchase_ID"
                + " LEFT JOIN Supplier s ON s.Supply_No = p.Supply_No WHERE l.LabelNo = @p0", labelNo));
            return set;
        }

        /// <summary>The goods of the batch whose purchase price is 0 (Goods_No, Price).</summary>
        public static DataSet CheckImportData(DataSet data)
        {
            // Goods numbers are deduplicated and bound one per parameter: goods A, B, A give "IN
            // (@p0, @p1)" with A and B.
            object[] goods = data.Tables[0].AsEnumerable().Select(r => r["Goods_No"].ConvertToString()).Distinct().ToArray();
            var set = new DataSet();
            set.Tables.Add(Generic.Query("SELECT Goods_No, Price FROM Goods WHERE Price = 0 AND Goods_No IN ("
                + string.Join(", ", goods.Select((g, i) => "@p" + i)) + ") ORDER BY Goods_No", goods));
            return set;
        }

        /// <summary>Checks the resolved codes of a collector file (table "Table" of GetBarcodeDataByBatch2). A file of
        /// labels gives table LabelData, the labels as SelectGoodsLabelWithPurchaseOrWareArrivalByID reads them; a file
        /// of barcodes gives table CollectData, its rows, and CacheData, the supplier's open purchase lines for their
        /// goods. What cannot be received goes to table ErrorInfo (Barcode, Quantity, Message).</summary>
        public static DataSet CheckCollectData(DataSet data, string warehouseNo, string supplyNo, string billDate)
        {
            var result = new DataSet();
            // Clone takes only the columns, so rows already in the input's ErrorInfo are not
            // carried into the result.
            DataTable errors = data.Tables["ErrorInfo"].Clone();
            DataTable collected = data.Tables["Table"];
            // A single row with a LabelNo is enough to treat the whole file as labels; barcode
            // rows carry LabelNo "".
            if (collected.Select("LabelNo <> ''").Length > 0)
            {
                DataTable labels = result.Tables.Add("LabelData");
                var seen = new HashSet<string>();
                foreach (DataRow row in collected.Rows)
                {
                    string labelNo = row["LabelNo"].ConvertToString();
                    DataTable label = SelectGoodsLabelWithPurchaseOrWareArrivalByID(labelNo).Tables[0];
                    // The checks run in this order, so a repeated label is reported as a duplicate
                    // even when it does not exist; seen.Add returns false only from the second
                    // occurrence on.
                    string message = !seen.Add(labelNo) ? "标签重复"
                        : label.Rows.Count == 0 ? "标签不存在"
                        : label.Rows[0]["Flag"].ConvertToString() == "1" ? "标签已作废"
                        : label.Rows[0]["Purchase_ID"].ConvertToString() == "" ? "无采购单可收货" : null;
                    if (message == null)
                    {
                        // Merge appends the label's row, taking the columns from the first label
                        // merged.
                        labels.Merge(label);
                    }
                    else
                    {
                        errors.Rows.Add(labelNo, row["Quantity"], message);
                    }
                }
            }
            else
            {
                DataTable cache = result.Tables.Add("CacheData");
                // Scans are grouped by goods, color, length and size: two scans of barcode X and
                // one of Y for the same item form one group whose quantities are summed.
                foreach (var goods in collected.AsEnumerable().GroupBy(r => string.Join("|", r["Goods_No"], r["ColorID"], r["Long"], r["Size"])))
                {
                    DataSet filter = BusinessCommon.GetFilterDataSet();
                    BusinessCommon.AddFilter("SupplyNo", supplyNo, filter.Tables[0]);
                    BusinessCommon.AddFilter("BillDate", billDate, filter.Tables[0]);
                    foreach (string name in new[] { "Goods_No", "ColorID", "Long", "Size" })
                    {
                        BusinessCommon.AddFilter(name, goods.First()[name].ConvertToString(), filter.Tables[0]);
                    }
                    // The filter rows name the supplier, bill date and the four item fields; the
                    // open quantity is the sum of Quantity over the first table returned.
                    DataTable open = WarePuReceipt.GetNotReceiptData(filter).Tables[0];
                    int openQuantity = open.AsEnumerable().Sum(r => r["Quantity"].ConvertToInt());
                    int quantity = goods.Sum(r => r["Quantity"].ConvertToInt());
                    // With 5 open and 7 scanned the message reads 收货数7超出采购数5; with nothing open
                    // the group is reported as having no purchase.
                    string message = openQuantity == 0 ? "无采购单可收货"
                        : quantity > openQuantity ? string.Format("收货数{0}超出采购数{1}", quantity, openQuantity) : null;
                    if (message != null)
                    {
                        // A rejected group is reported once per barcode with that barcode's own
                        // total, for example X with 2 and Y with 5.
                        foreach (var code in goods.GroupBy(r => r["BarCode"].ConvertToString()))
                        {
                            errors.Rows.Add(code.Key, code.Sum(r => r["Quantity"].ConvertToInt()), message);
                        }
                    }
                    // The open lines are kept in CacheData even for a rejected group.
                    cache.Merge(open);
                }
                // A DataTable can belong to only one DataSet, so the input table is copied and
                // renamed rather than moved.
                DataTable rows = collected.Copy();
                rows.TableName = "CollectData";
                result.Tables.Add(rows);
            }
            result.Tables.Add(errors);
            return result;
        }

        /// <summary>Saves the rows as one receipt document, in one transaction: the header, one detail line per row and
        /// size with a quantity, and the received labels set to "1". Returns the new number.</summary>
        public static string Save(DataSet data, string billDate, string manualId, string warehouseNo, string remark, string userId)
        {
            return Generic.InTransaction(query =>
            {
                // The number uses the current day, not billDate: prefix RC plus yyyyMMdd plus a
                // four-digit sequence. FOR UPDATE locks the rows read until the commit.
                string prefix = "RC" + DateTime.Now.ToString("yyyyMMdd");
                string last = query("SELECT MAX(Receipt_ID) FROM WareReceipt WHERE Receipt_ID LIKE @p0 FOR UPDATE", new object[] { prefix + "%" }).Rows[0][0].ConvertToString();
                // A last number ending 0007 gives 0008, and none gives 0001; past 9999 the
                // sequence simply grows to five digits.
                string number = prefix + (last == "" ? 1 : int.Parse(last.Substring(prefix.Length)) + 1).ToString("0000");
                query("INSERT INTO WareReceipt (Receipt_ID, BillDate, Manual_ID, Warehouse_No, Remark, UserID) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                    new object[] { number, billDate, manualId, warehouseNo, remark, userId });
                foreach (DataRow row in data.Tables[0].Rows)
                {
                    string[] sizes = CacheManager.GetGoodsSizeList(row["Size_Class"].ConvertToString());
                    // Only the class's own sizes are walked, and sizes[i - 1] is the size text
                    // stored for column S<i>.
                    for (int i = 1; i <= sizes.Length; i++)
                    {
                        // Empty, null and zero cells convert to 0 and write no detail line.
                        if (row["S" + i].ConvertToInt() > 0)
                        {
                            query("INSERT INTO WareReceiptDetail (Receipt_ID, Mode, LabelNo, Purchase_ID, Supply_No, Goods_No, ColorID, `Long`, Size, Quantity)"
                                + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", new object[] { number, row["Mode"], row["LabelNo"],
                                row["Purchase_ID"], row["Supply_No"], row["Goods_No"], row["ColorID"], row["Long"], sizes[i - 1], row["S" + i] });
                        }
                    }
                    // Loose barcode rows have an empty LabelNo and change no label.
                    if (row["LabelNo"].ConvertToString() != "")
                    {
                        query("UPDATE GoodsLabel SET LabelStatus = '1' WHERE LabelNo = @p0", new object[] { row["LabelNo"] });
                    }
                }
                return number;
            });
        }
    }
}
