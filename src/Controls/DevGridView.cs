using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace Torvoza.Controls
{
    public class DevGridView : GridView
    {
        /// <summary>Kept for the designer: the grid offers no empty row of its own, since a blank row would be taken
        /// into the data the next time the screen accepts its changes; the rows come from the screen.</summary>
        public bool AllowAddRow { get; set; }

        public bool AllowDeleteRow { get; set; }

        public bool ShowDeleteMessage { get; set; }

        public bool DisplayZeros { get; set; } = true;

        /// <summary>Marks the cells of the editable columns with their own color.</summary>
        public bool AllowSetEditColumnColor { get; set; }

        protected override void OnAttached()
        {
            base.OnAttached();
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.KeyDown += this.Grid_KeyDown;
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (this.AllowSetEditColumnColor && e.ColumnIndex >= 0 && !this.Grid.Columns[e.ColumnIndex].ReadOnly)
            {
                e.CellStyle.BackColor = Color.LightYellow;
            }
            if (!this.DisplayZeros && e.Value is int && (int)e.Value == 0)
            {
                e.Value = "";
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        /// <summary>Delete removes the focused row, after a question when ShowDeleteMessage is set.</summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            DataRow row = this.GetDataRow(this.Grid.CurrentCell?.RowIndex ?? -1);
            if (e.KeyCode != Keys.Delete || !this.AllowDeleteRow || row == null)
            {
                return;
            }
            e.Handled = true;
            if (!this.ShowDeleteMessage || MessageBox.Show("确定要删除当前行吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                row.Delete();
            }
        }
    }
}
