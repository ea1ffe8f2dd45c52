-- Seed rows for the Lorlarex.InteropUC screens: lookup lists, two March 2024 invoices (a Latvian and a
-- Lithuanian partner) with their VAT lines, the VAT declaration fields with the captions the code switches on,
-- their specifications and filters, a saved special-regime report and a section classifier tree.

INSERT INTO CountryRegion (CountryRegionID, CountryRegionName) VALUES (1, 'Latvija'), (2, 'ES'), (3, 'Trešās valstis');
INSERT INTO Country (CountryID, CountryCode, CountryName, RegionID) VALUES
  (1, 'LV', 'Latvija', 1), (2, 'LT', 'Lietuva', 2), (3, 'EE', 'Igaunija', 2), (4, 'US', 'ASV', 3);
INSERT INTO PartnerType (TypeID, TypeName) VALUES (1, 'Juridiska persona'), (2, 'Fiziska persona');
INSERT INTO PartnerTypeTax (TaxTypeID, TaxTypeName) VALUES (1, 'PVN maksātājs'), (2, 'Nav PVN maksātājs');
INSERT INTO tjdTaxType (TaxTypeID, TaxTypeName, TaxTypePercent) VALUES (1, 'Standarta likme', 21), (2, 'Samazinātā likme', 12), (3, 'Neapliekams', NULL);
INSERT INTO Partner (PartnerID, PartnerName, PartnerCode, PartnerTitle, PhysicalPersonTerritorialCode, TaxTypeID, PartnerTypeID) VALUES
  (1, 'SIA Koks', 'K001', 'SIA', NULL, 1, 1),
  (2, 'UAB Medis', 'M002', 'UAB', NULL, 1, 1),
  (3, 'Jānis Bērziņš', 'B003', NULL, '0100000', 2, 2);
INSERT INTO PartnerVatNo (PartnerVatNoID, PartnerID, CountryID, VatNo, IsDefault) VALUES
  (1, 1, 1, '40003000001', 1), (2, 1, 1, '40003000009', 0), (3, 2, 2, '100000001', 1);
INSERT INTO Currency (CurrencyID, CurrencyCode, Description) VALUES (1, 'EUR', 'Eiro'), (2, 'USD', 'ASV dolārs');
INSERT INTO CurrencyRates (CurrencyRateID, CurrencyID, RateDate, Rate) VALUES (1, 2, '2024-03-05', 0.9);
INSERT INTO Account (AccountID, AccountCode, AccountName, AccountLocation, AccountPlanIsBussiness) VALUES
  (3, '5721', 'Priekšnodoklis', '57.21', 1),
  (4, '57211', 'Priekšnodoklis par ES precēm', '57.21.1', 1),
  (5, '5310', 'Parādi piegādātājiem', '53.10', 1),
  (6, '7110', 'Materiālu izmaksas', '71.10', 1),
  (7, '2310', 'Pircēju parādi', '23.10', 0);
INSERT INTO DocumentType (DocumentTypeID, TypeName) VALUES (1, 'Rēķins'), (2, 'Avansa rēķins'), (12, 'Sākuma atlikumi'), (26, 'Pārvērtēšana');
INSERT INTO DocumentGroup (DocumentGroupID, GroupName) VALUES (1, 'Iepirkumi'), (2, 'Pārdošana');
INSERT INTO BudgetItem (BudgetItemID, BudgetItemCode, BudgetItemDescription) VALUES (1, '1100', 'Atalgojums'), (2, '2200', 'Pakalpojumi');
INSERT INTO Dimension (DimensionID, Code, Name, Location) VALUES
  (1, 'A', 'Rīga', 'A'), (2, 'A1', 'Centrs', 'A1'), (3, 'A2', 'Pārdaugava', 'A2'), (4, 'B', 'Liepāja', 'B'), (5, '-', 'Nav', '-');
INSERT INTO AccountingObjectGroup (GroupID, GroupName) VALUES (1, 'Transports');
INSERT INTO AccountingObject (AccountingObjectID, AccountingObjectName, GroupID) VALUES (1, 'Automašīna AB-1234', 1), (2, 'Noliktava', NULL);

INSERT INTO FinancialDoc (FinancialDocID, FinancialDocNo, FinancialDocNoSerial, FinancialDocDate, PartnerID, PartnerVatCountryID,
    CompanyVatCountryID, PartnerVatNo, DocumentTypeID, DocumentGroupID, DocCurrencyID, DocRegNo) VALUES
  (1, 'R-001', 'UM', '2024-03-05', 2, 2, 1, 'LT100000001', 1, 1, 2, 'REG-1'),
  (2, 'R-002', 'KK', '2024-03-20', 1, 1, 1, 'LV40003000001', 1, 1, 1, 'REG-2'),
  (3, 'R-003', 'KK', '2024-05-02', 1, 1, 1, 'LV40003000001', 1, 1, 1, 'REG-3');
