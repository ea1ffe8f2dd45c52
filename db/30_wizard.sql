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

-- Relief kinds under the titles that the wizard maps the file's reliefs to; 'Neapliekamais minimums' and
-- 'Apgādājamais' are kinds 1 and 2 of db/12_win_seed.sql.
INSERT INTO PartnerChairIncomeTaxDiscountType (TypeID, Title, Amount) VALUES
  (9, 'I., II. gr. invalīds', 154.00), (10, 'III. gr. invalīds', 120.00), (11, 'Pretošanās kustības dalībnieks', 154.00), (12, 'Represētais', 154.00);
