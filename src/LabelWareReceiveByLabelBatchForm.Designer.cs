namespace Torvoza.Eip
{
    partial class LabelWareReceiveByLabelBatchForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {          
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtRemark = new DevExpress.XtraEditors.MemoEdit();
            this.selWarehouse_No = new Torvoza.Controls.SelectControl();
            this.txtManual_ID = new DevExpress.XtraEditors.TextEdit();
            this.deDate = new DevExpress.XtraEditors.DateEdit();
            this.dgGoods = new Torvoza.Controls.DevGridControl();
            this.gvGoods = new Torvoza.Controls.DevGridView();
            this.cboReceiptMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtLabelNo = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cboRule = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.btnImportData = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.goodsIntegrateInputer1 = new GoodsIntegrateInputer();
            this.label7 = new System.Windows.Forms.Label();
            this.bteSelectSupply = new Torvoza.Controls.SelectControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selWarehouse_No.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManual_ID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGoods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReceiptMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelNo.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboRule.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bteSelectSupply.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.BackColor = System.Drawing.Color.Silver;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.labelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl5.Location = new System.Drawing.Point(3, 95);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.labelControl5.MaximumSize = new System.Drawing.Size(0, 2);
            this.labelControl5.MinimumSize = new System.Drawing.Size(2000, 2);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(2000, 2);
            this.labelControl5.TabIndex = 11;
            // 
            // txtRemark
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtRemark, 7);
            this.txtRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRemark.Location = new System.Drawing.Point(64, 55);
            this.txtRemark.MaximumSize = new System.Drawing.Size(0, 37);
            this.txtRemark.MinimumSize = new System.Drawing.Size(0, 37);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(603, 37);
            this.txtRemark.TabIndex = 5;
            // 
            // selWarehouse_No
            // 
            this.selWarehouse_No.CurrentRow = null;
            this.selWarehouse_No.DataSource = null;
            this.selWarehouse_No.Display = "";
            this.selWarehouse_No.DisplayMember = "";
            this.selWarehouse_No.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selWarehouse_No.EditValue = "";
            this.selWarehouse_No.EnterMoveNextControl = true;
            this.selWarehouse_No.Location = new System.Drawing.Point(408, 3);
            this.selWarehouse_No.Name = "selWarehouse_No";
            this.selWarehouse_No.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, false)});
            this.selWarehouse_No.Separator = "/";
            this.selWarehouse_No.Size = new System.Drawing.Size(86, 20);
            this.selWarehouse_No.TabIndex = 4;
            this.selWarehouse_No.Value = "";
            this.selWarehouse_No.ValueMember = "";
            this.selWarehouse_No.Validating += new System.ComponentModel.CancelEventHandler(this.selWarehouse_No_Validating);
            // 
            // txtManual_ID
            // 
            this.txtManual_ID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtManual_ID.Location = new System.Drawing.Point(236, 3);
            this.txtManual_ID.Name = "txtManual_ID";
            this.txtManual_ID.Size = new System.Drawing.Size(86, 20);
            this.txtManual_ID.TabIndex = 1;
            // 
            // deDate
            // 
            this.deDate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deDate.EditValue = null;
            this.deDate.Location = new System.Drawing.Point(64, 3);
            this.deDate.Name = "deDate";
            this.deDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deDate.Size = new System.Drawing.Size(86, 20);
            this.deDate.TabIndex = 0;
            // 
            // dgGoods
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.dgGoods, 8);
            this.dgGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgGoods.Location = new System.Drawing.Point(3, 138);
            this.dgGoods.MainView = this.gvGoods;
            this.dgGoods.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.dgGoods.Name = "dgGoods";
            this.dgGoods.Size = new System.Drawing.Size(664, 180);
            this.dgGoods.TabIndex = 12;
            this.dgGoods.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvGoods});
            this.dgGoods.DataSourceChanged += new System.EventHandler(this.dgGoods_DataSourceChanged);
            // 
            // gvGoods
            // 
            this.gvGoods.AllowAddRow = true;
            this.gvGoods.AllowDeleteRow = true;
            this.gvGoods.AllowSetEditColumnColor = true;
            this.gvGoods.DisplayZeros = false;
            this.gvGoods.GridControl = this.dgGoods;
            this.gvGoods.Name = "gvGoods";
            this.gvGoods.OptionsCustomization.AllowSort = false;
            this.gvGoods.OptionsView.ColumnAutoWidth = false;
            this.gvGoods.OptionsView.ShowGroupPanel = false;
            this.gvGoods.ShowDeleteMessage = true;
            this.gvGoods.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvGoods_FocusedRowChanged);
            this.gvGoods.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvGoods_ValidatingEditor);
            this.gvGoods.RowCountChanged += new System.EventHandler(this.gvGoods_RowCountChanged);
            // 
            // cboReceiptMode
            // 
            this.cboReceiptMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboReceiptMode.Location = new System.Drawing.Point(64, 29);
            this.cboReceiptMode.Name = "cboReceiptMode";
            this.cboReceiptMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboReceiptMode.Size = new System.Drawing.Size(86, 20);
            this.cboReceiptMode.TabIndex = 13;
            // 
            // txtLabelNo
            // 
            this.txtLabelNo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLabelNo.EditValue = "";
            this.txtLabelNo.Location = new System.Drawing.Point(236, 29);
            this.txtLabelNo.Name = "txtLabelNo";
            this.txtLabelNo.Size = new System.Drawing.Size(86, 20);
            this.txtLabelNo.TabIndex = 14;
            this.txtLabelNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLabelNo_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(156, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 26);
            this.label1.TabIndex = 15;
            this.label1.Text = "手工单号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 26);
            this.label2.TabIndex = 15;
            this.label2.Text = "收货日期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 43);
            this.label3.TabIndex = 15;
            this.label3.Text = "备注";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(3, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 26);
            this.label4.TabIndex = 15;
            this.label4.Text = "收货方式";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(156, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 26);
            this.label5.TabIndex = 15;
            this.label5.Text = "标签号";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(328, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 26);
            this.label6.TabIndex = 15;
            this.label6.Text = "仓库编号";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.cboRule, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label8, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnImportData, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOK, 4, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 318);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.MaximumSize = new System.Drawing.Size(0, 35);
            this.tableLayoutPanel2.MinimumSize = new System.Drawing.Size(0, 35);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(670, 35);
            this.tableLayoutPanel2.TabIndex = 16;
            // 
            // cboRule
            // 
            this.cboRule.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cboRule.Location = new System.Drawing.Point(247, 7);
            this.cboRule.Name = "cboRule";
            this.cboRule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboRule.Properties.Items.AddRange(new object[] {
            "0 - 优先最近交货日期",
            "1 - 优先最早交货日期"});
            this.cboRule.Size = new System.Drawing.Size(161, 20);
            this.cboRule.TabIndex = 20;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label8.Location = new System.Drawing.Point(80, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(161, 35);
            this.label8.TabIndex = 19;
            this.label8.Text = "采购单匹配规则(按收货日期)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnImportData
            // 
            this.btnImportData.Location = new System.Drawing.Point(0, 0);
            this.btnImportData.Margin = new System.Windows.Forms.Padding(0);
            this.btnImportData.MaximumSize = new System.Drawing.Size(77, 35);
            this.btnImportData.MinimumSize = new System.Drawing.Size(77, 35);
            this.btnImportData.Name = "btnImportData";
            this.btnImportData.Size = new System.Drawing.Size(77, 35);
            this.btnImportData.TabIndex = 1;
            this.btnImportData.Text = "采集(&B)";
            this.btnImportData.Click += new System.EventHandler(this.btnCollectData_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(594, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.MaximumSize = new System.Drawing.Size(76, 35);
            this.btnCancel.MinimumSize = new System.Drawing.Size(76, 35);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(76, 35);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(517, 0);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.MaximumSize = new System.Drawing.Size(77, 35);
            this.btnOK.MinimumSize = new System.Drawing.Size(77, 35);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 35);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确认(&O)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 61F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dgGoods, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.deDate, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.selWarehouse_No, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtManual_ID, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboReceiptMode, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtRemark, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label5, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtLabelNo, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.goodsIntegrateInputer1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.label7, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.bteSelectSupply, 7, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(670, 318);
            this.tableLayoutPanel1.TabIndex = 17;
            // 
            // goodsIntegrateInputer1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.goodsIntegrateInputer1, 8);
            this.goodsIntegrateInputer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.goodsIntegrateInputer1.ExternalChannelID = "";
            this.goodsIntegrateInputer1.ExternalModuleID = "";
            this.goodsIntegrateInputer1.Location = new System.Drawing.Point(3, 101);
            this.goodsIntegrateInputer1.Name = "goodsIntegrateInputer1";
            this.goodsIntegrateInputer1.Size = new System.Drawing.Size(664, 31);
            this.goodsIntegrateInputer1.TabIndex = 17;
            this.goodsIntegrateInputer1.UseBoxScan = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(500, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 26);
            this.label7.TabIndex = 16;
            this.label7.Text = "供应商";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bteSelectSupply
            // 
            this.bteSelectSupply.CurrentRow = null;
            this.bteSelectSupply.DataSource = null;
            this.bteSelectSupply.Display = "";
            this.bteSelectSupply.DisplayMember = "";
            this.bteSelectSupply.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bteSelectSupply.EditValue = "";
            this.bteSelectSupply.EnterMoveNextControl = true;
            this.bteSelectSupply.Location = new System.Drawing.Point(580, 3);
            this.bteSelectSupply.Name = "bteSelectSupply";
            this.bteSelectSupply.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, false)});
            this.bteSelectSupply.Separator = "/";
            this.bteSelectSupply.Size = new System.Drawing.Size(87, 20);
            this.bteSelectSupply.TabIndex = 3;
            this.bteSelectSupply.Value = "";
            this.bteSelectSupply.ValueMember = "";
            // 
            // LabelWareReceiveByLabelBatchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 353);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LabelWareReceiveByLabelBatchForm";
            this.Text = "厂家来货(批量)";
            this.Load += new System.EventHandler(this.LabelWareReceiveByLabelBatchForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LabelWareReceiveByLabelBatchForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selWarehouse_No.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtManual_ID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGoods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReceiptMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelNo.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboRule.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bteSelectSupply.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.DateEdit deDate;
        private DevExpress.XtraEditors.TextEdit txtManual_ID;
        private Controls.SelectControl selWarehouse_No;
        private DevExpress.XtraEditors.MemoEdit txtRemark;               
        private Controls.DevGridControl dgGoods;
        private Controls.DevGridView gvGoods;
        private DevExpress.XtraEditors.ComboBoxEdit cboReceiptMode;
        private DevExpress.XtraEditors.TextEdit txtLabelNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label7;
        private Controls.SelectControl bteSelectSupply;
        private GoodsIntegrateInputer goodsIntegrateInputer1;
        private DevExpress.XtraEditors.SimpleButton btnImportData;
        private DevExpress.XtraEditors.ComboBoxEdit cboRule;
        private System.Windows.Forms.Label label8;
    }
}
