namespace Torvoza.Common
{
    public static class GlobalObject
    {
        /// <summary>The operator signed in; set by Program from App.config.</summary>
        public static string UserID { get; set; }
    }
}
