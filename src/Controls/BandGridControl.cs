/*
 * A DataGridView whose columns are rebuilt from FieldList and FieldCaptionList each time
 * DataSource is set, so both lists must be assigned first, with at least as many captions as
 * fields.
 */
using System.Windows.Forms;

namespace Torvoza.Controls
{
    /// <summary>A read-only grid showing only the FieldList columns, under the FieldCaptionList captions.</summary>
    public class BandGridControl : DataGridView
    {
        public BandGridControl()
        {
            // Without this, binding would add a column for every column of the data, not only the
            // listed ones.
            this.AutoGenerateColumns = false;
            this.ReadOnly = true;
            this.AllowUserToAddRows = false;
            this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        public string[] FieldList { get; set; }

        public string[] FieldCaptionList { get; set; }

        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                // Clearing first keeps the columns of an earlier binding from piling up.
                this.Columns.Clear();
                for (int i = 0; i < this.FieldList.Length; i++)
                {
                    this.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = this.FieldList[i], HeaderText = this.FieldCaptionList[i] });
                }
                base.DataSource = value;
            }
        }
    }
}
