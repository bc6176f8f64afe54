namespace Torvoza.Eip
{
    public static class EipConstant
    {
        /// <summary>A label not yet received; a saved receipt sets its labels to "1".</summary>
        public const string GoodsLabelStatus_NULL = "0";
    }
}
