using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Common
{
    public static class LanguageManager
    {
        /// <summary>No translation tables exist, so the default language is the text itself.</summary>
        public static string GetLanguage(string form, string key, string text)
        {
            return text;
        }

        public static void GridViewSetCaption(GridView view, string form, string[] fields, string[] captions)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                view.Columns[fields[i]].Caption = GetLanguage(form, fields[i], captions[i]);
            }
        }
    }
}
