-- Tables that the Lorlarex.Win dialogs read and write (configuration, partners, relief import),
-- and the shared ones (Partner, Country, FinancialDoc, FinancialDocLine, tjd*) that 20_model.sql extends.

-- Program users; LoginName is the database login of a session. Administrators edit the shared settings.
CREATE TABLE tjdUsers (
  UserID INT NOT NULL PRIMARY KEY,
  LoginName VARCHAR(128) NOT NULL UNIQUE,
  IsAdmin BOOLEAN NOT NULL DEFAULT 0
);

-- Shared settings by DataID: Description holds the text, Value the same setting when it is a whole number.
CREATE TABLE tjdDatabasePublicData (
  DataID INT NOT NULL PRIMARY KEY,
  Value INT NULL,
  Description VARCHAR(4000) NULL,
  AllowNull BOOLEAN NOT NULL DEFAULT 1
);

-- Per-user settings by UserID and DataID; UserID 0 holds the defaults a user starts from.
CREATE TABLE tjdDatabaseUserData (
  UserID INT NOT NULL,
  DataID INT NOT NULL,
  Value VARCHAR(4000) NULL,
  PRIMARY KEY (UserID, DataID)
);

CREATE TABLE tjdDatabasePublicVatNo (
  VatNoId INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CountryID INT NOT NULL,
  VatNo VARCHAR(20) NOT NULL,
  IsDefault BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE tjdDatabasePublicNaceCode (
  NaceCodeID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  NaceCode VARCHAR(10) NOT NULL,
  NaceCodeName VARCHAR(300) NOT NULL,
  IsDefault BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE Country (
  CountryID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CountryCode VARCHAR(2) NOT NULL,
  CountryName VARCHAR(100) NOT NULL
);

CREATE TABLE Bank (
  BankID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BankCode VARCHAR(11) NOT NULL,
  BankName VARCHAR(200) NOT NULL
);

-- Partners: employees (natural persons), warehouses and cargo carriers.
CREATE TABLE Partner (
  PartnerID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PartnerName VARCHAR(200) NOT NULL,
  PhysicalPersonFirstName VARCHAR(100) NULL,
  PhysicalPersonIdentityNo VARCHAR(20) NULL,
  DefaultChairID INT NULL,
  IsEmployee BOOLEAN NOT NULL DEFAULT 0,
  IsWarehouse BOOLEAN NOT NULL DEFAULT 0,
  IsCargoCarrier BOOLEAN NOT NULL DEFAULT 0
);

-- An employee's positions (chairs).
CREATE TABLE PartnerChair (
  ChairID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PartnerID INT NOT NULL,
  ChairName VARCHAR(200) NOT NULL
);

-- Income tax relief kinds; the first eight rows are the amounts of the salary tab, in this order.
CREATE TABLE PartnerChairIncomeTaxDiscountType (
  TypeID INT NOT NULL PRIMARY KEY,
  Title VARCHAR(200) NOT NULL,
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0
);

-- Reliefs of a chair, written by the relief import (ProcessEmployeeIncomeDiscount).
CREATE TABLE PartnerChairIncomeTaxDiscount (
  DiscountID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PartnerID INT NOT NULL,
  ChairID INT NOT NULL,
  TypeID INT NOT NULL,
  RegNo VARCHAR(50) NULL,
  IssueDate DATE NULL,
  DateFrom DATE NULL,
  DateTo DATE NULL,
  DependentName VARCHAR(200) NULL
);

CREATE TABLE PartnerChairMaxIncome (
  IncomeID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IncomeYear INT NOT NULL,
  IncomeAmount DECIMAL(18,2) NOT NULL
);

-- Social insurance (VSAOI) rates by employee kind.
CREATE TABLE PartnerTypeTaxSocial (
  TypeID INT NOT NULL PRIMARY KEY,
  Title VARCHAR(200) NOT NULL,
  EmployeeRate DECIMAL(9,2) NOT NULL,
  EmployerRate DECIMAL(9,2) NOT NULL
);

CREATE TABLE StoreDocTradeType (
  StoreDocTradeTypeID INT NOT NULL PRIMARY KEY,
  TypeName VARCHAR(100) NOT NULL
);

CREATE TABLE ProductPriceType (
  TypeID INT NOT NULL PRIMARY KEY,
  TypeName VARCHAR(100) NOT NULL
);

-- Store documents; DocStatus 0 entered, 1 confirmed, 2 posted. StoreDocRepair sets ReservedQuantity.
CREATE TABLE StoreDoc (
  StoreDocID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DocStatus TINYINT NOT NULL DEFAULT 0
);

CREATE TABLE StoreDocLine (
  StoreDocLineID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  StoreDocID INT NOT NULL,
  Quantity DECIMAL(18,3) NOT NULL,
  ReservedQuantity DECIMAL(18,3) NOT NULL DEFAULT 0
);

-- Financial documents; IsLocked is set by DatabasePublicData_RefreshDataLock from the block date.
CREATE TABLE FinancialDoc (
  FinancialDocID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FinancialDocDate DATETIME NOT NULL,
  PartnerISKCodeID INT NULL,
  IsLocked BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE FinancialDocLine (
  FinancialDocLineID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FinancialDocID INT NOT NULL,
  DebetId INT NULL,
  CreditId INT NULL,
  DebetDepartmentID INT NULL,
  CreditDepartmentID INT NULL,
  DebetEconClasifCodeID INT NULL,
  CreditEconClasifCodeID INT NULL,
  DebetFundingTargetID INT NULL,
  CreditFundingTargetID INT NULL,
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0
);
