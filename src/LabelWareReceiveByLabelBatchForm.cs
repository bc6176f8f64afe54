/*
 * A batch goods-receipt form that builds receipt rows against open purchase orders and saves them
 * as one bill. Rows come from three paths: a scanned label, a scanned loose barcode, or an
 * imported collection file. Load binds _DsMain.Tables[0] to the grid and hooks the scanner events.
 * ScanCompleted checks the scan, queries open purchase lines, keeps them in _dtCache sorted by
 * delivery date, and appends rows through one of the two GetGoodsData overloads. The warehouse,
 * supplier and date are locked after the first rows arrive. btnOK_Click validates, shows any
 * zero-price goods, saves, and calls Clear to reset both tables and unlock the header.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Common;
using Torvoza.Controls;
using Torvoza.Core;
using Torvoza.Eip;
using Torvoza.Fgs.Agent;


namespace Torvoza.Eip
{
    public partial class LabelWareReceiveByLabelBatchForm : Torvoza.Controls.Form
    {
        public LabelWareReceiveByLabelBatchForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Open purchase lines for the goods scanned so far. The loose-barcode GetGoodsData adds a
        /// CurrentQty column to it and allocates quantities against it. Clear sets it to null so
        /// the next scan copies a fresh query result, and a file import replaces it with the
        /// returned CacheData table.
        /// </summary>
        DataTable _dtCache = null;
        /// <summary>
        /// Table 0 is the grid's data source and holds the rows that Save writes. Every entry path
        /// appends to it, and the mixing and quantity checks read it.
        /// </summary>
        DataSet _DsMain = null;
        /// <summary>
        /// Supplier list kept for the grid's Supply_No drop-down and for checking a typed supplier
        /// number in gvGoods_ValidatingEditor.
        /// </summary>
        private DataTable _DtSupply = null;
        /// <summary>
        /// Size-cancel details keyed by goods, color and long. Load creates it empty and hands it
        /// to the grid cell drawer. The label path adds one entry per key on first sight, and Clear
        /// does not empty it.
        /// </summary>
        private DataTable _DtGoodsSizeCancel = null;

        /// <summary>
        /// Enter in the label box looks up one label and appends its rows. Load hides this box, so
        /// scanning normally goes through goodsIntegrateInputer1.
        /// </summary>
        private void txtLabelNo_KeyDown(object sender, KeyEventArgs e)
        {
            string goods_no;
            string colorID;
            string Long;
            string Size;
            string sizeClass;   

            if (e.KeyCode == Keys.Return)
            {
                // Leaves when EditValue and OldEditValue are the same object; == on these
                // object-typed values compares references.
                if (txtLabelNo.EditValue == txtLabelNo.OldEditValue) return;
                if (!string.IsNullOrEmpty(txtLabelNo.Text))
                {
                    // The warehouse comes first because the sound and option lookups below all
                    // take the warehouse number.
                    if (string.IsNullOrEmpty(selWarehouse_No.Value))
                    {
                        txtLabelNo.Text = "";
                        BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("","","仓库编号不能为空，请检查！"));
                        return;
                    }
                    // The lookup joins the label to purchase or arrival data. ToTable(true, ...)
                    // keeps only distinct rows over the listed columns, so join rows that agree on
                    // all of them collapse into one.
                    DataSet dsData = LabelWareReceiveByLabelBatch.SelectGoodsLabelWithPurchaseOrWareArrivalByID(this.txtLabelNo.Text.Trim());
                    DataTable dtGoodsLabel = dsData.Tables[0].DefaultView.ToTable(true, new string[] { "LabelNo", "Goods_No", "Goods_Name", "ColorID", "Color", "Long", "Size", "Quantity", "LabelStatus", "FieldName", "Size_Class", "DpPrice", "Item", "Flag", "Supply_No", "Supply_Abv", "Purchase_ID" });

                    
                    if (GenericCommon.IsHasRow(dtGoodsLabel))
                    {
                        // Every check below reads only the first distinct row, but GetGoodsData
                        // later appends all of them.
                        DataRow drGoodsLabel = dtGoodsLabel.Rows[0];
                        goods_no = drGoodsLabel["Goods_No"].ToString().Trim();
                        colorID = drGoodsLabel["ColorID"].ToString().Trim();
                        Long = drGoodsLabel["Long"].ToString().Trim();
                        Size = drGoodsLabel["Size"].ToString().Trim();
                        sizeClass = drGoodsLabel["Size_Class"].ToString().Trim();
                        #region 货品停用处理
                        // A cancelled size is refused before the void, status and duplicate checks
                        // run.
                        if(BusinessCommon.CheckGoodsSizeCancelBySize(goods_no, colorID, Long, Size, sizeClass))
                        {
                            txtLabelNo.Text = "";
                            BusinessCommon.ShowMessage("该货品尺码已停用","");
                            return;
                        }
                        #endregion
                        // A Flag of "1" marks a voided label, which is always refused.
                        if (Regent.Generic.GenericObject.ConvertToString(dtGoodsLabel.Rows[0]["Flag"]) == "1")
                        {
                            txtLabelNo.Text = "";
                            BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "此货品标签已作废,请检查!"));
                            return;
                        }
                        // A label whose status is not the null status gets the error sound. It is
                        // refused only when the warehouse option Ware_ScanLabelMustCheckStatus is
                        // "1" (default "0"); otherwise execution falls through and the label is
                        // still added.
                        if (!Regent.Generic.GenericObject.ConvertToString(dtGoodsLabel.Rows[0]["LabelStatus"]).Equals(EipConstant.GoodsLabelStatus_NULL))
                        {
                            txtLabelNo.Text = "";
                            BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "该货品标签状态不为'空状态',请检查!"));
                            if (BusinessCommon.GetWarehouseOption("Ware_ScanLabelMustCheckStatus", this.selWarehouse_No.Value, "0") == "1") return; 
                        }

                        // The same label number may appear only once in the grid.
                        if (IsLabelExist(drGoodsLabel["LabelNo"].ToString().Trim()))
                        {
                            BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value,LanguageManager.GetLanguage("","","该货品标签已存在, 请检查!"));
                            txtLabelNo.Text = "";        
                            return;
                        }
                        
                        // After the rows are added, the warehouse is made read-only so every row
                        // stays tied to one warehouse.
                        GetGoodsData(dtGoodsLabel);                                                                       
                        BusinessCommon.PlaySound("Ware_BarcodeOK", "Ware_BarcodeOKFile", this.selWarehouse_No.Value);
                        txtLabelNo.Text = "";
                        GenericCommon.SetButtonEditReadOnly(selWarehouse_No, true);
                    }
                    else
                    {
                        BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "货品标签不存在,请检查!"));
                        txtLabelNo.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether the grid already holds a row with this LabelNo. It returns false for an
        /// empty label, a null grid table or an empty table. The label text is placed into the
        /// filter expression as given.
        /// </summary>
        public bool IsLabelExist(string label)
        {
            if (string.IsNullOrEmpty(label))
            {
                return false;
            }
            else
            {
                var dtG = (DataTable)dgGoods.DataSource;
                if (dtG == null) return false; if (dtG.Rows.Count <= 0) return false;

                DataRow dr = GenericCommon.GetDataRowByDataTableSelect(dtG, string.Format("LabelNo = '{0}'", label));
                if (dr != null)
                {
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// Returns false, with no message, when the grid has no table. It returns false with a
        /// message when any row's Supply_No is the empty string. A DBNull Supply_No does not equal
        /// '' in a DataTable filter, so only empty strings are caught.
        /// </summary>
        private bool CheckSupplyEmpty()
        {
            DataTable dt = (DataTable)dgGoods.DataSource;
            if (dt == null)
            {

                return false;
            }
            if (GenericCommon.GetDataRowByDataTableSelect(dt, " Supply_No='' ") != null)
            {
                BusinessCommon.ShowMessage("", "供应商不能为空,请检查!");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 无标签录入,根据货品资料生成采购单数据
        /// </summary>
        /// <param name="drScanRow"></param>
        private void GetGoodsData(DataRow drScanRow)
        {
            string goods_no = drScanRow["Goods_No"].ConvertToString().Trim();
            string colorID = drScanRow["ColorID"].ConvertToString().Trim();
            string goodsLong = drScanRow["Long"].ConvertToString().Trim();
            string Size = drScanRow["Size"].ConvertToString().Trim();
            string sizeFieldName = drScanRow["SizeFieldName"].ConvertToString().Trim();
            // For a scan, this is the scanner row's Quantity, which ScanCompleted may already have
            // capped to the open remainder.
            int count = drScanRow["Quantity"].ConvertToInt();      
                     
            // CurrentQty is added on first use. A cache row that the loop below does not update
            // keeps its earlier value.
            if (!_dtCache.Columns.Contains("CurrentQty"))
            {
                _dtCache.Columns.Add("CurrentQty", typeof(int));
            }

            // For each purchase, sums the grid's quantity in the scanned size's column
            // (sizeFieldName) over rows of the same goods, color and long. This gives what is
            // already allocated to each purchase.
            var list = this._DsMain.Tables[0]
                     .AsEnumerable()
                     .Where(t =>
                         t.Field<string>("Goods_No").Equals(goods_no)
                         && t.Field<string>("ColorID").Equals(colorID)
                         && t.Field<string>("Long").Equals(goodsLong))
                     .GroupBy(t => new
                     {
                         Purchase_ID = t.Field<string>("Purchase_ID"),
                         Goods_No = t.Field<string>("Goods_No"),
                         ColorID = t.Field<string>("ColorID"),
                         Long = t.Field<string>("Long")
                     })
                     .Select(cur => new
                     {
                         Purchase_ID = cur.Key.Purchase_ID,
                         Goods_No = cur.Key.Goods_No,
                         ColorID = cur.Key.ColorID,
                         Long = cur.Key.Long,
                         Qty = cur.Sum(a => a[sizeFieldName].ConvertToInt())
                     });

            string expression = "Purchase_ID = '{0}' AND " +
                                "Goods_No = '{1}' AND " +
                                "ColorID = '{2}' AND " +
                                "Long = '{3}' AND " +
                                "Size = '{4}'";
            // The sum is written only when exactly one cache row matches the purchase, key and
            // size. With no match or several matches, CurrentQty is left unchanged.
            foreach (var cur in list)
            {
                DataRow[] drs = _dtCache.Select(string.Format(expression, cur.Purchase_ID, cur.Goods_No, cur.ColorID, cur.Long, Size));
                if (drs.Length == 1)
                {
                    drs[0]["CurrentQty"] = cur.Qty;
                }
            }

            string express = "Goods_No = '{0}' AND " +
                             "ColorID = '{1}' AND " +
                             "Long = '{2}' AND " +
                             "Size = '{3}'";
            // The candidate lines for this exact size, in the cache's current sorted order.
            DataRow[] drsCache = _dtCache.Select(string.Format(express, goods_no, colorID, goodsLong, Size));
            foreach (DataRow dr in drsCache)
            {
                // Once count reaches 0, no further rows are added; full lines (Quantity not above
                // CurrentQty) are skipped.
                if (dr["Quantity"].ConvertToInt() > dr["CurrentQty"].ConvertToInt()
                    && count > 0)
                {
                    int differenceQty = dr["Quantity"].ConvertToInt() - dr["CurrentQty"].ConvertToInt();
                    if (differenceQty <= 0) continue;
                    // The new row gets an empty LabelNo. ScanCompleted relies on that empty value
                    // to tell loose rows from label rows.
                    DataRow drNew = this._DsMain.Tables[0].NewRow();
                    drNew["Mode"] = cboReceiptMode.Text;
                    drNew["LabelNo"] = "";
                    drNew["Purchase_ID"] = dr["Purchase_ID"].ConvertToString();
                    drNew["Supply_No"] = dr["Supply_No"].ConvertToString();
                    drNew["Supply_Abv"] = dr["Supply_Abv"].ConvertToString();
                    drNew["Goods_No"] = goods_no;
                    drNew["Goods_Name"] = dr["Goods_Name"].ConvertToString();
                    drNew["ColorID"] = colorID;
                    drNew["Color"] = dr["Color"].ConvertToString();
                    drNew["Long"] = goodsLong;
                    drNew["LabelStatus"] = 0;
                    // The cache line's FieldName names the size column that receives the quantity.
                    string fieldName = Regent.Generic.GenericObject.ConvertToString(dr["FieldName"]);
                    drNew["Size_Class"] = dr["Size_Class"].ConvertToString();

                    // The remaining count is smaller than this line's open quantity, so the line
                    // takes all of it and allocation ends.
                    if (differenceQty > count)
                    {
                        drNew["Quantity"] = count;
                        drNew[fieldName] = count;
                        _DsMain.Tables[0].Rows.Add(drNew);
                        count = 0;
                        break;
                    }

                    // The line is filled to its open quantity, and the rest carries on to the next
                    // line.
                    drNew["Quantity"] = differenceQty;
                    drNew[fieldName] = differenceQty;
                    _DsMain.Tables[0].Rows.Add(drNew);
                    count = count - differenceQty;
                }
            }
        }

        /// <summary>
        /// 根据标签生成采购来货的录入
        /// </summary>
        /// <param name="dtGoodsLabel"></param>
        private void GetGoodsData(DataTable dtGoodsLabel)
        {
            if (dtGoodsLabel != null && dtGoodsLabel.Rows.Count > 0)
            {
                foreach (DataRow drGoodsLabel in dtGoodsLabel.Rows)
                {
                    string goodsNo = drGoodsLabel["Goods_No"].ConvertToString().Trim();
                    string colorID = drGoodsLabel["ColorID"].ConvertToString().Trim();
                    string goodsLong = drGoodsLabel["Long"].ConvertToString().Trim();
                    #region 货品停用明细缓存
                    // The size-cancel detail for a goods/color/long key is fetched only when the
                    // cache has no row for it. This gives one lookup per key for the life of the
                    // form.
                    if (GenericCommon.GetDataRowByDataTableSelect(_DtGoodsSizeCancel, string.Format("Goods_No = '{0}' AND ColorID='{1}' AND Long='{2}'", goodsNo, colorID, goodsLong)) == null)
                    {
                        DataRow drSelect = BusinessCommon.GetGoodsSizeCancelDetail(goodsNo, colorID, goodsLong);
                        if (drSelect != null)
                        {
                            DataRow dr = _DtGoodsSizeCancel.NewRow();
                            GenericCommon.CopyDataRowByMapping(drSelect, dr);
                            _DtGoodsSizeCancel.Rows.Add(dr);

                        }
                    }
                    #endregion
                    DataRow drNew = this._DsMain.Tables[0].NewRow();
                    drNew["Mode"] = this.cboReceiptMode.Text;
                    drNew["LabelNo"] = drGoodsLabel["LabelNo"].ConvertToString();
                    drNew["Purchase_ID"] = drGoodsLabel["Purchase_ID"].ConvertToString();
                    drNew["Supply_No"] = drGoodsLabel["Supply_No"].ConvertToString();
                    drNew["Supply_Abv"] = drGoodsLabel["Supply_Abv"].ConvertToString();               
                    drNew["Goods_No"] = goodsNo;
                    drNew["Goods_Name"] = drGoodsLabel["Goods_Name"].ConvertToString();
                    drNew["ColorID"] = colorID;
                    drNew["Color"] = drGoodsLabel["Color"].ConvertToString();
                    drNew["Long"] = goodsLong;
                    drNew["LabelStatus"] = drGoodsLabel["LabelStatus"].ConvertToString();
                    string fieldName = Regent.Generic.GenericObject.ConvertToString(drGoodsLabel["FieldName"]);
                    drNew["Quantity"] = drGoodsLabel["Quantity"].ConvertToInt();
                    // The size column is set from the string form of the quantity, while Quantity
                    // gets the integer.
                    drNew[fieldName] = drGoodsLabel["Quantity"].ConvertToString();
                    drNew["Size_Class"] = drGoodsLabel["Size_Class"].ConvertToString();
                    this._DsMain.Tables[0].Rows.Add(drNew);
                }
            }
        }

        /// <summary>
        /// Checks in order: warehouse, at least one grid row, bill date against the warehouse's
        /// balance date, and no future date. The first failure shows its message and returns false.
        /// </summary>
        bool CheckBeforeSave()
        {
            if (this.selWarehouse_No.Value == "")
            {
                BusinessCommon.ShowMessage("", "仓库编号不能为空,请检查!");
                return false;
            }

            if (!(this.gvGoods.RowCount > 0))
            {
                BusinessCommon.ShowMessage("", "没有符合条件的记录,请检查!");
                return false;
            }

            if (!BusinessCommon.BillCheckWareStockDate(this.deDate.DateTime, selWarehouse_No.Value))
            {
                BusinessCommon.ShowMessage("", "单据日期不能小于结存日期,请检查!");
                return false;
            }

            // A date later than today is refused.
            if (this.deDate.DateTime.Date > DateTime.Now.Date)
            {
                BusinessCommon.ShowMessage("", "出货日期不能大于当前日期,请检查!");
                return false;
            }
            return true;
        }
        private void LabelWareReceiveByLabelBatchForm_Load(object sender, EventArgs e)
        {
            // Defaults the receipt date to now and forbids clearing it, since several checks and
            // filters read deDate.DateTime.
            deDate.DateTime = DateTime.Now;
            deDate.Properties.AllowNullInput = DefaultBoolean.False;
         
            DataTable dtWarehouse = BusinessCommon.GetWarehouseList(GlobalObject.UserID, true, null);
            BusinessCommon.InitSelectWarehouse(GlobalObject.UserID, true, null, selWarehouse_No, dtWarehouse);
            DataTable dtReceipt = Torvoza.Fgs.Agent.Generic.GetTableData("DictReceiptMode");
            BusinessCommon.InitCombobox(this.cboReceiptMode, dtReceipt, "ReceiptMode");
            // The grid must be bound before the Supply_No column is used below. Binding raises
            // DataSourceChanged, which sets captions and editability.
            this._DsMain = LabelWareReceiveByLabelBatch.Select();

            this.dgGoods.DataSource = this._DsMain.Tables[0];

            // HideTextEditor makes the cell a pick-list only. The typed-value check in
            // gvGoods_ValidatingEditor still compares against _DtSupply.
            var cbe = new RepositoryItemComboBox();
            cbe.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this._DtSupply = BusinessCommon.GetSupplierList(GlobalObject.UserID, true, null);
            GenericCommon.InitRepositoryItemComboBox(cbe, this._DtSupply, "");//构建gridview中combobox控件
            gvGoods.Columns["Supply_No"].ColumnEdit = cbe;//将combobox类型添加到gridview中
            #region 货品停用处理
            // The "#null#" query serves only to get the table's columns; Clear empties it. The
            // same table object is then handed to the cell drawer so later additions show up in
            // the grid.
            this._DtGoodsSizeCancel = BusinessCommon.GetGoodsSizeCancelDetailData("#null#", null, "", false);
            this._DtGoodsSizeCancel.Clear();           
            BusinessCommon.GridViewDrawCellByGoodsSizeCancel(this.gvGoods, this._DtGoodsSizeCancel, false, null, new Dictionary<string, object>() { { "NotSetColumnEditStatus", true } });
            #endregion
            // A separate supplier list feeds the header supplier selector.
            DataTable dtSupply = BusinessCommon.GetSupplierList(GlobalObject.UserID, true, null);
            BusinessCommon.InitSelectSupplier(GlobalObject.UserID, true, null, bteSelectSupply, dtSupply);
            // When option BatchWareReceiveByGoodsSupply is "1", the header supplier is disabled.
            // ScanCompleted then takes the supplier from each goods record instead.
            if (CacheManager.GetOption("BatchWareReceiveByGoodsSupply") == "1") this.bteSelectSupply.Enabled = false;
            // The label text box is hidden; entry goes through the integrated inputer's scanner.
            label5.Visible = false;
            txtLabelNo.Visible = false;

            // Scanner events are hooked here rather than in the designer because the scanner lives
            // inside goodsIntegrateInputer1.
            this.goodsIntegrateInputer1.barcodeScan1.ScanCompleted += new System.EventHandler<EventArgs>(barcodeScan1_ScanCompleted);
            this.goodsIntegrateInputer1.barcodeScan1.ScanBefore += new EventHandler<Torvoza.Controls.CommonCustomerEventArgs>(barcodeScan1_ScanBefore);
        }

        
        /// <summary>
        /// Cancels the scan before lookup when no warehouse or receipt mode is chosen. Otherwise it
        /// applies the warehouse's Ware_BillScanTextMode option to the scanner.
        /// </summary>
        void barcodeScan1_ScanBefore(object sender, Torvoza.Controls.CommonCustomerEventArgs e)
        {
            if (string.IsNullOrEmpty(this.selWarehouse_No.Value))
            {
                BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "仓库编号不能为空，请检查！"));
                e.Cancel = true;
                return;
            }
            if (string.IsNullOrEmpty(cboReceiptMode.Text))
            {
                XtraMessageBox.Show("请选择收货方式!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                e.Cancel = true;
                return;
            }
           
            BusinessControlComm.SetBarcodeScanByOption(goodsIntegrateInputer1.barcodeScan1, selWarehouse_No.Value, "Ware_BillScanTextMode");
        }

        /// <summary>
        /// Main scan handler. It checks the scan and quantity against open purchase lines,
        /// refreshes _dtCache, then appends rows through the label or loose overload of
        /// GetGoodsData and locks the header.
        /// </summary>
        void barcodeScan1_ScanCompleted(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.selWarehouse_No.Value))
            {
                BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("","","仓库编号不能为空，请检查！"));
                return;
            }

            // Label and loose rows may not be mixed. hasLabel is true when any grid row has a
            // non-empty LabelNo. Example: the grid holds only loose rows, so hasLabel is false; a
            // label scan then has IsLabelScan true and is refused.
            if (_DsMain != null && _DsMain.Tables[0].Rows.Count > 0)
            {
                var hasLabel = (_DsMain.Tables[0].Select("LabelNo <> ''")).Length > 0;
                if (hasLabel != goodsIntegrateInputer1.barcodeScan1.IsLabelScan)
                {
                    XtraMessageBox.Show("标签和散码不能同时操作, 请检查!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // Loose scans need a header supplier unless the supplier comes from the goods record.
            if (!goodsIntegrateInputer1.barcodeScan1.IsLabelScan 
                && CacheManager.GetOption("BatchWareReceiveByGoodsSupply") != "1")
            {
                if (string.IsNullOrEmpty(bteSelectSupply.Value))
                {
                    XtraMessageBox.Show("非标签录入, 请选择供应商编号 !", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // The scanner's row for the scanned item. The quantity cap below writes back into it.
            DataRow dr = goodsIntegrateInputer1.barcodeScan1.Row;
            

            #region 货品停用处理
            string goods_no = dr["Goods_No"].ToString().Trim();
            string colorID = dr["ColorID"].ToString().Trim();
            string Long = dr["Long"].ToString().Trim();
            string Size = dr["Size"].ToString().Trim();
            string sizeClass = dr["Size_Class"].ToString().Trim();
            if (BusinessCommon.CheckGoodsSizeCancelBySize(goods_no, colorID, Long, Size, sizeClass))
            {               
                BusinessCommon.ShowMessage("该货品尺码已停用", "");
                return;
            }
            #endregion

            // Builds the filter for the not-received purchase query. The filter holds the
            // supplier, the bill date, the barcode (loose scans only) and each non-empty key field
            // and quantity of the scanned row.
            DataSet dsFilter = BusinessCommon.GetFilterDataSet();
            DataTable dtFilter = dsFilter.Tables[0];
            if (dr != null)
            {
                if (CacheManager.GetOption("BatchWareReceiveByGoodsSupply") == "1")
                {
                    // With the option on, the goods record's Supply_No is required, and an empty
                    // one refuses the scan.
                    string goodsSupplyNo = Torvoza.Core.ConvertService.ConvertToString(Torvoza.Fgs.Agent.Generic.GetScaleData("Goods", "Goods_No", dr["Goods_No"].ToString().Trim(), "Supply_No"));
                    if (string.IsNullOrWhiteSpace(goodsSupplyNo))
                    {
                        BusinessCommon.ShowMessage("货品供应商为空，请检查！", "");
                        return;
                    }
                    BusinessCommon.AddFilter("SupplyNo", goodsSupplyNo, dtFilter);
                }
                else
                {
                    BusinessCommon.AddFilter("SupplyNo", bteSelectSupply.Value, dtFilter);
                }                
                BusinessCommon.AddFilter("BillDate", deDate.DateTime.ToString("yyyy-MM-dd"), dtFilter);
                
                if (!goodsIntegrateInputer1.barcodeScan1.IsLabelScan)
                {
                    if (!string.IsNullOrEmpty(dr["BarCode"].ToString()))BusinessCommon.AddFilter("BarCode", dr["BarCode"].ToString(), dtFilter);
                }
                if (!string.IsNullOrEmpty(dr["Goods_No"].ToString()))BusinessCommon.AddFilter("Goods_No", dr["Goods_No"].ToString(), dtFilter);
                if (!string.IsNullOrEmpty(dr["ColorID"].ToString()))BusinessCommon.AddFilter("ColorID", dr["ColorID"].ToString(), dtFilter);
                if (!string.IsNullOrEmpty(dr["Long"].ToString()))BusinessCommon.AddFilter("Long", dr["Long"].ToString(), dtFilter);
                if (!string.IsNullOrEmpty(dr["Size"].ToString())) BusinessCommon.AddFilter("Size", dr["Size"].ToString(), dtFilter);
                if (!string.IsNullOrEmpty(dr["Quantity"].ToString())) BusinessCommon.AddFilter("Quantity", dr["Quantity"].ToString(), dtFilter);
            }

            // Open purchase lines matching the filter. With none, nothing can be received.
            DataTable dtPurchase = WarePuReceipt.GetNotReceiptData(dsFilter).Tables[0];
            if (dtPurchase.Rows.Count == 0)
            {
                BusinessCommon.ShowMessage("无采购单可收货!","");
                return;
            }
            //select purchase not received
            int purchaseNotReceive = Torvoza.Core.ConvertService.ConvertToInt(dtPurchase.Compute("SUM(Quantity)", ""));
            //select grid received
            int gridReceived = Torvoza.Core.ConvertService.ConvertToInt(_DsMain.Tables[0].Compute("SUM(" + dr["SizeFieldName"].ToString() + ")", string.Format("Goods_No='{0}' AND ColorID = '{1}' AND Long='{2}'", dr["Goods_No"].ToString(), dr["ColorID"].ToString(), dr["Long"].ToString())));
            // Scanned plus already-in-grid quantity may not pass the open purchase quantity
            // without confirmation. Example: 10 open, 7 in the grid's size column for this goods,
            // and a scan of 5 gives 12 > 10. Yes sets the scan to 10 − 7 = 3. With 10 already in
            // the grid the residue is 0 and the scan is refused.
            if (Torvoza.Core.ConvertService.ConvertToInt(dr["Quantity"]) + gridReceived > purchaseNotReceive)
            {
                StringBuilder messageContext = new StringBuilder();
                messageContext.AppendLine("收货数超出采购数！");
                messageContext.AppendFormat("收货数:{0}；采购数:{1} \n", Torvoza.Core.ConvertService.ConvertToInt(dr["Quantity"]) + gridReceived, purchaseNotReceive);
                messageContext.AppendLine("是否按采购数收货？");
                DialogResult dialog = MessageBox.Show(messageContext.ToString(), "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialog == DialogResult.Yes)
                {
                    int residue = purchaseNotReceive - gridReceived;//剩余数量
                    // With nothing left open (residue zero or below), the scan is refused.
                    if (residue > 0)
                    {
                        dr["Quantity"] = residue;
                    }
                    else
                    {
                        BusinessCommon.ShowMessage("已达采购数!","");
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // The first scan seeds the cache with a full copy of this query result.
            if (_dtCache == null)
            {
                _dtCache = dtPurchase.Copy();
            }

            DataRow[] drs = dtPurchase.Select(string.Format("Goods_No = '{0}' AND ColorID = '{1}' AND Long = '{2}' AND Size = '{3}'", dr["Goods_No"].ToString(), dr["ColorID"].ToString(), dr["Long"].ToString(), dr["Size"].ToString()));
            DataRow[] drsCache = _dtCache.Select(string.Format("Goods_No = '{0}' AND ColorID = '{1}' AND Long = '{2}' AND Size = '{3}'", dr["Goods_No"].ToString(), dr["ColorID"].ToString(), dr["Long"].ToString(), dr["Size"].ToString()));

            // Later scans add the query's lines for this goods and size only when the cache has
            // none. Lines already cached keep their CurrentQty.
            if (0 == drsCache.Length && drs.Length != 0)
            {
                //加入采购未收货记录               
                foreach (DataRow item in drs)
                {
                    DataRow drNew = _dtCache.NewRow();
                    GenericCommon.CopyDataRowByMapping(item, drNew);
                    _dtCache.Rows.Add(drNew);
                }
            }
            // Re-sorts the cache by Deliver_date. Only the "1 - 优先最早交货日期" item sorts ascending;
            // "0" or empty text sorts descending. ToTable gives a new table each time. cboRule is
            // disabled while the grid has rows, so the order holds for a whole batch.
            if (_dtCache != null && _dtCache.Columns.Contains("Deliver_date"))
            {
                var dv=new DataView(_dtCache);
                if (this.cboRule.Text == "1 - 优先最早交货日期") dv.Sort = "Deliver_date Asc";
                else dv.Sort = "Deliver_date Desc";
                _dtCache = dv.ToTable();
            }
            //根据扫入的标签条码生成记录
            if (goodsIntegrateInputer1.barcodeScan1.IsLabelScan)
            {
                string barcode = goodsIntegrateInputer1.barcodeScan1.Barcode;
                if (barcode.Trim().Length > 0)
                {
                    DataRow[] dtr = _DsMain.Tables[0].Select(string.Format("LabelNo = '{0}'", barcode));
                    if (dtr != null && dtr.Length > 0)
                    {
                        BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "货品标签已存在, 请检查!"));
                        return;
                    }                    
                }
                DataSet dsData = LabelWareReceiveByLabelBatch.SelectGoodsLabelWithPurchaseOrWareArrivalByID(barcode);
                DataTable dtGoodsLabel = dsData.Tables[0].DefaultView.ToTable(true, new string[] { "LabelNo", "Goods_No", "Goods_Name", "ColorID", "Color", "Long", "Size", "Quantity", "LabelStatus", "FieldName", "Size_Class", "DpPrice", "Item", "Flag", "Supply_No", "Supply_Abv", "Purchase_ID" });
                // These checks read Rows[0] directly and follow the same void and status rules as
                // the label text box path.
                if (Regent.Generic.GenericObject.ConvertToString(dtGoodsLabel.Rows[0]["Flag"]) == "1")
                {
                    BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "此货品标签已作废,请检查!"));
                    return;
                }
                if (!Regent.Generic.GenericObject.ConvertToString(dtGoodsLabel.Rows[0]["LabelStatus"]).Equals(EipConstant.GoodsLabelStatus_NULL))
                {
                    txtLabelNo.Text = "";
                    BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "该货品标签状态不为'空状态',请检查!"));
                    if (BusinessCommon.GetWarehouseOption("Ware_ScanLabelMustCheckStatus", this.selWarehouse_No.Value, "0") == "1") return; 
                }
                // A label with no Purchase_ID cannot be received against an order.
                if (string.IsNullOrWhiteSpace(Torvoza.Core.ConvertService.ConvertToString(dtGoodsLabel.Rows[0]["Purchase_ID"])))
                {
                    txtLabelNo.Text = "";
                    BusinessCommon.ShowMessage("无采购单可收货!", "");
                    return;
                }
                if (IsLabelExist(txtLabelNo.Text))
                {
                    BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "该货品标签已存在, 请检查!"));
                    txtLabelNo.Text = "";
                    return;
                }
                GetGoodsData(dtGoodsLabel);
            }
            else
            {
                GetGoodsData(dr);
            }
            // After rows are added, the warehouse, supplier and date are locked so every row
            // shares the header values used in the queries.
            BusinessCommon.PlaySound("Ware_BarcodeOK", "Ware_BarcodeOKFile", this.selWarehouse_No.Value);
            txtLabelNo.Text = "";
            GenericCommon.SetButtonEditReadOnly(selWarehouse_No, true);
            GenericCommon.SetButtonEditReadOnly(bteSelectSupply, true);
            deDate.ReadOnly = true;
        }

        /// <summary>
        /// Save flow: header and supplier checks, a zero-price review, a supplier account date
        /// check, then Save and Clear.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!CheckBeforeSave() || !CheckSupplyEmpty()) return;
            // AcceptChanges marks all rows unchanged. From here on, btnCancel's RejectChanges
            // cannot undo them.
            this._DsMain.AcceptChanges();

            this.gvGoods.PostEditor();
            try
            {
                // The returned table lists goods whose purchase price is zero, per the review
                // window's title. The user sees them and chooses whether to continue.
                DataSet dsReviewData = LabelWareReceiveByLabelBatch.CheckImportData(_DsMain);
                if (dsReviewData != null)
                {
                    if (dsReviewData.Tables[0].Rows.Count > 0)
                    {
                        BandGridForm gridForm = new Torvoza.Eip.BandGridForm();
                        gridForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                        gridForm.TopLevel = true;
                        gridForm.ShowInTaskbar = false;
                        gridForm.Text = "以下货号采购价为零";
                        gridForm.bandGridControl1.FieldList = new string[] { "Goods_No", "Price" };
                        gridForm.bandGridControl1.FieldCaptionList = new string[] { "货号", "采购价" };
                        gridForm.bandGridControl1.DataSource = dsReviewData.Tables[0];
                        gridForm.ShowDialog();

                        DialogResult dialogResult = MessageBox.Show("是否继续生成厂家来货单？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (dialogResult == System.Windows.Forms.DialogResult.No)
                        {
                            return;
                        }
                    }
                }

                //check supply account end
                if (!BusinessCommon.IsBillMaxSupplyAccountDate(this.deDate.DateTime, this.bteSelectSupply.Value))
                {   
                    return;
                }


                // Save receives the grid data and header fields and returns the new bill number,
                // which is shown before the form is reset.
                string number = LabelWareReceiveByLabelBatch.Save(_DsMain, this.deDate.Text, this.txtManual_ID.Text, this.selWarehouse_No.Value, this.txtRemark.Text, GlobalObject.UserID);

                BusinessCommon.ShowMessage("成功生成单据" + number,"");
                Clear();
            }
            catch (Exception ex)
            {
                // Any failure in the check or save is shown, and the grid is kept so the user can
                // retry.
                ExceptionHelper.ShowMessage(BusinessCommon.GetExceptionMessage(ex.Message), LanguageManager.GetLanguage("","","错误"), ex.ToString());
            }
        }

        /// <summary>
        /// Empties the grid rows and drops the cache so the next scan copies fresh purchase data.
        /// It then clears the header text fields and unlocks the warehouse, supplier and date. The
        /// date value, the header supplier value and the size-cancel cache are left as they are.
        /// </summary>
        void Clear()
        {
            this._DsMain.Clear();

            if (this._dtCache != null)
            {
                this._dtCache.Clear();
            }
            this._dtCache = null;

            this.txtManual_ID.Text = "";
            this.txtRemark.Text = "";
            this.cboReceiptMode.Text = "";
            this.selWarehouse_No.Value = "";
            this.selWarehouse_No.Text = "";
            GenericCommon.SetButtonEditReadOnly(selWarehouse_No, false);
            GenericCommon.SetButtonEditReadOnly(bteSelectSupply, false);
            deDate.ReadOnly = false;
        }

        /// <summary>
        /// RejectChanges reverts only changes made since the last AcceptChanges. RowCountChanged
        /// accepts on every row count change, so this mainly undoes cell edits such as a changed
        /// supplier.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this._DsMain.RejectChanges();
            this.gvGoods.RefreshData();
        }

        /// <summary>
        /// Runs when the grid is bound. It sets captions, hides Size_Class and NoSupply_No (both
        /// must exist in the table), and sums Quantity. Only Supply_No is left editable.
        /// </summary>
        private void dgGoods_DataSourceChanged(object sender, EventArgs e)
        {
            LanguageManager.GridViewSetCaption(this.gvGoods, "", new string[] { "Mode", "LabelNo", "Purchase_ID", "Supply_No", "Supply_Abv", "Goods_No", "Goods_Name", "ColorID", "Color", "Long", "LabelStatus", "Quantity" }, new string[] { "收货方式", "标签", "采购单", "供应商编号", "供应商简称", "货号", "货品名称", "颜色编号", "颜色说明", "内长", "标签状态", "数量" });
            gvGoods.Columns["Size_Class"].Visible = false;
            gvGoods.Columns["NoSupply_No"].Visible = false;
            gvGoods.Columns["Quantity"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            GenericCommon.GridViewBestFitColumns(this.gvGoods);
            foreach (GridColumn col in this.gvGoods.Columns)
            {
                if (col.FieldName == "Supply_No")
                {
                    col.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    col.OptionsColumn.AllowEdit = false;
                }
            }
        }
       

        /// <summary>
        /// For the Supply_No cell, the typed number must exist in _DtSupply. A match fills
        /// Supply_Abv on the same row; a miss rejects the edit with an error text. The value is
        /// placed into the filter expression as given.
        /// </summary>
        private void gvGoods_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {          
            if (this.gvGoods.FocusedColumn.FieldName == "Supply_No")
            {
                DataRow[] drs = this._DtSupply.Select(string.Format("Supply_No = '{0}'", e.Value));
                if (drs.Length > 0)
                {
                    this.gvGoods.SetFocusedRowCellValue("Supply_Abv", drs[0]["Supply_Abv"]);
                }
                else
                {
                    e.Valid = false;
                    e.ErrorText = "该供应商编号不存在";
                }
            }
        }

        /// <summary>
        /// Retitles the size columns for the focused row's size class. An empty class leaves the
        /// current captions.
        /// </summary>
        private void gvGoods_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (this.gvGoods.GridControl.DataSource == null) return;
            string sizeClass = Torvoza.Core.ConvertService.ConvertToString(this.gvGoods.GetFocusedRowCellValue("Size_Class"));
            if (sizeClass == "")
            {
                return;
            }
            string[] sizeList = CacheManager.GetGoodsSizeList(sizeClass);
            int maxSizeCount = CacheManager.MaxSizeCount;
            BusinessCommon.SetGridViewSizeFieldCaption(this.gvGoods, sizeList, maxSizeCount,true);
        }

        /// <summary>
        /// F11 hands the key to the integrated inputer to switch its input mode.
        /// </summary>
        private void LabelWareReceiveByLabelBatchForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                goodsIntegrateInputer1.SwitchInput(e);
            }
        }

        /// <summary>
        /// Accepts all changes whenever the row count changes. The OK button is enabled and the
        /// match rule locked only while the grid has rows, so the rule cannot change mid-batch.
        /// </summary>
        private void gvGoods_RowCountChanged(object sender, EventArgs e)
        {
            _DsMain.AcceptChanges();
            var dt=(DataTable)this.gvGoods.GridControl.DataSource;
            if (dt == null || dt.Rows.Count == 0)
            {
                this.btnOK.Enabled = false;
                this.cboRule.Enabled = true;
            }
            else
            {
                this.btnOK.Enabled = true;
                this.cboRule.Enabled = false;
            }
        }
        //采集
        private void btnCollectData_Click(object sender, EventArgs e)
        {
            // Import requires warehouse, receipt mode and header supplier. The supplier is
            // required here even when the goods-supplier option is on.
            if (String.IsNullOrEmpty(selWarehouse_No.Value))
            {
                BusinessCommon.PlaySound("Ware_BarcodeError", "Ware_BarcodeErrorFile", this.selWarehouse_No.Value, LanguageManager.GetLanguage("", "", "仓库编号不能为空，请检查！"));
                return;
            }
            if (this.cboReceiptMode.Text == "")
            {
                XtraMessageBox.Show("请选择收货方式!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (string.IsNullOrEmpty(this.bteSelectSupply.Value))
            {
                XtraMessageBox.Show("供应商编号不能为空,请检查!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }   

            string importType = "";
            // A null result ends the import with no change to the grid.
            DataSet dsData = BusinessCommon.GetDataFromBacodeFile(this.selWarehouse_No.Value.Trim(), false, ref importType);
            if (dsData == null)
            {
                return;
            }

            // Resolves the collected barcodes. Any ErrorInfo rows are shown and stop the import.
            DataSet dsWithBarcode = BusinessCommon.GetBarcodeDataByBatch2(dsData, "", this.selWarehouse_No.Value.Trim(), false, false, false, false, importType);

            if (dsWithBarcode != null)
            {
                if (dsWithBarcode.Tables["ErrorInfo"].Rows.Count > 0)
                {
                    BandGridForm gridForm = new Torvoza.Eip.BandGridForm();
                    gridForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    gridForm.TopLevel = true;
                    gridForm.ShowInTaskbar = false;
                    gridForm.Text = "数据异常, 请在采集文件中修改以下内容";
                    gridForm.bandGridControl1.FieldList = new string[] { "Barcode", "Quantity", "Message" };
                    gridForm.bandGridControl1.FieldCaptionList = new string[] { "条形码", "数量", "内容" };
                    gridForm.bandGridControl1.DataSource = dsWithBarcode.Tables["ErrorInfo"];
                    gridForm.ShowDialog();
                    return;
                }

                int totalCount = dsWithBarcode.Tables["Table"].Rows.Count;
                // A file must be all labels or all loose barcodes. Example: 5 rows, 3 without a
                // label and 2 with one, is refused. A null LabelNo counts as no label.
                int noLabelCount = dsWithBarcode.Tables["Table"].Select("LabelNo is null OR LabelNo = ''").Length;
                int labelCount = dsWithBarcode.Tables["Table"].Select("LabelNo <> ''").Length;
                if ((noLabelCount > 0 && ! (totalCount == noLabelCount)) || (labelCount > 0 && !(totalCount == labelCount)))
                {
                    XtraMessageBox.Show("条形码与标签不能同时采集, 请检查!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // Checks the collected data on the server against warehouse, supplier and date. Error
            // rows are shown and stop the import.
            DataSet dsCheck = LabelWareReceiveByLabelBatch.CheckCollectData(dsWithBarcode, this.selWarehouse_No.Value, this.bteSelectSupply.Value, this.deDate.DateTime.ToString("yyyy-MM-dd"));
            if (dsCheck != null)
            {
                if (dsCheck.Tables["ErrorInfo"].Rows.Count > 0)
                {
                    BandGridForm gridForm = new Torvoza.Eip.BandGridForm();
                    gridForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    gridForm.TopLevel = true;
                    gridForm.ShowInTaskbar = false;
                    gridForm.Text = "采集异常数据";
                    gridForm.bandGridControl1.FieldList = new string[] { "Barcode", "Quantity", "Message" };
                    gridForm.bandGridControl1.FieldCaptionList = new string[] { "条形码", "数量", "内容" };
                    gridForm.bandGridControl1.DataSource = dsCheck.Tables["ErrorInfo"];
                    gridForm.ShowDialog();
                    return;
                }
                // Label data replaces every grid row. Otherwise _dtCache ends up as the returned
                // CacheData table, and each CollectData row is allocated through the loose-barcode
                // overload in table order.
                if (dsCheck.Tables.Contains("LabelData"))
                {
                    _DsMain.Tables[0].Rows.Clear();
                    GetGoodsData(dsCheck.Tables["LabelData"]);
                }
                else
                {
                    if (_dtCache == null)
                    {
                        _dtCache = dsCheck.Tables["CacheData"].Clone();
                    }
                    _dtCache.Rows.Clear();
                    _DsMain.Tables[0].Rows.Clear();
                    _dtCache = dsCheck.Tables["CacheData"];
                    foreach (DataRow item in dsCheck.Tables["CollectData"].Rows)
                    {
                        GetGoodsData(item);
                    }
                }
            }
            // Same success handling as a scan: sound, then lock warehouse, supplier and date.
            BusinessCommon.PlaySound("Ware_BarcodeOK", "Ware_BarcodeOKFile", this.selWarehouse_No.Value);
            txtLabelNo.Text = "";
            GenericCommon.SetButtonEditReadOnly(selWarehouse_No, true);
            GenericCommon.SetButtonEditReadOnly(bteSelectSupply, true);
            deDate.ReadOnly = true;
        }

        /// <summary>
        /// Changing the warehouse reapplies that warehouse's scan text mode option to the scanner.
        /// </summary>
        private void selWarehouse_No_Validating(object sender, CancelEventArgs e)
        {
            BusinessControlComm.SetBarcodeScanByOption(goodsIntegrateInputer1.barcodeScan1, selWarehouse_No.Value, "Ware_BillScanTextMode");
        }   
    }
}
