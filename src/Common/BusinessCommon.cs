using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Controls;
using Torvoza.Core;
using Torvoza.Fgs.Agent;

namespace Torvoza.Common
{
    public static class BusinessCommon
    {
        /// <summary>Shows the first of the two that is not empty.</summary>
        public static void ShowMessage(string message, string text)
        {
            MessageBox.Show(message != "" ? message : text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>The first line of an exception's message, for the operator.</summary>
        public static string GetExceptionMessage(string message)
        {
            return message.Split('\n')[0].Trim();
        }

        /// <summary>When the warehouse option soundOption is "1", plays the wave file that the option fileOption names;
        /// then shows the message when one is given.</summary>
        public static void PlaySound(string soundOption, string fileOption, string warehouseNo, string message = "")
        {
            if (GetWarehouseOption(soundOption, warehouseNo, "0") == "1")
            {
                new SoundPlayer(GetWarehouseOption(fileOption, warehouseNo, "")).Play();
            }
            if (message != "")
            {
                ShowMessage(message, "");
            }
        }

        public static string GetWarehouseOption(string name, string warehouseNo, string defaultValue)
        {
            DataTable table = Generic.Query("SELECT OptionValue FROM SysOption WHERE Warehouse_No = @p0 AND OptionName = @p1", warehouseNo, name);
            return table.Rows.Count > 0 ? table.Rows[0][0].ConvertToString() : defaultValue;
        }

        public static DataTable GetWarehouseList(string userId, bool flag, string filter)
        {
            return Generic.Query("SELECT Warehouse_No, Warehouse_Name FROM Warehouse ORDER BY Warehouse_No");
        }

        public static DataTable GetSupplierList(string userId, bool flag, string filter)
        {
            return Generic.Query("SELECT Supply_No, Supply_Abv FROM Supplier ORDER BY Supply_No");
        }

        public static void InitSelectWarehouse(string userId, bool flag, string filter, SelectControl control, DataTable table)
        {
            control.DataSource = table;
            control.ValueMember = "Warehouse_No";
            control.DisplayMember = "Warehouse_Name";
        }

        public static void InitSelectSupplier(string userId, bool flag, string filter, SelectControl control, DataTable table)
        {
            control.DataSource = table;
            control.ValueMember = "Supply_No";
            control.DisplayMember = "Supply_Abv";
        }

        public static void InitCombobox(ComboBoxEdit comboBox, DataTable table, string field)
        {
            GenericCommon.InitRepositoryItemComboBox(comboBox.Properties, table, field);
        }

        /// <summary>False when the date is before the warehouse's stock closing date.</summary>
        public static bool BillCheckWareStockDate(DateTime date, string warehouseNo)
        {
            object stockDate = Generic.GetScaleData("Warehouse", "Warehouse_No", warehouseNo, "StockDate");
            return stockDate == null || stockDate == DBNull.Value || date.Date >= (DateTime)stockDate;
        }

        /// <summary>False, with a message, when the date is not after the supplier's account closing date.</summary>
        public static bool IsBillMaxSupplyAccountDate(DateTime date, string supplyNo)
        {
            object accountDate = Generic.GetScaleData("Supplier", "Supply_No", supplyNo, "AccountDate");
            if (accountDate == null || accountDate == DBNull.Value || date.Date > (DateTime)accountDate)
            {
                return true;
            }
            ShowMessage(string.Format("单据日期必须大于供应商结账日期{0:yyyy-MM-dd},请检查!", accountDate), "");
            return false;
        }

        public static bool CheckGoodsSizeCancelBySize(string goodsNo, string colorId, string goodsLong, string size, string sizeClass)
        {
            DataRow cancel = GetGoodsSizeCancelDetail(goodsNo, colorId, goodsLong);
            int index = Array.IndexOf(CacheManager.GetGoodsSizeList(sizeClass), size) + 1;
            return cancel != null && index > 0 && cancel["S" + index].ConvertToInt() == 1;
        }

        /// <summary>The cancelled sizes of one goods, color and length, as one row flagged 1 in each cancelled size
        /// column S&lt;n&gt;; with none, or for "#null#", the empty table.</summary>
        public static DataTable GetGoodsSizeCancelDetailData(string goodsNo, string colorId, string goodsLong, bool flag)
        {
            var table = new DataTable("GoodsSizeCancel");
            table.Columns.Add("Goods_No");
            table.Columns.Add("ColorID");
            table.Columns.Add("Long");
            for (int i = 1; i <= CacheManager.MaxSizeCount; i++)
            {
                table.Columns.Add("S" + i, typeof(int));
            }
            DataTable cancelled = Generic.Query("SELECT z.SizeIndex FROM GoodsSizeCancel c JOIN Goods g ON g.Goods_No = c.Goods_No"
                + " JOIN SizeClass z ON z.Size_Class = g.Size_Class AND z.Size = c.Size WHERE c.Goods_No = @p0 AND c.ColorID = @p1 AND c.`Long` = @p2",
                goodsNo, colorId, goodsLong);
            if (cancelled.Rows.Count > 0)
            {
                DataRow row = table.Rows.Add(goodsNo, colorId, goodsLong);
                foreach (DataRow size in cancelled.Rows)
                {
                    row["S" + size["SizeIndex"]] = 1;
                }
            }
            return table;
        }

        public static DataRow GetGoodsSizeCancelDetail(string goodsNo, string colorId, string goodsLong)
        {
            DataTable table = GetGoodsSizeCancelDetailData(goodsNo, colorId, goodsLong, false);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>Paints, in each row of the view, the size cells that the table flags as cancelled for the row's
        /// goods, color and length.</summary>
        public static void GridViewDrawCellByGoodsSizeCancel(GridView view, DataTable sizeCancel, bool flag, string[] fields, Dictionary<string, object> options)
        {
            view.RowCellStyle += (sender, e) =>
            {
                DataRow row = view.GetDataRow(e.RowHandle);
                DataRow cancel = sizeCancel.AsEnumerable().FirstOrDefault(r => r["Goods_No"].Equals(row["Goods_No"]) && r["ColorID"].Equals(row["ColorID"]) && r["Long"].Equals(row["Long"]));
                if (cancel != null && sizeCancel.Columns[e.Column.FieldName]?.DataType == typeof(int) && cancel[e.Column.FieldName].ConvertToInt() == 1)
                {
                    e.Appearance.BackColor = Color.Silver;
                }
            };
        }

        /// <summary>Captions the size columns S1.. with the sizes, and hides the columns beyond them when asked.</summary>
        public static void SetGridViewSizeFieldCaption(GridView view, string[] sizes, int maxSizeCount, bool hideUnused)
        {
            for (int i = 1; i <= maxSizeCount; i++)
            {
                GridColumn column = view.Columns["S" + i];
                column.Caption = i <= sizes.Length ? sizes[i - 1] : "S" + i;
                column.Visible = i <= sizes.Length || !hideUnused;
            }
        }

        /// <summary>A filter: a table of Name and Value rows.</summary>
        public static DataSet GetFilterDataSet()
        {
            var set = new DataSet();
            DataTable table = set.Tables.Add("Filter");
            table.Columns.Add("Name");
            table.Columns.Add("Value");
            return set;
        }

        public static void AddFilter(string name, string value, DataTable filter)
        {
            filter.Rows.Add(name, value);
        }

        /// <summary>Asks for a collector file of lines "code[,quantity]" (quantity 1 when missing) and returns them as
        /// a table of Barcode and Quantity; null when the dialog is cancelled. importType gets the file's extension.</summary>
        public static DataSet GetDataFromBacodeFile(string warehouseNo, bool flag, ref string importType)
        {
            using (var dialog = new OpenFileDialog { Title = "选择采集文件", Filter = "采集文件 (*.txt)|*.txt|所有文件 (*.*)|*.*" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                importType = Path.GetExtension(dialog.FileName).TrimStart('.');
                var set = new DataSet();
                DataTable table = set.Tables.Add("Barcode");
                table.Columns.Add("Barcode");
                table.Columns.Add("Quantity", typeof(int));
                foreach (string line in File.ReadAllLines(dialog.FileName).Where(l => l.Trim() != ""))
                {
                    string[] parts = line.Split(',');
                    table.Rows.Add(parts[0].Trim(), parts.Length > 1 ? parts[1].ConvertToInt() : 1);
                }
                return set;
            }
        }

        /// <summary>Resolves each code of the first table (Barcode, Quantity), as a goods label first, else as a goods
        /// barcode, into table "Table" (LabelNo, "" for a barcode, BarCode, Goods_No, ColorID, Long, Size, Size_Class,
        /// SizeFieldName, Quantity: a label's own, a barcode's given one); unknown codes go to table "ErrorInfo"
        /// (Barcode, Quantity, Message).</summary>
        public static DataSet GetBarcodeDataByBatch2(DataSet data, string channelId, string warehouseNo, bool flag1, bool flag2, bool flag3, bool flag4, string importType)
        {
            var result = new DataSet();
            DataTable table = result.Tables.Add("Table");
            DataTable errors = result.Tables.Add("ErrorInfo");
            errors.Columns.Add("Barcode");
            errors.Columns.Add("Quantity", typeof(int));
            errors.Columns.Add("Message");
            foreach (DataRow row in data.Tables[0].Rows)
            {
                DataTable found = Generic.Query(
                    "SELECT t.LabelNo, t.BarCode, t.Goods_No, t.ColorID, t.`Long`, t.Size, g.Size_Class, CONCAT('S', z.SizeIndex) AS SizeFieldName, t.Quantity"
                    + " FROM (SELECT 0 AS Kind, LabelNo, LabelNo AS BarCode, Goods_No, ColorID, `Long`, Size, Quantity FROM GoodsLabel WHERE LabelNo = @p0"
                    + " UNION ALL SELECT 1, '', BarCode, Goods_No, ColorID, `Long`, Size, @p1 FROM Barcode WHERE BarCode = @p0) t"
                    + " JOIN Goods g ON g.Goods_No = t.Goods_No JOIN SizeClass z ON z.Size_Class = g.Size_Class AND z.Size = t.Size ORDER BY t.Kind LIMIT 1",
                    row["Barcode"], row["Quantity"]);
                table.Merge(found);
                if (found.Rows.Count == 0)
                {
                    errors.Rows.Add(row["Barcode"], row["Quantity"], "条码不存在");
                }
            }
            if (table.Columns.Count == 0)
            {
                // A file without codes still gives the columns that the callers read.
                foreach (string name in new[] { "LabelNo", "BarCode", "Goods_No", "ColorID", "Long", "Size", "Size_Class", "SizeFieldName", "Quantity" })
                {
                    table.Columns.Add(name);
                }
            }
            return result;
        }
    }
}
