// Stand-in for DevExpress, written from this project's calls: the grid, a DataGridView with a footer for summaries.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : Panel, ISupportInitialize
    {
        private readonly Panel footer = new Panel { Dock = DockStyle.Bottom, Height = 22 };

        public GridControl()
        {
            this.Grid.Dock = DockStyle.Fill;
            this.Grid.AutoGenerateColumns = false;
            this.Grid.BackgroundColor = SystemColors.Window;
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.footer);
            this.Grid.Paint += (sender, e) => this.footer.Invalidate();
            this.footer.Paint += this.PaintFooter;
        }

        internal DataGridView Grid { get; } = new DataGridView();

        public BaseView MainView { get; set; }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public event EventHandler DataSourceChanged;

        /// <summary>A DataTable: the main view gets one column per table column.</summary>
        public object DataSource
        {
            get { return this.Grid.DataSource; }
            // The value is cast to DataTable, so any other source, or null, throws here; the
            // DevExpress grid accepts any list source and null.
            set
            {
                var view = (GridView)this.MainView;
                view.Populate((DataTable)value);
                this.Grid.DataSource = value;
                // Followed after the grid has taken each change, so that a handler may change the data again.
                ((DataTable)value).DefaultView.ListChanged += (sender, e) => view.OnRowsChanged();
                this.DataSourceChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, while the DevExpress grid suspends layout
        /// and data updates between them.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void PaintFooter(object sender, PaintEventArgs e)
        {
            var table = this.DataSource as DataTable;
            if (table == null)
            {
                return;
            }
            // Only Sum summaries are drawn, and the footer panel is always shown; in DevExpress
            // the footer appears only when OptionsView.ShowFooter is set, and other summary types
            // such as counts and averages are drawn too.
            foreach (GridColumn column in ((GridView)this.MainView).Columns.FindAll(c => c.Visible && c.SummaryItem.SummaryType == SummaryItemType.Sum))
            {
                Rectangle cell = this.Grid.GetColumnDisplayRectangle(column.Column.Index, false);
                object sum = table.Compute("SUM(" + column.FieldName + ")", "");
                TextRenderer.DrawText(e.Graphics, Convert.ToString(sum == DBNull.Value ? 0 : sum), this.Font,
                    new Rectangle(cell.X, 0, cell.Width - 2, this.footer.Height), this.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        private RepositoryItemComboBox columnEdit;

        internal GridColumn(DataGridViewColumn column)
        {
            this.Column = column;
            this.OptionsColumn = new OptionsColumn(this);
        }

        internal DataGridViewColumn Column { get; private set; }

        public string FieldName => this.Column.DataPropertyName;

        public string Caption
        {
            get { return this.Column.HeaderText; }
            set { this.Column.HeaderText = value; }
        }

        public bool Visible
        {
            get { return this.Column.Visible; }
            set { this.Column.Visible = value; }
        }

        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();

        public OptionsColumn OptionsColumn { get; }

        /// <summary>The cells become combo boxes offering the editor's items; a code may also be typed.</summary>
        public RepositoryItemComboBox ColumnEdit
        {
            get { return this.columnEdit; }
            set
            {
                this.columnEdit = value;
                var editor = new DataGridViewComboBoxColumn
                {
                    Name = this.Column.Name,
                    DataPropertyName = this.FieldName,
                    HeaderText = this.Caption,
                    ReadOnly = this.Column.ReadOnly,
                    Visible = this.Visible,
                    SortMode = this.Column.SortMode,
                    FlatStyle = FlatStyle.Flat,
                    DisplayStyle = value.TextEditStyle == TextEditStyles.HideTextEditor ? DataGridViewComboBoxDisplayStyle.Nothing : DataGridViewComboBoxDisplayStyle.ComboBox
                };
                // The items are copied once when the editor is assigned, so items added to it
                // later never reach the cells, unlike DevExpress, where the column reads its
                // repository item's items each time.
                foreach (object item in value.Items)
                {
                    editor.Items.Add(item);
                }
                DataGridView grid = this.Column.DataGridView;
                int index = this.Column.Index;
                grid.Columns.RemoveAt(index);
                grid.Columns.Insert(index, editor);
                this.Column = editor;
            }
        }
    }

    public class GridColumnSummaryItem
    {
        public SummaryItemType SummaryType { get; set; }
    }

    public class OptionsColumn
    {
        private readonly GridColumn owner;

        internal OptionsColumn(GridColumn owner)
        {
            this.owner = owner;
        }

        public bool AllowEdit
        {
            get { return !this.owner.Column.ReadOnly; }
            set { this.owner.Column.ReadOnly = !value; }
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName] => this.Find(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return this.gridControl; }
            set
            {
                this.gridControl = value;
                this.OnAttached();
            }
        }

        protected DataGridView Grid => this.gridControl.Grid;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Called once the view has its grid, to follow the grid's events.</summary>
        protected virtual void OnAttached()
        {
        }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            this.PrevFocusedRowHandle = prevFocusedRowHandle;
            this.FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; }

        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        private int focusedRowHandle = -1;
        private int rowCount;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        /// <summary>An invalid value keeps the cell in edit and shows the error text on the row.</summary>
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        public event EventHandler RowCountChanged;

        public event EventHandler<RowCellStyleEventArgs> RowCellStyle;

        public int RowCount => this.Grid.NewRowIndex < 0 ? this.Grid.Rows.Count : this.Grid.Rows.Count - 1;

        public GridColumn FocusedColumn => this.Columns.Find(c => c.Column == this.Grid.CurrentCell?.OwningColumn);

        public void PostEditor()
        {
            this.Grid.EndEdit();
        }

        public void RefreshData()
        {
            this.Grid.Refresh();
        }

        public object GetFocusedRowCellValue(string fieldName)
        {
            return this.GetDataRow(this.Grid.CurrentCell?.RowIndex ?? -1)?[fieldName];
        }

        public void SetFocusedRowCellValue(string fieldName, object value)
        {
            this.Grid.CurrentRow.Cells[fieldName].Value = value;
        }

        /// <summary>The data row shown at the handle, or null for the new row or a handle out of range.</summary>
        public DataRow GetDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < this.Grid.Rows.Count ? (this.Grid.Rows[rowHandle].DataBoundItem as DataRowView)?.Row : null;
        }

        public void BestFitColumns()
        {
            this.Grid.AutoResizeColumns();
        }

        internal void Populate(DataTable table)
        {
            // Every DataSource assignment throws away the existing columns and rebuilds one text
            // column per table column, captioned with the column name; DevExpress creates columns
            // only when the view has none and keeps columns already defined.
            this.Grid.Columns.Clear();
            this.Columns.Clear();
            this.Grid.AutoSizeColumnsMode = this.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            foreach (DataColumn dataColumn in table.Columns)
            {
                var column = new DataGridViewTextBoxColumn
                {
                    Name = dataColumn.ColumnName,
                    DataPropertyName = dataColumn.ColumnName,
                    HeaderText = dataColumn.ColumnName,
                    SortMode = this.OptionsCustomization.AllowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable
                };
                this.Grid.Columns.Add(column);
                this.Columns.Add(new GridColumn(column));
            }
        }

        protected override void OnAttached()
        {
            this.Grid.CellFormatting += (sender, e) => this.OnCellFormatting(e);
            this.Grid.EditingControlShowing += (sender, e) =>
            {
                if (e.Control is ComboBox comboBox)
                {
                    comboBox.DropDownStyle = ComboBoxStyle.DropDown;
                }
            };
            this.Grid.CurrentCellChanged += (sender, e) =>
            {
                // With no current cell the handle is -1 here, whereas DevExpress reports
                // GridControl.InvalidRowHandle.
                int rowHandle = this.Grid.CurrentCell?.RowIndex ?? -1;
                if (rowHandle != this.focusedRowHandle)
                {
                    var args = new FocusedRowChangedEventArgs(this.focusedRowHandle, rowHandle);
                    this.focusedRowHandle = rowHandle;
                    this.FocusedRowChanged?.Invoke(this, args);
                }
            };
            this.Grid.CellValidating += (sender, e) =>
            {
                if (!this.Grid.IsCurrentCellInEditMode)
                {
                    return;
                }
                var args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
                this.ValidatingEditor?.Invoke(this, args);
                e.Cancel = !args.Valid;
                this.Grid.Rows[e.RowIndex].ErrorText = args.Valid ? "" : args.ErrorText;
            };
        }

        /// <summary>Raises RowCountChanged when the number of data rows has changed.</summary>
        internal void OnRowsChanged()
        {
            int count = (this.GridControl.DataSource as DataTable)?.DefaultView.Count ?? 0;
            if (count != this.rowCount)
            {
                this.rowCount = count;
                this.RowCountChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Raises RowCellStyle for a data cell and applies the colors it chose.</summary>
        protected virtual void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (this.GetDataRow(e.RowIndex) == null || e.ColumnIndex < 0)
            {
                return;
            }
            var args = new RowCellStyleEventArgs(e.RowIndex, this.Columns.Find(c => c.Column.Index == e.ColumnIndex));
            this.RowCellStyle?.Invoke(this, args);
            if (!args.Appearance.BackColor.IsEmpty)
            {
                e.CellStyle.BackColor = args.Appearance.BackColor;
            }
            if (!args.Appearance.ForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = args.Appearance.ForeColor;
            }
        }
    }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column)
        {
            this.RowHandle = rowHandle;
            this.Column = column;
        }

        public int RowHandle { get; }

        public GridColumn Column { get; }

        public SerializableAppearanceObject Appearance { get; } = new SerializableAppearanceObject();
    }

    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;

        /// <summary>The stand-in has no group panel; the setting is kept for the designer.</summary>
        public bool ShowGroupPanel { get; set; }
    }
}
