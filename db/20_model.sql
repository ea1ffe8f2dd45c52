-- The tables, views, routines and seed rows of the EF6 model (LorlarexEntities) that the Lorlarex.InteropUC
-- screens use. Tables that Lorlarex.Win also uses come from db/10_win_schema.sql, which loads first: they get here only the
-- model's columns that file lacks.

-- Partner
ALTER TABLE Partner ADD COLUMN PartnerCode VARCHAR(255) NULL;
ALTER TABLE Partner ADD COLUMN PartnerTitle VARCHAR(255) NULL;
ALTER TABLE Partner ADD COLUMN PhysicalPersonTerritorialCode VARCHAR(255) NULL;
ALTER TABLE Partner ADD COLUMN TaxTypeID INT NOT NULL;
ALTER TABLE Partner ADD COLUMN PartnerTypeID INT NULL;
-- PartnerVatNo
CREATE TABLE IF NOT EXISTS PartnerVatNo (
  PartnerVatNoID INT NOT NULL AUTO_INCREMENT,
  PartnerID INT NOT NULL,
  CountryID INT NOT NULL,
  VatNo VARCHAR(255) NULL,
  IsDefault TINYINT(1) NOT NULL,
  PRIMARY KEY (PartnerVatNoID)
);
-- Country
ALTER TABLE Country ADD COLUMN RegionID TINYINT UNSIGNED NOT NULL;
-- CountryRegion
CREATE TABLE IF NOT EXISTS CountryRegion (
  CountryRegionID TINYINT UNSIGNED NOT NULL,
  CountryRegionName VARCHAR(255) NULL,
  PRIMARY KEY (CountryRegionID)
);
-- FinancialDoc
ALTER TABLE FinancialDoc ADD COLUMN FinancialDocNo VARCHAR(255) NULL;
ALTER TABLE FinancialDoc ADD COLUMN FinancialDocNoSerial VARCHAR(255) NULL;
ALTER TABLE FinancialDoc ADD COLUMN PartnerID INT NULL;
ALTER TABLE FinancialDoc ADD COLUMN PartnerVatCountryID INT NULL;
ALTER TABLE FinancialDoc ADD COLUMN CompanyVatCountryID INT NULL;
ALTER TABLE FinancialDoc ADD COLUMN PartnerVatNo VARCHAR(255) NULL;
ALTER TABLE FinancialDoc ADD COLUMN DocumentTypeID INT NOT NULL;
ALTER TABLE FinancialDoc ADD COLUMN DocumentGroupID INT NOT NULL;
ALTER TABLE FinancialDoc ADD COLUMN DocCurrencyID INT NOT NULL;
ALTER TABLE FinancialDoc ADD COLUMN DocRegNo VARCHAR(255) NULL;
-- FinancialDocLine
ALTER TABLE FinancialDocLine ADD COLUMN LineDate DATETIME NULL;
ALTER TABLE FinancialDocLine ADD COLUMN CurrencyID INT NULL;
ALTER TABLE FinancialDocLine ADD COLUMN MainLine TINYINT(1) NOT NULL;
ALTER TABLE FinancialDocLine ADD COLUMN BudgetItemID INT NULL;
ALTER TABLE FinancialDocLine ADD COLUMN PayCode VARCHAR(255) NULL;
ALTER TABLE FinancialDocLine ADD COLUMN Comments VARCHAR(255) NULL;
ALTER TABLE FinancialDocLine ADD COLUMN VatRate DECIMAL(18,2) NULL;
ALTER TABLE FinancialDocLine ADD COLUMN DisbursementDocID INT NULL;
-- Account
CREATE TABLE IF NOT EXISTS Account (
  AccountID INT NOT NULL AUTO_INCREMENT,
  AccountCode VARCHAR(255) NULL,
  AccountName VARCHAR(255) NULL,
  AccountLocation VARCHAR(255) NULL,
  AccountPlanIsBussiness TINYINT(1) NOT NULL,
  PRIMARY KEY (AccountID)
);
-- Currency
CREATE TABLE IF NOT EXISTS Currency (
  CurrencyID INT NOT NULL AUTO_INCREMENT,
  CurrencyCode VARCHAR(255) NULL,
  Description VARCHAR(255) NULL,
  PRIMARY KEY (CurrencyID)
);
-- CurrencyRates
CREATE TABLE IF NOT EXISTS CurrencyRates (
  CurrencyRateID INT NOT NULL AUTO_INCREMENT,
  CurrencyID INT NOT NULL,
  RateDate DATETIME NOT NULL,
  Rate DECIMAL(18,6) NOT NULL,
  PRIMARY KEY (CurrencyRateID)
);
-- DocumentType
CREATE TABLE IF NOT EXISTS DocumentType (
  DocumentTypeID INT NOT NULL AUTO_INCREMENT,
  TypeName VARCHAR(255) NULL,
  PRIMARY KEY (DocumentTypeID)
);
-- DocumentGroup
CREATE TABLE IF NOT EXISTS DocumentGroup (
  DocumentGroupID INT NOT NULL AUTO_INCREMENT,
  GroupName VARCHAR(255) NULL,
  PRIMARY KEY (DocumentGroupID)
);
-- PartnerType
CREATE TABLE IF NOT EXISTS PartnerType (
  TypeID INT NOT NULL AUTO_INCREMENT,
  TypeName VARCHAR(255) NULL,
  PRIMARY KEY (TypeID)
);
-- PartnerTypeTax
CREATE TABLE IF NOT EXISTS PartnerTypeTax (
  TaxTypeID INT NOT NULL AUTO_INCREMENT,
  TaxTypeName VARCHAR(255) NULL,
  PRIMARY KEY (TaxTypeID)
);
-- tjdTaxType
CREATE TABLE IF NOT EXISTS tjdTaxType (
  TaxTypeID INT NOT NULL AUTO_INCREMENT,
  TaxTypeName VARCHAR(255) NULL,
  TaxTypePercent DECIMAL(18,2) NULL,
  PRIMARY KEY (TaxTypeID)
);
-- BudgetItem
CREATE TABLE IF NOT EXISTS BudgetItem (
  BudgetItemID INT NOT NULL AUTO_INCREMENT,
  BudgetItemCode VARCHAR(255) NULL,
  BudgetItemDescription VARCHAR(255) NULL,
  PRIMARY KEY (BudgetItemID)
);
-- Dimension
CREATE TABLE IF NOT EXISTS Dimension (
  DimensionID INT NOT NULL AUTO_INCREMENT,
  Code VARCHAR(255) NULL,
  Name VARCHAR(255) NULL,
  Location VARCHAR(255) NULL,
  PRIMARY KEY (DimensionID)
);
-- DimensionLink
CREATE TABLE IF NOT EXISTS DimensionLink (
  DimensionLinkID INT NOT NULL AUTO_INCREMENT,
  DimensionID INT NOT NULL,
  RecordID INT NOT NULL,
  PRIMARY KEY (DimensionLinkID)
);
-- repVATdeclarationField
CREATE TABLE IF NOT EXISTS repVATdeclarationField (
  FieldID INT NOT NULL AUTO_INCREMENT,
  FieldName VARCHAR(255) NULL,
  FieldType INT NOT NULL,
  FieldType9 INT NULL,
  FieldOrder INT NULL,
  DefaultFilterID INT NULL,
  PRIMARY KEY (FieldID)
);
-- repVATdeclarationSpecification
CREATE TABLE IF NOT EXISTS repVATdeclarationSpecification (
  SpecificationID INT NOT NULL AUTO_INCREMENT,
  FieldID INT NOT NULL,
  AmountDebetID INT NOT NULL,
  AmountCreditID INT NOT NULL,
  AmountDebetSub TINYINT(1) NOT NULL,
  AmountCreditSub TINYINT(1) NOT NULL,
  Sign TINYINT UNSIGNED NOT NULL,
  PRIMARY KEY (SpecificationID)
);
-- repVATdeclarationAppReportSpecial
CREATE TABLE IF NOT EXISTS repVATdeclarationAppReportSpecial (
  ReportID INT NOT NULL AUTO_INCREMENT,
  ReportName VARCHAR(255) NULL,
  IntervalFrom DATETIME NULL,
  IntervalTo DATETIME NULL,
  CreateDate DATETIME NULL,
  DirtyReport TINYINT(1) NULL,
  VersionID INT NULL,
  PRIMARY KEY (ReportID)
);
-- repVATdeclarationAppReportSpecialField
CREATE TABLE IF NOT EXISTS repVATdeclarationAppReportSpecialField (
  ReportFieldID INT NOT NULL AUTO_INCREMENT,
  ReportID INT NOT NULL,
  ReportPart INT NOT NULL,
  DirtyField TINYINT(1) NULL,
  PartnerName VARCHAR(255) NULL,
  RegistrationNumber VARCHAR(255) NULL,
  Amount DECIMAL(18,2) NULL,
  AmountVAT DECIMAL(18,2) NULL,
  VatRate DECIMAL(18,2) NULL,
  DocumentSerial VARCHAR(255) NULL,
  DocumentNo VARCHAR(255) NULL,
  DocumentDate DATETIME NULL,
  FinancialDocID INT NULL,
  CountryID INT NULL,
  PRIMARY KEY (ReportFieldID)
);
-- tjdFilter
CREATE TABLE IF NOT EXISTS tjdFilter (
  FilterID INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (FilterID)
);
-- tjpFilterField
CREATE TABLE IF NOT EXISTS tjpFilterField (
  FieldID INT NOT NULL AUTO_INCREMENT,
  FieldName VARCHAR(255) NULL,
  PRIMARY KEY (FieldID)
);
-- tjdFilterLine
CREATE TABLE IF NOT EXISTS tjdFilterLine (
  LineID BIGINT NOT NULL AUTO_INCREMENT,
  FilterID INT NOT NULL,
  FieldID INT NOT NULL,
  LineType INT NOT NULL,
  Headline VARCHAR(255) NULL,
  strValue1 VARCHAR(255) NULL,
  strValue2 VARCHAR(255) NULL,
  floValue1 DOUBLE NULL,
  dteValue1 DATETIME NULL,
  dteValue2 DATETIME NULL,
  ValueCaption VARCHAR(255) NULL,
  PRIMARY KEY (LineID)
);
-- SectionClassificators
CREATE TABLE IF NOT EXISTS SectionClassificators (
  ID INT NOT NULL AUTO_INCREMENT,
  Name VARCHAR(255) NULL,
  Code VARCHAR(255) NULL,
  ParentID INT NULL,
  SectionGroupID INT NULL,
  Fullpath VARCHAR(255) NULL,
  HierarchyLevel INT NULL,
  PRIMARY KEY (ID)
);
-- SectionClassificatorsValidFromTo
CREATE TABLE IF NOT EXISTS SectionClassificatorsValidFromTo (
  ID INT NOT NULL AUTO_INCREMENT,
  SectionClassificatorID INT NOT NULL,
  StartDate DATETIME NULL,
  EndDate DATETIME NULL,
  PRIMARY KEY (ID)
);

