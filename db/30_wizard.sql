-- Seed rows for the income-tax relief import (Host tax-import): employees with their positions, and
-- the relief kinds under the titles that the wizard's steps look up.

-- Employees: Kārlis Liepiņš is matched by personal code, Anna Kalniņa by name (examples/Host/data).
INSERT INTO Partner (PartnerName, PhysicalPersonFirstName, PhysicalPersonIdentityNo, IsEmployee, TaxTypeID, PartnerTypeID) VALUES ('Liepiņš', 'Kārlis', '110181-12345', 1, 2, 2);
SET @partner = LAST_INSERT_ID();
INSERT INTO PartnerChair (PartnerID, ChairName) VALUES (@partner, 'Programmētājs');
UPDATE Partner SET DefaultChairID = LAST_INSERT_ID() WHERE PartnerID = @partner;

INSERT INTO Partner (PartnerName, PhysicalPersonFirstName, PhysicalPersonIdentityNo, IsEmployee, TaxTypeID, PartnerTypeID) VALUES ('Kalniņa', 'Anna', '150292-11223', 1, 2, 2);
SET @partner = LAST_INSERT_ID();
INSERT INTO PartnerChair (PartnerID, ChairName) VALUES (@partner, 'Ekonomiste');
UPDATE Partner SET DefaultChairID = LAST_INSERT_ID() WHERE PartnerID = @partner;
INSERT INTO PartnerChair (PartnerID, ChairName) VALUES (@partner, 'Kasiere');

-- Relief kinds that the wizard maps the file's reliefs to, added where no kind has the title yet.
INSERT INTO PartnerChairIncomeTaxDiscountType (TypeID, Title, Amount)
SELECT COALESCE(MAX(TypeID), 0) + 1, 'Neapliekamais minimums', 500.00 FROM PartnerChairIncomeTaxDiscountType
 HAVING NOT EXISTS (SELECT 1 FROM PartnerChairIncomeTaxDiscountType WHERE Title = 'Neapliekamais minimums');
INSERT INTO PartnerChairIncomeTaxDiscountType (TypeID, Title, Amount)
SELECT COALESCE(MAX(TypeID), 0) + 1, 'Apgādājamais', 250.00 FROM PartnerChairIncomeTaxDiscountType
 HAVING NOT EXISTS (SELECT 1 FROM PartnerChairIncomeTaxDiscountType WHERE Title = 'Apgādājamais');
INSERT INTO PartnerChairIncomeTaxDiscountType (TypeID, Title, Amount)
SELECT COALESCE(MAX(TypeID), 0) + 1, 'I., II. gr. invalīds', 154.00 FROM PartnerChairIncomeTaxDiscountType
 HAVING NOT EXISTS (SELECT 1 FROM PartnerChairIncomeTaxDiscountType WHERE Title = 'I., II. gr. invalīds');
INSERT INTO PartnerChairIncomeTaxDiscountType (TypeID, Title, Amount)
SELECT COALESCE(MAX(TypeID), 0) + 1, 'III. gr. invalīds', 120.00 FROM PartnerChairIncomeTaxDiscountType
 HAVING NOT EXISTS (SELECT 1 FROM PartnerChairIncomeTaxDiscountType WHERE Title = 'III. gr. invalīds');
INSERT INTO PartnerChairIncomeTaxDiscountType (TypeID, Title, Amount)
SELECT COALESCE(MAX(TypeID), 0) + 1, 'Pretošanās kustības dalībnieks', 154.00 FROM PartnerChairIncomeTaxDiscountType
 HAVING NOT EXISTS (SELECT 1 FROM PartnerChairIncomeTaxDiscountType WHERE Title = 'Pretošanās kustības dalībnieks');
INSERT INTO PartnerChairIncomeTaxDiscountType (TypeID, Title, Amount)
SELECT COALESCE(MAX(TypeID), 0) + 1, 'Represētais', 154.00 FROM PartnerChairIncomeTaxDiscountType
 HAVING NOT EXISTS (SELECT 1 FROM PartnerChairIncomeTaxDiscountType WHERE Title = 'Represētais');
