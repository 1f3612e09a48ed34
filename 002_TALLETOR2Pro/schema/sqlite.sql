CREATE TABLE IF NOT EXISTS XT_CoinsApi (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  ApiName TEXT,
  ApiCode TEXT,
  ModuleConfig TEXT,
  BillType INTEGER,
  TradeFee TEXT
);
CREATE TABLE IF NOT EXISTS XT_CoinsAccount (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  AccountName TEXT,
  ApiCode TEXT,
  ApiKey TEXT,
  ApiSecret TEXT,
  PublicKey TEXT,
  PrivateKey TEXT,
  CreateTime DATETIME DEFAULT (datetime('now','localtime'))
);
INSERT INTO XT_CoinsApi(ApiName,ApiCode,BillType,TradeFee)
  SELECT 'HBC','hbc',0,'0.0003' WHERE NOT EXISTS (SELECT 1 FROM XT_CoinsApi WHERE ApiCode='hbc');
