/*
 * A plain dialog holding one BandGridControl that fills it, centered over its parent. Callers set
 * the grid's field lists and data through the public field.
 */
using System.Windows.Forms;
using Torvoza.Controls;

namespace Torvoza.Eip
{
    /// <summary>A dialog that lists rows in its band grid.</summary>
    public class BandGridForm : System.Windows.Forms.Form
    {
        public BandGridControl bandGridControl1 = new BandGridControl { Dock = DockStyle.Fill };

        public BandGridForm()
        {
            this.Controls.Add(this.bandGridControl1);
            this.ClientSize = new System.Drawing.Size(480, 260);
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
