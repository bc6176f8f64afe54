using Torvoza.Common;

namespace Torvoza.Controls
{
    public static class BusinessControlComm
    {
        /// <summary>The warehouse option "1" lets the operator key a quantity; otherwise each scan counts 1.</summary>
        public static void SetBarcodeScanByOption(BarcodeScan scan, string warehouseNo, string option)
        {
            scan.AllowInputQuantity = BusinessCommon.GetWarehouseOption(option, warehouseNo, "0") == "1";
        }
    }
}
