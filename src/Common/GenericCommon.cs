using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Common
{
    public static class GenericCommon
    {
        public static bool IsHasRow(DataTable table)
        {
            return table != null && table.Rows.Count > 0;
        }

        /// <summary>The first row matching the filter, or null.</summary>
        public static DataRow GetDataRowByDataTableSelect(DataTable table, string filter)
        {
            DataRow[] rows = table.Select(filter);
            return rows.Length > 0 ? rows[0] : null;
        }

        /// <summary>Copies the columns that both rows have.</summary>
        public static void CopyDataRowByMapping(DataRow source, DataRow target)
        {
            foreach (DataColumn column in target.Table.Columns)
            {
                if (source.Table.Columns.Contains(column.ColumnName))
                {
                    target[column.ColumnName] = source[column.ColumnName];
                }
            }
        }

        public static void SetButtonEditReadOnly(ButtonEdit edit, bool readOnly)
        {
            edit.ReadOnly = readOnly;
        }

        /// <summary>The items are the values of the named column, or of the first column when none is named.</summary>
        public static void InitRepositoryItemComboBox(RepositoryItemComboBox comboBox, DataTable table, string field)
        {
            comboBox.Items.Clear();
            foreach (DataRow row in table.Rows)
            {
                comboBox.Items.Add(row[field == "" ? table.Columns[0].ColumnName : field]);
            }
        }

        public static void GridViewBestFitColumns(GridView view)
        {
            view.BestFitColumns();
        }
    }
}
