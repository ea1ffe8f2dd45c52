-- Seed data for the Lorlarex.Win dialogs: a small company "Paraugs".

-- A second login that is no administrator of the program (the shared settings are read-only for it).
CREATE USER IF NOT EXISTS 'anna'@'localhost' IDENTIFIED BY 'anna';
CREATE USER IF NOT EXISTS 'anna'@'127.0.0.1' IDENTIFIED BY 'anna';
SET @grant = CONCAT('GRANT ALL PRIVILEGES ON `', DATABASE(), '`.* TO ''anna''@''localhost''');
PREPARE s FROM @grant; EXECUTE s; DEALLOCATE PREPARE s;
SET @grant = CONCAT('GRANT ALL PRIVILEGES ON `', DATABASE(), '`.* TO ''anna''@''127.0.0.1''');
PREPARE s FROM @grant; EXECUTE s; DEALLOCATE PREPARE s;

INSERT INTO tjdUsers (UserID, LoginName, IsAdmin) VALUES
(1, 'lorlarex', 1),
(2, 'anna', 0);

-- Countries 1 to 4 (Latvia is 1) are the model seed's.
INSERT INTO Country (CountryID, CountryCode, CountryName) VALUES
(5, 'AT', 'Austrija'), (6, 'DE', 'Vācija'), (8, 'FI', 'Somija'), (9, 'PL', 'Polija'), (10, 'SE', 'Zviedrija');

INSERT INTO Bank (BankCode, BankName) VALUES
('HABALV22', 'Swedbank AS'), ('UNLALV2X', 'AS SEB banka'), ('RIKOLV2X', 'AS Luminor Bank'), ('PARXLV22', 'AS Citadele banka');

INSERT INTO Partner (PartnerID, PartnerName, PhysicalPersonFirstName, PhysicalPersonIdentityNo, DefaultChairID, IsEmployee, IsWarehouse, IsCargoCarrier) VALUES
(101, 'Bērziņš', 'Jānis', '010180-10001', 1, 1, 0, 0),
(102, 'Kalniņa', 'Ilze', '020285-10002', 2, 1, 0, 0),
(103, 'Ozola', 'Anna', '030390-10003', 3, 1, 0, 0),
(104, 'Centrālā noliktava', NULL, NULL, NULL, 0, 1, 0),
(105, 'Veikala noliktava', NULL, NULL, NULL, 0, 1, 0),
(106, 'SIA Kravas', NULL, NULL, NULL, 0, 0, 1);

INSERT INTO PartnerChair (ChairID, PartnerID, ChairName) VALUES
(1, 101, 'Valdes loceklis'), (2, 102, 'Galvenā grāmatvede'), (3, 103, 'Grāmatvede');

INSERT INTO PartnerChairIncomeTaxDiscountType (TypeID, Title, Amount) VALUES
(1, 'Neapliekamais minimums', 500.00),
(2, 'Apgādājamais', 250.00),
(3, 'I un II grupas invalīds', 154.00),
(4, 'III grupas invalīds', 120.00),
(5, 'Politiski represētā persona', 154.00),
(6, 'Politiski represētā persona (pensionārs)', 154.00),
(7, 'Nacionālās pretošanās kustības dalībnieks', 154.00),
(8, 'Nacionālās pretošanās kustības dalībnieks (pensionārs)', 154.00);

INSERT INTO PartnerChairMaxIncome (IncomeYear, IncomeAmount) VALUES (2023, 78100.00), (2024, 78100.00);

INSERT INTO PartnerTypeTaxSocial (TypeID, Title, EmployeeRate, EmployerRate) VALUES
(1, 'Darba ņēmējs', 10.50, 23.59),
(2, 'Pensionārs vai III grupas invalīds', 9.50, 21.23),
(3, 'Pensijas vecumu sasniedzis', 9.50, 21.23),
(4, 'Ieslodzītais', 10.50, 23.59),
(5, 'Ieslodzītais (pensionārs)', 9.50, 21.23),
(6, 'Valdes loceklis', 10.50, 23.59),
(7, 'Valdes loceklis (pensionārs)', 9.50, 21.23);

INSERT INTO tjdDatabasePublicVatNo (CountryID, VatNo, IsDefault) VALUES (1, '40003123456', 1);
INSERT INTO tjdDatabasePublicNaceCode (NaceCode, NaceCodeName, IsDefault) VALUES
('69.20', 'Grāmatvedības, uzskaites, revīzijas pakalpojumi', 1), ('62.01', 'Datorprogrammēšana', 0);

INSERT INTO StoreDocTradeType (StoreDocTradeTypeID, TypeName) VALUES (1, 'Pavadzīme'), (2, 'Kokmateriālu pavadzīme'), (3, 'Degvielas pavadzīme');
INSERT INTO ProductPriceType (TypeID, TypeName) VALUES (1, 'Mazumtirdzniecības cena'), (2, 'Vairumtirdzniecības cena');

