/*
 * Passes the value straight to ConvertService.ConvertToString and returns its string.
 */
using Torvoza.Core;

namespace Regent.Generic
{
    public static class GenericObject
    {
        public static string ConvertToString(object value)
        {
            return ConvertService.ConvertToString(value);
        }
    }
}