INSERT INTO FinancialDocLine (FinancialDocLineID, FinancialDocID, LineDate, CurrencyID, Amount, DebetID, CreditID, MainLine, VatRate) VALUES
  (1, 1, '2024-03-05', 2, 1000, 6, 5, 1, 21),
  (2, 1, '2024-03-05', 2, 210, 4, 5, 0, 21),
  (3, 2, '2024-03-20', 1, 500, 6, 5, 1, 21),
  (4, 2, '2024-03-20', 1, 105, 3, 5, 0, 21),
  (5, 3, '2024-05-02', 1, 300, 6, 5, 1, 21);
INSERT INTO DimensionLink (DimensionLinkID, DimensionID, RecordID) VALUES (1, 2, 2);

INSERT INTO tjpFilterField (FieldID, FieldName) VALUES
  (1, 'Partneris'), (2, 'Dokumenta tips'), (3, 'Dokumenta reģistrācijas datums'), (4, 'Partnera kods'),
  (5, 'Dimensija'), (6, 'Partnera PVN valsts reģions'), (7, 'Dokumenta valūta');
INSERT INTO tjdFilter (FilterID) VALUES (1), (2), (3);
INSERT INTO tjdFilterLine (LineID, FilterID, FieldID, LineType, Headline, floValue1, ValueCaption) VALUES
  (1, 1, 6, 1, 'Partnera PVN valsts reģions', NULL, NULL),
  (2, 1, 6, 2, NULL, 1, 'Latvija'),
  (3, 1, 6, 3, NULL, NULL, NULL),
  (4, 2, 6, 1, 'Partnera PVN valsts reģions', NULL, NULL),
  (5, 2, 6, 2, NULL, 2, 'ES'),
  (6, 2, 6, 3, NULL, NULL, NULL),
  (7, 3, 1, 1, 'Partneris', NULL, NULL),
  (8, 3, 1, 3, NULL, NULL, NULL),
  (9, 3, 3, 1, 'Dokumenta reģistrācijas datums', NULL, NULL),
  (10, 3, 3, 3, NULL, NULL, NULL);

INSERT INTO repVATdeclarationField (FieldID, FieldName, FieldType, FieldType9, FieldOrder, DefaultFilterID) VALUES
  (1, '100% Darījuma summa', 6, NULL, 1, 1),
  (2, 'PVN summa', 6, NULL, 2, 1),
  (3, '100% Darījuma summa', 7, NULL, 1, 2),
  (4, 'PVN summa', 7, NULL, 2, 2),
  (5, 'Priekšnodoklis kopā', 9, 6, 3, NULL);
INSERT INTO repVATdeclarationSpecification (SpecificationID, FieldID, AmountDebetID, AmountCreditID, AmountDebetSub, AmountCreditSub, Sign) VALUES
  (1, 1, 6, 5, 0, 0, 2),
  (2, 2, 3, 5, 1, 0, 2),
  (3, 3, 6, 5, 0, 0, 2),
  (4, 4, 3, 5, 1, 0, 2);

INSERT INTO repVATdeclarationAppReportSpecial (ReportID, ReportName, IntervalFrom, IntervalTo, CreateDate, DirtyReport, VersionID) VALUES
  (1, 'Pārskats īp. rež. dekl.', '2024-01-01', '2024-01-31', '2024-02-10', 0, 1);
INSERT INTO repVATdeclarationAppReportSpecialField (ReportFieldID, ReportID, ReportPart, PartnerName, RegistrationNumber, Amount, AmountVAT,
    VatRate, DocumentSerial, DocumentNo, DocumentDate, FinancialDocID, CountryID) VALUES
  (1, 1, 1, 'SIA Koks', '40003000001', 100, 21, 21, 'KK', 'R-000', '2024-01-15', NULL, 1),
  (2, 1, 2, 'UAB Medis', '100000001', 200, 42, 21, 'UM', 'R-00E', '2024-01-20', NULL, 2);

INSERT INTO tjdDatabasePublicData (DataID, Description, Value) VALUES (28, 'Contoso Ledger', NULL);
INSERT INTO tjdDatabaseUserData (UserID, DataID, Value) VALUES
  (1, 50, 'Jānis'), (1, 51, 'Kalniņš'), (1, 52, '+371 67000001'), (1, 54, 'Grāmatvedis');

-- The triggers fill Fullpath and HierarchyLevel.
INSERT INTO SectionClassificators (ID, Name, Code, ParentID, SectionGroupID) VALUES (1, 'Sadaļas', 'S', NULL, 1);
INSERT INTO SectionClassificators (ID, Name, Code, ParentID, SectionGroupID) VALUES (2, 'Ienākumi', '01', 1, 1);
INSERT INTO SectionClassificators (ID, Name, Code, ParentID, SectionGroupID) VALUES (3, 'Pārdošana', '011', 2, 1);
INSERT INTO SectionClassificators (ID, Name, Code, ParentID, SectionGroupID) VALUES (4, 'Izdevumi', '02', 1, 1);
INSERT INTO SectionClassificatorsValidFromTo (ID, SectionClassificatorID, StartDate, EndDate) VALUES
  (1, 2, '2024-01-01', '2024-12-31'), (2, 3, '2024-01-01', NULL);