INSERT INTO StoreDoc (StoreDocID, DocStatus) VALUES (1, 0), (2, 1), (3, 2);
INSERT INTO StoreDocLine (StoreDocID, Quantity, ReservedQuantity) VALUES (1, 5, 0), (2, 3, 3), (3, 2, 2);

-- Shared settings: one row per DataID; Description holds the text, Value the same value when it is a whole number.
INSERT INTO tjdDatabasePublicData (DataID, Value, Description, AllowNull) VALUES
(3, NULL, 'EUR', 0),-- default currency
(1, NULL, 'Paraugs 2024', 0),-- txtDataName
(2, NULL, '', 1),-- dteBlockDate
(6, NULL, 'SIA "Paraugs"', 0),-- txtCompanyName
(41, NULL, 'Rīga', 1),-- txtLegalCity
(100, NULL, 'HABALV22', 1),-- cboBankCode
(101, NULL, 'Swedbank AS', 1),-- cboBankName
(102, -1, '-1', 1),-- chkResident
(103, 0, '0', 1),-- chkVATNoPayer
(104, NULL, '', 1),-- dteDisposalDate
(105, 90581, '90581', 1),-- dteFoundationDate
(106, NULL, '', 1),-- dteMUNpayer
(107, NULL, '', 1),-- dteStopMUNpayer
(108, NULL, 'LV80BANK0000435195001', 1),-- txtAccountNr
(109, NULL, '4751000000001', 1),-- txtCompanyGLN
(110, NULL, '40003123456', 0),-- txtCompanyRegNr
(111, NULL, 'Brīvības iela 1', 1),-- txtLegalAdress
(112, NULL, 'Latvija', 1),-- txtLegalCountry
(113, NULL, 'birojs@paraugs.lv', 1),-- txtLegalEmail
(114, NULL, 'LV-1010', 1),-- txtLegalPostalCode
(115, NULL, 'Rīga', 1),-- txtLegalRegion
(116, NULL, 'janis@paraugs.lv', 1),-- txtManagerEmail
(117, NULL, 'Valdes loceklis', 1),-- txtManagerJob
(118, NULL, 'Jānis', 1),-- txtManagerName
(119, NULL, '+371 67000001', 1),-- txtManagerPhone
(120, NULL, 'Bērziņš', 1),-- txtManagerSurname
(121, NULL, 'ilze@paraugs.lv', 1),-- txtResponsibleEmail
(122, NULL, 'Galvenā grāmatvede', 1),-- txtResponsibleJob
(123, NULL, 'Ilze', 1),-- txtResponsibleName
(124, NULL, '+371 67000002', 1),-- txtResponsiblePhone
(125, NULL, 'Kalniņa', 1),-- txtResponsibleSurname
(126, NULL, 'Rīgas pilsēta', 1),-- txtVIDteritoryName
(127, 2, '2', 1),-- cboDecimalPlace
(128, 0, '0', 1),-- chkCreditLimit
(129, 0, '0', 1),-- chkFuelInventory
(130, 0, '0', 1),-- chkIncludeVATPayment
(131, 0, '0', 1),-- chkIncludeVATStandard
(132, 0, '0', 1),-- chkTimberInventory
(133, 0, '0', 1),-- chkTimberShowSum
(134, 1, '1', 1),-- lokDefaultDocumentType
(135, 0, '0', 1),-- lokItemReservation
(136, 30, '30', 1),-- txtPaymentTerm
(137, 0, '0', 1),-- txtPriceMark
(138, 0, '0', 1),-- chkAutomaticAccDebtPayment
(139, 0, '0', 1),-- chkAutomaticCalculateFinDocSum
(140, 0, '0', 1),-- chkBalanceProfitRoundSums
(141, 0, '0', 1),-- chkCashRegOrderIncludeFisPersPassData
(142, 0, '0', 1),-- chkCashRegOrderPrintSumExpand
(143, 0, '0', 1),-- chkCostWarrantPrintSumWords
(144, 0, '0', 1),-- chkDebtCalcWithCreditLimit
(145, 0, '0', 1),-- chkRegisterChangesInLockedFinDoc
(146, 0, '0', 1),-- chkRevenueWarrantPrintSumWords
(147, 0, '0', 1),-- chkRevenueWarrantPrintWithReceipt
(148, 0, '0', 1),-- chkRouteSignEveryDayRoute
(149, 0, '0', 1),-- chkTaskPaymentsShowBudgPosPayment
(150, 0, '0', 1),-- lokCashRegisterBankSpareEur
(151, 0, '0', 1),-- lokCloseFinDoc1
(152, 0, '0', 1),-- lokCloseFinDoc2
(153, 0, '0', 1),-- lokCommisionPayer
(154, 0, '0', 1),-- lokDebtCalculation
(155, 12, '12', 1),-- lokFinYearFinalMonth
(156, 1, '1', 1),-- lokFinanceReportPeriod
(157, 2, '2', 1),-- lokMonitorPayments
(158, 0, '0', 1),-- txtDebtDeletionTerm
(159, 0, '0', 1),-- txtDebtorRegistryIncludeFrom
(160, 0, '0', 1),-- txtIncludePartnerTotalSum
(161, 0, '0', 1),-- txtSumNotToExceed
(162, 0, '0', 1),-- chkBlockPreviousMonthAdvanceList
(163, 0, '0', 1),-- chkBlockPreviousMonthSalaryList
(164, 0, '0', 1),-- chkCalculateBusinessStateFee
(165, 0, '0', 1),-- chkConcealTimesheetNotification
(166, 0, '0', 1),-- chkHolidayNoPayment
(167, 0, '0', 1),-- chkIncludeCalendarDays
(168, 0, '0', 1),-- chkIncludeDeduction
(169, 0, '0', 1),-- chkIncludeHolidayDays
(170, 0, '0', 1),-- chkIncludeHolidayMoney
(171, 0, '0', 1),-- chkIncludePremium
(172, 0, '0', 1),-- chkIncludeSalary
(173, 0, '0', 1),-- chkIncludeWorkedDays
(174, 0, '0', 1),-- chkSalaryListIncludeWorking
(175, 1, '1', 1),-- lokAllVSA
(176, 6, '6', 1),-- lokBoardMembers
(177, 7, '7', 1),-- lokBoardMembersSeniors
(178, 1, '1', 1),-- lokEmployeeSalartyListSort
(179, 1, '1', 1),-- lokHourlyRate
(180, 1, '1', 1),-- lokMonthlySalary
(181, 2, '2', 1),-- lokPieceJobbing
(182, 4, '4', 1),-- lokPrisoners
(183, 5, '5', 1),-- lokPrisonersSeniors
(184, 1, '1', 1),-- lokSalaryCalculation
(185, 1, '1', 1),-- lokSalaryGetsPaid
(186, 3, '3', 1),-- lokSeniors
(187, 2, '2', 1),-- lokSeniorsOr3Disabled
(188, NULL, '700.00', 1),-- txtMinimalSalary
(189, 20, '20', 1),-- txtPersonIncomeTaxRate
(190, 10, '10', 1),-- txtSalaryPayoutDate
(191, NULL, '0.36', 1),-- txtStateFee
(192, 0, '0', 1),-- chkFitekUse
(193, 0, '0', 1),-- chkOmnivaUse
(194, 4, '4', 1),-- lokOmnivaPurchase
(195, 4, '4', 1),-- lokOmnivaSale
(196, NULL, '', 1),-- txtFitekAddress
(197, NULL, '', 1),-- txtFitekPassword
(198, NULL, '', 1),-- txtOmnivaAddress
(199, NULL, '', 1),-- txtOmnivaCode
(200, NULL, '', 1),-- cboJob1Member
(201, NULL, '', 1),-- cboJob2Member
(202, NULL, '', 1),-- cboJob3Member
(203, NULL, '', 1),-- cboJob4Member
(204, NULL, '', 1),-- cboJob5Member
(205, NULL, '', 1),-- cboJobChairman
(206, NULL, '', 1),-- cboName1Member
(207, NULL, '', 1),-- cboName2Member
(208, NULL, '', 1),-- cboName3Member
(209, NULL, '', 1),-- cboName4Member
(210, NULL, '', 1),-- cboName5Member
(211, NULL, '', 1),-- cboNameChairman
(212, 0, '0', 1),-- chkAdditionalUnit
(213, 0, '0', 1),-- chkTurningOffFixedAssets
(214, 0, '0', 1),-- chkUseElectronicCashRegister
(215, 0, '0', 1),-- chkWarnMultiplePartnerInput
(216, 1, '1', 1),-- lokDefaultCountryAdressBook
(217, 1, '1', 1),-- lokFinanceDepreciation
(218, 1, '1', 1),-- lokPrintReceipt
(219, 1, '1', 1),-- lokSumInWords
(220, NULL, '0.00', 1),-- txtCategorySpareTaxValue
(700, NULL, 'Uzņēmumu', 1),-- cboAccountPlan
(701, -1, '-1', 1),-- chkInstSectorCode
(702, 0, '0', 1),-- chkDepartment
(703, -1, '-1', 1),-- chkFundingTarget
(704, 0, '0', 1);-- chkInOutClassifCode