-- Accounting objects behind v_AccountingObject_withGroupInfo
CREATE TABLE IF NOT EXISTS AccountingObjectGroup (
  GroupID INT NOT NULL AUTO_INCREMENT,
  GroupName VARCHAR(255) NULL,
  PRIMARY KEY (GroupID)
);
CREATE TABLE IF NOT EXISTS AccountingObject (
  AccountingObjectID INT NOT NULL AUTO_INCREMENT,
  AccountingObjectName VARCHAR(255) NULL,
  GroupID INT NULL,
  PRIMARY KEY (AccountingObjectID)
);

-- A report's field rows go with it.
ALTER TABLE repVATdeclarationAppReportSpecialField ADD CONSTRAINT FK_repVATdeclarationAppReportSpecialField_ReportID
  FOREIGN KEY IF NOT EXISTS (ReportID) REFERENCES repVATdeclarationAppReportSpecial (ReportID) ON DELETE CASCADE;

CREATE OR REPLACE VIEW v_PartnerList AS
  SELECT PartnerID, PartnerName AS Name FROM Partner;

-- Physical persons (partner type 2) among the partners.
CREATE OR REPLACE VIEW v_PartnerList_PhysicalPerson_ActivePartners AS
  SELECT PartnerID, PartnerName AS Name FROM Partner WHERE PartnerTypeID = 2;

