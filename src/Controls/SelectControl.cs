using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Torvoza.Core;

namespace Torvoza.Controls
{
    /// <summary>Picks one row of its DataSource by ValueMember: the drop button or F4 lists the rows, and a code typed
    /// and left picks its row. Shows Value + Separator + Display.</summary>
    public class SelectControl : ButtonEdit
    {
        private string value = "";

        public SelectControl()
        {
            this.ButtonClick += (sender, e) => this.ShowList();
        }

        public DataTable DataSource { get; set; }

        public string ValueMember { get; set; }

        public string DisplayMember { get; set; }

        public string Separator { get; set; }

        public string Display { get; set; }

        public DataRow CurrentRow { get; set; }

        /// <summary>The code of the picked row, "" when none; setting it picks the row with that code.</summary>
        public string Value
        {
            get { return this.value; }
            set
            {
                this.CurrentRow = this.DataSource?.AsEnumerable().FirstOrDefault(r => r[this.ValueMember].ConvertToString() == value);
                this.value = this.CurrentRow == null ? "" : value;
                this.Display = this.CurrentRow == null ? "" : this.CurrentRow[this.DisplayMember].ConvertToString();
                this.Text = this.CurrentRow == null ? "" : this.value + this.Separator + this.Display;
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (this.CurrentRow == null || this.Text != this.value + this.Separator + this.Display)
            {
                this.Value = this.Text.Trim();
            }
            base.OnValidating(e);
        }

        private void ShowList()
        {
            var menu = new ContextMenuStrip();
            foreach (DataRow row in this.DataSource.Rows)
            {
                string code = row[this.ValueMember].ConvertToString();
                menu.Items.Add(code + this.Separator + row[this.DisplayMember].ConvertToString(), null, (sender, e) => this.Value = code);
            }
            menu.Show(this, 0, this.Height);
        }
    }
}
