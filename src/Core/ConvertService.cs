using System;

namespace Torvoza.Core
{
    public static class ConvertService
    {
        /// <summary>null and DBNull give "".</summary>
        public static string ConvertToString(this object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>null, DBNull and "" give 0; decimals, longs and numeric text convert.</summary>
        public static int ConvertToInt(this object value)
        {
            return ConvertToString(value).Trim() == "" ? 0 : Convert.ToInt32(value);
        }
    }
}
