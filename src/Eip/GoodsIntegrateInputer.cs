using System.Windows.Forms;
using Torvoza.Controls;

namespace Torvoza.Eip
{
    /// <summary>The goods input of the receipt screens: the scan box, with the input that is on (goods labels or
    /// loose barcodes) shown beside it.</summary>
    public class GoodsIntegrateInputer : UserControl
    {
        public BarcodeScan barcodeScan1 = new BarcodeScan { Dock = DockStyle.Fill };
        private readonly Label lblInput = new Label { Dock = DockStyle.Left, Width = 100, Text = "标签录入(F11)", TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

        public GoodsIntegrateInputer()
        {
            this.Controls.Add(this.barcodeScan1);
            this.Controls.Add(this.lblInput);
        }

        public string ExternalChannelID { get; set; }

        public string ExternalModuleID { get; set; }

        public bool UseBoxScan { get; set; }

        /// <summary>Toggles label and loose-barcode input.</summary>
        public void SwitchInput(KeyEventArgs e)
        {
            this.barcodeScan1.IsLabelScan = !this.barcodeScan1.IsLabelScan;
            this.lblInput.Text = this.barcodeScan1.IsLabelScan ? "标签录入(F11)" : "散码录入(F11)";
            e.Handled = true;
        }
    }
}
