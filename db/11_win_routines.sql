-- Routines that the Lorlarex.Win dialogs call through DbSession.
DELIMITER //

-- Recounts the stock reservation of store document lines (@StoreDocID 0: every document) after
-- the reservation setting (DataID 135) changed: 0 reserves from confirmed or posted documents,
-- -1 also from entered ones.
CREATE PROCEDURE StoreDocRepair(IN StoreDocID INT)
BEGIN
  DECLARE reservationMode INT DEFAULT 0;
  SELECT COALESCE(Value, 0) INTO reservationMode FROM tjdDatabasePublicData WHERE DataID = 135;
  UPDATE StoreDocLine l JOIN StoreDoc d ON d.StoreDocID = l.StoreDocID
     SET l.ReservedQuantity = CASE WHEN d.DocStatus >= CASE WHEN reservationMode = -1 THEN 0 ELSE 1 END
                                   THEN l.Quantity ELSE 0 END
   WHERE StoreDocID = 0 OR d.StoreDocID = StoreDocID;
END//

-- Locks the financial documents dated on or before the block date (DataID 2, days since
-- 1753-01-01) and unlocks the later ones; no block date unlocks all.
CREATE PROCEDURE DatabasePublicData_RefreshDataLock()
BEGIN
  DECLARE blockDays INT DEFAULT NULL;
  SELECT Value INTO blockDays FROM tjdDatabasePublicData WHERE DataID = 2;
  UPDATE FinancialDoc
     SET IsLocked = CASE WHEN blockDays IS NOT NULL AND FinancialDocDate < DATE_ADD('1753-01-01', INTERVAL blockDays + 1 DAY) THEN 1 ELSE 0 END;
END//

-- Stores one relief of the relief import for a chair: a relief of the same chair, kind, start and
-- dependant is updated, any other is added. Dates come as the file's text (yyyy-MM-dd...).
CREATE PROCEDURE ProcessEmployeeIncomeDiscount(IN RegNo VARCHAR(50), IN IssueDate VARCHAR(30), IN DateFrom VARCHAR(30),
  IN DateTo VARCHAR(30), IN DependentName VARCHAR(200), IN PartnerID INT, IN ChairID INT, IN TypeID INT)
proc: BEGIN
  DECLARE dFrom DATE DEFAULT CAST(NULLIF(LEFT(DateFrom, 10), '') AS DATE);
  DECLARE dTo DATE DEFAULT CAST(NULLIF(LEFT(DateTo, 10), '') AS DATE);
  DECLARE dIssue DATE DEFAULT CAST(NULLIF(LEFT(IssueDate, 10), '') AS DATE);
  DECLARE existingID INT DEFAULT NULL;
  -- TypeID -2 is a pension kind with no relief kind (step 2 of the wizard marks it so): no relief row.
  IF TypeID = -2 THEN LEAVE proc; END IF;
  SELECT MIN(d.DiscountID) INTO existingID FROM PartnerChairIncomeTaxDiscount d
   WHERE d.ChairID = ChairID AND d.TypeID = TypeID AND d.DateFrom <=> dFrom AND COALESCE(d.DependentName, '') = COALESCE(DependentName, '');
  IF existingID IS NULL THEN
    INSERT INTO PartnerChairIncomeTaxDiscount (PartnerID, ChairID, TypeID, RegNo, IssueDate, DateFrom, DateTo, DependentName)
    VALUES (PartnerID, ChairID, TypeID, RegNo, dIssue, dFrom, dTo, NULLIF(DependentName, ''));
  ELSE
    UPDATE PartnerChairIncomeTaxDiscount SET RegNo = RegNo, IssueDate = dIssue, DateTo = dTo WHERE DiscountID = existingID;
  END IF;
END//

DELIMITER ;
