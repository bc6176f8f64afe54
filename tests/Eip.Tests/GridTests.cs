/*
 * Tests the goods grid through the DataGridView inside dgGoods, after labels are scanned into it.
 * The supplier column is the only editable column, takes only a listed code and is rolled back by
 * btnCancel. Delete asks a question before removing the focused row, and the OK button and the
 * rule box follow whether any rows are left. Size column captions and visibility follow the
 * focused row, and cell formatting paints certain cells.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Torvoza.Controls;
using Xunit;

namespace Eip.Tests
{
    public class GridTests
    {
        private static DataGridView Grid(Screen screen)
        {
            // Takes the first child control as the DataGridView; this holds for the stub
            // GridControl, which adds its grid before its footer.
            return (DataGridView)screen.Get<DevGridControl>("dgGoods").Controls[0];
        }

        [Fact]
        public void TheSupplierCellTakesOnlyAKnownCodeAndCancelUndoesTheEdit()
        {
            using (var screen = new Screen().Ready("WH01"))
            {
                screen.Scan("L0001");
                DataGridView grid = Grid(screen);
                Assert.Equal(new[] { "Supply_No" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => !c.ReadOnly).Select(c => c.Name));
                grid.CurrentCell = grid.Rows[0].Cells["Supply_No"];
                grid.BeginEdit(true);
                Assert.Equal(new object[] { "SP01", "SP02" }, ((ComboBox)grid.EditingControl).Items.Cast<object>());
                grid.EditingControl.Text = "SP99";
                // EndEdit fails because validation rejects SP99, so the cell stays in edit and the
                // error text is shown on the row.
                Assert.False(grid.EndEdit());
                Assert.True(grid.IsCurrentCellInEditMode);
                Assert.Equal("该供应商编号不存在", grid.Rows[0].ErrorText);
                grid.EditingControl.Text = "SP02";
                Assert.True(grid.EndEdit());
                Assert.Equal(new object[] { "SP02", "金利鞋业" }, new[] { screen.Rows.Rows[0]["Supply_No"], screen.Rows.Rows[0]["Supply_Abv"] });
                // Cancel must roll back the accepted edit, including the short name that was
                // filled in from the code.
                screen.Click("btnCancel");
                Assert.Equal(new object[] { "SP01", "华美服饰" }, new[] { screen.Rows.Rows[0]["Supply_No"], screen.Rows.Rows[0]["Supply_Abv"] });
            }
        }

        [Fact]
        public void DeleteRemovesTheFocusedRowAfterTheQuestion()
        {
            using (var screen = new Screen().Ready("WH01"))
            {
                screen.Scan("L0001");
                screen.Scan("L0002");
                DataGridView grid = Grid(screen);
                grid.CurrentCell = grid.Rows[0].Cells["Goods_No"];
                // The three replies answer the three delete questions in order: yes removes the
                // first row, no keeps the remaining one, and the last yes removes it.
                screen.Replies.Enqueue(DialogResult.Yes);
                screen.Replies.Enqueue(DialogResult.No);
                screen.Replies.Enqueue(DialogResult.Yes);
                screen.Press(grid, Keys.Delete);
                screen.Press(grid, Keys.Delete);
                Assert.Equal(new[] { "L0002" }, screen.Rows.Rows.Cast<System.Data.DataRow>().Select(r => r["LabelNo"]));
                // While rows remain, OK is enabled and the rule box is locked; once the grid is
                // empty this is reversed.
                Assert.True(screen.Get<SimpleButton>("btnOK").Enabled);
                Assert.False(screen.Get<ComboBoxEdit>("cboRule").Enabled);
                screen.Press(grid, Keys.Delete);
                Assert.Empty(screen.Rows.Rows);
                Assert.False(screen.Get<SimpleButton>("btnOK").Enabled);
                Assert.True(screen.Get<ComboBoxEdit>("cboRule").Enabled);
                Assert.Equal(3, screen.Messages.Count(m => m == "确定要删除当前行吗?"));
            }
        }

        [Fact]
        public void TheSizeColumnsFollowTheFocusedRowAndCancelledSizesArePainted()
        {
            using (var screen = new Screen().Ready("WH02"))
            {
                screen.Scan("L0003");
                screen.Scan("L0001");
                DataGridView grid = Grid(screen);
                DevGridView view = screen.Get<DevGridView>("gvGoods");
                string[] sizes = { "S1", "S2", "S3", "S4", "S5" };
                grid.CurrentCell = grid.Rows[0].Cells["Goods_No"];
                // Focusing row 0 gives five numeric size captions; focusing row 1 gives four
                // letter sizes, with one of the five size columns hidden.
                Assert.Equal(new[] { "36", "37", "38", "39", "40" }, sizes.Select(s => view.Columns[s].Caption));
                grid.CurrentCell = grid.Rows[1].Cells["Goods_No"];
                Assert.Equal(new[] { "S", "M", "L", "XL" }, sizes.Where(s => view.Columns[s].Visible).Select(s => view.Columns[s].Caption));

                // A zero in S1 of row 1 sets up the last check, where a zero quantity must format
                // as empty text.
                screen.Rows.Rows[1]["S1"] = 0;
                // OnCellFormatting is protected on DataGridView, so reflection raises
                // CellFormatting directly to read back the colors the form's handler picks.
                var style = typeof(DataGridView).GetMethod("OnCellFormatting", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                System.Func<string, int, object, DataGridViewCellFormattingEventArgs> format = (column, row, value) =>
                {
                    var e = new DataGridViewCellFormattingEventArgs(grid.Columns[column].Index, row, value, typeof(string), new DataGridViewCellStyle());
                    style.Invoke(grid, new object[] { e });
                    return e;
                };
                // S4 is painted silver in row 1 but left unpainted in row 0, and a supplier cell
                // holding SP02 is painted light yellow.
                Assert.Equal(Color.Silver, format("S4", 1, null).CellStyle.BackColor);
                Assert.Equal(Color.Empty, format("S4", 0, null).CellStyle.BackColor);
                Assert.Equal(Color.LightYellow, format("Supply_No", 0, "SP02").CellStyle.BackColor);
                Assert.Equal("", format("S1", 1, 0).Value);
            }
        }
    }
}