CREATE OR REPLACE VIEW v_AccountingObject_withGroupInfo AS
  SELECT o.AccountingObjectID, o.AccountingObjectName, g.GroupName
  FROM AccountingObject o LEFT JOIN AccountingObjectGroup g ON g.GroupID = o.GroupID;

DELIMITER //

-- Report names are unique; the screen looks for this text.
CREATE OR REPLACE TRIGGER trg_repVATdeclarationAppReportSpecial_bi BEFORE INSERT ON repVATdeclarationAppReportSpecial
FOR EACH ROW
BEGIN
  IF EXISTS (SELECT 1 FROM repVATdeclarationAppReportSpecial WHERE ReportName = NEW.ReportName) THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Pārskats ar šādu nosaukumu jau eksistē!';
  END IF;
END//

-- Fullpath is the codes from the root down, joined by '/'; HierarchyLevel counts from 1 at the root. A new
-- entry without a section group takes its parent's.
CREATE OR REPLACE TRIGGER trg_SectionClassificators_bi BEFORE INSERT ON SectionClassificators
FOR EACH ROW
BEGIN
  DECLARE parentPath VARCHAR(255);
  DECLARE parentLevel INT;
  DECLARE parentGroup INT;
  IF NEW.ParentID IS NULL THEN
    SET NEW.Fullpath = NEW.Code, NEW.HierarchyLevel = 1;
  ELSE
    SELECT Fullpath, HierarchyLevel, SectionGroupID INTO parentPath, parentLevel, parentGroup
      FROM SectionClassificators WHERE ID = NEW.ParentID;
    SET NEW.Fullpath = CONCAT(parentPath, '/', NEW.Code), NEW.HierarchyLevel = parentLevel + 1;
    SET NEW.SectionGroupID = IFNULL(NEW.SectionGroupID, parentGroup);
  END IF;
