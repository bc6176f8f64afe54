/*
 * Turns one keyed or scanned code into a resolved goods row for the hosting screen. The Enter
 * handler builds a one-row batch, resolves it through BusinessCommon.GetBarcodeDataByBatch2, and
 * publishes the result through Barcode, Row and ScanCompleted. A ScanBefore subscriber can cancel
 * before any database read, and a refused or unknown code leaves Barcode and Row at their previous
 * values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Torvoza.Common;
using Torvoza.Core;

namespace Torvoza.Controls
{
    /// <summary>A code box and a quantity box. Enter raises ScanBefore, which may cancel, resolves the code as a goods
    /// label or a goods barcode, refuses a code of the other kind than IsLabelScan, sets Barcode and Row and raises
    /// ScanCompleted.</summary>
    public class BarcodeScan : UserControl
    {
        private readonly TextBox txtBarcode = new TextBox { Name = "txtBarcode", Dock = DockStyle.Fill };
        /// <summary>
        /// Disabled at start, so each scan counts 1 until AllowInputQuantity turns it on.
        /// </summary>
        private readonly TextBox txtQuantity = new TextBox { Name = "txtQuantity", Dock = DockStyle.Right, Width = 60, Text = "1", Enabled = false };

        public BarcodeScan()
        {
            this.Controls.Add(this.txtBarcode);
            this.Controls.Add(new Label { Text = "数量", Dock = DockStyle.Right, Width = 40, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            this.Controls.Add(this.txtQuantity);
            this.Controls.Add(new Label { Text = "条码", Dock = DockStyle.Left, Width = 40, TextAlign = System.Drawing.ContentAlignment.MiddleRight });
            // Sized to the text box so the control takes one line.
            this.Height = this.txtBarcode.Height;
            this.txtBarcode.KeyDown += this.txtBarcode_KeyDown;
        }

        public event EventHandler<CommonCustomerEventArgs> ScanBefore;

        public event EventHandler<EventArgs> ScanCompleted;

        /// <summary>True for goods labels, false for loose goods barcodes.</summary>
        public bool IsLabelScan { get; set; } = true;

        public string Barcode { get; private set; } = "";

        /// <summary>The resolved code: LabelNo, BarCode, Goods_No, ColorID, Long, Size, Size_Class, SizeFieldName, Quantity.</summary>
        public DataRow Row { get; private set; }

        public bool AllowInputQuantity
        {
            get { return this.txtQuantity.Enabled; }
            set
            {
                this.txtQuantity.Enabled = value;
                if (!value)
                {
                    this.txtQuantity.Text = "1";
                }
            }
        }

        private void txtBarcode_KeyDown(object sender, KeyEventArgs e)
        {
            string code = this.txtBarcode.Text.Trim();
            if (e.KeyCode != Keys.Enter || code == "")
            {
                return;
            }
            // Keeps the Enter keystroke from going on to the text box.
            e.SuppressKeyPress = true;
            // Cleared before ScanBefore, so a cancelled, unknown or refused code still leaves the
            // box empty for the next scan.
            this.txtBarcode.Text = "";
            var before = new CommonCustomerEventArgs();
            this.ScanBefore?.Invoke(this, before);
            if (before.Cancel)
            {
                return;
            }
            var input = new DataSet();
            DataTable codes = input.Tables.Add("Barcode");
            codes.Columns.Add("Barcode");
            codes.Columns.Add("Quantity", typeof(int));
            // With input allowed and "3" keyed, the batch row carries 3. That quantity becomes the
            // row's Quantity for a loose barcode, while a label keeps its own quantity.
            codes.Rows.Add(code, this.AllowInputQuantity ? this.txtQuantity.Text.ConvertToInt() : 1);
            // Only Tables["Table"] is read, so an unknown code shows here as zero rows and its
            // ErrorInfo entry is not used.
            DataTable found = BusinessCommon.GetBarcodeDataByBatch2(input, "", "", false, false, false, false, "").Tables["Table"];
            if (found.Rows.Count == 0)
            {
                BusinessCommon.ShowMessage("条码不存在,请检查!", "");
                return;
            }
            // LabelNo is non-empty only when the code matched a goods label, since barcode rows
            // carry ''. A loose barcode scanned in label mode therefore gives false != true and is
            // refused.
            if ((found.Rows[0]["LabelNo"].ConvertToString() != "") != this.IsLabelScan)
            {
                BusinessCommon.ShowMessage(this.IsLabelScan ? "当前为标签录入,不能扫入散码!" : "当前为散码录入,不能扫入标签!", "");
                return;
            }
            // Set only after every check passes, so ScanCompleted handlers read the values of this
            // scan.
            this.Barcode = code;
            this.Row = found.Rows[0];
            this.ScanCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}
