using System.Data;
using System.Linq;
using Torvoza.Core;
using Torvoza.Fgs.Agent;

namespace Torvoza.Common
{
    /// <summary>Values read once from the database and kept for the life of the program.</summary>
    public static class CacheManager
    {
        private static DataTable options;
        private static DataTable sizes;

        private static DataTable Sizes => sizes ?? (sizes = Generic.Query("SELECT Size_Class, Size FROM SizeClass ORDER BY Size_Class, SizeIndex"));

        /// <summary>The most sizes of any size class: the grids have size columns S1 to S&lt;MaxSizeCount&gt;.</summary>
        public static int MaxSizeCount => Sizes.AsEnumerable().GroupBy(r => r["Size_Class"]).Select(g => g.Count()).DefaultIfEmpty(0).Max();

        /// <summary>A system option, or "" when it is not set.</summary>
        public static string GetOption(string name)
        {
            if (options == null)
            {
                options = Generic.Query("SELECT OptionName, OptionValue FROM SysOption WHERE Warehouse_No = ''");
            }
            return options.AsEnumerable().Where(r => r["OptionName"].ConvertToString() == name).Select(r => r["OptionValue"].ConvertToString()).FirstOrDefault() ?? "";
        }

        /// <summary>The sizes of the class in order: the n-th fills the size column S&lt;n&gt;.</summary>
        public static string[] GetGoodsSizeList(string sizeClass)
        {
            return Sizes.AsEnumerable().Where(r => r["Size_Class"].ConvertToString() == sizeClass).Select(r => r["Size"].ConvertToString()).ToArray();
        }
    }
}