END//

CREATE OR REPLACE TRIGGER trg_SectionClassificators_bu BEFORE UPDATE ON SectionClassificators
FOR EACH ROW
BEGIN
  DECLARE parentPath VARCHAR(255);
  DECLARE parentLevel INT;
  IF NEW.ParentID IS NULL THEN
    SET NEW.Fullpath = NEW.Code, NEW.HierarchyLevel = 1;
  ELSE
    SELECT Fullpath, HierarchyLevel INTO parentPath, parentLevel FROM SectionClassificators WHERE ID = NEW.ParentID;
    SET NEW.Fullpath = CONCAT(parentPath, '/', NEW.Code), NEW.HierarchyLevel = parentLevel + 1;
  END IF;
END//

-- Adds a value line (LineType 2) to a filter field; a field new to the filter first gets its header line
-- (LineType 1, the field's caption) and its blank entry line (LineType 3). A date range that ends before it
-- starts is refused.
CREATE OR REPLACE PROCEDURE spj_Filter2_AddDataLineToDraftFilter(
  IN pFilterID INT, IN pFieldID INT, IN pStrValue1 VARCHAR(255), IN pStrValue2 VARCHAR(255),
  IN pFloValue1 DOUBLE, IN pFloValue2 DOUBLE, IN pDteValue1 DATETIME, IN pDteValue2 DATETIME,
  IN pValueCaption VARCHAR(255))
BEGIN
  IF pDteValue1 IS NOT NULL AND pDteValue2 IS NOT NULL AND pDteValue1 > pDteValue2 THEN
    SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Pretrunīgi nosacījumi: sākuma datums ir pēc beigu datuma!';
  END IF;
  IF NOT EXISTS (SELECT 1 FROM tjdFilterLine WHERE FilterID = pFilterID AND FieldID = pFieldID AND LineType = 1) THEN
    INSERT INTO tjdFilterLine (FilterID, FieldID, LineType, Headline)
      SELECT pFilterID, pFieldID, 1, FieldName FROM tjpFilterField WHERE FieldID = pFieldID;
    INSERT INTO tjdFilterLine (FilterID, FieldID, LineType) VALUES (pFilterID, pFieldID, 3);
  END IF;
  INSERT INTO tjdFilterLine (FilterID, FieldID, LineType, strValue1, strValue2, floValue1, dteValue1, dteValue2, ValueCaption)
    VALUES (pFilterID, pFieldID, 2, pStrValue1, pStrValue2, pFloValue1, pDteValue1, pDteValue2, pValueCaption);
END//

DELIMITER ;
