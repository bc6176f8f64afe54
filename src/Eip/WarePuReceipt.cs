using System.Data;
using System.Linq;
using Torvoza.Core;
using Torvoza.Fgs.Agent;

namespace Torvoza.Eip
{
    public static class WarePuReceipt
    {
        /// <summary>The open purchase lines of the filter's SupplyNo dated up to its BillDate, for its Goods_No, ColorID,
        /// Long and Size (a filter that is missing or empty takes any): Quantity is what was ordered less what was received,
        /// only where above 0, earliest delivery first.</summary>
        public static DataSet GetNotReceiptData(DataSet filterSet)
        {
            string[] names = { "SupplyNo", "BillDate", "Goods_No", "ColorID", "Long", "Size" };
            object[] values = names.Select(name => filterSet.Tables[0].AsEnumerable().Where(r => r["Name"].ConvertToString() == name)
                .Select(r => r["Value"].ConvertToString()).FirstOrDefault() ?? "").ToArray();
            var set = new DataSet();
            set.Tables.Add(Generic.Query(
                "SELECT * FROM (SELECT p.Purchase_ID, p.Supply_No, s.Supply_Abv, d.Goods_No, g.Goods_Name, d.ColorID, c.Color, d.`Long`, d.Size,"
                + " CONCAT('S', z.SizeIndex) AS FieldName, g.Size_Class, p.Deliver_date, CAST(d.Quantity - IFNULL((SELECT SUM(r.Quantity)"
                + " FROM WareReceiptDetail r WHERE r.Purchase_ID = d.Purchase_ID AND r.Goods_No = d.Goods_No AND r.ColorID = d.ColorID"
                + " AND r.`Long` = d.`Long` AND r.Size = d.Size), 0) AS SIGNED) AS Quantity"
                + " FROM PurchaseDetail d JOIN Purchase p ON p.Purchase_ID = d.Purchase_ID JOIN Supplier s ON s.Supply_No = p.Supply_No"
                + " JOIN Goods g ON g.Goods_No = d.Goods_No LEFT JOIN Color c ON c.ColorID = d.ColorID"
                + " JOIN SizeClass z ON z.Size_Class = g.Size_Class AND z.Size = d.Size"
                + " WHERE (@p0 = '' OR p.Supply_No = @p0) AND p.BillDate <= @p1 AND (@p2 = '' OR d.Goods_No = @p2)"
                + " AND (@p3 = '' OR d.ColorID = @p3) AND (@p4 = '' OR d.`Long` = @p4) AND (@p5 = '' OR d.Size = @p5)) t"
                + " WHERE t.Quantity > 0 ORDER BY t.Deliver_date, t.Purchase_ID", values));
            return set;
        }
    }
}