-- User defaults (UserID 0), copied for a user who has no value of his own.
INSERT INTO tjdDatabaseUserData (UserID, DataID, Value) VALUES
(0, 50, 'Anna'),-- txtUserName
(0, 51, 'Ozola'),-- txtUserSurname
(0, 52, '+371 67000003'),-- txtUserPhone
(0, 53, 'anna@paraugs.lv'),-- txtUserEmail
(0, 54, 'Grāmatvede'),-- txtUserJob
(0, 55, 'UVSkin'),-- cboUserFormSkin
(0, 500, '0'),-- chkUserChangeCondition
(0, 501, '0'),-- chkUserDeliveryDateEqualsDocumentDate
(0, 502, '0'),-- chkUserPaymentIncludeSumEur
(0, 503, '0'),-- chkUserShowComplectItem
(0, 504, '0'),-- chkUserShowDeliveryDate
(0, 505, '0'),-- chkUserShowEurTotal
(0, 506, '0'),-- chkUserStoreDocEmailEInvoice
(0, 507, '0'),-- chkUserStoreDocSendEmail
(0, 508, '1'),-- lokUserCatalogPriceDocumentPrice
(0, 509, '106'),-- lokUserDefaultCargoCarrier
(0, 510, '1'),-- lokUserDefaultPriceType
(0, 511, '0'),-- lokUserDefaultSumCalculateFrom
(0, 512, '104'),-- lokUserDefaultWarehouse
(0, 513, '1'),-- lokUserItemChoiseAfter
(0, 514, '1'),-- lokUserItemChoiseApply
(0, 515, '1'),-- lokUserItemChoiseOffer
(0, 516, '1'),-- lokUserPrintBill
(0, 517, '1'),-- lokUserPrintOtherDocument
(0, 518, '1'),-- lokUserPrintSellingStoreDoc
(0, 519, '0.00'),-- txtUserDateShiftHor
(0, 520, '0.00'),-- txtUserDateShiftVer
(0, 521, '0.00'),-- txtUserInformationShiftStandard
(0, 522, ''),-- txtUserManagerNameSurname
(0, 523, ''),-- txtUserStoreDocEmailBodyFile
(0, 524, ''),-- txtUserStoreDocEmailSentOnBehalfOfName
(0, 525, ''),-- txtUserStoreDocEmailSubject
(0, 526, ''),-- txtUserStoreDocEmailTemplateFile
(0, 527, ''),-- txtUserStoreDocEmailTmpDir
(0, 528, ''),-- txtUserTransactionType
(0, 529, ''),-- txtUserTransportRegNr
(0, 530, '1'),-- cboUserPrintPaymentExampleCount
(0, 531, '0'),-- lokUserOpenBankReport
(0, 532, '0'),-- chkUserExpandTimesheetCalculation
(0, 533, '0'),-- chkUserShowActualWorktime
(0, 534, '0'),-- chkUserShowDayHours
(0, 535, '0'),-- chkUserShowNightHours
(0, 536, '0'),-- chkUserShowPlannedWorktime
(0, 537, '0'),-- chkUserShowWorktimeCalendarExpanded
(0, 538, '0'),-- chkUserUseEAddress
(0, 539, '0'),-- chkUserUseTelemaEdiConn
(0, 540, '0'),-- chkUserUseTelemaEdiConnRest
(0, 541, ''),-- txtUserApiKeyTelema
(0, 542, ''),-- txtUserApiUrlTelema
(0, 543, ''),-- txtUserCertPasswordTelema
(0, 544, ''),-- txtUserCertPathTelema
(0, 545, ''),-- txtUserChannelIdTelema
(0, 546, ''),-- txtUserEAddressAddress
(0, 547, ''),-- txtUserEAddressThumbprint
(0, 548, ''),-- txtUserEAddressUrl
(0, 549, ''),-- txtUserNameTelema
(0, 550, ''),-- txtUserPasswordTelema
(0, 551, ''),-- txtUserServiceURLTelema
(0, 552, '0'),-- chkUserHighlightColor
(0, 553, '0'),-- chkUserSaveLastCriteria
(0, 554, '0'),-- chkUserShowGoToSupport
(0, 555, '0'),-- chkUserShowMainform
(0, 556, '0'),-- chkUserTextTemplateShowCode
(0, 557, '1'),-- lokUserCurrencyCanBeUsed
(0, 558, '0'),-- lokUserDocumentReport
(0, 559, '0'),-- lokUserRibbonSum
(0, 560, ''),-- txtUserSebBankCert
(0, 561, ''),-- txtUserSebClientId
(0, 562, ''),-- txtUserSebErpCert
(0, 563, ''),-- txtUserSebKey
(0, 564, ''),-- txtUserSwedBankCert
(0, 565, '');-- txtUserSwedErpCert
