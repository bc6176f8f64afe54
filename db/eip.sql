-- The ERP database of the batch receipt screen (MariaDB): schema and a small sample data set.
-- Loading this file drops and recreates its tables, so it resets the data.
SET NAMES utf8mb4;
DROP TABLE IF EXISTS Warehouse, Supplier, SizeClass, Goods, Color, Barcode, GoodsLabel, Purchase, PurchaseDetail,
    WareReceipt, WareReceiptDetail, DictReceiptMode, GoodsSizeCancel, SysOption;

CREATE TABLE Warehouse (
    Warehouse_No VARCHAR(10) PRIMARY KEY,
    Warehouse_Name VARCHAR(50) NOT NULL,
    StockDate DATE NULL -- stock closing date: no bill before it
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Supplier (
    Supply_No VARCHAR(10) PRIMARY KEY,
    Supply_Abv VARCHAR(50) NOT NULL,
    AccountDate DATE NULL -- account closing date: bills must be after it
) DEFAULT CHARSET = utf8mb4;

-- The sizes of each size class in order; size n fills the size column S<n>.
CREATE TABLE SizeClass (
    Size_Class VARCHAR(10) NOT NULL,
    SizeIndex INT NOT NULL,
    Size VARCHAR(10) NOT NULL,
    PRIMARY KEY (Size_Class, SizeIndex)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Goods (
    Goods_No VARCHAR(20) PRIMARY KEY,
    Goods_Name VARCHAR(50) NOT NULL,
    Size_Class VARCHAR(10) NOT NULL,
    Supply_No VARCHAR(10) NULL,
    Price DECIMAL(10, 2) NOT NULL DEFAULT 0, -- purchase price
    DpPrice DECIMAL(10, 2) NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Color (
    ColorID VARCHAR(10) PRIMARY KEY,
    Color VARCHAR(20) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Barcode (
    BarCode VARCHAR(30) PRIMARY KEY,
    Goods_No VARCHAR(20) NOT NULL,
    ColorID VARCHAR(10) NOT NULL,
    `Long` VARCHAR(10) NOT NULL DEFAULT '',
    Size VARCHAR(10) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE GoodsLabel (
    LabelNo VARCHAR(30) PRIMARY KEY,
    Goods_No VARCHAR(20) NOT NULL,
    ColorID VARCHAR(10) NOT NULL,
    `Long` VARCHAR(10) NOT NULL DEFAULT '',
    Size VARCHAR(10) NOT NULL,
    Quantity INT NOT NULL,
    LabelStatus CHAR(1) NOT NULL DEFAULT '0', -- 0 not yet received, 1 received
    Flag CHAR(1) NOT NULL DEFAULT '0', -- 1 void
    Item INT NOT NULL DEFAULT 0,
    Purchase_ID VARCHAR(20) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE Purchase (
    Purchase_ID VARCHAR(20) PRIMARY KEY,
    Supply_No VARCHAR(10) NOT NULL,
    BillDate DATE NOT NULL,
    Deliver_date DATE NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE PurchaseDetail (
    Purchase_ID VARCHAR(20) NOT NULL,
    Goods_No VARCHAR(20) NOT NULL,
    ColorID VARCHAR(10) NOT NULL,
    `Long` VARCHAR(10) NOT NULL DEFAULT '',
    Size VARCHAR(10) NOT NULL,
    Quantity INT NOT NULL,
    PRIMARY KEY (Purchase_ID, Goods_No, ColorID, `Long`, Size)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE WareReceipt (
    Receipt_ID VARCHAR(20) PRIMARY KEY,
    BillDate DATE NOT NULL,
    Manual_ID VARCHAR(30) NULL,
    Warehouse_No VARCHAR(10) NOT NULL,
    Remark VARCHAR(200) NULL,
    UserID VARCHAR(20) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE WareReceiptDetail (
    Receipt_ID VARCHAR(20) NOT NULL,
    Mode VARCHAR(20) NULL,
    LabelNo VARCHAR(30) NULL,
    Purchase_ID VARCHAR(20) NULL,
    Supply_No VARCHAR(10) NULL,
    Goods_No VARCHAR(20) NOT NULL,
    ColorID VARCHAR(10) NOT NULL,
    `Long` VARCHAR(10) NOT NULL DEFAULT '',
    Size VARCHAR(10) NOT NULL,
    Quantity INT NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE DictReceiptMode (
    ReceiptMode VARCHAR(20) PRIMARY KEY
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE GoodsSizeCancel (
    Goods_No VARCHAR(20) NOT NULL,
    ColorID VARCHAR(10) NOT NULL,
    `Long` VARCHAR(10) NOT NULL DEFAULT '',
    Size VARCHAR(10) NOT NULL,
    PRIMARY KEY (Goods_No, ColorID, `Long`, Size)
) DEFAULT CHARSET = utf8mb4;

-- System options have Warehouse_No ''; the others are the warehouse's own.
CREATE TABLE SysOption (
    Warehouse_No VARCHAR(10) NOT NULL DEFAULT '',
    OptionName VARCHAR(50) NOT NULL,
    OptionValue VARCHAR(200) NOT NULL,
    PRIMARY KEY (Warehouse_No, OptionName)
) DEFAULT CHARSET = utf8mb4;

INSERT INTO Warehouse VALUES ('WH01', '总仓', '2026-11-30'), ('WH02', '门店仓', NULL);
INSERT INTO Supplier VALUES ('SP01', '华美服饰', '2026-11-30'), ('SP02', '金利鞋业', NULL);
INSERT INTO SizeClass VALUES ('A', 1, 'S'), ('A', 2, 'M'), ('A', 3, 'L'), ('A', 4, 'XL'),
    ('B', 1, '36'), ('B', 2, '37'), ('B', 3, '38'), ('B', 4, '39'), ('B', 5, '40');
INSERT INTO Color VALUES ('01', '黑色'), ('02', '白色');
INSERT INTO Goods VALUES ('G001', '衬衫', 'A', 'SP01', 80, 199), ('G002', 'T恤', 'A', 'SP01', 0, 99),
    ('G003', '皮鞋', 'B', 'SP02', 200, 499);
INSERT INTO Barcode VALUES ('6901001', 'G001', '01', '', 'M'), ('6901003', 'G001', '01', '', 'L'),
    ('6901004', 'G001', '01', '', 'XL'), ('6902003', 'G002', '02', '', 'L'), ('6903038', 'G003', '01', '', '38'),
    ('6903040', 'G003', '01', '', '40');
INSERT INTO GoodsSizeCancel VALUES ('G001', '01', '', 'XL');
INSERT INTO Purchase VALUES ('PO001', 'SP01', '2026-11-20', '2026-12-20'), ('PO002', 'SP01', '2026-11-25', '2027-01-10'),
    ('PO003', 'SP02', '2026-11-20', '2026-12-25');
INSERT INTO PurchaseDetail VALUES ('PO001', 'G001', '01', '', 'M', 10), ('PO001', 'G001', '01', '', 'L', 5),
    ('PO001', 'G002', '02', '', 'L', 6), ('PO002', 'G001', '01', '', 'M', 8),
    ('PO003', 'G003', '01', '', '38', 12), ('PO003', 'G003', '01', '', '39', 4);
INSERT INTO GoodsLabel VALUES
    ('L0001', 'G001', '01', '', 'M', 3, '0', '0', 1, 'PO001'),
    ('L0002', 'G001', '01', '', 'L', 2, '0', '0', 2, 'PO001'),
    ('L0003', 'G003', '01', '', '38', 4, '0', '0', 1, 'PO003'),
    ('L0004', 'G001', '01', '', 'M', 3, '1', '0', 3, 'PO001'),
    ('L0005', 'G001', '01', '', 'M', 2, '0', '1', 4, 'PO001'),
    ('L0006', 'G001', '01', '', 'M', 1, '0', '0', 5, NULL),
    ('L0007', 'G001', '01', '', 'XL', 1, '0', '0', 6, 'PO001'),
    ('L0008', 'G002', '02', '', 'L', 2, '0', '0', 1, 'PO001');
INSERT INTO DictReceiptMode VALUES ('正常收货'), ('补单收货');
INSERT INTO SysOption VALUES ('', 'BatchWareReceiveByGoodsSupply', '0'),
    ('WH01', 'Ware_BillScanTextMode', '1'), ('WH01', 'Ware_ScanLabelMustCheckStatus', '1'),
    ('WH02', 'Ware_BillScanTextMode', '0'), ('WH02', 'Ware_ScanLabelMustCheckStatus', '0');
