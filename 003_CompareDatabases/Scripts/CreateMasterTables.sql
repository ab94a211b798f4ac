-- The tables of Lorrania.BusinessObjects' LINQ to SQL mapping (011), created in DRAMETEC_Master;
-- 003 DatabaseUpdater then brings the user's database to the same schema.
USE [DRAMETEC_Master]

IF OBJECT_ID(N'dbo.Account', N'U') IS NULL
CREATE TABLE [dbo].[Account] (
	[AccountPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Account] PRIMARY KEY ([AccountPK])
)

IF OBJECT_ID(N'dbo.AccountGroup', N'U') IS NULL
CREATE TABLE [dbo].[AccountGroup] (
	[AccountGroupPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_AccountGroup] PRIMARY KEY ([AccountGroupPK])
)

IF OBJECT_ID(N'dbo.AccountingMethod', N'U') IS NULL
CREATE TABLE [dbo].[AccountingMethod] (
	[AccountingMethodPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_AccountingMethod] PRIMARY KEY ([AccountingMethodPK])
)

IF OBJECT_ID(N'dbo.ActivityLog', N'U') IS NULL
CREATE TABLE [dbo].[ActivityLog] (
	[ActivityLogPK] Int NOT NULL IDENTITY,
	[ActivityLogTypeFK] Int,
	[UserFK] Int,
	[ItemFK] Int,
	[InvoiceFK] Int,
	[InvoiceLineFK] Int,
	[ManifestFK] Int,
	[ManifestLineFK] Int,
	[PurchaseOrderRequestFK] Int,
	[QuoteFK] Int,
	[PurchaseOrderFK] Int,
	[PurchaseOrderLineFK] Int,
	[PurchaseOrderReceivingFK] Int,
	[PurchaseOrderReceivingLineFK] Int,
	[PurchaseRFQFK] Int,
	[PurchaseRFQLineFK] Int,
	[RequestForQuoteFK] Int,
	[RouterFK] Int,
	[SalesOrderFK] Int,
	[SalesOrderLineFK] Int,
	[WorkOrderFK] Int,
	[WorkOrderNestFK] Int,
	[WorkOrderProgramFK] Int,
	[CustomerPaymentFK] Int,
	[CustomerPaymentApplyFK] Int,
	[CustomerDepositFK] Int,
	[CustomerDepositLineFK] Int,
	[GeneralJournalEntryFK] Int,
	[GeneralJournalEntryLineFK] Int,
	[BillPaymentFK] Int,
	[BillPaymentApplyFK] Int,
	[BillPaymentCheckFK] Int,
	[DateStamp] DateTime,
	[NumberRefernce] NVarChar(50),
	[OldVal] NVarChar(200),
	[NewVal] NVarChar(200),
	[Comment] NVarChar(200),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ActivityLog] PRIMARY KEY ([ActivityLogPK])
)

IF OBJECT_ID(N'dbo.ActivityLogType', N'U') IS NULL
CREATE TABLE [dbo].[ActivityLogType] (
	[ActivityLogTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ActivityLogType] PRIMARY KEY ([ActivityLogTypePK])
)

IF OBJECT_ID(N'dbo.Address', N'U') IS NULL
CREATE TABLE [dbo].[Address] (
	[AddressPK] Int NOT NULL IDENTITY,
	[PartyFK] Int,
	[DivisionFK] Int,
	[RegionFK] Int,
	[SalesTax1TypeFK] Int,
	[SalesTax2TypeFK] Int,
	[SalesTax3TypeFK] Int,
	[SalesTax4TypeFK] Int,
	[AddressTypeFK] Int,
	[StateFK] Int,
	[CountryFK] Int,
	[SalesTax1FK] Int,
	[SalesTax2FK] Int,
	[SalesTax3FK] Int,
	[SalesTax4FK] Int,
	[City] NVarChar(100),
	[Address1] NVarChar(100),
	[Address2] NVarChar(100),
	[ZipCode] NVarChar(100),
	[AddressAlt] NVarChar(100),
	[Name] NVarChar(100),
	[DefaultShipping] Bit NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Address] PRIMARY KEY ([AddressPK])
)

IF OBJECT_ID(N'dbo.AddressType', N'U') IS NULL
CREATE TABLE [dbo].[AddressType] (
	[AddressTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20) NOT NULL,
	[Description] NVarChar(100) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_AddressType] PRIMARY KEY ([AddressTypePK])
)

IF OBJECT_ID(N'dbo.ApplicationType', N'U') IS NULL
CREATE TABLE [dbo].[ApplicationType] (
	[ApplicationTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[Program] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ApplicationType] PRIMARY KEY ([ApplicationTypePK])
)

IF OBJECT_ID(N'dbo.BillPayment', N'U') IS NULL
CREATE TABLE [dbo].[BillPayment] (
	[BillPaymentPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[PaymentMethodFK] Int,
	[PayFromAccountFK] Int,
	[BillPaymentStatusFK] Int,
	[BillPaymentNumber] Int,
	[CreateDate] DateTime,
	[PostDate] DateTime,
	[PaymentAmount] Decimal(17,5),
	[ReferenceNumber] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_BillPayment] PRIMARY KEY ([BillPaymentPK])
)

IF OBJECT_ID(N'dbo.BillPaymentApply', N'U') IS NULL
CREATE TABLE [dbo].[BillPaymentApply] (
	[BillPaymentApplyPK] Int NOT NULL IDENTITY,
	[BillPaymentFK] Int,
	[BillPaymentCheckFK] Int,
	[SupplierAgingFK] Int,
	[ExpenseAccountFK] Int,
	[DiscountAccountFK] Int,
	[CustomerFK] Int,
	[PaymentAmount] Decimal(17,5),
	[DiscountAmount] Decimal(17,5),
	[DiscountDate] DateTime,
	[CreditAmount] Decimal(17,5),
	[Memo] NVarChar(100),
	[Void] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_BillPaymentApply] PRIMARY KEY ([BillPaymentApplyPK])
)

IF OBJECT_ID(N'dbo.BillPaymentApplyCredit', N'U') IS NULL
CREATE TABLE [dbo].[BillPaymentApplyCredit] (
	[BillPaymentApplyCreditPK] Int NOT NULL IDENTITY,
	[BillPaymentApplyFK] Int,
	[CreditSupplierAgingFK] Int,
	[CreditAmount] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_BillPaymentApplyCredit] PRIMARY KEY ([BillPaymentApplyCreditPK])
)

IF OBJECT_ID(N'dbo.BillPaymentCheck', N'U') IS NULL
CREATE TABLE [dbo].[BillPaymentCheck] (
	[BillPaymentCheckPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[PayFromAccountFK] Int,
	[PartyFK] Int,
	[BillingAddressFK] Int,
	[UserFK] Int,
	[BillPaymentCheckStatusFK] Int,
	[CheckNumber] Int,
	[CreateDate] DateTime,
	[PostDate] DateTime,
	[Amount] Decimal(17,5),
	[Memo] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_BillPaymentCheck] PRIMARY KEY ([BillPaymentCheckPK])
)

IF OBJECT_ID(N'dbo.BillPaymentCheckStatus', N'U') IS NULL
CREATE TABLE [dbo].[BillPaymentCheckStatus] (
	[BillPaymentCheckStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_BillPaymentCheckStatus] PRIMARY KEY ([BillPaymentCheckStatusPK])
)

IF OBJECT_ID(N'dbo.BillPaymentStatus', N'U') IS NULL
CREATE TABLE [dbo].[BillPaymentStatus] (
	[BillPaymentStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_BillPaymentStatus] PRIMARY KEY ([BillPaymentStatusPK])
)

IF OBJECT_ID(N'dbo.BulletinMessage', N'U') IS NULL
CREATE TABLE [dbo].[BulletinMessage] (
	[BulletinMessagePK] Int NOT NULL IDENTITY,
	[DepartmentFK] Int,
	[UserFK] Int,
	[ShiftFK] Int,
	[Message] Text,
	[PostedDate] DateTime,
	[EndDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_BulletinMessage] PRIMARY KEY ([BulletinMessagePK])
)

IF OBJECT_ID(N'dbo.BulletinMessageFor', N'U') IS NULL
CREATE TABLE [dbo].[BulletinMessageFor] (
	[BulletinMessageForPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[BulletinMessageFK] Int,
	[Enabled] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_BulletinMessageFor] PRIMARY KEY ([BulletinMessageForPK])
)

IF OBJECT_ID(N'dbo.CachedTable', N'U') IS NULL
CREATE TABLE [dbo].[CachedTable] (
	[CachedTablePK] Int NOT NULL,
	[Code] NVarChar(20),
	[CachedTableName] NVarChar(100),
	[LastUpdate] DateTime,
	[Refreshable] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CachedTable] PRIMARY KEY ([CachedTablePK])
)

IF OBJECT_ID(N'dbo.CalculationType', N'U') IS NULL
CREATE TABLE [dbo].[CalculationType] (
	[CalculationTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[ItemTypeFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CalculationType] PRIMARY KEY ([CalculationTypePK])
)

IF OBJECT_ID(N'dbo.CalendarPeriod', N'U') IS NULL
CREATE TABLE [dbo].[CalendarPeriod] (
	[CalenderPeriodPK] Int NOT NULL IDENTITY,
	[Period1] Int,
	[Period10] Int,
	[Period11] Int,
	[Period12] Int,
	[Period13] Int,
	[Period2] Int,
	[Period3] Int,
	[Period4] Int,
	[Period5] Int,
	[Period6] Int,
	[Period7] Int,
	[Period8] Int,
	[Period9] Int,
	[Period14] Int NOT NULL,
	[Period15] Int NOT NULL,
	[Period16] Int NOT NULL,
	[Period17] Int NOT NULL,
	[Period18] Int NOT NULL,
	[Period19] Int NOT NULL,
	[Period20] Int NOT NULL,
	[Period21] Int NOT NULL,
	[Period22] Int NOT NULL,
	[Period23] Int NOT NULL,
	[Period24] Int NOT NULL,
	[Period25] Int NOT NULL,
	[Period26] Int NOT NULL,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CalendarPeriod] PRIMARY KEY ([CalenderPeriodPK])
)

IF OBJECT_ID(N'dbo.CapacityPlanningItem', N'U') IS NULL
CREATE TABLE [dbo].[CapacityPlanningItem] (
	[CapacityPlanningItemPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CapacityPlanningItem] PRIMARY KEY ([CapacityPlanningItemPK])
)

IF OBJECT_ID(N'dbo.CapacityPlanningScheduleCalendar', N'U') IS NULL
CREATE TABLE [dbo].[CapacityPlanningScheduleCalendar] (
	[CapacityPlanningScheduleCalendarPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CapacityPlanningScheduleCalendar] PRIMARY KEY ([CapacityPlanningScheduleCalendarPK])
)

IF OBJECT_ID(N'dbo.CapacityPlanningScheduledItemBillOfMaterial', N'U') IS NULL
CREATE TABLE [dbo].[CapacityPlanningScheduledItemBillOfMaterial] (
	[CapacityPlanningScheduledItemBillOfMaterialPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CapacityPlanningScheduledItemBillOfMaterial] PRIMARY KEY ([CapacityPlanningScheduledItemBillOfMaterialPK])
)

IF OBJECT_ID(N'dbo.CapacityPlanningScheduleItemInventory', N'U') IS NULL
CREATE TABLE [dbo].[CapacityPlanningScheduleItemInventory] (
	[CapacityPlanningScheduleItemInventoryPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CapacityPlanningScheduleItemInventory] PRIMARY KEY ([CapacityPlanningScheduleItemInventoryPK])
)

IF OBJECT_ID(N'dbo.CapacityPlanningScheduleOpenPurchaseOrder', N'U') IS NULL
CREATE TABLE [dbo].[CapacityPlanningScheduleOpenPurchaseOrder] (
	[CapacityPlanningScheduleOpenPurchaseOrderPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CapacityPlanningScheduleOpenPurchaseOrder] PRIMARY KEY ([CapacityPlanningScheduleOpenPurchaseOrderPK])
)

IF OBJECT_ID(N'dbo.CapacityPlanningScheduleOpenWorkOrder', N'U') IS NULL
CREATE TABLE [dbo].[CapacityPlanningScheduleOpenWorkOrder] (
	[CapacityPlanningScheduleOpenWorkOrderPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CapacityPlanningScheduleOpenWorkOrder] PRIMARY KEY ([CapacityPlanningScheduleOpenWorkOrderPK])
)

IF OBJECT_ID(N'dbo.CapacityPlanningScheduleWorkCenter', N'U') IS NULL
CREATE TABLE [dbo].[CapacityPlanningScheduleWorkCenter] (
	[CapacityPlanningScheduleWorkCenterPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CapacityPlanningScheduleWorkCenter] PRIMARY KEY ([CapacityPlanningScheduleWorkCenterPK])
)

IF OBJECT_ID(N'dbo.Catalog', N'U') IS NULL
CREATE TABLE [dbo].[Catalog] (
	[CatalogPK] Int NOT NULL IDENTITY,
	[CatalogTypeFK] Int,
	[OrganizationFK] Int,
	[Name] NVarChar(50),
	[Description] NVarChar(100),
	[Title] NVarChar(50),
	[CreateDate] DateTime,
	[LastUpdateDate] DateTime,
	[EffectiveStartDate] DateTime,
	[EffectiveEndDate] DateTime,
	[ExternalReferenceNumber] NVarChar(30),
	[Viewable] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Catalog] PRIMARY KEY ([CatalogPK])
)

IF OBJECT_ID(N'dbo.CatalogCategory', N'U') IS NULL
CREATE TABLE [dbo].[CatalogCategory] (
	[CatalogCategoryPK] Int NOT NULL IDENTITY,
	[CatalogFK] Int,
	[Name] NVarChar(50) NOT NULL,
	[Description] NVarChar(100),
	[ExternalReferenceNumber] NVarChar(30),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CatalogCategory] PRIMARY KEY ([CatalogCategoryPK])
)

IF OBJECT_ID(N'dbo.CatalogType', N'U') IS NULL
CREATE TABLE [dbo].[CatalogType] (
	[CatalogTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20) NOT NULL,
	[Description] NVarChar(100) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CatalogType] PRIMARY KEY ([CatalogTypePK])
)

IF OBJECT_ID(N'dbo.Cell', N'U') IS NULL
CREATE TABLE [dbo].[Cell] (
	[CellPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[Name] NVarChar(100),
	[Active] Bit NOT NULL,
	[Description] NVarChar(100),
	[Comment] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Cell] PRIMARY KEY ([CellPK])
)

IF OBJECT_ID(N'dbo.CellMachine', N'U') IS NULL
CREATE TABLE [dbo].[CellMachine] (
	[CellMachinePK] Int NOT NULL IDENTITY,
	[MachineFK] Int,
	[CellFK] Int,
	[SequenceNumber] Int NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CellMachine] PRIMARY KEY ([CellMachinePK])
)

IF OBJECT_ID(N'dbo.CertificationType', N'U') IS NULL
CREATE TABLE [dbo].[CertificationType] (
	[CertificationTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CertificationType] PRIMARY KEY ([CertificationTypePK])
)

IF OBJECT_ID(N'dbo.Comment', N'U') IS NULL
CREATE TABLE [dbo].[Comment] (
	[CommentPK] Int NOT NULL IDENTITY,
	[CommentTypeFK] Int,
	[SearchById] NVarChar(100),
	[CommentTitle] NVarChar(250),
	[CommentContent] Text,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Comment] PRIMARY KEY ([CommentPK])
)

IF OBJECT_ID(N'dbo.CommentType', N'U') IS NULL
CREATE TABLE [dbo].[CommentType] (
	[CommentTypePK] Int NOT NULL,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[Name] NChar(10),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CommentType] PRIMARY KEY ([CommentTypePK])
)

IF OBJECT_ID(N'dbo.Commodity', N'U') IS NULL
CREATE TABLE [dbo].[Commodity] (
	[CommodityPK] Int NOT NULL IDENTITY,
	[CostAsOfDate] DateTime NOT NULL,
	[LastUpdate] DateTime NOT NULL,
	[Code] NVarChar(100),
	[Cost] Decimal(17,5),
	[Percentage] Decimal(17,5),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Commodity] PRIMARY KEY ([CommodityPK])
)

IF OBJECT_ID(N'dbo.CompanyBenefit', N'U') IS NULL
CREATE TABLE [dbo].[CompanyBenefit] (
	[CompanyBenefitPK] Int NOT NULL IDENTITY,
	[ContinuesTypeFK] Int,
	[DivisionFK] Int,
	[EligibilityTypeFK] Int,
	[ContinuesNumber] Int,
	[EligibilityNumber] Int,
	[Description] NVarChar(100) NOT NULL,
	[Comment] Text,
	[Notes] Text,
	[LastAccess] rowversion,
	CONSTRAINT [PK_CompanyBenefit] PRIMARY KEY ([CompanyBenefitPK])
)

IF OBJECT_ID(N'dbo.ConfirmingStatement', N'U') IS NULL
CREATE TABLE [dbo].[ConfirmingStatement] (
	[ConfirmingStatementPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ConfirmingStatement] PRIMARY KEY ([ConfirmingStatementPK])
)

IF OBJECT_ID(N'dbo.CorrectiveActionType', N'U') IS NULL
CREATE TABLE [dbo].[CorrectiveActionType] (
	[CorrectiveActionTypePK] Int NOT NULL IDENTITY,
	[Notes] NVarChar(100),
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CorrectiveActionType] PRIMARY KEY ([CorrectiveActionTypePK])
)

IF OBJECT_ID(N'dbo.Country', N'U') IS NULL
CREATE TABLE [dbo].[Country] (
	[CountryPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Country] PRIMARY KEY ([CountryPK])
)

IF OBJECT_ID(N'dbo.CurrencyCode', N'U') IS NULL
CREATE TABLE [dbo].[CurrencyCode] (
	[CurrencyCodePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[ConversionFactorHome] Decimal(17,5),
	[ConversionFactorForeign] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CurrencyCode] PRIMARY KEY ([CurrencyCodePK])
)

IF OBJECT_ID(N'dbo.CustomerAging', N'U') IS NULL
CREATE TABLE [dbo].[CustomerAging] (
	[CustomerAgingPK] Int NOT NULL IDENTITY,
	[CustomerFK] Int,
	[DivisionFK] Int,
	[InvoiceFK] Int,
	[TermFK] Int,
	[GeneralJournalEntryLineFK] Int,
	[Paid] Bit,
	[CustomerName] NVarChar(50),
	[PurchaseOrderNumber] NVarChar(50),
	[DateStamp] DateTime,
	[DiscountDate] DateTime,
	[DueDate] DateTime,
	[PromiseDate] DateTime,
	[ShipDate] DateTime,
	[GrossAmount] Decimal(17,5),
	[NetAmount] Decimal(17,5),
	[DiscountAmount] Decimal(17,5),
	[AppliedAmount] Decimal(17,5),
	[ReceivedAmount] Decimal(17,5),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CustomerAging] PRIMARY KEY ([CustomerAgingPK])
)

IF OBJECT_ID(N'dbo.CustomerDeposit', N'U') IS NULL
CREATE TABLE [dbo].[CustomerDeposit] (
	[CustomerDepositPK] Int NOT NULL IDENTITY,
	[CashBackAccountFK] Int,
	[DepositToAccountFK] Int,
	[CustomerDepositStatusFK] Int,
	[CreateDate] DateTime,
	[PostDate] DateTime,
	[DepositAmount] Decimal(17,5),
	[CashBackAmount] Decimal(17,5),
	[CashBackMemo] NVarChar(100),
	[Memo] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CustomerDeposit] PRIMARY KEY ([CustomerDepositPK])
)

IF OBJECT_ID(N'dbo.CustomerDepositLine', N'U') IS NULL
CREATE TABLE [dbo].[CustomerDepositLine] (
	[CustomerDepositLinePK] Int NOT NULL IDENTITY,
	[CustomerDepositFK] Int,
	[CustomerPaymentFK] Int,
	[CustomerFK] Int,
	[FromAccountFK] Int,
	[PaymentMethodFK] Int,
	[Amount] Decimal(17,5),
	[ReferenceNumber] NVarChar(100),
	[Memo] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CustomerDepositLine] PRIMARY KEY ([CustomerDepositLinePK])
)

IF OBJECT_ID(N'dbo.CustomerDepositStatus', N'U') IS NULL
CREATE TABLE [dbo].[CustomerDepositStatus] (
	[CustomerDepositStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CustomerDepositStatus] PRIMARY KEY ([CustomerDepositStatusPK])
)

IF OBJECT_ID(N'dbo.CustomerGroup', N'U') IS NULL
CREATE TABLE [dbo].[CustomerGroup] (
	[CustomerGroupPK] Int NOT NULL IDENTITY,
	[Description] NVarChar(100),
	[Code] NVarChar(50),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CustomerGroup] PRIMARY KEY ([CustomerGroupPK])
)

IF OBJECT_ID(N'dbo.CustomerPayment', N'U') IS NULL
CREATE TABLE [dbo].[CustomerPayment] (
	[CustomerPaymentPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[CustomerFK] Int,
	[CustomerPaymentTypeFK] Int,
	[PaymentMethodFK] Int,
	[DepositToAccountFK] Int,
	[CustomerPaymentStatusFK] Int,
	[CustomerPaymentNumber] Int,
	[Deposited] Bit,
	[CreateDate] DateTime,
	[PostDate] DateTime,
	[Amount] Decimal(17,5),
	[ReferenceNumber] NVarChar(100),
	[CardNumber] NVarChar(30),
	[ExpirationDate] NVarChar(5),
	[Memo] NVarChar(100),
	[LastAccess] rowversion,
	[AppliedAmount] Decimal(17,5),
	CONSTRAINT [PK_CustomerPayment] PRIMARY KEY ([CustomerPaymentPK])
)

IF OBJECT_ID(N'dbo.CustomerPaymentApply', N'U') IS NULL
CREATE TABLE [dbo].[CustomerPaymentApply] (
	[CustomerPaymentApplyPK] Int NOT NULL IDENTITY,
	[CustomerPaymentFK] Int,
	[CustomerAgingFK] Int,
	[DiscountAccountFK] Int,
	[AmountDue] Decimal(17,5),
	[PaymentAmount] Decimal(17,5),
	[DiscountAmount] Decimal(17,5),
	[DiscountDate] DateTime,
	[CreditAmount] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CustomerPaymentApply] PRIMARY KEY ([CustomerPaymentApplyPK])
)

IF OBJECT_ID(N'dbo.CustomerPaymentApplyCredit', N'U') IS NULL
CREATE TABLE [dbo].[CustomerPaymentApplyCredit] (
	[CustomerPaymentApplyCreditPK] Int NOT NULL IDENTITY,
	[CustomerPaymentApplyFK] Int,
	[CreditCustomerPaymentFK] Int,
	[CreditAmount] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CustomerPaymentApplyCredit] PRIMARY KEY ([CustomerPaymentApplyCreditPK])
)

IF OBJECT_ID(N'dbo.CustomerPaymentStatus', N'U') IS NULL
CREATE TABLE [dbo].[CustomerPaymentStatus] (
	[CustomerPaymentStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CustomerPaymentStatus] PRIMARY KEY ([CustomerPaymentStatusPK])
)

IF OBJECT_ID(N'dbo.CustomerPaymentType', N'U') IS NULL
CREATE TABLE [dbo].[CustomerPaymentType] (
	[CustomerPaymentTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CustomerPaymentType] PRIMARY KEY ([CustomerPaymentTypePK])
)

IF OBJECT_ID(N'dbo.CycleType', N'U') IS NULL
CREATE TABLE [dbo].[CycleType] (
	[CycleTypePK] Int NOT NULL,
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_CycleType] PRIMARY KEY ([CycleTypePK])
)

IF OBJECT_ID(N'dbo.DaysOff', N'U') IS NULL
CREATE TABLE [dbo].[DaysOff] (
	[DaysOffPK] Int NOT NULL IDENTITY,
	[Name] NVarChar(50) NOT NULL,
	[Date] DateTime NOT NULL,
	[Yearly] Bit NOT NULL,
	[CreditHours] Float,
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_DaysOff] PRIMARY KEY ([DaysOffPK])
)

IF OBJECT_ID(N'dbo.DaysOffDivision', N'U') IS NULL
CREATE TABLE [dbo].[DaysOffDivision] (
	[DaysOffDivisionPK] Int NOT NULL IDENTITY,
	[DaysOffFK] Int,
	[DivisionFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_DaysOffDivision] PRIMARY KEY ([DaysOffDivisionPK])
)

IF OBJECT_ID(N'dbo.DefaultPropertyValue', N'U') IS NULL
CREATE TABLE [dbo].[DefaultPropertyValue] (
	[DefaultPropertyValuePK] Int NOT NULL IDENTITY,
	[ObjectName] NVarChar(MAX),
	[PropertyName] NVarChar(MAX),
	[DefaultValue] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_DefaultPropertyValue] PRIMARY KEY ([DefaultPropertyValuePK])
)

IF OBJECT_ID(N'dbo.Department', N'U') IS NULL
CREATE TABLE [dbo].[Department] (
	[DepartmentPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[Code] NVarChar(20),
	[Name] NVarChar(50) NOT NULL,
	[Leader] NVarChar(50),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Department] PRIMARY KEY ([DepartmentPK])
)

IF OBJECT_ID(N'dbo.Discount', N'U') IS NULL
CREATE TABLE [dbo].[Discount] (
	[DiscountPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[DiscountPercentage] Decimal(18,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Discount] PRIMARY KEY ([DiscountPK])
)

IF OBJECT_ID(N'dbo.DispositionType', N'U') IS NULL
CREATE TABLE [dbo].[DispositionType] (
	[DispositionTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[Notes] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_DispositionType] PRIMARY KEY ([DispositionTypePK])
)

IF OBJECT_ID(N'dbo.Division', N'U') IS NULL
CREATE TABLE [dbo].[Division] (
	[DivisionPK] Int NOT NULL IDENTITY,
	[DivisionParameterFK] Int,
	[OrganizationFK] Int,
	[Name] NVarChar(50) NOT NULL,
	[Phone] NVarChar(20),
	[Fax] NVarChar(20),
	[Enabled] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Division] PRIMARY KEY ([DivisionPK])
)

IF OBJECT_ID(N'dbo.DivisionParameter', N'U') IS NULL
CREATE TABLE [dbo].[DivisionParameter] (
	[DivisionParameterPK] Int NOT NULL IDENTITY,
	[HardwareCalculationTypeFK] Int,
	[KitCalculationTypeFK] Int,
	[MaterialCalculationTypeFK] Int,
	[MiscellaneousCalculationTypeFK] Int,
	[OutsideProcessingCalculationTypeFK] Int,
	[StandardCalculationTypeFK] Int,
	[KitComponentsShowTypeFK] Int,
	[AccountsPayableAccountFK] Int,
	[AccountsReceivableTradeAccountFK] Int,
	[CashAccountFK] Int,
	[CommissionAccruedAccountFK] Int,
	[CommissionExpenseAccountFK] Int,
	[FreightAccountFK] Int,
	[HardwareAccountFK] Int,
	[MaterialAccountFK] Int,
	[OutsideProcessingAccountFK] Int,
	[PurchaseGeneralLedgerAccountFK] Int,
	[RevenueGeneralLedgerAccountFK] Int,
	[SalesTax1AccountFK] Int,
	[SalesTax2AccountFK] Int,
	[SalesTax3AccountFK] Int,
	[SalesTax4AccountFK] Int,
	[StandardAccountFK] Int,
	[UndepositedFundsAccountFK] Int,
	[DepositToAccountFK] Int,
	[RetainedEarningsAccountFK] Int,
	[FiscalCalendarFK] Int,
	[LocationFK] Int,
	[CurrencyCodeFK] Int,
	[SalesTaxRoundingTypeFK] Int,
	[AccountingMethodFK] Int,
	[CalendarPeriodFK] Int,
	[PriceTypeFK] Int,
	[QuoteDefaultApprovalByFK] Int,
	[InvoiceAddressFK] Int,
	[PurchaseOrderAddressFK] Int,
	[RequestForQuoteAddressFK] Int,
	[SalesOrderAddressFK] Int,
	[InvoiceImportExportScriptFK] Int,
	[POReceivingImportExportScriptFK] Int,
	[HardwareUnitOfMeasureSetFK] Int,
	[KitUnitOfMeasureSetFK] Int,
	[MaterialUnitOfMeasureSetFK] Int,
	[MiscellaneousUnitOfMeasureSetFK] Int,
	[OutsideProcessingUnitOfMeasureSetFK] Int,
	[StandardUnitOfMeasureSetFK] Int,
	[ItemMaximumResultCount] Int,
	[ExtendedAmountDecimalDigits] Int,
	[QuickBookRegion] Int NOT NULL,
	[ShowAllItemsAcrossDivisions] Bit,
	[UseMarkup] Bit,
	[WorkDayFriday] Bit,
	[WorkDayMonday] Bit,
	[WorkDaySaturday] Bit,
	[WorkDaySunday] Bit,
	[WorkDayThursday] Bit,
	[WorkDayTuesday] Bit,
	[WorkDayWednesday] Bit,
	[AutoCloseWorkOrderCompletions] Bit,
	[QuickBookVersion] Int NOT NULL,
	[SetupChargeInclusiveOfMinimum] Bit,
	[InventoryItem] Bit,
	[AllocationsNormalIssuingExact] Bit,
	[BackFill] Bit,
	[ChangeExpectedReleaseDate] Bit,
	[ChangePromiseDate] Bit,
	[CopyBOMComments] Bit,
	[CopyBOMPrices] Bit,
	[CopyHeaderComments] Bit,
	[CopyOperationComments] Bit,
	[CopyOutsideProcessingPrices] Bit,
	[CopyWorkCenterComments] Bit,
	[DeleteLocationsZeroInventory] Bit,
	[FigureExactUsingPartSize] Bit,
	[FigureRequirementsExact] Bit,
	[GroupInvoicesByPOs] Bit,
	[KeepWorkCenterCommentsOnReplace] Bit,
	[LORRANIASolutionsAccounting] Bit,
	[NegativeInventory] Bit,
	[OneLineItemPerInvoice] Bit,
	[PartyTaxable] Bit,
	[QuickBooksInvoiceExportGeneralLedgerAccount] Bit,
	[QuoteApprovalRequired] Bit,
	[SelectPartyOnStandardItem] Bit,
	[SmtpEnableSSL] Bit,
	[SmtpRequireAuthentication] Bit,
	[DoNotCreateNewLocationOnPostingPurchaseOrderReceiving] Bit,
	[InvoiceMaximumResultCount] Int,
	[PurchaseOrderMaximumResultCount] Int,
	[PurchaseOrderPromiseDateIsBlank] Bit,
	[PurchaseOrderReceiverMaximumResultCount] Int,
	[PurchaseRFQMaximumResultCount] Int,
	[SalesOrderMaximumResultCount] Int,
	[ShowLandedCost] Bit,
	[WorkOrderMaximumResultCount] Int,
	[ExpectReleaseDays] Int,
	[HardwareMarkupPercentage] Decimal(17,5),
	[MaterialMarkupPercentage] Decimal(17,5),
	[OutsideProcessingMarkupPercentage] Decimal(17,5),
	[ProductDays] Int,
	[ProjectedDays] Int,
	[QuickBooksInvoicesToBePrinted] Bit,
	[RestYearlyAccrualAtHireDate] Bit,
	[UseMargin] Bit NOT NULL,
	[CostDecimalDigits] Int NOT NULL,
	[FridayStartTimeMinutes] Int,
	[InventoryQuantityDecimalDigits] Int NOT NULL,
	[MondayStartTimeMinutes] Int,
	[PurchaseQuantityDecimalDigits] Int NOT NULL,
	[QuantityDecimalDigits] Int NOT NULL,
	[SaturdayStartTimeMinutes] Int,
	[SellPriceDecimalDigits] Int NOT NULL,
	[SmtpPort] Int,
	[SundayStartTimeMinutes] Int,
	[ThursdayStartTimeMinutes] Int,
	[TuesdayStartTimeMinutes] Int,
	[WednesdayStarTimeMinutes] Int,
	[CheckNumber] Int,
	[DaysValid] Int,
	[DoNotShowMarkupsOnIndividualBOMItems] Bit,
	[FridayHours] Decimal(17,5),
	[KitMarkupPercentage] Decimal(17,5),
	[MiscellaneousMarkupPercentage] Decimal(17,5),
	[MondayHours] Decimal(17,5),
	[OnDockDaysHardware] Int,
	[OnDockDaysMaterial] Int,
	[OnDockDaysOutsideProcessing] Int,
	[QuickBooksIntegrationReceiving] Bit,
	[SaturdayHours] Decimal(17,5),
	[StandardMarkupPercentage] Decimal(17,5),
	[SundayHours] Decimal(17,5),
	[ThursdayHours] Decimal(17,5),
	[TuesdayHours] Decimal(17,5),
	[UseQuickBookIntegration] Bit,
	[WednesdayHours] Decimal(17,5),
	[SmtpServer] NVarChar(100),
	[SmtpFromEmail] NVarChar(100),
	[SmtpPassword] NVarChar(100),
	[SmtpUserName] NVarChar(100),
	[Delivery] NVarChar(100),
	[FreightOnBoard] NVarChar(100),
	[PrepaidOrCollection] NVarChar(100),
	[CheckTimeClockWithJobClockIn] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_DivisionParameter] PRIMARY KEY ([DivisionParameterPK])
)

IF OBJECT_ID(N'dbo.Document', N'U') IS NULL
CREATE TABLE [dbo].[Document] (
	[DocumentPK] Int NOT NULL IDENTITY,
	[DocumentTypeFK] Int,
	[ApprovedByFK] Int,
	[InvoiceFK] Int,
	[ItemFK] Int,
	[ProjectFK] Int,
	[MachineMaintenanceScheduleFK] Int,
	[RequestForQuoteFK] Int,
	[PurchaseOrderFK] Int,
	[PurchaseOrderReceivingFK] Int,
	[QualityControlFK] Int,
	[QuoteFK] Int,
	[RouterFK] Int,
	[RouterWorkCenterFK] Int,
	[SalesOrderFK] Int,
	[WorkOrderFK] Int,
	[WorkOrderNestFK] Int,
	[URL] NVarChar(MAX),
	[Comments] NVarChar(200),
	[Active] Bit,
	[PrintWithWorkOrder] Bit,
	[PrintWithPackingSlip] Bit,
	[SecureDocument] Bit,
	[ApprovalDate] DateTime,
	[CreateDate] DateTime,
	[Revision] NVarChar(20),
	[LotNumber] NVarChar(100),
	[LastAccess] rowversion,
	[EmployeeFK] Int,
	CONSTRAINT [PK_Document] PRIMARY KEY ([DocumentPK])
)

IF OBJECT_ID(N'dbo.DocumentType', N'U') IS NULL
CREATE TABLE [dbo].[DocumentType] (
	[DocumentTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_DocumentType] PRIMARY KEY ([DocumentTypePK])
)

IF OBJECT_ID(N'dbo.DropShipment', N'U') IS NULL
CREATE TABLE [dbo].[DropShipment] (
	[DropShipmentPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_DropShipment] PRIMARY KEY ([DropShipmentPK])
)

IF OBJECT_ID(N'dbo.EmploymentType', N'U') IS NULL
CREATE TABLE [dbo].[EmploymentType] (
	[EmploymentTypePK] Int NOT NULL IDENTITY,
	[Name] NVarChar(50),
	[Description] NVarChar(255),
	[LastAccess] rowversion,
	CONSTRAINT [PK_EmploymentType] PRIMARY KEY ([EmploymentTypePK])
)

IF OBJECT_ID(N'dbo.EmploymentTypeAccrual', N'U') IS NULL
CREATE TABLE [dbo].[EmploymentTypeAccrual] (
	[EmploymentTypeAccrualPK] Int NOT NULL IDENTITY,
	[EmploymentTypeFK] Int,
	[TimeClockAccrualFK] Int,
	[AccrualIntervalType] Int,
	[DaysToActivate] Int,
	[AccrualRate] Decimal(10,2),
	[AccrualInterval] Decimal(10,2),
	[InitialAccrualAmount] Decimal(10,2),
	[MaxAmount] Decimal(10,2),
	[TotalAccrualAmount] Decimal(10,2),
	[CarryBalanceForwardYearly] Bit,
	[EnableMax] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_EmploymentTypeAccrual] PRIMARY KEY ([EmploymentTypeAccrualPK])
)

IF OBJECT_ID(N'dbo.FailureType', N'U') IS NULL
CREATE TABLE [dbo].[FailureType] (
	[FailureTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[Notes] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_FailureType] PRIMARY KEY ([FailureTypePK])
)

IF OBJECT_ID(N'dbo.FiscalCalendar', N'U') IS NULL
CREATE TABLE [dbo].[FiscalCalendar] (
	[FiscalCalendarPK] Int NOT NULL IDENTITY,
	[Description] NVarChar(100),
	[Period1Description] NVarChar(100),
	[Period1DateFrom] DateTime,
	[Period1DateTo] DateTime,
	[Period2Description] NVarChar(100),
	[Period2DateFrom] DateTime,
	[Period2DateTo] DateTime,
	[Period3Description] NVarChar(100),
	[Period3DateFrom] DateTime,
	[Period3DateTo] DateTime,
	[Period4Description] NVarChar(100),
	[Period4DateFrom] DateTime,
	[Period4DateTo] DateTime,
	[Period5Description] NVarChar(100),
	[Period5DateFrom] DateTime,
	[Period5DateTo] DateTime,
	[Period6Description] NVarChar(100),
	[Period6DateFrom] DateTime,
	[Period6DateTo] DateTime,
	[Period7Description] NVarChar(100),
	[Period7DateFrom] DateTime,
	[Period7DateTo] DateTime,
	[Period8Description] NVarChar(100),
	[Period8DateFrom] DateTime,
	[Period8DateTo] DateTime,
	[Period9Description] NVarChar(100),
	[Period9DateFrom] DateTime,
	[Period9DateTo] DateTime,
	[Period10Description] NVarChar(100),
	[Period10DateFrom] DateTime,
	[Period10DateTo] DateTime,
	[Period11Description] NVarChar(100),
	[Period11DateFrom] DateTime,
	[Period11DateTo] DateTime,
	[Period12Description] NVarChar(100),
	[Period12DateFrom] DateTime,
	[Period12DateTo] DateTime,
	[Period13Description] NVarChar(100),
	[Period13DateFrom] DateTime,
	[Period13DateTo] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_FiscalCalendar] PRIMARY KEY ([FiscalCalendarPK])
)

IF OBJECT_ID(N'dbo.FixedAsset', N'U') IS NULL
CREATE TABLE [dbo].[FixedAsset] (
	[FixedAssetPK] Int NOT NULL IDENTITY,
	[MachineFK] Int,
	[ActiveRepairCostFlag] Bit,
	[Description] NVarChar(100),
	[FullDepreciatedDate] DateTime,
	[ServiceStartDate] DateTime,
	[AdditionalCost] Decimal(18,5),
	[EconomicLife] Decimal(18,5),
	[ResidualValue] Decimal(18,5),
	[MonthlyDepreciation] Decimal(18,5),
	[MonthsOfDepreciation] Int,
	[PurchasePrice] Decimal(18,5),
	[RepairCostTotal] Decimal(18,5),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_FixedAsset] PRIMARY KEY ([FixedAssetPK])
)

IF OBJECT_ID(N'dbo.FreightCode', N'U') IS NULL
CREATE TABLE [dbo].[FreightCode] (
	[FreightCodePK] Int NOT NULL IDENTITY,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_FreightCode] PRIMARY KEY ([FreightCodePK])
)

IF OBJECT_ID(N'dbo.GeneralJournalEntry', N'U') IS NULL
CREATE TABLE [dbo].[GeneralJournalEntry] (
	[GeneralJournalEntryPK] Int NOT NULL IDENTITY,
	[GeneralJournalEntryStatusFK] Int,
	[GeneralJournalEntryNumber] Int,
	[CreateDate] DateTime,
	[PostDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_GeneralJournalEntry] PRIMARY KEY ([GeneralJournalEntryPK])
)

IF OBJECT_ID(N'dbo.GeneralJournalEntryLine', N'U') IS NULL
CREATE TABLE [dbo].[GeneralJournalEntryLine] (
	[GeneralJournalEntryLinePK] Int NOT NULL IDENTITY,
	[PartyFK] Int,
	[GeneralJournalEntryFK] Int,
	[AccountFK] Int,
	[UserFK] Int,
	[Billable] Bit NOT NULL,
	[Memo] NVarChar(100),
	[CreditAmount] Decimal(17,5),
	[DebitAmount] Decimal(17,5),
	[Name] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_GeneralJournalEntryLine] PRIMARY KEY ([GeneralJournalEntryLinePK])
)

IF OBJECT_ID(N'dbo.GeneralJournalEntryStatus', N'U') IS NULL
CREATE TABLE [dbo].[GeneralJournalEntryStatus] (
	[GeneralJournalEntryStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_GeneralJournalEntryStatus] PRIMARY KEY ([GeneralJournalEntryStatusPK])
)

IF OBJECT_ID(N'dbo.GeneralLedgerAccount', N'U') IS NULL
CREATE TABLE [dbo].[GeneralLedgerAccount] (
	[GeneralLedgerAccountPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[GeneralLedgerAccountTypeFK] Int,
	[SubAccountOfFK] Int,
	[Code] NVarChar(20),
	[AccountNumber] NVarChar(50),
	[Description] NVarChar(100),
	[Enabled] Bit,
	[OpeningBalanceDate] DateTime,
	[OpeningBalance] Decimal(18,5),
	[BalanceTotal] Decimal(18,5),
	[Note] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_GeneralLedgerAccount] PRIMARY KEY ([GeneralLedgerAccountPK])
)

IF OBJECT_ID(N'dbo.GeneralLedgerAccountType', N'U') IS NULL
CREATE TABLE [dbo].[GeneralLedgerAccountType] (
	[GeneralLedgerAccountTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_GeneralLedgerAccountType] PRIMARY KEY ([GeneralLedgerAccountTypePK])
)

IF OBJECT_ID(N'dbo.GeneralLedgerDetail', N'U') IS NULL
CREATE TABLE [dbo].[GeneralLedgerDetail] (
	[GeneralLedgerDetailPK] Int NOT NULL IDENTITY,
	[GeneralLedgerAccountFK] Int,
	[InvoiceFK] Int,
	[PurchaseOrderReceivingFK] Int,
	[CustomerPaymentFK] Int,
	[CustomerPaymentTypeFK] Int,
	[CustomerPaymentApplyFK] Int,
	[CustomerDepositFK] Int,
	[CustomerDepositLineFK] Int,
	[GeneralJournalEntryFK] Int,
	[GeneralJournalEntryLineFK] Int,
	[BillPaymentFK] Int,
	[BillPaymentApplyFK] Int,
	[BillPaymentCheckFK] Int,
	[DateStamp] DateTime,
	[DueDate] DateTime,
	[AccountNumber] NVarChar(50),
	[Amount] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_GeneralLedgerDetail] PRIMARY KEY ([GeneralLedgerDetailPK])
)

IF OBJECT_ID(N'dbo.GeneralLedgerSummaryTotal', N'U') IS NULL
CREATE TABLE [dbo].[GeneralLedgerSummaryTotal] (
	[GeneralLedgerSummaryTotalPK] Int NOT NULL IDENTITY,
	[GeneralLedgerAccountFK] Int,
	[DateStamp] DateTime,
	[AccountNumber] NVarChar(50),
	[Amount] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_GeneralLedgerSummaryTotal] PRIMARY KEY ([GeneralLedgerSummaryTotalPK])
)

IF OBJECT_ID(N'dbo.HRAdditionalInfo', N'U') IS NULL
CREATE TABLE [dbo].[HRAdditionalInfo] (
	[HRAddtionalInfoPK] Int NOT NULL IDENTITY,
	[UserFK] Int NOT NULL,
	[HRAddtionalInfoTypeFK] Int NOT NULL,
	[CheckBoxValue] Bit,
	[ShortTextValue] NVarChar(100),
	[LongTextValue] NVarChar(500),
	[MultiplyChoiceValue] NVarChar(50),
	[IntegerValue] Int,
	[DecimalValue] Decimal(18,4),
	[DateValue] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRAdditionalInfo] PRIMARY KEY ([HRAddtionalInfoPK])
)

IF OBJECT_ID(N'dbo.HRAdditionalInfoType', N'U') IS NULL
CREATE TABLE [dbo].[HRAdditionalInfoType] (
	[HRAdditionalInfoTypePK] Int NOT NULL IDENTITY,
	[InfoType] Int NOT NULL,
	[Name] NVarChar(50) NOT NULL,
	[OrderIndex] Int NOT NULL,
	[SelectionChoices] NVarChar(550),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRAdditionalInfoType] PRIMARY KEY ([HRAdditionalInfoTypePK])
)

IF OBJECT_ID(N'dbo.HRAddress', N'U') IS NULL
CREATE TABLE [dbo].[HRAddress] (
	[HRAddressPK] Int NOT NULL IDENTITY,
	[RegionFK] Int,
	[UserFK] Int,
	[CountryFK] Int,
	[StateFK] Int,
	[FromDate] DateTime NOT NULL,
	[IsCurrent] Bit NOT NULL,
	[ToDate] DateTime,
	[Label] NVarChar(100),
	[Address1] NVarChar(100),
	[Address2] NVarChar(100),
	[AddressAlt] NVarChar(100),
	[City] NVarChar(100),
	[ZipCode] NVarChar(100),
	[Name] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRAddress] PRIMARY KEY ([HRAddressPK])
)

IF OBJECT_ID(N'dbo.HRAward', N'U') IS NULL
CREATE TABLE [dbo].[HRAward] (
	[HRAwardPK] Int NOT NULL IDENTITY,
	[UserCodeItemFK] Int,
	[UserFK] Int,
	[FromDate] DateTime NOT NULL,
	[AuthorizedBy] NVarChar(100),
	[Note] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRAward] PRIMARY KEY ([HRAwardPK])
)

IF OBJECT_ID(N'dbo.HRBenefit', N'U') IS NULL
CREATE TABLE [dbo].[HRBenefit] (
	[HRBenefitPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[UserCodeItemFK] Int,
	[CompanyBenefitFK] Int,
	[EligibleDate] DateTime,
	[EnrolledDate] DateTime,
	[StopDate] DateTime,
	[ReasonStop] NVarChar(500),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRBenefit] PRIMARY KEY ([HRBenefitPK])
)

IF OBJECT_ID(N'dbo.HRCertificate', N'U') IS NULL
CREATE TABLE [dbo].[HRCertificate] (
	[HRCertificatePK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[UserCodeItemFK] Int,
	[ExpireDate] DateTime,
	[CertificationNumber] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRCertificate] PRIMARY KEY ([HRCertificatePK])
)

IF OBJECT_ID(N'dbo.HRDependent', N'U') IS NULL
CREATE TABLE [dbo].[HRDependent] (
	[HRDependentPK] Int NOT NULL IDENTITY,
	[DependentTypeFK] Int,
	[RelationshipFK] Int,
	[UserFK] Int,
	[DateOfBirth] DateTime,
	[DependentName] NVarChar(100),
	[Note] NVarChar(500),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRDependent] PRIMARY KEY ([HRDependentPK])
)

IF OBJECT_ID(N'dbo.HREducation', N'U') IS NULL
CREATE TABLE [dbo].[HREducation] (
	[HREducationPK] Int NOT NULL IDENTITY,
	[DegreeFK] Int,
	[SchoolTypeFK] Int,
	[UserFK] Int,
	[FromDate] DateTime,
	[GraduationDate] DateTime,
	[SchoolName] NVarChar(100),
	[ToDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_HREducation] PRIMARY KEY ([HREducationPK])
)

IF OBJECT_ID(N'dbo.HREmergencyInfo', N'U') IS NULL
CREATE TABLE [dbo].[HREmergencyInfo] (
	[HREmergencyInfoPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[RelationshipFK] Int,
	[Name] NVarChar(100),
	[Phone] NVarChar(20),
	[Address] NVarChar(200),
	[City] NVarChar(100),
	[State] NVarChar(50),
	[ZipCode] NVarChar(20),
	[Note] NVarChar(500),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HREmergencyInfo] PRIMARY KEY ([HREmergencyInfoPK])
)

IF OBJECT_ID(N'dbo.HREvaluation', N'U') IS NULL
CREATE TABLE [dbo].[HREvaluation] (
	[HREvaluationPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[EvaluatedByFK] Int,
	[EvaluationTypeFK] Int,
	[SubmitDate] DateTime,
	[EvaluatedBy] NVarChar(100),
	[EvaluatorComment] NVarChar(500),
	[EmployeeComment] NVarChar(500),
	[Score] Int NOT NULL,
	[MaxScore] Int NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_HREvaluation] PRIMARY KEY ([HREvaluationPK])
)

IF OBJECT_ID(N'dbo.HREvaluationCategory', N'U') IS NULL
CREATE TABLE [dbo].[HREvaluationCategory] (
	[HREvaluationCategoryPK] Int NOT NULL IDENTITY,
	[HREvaluationTypeFK] Int,
	[MaxScore] Int NOT NULL,
	[CategoryName] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HREvaluationCategory] PRIMARY KEY ([HREvaluationCategoryPK])
)

IF OBJECT_ID(N'dbo.HREvaluationScore', N'U') IS NULL
CREATE TABLE [dbo].[HREvaluationScore] (
	[HREvaluationScorePK] Int NOT NULL IDENTITY,
	[HREvaluationCategoryFK] Int,
	[HREvaluationFK] Int,
	[Score] Int NOT NULL,
	[MaxScore] Int NOT NULL,
	[Comment] NVarChar(500),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HREvaluationScore] PRIMARY KEY ([HREvaluationScorePK])
)

IF OBJECT_ID(N'dbo.HREvaluationType', N'U') IS NULL
CREATE TABLE [dbo].[HREvaluationType] (
	[HREvaluationTypePK] Int NOT NULL IDENTITY,
	[Name] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HREvaluationType] PRIMARY KEY ([HREvaluationTypePK])
)

IF OBJECT_ID(N'dbo.HRPersonalInfo', N'U') IS NULL
CREATE TABLE [dbo].[HRPersonalInfo] (
	[HRPersonalInfoPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRPersonalInfo] PRIMARY KEY ([HRPersonalInfoPK])
)

IF OBJECT_ID(N'dbo.HRTraining', N'U') IS NULL
CREATE TABLE [dbo].[HRTraining] (
	[HRTrainingPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[TraningClassFK] Int,
	[GradeFK] Int,
	[FromDate] DateTime,
	[ToDate] DateTime,
	[Location] NVarChar(150),
	[Instructor] NVarChar(100),
	[Comments] NVarChar(500),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRTraining] PRIMARY KEY ([HRTrainingPK])
)

IF OBJECT_ID(N'dbo.HRWarning', N'U') IS NULL
CREATE TABLE [dbo].[HRWarning] (
	[HRWarningPK] Int NOT NULL IDENTITY,
	[UserCodeItemFK] Int,
	[UserFK] Int,
	[IssuedByUserFK] Int,
	[IssuedByDescription] NVarChar(100),
	[IssuedDate] DateTime,
	[Summary] NVarChar(MAX),
	[ActionTaken] NVarChar(MAX),
	[EmployeeComments] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRWarning] PRIMARY KEY ([HRWarningPK])
)

IF OBJECT_ID(N'dbo.HRWorkHistory', N'U') IS NULL
CREATE TABLE [dbo].[HRWorkHistory] (
	[HRWorkHistoryPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[IsCurrent] Bit NOT NULL,
	[PayAmount] Decimal(17,5),
	[Comment] NVarChar(100),
	[Department] NVarChar(100),
	[FromDate] DateTime,
	[JobDescription] NVarChar(100),
	[JobStatus] NVarChar(100),
	[PayRate] NVarChar(100),
	[Position] NVarChar(100),
	[Reason] NVarChar(100),
	[Supervisor] NVarChar(100),
	[Title] NVarChar(100),
	[ToDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_HRWorkHistory] PRIMARY KEY ([HRWorkHistoryPK])
)

IF OBJECT_ID(N'dbo.ImportExportScript', N'U') IS NULL
CREATE TABLE [dbo].[ImportExportScript] (
	[ImportExportScriptPK] Int NOT NULL IDENTITY,
	[ImportExportTypeFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ImportExportScript] PRIMARY KEY ([ImportExportScriptPK])
)

IF OBJECT_ID(N'dbo.ImportExportType', N'U') IS NULL
CREATE TABLE [dbo].[ImportExportType] (
	[ImportExportTypePK] Int NOT NULL IDENTITY,
	[Name] NVarChar(100),
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	CONSTRAINT [PK_ImportExportType] PRIMARY KEY ([ImportExportTypePK])
)

IF OBJECT_ID(N'dbo.IntegrationTransaction', N'U') IS NULL
CREATE TABLE [dbo].[IntegrationTransaction] (
	[IntegrationTransactionPK] Int NOT NULL IDENTITY,
	[Topic] NVarChar(100),
	[Action] NVarChar(100),
	[EntityKey] NVarChar(100),
	[IsProcessed] Bit NOT NULL,
	[ProcessedDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_IntegrationTransaction] PRIMARY KEY ([IntegrationTransactionPK])
)

IF OBJECT_ID(N'dbo.IntegrityCheck', N'U') IS NULL
CREATE TABLE [dbo].[IntegrityCheck] (
	[IntegrityCheckPK] Int NOT NULL,
	[Description] NVarChar(100),
	[FunctionName] NVarChar(128),
	[RequiredDivision] Bit,
	[LastRunTime] DateTime,
	[IsSuccessful] Bit,
	[Project] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_IntegrityCheck] PRIMARY KEY ([IntegrityCheckPK])
)

IF OBJECT_ID(N'dbo.Invoice', N'U') IS NULL
CREATE TABLE [dbo].[Invoice] (
	[InvoicePK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[CustomerFK] Int,
	[BillingAddressFK] Int,
	[ShippingAddressFK] Int,
	[BuyerFK] Int,
	[ShipViaFK] Int,
	[TermFK] Int,
	[FreightCodeFK] Int,
	[CurrencyCodeFK] Int,
	[InvoiceStatusFK] Int,
	[InvoiceNumber] Int,
	[Exported] Bit,
	[CreateDate] DateTime,
	[ConfirmedDate] DateTime,
	[PaymentDueDate] DateTime,
	[PostDate] DateTime,
	[ShipDate] DateTime,
	[DiscountDate] DateTime,
	[CommissionAmount] Decimal(17,5),
	[CurrencyPercent] Decimal(9,3),
	[TaxableAmount] Decimal(17,5),
	[NonTaxableAmount] Decimal(17,5),
	[SalesTax1Amount] Decimal(17,5),
	[SalesTax2Amount] Decimal(17,5),
	[SalesTax3Amount] Decimal(17,5),
	[SalesTax4Amount] Decimal(17,5),
	[FreightCharge] Decimal(17,5),
	[TotalAmount] Decimal(17,5),
	[TotalUnitWeight] Decimal(17,5),
	[ExternalReferenceNumber] NVarChar(30),
	[PurchaseOrderNumber] NVarChar(50),
	[UserDefinedPO] NVarChar(50),
	[FOB] NVarChar(50),
	[Comment] NVarChar(MAX),
	[CourierComment] NVarChar(MAX),
	[CourierAccountNumber] NVarChar(100),
	[CourierTrakingNumber] NVarChar(100),
	[ShippingNotes] NVarChar(MAX),
	[BillingAddressName] NVarChar(50),
	[BillingAddress1] NVarChar(100),
	[BillingAddress2] NVarChar(100),
	[BillingAddressAlt] NVarChar(100),
	[BillingAddressCity] NVarChar(50),
	[BillingAddressZipCode] NVarChar(20),
	[ShippingAddressName] NVarChar(50),
	[ShippingAddress1] NVarChar(100),
	[ShippingAddress2] NVarChar(100),
	[ShippingAddressAlt] NVarChar(100),
	[ShippingAddressCity] NVarChar(50),
	[ShippingAddressZipCode] NVarChar(20),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Invoice] PRIMARY KEY ([InvoicePK])
)

IF OBJECT_ID(N'dbo.InvoiceLine', N'U') IS NULL
CREATE TABLE [dbo].[InvoiceLine] (
	[AlternativeUnitOfMeasureSetFK] Int,
	[AlternativeQuantity] Decimal(15,3),
	[AlternativePrice] Decimal(17,5),
	[InvoiceLinePK] Int NOT NULL IDENTITY,
	[GeneralLedgerFK] Int,
	[InvoiceFK] Int,
	[InvoiceLineItemTypeFK] Int,
	[ItemFK] Int,
	[HardwareCertificationFK] Int,
	[MaterialCertificationFK] Int,
	[OutsideProcessingCertificationFK] Int,
	[QuoteFK] Int,
	[UnitOfMeasureSetFK] Int,
	[ShippingAddressFK] Int,
	[SalesOrderLineLotFK] Int,
	[JobNumber] Int,
	[LineReferenceNumber] Int,
	[Priority] Int,
	[SalesOrderLineReferenceNumber] Int,
	[LotPrice] Bit,
	[CertificationOfPerformanceRequired] Bit,
	[HardwareApprovedSupplierRequired] Bit,
	[MaterialApprovedSupplierRequired] Bit,
	[NonCommissionable] Bit,
	[OutsideProcessingApprovedSupplierRequired] Bit,
	[RequiresSource] Bit,
	[CreateDate] DateTime,
	[DueDate] DateTime,
	[PromiseDate] DateTime,
	[StockLength] Decimal(15,5),
	[StockWidth] Decimal(15,5),
	[PieceWeight] Decimal(15,5),
	[VendorUnit] Decimal(20,8),
	[Quantity] Decimal(15,5),
	[ExtendedAmount] Decimal(17,5),
	[ForeignCurrencyPrice] Decimal(17,5),
	[Cost] Decimal(17,5),
	[MarkupPercentage] Decimal(9,3),
	[MSRP] Decimal(17,5),
	[Price] Decimal(17,5),
	[Taxable] Bit,
	[QuantityOrdered] Decimal(18,5),
	[Revision] NVarChar(20),
	[CreditNumber] NVarChar(50),
	[PurchaseOrderNumber] NVarChar(50),
	[RMANumber] NVarChar(50),
	[RMAReturnNumber] NVarChar(50),
	[MemoInvoiceNumber] NVarChar(50),
	[ShippingAddressName] NVarChar(50),
	[PartNumber] NVarChar(100) NOT NULL,
	[ShippingAddress1] NVarChar(100),
	[ShippingAddress2] NVarChar(100),
	[ShippingAddressAlt] NVarChar(100),
	[ShippingAddressCity] NVarChar(50),
	[ShippingAddressZipCode] NVarChar(20),
	[SalesTax1Name] NVarChar(50),
	[SalesTax1Rate] Decimal(9,3),
	[SalesTaxType1Description] NVarChar(100),
	[SalesTax2Name] NVarChar(50),
	[SalesTax2Rate] Decimal(9,3),
	[SalesTaxType2Description] NVarChar(100),
	[SalesTax3Name] NVarChar(50),
	[SalesTax3Rate] Decimal(9,3),
	[SalesTaxType3Description] NVarChar(100),
	[SalesTax4Name] NVarChar(50),
	[SalesTax4Rate] Decimal(9,3),
	[SalesTaxType4Description] NVarChar(100),
	[CustomDescription] NVarChar(MAX),
	[Notes] NVarChar(MAX),
	[ShippingNotes] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_InvoiceLine] PRIMARY KEY ([InvoiceLinePK])
)

IF OBJECT_ID(N'dbo.InvoiceLineItemType', N'U') IS NULL
CREATE TABLE [dbo].[InvoiceLineItemType] (
	[InvoiceLineItemTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_InvoiceLineItemType] PRIMARY KEY ([InvoiceLineItemTypePK])
)

IF OBJECT_ID(N'dbo.InvoicePayment', N'U') IS NULL
CREATE TABLE [dbo].[InvoicePayment] (
	[InvoicePaymentPK] Int NOT NULL IDENTITY,
	[InvoiceFK] Int,
	[CreateDate] DateTime NOT NULL,
	[ReferenceNumber] NVarChar(100),
	[Amount] Decimal(17,5) NOT NULL,
	[ReceivedDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_InvoicePayment] PRIMARY KEY ([InvoicePaymentPK])
)

IF OBJECT_ID(N'dbo.InvoiceSalesperson', N'U') IS NULL
CREATE TABLE [dbo].[InvoiceSalesperson] (
	[InvoiceSalespersonPK] Int NOT NULL IDENTITY,
	[InvoiceFK] Int,
	[SalespersonFK] Int,
	[CommissionAmount] Decimal(17,5) NOT NULL,
	[PaidAmount] Decimal(17,5) NOT NULL,
	[CommissionPercentage] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_InvoiceSalesperson] PRIMARY KEY ([InvoiceSalespersonPK])
)

IF OBJECT_ID(N'dbo.InvoiceStatus', N'U') IS NULL
CREATE TABLE [dbo].[InvoiceStatus] (
	[InvoiceStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_InvoiceStatus] PRIMARY KEY ([InvoiceStatusPK])
)

IF OBJECT_ID(N'dbo.Item', N'U') IS NULL
CREATE TABLE [dbo].[Item] (
	[ItemPK] Int NOT NULL IDENTITY,
	[PartyFK] Int,
	[CalculationTypeFK] Int,
	[ItemInventoryFK] Int,
	[GeneralLedgerAccountFK] Int,
	[PurchaseGeneralLedgerAccountFK] Int,
	[ItemTypeFK] Int,
	[PictureFK] Int,
	[CommodityFK] Int,
	[ItemClassFK] Int,
	[PlannerFK] Int,
	[UnitOfMeasureSetFK] Int,
	[PriceTypeFK] Int,
	[ItemNumberFK] Int,
	[ItemPackagingFK] Int,
	[ReorderPolicyFK] Int,
	[PartNumber] NVarChar(100),
	[CommodityPercentage] Decimal(17,5),
	[CommodityPrice] Decimal(17,5),
	[Description] NVarChar(100),
	[Revision] NVarChar(100),
	[Weight] Decimal(17,5),
	[Inventoriable] Bit,
	[StockLength] Decimal(17,5),
	[VendorUnit] Decimal(17,5),
	[MaximumQuantityOnHand] Decimal(17,5),
	[Quantity2] Decimal(17,5),
	[Quantity3] Decimal(17,5),
	[Quantity4] Decimal(17,5),
	[Quantity5] Decimal(17,5),
	[Quantity6] Decimal(17,5),
	[Quantity7] Decimal(17,5),
	[Quantity8] Decimal(17,5),
	[ReorderPoint] Decimal(17,5),
	[StockWidth] Decimal(17,5),
	[ExpectReleaseDays] Int,
	[Thickness] Decimal(17,5),
	[LeadTime] Int,
	[CadFile] NVarChar(100),
	[VendorPartNumber] NVarChar(100),
	[Price1] Decimal(17,5),
	[Quantity1] Decimal(17,5),
	[PartNumberExtend] NVarChar(100),
	[Price2] Decimal(17,5),
	[Price3] Decimal(17,5),
	[Price4] Decimal(17,5),
	[Price5] Decimal(17,5),
	[Price6] Decimal(17,5),
	[Price7] Decimal(17,5),
	[Price8] Decimal(17,5),
	[ProductDays] Int,
	[ProjectedDays] Int,
	[SerialNumber] NVarChar(100),
	[CadSpecifications] NVarChar(100),
	[MarkupPercentage1] Decimal(17,5),
	[MinimumQuantityOrder] Decimal(17,5),
	[InactiveDate] DateTime,
	[MarkupPercentage2] Decimal(17,5),
	[MarkupPercentage3] Decimal(17,5),
	[MarkupPercentage4] Decimal(17,5),
	[MarkupPercentage5] Decimal(17,5),
	[MarkupPercentage6] Decimal(17,5),
	[MarkupPercentage7] Decimal(17,5),
	[MarkupPercentage8] Decimal(17,5),
	[SellPrice1] Decimal(17,5),
	[PartLength] Decimal(17,5),
	[PartWidth] Decimal(17,5),
	[Pull] Bit,
	[SellPrice2] Decimal(17,5),
	[SellPrice3] Decimal(17,5),
	[SellPrice4] Decimal(17,5),
	[SellPrice5] Decimal(17,5),
	[SellPrice6] Decimal(17,5),
	[SellPrice7] Decimal(17,5),
	[SellPrice8] Decimal(17,5),
	[Taxable] Bit,
	[MPSItem] Bit,
	[SerialNumberTracking] Bit,
	[MSRP1] Decimal(17,5),
	[MSRP2] Decimal(17,5),
	[MSRP3] Decimal(17,5),
	[MSRP4] Decimal(17,5),
	[MSRP5] Decimal(17,5),
	[MSRP6] Decimal(17,5),
	[MSRP7] Decimal(17,5),
	[MSRP8] Decimal(17,5),
	[ManufacturedItem] Bit,
	[Backflush] Bit,
	[CutLength] Decimal(17,5),
	[CutTime] Decimal(17,5),
	[GrainDirection] Bit,
	[PartArea] Decimal(17,5),
	[Pierces] Decimal(17,5),
	[Purchase] Bit,
	[Tolerance] Decimal(17,5),
	[Tools] Decimal(17,5),
	[TurrentChanges] Decimal(17,5),
	[WeightFactor] Decimal(17,5),
	[MinimumCharge] Decimal(17,5),
	[SetupCharge] Decimal(17,5),
	[UserDefinedDecimal1] Decimal(17,5) NOT NULL,
	[OptimumBuildQuantity] Decimal(17,5),
	[Comment] NVarChar(100),
	[CommodityCost] Decimal(17,5),
	[PurchaseToJob] Bit,
	[CommodityUnits] Decimal(17,5),
	[BuyerIDNumber] NVarChar(100),
	[CadReferenceID] NVarChar(100),
	[Color] NVarChar(100),
	[DrawingNumber] NVarChar(100),
	[DrawingRevision] NVarChar(100),
	[ExternalReferenceID] NVarChar(100),
	[ItemField] NVarChar(100),
	[OtherDescription] NVarChar(100),
	[ProductCode] NVarChar(100),
	[ProgramNumber] NVarChar(100),
	[SheetPriority] NVarChar(100),
	[UPCComsumerPackagingCode] NVarChar(100),
	[UserDefinedChar1] NVarChar(100),
	[UserDefinedChar2] NVarChar(100),
	[UserDefinedChar3] NVarChar(100),
	[UserDefinedChar4] NVarChar(100),
	[ShippingNotes] NVarChar(MAX),
	[BridgeGap] Decimal(17,5),
	[BuildBufferPercentage] Decimal(17,5),
	[EstimatedAnnualUsage] Decimal(17,5),
	[FixedPrice] Decimal(17,5),
	[HistoricGrossWeight] Decimal(17,5),
	[PartPerContainer] Decimal(17,5),
	[UserDefinedDecimal2] Decimal(17,5) NOT NULL,
	[UserDefinedDecimal3] Decimal(17,5) NOT NULL,
	[UserDefinedDecimal4] Decimal(17,5) NOT NULL,
	[MinimumWeeksSafetyStock] Int,
	[NumberOfDaysBetweenCycleCounts] Int,
	[LastCycleCountDate] DateTime,
	[UserDefinedDate1] DateTime,
	[UserDefinedDate2] DateTime,
	[UserDefinedDate3] DateTime,
	[UserDefinedDate4] DateTime,
	[IsIntegrateItem] Bit,
	[OnHold] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Item] PRIMARY KEY ([ItemPK])
)

IF OBJECT_ID(N'dbo.ItemCatalogCategory', N'U') IS NULL
CREATE TABLE [dbo].[ItemCatalogCategory] (
	[ItemCatalogCategoryPK] Int NOT NULL IDENTITY,
	[CatalogCategoryFK] Int,
	[ItemFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemCatalogCategory] PRIMARY KEY ([ItemCatalogCategoryPK])
)

IF OBJECT_ID(N'dbo.ItemClass', N'U') IS NULL
CREATE TABLE [dbo].[ItemClass] (
	[ItemClassPK] Int NOT NULL IDENTITY,
	[Name] NVarChar(100),
	[Code] NVarChar(50),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemClass] PRIMARY KEY ([ItemClassPK])
)

IF OBJECT_ID(N'dbo.ItemDivision', N'U') IS NULL
CREATE TABLE [dbo].[ItemDivision] (
	[ItemDivisionPK] Int NOT NULL IDENTITY,
	[ItemFK] Int,
	[DivisionFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemDivision] PRIMARY KEY ([ItemDivisionPK])
)

IF OBJECT_ID(N'dbo.ItemInventory', N'U') IS NULL
CREATE TABLE [dbo].[ItemInventory] (
	[ItemInventoryPK] Int NOT NULL IDENTITY,
	[QuantityOnHand] Decimal(15,3),
	[QuantityReserved] Decimal(15,3),
	[QuantityDemand] Decimal(15,3),
	[QuantityWorkInProcess] Decimal(15,3),
	[QuantityPull] Decimal(15,3),
	[QuantityOrdered] Decimal(15,3),
	[StandardCost] Decimal(17,5),
	[LastCost] Decimal(17,5),
	[AverageCost] Decimal(17,5),
	[LandedCost] Decimal(17,5),
	[LastOrderDate] DateTime,
	[LastTransactionDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemInventory] PRIMARY KEY ([ItemInventoryPK])
)

IF OBJECT_ID(N'dbo.ItemInventoryLocation', N'U') IS NULL
CREATE TABLE [dbo].[ItemInventoryLocation] (
	[ItemInventoryLocationPK] Int NOT NULL IDENTITY,
	[LocationFK] Int,
	[ItemFK] Int,
	[Quantity] Decimal(17,5),
	[Container] NVarChar(100),
	[DefaultLocation] Bit,
	[LotNumber] NVarChar(100),
	[Revision] NVarChar(100),
	[QuantityReserved] Int,
	[CreateDate] DateTime NOT NULL,
	[LastTransactionDate] DateTime,
	[ExpirationDate] DateTime,
	[Comment] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemInventoryLocation] PRIMARY KEY ([ItemInventoryLocationPK])
)

IF OBJECT_ID(N'dbo.ItemInventoryTransaction', N'U') IS NULL
CREATE TABLE [dbo].[ItemInventoryTransaction] (
	[ItemInventoryTransactionPK] Int NOT NULL IDENTITY,
	[InvoiceFK] Int,
	[LocationFK] Int,
	[WorkOrderFK] Int,
	[ItemFK] Int,
	[PurchaseOrderReceivingFK] Int,
	[ItemInventoryTransactionTypeFK] Int,
	[UserFK] Int,
	[Quantity] Decimal(17,5),
	[Container] NVarChar(100),
	[SetAsStandardCost] Bit,
	[LotNumber] NVarChar(100),
	[Cost] Decimal(17,5) NOT NULL,
	[SetAsLastCost] Bit NOT NULL,
	[TransactionDate] DateTime NOT NULL,
	[Comment] NVarChar(100),
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(100),
	[AverageCost] Decimal(17,5),
	[LastCost] Decimal(17,5),
	[StandardCost] Decimal(17,5),
	[QuantityOnHand] Decimal(17,5),
	[LocationDescription] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemInventoryTransaction] PRIMARY KEY ([ItemInventoryTransactionPK])
)

IF OBJECT_ID(N'dbo.ItemInventoryTransactionType', N'U') IS NULL
CREATE TABLE [dbo].[ItemInventoryTransactionType] (
	[ItemInventoryTransactionTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Name] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemInventoryTransactionType] PRIMARY KEY ([ItemInventoryTransactionTypePK])
)

IF OBJECT_ID(N'dbo.ItemInventoryWorkSheet', N'U') IS NULL
CREATE TABLE [dbo].[ItemInventoryWorkSheet] (
	[ItemInventoryWorkSheetPK] Int NOT NULL IDENTITY,
	[CreateDate] DateTime,
	[LastActivityDate] DateTime,
	[ProcessDate] DateTime,
	[Description] NVarChar(100),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemInventoryWorkSheet] PRIMARY KEY ([ItemInventoryWorkSheetPK])
)

IF OBJECT_ID(N'dbo.ItemInventoryWorkSheetItem', N'U') IS NULL
CREATE TABLE [dbo].[ItemInventoryWorkSheetItem] (
	[ItemInventoryWorkSheetItemPK] Int NOT NULL IDENTITY,
	[ItemInventoryWorkSheetFK] Int,
	[ItemFK] Int,
	[ItemInventoryLocation] Int,
	[PartyFK] Int,
	[Description] NVarChar(100),
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[ItemInventoryLocationDescription] NVarChar(100) NOT NULL,
	[PhysicalCount] Decimal(15,3),
	[QuantityOnHand] Decimal(15,3),
	[StockLength] Decimal(15,5),
	[StockWidth] Decimal(15,5),
	[LastCost] Decimal(17,5),
	[StandardCost] Decimal(17,5),
	[Comment] NVarChar(MAX),
	[IsPostable] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemInventoryWorkSheetItem] PRIMARY KEY ([ItemInventoryWorkSheetItemPK])
)

IF OBJECT_ID(N'dbo.ItemKit', N'U') IS NULL
CREATE TABLE [dbo].[ItemKit] (
	[ItemKitPK] Int NOT NULL IDENTITY,
	[KitFK] Int,
	[ComponentFK] Int,
	[ComponentQuantity] Decimal(18,5),
	[ComponentCost] Decimal(18,5),
	[ComponentPrice] Decimal(18,5),
	[ComponentOptional] Bit,
	[ComponentSubstitutable] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemKit] PRIMARY KEY ([ItemKitPK])
)

IF OBJECT_ID(N'dbo.ItemMasterProductionSchedule', N'U') IS NULL
CREATE TABLE [dbo].[ItemMasterProductionSchedule] (
	[ItemMPSPK] Int NOT NULL IDENTITY,
	[CalendarPeriodFK] Int,
	[FiscalCalendarFK] Int,
	[ItemFK] Int,
	[Date01] DateTime,
	[Date02] DateTime,
	[Date03] DateTime,
	[Date04] DateTime,
	[Date05] DateTime,
	[Date06] DateTime,
	[Date07] DateTime,
	[Date08] DateTime,
	[Date09] DateTime,
	[Date10] DateTime,
	[Date11] DateTime,
	[Date12] DateTime,
	[Date13] DateTime,
	[Date14] DateTime,
	[Date15] DateTime,
	[Date16] DateTime,
	[Date17] DateTime,
	[Date18] DateTime,
	[Date19] DateTime,
	[Date20] DateTime,
	[Date21] DateTime,
	[Date22] DateTime,
	[Date23] DateTime,
	[Date24] DateTime,
	[Date25] DateTime,
	[Date26] DateTime,
	[Quantity01] Decimal(18,5),
	[Quantity02] Decimal(18,5),
	[Quantity03] Decimal(18,5),
	[Quantity04] Decimal(18,5),
	[Quantity05] Decimal(18,5),
	[Quantity06] Decimal(18,5),
	[Quantity07] Decimal(18,5),
	[Quantity08] Decimal(18,5),
	[Quantity09] Decimal(18,5),
	[Quantity10] Decimal(18,5),
	[Quantity11] Decimal(18,5),
	[Quantity12] Decimal(18,5),
	[Quantity13] Decimal(18,5),
	[Quantity14] Decimal(18,5),
	[Quantity15] Decimal(18,5),
	[Quantity16] Decimal(18,5),
	[Quantity17] Decimal(18,5),
	[Quantity18] Decimal(18,5),
	[Quantity19] Decimal(18,5),
	[Quantity20] Decimal(18,5),
	[Quantity21] Decimal(18,5),
	[Quantity22] Decimal(18,5),
	[Quantity23] Decimal(18,5),
	[Quantity24] Decimal(18,5),
	[Quantity25] Decimal(18,5),
	[Quantity26] Decimal(18,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemMasterProductionSchedule] PRIMARY KEY ([ItemMPSPK])
)

IF OBJECT_ID(N'dbo.ItemMPSForecast', N'U') IS NULL
CREATE TABLE [dbo].[ItemMPSForecast] (
	[ItemMPSForecastPK] Int NOT NULL IDENTITY,
	[ItemFK] Int,
	[ItemMPSTypeFK] Int,
	[Quantity] Int,
	[Date] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemMPSForecast] PRIMARY KEY ([ItemMPSForecastPK])
)

IF OBJECT_ID(N'dbo.ItemMPSType', N'U') IS NULL
CREATE TABLE [dbo].[ItemMPSType] (
	[ItemMPSTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemMPSType] PRIMARY KEY ([ItemMPSTypePK])
)

IF OBJECT_ID(N'dbo.ItemNumber', N'U') IS NULL
CREATE TABLE [dbo].[ItemNumber] (
	[ItemNumberPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Name] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemNumber] PRIMARY KEY ([ItemNumberPK])
)

IF OBJECT_ID(N'dbo.ItemPackaging', N'U') IS NULL
CREATE TABLE [dbo].[ItemPackaging] (
	[ItemPackagingPK] Int NOT NULL IDENTITY,
	[Price] Decimal(17,5),
	[Weight] Decimal(17,5),
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[Name] NVarChar(100),
	[PackageHeadName] NVarChar(100),
	[Length] Decimal(17,5),
	[Width] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemPackaging] PRIMARY KEY ([ItemPackagingPK])
)

IF OBJECT_ID(N'dbo.ItemSerialNumber', N'U') IS NULL
CREATE TABLE [dbo].[ItemSerialNumber] (
	[ItemSerialNumberPK] Int NOT NULL IDENTITY,
	[CustomerFK] Int,
	[ItemFK] Int,
	[InvoiceLineFK] Int,
	[StateFK] Int,
	[CountryFK] Int,
	[SerialNumber] NVarChar(50),
	[LotNumber] NVarChar(30),
	[WorkOrderNumber] NVarChar(50),
	[InvoiceNumber] NVarChar(50),
	[CreateDate] DateTime,
	[PurchaseDate] DateTime,
	[WarrantyDate] DateTime,
	[Notes] NVarChar(MAX),
	[WarrantyNotes] NVarChar(MAX),
	[EndUser] NVarChar(150),
	[Address1] NVarChar(100),
	[Address2] NVarChar(100),
	[AddressAlt] NVarChar(100),
	[AddressCity] NVarChar(50),
	[AddressZipCode] NVarChar(20),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemSerialNumber] PRIMARY KEY ([ItemSerialNumberPK])
)

IF OBJECT_ID(N'dbo.ItemSubstitution', N'U') IS NULL
CREATE TABLE [dbo].[ItemSubstitution] (
	[ItemSubstitutionPK] Int NOT NULL IDENTITY,
	[ItemFK] Int,
	[SubstituteItemFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemSubstitution] PRIMARY KEY ([ItemSubstitutionPK])
)

IF OBJECT_ID(N'dbo.ItemType', N'U') IS NULL
CREATE TABLE [dbo].[ItemType] (
	[ItemTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemType] PRIMARY KEY ([ItemTypePK])
)

IF OBJECT_ID(N'dbo.ItemUsageReading', N'U') IS NULL
CREATE TABLE [dbo].[ItemUsageReading] (
	[ItemUsageReadingPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemUsageReading] PRIMARY KEY ([ItemUsageReadingPK])
)

IF OBJECT_ID(N'dbo.ItemVendor', N'U') IS NULL
CREATE TABLE [dbo].[ItemVendor] (
	[ItemVendorPK] Int NOT NULL IDENTITY,
	[ItemFK] Int,
	[PartyFK] Int,
	[Customer] Bit,
	[ItemVendorPrimary] Bit,
	[OutsideProcessing] Bit,
	[Vendor] Bit,
	[VendorPartNumber] NVarChar(100),
	[SerialNumber] NVarChar(50),
	[GoodUntil] DateTime,
	[Quantity1] Decimal(15,3),
	[Price1] Decimal(17,5),
	[MarkupPercentage1] Decimal(9,3),
	[SellPrice1] Decimal(17,5),
	[MSRP1] Decimal(17,5),
	[Quantity2] Decimal(15,3),
	[Price2] Decimal(17,5),
	[MarkupPercentage2] Decimal(9,3),
	[SellPrice2] Decimal(17,5),
	[MSRP2] Decimal(17,5),
	[Quantity3] Decimal(15,3),
	[Price3] Decimal(17,5),
	[MarkupPercentage3] Decimal(9,3),
	[SellPrice3] Decimal(17,5),
	[MSRP3] Decimal(17,5),
	[Quantity4] Decimal(15,3),
	[Price4] Decimal(17,5),
	[MarkupPercentage4] Decimal(9,3),
	[SellPrice4] Decimal(17,5),
	[MSRP4] Decimal(17,5),
	[Quantity5] Decimal(15,3),
	[Price5] Decimal(17,5),
	[MarkupPercentage5] Decimal(9,3),
	[SellPrice5] Decimal(17,5),
	[MSRP5] Decimal(17,5),
	[Quantity6] Decimal(15,3),
	[Price6] Decimal(17,5),
	[MarkupPercentage6] Decimal(9,3),
	[SellPrice6] Decimal(17,5),
	[MSRP6] Decimal(17,5),
	[Quantity7] Decimal(15,3),
	[Price7] Decimal(17,5),
	[MarkupPercentage7] Decimal(9,3),
	[SellPrice7] Decimal(17,5),
	[MSRP7] Decimal(17,5),
	[Quantity8] Decimal(15,3),
	[Price8] Decimal(17,5),
	[MarkupPercentage8] Decimal(9,3),
	[SellPrice8] Decimal(17,5),
	[MSRP8] Decimal(17,5),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ItemVendor] PRIMARY KEY ([ItemVendorPK])
)

IF OBJECT_ID(N'dbo.Kit', N'U') IS NULL
CREATE TABLE [dbo].[Kit] (
	[KitPK] Int NOT NULL IDENTITY,
	[KitTypeFK] Int,
	[RequestForQuoteLineFK] Int,
	[SalesOrderLineFK] Int,
	[InvoiceLineFK] Int,
	[KitFK] Int,
	[ComponentFK] Int,
	[OriginalComponentFK] Int,
	[ComponentQuantity] Decimal(18,5),
	[ComponentCost] Decimal(18,5),
	[ComponentPrice] Decimal(18,5),
	[IncludeComponent] Bit,
	[ComponentOptional] Bit,
	[ComponentSubstitutable] Bit,
	[ComponentSubstituted] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Kit] PRIMARY KEY ([KitPK])
)

IF OBJECT_ID(N'dbo.KitComponentsShowType', N'U') IS NULL
CREATE TABLE [dbo].[KitComponentsShowType] (
	[KitComponentsShowTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_KitComponentsShowType] PRIMARY KEY ([KitComponentsShowTypePK])
)

IF OBJECT_ID(N'dbo.KitType', N'U') IS NULL
CREATE TABLE [dbo].[KitType] (
	[KitTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_KitType] PRIMARY KEY ([KitTypePK])
)

IF OBJECT_ID(N'dbo.Location', N'U') IS NULL
CREATE TABLE [dbo].[Location] (
	[LocationPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[LocationTypeFK] Int,
	[ParentLocationFK] Int,
	[SiteFK] Int,
	[InActive] Bit,
	[Height] Decimal(18,5),
	[Length] Decimal(18,5),
	[Width] Decimal(18,5),
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[FullLocation] NVarChar(MAX),
	[Notes] Text,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Location] PRIMARY KEY ([LocationPK])
)

IF OBJECT_ID(N'dbo.LocationType', N'U') IS NULL
CREATE TABLE [dbo].[LocationType] (
	[LocationTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_LocationType] PRIMARY KEY ([LocationTypePK])
)

IF OBJECT_ID(N'dbo.LockedFile', N'U') IS NULL
CREATE TABLE [dbo].[LockedFile] (
	[LockedFilePK] Int NOT NULL IDENTITY,
	[FileTypeFK] Int NOT NULL,
	[UserFK] Int NOT NULL,
	[FileId] Int NOT NULL,
	[DateStamp] DateTime NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_LockedFile] PRIMARY KEY ([LockedFilePK])
)

IF OBJECT_ID(N'dbo.LockedFileType', N'U') IS NULL
CREATE TABLE [dbo].[LockedFileType] (
	[LockFileTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20) NOT NULL,
	[Description] NVarChar(100) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_LockedFileType] PRIMARY KEY ([LockFileTypePK])
)

IF OBJECT_ID(N'dbo.LookupTable', N'U') IS NULL
CREATE TABLE [dbo].[LookupTable] (
	[LookupTablePK] Int NOT NULL IDENTITY,
	[LookupTableTypeFK] Int,
	[Code] NVarChar(20),
	[Name] NVarChar(50),
	[Comment] NVarChar(MAX),
	[LastUpdateDate] DateTime,
	[LastAccess] rowversion,
	[CommodityFK] Int,
	CONSTRAINT [PK_LookupTable] PRIMARY KEY ([LookupTablePK])
)

IF OBJECT_ID(N'dbo.LookupTableType', N'U') IS NULL
CREATE TABLE [dbo].[LookupTableType] (
	[LookupTableTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_LookupTableType] PRIMARY KEY ([LookupTableTypePK])
)

IF OBJECT_ID(N'dbo.LookupTableValue', N'U') IS NULL
CREATE TABLE [dbo].[LookupTableValue] (
	[LookupTableValuePK] Int NOT NULL IDENTITY,
	[LookupTableFK] Int,
	[LookupValue] Decimal(18,5),
	[ReturnValue] Decimal(18,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_LookupTableValue] PRIMARY KEY ([LookupTableValuePK])
)

IF OBJECT_ID(N'dbo.Machine', N'U') IS NULL
CREATE TABLE [dbo].[Machine] (
	[MachinePK] Int NOT NULL IDENTITY,
	[WorkCenterFK] Int NOT NULL,
	[DivisionFK] Int,
	[EmployeeShift1FK] Int,
	[EmployeeShift2FK] Int,
	[EmployeeShift3FK] Int,
	[MachineCategoryFK] Int,
	[MachineStatusFK] Int,
	[MachineTypeFK] Int,
	[ManufacturerFK] Int,
	[PictureFK] Int,
	[SiteFK] Int,
	[VendorFK] Int,
	[SchedulingModeFK] Int,
	[ExpectedAvailabilityTime] Int,
	[ModelYear] Int,
	[NonProductionAsset] Bit,
	[AssetNumber] NVarChar(50),
	[MachineDescription] NVarChar(100),
	[MachineNumber] NVarChar(50),
	[MeterUnitName] NVarChar(50),
	[ModelNumber] NVarChar(50),
	[Notes] NVarChar(MAX),
	[Purpose] NVarChar(250),
	[SerialNumber] NVarChar(50),
	[CapacityHours] Decimal(5,2),
	[HourlyOverHead] Decimal(15,3),
	[LagTime] Decimal(15,3),
	[LastMeterReading] Decimal(12,2),
	[MeterWeeklyConsuming] Decimal(12,2),
	[PercentOfProductivity] Decimal(9,3),
	[MondayHours] Decimal(6,2),
	[TuesdayHours] Decimal(6,2),
	[WednesdayHours] Decimal(6,2),
	[ThursdayHours] Decimal(6,2),
	[FridayHours] Decimal(6,2),
	[SaturdayHours] Decimal(6,2),
	[SundayHours] Decimal(6,2),
	[Monday] Bit,
	[Tuesday] Bit,
	[Wednesday] Bit,
	[Thursday] Bit,
	[Friday] Bit,
	[Saturday] Bit,
	[Sunday] Bit,
	[AvailableIn] DateTime,
	[LastMaintenanceDate] DateTime,
	[LastMeterReadingDate] DateTime,
	[WarrantyStartDate] DateTime,
	[WarrantyEndDate] DateTime,
	[MondayStartTimeMinutes] Int,
	[TuesdayStartTimeMinutes] Int,
	[WednesdayStarTimeMinutes] Int,
	[ThursdayStartTimeMinutes] Int,
	[FridayStartTimeMinutes] Int,
	[SaturdayStartTimeMinutes] Int,
	[SundayStartTimeMinutes] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Machine] PRIMARY KEY ([MachinePK])
)

IF OBJECT_ID(N'dbo.MachineAvailability', N'U') IS NULL
CREATE TABLE [dbo].[MachineAvailability] (
	[MachineAvailabilityPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineAvailability] PRIMARY KEY ([MachineAvailabilityPK])
)

IF OBJECT_ID(N'dbo.MachineCategory', N'U') IS NULL
CREATE TABLE [dbo].[MachineCategory] (
	[MachineCategoryPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[Notes] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineCategory] PRIMARY KEY ([MachineCategoryPK])
)

IF OBJECT_ID(N'dbo.MachineDepreciation', N'U') IS NULL
CREATE TABLE [dbo].[MachineDepreciation] (
	[MachineDepreciationPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineDepreciation] PRIMARY KEY ([MachineDepreciationPK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceCycleType', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceCycleType] (
	[MachineMaintenanceCycleTypePK] Int NOT NULL,
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceCycleType] PRIMARY KEY ([MachineMaintenanceCycleTypePK])
)

IF OBJECT_ID(N'dbo.MachineMaintenancePriority', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenancePriority] (
	[MachineMaintenancePriorityPK] Int NOT NULL,
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenancePriority] PRIMARY KEY ([MachineMaintenancePriorityPK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceReminder', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceReminder] (
	[MachineMaintenanceReminderPK] Int NOT NULL IDENTITY,
	[BeforeTask] Bit,
	[BeforeTaskHours] Int,
	[BeforeTaskReminderFK] Int,
	[TaskStarted] Bit,
	[TaskStartedReminderFK] Int,
	[TaskEnded] Bit,
	[TaskEndedReminderFK] Int,
	[BeforeTaskDue] Bit,
	[BeforeTaskDueHours] Int,
	[BeforeTaskDueReminderFK] Int,
	[TaskDued] Bit,
	[TaskDuedReminderFK] Int,
	[TaskPassedDue] Bit,
	[TaskPassedDueHours] Int,
	[TaskPassedDueReminderFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceReminder] PRIMARY KEY ([MachineMaintenanceReminderPK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceRequiredItem', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceRequiredItem] (
	[MachineMaintenanceRequiredItemPK] Int NOT NULL IDENTITY,
	[ItemFK] Int,
	[MachineMaintenanceScheduleFK] Int,
	[MachineMaintenanceScheduleWorkOrderFK] Int,
	[MachineMaintenanceScheduleRequestFK] Int,
	[SupplierFK] Int,
	[Name] NVarChar(200),
	[Quantity] Decimal(15,3),
	[ActualQuantity] Decimal(15,3),
	[UnitPrice] Decimal(10,5),
	[ExtendedPrice] Decimal(10,5),
	[Notes] NVarChar(250),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceRequiredItem] PRIMARY KEY ([MachineMaintenanceRequiredItemPK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceSchedule', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceSchedule] (
	[MachineMaintenanceSchedulePK] Int NOT NULL IDENTITY,
	[ContractorFK] Int,
	[CreatorFK] Int,
	[CycleDueByTypeFK] Int,
	[CycleEstimateDownTimeTypeFK] Int,
	[CycleRepeatTypeFK] Int,
	[DivisionFK] Int,
	[InternalWorkerFK] Int,
	[MachineFK] Int,
	[MachineMaintenancePriorityFK] Int,
	[MachineMaintenanceScheduleTypeFK] Int,
	[ReminderFK] Int,
	[SupervisorFK] Int,
	[CycleDueBy] Int,
	[CycleEstimateDownTime] Int,
	[CycleRepeats] Int,
	[Code] NVarChar(50),
	[CycleStartAt] NVarChar(50),
	[DisplayKey] NVarChar(100),
	[Name] NVarChar(100),
	[Description] NVarChar(200),
	[CreateDateTime] DateTime,
	[CycleStartFrom] DateTime,
	[LastRunDateTime] DateTime,
	[Instructions] NVarChar(MAX),
	[Notes] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceSchedule] PRIMARY KEY ([MachineMaintenanceSchedulePK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceScheduleRequest', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceScheduleRequest] (
	[MachineMaintenanceScheduleRequestPK] Int NOT NULL IDENTITY,
	[CycleDueByTypeFK] Int,
	[CycleEstimateDownTimeTypeFK] Int,
	[CycleRepeatTypeFK] Int,
	[ContractorFK] Int,
	[CreatorFK] Int,
	[DivisionFK] Int,
	[FailureTypeFK] Int,
	[InternalWorkerFK] Int,
	[MachineFK] Int,
	[MachineAvailabilityFK] Int,
	[MachineMaintenancePriorityFK] Int,
	[MachineMaintenanceScheduleRequestStatusFK] Int,
	[MachineMaintenanceScheduleTypeFK] Int,
	[MachineMaintenanceScheduleWorkOrderFK] Int,
	[ReminderFK] Int,
	[SupervisorFK] Int,
	[CycleDueBy] Int,
	[CycleEstimateDownTime] Int,
	[CycleRepeats] Int,
	[MaintenanceScheduleRequestNumber] Int,
	[Code] NVarChar(50),
	[DisplayKey] NVarChar(100),
	[Name] NVarChar(100),
	[Description] NVarChar(200),
	[CycleStartAt] NVarChar(50),
	[CreateDateTime] DateTime,
	[CycleStartFrom] DateTime,
	[LastRunDateTime] DateTime,
	[NeededByDate] DateTime,
	[CauseNotes] Text,
	[Instructions] NVarChar(MAX),
	[Notes] NVarChar(MAX),
	[ResolutionNotes] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceScheduleRequest] PRIMARY KEY ([MachineMaintenanceScheduleRequestPK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceScheduleRequestStatus', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceScheduleRequestStatus] (
	[MachineMaintenanceScheduleRequestStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceScheduleRequestStatus] PRIMARY KEY ([MachineMaintenanceScheduleRequestStatusPK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceScheduleType', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceScheduleType] (
	[MachineMaintenanceScheduleTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(50),
	[Description] NVarChar(200),
	[Notes] Text,
	[MachineFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceScheduleType] PRIMARY KEY ([MachineMaintenanceScheduleTypePK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceScheduleWorkOrder', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] (
	[MachineMaintenanceScheduleWorkOrderPK] Int NOT NULL IDENTITY,
	[ContractorFK] Int,
	[CreatorFK] Int,
	[CycleDueByTypeFK] Int,
	[CycleEstimateDownTimeTypeFK] Int,
	[CycleRepeatTypeFK] Int,
	[FailureTypeFK] Int,
	[InternalWorkerFK] Int,
	[MachineFK] Int,
	[MachineMaintenancePriorityFK] Int,
	[MachineMaintenanceScheduleFK] Int,
	[MachineMaintenanceScheduleTypeFK] Int,
	[MachineMaintenanceScheduleWorkOrderStatusFK] Int,
	[ReminderFK] Int,
	[SupervisorFK] Int,
	[CycleDueBy] Int,
	[CycleEstimateDownTime] Int,
	[CycleRepeats] Int,
	[MachineMaintenanceScheduleWorkOrderNumber] Int,
	[IsLocked] Bit,
	[DisplayKey] NVarChar(100),
	[Code] NVarChar(50),
	[CycleStartAt] NVarChar(50),
	[Name] NVarChar(100),
	[Description] NVarChar(200),
	[TotalCost] Decimal(17,5),
	[Progress] Decimal(9,3),
	[WorkHours] Decimal(5,2),
	[WorkHourRate] Decimal(5,2),
	[CycleStartFrom] DateTime,
	[CreateDateTime] DateTime,
	[DueDateTime] DateTime,
	[EndDateTime] DateTime,
	[LastRunDateTime] DateTime,
	[ProjectedStartDate] DateTime,
	[StartDateTime] DateTime,
	[Instructions] NVarChar(MAX),
	[Notes] NVarChar(MAX),
	[ResultNotes] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceScheduleWorkOrder] PRIMARY KEY ([MachineMaintenanceScheduleWorkOrderPK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceScheduleWorkOrderActivity', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceScheduleWorkOrderActivity] (
	[MachineMaintenanceScheduleWorkOrderActivityPK] Int NOT NULL IDENTITY,
	[MachineMaintenanceScheduleWorkOrderFK] Int,
	[EmployeeFK] Int,
	[Date] DateTime,
	[Hours] Decimal(18,5),
	[HourlyRate] Decimal(18,5),
	[Comments] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceScheduleWorkOrderActivity] PRIMARY KEY ([MachineMaintenanceScheduleWorkOrderActivityPK])
)

IF OBJECT_ID(N'dbo.MachineMaintenanceScheduleWorkOrderStatus', N'U') IS NULL
CREATE TABLE [dbo].[MachineMaintenanceScheduleWorkOrderStatus] (
	[MachineMaintenanceScheduleWorkOrderStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineMaintenanceScheduleWorkOrderStatus] PRIMARY KEY ([MachineMaintenanceScheduleWorkOrderStatusPK])
)

IF OBJECT_ID(N'dbo.MachineSetup', N'U') IS NULL
CREATE TABLE [dbo].[MachineSetup] (
	[MachineSetupPK] Int NOT NULL IDENTITY,
	[MachineSetupTypeFK] Int,
	[MachineId] NVarChar(50),
	[Description] NVarChar(100) NOT NULL,
	[TopTrim] Decimal(7,4) NOT NULL,
	[BottomTrim] Decimal(7,4) NOT NULL,
	[LeftTrim] Decimal(7,4) NOT NULL,
	[RightTrim] Decimal(7,4) NOT NULL,
	[PartsSpacing] Decimal(7,4) NOT NULL,
	[ManufacturingDetailSpecification] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineSetup] PRIMARY KEY ([MachineSetupPK])
)

IF OBJECT_ID(N'dbo.MachineSetupType', N'U') IS NULL
CREATE TABLE [dbo].[MachineSetupType] (
	[MachineSetupTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20) NOT NULL,
	[Description] NVarChar(100) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineSetupType] PRIMARY KEY ([MachineSetupTypePK])
)

IF OBJECT_ID(N'dbo.MachineStatus', N'U') IS NULL
CREATE TABLE [dbo].[MachineStatus] (
	[MachineStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineStatus] PRIMARY KEY ([MachineStatusPK])
)

IF OBJECT_ID(N'dbo.MachineType', N'U') IS NULL
CREATE TABLE [dbo].[MachineType] (
	[MachineTypePK] Int NOT NULL IDENTITY,
	[Description] NVarChar(100),
	[Notes] NVarChar(100),
	[Code] NVarChar(50),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineType] PRIMARY KEY ([MachineTypePK])
)

IF OBJECT_ID(N'dbo.MachineUsageReading', N'U') IS NULL
CREATE TABLE [dbo].[MachineUsageReading] (
	[MachineUsageReadingPK] Int NOT NULL IDENTITY,
	[MachineFK] Int,
	[MachineUsageReadingTypeFK] Int,
	[LastReadingDate] DateTime,
	[ReadingValue] Decimal(17,5),
	[Reader] NVarChar(100),
	[Comment] NVarChar(255),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineUsageReading] PRIMARY KEY ([MachineUsageReadingPK])
)

IF OBJECT_ID(N'dbo.MachineUsageReadingType', N'U') IS NULL
CREATE TABLE [dbo].[MachineUsageReadingType] (
	[MachineUsageReadingTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[SortOrder] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_MachineUsageReadingType] PRIMARY KEY ([MachineUsageReadingTypePK])
)

IF OBJECT_ID(N'dbo.Manifest', N'U') IS NULL
CREATE TABLE [dbo].[Manifest] (
	[ManifestPK] Int NOT NULL IDENTITY,
	[BillingAddressFK] Int,
	[DivisionFK] Int,
	[AcceptedByFK] Int,
	[FreightCodeFK] Int,
	[ManifestStatusFK] Int,
	[PartyFK] Int,
	[ShippingAddressFK] Int,
	[ShipViaFK] Int,
	[VendorFK] Int,
	[InvoiceNumber] Int,
	[ManifestNumber] Int,
	[NumberOfPackages] Int,
	[AssignedToLoader] Bit,
	[Exported] Bit,
	[InspectedLoad] Bit,
	[InvoicedFreight] Bit,
	[PrintTopLevelPackaging] Bit,
	[ReleasedToDispatch] Bit,
	[ReservedByVendor] Bit,
	[Shipped] Bit,
	[ConfirmedDate] DateTime,
	[CreateDate] DateTime,
	[DateAssigned] DateTime,
	[DateInvoiced] DateTime,
	[DateInspected] DateTime,
	[DateReleased] DateTime,
	[DateReserved] DateTime,
	[DateShipped] DateTime,
	[ShipDate] DateTime,
	[CODAmount] Decimal(18,5),
	[CollectionAmount] Decimal(18,5),
	[FreightAmount] Decimal(18,5),
	[GrossWeight] Decimal(18,5),
	[RateActual] Decimal(18,5),
	[RateQuoted] Decimal(18,5),
	[DriversPhone] NVarChar(20),
	[DriversName] NVarChar(50),
	[PurchaseOrderNumber] NVarChar(50),
	[UserDefinedPO] NVarChar(50),
	[VehicleID] NVarChar(50),
	[CarrierName] NVarChar(100),
	[TrackingNumber] NVarChar(100),
	[VarianceReason] NVarChar(MAX),
	[Comments] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Manifest] PRIMARY KEY ([ManifestPK])
)

IF OBJECT_ID(N'dbo.ManifestDropLocation', N'U') IS NULL
CREATE TABLE [dbo].[ManifestDropLocation] (
	[ManifestDropLocationPK] Int NOT NULL IDENTITY,
	[ManifestFK] Int,
	[CustomerFK] Int,
	[AddressFK] Int,
	[DeliveryTime] Int,
	[DeliveryDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ManifestDropLocation] PRIMARY KEY ([ManifestDropLocationPK])
)

IF OBJECT_ID(N'dbo.ManifestLine', N'U') IS NULL
CREATE TABLE [dbo].[ManifestLine] (
	[ManifestLinePK] Int NOT NULL IDENTITY,
	[ManifestFK] Int,
	[InvoiceLineFK] Int,
	[ItemFK] Int,
	[UnitOfMeasureSetFK] Int,
	[StockLength] Decimal(15,5),
	[StockWidth] Decimal(15,5),
	[PieceWeight] Decimal(15,5),
	[Quantity] Decimal(15,5),
	[Revision] NVarChar(20),
	[PurchaseOrderNumber] NVarChar(50),
	[PartNumber] NVarChar(100),
	[CustomDescription] NVarChar(MAX),
	[Notes] NVarChar(MAX),
	[ShippingNotes] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ManifestLine] PRIMARY KEY ([ManifestLinePK])
)

IF OBJECT_ID(N'dbo.ManifestStatus', N'U') IS NULL
CREATE TABLE [dbo].[ManifestStatus] (
	[ManifestStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ManifestStatus] PRIMARY KEY ([ManifestStatusPK])
)

IF OBJECT_ID(N'dbo.MaterialSource', N'U') IS NULL
CREATE TABLE [dbo].[MaterialSource] (
	[MaterialSourcePK] Int NOT NULL IDENTITY,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MaterialSource] PRIMARY KEY ([MaterialSourcePK])
)

IF OBJECT_ID(N'dbo.Module', N'U') IS NULL
CREATE TABLE [dbo].[Module] (
	[ModulePK] Int NOT NULL,
	[Code] NVarChar(20),
	[Name] NVarChar(50),
	[Project] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Module] PRIMARY KEY ([ModulePK])
)

IF OBJECT_ID(N'dbo.ModulePermission', N'U') IS NULL
CREATE TABLE [dbo].[ModulePermission] (
	[ModulePermissionPK] Int NOT NULL,
	[ModuleFK] Int,
	[Code] NVarChar(20),
	[Name] NVarChar(50),
	[MultiPrivilege] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ModulePermission] PRIMARY KEY ([ModulePermissionPK])
)

IF OBJECT_ID(N'dbo.MRP', N'U') IS NULL
CREATE TABLE [dbo].[MRP] (
	[MRPPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[MRPDescription] NVarChar(150),
	[MRPLastRunTime] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_MRP] PRIMARY KEY ([MRPPK])
)

IF OBJECT_ID(N'dbo.MRPDetail', N'U') IS NULL
CREATE TABLE [dbo].[MRPDetail] (
	[MRPDetailsPK] Int NOT NULL IDENTITY,
	[MRPFK] Int,
	[ItemFK] Int,
	[ParentRouterFK] Int,
	[RouterFK] Int,
	[SalesOrderFK] Int,
	[SalesOrderLineFK] Int,
	[SalesOrderLineLotFK] Int,
	[WorkOrderFK] Int,
	[WorkOrderReleaseFK] Int,
	[ExpectedReleaseDays] Int,
	[LineReferenceNumber] Int,
	[NetRequirements] Int,
	[PlaceHolder] Int,
	[ForecastLine] Bit,
	[CompletionDate] DateTime,
	[DueDate] DateTime,
	[WorkOrderDueDate] DateTime,
	[ExpectedReleaseDate] DateTime,
	[LastDate] DateTime,
	[PartDueDate] DateTime,
	[PartStartDate] DateTime,
	[RequiredDate] DateTime,
	[StartDate] DateTime,
	[CustomerName] NVarChar(50),
	[Description] NVarChar(150),
	[JobNumber] NVarChar(50),
	[ItemNumber] NVarChar(50),
	[ParentRouterPartNumber] NVarChar(100),
	[ParentRouterRevision] NVarChar(20),
	[ParentRouterDescription] NVarChar(100),
	[PartNumber] NVarChar(100),
	[AssemblyPartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[WorkOrderNumber] NVarChar(50),
	[NetOnHand] Decimal(15,3),
	[QuantityCompleted] Decimal(15,3),
	[QuantityDemand] Decimal(15,3),
	[QuantityDue] Decimal(15,3),
	[QuantityFab] Decimal(15,3),
	[QuantityFrequency] Decimal(15,3),
	[QuantityNeeded] Decimal(15,3),
	[QuantityOnHand] Decimal(15,3),
	[QuantityOrdered] Decimal(15,3),
	[QuantityPull] Decimal(15,3),
	[QuantityReserved] Decimal(15,3),
	[QuantityShipped] Decimal(15,3),
	[QuantityScrapped] Decimal(15,3),
	[QuantityWorkInProcess] Decimal(15,3),
	[RunningInventoryOnHand] Decimal(15,3),
	[SubQuantityOnHand] Decimal(15,3),
	[StockLength] Decimal(15,5),
	[StockWidth] Decimal(15,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_MRPDetail] PRIMARY KEY ([MRPDetailsPK])
)

IF OBJECT_ID(N'dbo.Operation', N'U') IS NULL
CREATE TABLE [dbo].[Operation] (
	[OperationPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[WorkCenterFK] Int,
	[RunFormulaFK] Int,
	[SetupFormulaFK] Int,
	[Name] NVarChar(100),
	[UnattendedOperation] Bit,
	[RunEmployees] Int,
	[SetupEmployees] Int,
	[RunEmployeeRate] Decimal(17,5),
	[RunOperationProfitRate] Decimal(17,5),
	[SetupEmployeeRate] Decimal(17,5),
	[SetupOperationProfitRate] Decimal(17,5),
	[UnattendedPercentage] Decimal(17,5),
	[Code] NVarChar(100),
	[Enabled] Bit NOT NULL,
	[RunEmployeeOverHeadRate] Decimal(17,5),
	[RunEmployeeRateExpedite] Decimal(17,5),
	[RunEmployeeRateProduction] Decimal(17,5),
	[RunEmployeeRatePrototype] Decimal(17,5),
	[RunMarkupPercentage] Decimal(17,5),
	[RunOperationOverHeadRate] Decimal(17,5),
	[RunOperationProfitRateExpedite] Decimal(17,5),
	[RunOperationProfitRateProduction] Decimal(17,5),
	[RunOperationProfitRatePrototype] Decimal(17,5),
	[SetupEmployeeOverHeadRate] Decimal(17,5),
	[SetupEmployeeRateExpedite] Decimal(17,5),
	[SetupEmployeeRateProduction] Decimal(17,5),
	[SetupEmployeeRatePrototype] Decimal(17,5),
	[SetupMarkupPercentage] Decimal(17,5),
	[SetupOperationOverHeadRate] Decimal(17,5),
	[SetupOperationProfitRateExpedite] Decimal(17,5),
	[SetupOperationProfitRateProduction] Decimal(17,5),
	[SetupOperationProfitRatePrototype] Decimal(17,5),
	[Description] NVarChar(100),
	[ExternalReferenceNumber] NVarChar(50),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Operation] PRIMARY KEY ([OperationPK])
)

IF OBJECT_ID(N'dbo.OperationFormula', N'U') IS NULL
CREATE TABLE [dbo].[OperationFormula] (
	[OperationFormulaPK] Int NOT NULL IDENTITY,
	[OperationFormulaTypeFK] Int,
	[PictureFK] Int,
	[Name] NVarChar(100),
	[Formula] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_OperationFormula] PRIMARY KEY ([OperationFormulaPK])
)

IF OBJECT_ID(N'dbo.OperationFormulaType', N'U') IS NULL
CREATE TABLE [dbo].[OperationFormulaType] (
	[OperationFormulaTypePK] Int NOT NULL,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_OperationFormulaType] PRIMARY KEY ([OperationFormulaTypePK])
)

IF OBJECT_ID(N'dbo.OperationFormulaVariable', N'U') IS NULL
CREATE TABLE [dbo].[OperationFormulaVariable] (
	[OperationFormulaVariablePK] Int NOT NULL IDENTITY,
	[OperationFormulaFK] Int,
	[OperationFormulaVariableTypeFK] Int,
	[LookupTableTypeFK] Int,
	[DefaultLookupTableFK] Int,
	[Required] Bit,
	[Name] NVarChar(50),
	[Description] NVarChar(100),
	[DefaultValue] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_OperationFormulaVariable] PRIMARY KEY ([OperationFormulaVariablePK])
)

IF OBJECT_ID(N'dbo.OperationFormulaVariableType', N'U') IS NULL
CREATE TABLE [dbo].[OperationFormulaVariableType] (
	[OperationFormulaVariableTypePK] Int NOT NULL,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_OperationFormulaVariableType] PRIMARY KEY ([OperationFormulaVariableTypePK])
)

IF OBJECT_ID(N'dbo.OperationOperationRelation', N'U') IS NULL
CREATE TABLE [dbo].[OperationOperationRelation] (
	[OperationOperationRelationPK] Int NOT NULL IDENTITY,
	[OperationFromFK] Int,
	[OperationToFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_OperationOperationRelation] PRIMARY KEY ([OperationOperationRelationPK])
)

IF OBJECT_ID(N'dbo.Organization', N'U') IS NULL
CREATE TABLE [dbo].[Organization] (
	[OrganizationPK] Int NOT NULL IDENTITY,
	[HomeCurrencyCodeFK] Int,
	[Name] NVarChar(100),
	[PrimaryContactEmail] NVarChar(100),
	[PrimaryContactName] NVarChar(100),
	[Phone] NVarChar(100),
	[LorraniaDashboardConnection] NVarChar(100),
	[Fax] NVarChar(50),
	[IntegrationEnabled] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Organization] PRIMARY KEY ([OrganizationPK])
)

IF OBJECT_ID(N'dbo.OverheadRateType', N'U') IS NULL
CREATE TABLE [dbo].[OverheadRateType] (
	[OverheadRateTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_OverheadRateType] PRIMARY KEY ([OverheadRateTypePK])
)

IF OBJECT_ID(N'dbo.Party', N'U') IS NULL
CREATE TABLE [dbo].[Party] (
	[PartyPK] Int NOT NULL IDENTITY,
	[CurrencyCodeFK] Int,
	[DiscountFK] Int,
	[EstimatorFK] Int,
	[HardwareCertificationFK] Int,
	[MaterialCertificationFK] Int,
	[OrganizationFK] Int,
	[OutsideProcessingCertificationFK] Int,
	[PaymentMethodFK] Int,
	[QualityLevelFK] Int,
	[ShipViaFK] Int,
	[TermFK] Int,
	[DaysEarly] Int,
	[DaysLate] Int,
	[Priority] Int,
	[WorkOrderSchedulingDays] Int,
	[WorkOrderShipDays] Int,
	[InactiveDate] DateTime,
	[LastAuditDate] DateTime,
	[LastReviewDate] DateTime,
	[OnHoldDate] DateTime,
	[Buyer] Bit,
	[Customer] Bit,
	[Salesperson] Bit,
	[Supplier] Bit,
	[InvoiceToBeEmailed] Bit,
	[CertificationOfPerformanceRequired] Bit,
	[HardwareApprovedSupplierRequired] Bit,
	[MaterialApprovedSupplierRequired] Bit,
	[OutsideProcessingApprovedSupplierRequired] Bit,
	[RequiresSource] Bit,
	[Visitor] Bit,
	[CellPhone] NVarChar(50),
	[Fax] NVarChar(50),
	[Name] NVarChar(50),
	[Phone] NVarChar(50),
	[ReferenceId] NVarChar(20),
	[ShortName] NVarChar(20),
	[Email] NVarChar(100),
	[Title] NVarChar(100),
	[SSNOrTaxID] NVarChar(50),
	[Website] NVarChar(100),
	[AuditComments] NVarChar(MAX),
	[Notes] Text,
	[Taxable] Bit,
	[KeepDocumentOnFile] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Party] PRIMARY KEY ([PartyPK])
)

IF OBJECT_ID(N'dbo.PartyBuyer', N'U') IS NULL
CREATE TABLE [dbo].[PartyBuyer] (
	[PartyBuyerPK] Int NOT NULL IDENTITY,
	[PartyFK] Int,
	[BuyerFK] Int,
	[Description] NVarChar(100),
	[DefaultBuyer] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_PartyBuyer] PRIMARY KEY ([PartyBuyerPK])
)

IF OBJECT_ID(N'dbo.PartyCustomerGroup', N'U') IS NULL
CREATE TABLE [dbo].[PartyCustomerGroup] (
	[PartyCustomerGroupPK] Int NOT NULL IDENTITY,
	[PartyFK] Int,
	[CustomerGroupFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_PartyCustomerGroup] PRIMARY KEY ([PartyCustomerGroupPK])
)

IF OBJECT_ID(N'dbo.PartyDivision', N'U') IS NULL
CREATE TABLE [dbo].[PartyDivision] (
	[PartyDivisionPK] Int NOT NULL IDENTITY,
	[PartyFK] Int,
	[DivisionFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_PartyDivision] PRIMARY KEY ([PartyDivisionPK])
)

IF OBJECT_ID(N'dbo.PartySalesperson', N'U') IS NULL
CREATE TABLE [dbo].[PartySalesperson] (
	[PartySalespersonPK] Int NOT NULL IDENTITY,
	[PartyFK] Int,
	[SalespersonFK] Int,
	[CommissionPercentage] Decimal(10,3),
	[DefaultSalesperson] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_PartySalesperson] PRIMARY KEY ([PartySalespersonPK])
)

IF OBJECT_ID(N'dbo.PartySupplier', N'U') IS NULL
CREATE TABLE [dbo].[PartySupplier] (
	[PartySupplierPK] Int NOT NULL IDENTITY,
	[PartyFK] Int,
	[SupplierFK] Int,
	[QualityLevelFK] Int,
	[Fax] NVarChar(100),
	[LastAuditDate] DateTime,
	[LastReviewDate] DateTime,
	[Phone] NVarChar(100),
	[Website] NVarChar(100),
	[Email] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PartySupplier] PRIMARY KEY ([PartySupplierPK])
)

IF OBJECT_ID(N'dbo.PaymentMethod', N'U') IS NULL
CREATE TABLE [dbo].[PaymentMethod] (
	[PaymentMethodPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	[GeneralLedgerAccountTypeFK] Int,
	CONSTRAINT [PK_PaymentMethod] PRIMARY KEY ([PaymentMethodPK])
)

IF OBJECT_ID(N'dbo.PayPeriod', N'U') IS NULL
CREATE TABLE [dbo].[PayPeriod] (
	[PayPeriodPK] Int NOT NULL IDENTITY,
	[PayrollCycleFK] Int,
	[Name] NVarChar(100) NOT NULL,
	[Description] NVarChar(100),
	[StartDate] DateTime,
	[EndDate] DateTime,
	[Posted] Bit,
	[PostedDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_PayPeriod] PRIMARY KEY ([PayPeriodPK])
)

IF OBJECT_ID(N'dbo.PayrollCycle', N'U') IS NULL
CREATE TABLE [dbo].[PayrollCycle] (
	[PayrollCyclePK] Int NOT NULL IDENTITY,
	[Name] NVarChar(50),
	[UserDefined] Bit,
	[FirstStartDate] DateTime,
	[Monthly] Bit,
	[FirstMonthDay] Int,
	[SecondMonthDay] Int,
	[ThirdMonthDay] Int,
	[ForthMonthDay] Int,
	[Weekly] Bit,
	[WeekIntervals] Int,
	[FirstDayOfWeek] Int,
	[LastPayPeriodDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_PayrollCycle] PRIMARY KEY ([PayrollCyclePK])
)

IF OBJECT_ID(N'dbo.PickList', N'U') IS NULL
CREATE TABLE [dbo].[PickList] (
	[PickListPK] Int NOT NULL IDENTITY,
	[PickListGroupFK] Int NOT NULL,
	[EmployeeFK] Int,
	[SalesOrderFK] Int,
	[WorkOrderFK] Int,
	[CustomerFK] Int,
	[AddressFK] Int,
	[LineReferenceNumber] Int,
	[TotalWeight] Decimal(18,5) NOT NULL,
	[Description] NVarChar(100),
	[Notes] NVarChar(MAX),
	[PickListSatus] Int NOT NULL,
	[CompletedDate] DateTime,
	[ReleasedToShippingDate] DateTime,
	[StagedDate] DateTime,
	[PostedDate] DateTime,
	[InTransitDate] DateTime,
	[ConsignmentDate] DateTime,
	[DeliveryDate] DateTime,
	[DeliveryTime] NVarChar(100),
	[ContactName] NVarChar(50),
	[ContactPhone] NVarChar(50),
	[Material] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PickList] PRIMARY KEY ([PickListPK])
)

IF OBJECT_ID(N'dbo.PickListGroup', N'U') IS NULL
CREATE TABLE [dbo].[PickListGroup] (
	[PickListGroupPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[ProjectFK] Int,
	[CreateDate] DateTime NOT NULL,
	[CloseDate] DateTime,
	[DueDate] DateTime,
	[PickListGroupNumber] Int,
	[Label] NVarChar(100),
	[TotalWeight] Decimal(18,5) NOT NULL,
	[PickListGroupStatus] Int NOT NULL,
	[Comment] NVarChar(MAX),
	[ProjectID] NVarChar(10),
	[ProjectName] NVarChar(50),
	[ProjectDescription] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PickListGroup] PRIMARY KEY ([PickListGroupPK])
)

IF OBJECT_ID(N'dbo.PickListItem', N'U') IS NULL
CREATE TABLE [dbo].[PickListItem] (
	[PickListItemPK] Int NOT NULL IDENTITY,
	[PickListFK] Int NOT NULL,
	[ItemFK] Int NOT NULL,
	[ItemInventoryLocation] Int,
	[LineReferenceNumber] Int,
	[Revision] NVarChar(20),
	[PartNumber] NVarChar(100),
	[Description] NVarChar(150),
	[Quantity] Decimal(18,5) NOT NULL,
	[QuantityPicked] Decimal(18,5) NOT NULL,
	[ConsignmentQuantity] Decimal(18,5) NOT NULL,
	[IssuedQuantity] Decimal(18,5) NOT NULL,
	[Weight] Decimal(18,3) NOT NULL,
	[TotalWeight] Decimal(18,3) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_PickListItem] PRIMARY KEY ([PickListItemPK])
)

IF OBJECT_ID(N'dbo.Picture', N'U') IS NULL
CREATE TABLE [dbo].[Picture] (
	[PicturePK] Int NOT NULL IDENTITY,
	[Photo] Image,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Picture] PRIMARY KEY ([PicturePK])
)

IF OBJECT_ID(N'dbo.PriceType', N'U') IS NULL
CREATE TABLE [dbo].[PriceType] (
	[PriceTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PriceType] PRIMARY KEY ([PriceTypePK])
)

IF OBJECT_ID(N'dbo.Project', N'U') IS NULL
CREATE TABLE [dbo].[Project] (
	[ProjectPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[MaterialSourceFK] Int,
	[MaterialsVerifiedByFK] Int,
	[ProjectItemClassFK] Int,
	[CreatedByFK] Int,
	[EstimatorFK] Int,
	[ProjectStatusFK] Int,
	[PartyFK] Int,
	[DepartmentFK] Int,
	[StateFK] Int,
	[ProjectID] NVarChar(50),
	[ProjectName] NVarChar(50),
	[ProjectDescription] NVarChar(200),
	[ProjectBidItems] NVarChar(200),
	[ProjectBidOpeningDate] DateTime,
	[BondingCompany] NVarChar(20),
	[BondingNumber] NVarChar(25),
	[BondingAddress1] NVarChar(100),
	[BondingAddress2] NVarChar(100),
	[BondingCity] NVarChar(100),
	[BondingState] NVarChar(10),
	[BondingZip] NVarChar(10),
	[PrimaryContractorName] NVarChar(50),
	[PrimaryContractorPhone] NVarChar(20),
	[PrimaryContractorContact] NVarChar(50),
	[PrimaryContractorAddress1] NVarChar(100),
	[PrimaryContractorAddress2] NVarChar(100),
	[PrimaryContractorCity] NVarChar(100),
	[PrimaryContractorState] NVarChar(10),
	[PrimaryContractorZip] NVarChar(10),
	[ProjectOwnerAgency] NVarChar(50),
	[ProjectOwnerContact] NVarChar(50),
	[ProjectOwnerPhone] NVarChar(20),
	[ProjectOwnerAddress1] NVarChar(100),
	[ProjectOwnerAddress2] NVarChar(100),
	[ProjectOwnerCity] NVarChar(100),
	[ProjectOwnerState] NVarChar(10),
	[ProjectOwnerZip] NVarChar(10),
	[MaterialsImpactRequired] Bit,
	[MaterialsFullPlanSpecs] Bit,
	[MaterialsDateRequest] DateTime,
	[MaterialDateReceived] DateTime,
	[PreLienDate] DateTime,
	[PreLienFiledDate] DateTime,
	[ProjectLien90DayLetter] DateTime,
	[ProjectLien90DayLetterFiled] DateTime,
	[PreLienNotes] NVarChar(250),
	[Notes] NVarChar(MAX),
	[ProjectPriceActual] Decimal(18,5),
	[ProjectPriceEstimate] Decimal(18,5),
	[ProjectReimbursableCostsActual] Decimal(18,5),
	[ProjectReimbursableCostsEstimate] Decimal(18,5),
	[LaborCostActual] Decimal(18,5),
	[LaborCostEstimate] Decimal(18,5),
	[OtherNonLaborCostActual] Decimal(18,5),
	[OtherNonLaborCostEstimate] Decimal(18,5),
	[OtherReimbursableCostActual] Decimal(18,5),
	[OtherReimbursableCostEstimate] Decimal(18,5),
	[LenderName] NVarChar(50),
	[LenderContact] NVarChar(50),
	[LenderPhone] NVarChar(20),
	[LenderAddress1] NVarChar(100),
	[LenderAddress2] NVarChar(100),
	[LenderCity] NVarChar(100),
	[LenderState] NVarChar(10),
	[LenderZip] NVarChar(10),
	[CopyToLender] Bit,
	[PreLienNotRequired] Bit,
	[PreLientNotRequiredReason] NVarChar(100),
	[BidSentDate] DateTime,
	[BidCreatedDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Project] PRIMARY KEY ([ProjectPK])
)

IF OBJECT_ID(N'dbo.ProjectStatus', N'U') IS NULL
CREATE TABLE [dbo].[ProjectStatus] (
	[ProjectStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ProjectStatus] PRIMARY KEY ([ProjectStatusPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrder', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrder] (
	[PurchaseOrderPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[SupplierFK] Int,
	[BillingAddressFK] Int,
	[CustomerFK] Int,
	[ShippingAddressFK] Int,
	[ConfirmingStatementFK] Int,
	[RequisitionerFK] Int,
	[OrderByFK] Int,
	[SalesPersonFK] Int,
	[ShipViaFK] Int,
	[TermFK] Int,
	[FreightCodeFK] Int,
	[CurrencyCodeFK] Int,
	[PurchaseOrderStatusFK] Int,
	[PurchaseOrderNumber] Int,
	[ExternalReferenceNumber] NVarChar(30),
	[BlanketPurchaseOrderNumber] NVarChar(100),
	[BlanketPurchaseOrderGoodUntil] DateTime,
	[CreateDate] DateTime,
	[ClosedDate] DateTime,
	[PORequiredDate] DateTime,
	[Weight] Decimal(17,5),
	[PurchaseOrderPrinted] Bit,
	[ReceivingHold] Bit,
	[PurchaseOrderRejected] Bit,
	[PurchaseOrderRejectedReference] NVarChar(MAX),
	[FreightOnBoard] NVarChar(50),
	[ConversionValue] Decimal(17,5),
	[ShowByHomeCurrency] Bit,
	[ShipToCustomer] Bit,
	[TaxableAmount] Decimal(17,5),
	[NonTaxableAmount] Decimal(17,5),
	[MiscellaneousAmount] Decimal(17,5),
	[SalesTax1Amount] Decimal(17,5),
	[SalesTax2Amount] Decimal(17,5),
	[SalesTax3Amount] Decimal(17,5),
	[SalesTax4Amount] Decimal(17,5),
	[FreightCharge] Decimal(17,5),
	[TotalAmount] Decimal(17,5),
	[ForeignCurrencyTaxableAmount] Decimal(17,5),
	[ForeignCurrencyNonTaxableAmount] Decimal(17,5),
	[ForeignCurrencyMiscellaneousAmount] Decimal(17,5),
	[ForeignCurrencySalesTax1Amount] Decimal(17,5),
	[ForeignCurrencySalesTax2Amount] Decimal(17,5),
	[ForeignCurrencySalesTax3Amount] Decimal(17,5),
	[ForeignCurrencySalesTax4Amount] Decimal(17,5),
	[ForeignCurrencyFreightCharge] Decimal(17,5),
	[ForeignCurrencyTotalAmount] Decimal(17,5),
	[UserDefinedDate1] DateTime,
	[UserDefinedDate2] DateTime,
	[UserDefinedDate3] DateTime,
	[UserDefinedBit1] Bit,
	[UserDefinedBit2] Bit,
	[UserDefinedBit3] Bit,
	[UserDefinedText1] NVarChar(MAX),
	[UserDefinedText2] NVarChar(MAX),
	[UserDefinedText3] NVarChar(MAX),
	[Comment] NVarChar(MAX),
	[PopupNotifyComment] Bit,
	[NotifyComment] NVarChar(MAX),
	[BillingAddressName] NVarChar(50),
	[BillingAddress1] NVarChar(100),
	[BillingAddress2] NVarChar(100),
	[BillingAddressAlt] NVarChar(100),
	[BillingAddressCity] NVarChar(50),
	[BillingAddressZipCode] NVarChar(20),
	[ShippingAddressName] NVarChar(50),
	[ShippingAddress1] NVarChar(100),
	[ShippingAddress2] NVarChar(100),
	[ShippingAddressAlt] NVarChar(100),
	[ShippingAddressCity] NVarChar(50),
	[ShippingAddressZipCode] NVarChar(20),
	[SalesTax1Name] NVarChar(50),
	[SalesTax1Rate] Decimal(9,3),
	[SalesTaxType1Description] NVarChar(100),
	[SalesTax2Name] NVarChar(50),
	[SalesTax2Rate] Decimal(9,3),
	[SalesTaxType2Description] NVarChar(100),
	[SalesTax3Name] NVarChar(50),
	[SalesTax3Rate] Decimal(9,3),
	[SalesTaxType3Description] NVarChar(100),
	[SalesTax4Name] NVarChar(50),
	[SalesTax4Rate] Decimal(9,3),
	[SalesTaxType4Description] NVarChar(100),
	[BlanketPurchaseOrder] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrder] PRIMARY KEY ([PurchaseOrderPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderBidStatus', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderBidStatus] (
	[PurchaseOrderBidStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderBidStatus] PRIMARY KEY ([PurchaseOrderBidStatusPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderLine', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderLine] (
	[PurchaseOrderLinePK] Int NOT NULL IDENTITY,
	[PurchaseOrderFK] Int,
	[ItemFK] Int,
	[UnitOfMeasureSetFK] Int,
	[GeneralLedgerAccountFK] Int,
	[PurchaseOrderLineStatusFK] Int,
	[LineReferenceNumber] Int,
	[BlanketPurchaseOrder] Bit,
	[CertificationsRequired] Bit,
	[LotPrice] Bit,
	[PopUpNotifyComment] Bit,
	[PurchaseToJob] Bit,
	[ReceivingHold] Bit,
	[Rejected] Bit,
	[RestrictionOfHazardousSubstancesCompliant] Bit,
	[Taxable] Bit,
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[Description] NVarChar(150),
	[VendorPartNumber] NVarChar(100),
	[SerialNumber] NVarChar(100),
	[StockWidth] Decimal(15,5),
	[StockLength] Decimal(15,5),
	[VendorUnit] Decimal(20,8),
	[Quantity] Decimal(15,3),
	[WeightPerPiece] Decimal(15,3),
	[ExtendedWeight] Decimal(17,5),
	[Price] Decimal(17,5),
	[ForeignCurrencyPrice] Decimal(17,5),
	[QuantityReceived] Decimal(15,3),
	[Minimum] Decimal(17,5),
	[ForeignCurrencyMinimum] Decimal(17,5),
	[MiscellaneousAmount1] Decimal(17,5),
	[MiscellaneousAmount2] Decimal(17,5),
	[MiscellaneousAmount3] Decimal(17,5),
	[TotalMiscellaneousAmount] Decimal(17,5),
	[SalesTax1Amount] Decimal(17,5),
	[SalesTax2Amount] Decimal(17,5),
	[SalesTax3Amount] Decimal(17,5),
	[SalesTax4Amount] Decimal(17,5),
	[ExtendedAmount] Decimal(17,5),
	[ForeignCurrencyMiscellaneousAmount1] Decimal(17,5),
	[ForeignCurrencyMiscellaneousAmount2] Decimal(17,5),
	[ForeignCurrencyMiscellaneousAmount3] Decimal(17,5),
	[ForeignCurrencyTotalMiscellaneousAmount] Decimal(17,5),
	[ForeignCurrencySalesTax1Amount] Decimal(17,5),
	[ForeignCurrencySalesTax2Amount] Decimal(17,5),
	[ForeignCurrencySalesTax3Amount] Decimal(17,5),
	[ForeignCurrencySalesTax4Amount] Decimal(17,5),
	[ForeignCurrencyExtendedAmount] Decimal(17,5),
	[CreateDate] DateTime,
	[ClosedDate] DateTime,
	[RequiredDate] DateTime,
	[PromiseDate] DateTime,
	[Comment] NVarChar(MAX),
	[NotifyComment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderLine] PRIMARY KEY ([PurchaseOrderLinePK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderLineRequirement', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderLineRequirement] (
	[PurchaseOrderLineRequirementPK] Int NOT NULL IDENTITY,
	[PurchaseOrderLineFK] Int,
	[ItemFK] Int,
	[WorkOrderAssemblyFK] Int,
	[WorkOrderNumber] NVarChar(50),
	[Quantity] Decimal(15,3),
	[Received] Decimal(15,3),
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderLineRequirement] PRIMARY KEY ([PurchaseOrderLineRequirementPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderLineStatus', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderLineStatus] (
	[PurchaseOrderLineStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderLineStatus] PRIMARY KEY ([PurchaseOrderLineStatusPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderReceiving', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderReceiving] (
	[PurchaseOrderReceivingPK] Int NOT NULL IDENTITY,
	[SupplierFK] Int,
	[CurrencyCodeFK] Int,
	[TermFK] Int,
	[DivisionFK] Int,
	[BillingAddressFK] Int,
	[PurchaseOrderReceivingStatusFK] Int,
	[PurchaseOrderNumber] Int,
	[ReceiveDate] DateTime NOT NULL,
	[SalesTax1Rate] Decimal(17,5),
	[SalesTax2Rate] Decimal(17,5),
	[SalesTax3Rate] Decimal(17,5),
	[SalesTax4Rate] Decimal(17,5),
	[ShowByHomeCurrency] Bit,
	[CreateDate] DateTime NOT NULL,
	[PostDate] DateTime,
	[SalesTax1Name] NVarChar(100),
	[SalesTax2Name] NVarChar(100),
	[SalesTax3Name] NVarChar(100),
	[SalesTax4Name] NVarChar(100),
	[SalesTaxType1Description] NVarChar(100),
	[SalesTaxType2Description] NVarChar(100),
	[SalesTaxType3Description] NVarChar(100),
	[SalesTaxType4Description] NVarChar(100),
	[BillingAddress1] NVarChar(100),
	[BillingAddress2] NVarChar(100),
	[BillingAddressAlt] NVarChar(100),
	[BillingAddressCity] NVarChar(100),
	[BillingAddressName] NVarChar(100),
	[BillingAddressZipCode] NVarChar(100),
	[ConversionValue] Decimal(17,5),
	[InvoiceNumber] NVarChar(100),
	[Approved] Bit NOT NULL,
	[CertificationsReceived] Bit NOT NULL,
	[DueDate] DateTime,
	[Exported] Bit NOT NULL,
	[PaidInFull] Bit NOT NULL,
	[Posted] Bit NOT NULL,
	[PurchaseOrderReceivingNumber] Int NOT NULL,
	[ConfirmDate] DateTime,
	[InvoiceDate] DateTime,
	[DiscountDate] DateTime,
	[ExternalReferenceNumber] NVarChar(100),
	[TaxableAmount] Decimal(17,5),
	[NonTaxableAmount] Decimal(17,5),
	[MiscellaneousAmount] Decimal(17,5),
	[SalesTax1Amount] Decimal(17,5),
	[SalesTax2Amount] Decimal(17,5),
	[SalesTax3Amount] Decimal(17,5),
	[SalesTax4Amount] Decimal(17,5),
	[FreightCharge] Decimal(17,5),
	[TotalAmount] Decimal(17,5),
	[ForeignCurrencyTaxableAmount] Decimal(17,5),
	[ForeignCurrencyNonTaxableAmount] Decimal(17,5),
	[ForeignCurrencyMiscellaneousAmount] Decimal(17,5),
	[ForeignCurrencySalesTax1Amount] Decimal(17,5),
	[ForeignCurrencySalesTax2Amount] Decimal(17,5),
	[ForeignCurrencySalesTax3Amount] Decimal(17,5),
	[ForeignCurrencySalesTax4Amount] Decimal(17,5),
	[ForeignCurrencyFreightCharge] Decimal(17,5),
	[ForeignCurrencyTotalAmount] Decimal(17,5),
	[Voucher] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderReceiving] PRIMARY KEY ([PurchaseOrderReceivingPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderReceivingLine', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderReceivingLine] (
	[PurchaseOrderReceivingLinePK] Int NOT NULL IDENTITY,
	[PurchaseOrderReceivingFK] Int,
	[ItemFK] Int,
	[UnitOfMeasureSetFK] Int,
	[GeneralLedgerAccountFK] Int,
	[InspectorFK] Int,
	[ItemInventoryLocationFK] Int,
	[PurchaseOrderLineFK] Int,
	[PurchaseOrderReceivingLineStatusFK] Int,
	[PurchaseOrderNumber] Int,
	[LineReferenceNumber] Int,
	[CertificationsRequired] Bit,
	[GotCertificate] Bit,
	[Inspected] Bit,
	[LotPrice] Bit,
	[Posted] Bit,
	[PurchaseToJob] Bit,
	[Rejected] Bit,
	[Taxable] Bit,
	[DueDate] DateTime,
	[ReceiveDate] DateTime,
	[ConfirmDate] DateTime,
	[PostDate] DateTime,
	[Revision] NVarChar(20),
	[Description] NVarChar(150),
	[LotNumber] NVarChar(100),
	[PartNumber] NVarChar(100),
	[SerialNumber] NVarChar(100),
	[VendorPartNumber] NVarChar(100),
	[RejectedQuantity] Decimal(15,3),
	[StockWidth] Decimal(15,5),
	[StockLength] Decimal(15,5),
	[VendorUnit] Decimal(17,5),
	[Quantity] Decimal(15,3),
	[QuantityOrdered] Decimal(15,3),
	[Price] Decimal(17,5),
	[MiscellaneousAmount1] Decimal(17,5),
	[MiscellaneousAmount2] Decimal(17,5),
	[MiscellaneousAmount3] Decimal(17,5),
	[TotalMiscellaneousAmount] Decimal(17,5),
	[SalesTax1Amount] Decimal(17,5),
	[SalesTax2Amount] Decimal(17,5),
	[SalesTax3Amount] Decimal(17,5),
	[SalesTax4Amount] Decimal(17,5),
	[ExtendedAmount] Decimal(17,5),
	[ForeignCurrencyPrice] Decimal(17,5),
	[ForeignCurrencyMiscellaneousAmount1] Decimal(17,5),
	[ForeignCurrencyMiscellaneousAmount2] Decimal(17,5),
	[ForeignCurrencyMiscellaneousAmount3] Decimal(17,5),
	[ForeignCurrencyTotalMiscellaneousAmount] Decimal(17,5),
	[ForeignCurrencySalesTax1Amount] Decimal(17,5),
	[ForeignCurrencySalesTax2Amount] Decimal(17,5),
	[ForeignCurrencySalesTax3Amount] Decimal(17,5),
	[ForeignCurrencySalesTax4Amount] Decimal(17,5),
	[ForeignCurrencyExtendedAmount] Decimal(17,5),
	[InspectComment] NVarChar(MAX),
	[RejectComment] NVarChar(MAX),
	[Comment] NVarChar(MAX),
	[LandedCost] Decimal(17,5),
	[NotifyComment] NVarChar(MAX),
	[PopupNotifyComment] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderReceivingLine] PRIMARY KEY ([PurchaseOrderReceivingLinePK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderReceivingLineRequirement', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderReceivingLineRequirement] (
	[PurchaseOrderReceivingLineRequirementPK] Int NOT NULL IDENTITY,
	[PurchaseOrderReceivingLineFK] Int,
	[PurchaseOrderLineRequirementFK] Int,
	[ItemFK] Int,
	[WorkOrderAssemblyFK] Int,
	[WorkOrderNumber] NVarChar(50),
	[Quantity] Decimal(15,3),
	[Received] Decimal(15,3),
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderReceivingLineRequirement] PRIMARY KEY ([PurchaseOrderReceivingLineRequirementPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderReceivingLineStatus', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderReceivingLineStatus] (
	[PurchaseOrderReceivingLineStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderReceivingLineStatus] PRIMARY KEY ([PurchaseOrderReceivingLineStatusPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderReceivingStatus', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderReceivingStatus] (
	[PurchaseOrderReceivingStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderReceivingStatus] PRIMARY KEY ([PurchaseOrderReceivingStatusPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderRequest', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderRequest] (
	[PurchaseOrderRequestPK] Int NOT NULL IDENTITY,
	[StatusFK] Int,
	[DivisionFK] Int,
	[ApprovedByFK] Int,
	[ItemFK] Int,
	[RequestedByFK] Int,
	[DueByDate] DateTime,
	[SelectForPo] Bit NOT NULL,
	[DateApproved] DateTime,
	[RequestDate] DateTime,
	[Comment] NVarChar(100),
	[QuantityRequested] Decimal(17,5) NOT NULL,
	[QuantityApproved] Decimal(17,5) NOT NULL,
	[ReasonNeed] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderRequest] PRIMARY KEY ([PurchaseOrderRequestPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderRequestStatus', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderRequestStatus] (
	[PurchaseOrderRequestStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderRequestStatus] PRIMARY KEY ([PurchaseOrderRequestStatusPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderStatus', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderStatus] (
	[PurchaseOrderStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderStatus] PRIMARY KEY ([PurchaseOrderStatusPK])
)

IF OBJECT_ID(N'dbo.PurchaseOrderSupplier', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseOrderSupplier] (
	[PurchaseOrderSupplierPK] Int NOT NULL IDENTITY,
	[PurchaseOrderBidStatusFK] Int,
	[ContactFK] Int,
	[PurchaseOrderFK] Int,
	[SupplierFK] Int,
	[IsUsed] Bit,
	[DateEmailSent] DateTime,
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseOrderSupplier] PRIMARY KEY ([PurchaseOrderSupplierPK])
)

IF OBJECT_ID(N'dbo.PurchaseRFQ', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseRFQ] (
	[PurchaseRFQPK] Int NOT NULL IDENTITY,
	[AwardedToSupplierFK] Int,
	[DivisionFK] Int,
	[OrderBYFK] Int,
	[PurchaseRFQStatusFK] Int,
	[PurchaseRFQNumber] Int,
	[PurchaseOrderNumber] Int,
	[AwardDate] DateTime,
	[ClosedDate] DateTime,
	[CreateDate] DateTime,
	[DueDate] DateTime,
	[SubmittedDate] DateTime,
	[AwardedPurchaseOrderNumber] NVarChar(30),
	[ExternalReferenceNumber] NVarChar(30),
	[Notes] NVarChar(MAX),
	[ShippingAddressName] NVarChar(50),
	[ShippingAddress1] NVarChar(100),
	[ShippingAddress2] NVarChar(100),
	[ShippingAddressAlt] NVarChar(100),
	[ShippingAddressCity] NVarChar(50),
	[ShippingAddressZipCode] NVarChar(20),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseRFQ] PRIMARY KEY ([PurchaseRFQPK])
)

IF OBJECT_ID(N'dbo.PurchaseRFQLine', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseRFQLine] (
	[PurchaseRFQLinePK] Int NOT NULL IDENTITY,
	[ItemFK] Int,
	[PurchaseRFQFK] Int,
	[LienNumber] Int,
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[Description] NVarChar(200),
	[StockLength] Decimal(15,5),
	[StockWidth] Decimal(15,5),
	[ExternalReferenceNumber] NVarChar(50),
	[Quantity1] Decimal(15,3),
	[TargetPrice1] Decimal(17,5),
	[Quantity2] Decimal(15,3),
	[TargetPrice2] Decimal(17,5),
	[Quantity3] Decimal(15,3),
	[TargetPrice3] Decimal(17,5),
	[Quantity4] Decimal(15,3),
	[TargetPrice4] Decimal(17,5),
	[Quantity5] Decimal(15,3),
	[TargetPrice5] Decimal(17,5),
	[Quantity6] Decimal(15,3),
	[TargetPrice6] Decimal(17,5),
	[Quantity7] Decimal(15,3),
	[TargetPrice7] Decimal(17,5),
	[Quantity8] Decimal(15,3),
	[TargetPrice8] Decimal(17,5),
	[Notes] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseRFQLine] PRIMARY KEY ([PurchaseRFQLinePK])
)

IF OBJECT_ID(N'dbo.PurchaseRFQStatus', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseRFQStatus] (
	[PurchaseRFQStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseRFQStatus] PRIMARY KEY ([PurchaseRFQStatusPK])
)

IF OBJECT_ID(N'dbo.PurchaseRFQSupplier', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseRFQSupplier] (
	[PurchaseRFQSupplierPK] Int NOT NULL IDENTITY,
	[ContactFK] Int,
	[PurchaseOrderBidStatusFK] Int,
	[SupplierFK] Int,
	[IsUsed] Bit,
	[DateResponded] DateTime,
	[DateSubmitted] DateTime,
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseRFQSupplier] PRIMARY KEY ([PurchaseRFQSupplierPK])
)

IF OBJECT_ID(N'dbo.PurchaseRFQSupplierLine', N'U') IS NULL
CREATE TABLE [dbo].[PurchaseRFQSupplierLine] (
	[PurchaseRFQSupplierLinePK] Int NOT NULL IDENTITY,
	[PurchaseRFQSupplierFK] Int,
	[ItemFK] Int,
	[PurchaseRFQLine] Int,
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[Description] NVarChar(200),
	[StockWidth] Decimal(15,5),
	[StockLength] Decimal(15,5),
	[ExternalReferenceNumber] NVarChar(50),
	[Comment] NVarChar(MAX),
	[Quantity1] Decimal(15,3),
	[Price1] Decimal(17,5),
	[Quantity2] Decimal(15,3),
	[Price2] Decimal(17,5),
	[Quantity3] Decimal(15,3),
	[Price3] Decimal(17,5),
	[Quantity4] Decimal(15,3),
	[Price4] Decimal(17,5),
	[Quantity5] Decimal(15,3),
	[Price5] Decimal(17,5),
	[Quantity6] Decimal(15,3),
	[Price6] Decimal(17,5),
	[Quantity7] Decimal(15,3),
	[Price7] Decimal(17,5),
	[Quantity8] Decimal(15,3),
	[Price8] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_PurchaseRFQSupplierLine] PRIMARY KEY ([PurchaseRFQSupplierLinePK])
)

IF OBJECT_ID(N'dbo.QualityControl', N'U') IS NULL
CREATE TABLE [dbo].[QualityControl] (
	[QualityControlPK] Int NOT NULL IDENTITY,
	[ApprovedByFK] Int,
	[CorrectiveActionApprovedByFK] Int,
	[AssignedEmployeeFK] Int,
	[CorrectiveActionTypeOneFK] Int,
	[CorrectiveActionTypeTwoFK] Int,
	[CorrectiveActionTypeThreeFK] Int,
	[CustomerFK] Int,
	[DispositionTypeOneFK] Int,
	[DispositionTypeTwoFK] Int,
	[DispositionTypeThreeFK] Int,
	[DivisionFK] Int,
	[FailureTypeOneFK] Int,
	[FailureTypeTwoFK] Int,
	[FailureTypeThreeFK] Int,
	[ItemFK] Int,
	[InspectedByFK] Int,
	[CustomerInspectedByFK] Int,
	[PurchaseOrderReceivingFK] Int,
	[OriginalJobNumberPurchaseOrderReceiving] Int,
	[PurchaseOrderReceivingLineFK] Int,
	[QualityControlStatusFK] Int,
	[RejectionTypeFK] Int,
	[CustomerRejectionTypeFK] Int,
	[ResponsiblePartyFK] Int,
	[CustomerResponsiblePartyFK] Int,
	[RouterFK] Int,
	[SalesOrderLineFK] Int,
	[OriginalJobNumber] Int,
	[VendorFK] Int,
	[WorkCenterFK] Int,
	[CustomerWorkCenterFK] Int,
	[WorkOrderFK] Int,
	[OriginalWorkOrderNumber] Int,
	[JobNumber] Int,
	[SalesOrderNumber] Int,
	[OriginalSalesOrderNumber] Int,
	[Accounting] Bit,
	[Administration] Bit,
	[CorrectiveActionRequired] Bit,
	[CorrectiveActionTaken] Bit,
	[DMRCompleted] Bit,
	[MaterialReceivedInMRBArea] Bit,
	[MRBMeetingHeld] Bit,
	[OnHandInventoryChecked] Bit,
	[Prodution] Bit,
	[Purchasing] Bit,
	[Rejected] Bit,
	[Sales] Bit,
	[Shipping] Bit,
	[WIPCheckedForDefect] Bit,
	[QuantityAuthorized] Decimal(18,5),
	[Price] Decimal(18,5),
	[QuantityReceived] Decimal(18,5),
	[QuantityReturned] Decimal(18,5),
	[QuantityRework] Decimal(18,5),
	[QuantityScrap] Decimal(18,5),
	[ReworkCostLabor] Decimal(18,5),
	[ReworkCostMaterial] Decimal(18,5),
	[ReworkCostMiscellaneous] Decimal(18,5),
	[ReworkCostScrap] Decimal(18,5),
	[ApprovedDate] DateTime,
	[CorrectiveActionApprovedDate] DateTime,
	[CompletedDate] DateTime,
	[CreateDate] DateTime,
	[DueDate] DateTime,
	[InspectionDate] DateTime,
	[CustomerInspectionDate] DateTime,
	[MaterialReceivedVerifiedDate] DateTime,
	[MRBMeetingDate] DateTime,
	[OnHandInventoryVerifiedDate] DateTime,
	[ReceivedDate] DateTime,
	[WIPCheckedVerifiedDate] DateTime,
	[Revision] NVarChar(20),
	[ReferencePurchaseOrderNumber] NVarChar(50),
	[ReferenceOrderNumber] NVarChar(50),
	[CustomerNCRNumber] NVarChar(50),
	[RMANumber] NVarChar(50),
	[ItemDescription] NVarChar(150),
	[PartNumber] NVarChar(100),
	[Cause] NVarChar(MAX),
	[CustomerCause] NVarChar(MAX),
	[CorrectiveAction] NVarChar(MAX),
	[Discrepancy] NVarChar(MAX),
	[CustomerDiscrepancy] NVarChar(MAX),
	[Explanation] NVarChar(MAX),
	[PreventiveAction] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_QualityControl] PRIMARY KEY ([QualityControlPK])
)

IF OBJECT_ID(N'dbo.QualityControlStatus', N'U') IS NULL
CREATE TABLE [dbo].[QualityControlStatus] (
	[QualityControlStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_QualityControlStatus] PRIMARY KEY ([QualityControlStatusPK])
)

IF OBJECT_ID(N'dbo.QualityLevel', N'U') IS NULL
CREATE TABLE [dbo].[QualityLevel] (
	[QualityLevelPK] Int NOT NULL IDENTITY,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_QualityLevel] PRIMARY KEY ([QualityLevelPK])
)

IF OBJECT_ID(N'dbo.Quote', N'U') IS NULL
CREATE TABLE [dbo].[Quote] (
	[QuotePK] Int NOT NULL IDENTITY,
	[CustomerFK] Int,
	[SalespersonFK] Int,
	[QuoteStatusFK] Int,
	[CurrencyCodeFK] Int,
	[DivisionFK] Int,
	[ItemFK] Int,
	[UserFK] Int,
	[OverheadRateTypeFK] Int,
	[QuoteNumber] NVarChar(100),
	[PartNumber] NVarChar(100),
	[SalespersonCommissionPercentage] Decimal(17,5),
	[DateStamp] DateTime NOT NULL,
	[LastUpdateDateStamp] DateTime NOT NULL,
	[Lock] Bit NOT NULL,
	[QuoteType] TinyInt NOT NULL,
	[Comment] NVarChar(100),
	[Revision] NVarChar(100),
	[QuoteWeight] Decimal(17,5),
	[QuotePurpose] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Quote] PRIMARY KEY ([QuotePK])
)

IF OBJECT_ID(N'dbo.QuoteAssembly', N'U') IS NULL
CREATE TABLE [dbo].[QuoteAssembly] (
	[QuoteAssemblyPK] Int NOT NULL IDENTITY,
	[QuoteFK] Int,
	[ParentQuoteAssemblyFK] Int,
	[ParentQuoteFK] Int,
	[OperationFK] Int,
	[SetupFormulaFK] Int,
	[RunFormulaFK] Int,
	[ItemFK] Int,
	[PartyFK] Int,
	[ItemQuoteFK] Int,
	[PartsRequired] Decimal(15,3),
	[QuantityRequired] Decimal(15,3),
	[QuantityPerInverse] Decimal(15,3),
	[EstimatedAmount] Decimal(15,3),
	[SquareInchesOrLbsEstimate] Decimal(15,5),
	[MinimumPiecePrice] Decimal(15,3),
	[BlankWidth] Decimal(15,5),
	[BlankLength] Decimal(15,5),
	[PartsPerBlank] Decimal(15,3),
	[PartsPerBlankScrapPercentage] Decimal(9,3),
	[SafetyStockWidth] Decimal(15,5),
	[SafetyStockLength] Decimal(15,5),
	[ShippingCharge] Decimal(17,5),
	[DaysOut] Int,
	[OveragePercentage] Decimal(9,3),
	[AgainstGrain] Bit,
	[DoubleSided] Bit,
	[CertificationsRequired] Bit,
	[Comment] NVarChar(MAX),
	[NonAmortizedItem] Bit,
	[Quantity1] Decimal(15,3),
	[Price1] Decimal(17,5),
	[MarkupPercentage1] Decimal(9,3),
	[Quantity2] Decimal(15,3),
	[Price2] Decimal(17,5),
	[MarkupPercentage2] Decimal(9,3),
	[Quantity3] Decimal(15,3),
	[Price3] Decimal(17,5),
	[MarkupPercentage3] Decimal(9,3),
	[Quantity4] Decimal(15,3),
	[Price4] Decimal(17,5),
	[MarkupPercentage4] Decimal(9,3),
	[Quantity5] Decimal(15,3),
	[Price5] Decimal(17,5),
	[MarkupPercentage5] Decimal(9,3),
	[Quantity6] Decimal(15,3),
	[Price6] Decimal(17,5),
	[MarkupPercentage6] Decimal(9,3),
	[Quantity7] Decimal(15,3),
	[Price7] Decimal(17,5),
	[MarkupPercentage7] Decimal(9,3),
	[Quantity8] Decimal(15,3),
	[Price8] Decimal(17,5),
	[MarkupPercentage8] Decimal(9,3),
	[GoodUntil] DateTime,
	[PieceWeight] Decimal(15,3),
	[CustomPieceWeight] Decimal(15,3),
	[Pull] Bit,
	[ProductItem] Int,
	[ProductOrder] Int,
	[PieceCost] Decimal(17,5),
	[PiecePrice] Decimal(17,5),
	[StockPieces] Int,
	[StockPiecesScrapPercentage] Decimal(9,3),
	[NotIncludeInPiecePrice] Bit,
	[Lock] Bit,
	[FabricationQuantity1] Decimal(15,3),
	[FabricationQuantity2] Decimal(15,3),
	[FabricationQuantity3] Decimal(15,3),
	[FabricationQuantity4] Decimal(15,3),
	[FabricationQuantity5] Decimal(15,3),
	[ConcurrentSetups1] Decimal(15,3),
	[ConcurrentSetups2] Decimal(15,3),
	[ConcurrentSetups3] Decimal(15,3),
	[ConcurrentSetups4] Decimal(15,3),
	[ConcurrentSetups5] Decimal(15,3),
	[CountryOfOrigin] NVarChar(100),
	[LastAccess] rowversion,
	[UnitOfMeasureSetFK] Int,
	[CalculationTypeFK] Int,
	[RequestForQuoteLineFK] Int,
	[Tool] Bit,
	[SequenceNumber] Int,
	[BatchSize] Decimal(15,3),
	[SetupTime] Decimal(17,5),
	[SetupLaborCost] Decimal(17,5),
	[SetupEquipmentCharge] Decimal(17,5),
	[SetupCost] Decimal(17,5),
	[SetupPrice] Decimal(17,5),
	[SetupOperationProfitRate] Decimal(15,3),
	[SetupOperationOverHeadRate] Decimal(15,3),
	[SetupEmployees] Int,
	[SetupEmployeeRate] Decimal(15,3),
	[SetupEmployeeOverHeadRate] Decimal(15,3),
	[SetupMarkupPercentage] Decimal(9,3),
	[SetupFormula] NVarChar(MAX),
	[RunTime] Decimal(17,5),
	[RunLaborCost] Decimal(17,5),
	[RunEquipmentCharge] Decimal(17,5),
	[RunCost] Decimal(17,5),
	[RunPrice] Decimal(17,5),
	[RunOperationProfitRate] Decimal(15,3),
	[RunOperationOverHeadRate] Decimal(15,3),
	[RunEmployees] Int,
	[RunEmployeeRate] Decimal(15,3),
	[RunEmployeeOverHeadRate] Decimal(15,3),
	[RunMarkupPercentage] Decimal(9,3),
	[RunFormula] NVarChar(MAX),
	[UnattendedOperation] Bit,
	[UnattendedPercentage] Decimal(9,3),
	[DoNotUseDeliverySchedule] Bit,
	[VendorUnit] Decimal(20,8),
	[DrawingNumber] NVarChar(50),
	[MarkNumber] NVarChar(50),
	[GrainDirection] Bit,
	[Thickness] Decimal(15,5),
	[Tolerance] Decimal(15,5),
	[WeightFactor] Decimal(15,9),
	[StockWidth] Decimal(15,5),
	[StockLength] Decimal(15,5),
	[LeadTime] Int,
	[SetupCharge] Decimal(17,5),
	[MinimumCharge] Decimal(17,5),
	[PartWidth] Decimal(15,5),
	[PartLength] Decimal(15,5),
	CONSTRAINT [PK_QuoteAssembly] PRIMARY KEY ([QuoteAssemblyPK])
)

IF OBJECT_ID(N'dbo.QuoteAssemblyFormulaVariable', N'U') IS NULL
CREATE TABLE [dbo].[QuoteAssemblyFormulaVariable] (
	[QuoteAssemblyFormulaVariablePK] Int NOT NULL IDENTITY,
	[QuoteAssemblyFK] Int,
	[OperationFormulaVariableFK] Int,
	[VariableLookupTableFK] Int,
	[VariableLookupValue] Decimal(15,3),
	[VariableValue] Decimal(15,3),
	[FormulaType] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_QuoteAssemblyFormulaVariable] PRIMARY KEY ([QuoteAssemblyFormulaVariablePK])
)

IF OBJECT_ID(N'dbo.QuoteAssemblyMachine', N'U') IS NULL
CREATE TABLE [dbo].[QuoteAssemblyMachine] (
	[QuoteAssemblyMachinePK] Int NOT NULL IDENTITY,
	[QuoteAssemblyFK] Int,
	[MachineFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_QuoteAssemblyMachine] PRIMARY KEY ([QuoteAssemblyMachinePK])
)

IF OBJECT_ID(N'dbo.QuoteBuyer', N'U') IS NULL
CREATE TABLE [dbo].[QuoteBuyer] (
	[QuoteBuyerPK] Int NOT NULL IDENTITY,
	[QuoteFK] Int,
	[BuyerFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_QuoteBuyer] PRIMARY KEY ([QuoteBuyerPK])
)

IF OBJECT_ID(N'dbo.QuoteQuantity', N'U') IS NULL
CREATE TABLE [dbo].[QuoteQuantity] (
	[QuoteQuantityPK] Int NOT NULL IDENTITY,
	[QuoteFK] Int,
	[Quantity] Decimal(15,3),
	[Delivery] Decimal(15,3),
	[MarkupPercentage] Decimal(9,3),
	[Cost] Decimal(17,5),
	[Price] Decimal(17,5),
	[ExtendedPrice] Decimal(17,5),
	[EstimatedHours] Decimal(15,3),
	[SetupTime] Decimal(17,5),
	[SetupLaborCost] Decimal(17,5),
	[SetupEquipmentCharge] Decimal(17,5),
	[SetupCost] Decimal(17,5),
	[SetupPrice] Decimal(17,5),
	[RunTime] Decimal(17,5),
	[RunLaborCost] Decimal(17,5),
	[RunEquipmentCharge] Decimal(17,5),
	[RunCost] Decimal(17,5),
	[RunPrice] Decimal(17,5),
	[MaterialCost] Decimal(17,5),
	[MaterialPrice] Decimal(17,5),
	[HardwareCost] Decimal(17,5),
	[HardwarePrice] Decimal(17,5),
	[StandardCost] Decimal(17,5),
	[StandardPrice] Decimal(17,5),
	[MiscellaneousCost] Decimal(17,5),
	[MiscellaneousPrice] Decimal(17,5),
	[OutsideProcessingCost] Decimal(17,5),
	[OutsideProcessingPrice] Decimal(17,5),
	[ShippingCharge] Decimal(17,5),
	[CutQuantity] Decimal(15,3),
	[ToolingCharge] Decimal(17,0),
	[PrimaryPrice] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_QuoteQuantity] PRIMARY KEY ([QuoteQuantityPK])
)

IF OBJECT_ID(N'dbo.QuoteSalesperson', N'U') IS NULL
CREATE TABLE [dbo].[QuoteSalesperson] (
	[QuoteSalespersonPK] Int NOT NULL IDENTITY,
	[QuoteFK] Int,
	[SalespersonFK] Int,
	[CommissionPercent] Decimal(10,3),
	[LastAccess] rowversion,
	CONSTRAINT [PK_QuoteSalesperson] PRIMARY KEY ([QuoteSalespersonPK])
)

IF OBJECT_ID(N'dbo.QuoteStatus', N'U') IS NULL
CREATE TABLE [dbo].[QuoteStatus] (
	[QuoteStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_QuoteStatus] PRIMARY KEY ([QuoteStatusPK])
)

IF OBJECT_ID(N'dbo.Region', N'U') IS NULL
CREATE TABLE [dbo].[Region] (
	[RegionPK] Int NOT NULL IDENTITY,
	[CountryFK] Int,
	[Code] NVarChar(20) NOT NULL,
	[Description] NVarChar(100) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Region] PRIMARY KEY ([RegionPK])
)

IF OBJECT_ID(N'dbo.RejectionType', N'U') IS NULL
CREATE TABLE [dbo].[RejectionType] (
	[RejectionTypePK] Int NOT NULL IDENTITY,
	[Notes] NVarChar(100),
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_RejectionType] PRIMARY KEY ([RejectionTypePK])
)

IF OBJECT_ID(N'dbo.ReminderType', N'U') IS NULL
CREATE TABLE [dbo].[ReminderType] (
	[ReminderTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(50),
	[Name] NVarChar(100),
	[Description] NVarChar(200),
	[Notes] NVarChar(MAX),
	[ReminderFlags] Int,
	[ReminderFlagsProgress] Int,
	[ReminderTarget1] NVarChar(250),
	[ReminderTarget2] NVarChar(250),
	[ReminderTarget3] NVarChar(250),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ReminderType] PRIMARY KEY ([ReminderTypePK])
)

IF OBJECT_ID(N'dbo.ReorderPolicy', N'U') IS NULL
CREATE TABLE [dbo].[ReorderPolicy] (
	[ReorderPolicyPK] Int NOT NULL IDENTITY,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ReorderPolicy] PRIMARY KEY ([ReorderPolicyPK])
)

IF OBJECT_ID(N'dbo.Report', N'U') IS NULL
CREATE TABLE [dbo].[Report] (
	[ReportPK] Int NOT NULL IDENTITY,
	[ReportTypeFK] Int,
	[Description] NVarChar(100),
	[ReportContent] Image,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Report] PRIMARY KEY ([ReportPK])
)

IF OBJECT_ID(N'dbo.ReportDivision', N'U') IS NULL
CREATE TABLE [dbo].[ReportDivision] (
	[ReportDivisionPK] Int NOT NULL IDENTITY,
	[ReportFK] Int,
	[DivisionFK] Int,
	[Description] NVarChar(100),
	[Revision] NVarChar(20),
	[ReportContent] Image,
	[Master] Bit,
	[Visible] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ReportDivision] PRIMARY KEY ([ReportDivisionPK])
)

IF OBJECT_ID(N'dbo.ReportDivisionUser', N'U') IS NULL
CREATE TABLE [dbo].[ReportDivisionUser] (
	[ReportDivisionUserPK] Int NOT NULL IDENTITY,
	[ReportDivisionFK] Int,
	[UserFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ReportDivisionUser] PRIMARY KEY ([ReportDivisionUserPK])
)

IF OBJECT_ID(N'dbo.ReportFilterCriteria', N'U') IS NULL
CREATE TABLE [dbo].[ReportFilterCriteria] (
	[ReportFilterCriteriaPK] Int NOT NULL IDENTITY,
	[ReportFilterName] NVarChar(100),
	[ReportTypeFK] Int,
	[UserFK] Int,
	[DivisionFK] Int,
	[PublicFlag] Bit,
	[Criteria01] NVarChar(MAX),
	[Criteria02] NVarChar(MAX),
	[Criteria03] NVarChar(MAX),
	[Criteria04] NVarChar(MAX),
	[Criteria05] NVarChar(MAX),
	[Criteria06] NVarChar(MAX),
	[Criteria07] NVarChar(MAX),
	[Criteria08] NVarChar(MAX),
	[Criteria09] NVarChar(MAX),
	[Criteria10] NVarChar(MAX),
	[Criteria11] NVarChar(MAX),
	[Criteria12] NVarChar(MAX),
	[Criteria13] NVarChar(MAX),
	[Criteria14] NVarChar(MAX),
	[Criteria15] NVarChar(MAX),
	[Criteria16] NVarChar(MAX),
	[Criteria17] NVarChar(MAX),
	[Criteria18] NVarChar(MAX),
	[Criteria19] NVarChar(MAX),
	[Criteria20] NVarChar(MAX),
	[Criteria21] NVarChar(MAX),
	[Criteria22] NVarChar(MAX),
	[Criteria23] NVarChar(MAX),
	[Criteria24] NVarChar(MAX),
	[Criteria25] NVarChar(MAX),
	[Criteria26] NVarChar(MAX),
	[Criteria27] NVarChar(MAX),
	[Criteria28] NVarChar(MAX),
	[Criteria29] NVarChar(MAX),
	[Criteria30] NVarChar(MAX),
	[Criteria31] NVarChar(MAX),
	[Criteria32] NVarChar(MAX),
	[Criteria33] NVarChar(MAX),
	[Criteria34] NVarChar(MAX),
	[Criteria35] NVarChar(MAX),
	[Criteria36] NVarChar(MAX),
	[Criteria37] NVarChar(MAX),
	[Criteria38] NVarChar(MAX),
	[Criteria39] NVarChar(MAX),
	[Criteria40] NVarChar(MAX),
	[Criteria41] NVarChar(MAX),
	[Criteria42] NVarChar(MAX),
	[Criteria43] NVarChar(MAX),
	[Criteria44] NVarChar(MAX),
	[Criteria45] NVarChar(MAX),
	[Criteria46] NVarChar(MAX),
	[Criteria47] NVarChar(MAX),
	[Criteria48] NVarChar(MAX),
	[Criteria49] NVarChar(MAX),
	[Criteria50] NVarChar(MAX),
	[Criteria51] NVarChar(MAX),
	[Criteria52] NVarChar(MAX),
	[Criteria53] NVarChar(MAX),
	[Criteria54] NVarChar(MAX),
	[Criteria55] NVarChar(MAX),
	[Criteria56] NVarChar(MAX),
	[Criteria57] NVarChar(MAX),
	[Criteria58] NVarChar(MAX),
	[Criteria59] NVarChar(MAX),
	[Criteria60] NVarChar(MAX),
	[Date01] DateTime,
	[Date02] DateTime,
	[Date03] DateTime,
	[Date04] DateTime,
	[Date05] DateTime,
	[Date06] DateTime,
	[Date07] DateTime,
	[Date08] DateTime,
	[Date09] DateTime,
	[Date10] DateTime,
	[Date11] DateTime,
	[Date12] DateTime,
	[Date13] DateTime,
	[Date14] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ReportFilterCriteria] PRIMARY KEY ([ReportFilterCriteriaPK])
)

IF OBJECT_ID(N'dbo.ReportGroup', N'U') IS NULL
CREATE TABLE [dbo].[ReportGroup] (
	[ReportGroupPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ReportGroup] PRIMARY KEY ([ReportGroupPK])
)

IF OBJECT_ID(N'dbo.ReportType', N'U') IS NULL
CREATE TABLE [dbo].[ReportType] (
	[ReportTypePK] Int NOT NULL IDENTITY,
	[ReportGroupFK] Int,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ReportType] PRIMARY KEY ([ReportTypePK])
)

IF OBJECT_ID(N'dbo.RequestForQuote', N'U') IS NULL
CREATE TABLE [dbo].[RequestForQuote] (
	[RequestForQuotePK] Int NOT NULL IDENTITY,
	[CustomerFK] Int,
	[DiscountFK] Int,
	[CurrencyCodeFK] Int,
	[BillingAddressFK] Int,
	[ShippingAddressFK] Int,
	[TermFK] Int,
	[BuyerFK] Int,
	[ShipViaFK] Int,
	[SalespersonFK] Int,
	[AssignedEstimatorFK] Int,
	[ApproverFK] Int,
	[DivisionFK] Int,
	[ProjectFK] Int,
	[RequestForQuoteStatusFK] Int,
	[DaysValid] Int,
	[ApproveDate] DateTime,
	[CloseDate] DateTime,
	[CreateDate] DateTime,
	[DueDate] DateTime,
	[FaxDate] DateTime,
	[FollowUpDate] DateTime,
	[InquiryDate] DateTime,
	[ReceiveDate] DateTime,
	[CustomerRequestForQuoteNumber] NVarChar(50),
	[Delivery] NVarChar(50),
	[ExternalReferenceNumber] NVarChar(50),
	[FreightOnBoard] NVarChar(50),
	[PurchaseOrderNumber] NVarChar(50),
	[PrepaidOrCollection] NVarChar(50),
	[RequestForQuoteNumber] NVarChar(50),
	[Comment] NVarChar(MAX),
	[FreightAmount] Decimal(18,5),
	[FreightPerPound] Decimal(18,5),
	[ReceivedPurchaseOrder] Bit,
	[NoBid] Bit,
	[DidNotGet] Bit,
	[LORRANIAExchange] Bit,
	[FollowUp] Text,
	[Greeting] Text,
	[Salutation] Text,
	[BillingAddressName] NVarChar(50),
	[BillingAddress1] NVarChar(100),
	[BillingAddress2] NVarChar(100),
	[BillingAddressAlt] NVarChar(100),
	[BillingAddressCity] NVarChar(50),
	[BillingAddressZipCode] NVarChar(20),
	[ShippingAddressName] NVarChar(50),
	[ShippingAddress1] NVarChar(100),
	[ShippingAddress2] NVarChar(100),
	[ShippingAddressAlt] NVarChar(100),
	[ShippingAddressCity] NVarChar(50),
	[ShippingAddressZipCode] NVarChar(20),
	[SalesTax1Name] NVarChar(50),
	[SalesTax1Rate] Decimal(9,3),
	[SalesTaxType1Description] NVarChar(100),
	[SalesTax2Name] NVarChar(50),
	[SalesTax2Rate] Decimal(9,3),
	[SalesTaxType2Description] NVarChar(100),
	[SalesTax3Name] NVarChar(50),
	[SalesTax3Rate] Decimal(9,3),
	[SalesTaxType3Description] NVarChar(100),
	[SalesTax4Name] NVarChar(50),
	[SalesTax4Rate] Decimal(9,3),
	[SalesTaxType4Description] NVarChar(100),
	[SalespersonCommissionPercentage] Decimal(10,3),
	[LastAccess] rowversion,
	CONSTRAINT [PK_RequestForQuote] PRIMARY KEY ([RequestForQuotePK])
)

IF OBJECT_ID(N'dbo.RequestForQuoteLine', N'U') IS NULL
CREATE TABLE [dbo].[RequestForQuoteLine] (
	[RequestForQuoteLinePK] Int NOT NULL IDENTITY,
	[RequestForQuoteFK] Int,
	[ItemFK] Int,
	[KitComponentsShowTypeFK] Int,
	[QuoteFK] Int,
	[UnitOfMeasureSetFK] Int,
	[AssignedEstimatorFK] Int,
	[PriceTypeFK] Int,
	[AlternativeUnitOfMeasureSetFK] Int,
	[QuoteRequired] Bit,
	[QuoteCompleted] Bit,
	[QuoteApproved] Bit,
	[DidNotGet] Bit,
	[Capture] Bit,
	[CapturePrice] Decimal(17,5),
	[CaptureQuantity] Decimal(15,3),
	[KitPrice] Decimal(17,5),
	[Taxable] Bit,
	[Commissionable] Bit,
	[Discount] Bit,
	[Comment] Text,
	[CustomDescription] NVarChar(MAX),
	[Quantity] Decimal(15,3),
	[MarkupPercentage] Decimal(9,3),
	[Cost] Decimal(17,5),
	[Price] Decimal(17,5),
	[Surcharge] Decimal(17,5),
	[ExtendedPrice] Decimal(17,5),
	[EstimatedHours] Decimal(15,3),
	[SetupTime] Decimal(17,5),
	[SetupLaborCost] Decimal(17,5),
	[SetupEquipmentCharge] Decimal(17,5),
	[SetupCost] Decimal(17,5),
	[SetupPrice] Decimal(17,5),
	[RunTime] Decimal(17,5),
	[RunLaborCost] Decimal(17,5),
	[RunEquipmentCharge] Decimal(17,5),
	[RunCost] Decimal(17,5),
	[RunPrice] Decimal(17,5),
	[LaborCost] Decimal(15,3),
	[EquipmentCharge] Decimal(15,3),
	[MaterialUnitCost] Decimal(17,5),
	[MaterialUnitPrice] Decimal(17,5),
	[HardwareUnitCost] Decimal(17,5),
	[HardwareUnitPrice] Decimal(17,5),
	[OutsideProcessingUnitCost] Decimal(17,5),
	[OutsideProcessingUnitPrice] Decimal(17,5),
	[ToolingCharge] Decimal(17,0),
	[AlternativeQuantity] Decimal(15,3),
	[AlternativePrice] Decimal(17,5),
	[VendorUnit] Decimal(20,8),
	[LastAccess] rowversion,
	CONSTRAINT [PK_RequestForQuoteLine] PRIMARY KEY ([RequestForQuoteLinePK])
)

IF OBJECT_ID(N'dbo.RequestForQuoteLineQuantity', N'U') IS NULL
CREATE TABLE [dbo].[RequestForQuoteLineQuantity] (
	[RequestForQuoteLineQuantityPK] Int NOT NULL IDENTITY,
	[RequestForQuoteLineFK] Int,
	[PriceTypeFK] Int,
	[AlternativeUnitOfMeasureSetFK] Int,
	[Quantity] Decimal(15,3),
	[CutQuantity] Decimal(15,3),
	[Delivery] Decimal(15,3),
	[MarkupPercentage] Decimal(9,3),
	[Cost] Decimal(17,5),
	[Price] Decimal(17,5),
	[Surcharge] Decimal(17,5),
	[ExtendedPrice] Decimal(17,5),
	[EstimatedHours] Decimal(15,3),
	[SetupTime] Decimal(15,3),
	[SetupLaborCost] Decimal(15,3),
	[SetupEquipmentCharge] Decimal(15,3),
	[SetupCost] Decimal(17,5),
	[SetupPrice] Decimal(17,5),
	[RunTime] Decimal(15,3),
	[RunLaborCost] Decimal(15,3),
	[RunEquipmentCharge] Decimal(15,3),
	[RunCost] Decimal(17,5),
	[RunPrice] Decimal(17,5),
	[MaterialUnitCost] Decimal(17,5),
	[MaterialUnitPrice] Decimal(17,5),
	[HardwareUnitCost] Decimal(17,5),
	[HardwareUnitPrice] Decimal(17,5),
	[OutsideProcessingUnitCost] Decimal(17,5),
	[OutsideProcessingUnitPrice] Decimal(17,5),
	[ToolingCharge] Decimal(17,0),
	[TargetPrice] Decimal(17,5),
	[PrimaryPrice] Bit,
	[AlternativeQuantity] Decimal(15,3),
	[AlternativePrice] Decimal(17,5),
	[VendorUnit] Decimal(20,8),
	[LastAccess] rowversion,
	CONSTRAINT [PK_RequestForQuoteLineQuantity] PRIMARY KEY ([RequestForQuoteLineQuantityPK])
)

IF OBJECT_ID(N'dbo.RequestForQuoteStatus', N'U') IS NULL
CREATE TABLE [dbo].[RequestForQuoteStatus] (
	[RequestForQuoteStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_RequestForQuoteStatus] PRIMARY KEY ([RequestForQuoteStatusPK])
)

IF OBJECT_ID(N'dbo.Router', N'U') IS NULL
CREATE TABLE [dbo].[Router] (
	[RouterPK] Int NOT NULL IDENTITY,
	[CheckedByUserFK] Int,
	[CustomerFK] Int,
	[DivisionFK] Int,
	[ItemFK] Int,
	[RouterStatusFK] Int,
	[UserFK] Int,
	[ExpectReleaseDays] Int,
	[LeadTime] Int,
	[OnDockDaysHardware] Int,
	[OnDockDaysMaterial] Int,
	[OnDockDaysOutsideProcessing] Int,
	[ProjectedDays] Int,
	[ProductDays] Int,
	[RouterType] TinyInt,
	[DefaultRouter] Bit,
	[EngineeringChange] Bit,
	[Lock] Bit,
	[DateStamp] DateTime,
	[LastChangedDateStamp] DateTime,
	[LastReviewDateStamp] DateTime,
	[LastTreeRefresh] DateTime,
	[ItemDescription] NVarChar(150),
	[QuoteNumber] NVarChar(50),
	[RouterNumber] NVarChar(50),
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[RouterPurpose] NVarChar(100),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Router] PRIMARY KEY ([RouterPK])
)

IF OBJECT_ID(N'dbo.RouterStatus', N'U') IS NULL
CREATE TABLE [dbo].[RouterStatus] (
	[RouterStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_RouterStatus] PRIMARY KEY ([RouterStatusPK])
)

IF OBJECT_ID(N'dbo.RouterWorkCenter', N'U') IS NULL
CREATE TABLE [dbo].[RouterWorkCenter] (
	[RouterWorkCenterPK] Int NOT NULL IDENTITY,
	[RouterFK] Int,
	[ItemRouterFK] Int,
	[ItemFK] Int,
	[OperationFK] Int,
	[SupplierFK] Int,
	[UnitOfMeasureSetFK] Int,
	[WorkCenterFK] Int,
	[DaysOut] Int,
	[LeadTime] Int,
	[ProductOrder] Int,
	[RunEmployees] Int,
	[SequenceNumber] Int,
	[SetupEmployees] Int,
	[SplitMachines] Int,
	[StockPieces] Int,
	[AgainstGrain] Bit,
	[CertificationsRequired] Bit,
	[DoubleSided] Bit,
	[Nestable] Bit,
	[NonAmortizedItem] Bit,
	[SetStatusToPullFromInventory] Bit,
	[StopSequence] Bit,
	[UnattendedOperation] Bit,
	[UseExactMaterialCalculation] Bit,
	[GoodUntil] DateTime,
	[Color] NVarChar(50),
	[GrainDirection] Bit,
	[PartsPerBlankScrapPercentage] Decimal(9,3),
	[OveragePercentage] Decimal(9,3),
	[StockPiecesScrapPercentage] Decimal(9,3),
	[UnattendedPercentage] Decimal(9,3),
	[BatchSize] Decimal(15,3),
	[LagTime] Decimal(17,5),
	[MinimumPiecePrice] Decimal(15,3),
	[PartsPerBlank] Decimal(15,3),
	[PartsRequired] Decimal(15,3),
	[PieceWeight] Decimal(15,3),
	[QuantityRequired] Decimal(15,3),
	[QuantityPerInverse] Decimal(15,3),
	[MinutesPerPart] Decimal(15,3),
	[SetupTime] Decimal(17,5),
	[StagingTime] Decimal(17,5),
	[TransitTime] Decimal(17,5),
	[TearDownTime] Decimal(17,5),
	[WaitTime] Decimal(17,5),
	[BlankLength] Decimal(15,5),
	[BlankWidth] Decimal(15,5),
	[Overlap] Decimal(15,5),
	[PartLength] Decimal(15,5),
	[PartWidth] Decimal(15,5),
	[PiecesPerHour] Decimal(15,5),
	[Price] Decimal(17,5),
	[SafetyStockLength] Decimal(15,5),
	[SafetyStockWidth] Decimal(15,5),
	[SquareInchesOrLbsEstimate] Decimal(15,5),
	[StockLength] Decimal(15,5),
	[StockWidth] Decimal(15,5),
	[Thickness] Decimal(15,5),
	[Tolerance] Decimal(15,5),
	[UserDefined1] Decimal(15,5),
	[UserDefined2] Decimal(15,5),
	[UserDefined3] Decimal(15,5),
	[WeightFactor] Decimal(15,9),
	[VendorUnit] Decimal(20,8),
	[DrawingNumber] NVarChar(50),
	[MarkNumber] NVarChar(50),
	[Comment] NVarChar(MAX),
	[Instructions] NVarChar(MAX),
	[ToolingComment] NVarChar(MAX),
	[FabricationQuantity1] Decimal(15,3),
	[FabricationQuantity2] Decimal(15,3),
	[FabricationQuantity3] Decimal(15,3),
	[FabricationQuantity4] Decimal(15,3),
	[FabricationQuantity5] Decimal(15,3),
	[ConcurrentSetups1] Decimal(15,3),
	[ConcurrentSetups2] Decimal(15,3),
	[ConcurrentSetups3] Decimal(15,3),
	[ConcurrentSetups4] Decimal(15,3),
	[ConcurrentSetups5] Decimal(15,3),
	[LastAccess] rowversion,
	CONSTRAINT [PK_RouterWorkCenter] PRIMARY KEY ([RouterWorkCenterPK])
)

IF OBJECT_ID(N'dbo.RouterWorkCenterMachine', N'U') IS NULL
CREATE TABLE [dbo].[RouterWorkCenterMachine] (
	[RouterWorkCenterMachinePK] Int NOT NULL IDENTITY,
	[RouterWorkCenterFK] Int,
	[MachineFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_RouterWorkCenterMachine] PRIMARY KEY ([RouterWorkCenterMachinePK])
)

IF OBJECT_ID(N'dbo.SalesOrder', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrder] (
	[SalesOrderPK] Int NOT NULL IDENTITY,
	[BuyerFK] Int,
	[BillingAddressFK] Int,
	[CurrencyCodeFK] Int,
	[CustomerFK] Int,
	[DiscountFK] Int,
	[DivisionFK] Int,
	[ShippingAddressFK] Int,
	[ShipViaFK] Int,
	[SalesOrderStatusFK] Int,
	[ProjectFK] Int,
	[TermFK] Int,
	[ChangeNo] Int,
	[SalesOrderNumber] Int,
	[ExpediterNumber] Int,
	[ChargeFreight] Bit,
	[CodPrepayedFlag] Bit,
	[EdiOrder] Bit,
	[LORRANIAExchangeOrder] Bit,
	[ReceivedPurchaseOrder] Bit,
	[RMA] Bit,
	[CreateDate] DateTime,
	[ClosedDate] DateTime,
	[ConfirmedDate] DateTime,
	[MaterialsDateRequest] DateTime,
	[MaterialDateReceived] DateTime,
	[Delivery] NVarChar(50),
	[ExternalReferenceNumber] NVarChar(50),
	[PrepaidOrCollection] NVarChar(50),
	[PurchaseOrderNumber] NVarChar(50),
	[RequestForQuoteNumber] NVarChar(50),
	[UserDefinedPO] NVarChar(50),
	[FreightOnBoard] NVarChar(50),
	[FreightPerPound] Decimal(15,5),
	[DepositAmount] Decimal(18,5),
	[DepositAmountApplied] Decimal(18,5),
	[DiscountPercentage] Decimal(18,5),
	[FreightCharge] Decimal(18,5),
	[ShippingNotes] NVarChar(MAX),
	[ManufacturingNotes] NVarChar(MAX),
	[Comment] NVarChar(MAX),
	[BillingAddressName] NVarChar(50),
	[BillingAddress1] NVarChar(100),
	[BillingAddress2] NVarChar(100),
	[BillingAddressAlt] NVarChar(100),
	[BillingAddressCity] NVarChar(50),
	[BillingAddressZipCode] NVarChar(20),
	[ShippingAddressName] NVarChar(50),
	[ShippingAddress1] NVarChar(100),
	[ShippingAddress2] NVarChar(100),
	[ShippingAddressAlt] NVarChar(100),
	[ShippingAddressCity] NVarChar(50),
	[ShippingAddressZipCode] NVarChar(20),
	[SalesTax1Name] NVarChar(50),
	[SalesTax1Rate] Decimal(9,3),
	[SalesTaxType1Description] NVarChar(100),
	[SalesTax2Name] NVarChar(50),
	[SalesTax2Rate] Decimal(9,3),
	[SalesTaxType2Description] NVarChar(100),
	[SalesTax3Name] NVarChar(50),
	[SalesTax3Rate] Decimal(9,3),
	[SalesTaxType3Description] NVarChar(100),
	[SalesTax4Name] NVarChar(50),
	[SalesTax4Rate] Decimal(9,3),
	[SalesTaxType4Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesOrder] PRIMARY KEY ([SalesOrderPK])
)

IF OBJECT_ID(N'dbo.SalesOrderCorrespondance', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrderCorrespondance] (
	[SalesOrderCorrespondancePK] Int NOT NULL IDENTITY,
	[SalesOrderFK] Int,
	[SalesOrderCorrespondanceTypeFK] Int,
	[UserFK] Int,
	[DateTime] DateTime,
	[Notes] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesOrderCorrespondance] PRIMARY KEY ([SalesOrderCorrespondancePK])
)

IF OBJECT_ID(N'dbo.SalesOrderCorrespondanceType', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrderCorrespondanceType] (
	[SalesOrderCorrespondanceTypePK] Int NOT NULL IDENTITY,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesOrderCorrespondanceType] PRIMARY KEY ([SalesOrderCorrespondanceTypePK])
)

IF OBJECT_ID(N'dbo.SalesOrderLine', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrderLine] (
	[SalesOrderLinePK] Int NOT NULL IDENTITY,
	[SalesOrderFK] Int,
	[CustomerFK] Int,
	[ParentSalesOrderLineFK] Int,
	[ItemFK] Int,
	[UnitOfMessureSetFK] Int,
	[GeneralLedgerFK] Int,
	[KitComponentsShowTypeFK] Int,
	[ShippingAddressFK] Int,
	[QuoteFK] Int,
	[MaterialCertificationFK] Int,
	[HardwareCertificationFK] Int,
	[OutsideProcessingCertificationFK] Int,
	[SalesOrderLineItemTypeFK] Int,
	[SalesOrderLineStatusFK] Int,
	[ExplodedFromSOLineFK] Int,
	[Expeditor] Int,
	[JobNumber] Int,
	[LineReferenceNumber] Int,
	[Priority] Int,
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[CustomerLineNumber] NVarChar(50),
	[StockLength] Decimal(15,5),
	[StockWidth] Decimal(15,5),
	[Thickness] Decimal(15,5),
	[VendorUnit] Decimal(20,8),
	[CreateDate] DateTime,
	[CloseDate] DateTime,
	[Cost] Decimal(17,5),
	[MarkupPercentage] Decimal(9,3),
	[MSRP] Decimal(17,5),
	[Price] Decimal(17,5),
	[Taxable] Bit,
	[NonCommissionable] Bit,
	[ExtendedAmount] Decimal(15,3),
	[OpenAmount] Decimal(15,3),
	[QuantityOrdered] Decimal(15,3),
	[QuantityShipped] Decimal(15,3),
	[ReleasedQuantity] Decimal(15,3),
	[ShippedAmount] Decimal(15,3),
	[ShippingAddressName] NVarChar(50),
	[ShippingAddress1] NVarChar(100),
	[ShippingAddress2] NVarChar(100),
	[ShippingAddressAlt] NVarChar(100),
	[ShippingAddressCity] NVarChar(50),
	[ShippingAddressZipCode] NVarChar(20),
	[SalesTax1Name] NVarChar(50),
	[SalesTax1Rate] Decimal(9,3),
	[SalesTaxType1Description] NVarChar(100),
	[SalesTax2Name] NVarChar(50),
	[SalesTax2Rate] Decimal(9,3),
	[SalesTaxType2Description] NVarChar(100),
	[SalesTax3Name] NVarChar(50),
	[SalesTax3Rate] Decimal(9,3),
	[SalesTaxType3Description] NVarChar(100),
	[SalesTax4Name] NVarChar(50),
	[SalesTax4Rate] Decimal(9,3),
	[SalesTaxType4Description] NVarChar(100),
	[RMANumber] NVarChar(50),
	[REMNumber] NVarChar(50),
	[RMAQuantityReceived] Decimal(15,3),
	[RMAReturnDate] DateTime,
	[RMAReceivedDate] DateTime,
	[BlanketQuantityOrdered] Decimal(15,3),
	[BlanketOrderFlag] Bit,
	[LotPrice] Bit,
	[NewOrderFlag] Bit,
	[PurchaseOrderReceivedFlag] Bit,
	[ReadyToShipFlag] Bit,
	[ShipOnEveryShipmentOneItemFlag] Bit,
	[ShipOnFirstSalesOrderShipmentOnly] Bit,
	[TimeAndMaterialJob] Bit,
	[UserDefinedFlag] Bit,
	[Notes] NVarChar(MAX),
	[ShippingNotes] NVarChar(MAX),
	[ManufacturingNotes] NVarChar(MAX),
	[MaterialApprovedSupplierRequired] Bit,
	[HardwareApprovedSupplierRequired] Bit,
	[OutsideProcessingApprovedSupplierRequired] Bit,
	[RequiresSource] Bit,
	[CertificationOfPerformanceRequired] Bit,
	[CustomDescription] NVarChar(MAX),
	[Exploded] Bit,
	[LastAccess] rowversion,
	[AlternativeUnitOfMeasureSetFK] Int,
	[AlternativeQuantity] Decimal(15,3),
	[AlternativePrice] Decimal(17,5),
	CONSTRAINT [PK_SalesOrderLine] PRIMARY KEY ([SalesOrderLinePK])
)

IF OBJECT_ID(N'dbo.SalesOrderLineItemInventoryLocation', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrderLineItemInventoryLocation] (
	[SalesOrderLineItemInventoryLocationPK] Int NOT NULL IDENTITY,
	[SalesOrderLineFK] Int,
	[ItemInventoryLocationFK] Int,
	[SalesOrderStatusFK] Int,
	[ItemFK] Int,
	[Quantity] Decimal(18,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesOrderLineItemInventoryLocation] PRIMARY KEY ([SalesOrderLineItemInventoryLocationPK])
)

IF OBJECT_ID(N'dbo.SalesOrderLineItemType', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrderLineItemType] (
	[SalesOrderLineItemTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesOrderLineItemType] PRIMARY KEY ([SalesOrderLineItemTypePK])
)

IF OBJECT_ID(N'dbo.SalesOrderLineLot', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrderLineLot] (
	[SalesOrderLineLotPK] Int NOT NULL IDENTITY,
	[SalesOrderLineFK] Int,
	[SalesOrderLineLotStatusFK] Int,
	[DueDate] DateTime,
	[QuantityDue] Decimal(17,5),
	[OriginalDueDate] DateTime,
	[DateStamp] DateTime,
	[PromiseDate] DateTime,
	[QuantityShipped] Decimal(17,5),
	[ExpectedReleaseDate] DateTime NOT NULL,
	[ReleaseDate] DateTime NOT NULL,
	[OriginalQuantity] Decimal(17,5),
	[WorkOrderNumber] NVarChar(100),
	[PurchaseOrderNumber] NVarChar(100),
	[Notes] NVarChar(100),
	[UserDefined] NVarChar(50),
	[QuantityToFabricate] Decimal(17,5),
	[QuantityToPull] Decimal(17,5) NOT NULL,
	[PlannedFlag] Bit NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesOrderLineLot] PRIMARY KEY ([SalesOrderLineLotPK])
)

IF OBJECT_ID(N'dbo.SalesOrderLineLotStatus', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrderLineLotStatus] (
	[SalesOrderLineLotStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesOrderLineLotStatus] PRIMARY KEY ([SalesOrderLineLotStatusPK])
)

IF OBJECT_ID(N'dbo.SalesOrderSalesperson', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrderSalesperson] (
	[SalesOrderSalespersonPK] Int NOT NULL IDENTITY,
	[SalesPersonFK] Int,
	[SalesOrderFK] Int,
	[CommisionPercentage] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesOrderSalesperson] PRIMARY KEY ([SalesOrderSalespersonPK])
)

IF OBJECT_ID(N'dbo.SalesOrderStatus', N'U') IS NULL
CREATE TABLE [dbo].[SalesOrderStatus] (
	[SalesOrderStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesOrderStatus] PRIMARY KEY ([SalesOrderStatusPK])
)

IF OBJECT_ID(N'dbo.SalesTax', N'U') IS NULL
CREATE TABLE [dbo].[SalesTax] (
	[SalesTaxPK] Int NOT NULL IDENTITY,
	[GeneralLedgerAccountFK] Int,
	[Name] NVarChar(100),
	[TaxCodeReference] NVarChar(100),
	[Rate] Decimal(17,5) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesTax] PRIMARY KEY ([SalesTaxPK])
)

IF OBJECT_ID(N'dbo.SalesTaxRoundingType', N'U') IS NULL
CREATE TABLE [dbo].[SalesTaxRoundingType] (
	[SalesTaxRoundingTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesTaxRoundingType] PRIMARY KEY ([SalesTaxRoundingTypePK])
)

IF OBJECT_ID(N'dbo.SalesTaxType', N'U') IS NULL
CREATE TABLE [dbo].[SalesTaxType] (
	[SalesTaxTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SalesTaxType] PRIMARY KEY ([SalesTaxTypePK])
)

IF OBJECT_ID(N'dbo.Schedule', N'U') IS NULL
CREATE TABLE [dbo].[Schedule] (
	[SchedulePK] Int NOT NULL IDENTITY,
	[ScheduleTypeFK] Int,
	[Description] NVarChar(100),
	[CreatedDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Schedule] PRIMARY KEY ([SchedulePK])
)

IF OBJECT_ID(N'dbo.ScheduleDetail', N'U') IS NULL
CREATE TABLE [dbo].[ScheduleDetail] (
	[ScheduleDetailPK] Int NOT NULL IDENTITY,
	[ScheduleFK] Int,
	[MachineFK] Int,
	[WorkOrderReleaseFK] Int,
	[WorkOrderAssemblyFK] Int,
	[EmployeeFK] Int,
	[Description] NVarChar(250),
	[StartTime] DateTime NOT NULL,
	[EffortMinutes] Int NOT NULL,
	[CompletedEffortMinutes] Int NOT NULL,
	[Customer] NVarChar(50),
	[PartNumber] NVarChar(100),
	[WorkOrderNumber] NVarChar(100),
	[RouterNumber] NVarChar(100),
	[DueDate] DateTime,
	[SubDueDate] DateTime,
	[EstimatedHours] Decimal(18,5),
	[MaterialDescription] NVarChar(100),
	[HardwareDescription] NVarChar(100),
	[OutsideProcessingDescription] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ScheduleDetail] PRIMARY KEY ([ScheduleDetailPK])
)

IF OBJECT_ID(N'dbo.ScheduleDetailPredecessor', N'U') IS NULL
CREATE TABLE [dbo].[ScheduleDetailPredecessor] (
	[ScheduleDetailPredecessorPK] Int NOT NULL IDENTITY,
	[SucessorFK] Int NOT NULL,
	[PredecessorFK] Int NOT NULL,
	[DependencyType] Int NOT NULL,
	[LagMintues] Int NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ScheduleDetailPredecessor] PRIMARY KEY ([ScheduleDetailPredecessorPK])
)

IF OBJECT_ID(N'dbo.ScheduleResource', N'U') IS NULL
CREATE TABLE [dbo].[ScheduleResource] (
	[ScheduleResourcePK] Int NOT NULL IDENTITY,
	[ScheduleFK] Int NOT NULL,
	[MachineFK] Int,
	[Description] NVarChar(100),
	[SundayEnabled] Bit NOT NULL,
	[MondayEnabled] Bit NOT NULL,
	[TuesdayEnabled] Bit NOT NULL,
	[WednesdayEnabled] Bit NOT NULL,
	[ThursdayEnabled] Bit NOT NULL,
	[FridayEnabled] Bit NOT NULL,
	[SaturdayEnabled] Bit NOT NULL,
	[SundayStartTimeMinute] Int NOT NULL,
	[MondayStartTimeMinute] Int NOT NULL,
	[TuesdayStartTimeMinute] Int NOT NULL,
	[WednesdayStartTimeMinute] Int NOT NULL,
	[ThursdayStartTimeMinute] Int NOT NULL,
	[FridayStartTimeMinute] Int NOT NULL,
	[SaturdayStartTimeMinute] Int NOT NULL,
	[SundayDurationMinute] Int NOT NULL,
	[MondayDurationMinute] Int NOT NULL,
	[TuesdayDurationMinute] Int NOT NULL,
	[WednesdayDurationMinute] Int NOT NULL,
	[ThursdayDurationMinute] Int NOT NULL,
	[FridayDurationMinute] Int NOT NULL,
	[SaturdayDurationMinute] Int NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ScheduleResource] PRIMARY KEY ([ScheduleResourcePK])
)

IF OBJECT_ID(N'dbo.ScheduleResourceException', N'U') IS NULL
CREATE TABLE [dbo].[ScheduleResourceException] (
	[ScheduleResourceExceptionPK] Int NOT NULL IDENTITY,
	[ScheduleResourceFK] Int,
	[ExceptionDate] DateTime NOT NULL,
	[ScheduleResourceExceptionType] Int NOT NULL,
	[DurationMinute] Int NOT NULL,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ScheduleResourceException] PRIMARY KEY ([ScheduleResourceExceptionPK])
)

IF OBJECT_ID(N'dbo.ScheduleType', N'U') IS NULL
CREATE TABLE [dbo].[ScheduleType] (
	[ScheduleTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ScheduleType] PRIMARY KEY ([ScheduleTypePK])
)

IF OBJECT_ID(N'dbo.SchedulingMode', N'U') IS NULL
CREATE TABLE [dbo].[SchedulingMode] (
	[SchedulingModePK] Int NOT NULL,
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SchedulingMode] PRIMARY KEY ([SchedulingModePK])
)

IF OBJECT_ID(N'dbo.SecurityGroup', N'U') IS NULL
CREATE TABLE [dbo].[SecurityGroup] (
	[SecurityGroupPK] Int NOT NULL IDENTITY,
	[Name] NVarChar(50),
	[Enabled] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_SecurityGroup] PRIMARY KEY ([SecurityGroupPK])
)

IF OBJECT_ID(N'dbo.SecurityGroupModule', N'U') IS NULL
CREATE TABLE [dbo].[SecurityGroupModule] (
	[SecurityGroupModulePK] Int NOT NULL IDENTITY,
	[SecurityGroupFK] Int,
	[ModuleFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_SecurityGroupModule] PRIMARY KEY ([SecurityGroupModulePK])
)

IF OBJECT_ID(N'dbo.SecurityGroupModulePermission', N'U') IS NULL
CREATE TABLE [dbo].[SecurityGroupModulePermission] (
	[SecurityGroupModulePermissionPK] Int NOT NULL IDENTITY,
	[SecurityGroupModuleFK] Int,
	[ModulePermissionFK] Int,
	[AccessPrivilege] Bit,
	[AddPrivilege] Bit,
	[ModifyPrivilege] Bit,
	[DeletePrivilege] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_SecurityGroupModulePermission] PRIMARY KEY ([SecurityGroupModulePermissionPK])
)

IF OBJECT_ID(N'dbo.Shift', N'U') IS NULL
CREATE TABLE [dbo].[Shift] (
	[ShiftPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int NOT NULL,
	[Name] NVarChar(50) NOT NULL,
	[Monday] Bit NOT NULL,
	[Tuesday] Bit NOT NULL,
	[Wednesday] Bit NOT NULL,
	[Thursday] Bit NOT NULL,
	[Friday] Bit NOT NULL,
	[Saturday] Bit NOT NULL,
	[Sunday] Bit NOT NULL,
	[RequireOvertimeApproval] Bit NOT NULL,
	[MondayStartTime] NVarChar(5),
	[TuesdayStartTime] NVarChar(5),
	[WednesdayStartTime] NVarChar(5),
	[ThursdayStartTime] NVarChar(5),
	[FridayStartTime] NVarChar(5),
	[SaturdayStartTime] NVarChar(5),
	[SundayStartTime] NVarChar(5),
	[MondayEndTime] NVarChar(5),
	[TuesdayEndTime] NVarChar(5),
	[WednesdayEndTime] NVarChar(5),
	[ThursdayEndTime] NVarChar(5),
	[FridayEndTime] NVarChar(5),
	[SaturdayEndTime] NVarChar(5),
	[SundayEndTime] NVarChar(5),
	[MondayLunchOutTime] NVarChar(5),
	[TuesdayLunchOutTime] NVarChar(5),
	[WednesdayLunchOutTime] NVarChar(5),
	[ThursdayLunchOutTime] NVarChar(5),
	[FridayLunchOutTime] NVarChar(5),
	[SaturdayLunchOutTime] NVarChar(5),
	[SundayLunchOutTime] NVarChar(5),
	[MondayLunchInTime] NVarChar(5),
	[TuesdayLunchInTime] NVarChar(5),
	[WednesdayLunchInTime] NVarChar(5),
	[ThursdayLunchInTime] NVarChar(5),
	[FridayLunchInTime] NVarChar(5),
	[SaturdayLunchInTime] NVarChar(5),
	[SundayLunchInTime] NVarChar(5),
	[MondayOT1] Decimal(15,5) NOT NULL,
	[TuesdayOT1] Decimal(15,5) NOT NULL,
	[WednesdayOT1] Decimal(15,5) NOT NULL,
	[ThursdayOT1] Decimal(15,5) NOT NULL,
	[FridayOT1] Decimal(15,5) NOT NULL,
	[SaturdayOT1] Decimal(15,5) NOT NULL,
	[SundayOT1] Decimal(15,5) NOT NULL,
	[MondayOT2] Decimal(15,5) NOT NULL,
	[TuesdayOT2] Decimal(15,5) NOT NULL,
	[WednesdayOT2] Decimal(15,5) NOT NULL,
	[ThursdayOT2] Decimal(15,5) NOT NULL,
	[FridayOT2] Decimal(15,5) NOT NULL,
	[SaturdayOT2] Decimal(15,5) NOT NULL,
	[SundayOT2] Decimal(15,5) NOT NULL,
	[WeeklyOT1] Decimal(15,5) NOT NULL,
	[WeeklyOT2] Decimal(15,5) NOT NULL,
	[WeeklyOT3] Decimal(15,5),
	[DailyPlusShift] Decimal(15,5),
	[DailyMinusShift] Decimal(15,5),
	[DailyMaxPaidBreakTime] Decimal(15,5),
	[DailyLunchLength] Decimal(15,5),
	[DailyRoundUp] Int NOT NULL,
	[DailyRoundDown] Int NOT NULL,
	[DailyForceInTimeToBeShiftTime] Bit NOT NULL,
	[DailyScanLunch] Bit NOT NULL,
	[LunchAtHour] Decimal(15,5),
	[MondayOverTimeBeforeShift] Bit NOT NULL,
	[TuesdayOverTimeBeforeShift] Bit NOT NULL,
	[WednesdayOverTimeBeforeShift] Bit NOT NULL,
	[ThursdayOverTimeBeforeShift] Bit NOT NULL,
	[FridayOverTimeBeforeShift] Bit NOT NULL,
	[SaturdayOverTimeBeforeShift] Bit NOT NULL,
	[SundayOverTimeBeforeShift] Bit NOT NULL,
	[MondayOverTimeAfterShift] Bit NOT NULL,
	[TuesdayOverTimeAfterShift] Bit NOT NULL,
	[WednesdayOverTimeAfterShift] Bit NOT NULL,
	[ThursdayOverTimeAfterShift] Bit NOT NULL,
	[FridayOverTimeAfterShift] Bit NOT NULL,
	[SaturdayOverTimeAfterShift] Bit NOT NULL,
	[SundayOverTimeAfterShift] Bit NOT NULL,
	[MondayOT3] Decimal(15,5) NOT NULL,
	[TuesdayOT3] Decimal(15,5) NOT NULL,
	[WednesdayOT3] Decimal(15,5) NOT NULL,
	[ThursdayOT3] Decimal(15,5) NOT NULL,
	[FridayOT3] Decimal(15,5) NOT NULL,
	[SaturdayOT3] Decimal(15,5) NOT NULL,
	[SundayOT3] Decimal(15,5) NOT NULL,
	[MondayOT1Enabled] Bit NOT NULL,
	[MondayOT2Enabled] Bit NOT NULL,
	[MondayOT3Enabled] Bit NOT NULL,
	[TuesdayOT1Enabled] Bit NOT NULL,
	[TuesdayOT2Enabled] Bit NOT NULL,
	[TuesdayOT3Enabled] Bit NOT NULL,
	[WednesdayOT1Enabled] Bit NOT NULL,
	[WednesdayOT2Enabled] Bit NOT NULL,
	[WednesdayOT3Enabled] Bit NOT NULL,
	[ThursdayOT1Enabled] Bit NOT NULL,
	[ThursdayOT2Enabled] Bit NOT NULL,
	[ThursdayOT3Enabled] Bit NOT NULL,
	[FridayOT1Enabled] Bit NOT NULL,
	[FridayOT2Enabled] Bit NOT NULL,
	[FridayOT3Enabled] Bit NOT NULL,
	[SaturdayOT1Enabled] Bit NOT NULL,
	[SaturdayOT2Enabled] Bit NOT NULL,
	[SaturdayOT3Enabled] Bit NOT NULL,
	[SundayOT1Enabled] Bit NOT NULL,
	[SundayOT2Enabled] Bit NOT NULL,
	[SundayOT3Enabled] Bit NOT NULL,
	[WeeklyOT1Enabled] Bit NOT NULL,
	[WeeklyOT2Enabled] Bit NOT NULL,
	[WeeklyOT3Enabled] Bit NOT NULL,
	[AllowClockInNonShiftDays] Bit,
	[MinuteAllowClockInPriorToShift] Int,
	[NoRoundingLunch] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_Shift] PRIMARY KEY ([ShiftPK])
)

IF OBJECT_ID(N'dbo.ShiftBreak', N'U') IS NULL
CREATE TABLE [dbo].[ShiftBreak] (
	[ShiftBreakPK] Int NOT NULL IDENTITY,
	[ShiftFK] Int NOT NULL,
	[BreakStartTime] NVarChar(5),
	[BreakTimeAllowed] Decimal(5,2),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ShiftBreak] PRIMARY KEY ([ShiftBreakPK])
)

IF OBJECT_ID(N'dbo.ShippingMethodType', N'U') IS NULL
CREATE TABLE [dbo].[ShippingMethodType] (
	[ShippingMethodTypePK] Int NOT NULL IDENTITY,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ShippingMethodType] PRIMARY KEY ([ShippingMethodTypePK])
)

IF OBJECT_ID(N'dbo.ShipVia', N'U') IS NULL
CREATE TABLE [dbo].[ShipVia] (
	[ShipViaPK] Int NOT NULL IDENTITY,
	[ShippingMethodTypeFK] Int,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[ShipToCode] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ShipVia] PRIMARY KEY ([ShipViaPK])
)

IF OBJECT_ID(N'dbo.Site', N'U') IS NULL
CREATE TABLE [dbo].[Site] (
	[SitePK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[Notes] NVarChar(100),
	[Name] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Site] PRIMARY KEY ([SitePK])
)

IF OBJECT_ID(N'dbo.SparePart', N'U') IS NULL
CREATE TABLE [dbo].[SparePart] (
	[SparePartsPK] Int NOT NULL IDENTITY,
	[ItemFK] Int,
	[MachineFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_SparePart] PRIMARY KEY ([SparePartsPK])
)

IF OBJECT_ID(N'dbo.StartupWidget', N'U') IS NULL
CREATE TABLE [dbo].[StartupWidget] (
	[StartupWidgetPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[IsGaugeWidget] Bit NOT NULL,
	[ParamXML] NVarChar(100),
	[SQLQuery] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_StartupWidget] PRIMARY KEY ([StartupWidgetPK])
)

IF OBJECT_ID(N'dbo.State', N'U') IS NULL
CREATE TABLE [dbo].[State] (
	[StatePK] Int NOT NULL IDENTITY,
	[CountryFK] Int,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_State] PRIMARY KEY ([StatePK])
)

IF OBJECT_ID(N'dbo.SupplierAging', N'U') IS NULL
CREATE TABLE [dbo].[SupplierAging] (
	[SupplierAgingPK] Int NOT NULL IDENTITY,
	[SupplierFK] Int,
	[DivisionFK] Int,
	[PurchaseOrderReceivingFK] Int,
	[TermFK] Int,
	[Credit] Bit,
	[Paid] Bit,
	[SupplierName] NVarChar(50),
	[PurchaseOrderNumber] NVarChar(50),
	[DateStamp] DateTime,
	[DiscountDate] DateTime,
	[DueDate] DateTime,
	[GrossAmount] Decimal(17,5),
	[NetAmount] Decimal(17,5),
	[DiscountAmount] Decimal(17,5),
	[AppliedAmount] Decimal(17,5),
	[PaidAmount] Decimal(17,5),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_SupplierAging] PRIMARY KEY ([SupplierAgingPK])
)

IF OBJECT_ID(N'dbo.Term', N'U') IS NULL
CREATE TABLE [dbo].[Term] (
	[TermPK] Int NOT NULL IDENTITY,
	[DiscountTypeFK] Int,
	[DueTypeFK] Int,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[ExternalReferenceNumber] NVarChar(30),
	[DueDays] Int,
	[DueMonths] Int,
	[DiscountDays] Int,
	[DiscountMonths] Int,
	[DiscountPercentage] Decimal(18,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_Term] PRIMARY KEY ([TermPK])
)

IF OBJECT_ID(N'dbo.TermType', N'U') IS NULL
CREATE TABLE [dbo].[TermType] (
	[TermTypePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20) NOT NULL,
	[Description] NVarChar(100) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_TermType] PRIMARY KEY ([TermTypePK])
)

IF OBJECT_ID(N'dbo.TimeCard', N'U') IS NULL
CREATE TABLE [dbo].[TimeCard] (
	[TimeCardPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[PayrollCycleFK] Int,
	[PayPeriodFK] Int,
	[ShiftFK] Int,
	[DepartmentFK] Int,
	[StartDate] DateTime,
	[EndDate] DateTime,
	[Posted] Bit,
	[PostedDate] DateTime,
	[HourlyWage] Float,
	[HourlyOverHeadWage] Float,
	[HourlyOverTimeWage] NChar(10),
	[PostOverrided] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_TimeCard] PRIMARY KEY ([TimeCardPK])
)

IF OBJECT_ID(N'dbo.TimeCardTotal', N'U') IS NULL
CREATE TABLE [dbo].[TimeCardTotal] (
	[TimeCardTotalsPK] Int NOT NULL IDENTITY,
	[TimeCardFK] Int,
	[TimeClockEntryTypeFK] Int,
	[TotalHours] Decimal(10,4) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_TimeCardTotal] PRIMARY KEY ([TimeCardTotalsPK])
)

IF OBJECT_ID(N'dbo.TimeClockAccrual', N'U') IS NULL
CREATE TABLE [dbo].[TimeClockAccrual] (
	[TimeClockAccrualPK] Int NOT NULL IDENTITY,
	[TimClockEntryTypeFK] Int,
	[Name] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_TimeClockAccrual] PRIMARY KEY ([TimeClockAccrualPK])
)

IF OBJECT_ID(N'dbo.TimeClockEntry', N'U') IS NULL
CREATE TABLE [dbo].[TimeClockEntry] (
	[TimeClockEntryPK] Int NOT NULL IDENTITY,
	[TimeClockEntryTypeFK] Int NOT NULL,
	[ShiftFK] Int NOT NULL,
	[TimeCardFK] Int,
	[UserFK] Int NOT NULL,
	[ClockIn] DateTime,
	[ScanIn] DateTime,
	[ClockOut] DateTime,
	[ScanOut] DateTime,
	[LunchOut] DateTime,
	[LunchIn] DateTime,
	[ScanLunchOut] DateTime,
	[ScanLunchIn] DateTime,
	[Comment] Text,
	[ReviewRequired] Bit NOT NULL,
	[ManagerReviewed] Bit NOT NULL,
	[IssueResolved] Bit,
	[ManagerReviewComment] NVarChar(MAX),
	[EmployeeComment] NVarChar(MAX),
	[Posted] Bit,
	[PostedDate] DateTime,
	[TotalHours] Decimal(15,5),
	[LunchHours] Decimal(15,5),
	[RegularHours] Decimal(15,5),
	[Overtime1Hours] Decimal(15,5),
	[Overtime2Hours] Decimal(15,5),
	[Overtime3Hours] Decimal(15,5),
	[UnpaidHours] Decimal(15,5),
	[ManuallySetLunch] Bit NOT NULL,
	[PostOverrided] Bit,
	[IsCurrent] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_TimeClockEntry] PRIMARY KEY ([TimeClockEntryPK])
)

IF OBJECT_ID(N'dbo.TimeClockEntryType', N'U') IS NULL
CREATE TABLE [dbo].[TimeClockEntryType] (
	[TimeClockEntryTypePK] Int NOT NULL IDENTITY,
	[TimeClockAccrualFK] Int,
	[Name] NVarChar(50) NOT NULL,
	[PaidHours] Bit NOT NULL,
	[CalculateTowardsOverTimeHours] Bit NOT NULL,
	[CalculateTowardsAccruals] Bit NOT NULL,
	[RegularHours] Bit NOT NULL,
	[Overtime1] Bit NOT NULL,
	[Overtime2] Bit NOT NULL,
	[Overtime3] Bit NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_TimeClockEntryType] PRIMARY KEY ([TimeClockEntryTypePK])
)

IF OBJECT_ID(N'dbo.TrackingComment', N'U') IS NULL
CREATE TABLE [dbo].[TrackingComment] (
	[TrackingCommentPK] Int NOT NULL IDENTITY,
	[Comment] NVarChar(100),
	[Code] NVarChar(50),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_TrackingComment] PRIMARY KEY ([TrackingCommentPK])
)

IF OBJECT_ID(N'dbo.TrainingHelp', N'U') IS NULL
CREATE TABLE [dbo].[TrainingHelp] (
	[TrainingHelpPK] Int NOT NULL IDENTITY,
	[ModuleFK] Int,
	[ApplicationTypeFK] Int,
	[Link] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_TrainingHelp] PRIMARY KEY ([TrainingHelpPK])
)

IF OBJECT_ID(N'dbo.TransactionLog', N'U') IS NULL
CREATE TABLE [dbo].[TransactionLog] (
	[TransactionLogPK] Int NOT NULL IDENTITY,
	[ModuleFK] Int,
	[TransactionType] TinyInt,
	[DateStamp] DateTime,
	[ReferenceFK] Int,
	[Comment] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_TransactionLog] PRIMARY KEY ([TransactionLogPK])
)

IF OBJECT_ID(N'dbo.UnitOfMeasure', N'U') IS NULL
CREATE TABLE [dbo].[UnitOfMeasure] (
	[UnitOfMeasurePK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Name] NVarChar(50) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_UnitOfMeasure] PRIMARY KEY ([UnitOfMeasurePK])
)

IF OBJECT_ID(N'dbo.UnitOfMeasureSet', N'U') IS NULL
CREATE TABLE [dbo].[UnitOfMeasureSet] (
	[UnitOfMeasureSetPK] Int NOT NULL IDENTITY,
	[BaseUnitOfMeasureFK] Int,
	[InventoryUnitOfMeasureFK] Int,
	[PurchaseUnitOfMeasureFK] Int,
	[QuotingUnitOfMeasureFK] Int,
	[ShippingUnitOfMeasureFK] Int,
	[QuotingUnitOfMeasureValue] Decimal(17,5),
	[ShippingUnitOfMeasureValue] Decimal(17,5),
	[PurchaseUnitOfMeasureValue] Decimal(17,5) NOT NULL,
	[PurchaseUnitOfMeasureOverride] Bit,
	[QuotingUnitOfMeasureOverride] Bit NOT NULL,
	[BaseUnitOfMeasureValue] Decimal(17,5) NOT NULL,
	[ShippingUnitOfMeasureOverride] Bit NOT NULL,
	[Code] NVarChar(100),
	[Name] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_UnitOfMeasureSet] PRIMARY KEY ([UnitOfMeasureSetPK])
)

IF OBJECT_ID(N'dbo.User', N'U') IS NULL
CREATE TABLE [dbo].[User] (
	[UserPK] Int NOT NULL IDENTITY,
	[ShiftFK] Int,
	[PayrollCycleFK] Int,
	[DepartmentFK] Int,
	[PictureFK] Int,
	[EmploymentTypeFK] Int,
	[OrganizationFK] Int,
	[FullName] NVarChar(100),
	[Enabled] Bit,
	[FirstName] NVarChar(100),
	[LastName] NVarChar(100),
	[AccountExpired] Bit NOT NULL,
	[AccountLocked] Bit NOT NULL,
	[Salary] Bit,
	[ShowInTimeKeeper] Bit NOT NULL,
	[Wage] Decimal(17,5),
	[HiredDate] DateTime,
	[Overhead] Decimal(17,5),
	[CredentialsExpired] Bit NOT NULL,
	[OvertimeWage] Decimal(17,5),
	[Planner] Bit NOT NULL,
	[Supervisor] Bit NOT NULL,
	[EnableEmployeeToWorkOnMultipleJobs] Bit NOT NULL,
	[Phone1] NVarChar(100),
	[Email] NVarChar(100),
	[Phone2] NVarChar(100),
	[Code] NVarChar(100),
	[TerminationDate] DateTime,
	[Password] NVarChar(100),
	[CellFK] Int,
	[Title] NVarChar(50),
	[Fax1] NVarChar(50),
	[Fax2] NVarChar(50),
	[EmailAlt] NVarChar(100),
	[Cell1] NVarChar(50),
	[Cell2] NVarChar(50),
	[MiddleName] NVarChar(50),
	[DateOfBirth] DateTime,
	[Sex] Int,
	[MaritalStatus] Int,
	[SSN] NVarChar(50),
	[FormerName] NVarChar(100),
	[MarriageDate] DateTime,
	[SpouseName] NVarChar(100),
	[SpouseDateOfBirth] DateTime,
	[SpouseSSN] NVarChar(50),
	[LastAccess] rowversion,
	CONSTRAINT [PK_User] PRIMARY KEY ([UserPK])
)

IF OBJECT_ID(N'dbo.UserAccrual', N'U') IS NULL
CREATE TABLE [dbo].[UserAccrual] (
	[UserAccrualPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[TimeClockAccrualFK] Int,
	[YearlyAccrual] Decimal(18,4),
	[HoursAccrued] Decimal(18,4),
	[HoursTaken] Decimal(18,4),
	[LastAccess] rowversion,
	CONSTRAINT [PK_UserAccrual] PRIMARY KEY ([UserAccrualPK])
)

IF OBJECT_ID(N'dbo.UserAccrualLog', N'U') IS NULL
CREATE TABLE [dbo].[UserAccrualLog] (
	[UserAccrualLogPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[TimeCardFK] Int,
	[UserAccrualFK] Int,
	[SubmitDate] DateTime,
	[EditHoursAmount] Decimal(18,4) NOT NULL,
	[AdjustmentType] Int,
	[Comment] NVarChar(500),
	[LastAccess] rowversion,
	CONSTRAINT [PK_UserAccrualLog] PRIMARY KEY ([UserAccrualLogPK])
)

IF OBJECT_ID(N'dbo.UserCodeCategory', N'U') IS NULL
CREATE TABLE [dbo].[UserCodeCategory] (
	[UserCodeCategoryPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(50) NOT NULL,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_UserCodeCategory] PRIMARY KEY ([UserCodeCategoryPK])
)

IF OBJECT_ID(N'dbo.UserCodeItem', N'U') IS NULL
CREATE TABLE [dbo].[UserCodeItem] (
	[UserCodeItemPK] Int NOT NULL IDENTITY,
	[UserCodeCategoryFK] Int NOT NULL,
	[Code] NVarChar(50) NOT NULL,
	[OrderIndex] Int NOT NULL,
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_UserCodeItem] PRIMARY KEY ([UserCodeItemPK])
)

IF OBJECT_ID(N'dbo.UserDivision', N'U') IS NULL
CREATE TABLE [dbo].[UserDivision] (
	[UserDivisionPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[DivisionFK] Int,
	[SecurityGroupFK] Int,
	[Enabled] Bit,
	[IsDefault] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_UserDivision] PRIMARY KEY ([UserDivisionPK])
)

IF OBJECT_ID(N'dbo.UserStartupWidget', N'U') IS NULL
CREATE TABLE [dbo].[UserStartupWidget] (
	[UserStartupWidgetPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[StartupWidgetFK] Int,
	[Col] Int NOT NULL,
	[ParamXML] NVarChar(100),
	[Title] NVarChar(100),
	[Page] Int NOT NULL,
	[Row] Int NOT NULL,
	[SQLQuery] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_UserStartupWidget] PRIMARY KEY ([UserStartupWidgetPK])
)

IF OBJECT_ID(N'dbo.ViewLog', N'U') IS NULL
CREATE TABLE [dbo].[ViewLog] (
	[ViewLogPK] Int NOT NULL IDENTITY,
	[UserFK] Int,
	[ModuleFK] Int,
	[ViewId] NVarChar(50),
	[Description] NVarChar(100),
	[ViewTime] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ViewLog] PRIMARY KEY ([ViewLogPK])
)

IF OBJECT_ID(N'dbo.WhiteBoard', N'U') IS NULL
CREATE TABLE [dbo].[WhiteBoard] (
	[WhiteBoardPK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_WhiteBoard] PRIMARY KEY ([WhiteBoardPK])
)

IF OBJECT_ID(N'dbo.WorkCenter', N'U') IS NULL
CREATE TABLE [dbo].[WorkCenter] (
	[WorkCenterPK] Int NOT NULL IDENTITY,
	[DepartmentFK] Int,
	[DivisionFK] Int,
	[DefaultOperationFK] Int,
	[WorkCenterTypeFK] Int,
	[LagTime] Int,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[Active] Bit,
	[DoNotShowOnWhiteboard] Bit,
	[NonProductionAsset] Bit,
	[Monday] Bit,
	[Tuesday] Bit,
	[Wednesday] Bit,
	[Thursday] Bit,
	[Friday] Bit,
	[Saturday] Bit,
	[Sunday] Bit,
	[MondayHours] Decimal(5,2),
	[TuesdayHours] Decimal(5,2),
	[WednesdayHours] Decimal(5,2),
	[ThursdayHours] Decimal(5,2),
	[FridayHours] Decimal(5,2),
	[SaturdayHours] Decimal(5,2),
	[SundayHours] Decimal(5,2),
	[CapacityHours] Decimal(5,2),
	[WaitTime] Decimal(5,2),
	[PercentOfProductivity] Decimal(9,3),
	[AverageEmployeeRate] Decimal(17,5),
	[AverageEmployeeOverheadRate] Decimal(17,5),
	[HourlyOverHead] Decimal(17,5),
	[HourlyRate] Decimal(17,5),
	[ManufactureSupplies] Decimal(17,5),
	[MonthlyPayments] Decimal(17,5),
	[MonthlyMiscellaneous] Decimal(17,5),
	[SetupRate] Decimal(17,5),
	[SquareFeetSpace] Decimal(17,5),
	[MinutesPerPart] Decimal(15,3),
	[SetupTime] Decimal(15,3),
	[StagingTime] Decimal(15,3),
	[TransitTime] Decimal(15,3),
	[TearDownTime] Decimal(15,3),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkCenter] PRIMARY KEY ([WorkCenterPK])
)

IF OBJECT_ID(N'dbo.WorkCenterEmployee', N'U') IS NULL
CREATE TABLE [dbo].[WorkCenterEmployee] (
	[WorkCenterEmployeePK] Int NOT NULL IDENTITY,
	[WorkCenterFK] Int,
	[UserFK] Int,
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkCenterEmployee] PRIMARY KEY ([WorkCenterEmployeePK])
)

IF OBJECT_ID(N'dbo.WorkCenterType', N'U') IS NULL
CREATE TABLE [dbo].[WorkCenterType] (
	[WorkCenterTypePK] Int NOT NULL IDENTITY,
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkCenterType] PRIMARY KEY ([WorkCenterTypePK])
)

IF OBJECT_ID(N'dbo.WorkOrder', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrder] (
	[WorkOrderPK] Int NOT NULL IDENTITY,
	[CustomerFK] Int,
	[DivisionFK] Int,
	[ItemFK] Int,
	[HardwareCertificationFK] Int,
	[MaterialCertificationFK] Int,
	[OutsideProcessingCertificationFK] Int,
	[RouterFK] Int,
	[WorkOrderTotalFK] Int,
	[WorkOrderStatusFK] Int,
	[CellFK] Int,
	[CellNumber] Int,
	[ExpediterNumber] Int,
	[Priority] Int,
	[ExternalReferenceNumber] NVarChar(30),
	[ItemDescription] NVarChar(150),
	[PartNumber] NVarChar(100),
	[Revision] NVarChar(20),
	[WorkOrderNumber] NVarChar(50),
	[CostingQuantity] Decimal(18,5),
	[EstimatedCost] Decimal(18,5),
	[MRPQuantity] Decimal(18,5),
	[QuantityRequired] Decimal(18,5),
	[QuantityFab] Decimal(18,5),
	[CreateDate] DateTime,
	[ClosedDate] DateTime,
	[ConfirmedDate] DateTime,
	[CustomerOnDockDate] DateTime,
	[DueDate] DateTime,
	[EstimatedCompletionDate] DateTime,
	[EstimatedStartDate] DateTime,
	[InitialReleaseDate] DateTime,
	[PlannedStartDate] DateTime,
	[ProductionDueDate] DateTime,
	[ProductionStartDate] DateTime,
	[ReleasedDate] DateTime,
	[ReleasedToManufacturingDate] DateTime,
	[SchedulingExpectedCompletionDate] DateTime,
	[SchedulingExpectedStartDate] DateTime,
	[SchedulingStartDateOverride] DateTime,
	[StartDate] DateTime,
	[WorkOrderCostReviewDate] DateTime,
	[CertificationOfPerformanceRequired] Bit,
	[DoNotShowThoseWithFixedSchedules] Bit,
	[DoNotShowThoseSayingDoNotSchedule] Bit,
	[HardwareApprovedSupplierRequired] Bit,
	[MaterialApprovedSupplierRequired] Bit,
	[OutsideProcessingApprovedSupplierRequired] Bit,
	[PopUpNotifyWOCommentsBit] Bit,
	[Printed] Bit,
	[RemoveFromSchedule] Bit,
	[RequiresSource] Bit,
	[Rework] Bit,
	[UserDefinedBit1] Bit,
	[UserDefinedBit2] Bit,
	[UserDefinedBit3] Bit,
	[UserDefinedDate1] DateTime,
	[UserDefinedDate2] DateTime,
	[UserDefinedDate3] DateTime,
	[UserDefinedText1] NVarChar(MAX),
	[UserDefinedText2] NVarChar(MAX),
	[UserDefinedText3] NVarChar(MAX),
	[ManufacturingNotes] NVarChar(MAX),
	[PopUpNotifyWOComments] NVarChar(MAX),
	[ReworkNotes] NVarChar(MAX),
	[ShippingNotes] NVarChar(MAX),
	[WorkOrderComments] NVarChar(MAX),
	[ReleaseProcessing] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrder] PRIMARY KEY ([WorkOrderPK])
)

IF OBJECT_ID(N'dbo.WorkOrderAssembly', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderAssembly] (
	[WorkOrderAssemblyPK] Int NOT NULL IDENTITY,
	[WorkOrderFK] Int,
	[RouterFK] Int,
	[ParentRouterFK] Int,
	[ItemRouterFK] Int,
	[HardwareItemFK] Int,
	[ItemFK] Int,
	[MaterialItemFK] Int,
	[NestJobFK] Int,
	[OperationFK] Int,
	[OutsideProcessingItemFK] Int,
	[SupplierFK] Int,
	[UnitOfMeasureSetFK] Int,
	[WorkCenterFK] Int,
	[WorkOrderAssemblyBOMStatusFK] Int,
	[WorkOrderAssemblyLaborStatusFK] Int,
	[WhiteBoardFK] Int,
	[WorkOrderReleaseFK] Int,
	[DaysOut] Int,
	[LeadTime] Int,
	[ProductOrder] Int,
	[RunEmployees] Int,
	[SequenceNumber] Int,
	[SetupEmployees] Int,
	[SplitMachines] Int,
	[AgainstGrain] Bit,
	[CertificationsRequired] Bit,
	[DefaultMachinesExist] Bit,
	[DoubleSided] Bit,
	[IsAddOn] Bit,
	[IsEdited] Bit,
	[Inspected] Bit,
	[Nestable] Bit,
	[NonAmortizedItem] Bit,
	[SetStatusToPullFromInventory] Bit,
	[StockPieces] Int,
	[StopSequence] Bit,
	[UnattendedOperation] Bit,
	[UseExactMaterialCalculation] Bit,
	[GoodUntil] DateTime,
	[OnDockDate] DateTime,
	[ScheduleStartDateAndTime] DateTime,
	[ScheduleEndDateAndTime] DateTime,
	[Color] NVarChar(50),
	[GrainDirection] Bit,
	[HardwareDescription] NVarChar(100),
	[MaterialDescription] NVarChar(100),
	[OutsideProcessingDescription] NVarChar(100),
	[WIPMovementLocation] NVarChar(100),
	[PartNumber] NVarChar(100),
	[PartsPerBlankScrapPercentage] Decimal(9,3),
	[OveragePercentage] Decimal(9,3),
	[StockPiecesScrapPercentage] Decimal(9,3),
	[UnattendedPercentage] Decimal(9,3),
	[BatchSize] Decimal(15,3),
	[LagTime] Decimal(17,5),
	[MinimumPiecePrice] Decimal(15,3),
	[PartsPerBlank] Decimal(15,3),
	[PartsRequired] Decimal(15,3),
	[PieceWeight] Decimal(15,3),
	[RouterQuantityRequired] Decimal(15,3),
	[QuantityPerInverse] Decimal(15,3),
	[MinutesPerPart] Decimal(15,3),
	[SetupTime] Decimal(17,5),
	[StagingTime] Decimal(17,5),
	[TransitTime] Decimal(17,5),
	[TearDownTime] Decimal(17,5),
	[WaitTime] Decimal(17,5),
	[BlankLength] Decimal(15,5),
	[BlankWidth] Decimal(15,5),
	[Overlap] Decimal(15,5),
	[PartLength] Decimal(15,5),
	[PartWidth] Decimal(15,5),
	[PiecesPerHour] Decimal(15,5),
	[Price] Decimal(17,5),
	[SafetyStockLength] Decimal(15,5),
	[SafetyStockWidth] Decimal(15,5),
	[SquareInchesOrLbsEstimate] Decimal(15,5),
	[StockLength] Decimal(15,5),
	[StockWidth] Decimal(15,5),
	[Thickness] Decimal(15,5),
	[Tolerance] Decimal(15,5),
	[UserDefined1] Decimal(15,5),
	[UserDefined2] Decimal(15,5),
	[UserDefined3] Decimal(15,5),
	[WeightFactor] Decimal(15,9),
	[TotalActualHours] Decimal(15,3),
	[TotalEstimatedHours] Decimal(15,3),
	[QuantityToFabricate] Decimal(15,3),
	[QuantityIssued] Decimal(15,3),
	[QuantityOrdered] Decimal(15,3),
	[QuantityProduced] Decimal(15,3),
	[QuantityPull] Decimal(15,3),
	[QuantityReceived] Decimal(15,3),
	[QuantityRequired] Decimal(15,3),
	[QuantityScrapped] Decimal(15,3),
	[TotalQuantityRequired] Decimal(15,3),
	[VendorUnit] Decimal(20,8),
	[FabricationQuantity1] Decimal(15,3),
	[FabricationQuantity2] Decimal(15,3),
	[FabricationQuantity3] Decimal(15,3),
	[FabricationQuantity4] Decimal(15,3),
	[FabricationQuantity5] Decimal(15,3),
	[ConcurrentSetups1] Decimal(15,3),
	[ConcurrentSetups2] Decimal(15,3),
	[ConcurrentSetups3] Decimal(15,3),
	[ConcurrentSetups4] Decimal(15,3),
	[ConcurrentSetups5] Decimal(15,3),
	[DrawingNumber] NVarChar(50),
	[MarkNumber] NVarChar(50),
	[Comment] NVarChar(MAX),
	[Instructions] NVarChar(MAX),
	[ToolingComment] NVarChar(MAX),
	[Released] Bit,
	[PriorWorkCenter] NVarChar(100),
	[PriorTotalEstimatedHours] Decimal(15,3),
	[NextWorkCenter] NVarChar(100),
	[NextTotalEstimatedHours] Decimal(15,3),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderAssembly] PRIMARY KEY ([WorkOrderAssemblyPK])
)

IF OBJECT_ID(N'dbo.WorkOrderAssemblyBOMStatus', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderAssemblyBOMStatus] (
	[WorkOrderAssemblyBOMStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderAssemblyBOMStatus] PRIMARY KEY ([WorkOrderAssemblyBOMStatusPK])
)

IF OBJECT_ID(N'dbo.WorkOrderAssemblyLaborStatus', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderAssemblyLaborStatus] (
	[WorkOrderAssemblyLaborStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderAssemblyLaborStatus] PRIMARY KEY ([WorkOrderAssemblyLaborStatusPK])
)

IF OBJECT_ID(N'dbo.WorkOrderCollection', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderCollection] (
	[WorkOrderCollectionPK] Int NOT NULL IDENTITY,
	[EmployeeFK] Int,
	[MachineFK] Int,
	[RouterFK] Int,
	[TrackingCommentFK] Int,
	[WorkCenterFK] Int,
	[WorkOrderTypeOfHourFK] Int,
	[ItemFK] Int,
	[WorkOrderAssemblyNumber] Int,
	[WorkOrderNumber] Int,
	[WorkOrderProgramNumber] Int,
	[WorkOrderNestNumber] Int,
	[Completed] Bit,
	[Rework] Bit,
	[DateStamp] DateTime,
	[EstimatedRunTime] Decimal(17,5),
	[EstimatedSetupTime] Decimal(17,5),
	[EmployeeOverheadRate] Decimal(17,5),
	[EmployeeOvertimeRate] Decimal(17,5),
	[EmployeeWageRate] Decimal(17,5),
	[Hours] Decimal(17,5),
	[IsOvertime] Bit,
	[MultiplePercent] Decimal(17,5),
	[QuantityToFabricate] Decimal(17,5),
	[Quantity] Decimal(17,5),
	[Scrapped] Decimal(17,5),
	[WorkCenterOverheadRate] Decimal(17,5),
	[Unattended] Bit,
	[UnattendedPercentage] Decimal(9,3),
	[Helper] Bit,
	[TimeOff] NVarChar(5),
	[TimeOn] NVarChar(5),
	[NestIntegration] NVarChar(30),
	[Comment] NVarChar(MAX),
	[IsActive] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderCollection] PRIMARY KEY ([WorkOrderCollectionPK])
)

IF OBJECT_ID(N'dbo.WorkOrderCompletion', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderCompletion] (
	[WorkOrderCompletionPK] Int NOT NULL IDENTITY,
	[ItemFK] Int,
	[ItemInventoryLocationFK] Int,
	[UserFK] Int,
	[WorkOrderFK] Int,
	[WorkOrderReleaseFK] Int,
	[DateStamp] DateTime,
	[Cost] Decimal(17,5),
	[Quantity] Decimal(15,3),
	[LotNumber] NVarChar(100),
	[Location] NVarChar(200),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderCompletion] PRIMARY KEY ([WorkOrderCompletionPK])
)

IF OBJECT_ID(N'dbo.WorkOrderIssuing', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderIssuing] (
	[WorkOrderIssuingPK] Int NOT NULL IDENTITY,
	[EmployeeFK] Int,
	[ItemFK] Int,
	[ItemInventoryLocationFK] Int,
	[NestJobFK] Int,
	[PurchaseOrderFK] Int,
	[RouterFK] Int,
	[SubstituteItemFK] Int,
	[VendorFK] Int,
	[PurchaseOrderReceivingNumber] Int,
	[PurchaseOrderNumber] Int,
	[WorkOrderAssemblyNumber] Int,
	[WorkOrderNumber] Int,
	[DropFlag] Bit,
	[Rework] Bit,
	[SubstituteMaterial] Bit,
	[DateStamp] DateTime,
	[Cost] Decimal(18,5),
	[Quantity] Decimal(18,5),
	[ExtendedAmount] Decimal(18,5),
	[LotNumber] NVarChar(30),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderIssuing] PRIMARY KEY ([WorkOrderIssuingPK])
)

IF OBJECT_ID(N'dbo.WorkOrderJob', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderJob] (
	[WorkOrderJobPK] Int NOT NULL IDENTITY,
	[WorkOrderFK] Int,
	[SalesOrderFK] Int,
	[SalesOrderLineFK] Int,
	[SalesOrderLineLotFK] Int,
	[PurchaseOrderNumber] NVarChar(50),
	[SalesOrderNumber] NVarChar(50),
	[Quantity] Decimal(18,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderJob] PRIMARY KEY ([WorkOrderJobPK])
)

IF OBJECT_ID(N'dbo.WorkOrderNest', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderNest] (
	[WorkOrderNestPK] Int NOT NULL IDENTITY,
	[DivisionFK] Int,
	[WorkOrderNestStatusFK] Int,
	[WorkOrderNestNumber] NVarChar(50),
	[ClosedDate] DateTime,
	[CreateDate] DateTime,
	[DueDate] DateTime,
	[ActualHours] Decimal(15,3),
	[EstimatedHours] Decimal(15,3),
	[ActualBillOfMaterialCosts] Decimal(17,5),
	[ActualLaborCosts] Decimal(17,5),
	[EstimatedBillOfMaterialCosts] Decimal(17,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderNest] PRIMARY KEY ([WorkOrderNestPK])
)

IF OBJECT_ID(N'dbo.WorkOrderNestStatus', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderNestStatus] (
	[WorkOrderNestStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20) NOT NULL,
	[Description] NVarChar(100) NOT NULL,
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderNestStatus] PRIMARY KEY ([WorkOrderNestStatusPK])
)

IF OBJECT_ID(N'dbo.WorkOrderProgram', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderProgram] (
	[WorkOrderProgramPK] Int NOT NULL IDENTITY,
	[ItemFK] Int,
	[MachineFK] Int,
	[WorkOrderNestFK] Int,
	[WorkOrderNestStatusFK] Int,
	[RepeatQty] Int,
	[Dropped] Bit,
	[MachineName] NVarChar(100),
	[ProgramName] NVarChar(100),
	[SheetName] NVarChar(100),
	[TaskName] NVarChar(100),
	[ActualHours] Decimal(15,3),
	[EstimatedHours] Decimal(15,3),
	[QuantityIssued] Decimal(15,3),
	[QuantityRequired] Decimal(15,3),
	[Comment] NVarChar(MAX),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderProgram] PRIMARY KEY ([WorkOrderProgramPK])
)

IF OBJECT_ID(N'dbo.WorkOrderProgramCollection', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderProgramCollection] (
	[WorkOrderProgramCollectionPK] Int NOT NULL IDENTITY,
	[EmployeeFK] Int,
	[WorkOrderProgramFK] Int,
	[WorkOrderTypeOfHourFK] Int,
	[CompletedFlag] Bit,
	[HelperFlag] Bit,
	[ReworkFlag] Bit,
	[UnattendedFlag] Bit,
	[StartTime] DateTime,
	[EndTime] DateTime,
	[UnattendedPercentage] Decimal(9,3),
	[EmployeeOverheadRate] Decimal(18,5),
	[EmployeeRate] Decimal(18,5),
	[Hours] Decimal(18,5),
	[OverTimeHours] Decimal(18,5),
	[WorkCenterOverheadRate] Decimal(18,5),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderProgramCollection] PRIMARY KEY ([WorkOrderProgramCollectionPK])
)

IF OBJECT_ID(N'dbo.WorkOrderProgramWorkOrder', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderProgramWorkOrder] (
	[WorkOrderProgramWorkOrderPK] Int NOT NULL IDENTITY,
	[WorkOrderProgramFK] Int,
	[WorkOrderAssemblyNumber] Int,
	[WorkOrderNumber] Int,
	[PartNumber] NVarChar(100),
	[ActualHours] Decimal(15,3),
	[ActualPartQuantityProduced] Decimal(15,3),
	[ActualPartQuantityScrap] Decimal(15,3),
	[EstimatedHours] Decimal(15,3),
	[PartQuantity] Decimal(15,3),
	[MaterialQuantityIssued] Decimal(15,3),
	[MaterialQuantityRequired] Decimal(15,3),
	[MaterialQuantityScrapped] Decimal(15,3),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderProgramWorkOrder] PRIMARY KEY ([WorkOrderProgramWorkOrderPK])
)

IF OBJECT_ID(N'dbo.WorkOrderRelease', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderRelease] (
	[WorkOrderReleasePK] Int NOT NULL IDENTITY,
	[WorkOrderFK] Int,
	[HardwareItemFK] Int,
	[ItemFK] Int,
	[MaterialItemFK] Int,
	[OutsideProcessingItemFK] Int,
	[ParentRouterFK] Int,
	[RouterFK] Int,
	[RouterWorkCenterFK] Int,
	[CellFK] Int,
	[Active] Bit,
	[HardwareDescription] NVarChar(100),
	[MaterialDescription] NVarChar(100),
	[OutsideProcessingDescription] NVarChar(100),
	[CurrentLocation] NVarChar(100),
	[DueDate] DateTime,
	[QuantityHardware] Decimal(15,3),
	[QuantityMaterial] Decimal(15,3),
	[QuantityOutsideProcessing] Decimal(15,3),
	[QuantityRequired] Decimal(15,3),
	[QuantityShipped] Decimal(15,3),
	[QuantityToFabricate] Decimal(15,3),
	[QuantityToPull] Decimal(15,3),
	[Released] Bit,
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderRelease] PRIMARY KEY ([WorkOrderReleasePK])
)

IF OBJECT_ID(N'dbo.WorkOrderStatus', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderStatus] (
	[WorkOrderStatusPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(20),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderStatus] PRIMARY KEY ([WorkOrderStatusPK])
)

IF OBJECT_ID(N'dbo.WorkOrderTotal', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderTotal] (
	[WorkOrderTotalPK] Int NOT NULL IDENTITY,
	[TotalActualHours] Decimal(18,5),
	[TotalReworkHours] Decimal(17,5),
	[TotalEstimatedHours] Decimal(18,5),
	[DirectLabor] Decimal(17,5),
	[DirectLaborRework] Decimal(17,5),
	[DirectLaborEstimated] Decimal(17,5),
	[EmployeeOverhead] Decimal(17,5),
	[EmployeeOverheadRework] Decimal(17,5),
	[EmployeeOverheadEstimated] Decimal(17,5),
	[WorkCenterOverhead] Decimal(17,5),
	[WorkCenterOverheadRework] Decimal(17,5),
	[WorkCenterOverheadEstimated] Decimal(17,5),
	[MaterialCosts] Decimal(17,5),
	[HardwareCostsRework] Decimal(17,5),
	[MaterialCostsEstimated] Decimal(17,5),
	[HardwareCosts] Decimal(17,5),
	[MaterialCostsRework] Decimal(17,5),
	[HardwareCostsEstimated] Decimal(17,5),
	[OutsideProcessingCosts] Decimal(17,5),
	[OutsideProcessingCostsRework] Decimal(17,5),
	[OutsideProcessingCostsEstimated] Decimal(17,5),
	[ProductCosts] Decimal(17,5),
	[ProductCostsRework] Decimal(17,5),
	[ProductCostsEstimated] Decimal(17,5),
	[SalesCommissions] Decimal(17,5),
	[SalesCommissionsRework] Decimal(17,5),
	[SalesCommissionsEstimated] Decimal(17,5),
	[Profit] Decimal(17,5),
	[ProfitEstimated] Decimal(17,5),
	[ProfitRework] Decimal(17,5),
	[QuantityCompleted] Decimal(15,3),
	[SalesRevenues] Decimal(17,5),
	[SalesRevenuesEstimated] Decimal(17,5),
	[SalesRevenuesRework] Decimal(17,5),
	[HoursLeft] Decimal(17,5),
	[LastWorkedDate] DateTime,
	[LastTransactionDate] DateTime,
	[LastLaborCollectionDate] DateTime,
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderTotal] PRIMARY KEY ([WorkOrderTotalPK])
)

IF OBJECT_ID(N'dbo.WorkOrderTypeOfHour', N'U') IS NULL
CREATE TABLE [dbo].[WorkOrderTypeOfHour] (
	[WorkOrderTypeOfHourPK] Int NOT NULL IDENTITY,
	[Code] NVarChar(100),
	[Description] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_WorkOrderTypeOfHour] PRIMARY KEY ([WorkOrderTypeOfHourPK])
)

IF OBJECT_ID(N'dbo.ZalteVexData', N'U') IS NULL
CREATE TABLE [dbo].[ZalteVexData] (
	[ZalteVexDataPK] Int NOT NULL IDENTITY,
	[DBVersion] Int,
	[MinClientVersion] Decimal(18,3),
	[DBScriptDate] DateTime,
	[DBLastUpdate] DateTime,
	[KT] NVarChar(2000),
	[KQ] NVarChar(2000),
	[KM] NVarChar(2000),
	[KioskAnnouncement] Text,
	[LastAccess] rowversion,
	CONSTRAINT [PK_ZalteVexData] PRIMARY KEY ([ZalteVexDataPK])
)

IF OBJECT_ID(N'dbo.ZalteVexStatus', N'U') IS NULL
CREATE TABLE [dbo].[ZalteVexStatus] (
	[ZalteVexStatusPK] Int NOT NULL IDENTITY,
	[CU] NVarChar(100),
	[LastAccess] rowversion,
	CONSTRAINT [PK_ZalteVexStatus] PRIMARY KEY ([ZalteVexStatusPK])
)

IF OBJECT_ID(N'FK_ActivityLog_ActivityLogTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[ActivityLog] ADD CONSTRAINT [FK_ActivityLog_ActivityLogTypeFK] FOREIGN KEY ([ActivityLogTypeFK]) REFERENCES [dbo].[ActivityLogType] ([ActivityLogTypePK])
IF OBJECT_ID(N'FK_ActivityLog_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[ActivityLog] ADD CONSTRAINT [FK_ActivityLog_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Address_AddressTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_AddressTypeFK] FOREIGN KEY ([AddressTypeFK]) REFERENCES [dbo].[AddressType] ([AddressTypePK])
IF OBJECT_ID(N'FK_Address_CountryFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_CountryFK] FOREIGN KEY ([CountryFK]) REFERENCES [dbo].[Country] ([CountryPK])
IF OBJECT_ID(N'FK_Address_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Address_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Address_RegionFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_RegionFK] FOREIGN KEY ([RegionFK]) REFERENCES [dbo].[Region] ([RegionPK])
IF OBJECT_ID(N'FK_Address_SalesTax1FK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_SalesTax1FK] FOREIGN KEY ([SalesTax1FK]) REFERENCES [dbo].[SalesTax] ([SalesTaxPK])
IF OBJECT_ID(N'FK_Address_SalesTax1TypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_SalesTax1TypeFK] FOREIGN KEY ([SalesTax1TypeFK]) REFERENCES [dbo].[SalesTaxType] ([SalesTaxTypePK])
IF OBJECT_ID(N'FK_Address_SalesTax2FK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_SalesTax2FK] FOREIGN KEY ([SalesTax2FK]) REFERENCES [dbo].[SalesTax] ([SalesTaxPK])
IF OBJECT_ID(N'FK_Address_SalesTax2TypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_SalesTax2TypeFK] FOREIGN KEY ([SalesTax2TypeFK]) REFERENCES [dbo].[SalesTaxType] ([SalesTaxTypePK])
IF OBJECT_ID(N'FK_Address_SalesTax3FK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_SalesTax3FK] FOREIGN KEY ([SalesTax3FK]) REFERENCES [dbo].[SalesTax] ([SalesTaxPK])
IF OBJECT_ID(N'FK_Address_SalesTax3TypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_SalesTax3TypeFK] FOREIGN KEY ([SalesTax3TypeFK]) REFERENCES [dbo].[SalesTaxType] ([SalesTaxTypePK])
IF OBJECT_ID(N'FK_Address_SalesTax4FK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_SalesTax4FK] FOREIGN KEY ([SalesTax4FK]) REFERENCES [dbo].[SalesTax] ([SalesTaxPK])
IF OBJECT_ID(N'FK_Address_SalesTax4TypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_SalesTax4TypeFK] FOREIGN KEY ([SalesTax4TypeFK]) REFERENCES [dbo].[SalesTaxType] ([SalesTaxTypePK])
IF OBJECT_ID(N'FK_Address_StateFK', N'F') IS NULL
ALTER TABLE [dbo].[Address] ADD CONSTRAINT [FK_Address_StateFK] FOREIGN KEY ([StateFK]) REFERENCES [dbo].[State] ([StatePK])
IF OBJECT_ID(N'FK_BillPaymentApplyCredit_BillPaymentApplyFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentApplyCredit] ADD CONSTRAINT [FK_BillPaymentApplyCredit_BillPaymentApplyFK] FOREIGN KEY ([BillPaymentApplyFK]) REFERENCES [dbo].[BillPaymentApply] ([BillPaymentApplyPK])
IF OBJECT_ID(N'FK_BillPaymentApplyCredit_CreditSupplierAgingFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentApplyCredit] ADD CONSTRAINT [FK_BillPaymentApplyCredit_CreditSupplierAgingFK] FOREIGN KEY ([CreditSupplierAgingFK]) REFERENCES [dbo].[SupplierAging] ([SupplierAgingPK])
IF OBJECT_ID(N'FK_BillPaymentApply_BillPaymentCheckFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentApply] ADD CONSTRAINT [FK_BillPaymentApply_BillPaymentCheckFK] FOREIGN KEY ([BillPaymentCheckFK]) REFERENCES [dbo].[BillPaymentCheck] ([BillPaymentCheckPK])
IF OBJECT_ID(N'FK_BillPaymentApply_BillPaymentFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentApply] ADD CONSTRAINT [FK_BillPaymentApply_BillPaymentFK] FOREIGN KEY ([BillPaymentFK]) REFERENCES [dbo].[BillPayment] ([BillPaymentPK])
IF OBJECT_ID(N'FK_BillPaymentApply_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentApply] ADD CONSTRAINT [FK_BillPaymentApply_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_BillPaymentApply_DiscountAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentApply] ADD CONSTRAINT [FK_BillPaymentApply_DiscountAccountFK] FOREIGN KEY ([DiscountAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_BillPaymentApply_ExpenseAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentApply] ADD CONSTRAINT [FK_BillPaymentApply_ExpenseAccountFK] FOREIGN KEY ([ExpenseAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_BillPaymentApply_SupplierAgingFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentApply] ADD CONSTRAINT [FK_BillPaymentApply_SupplierAgingFK] FOREIGN KEY ([SupplierAgingFK]) REFERENCES [dbo].[SupplierAging] ([SupplierAgingPK])
IF OBJECT_ID(N'FK_BillPaymentCheck_BillPaymentCheckStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentCheck] ADD CONSTRAINT [FK_BillPaymentCheck_BillPaymentCheckStatusFK] FOREIGN KEY ([BillPaymentCheckStatusFK]) REFERENCES [dbo].[BillPaymentCheckStatus] ([BillPaymentCheckStatusPK])
IF OBJECT_ID(N'FK_BillPaymentCheck_BillingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentCheck] ADD CONSTRAINT [FK_BillPaymentCheck_BillingAddressFK] FOREIGN KEY ([BillingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_BillPaymentCheck_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentCheck] ADD CONSTRAINT [FK_BillPaymentCheck_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_BillPaymentCheck_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentCheck] ADD CONSTRAINT [FK_BillPaymentCheck_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_BillPaymentCheck_PayFromAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentCheck] ADD CONSTRAINT [FK_BillPaymentCheck_PayFromAccountFK] FOREIGN KEY ([PayFromAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_BillPaymentCheck_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPaymentCheck] ADD CONSTRAINT [FK_BillPaymentCheck_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_BillPayment_BillPaymentStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPayment] ADD CONSTRAINT [FK_BillPayment_BillPaymentStatusFK] FOREIGN KEY ([BillPaymentStatusFK]) REFERENCES [dbo].[BillPaymentStatus] ([BillPaymentStatusPK])
IF OBJECT_ID(N'FK_BillPayment_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPayment] ADD CONSTRAINT [FK_BillPayment_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_BillPayment_PayFromAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPayment] ADD CONSTRAINT [FK_BillPayment_PayFromAccountFK] FOREIGN KEY ([PayFromAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_BillPayment_PaymentMethodFK', N'F') IS NULL
ALTER TABLE [dbo].[BillPayment] ADD CONSTRAINT [FK_BillPayment_PaymentMethodFK] FOREIGN KEY ([PaymentMethodFK]) REFERENCES [dbo].[PaymentMethod] ([PaymentMethodPK])
IF OBJECT_ID(N'FK_BulletinMessageFor_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[BulletinMessageFor] ADD CONSTRAINT [FK_BulletinMessageFor_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_BulletinMessage_DepartmentFK', N'F') IS NULL
ALTER TABLE [dbo].[BulletinMessage] ADD CONSTRAINT [FK_BulletinMessage_DepartmentFK] FOREIGN KEY ([DepartmentFK]) REFERENCES [dbo].[Department] ([DepartmentPK])
IF OBJECT_ID(N'FK_BulletinMessage_ShiftFK', N'F') IS NULL
ALTER TABLE [dbo].[BulletinMessage] ADD CONSTRAINT [FK_BulletinMessage_ShiftFK] FOREIGN KEY ([ShiftFK]) REFERENCES [dbo].[Shift] ([ShiftPK])
IF OBJECT_ID(N'FK_BulletinMessage_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[BulletinMessage] ADD CONSTRAINT [FK_BulletinMessage_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_CalculationType_ItemTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[CalculationType] ADD CONSTRAINT [FK_CalculationType_ItemTypeFK] FOREIGN KEY ([ItemTypeFK]) REFERENCES [dbo].[ItemType] ([ItemTypePK])
IF OBJECT_ID(N'FK_CatalogCategory_CatalogFK', N'F') IS NULL
ALTER TABLE [dbo].[CatalogCategory] ADD CONSTRAINT [FK_CatalogCategory_CatalogFK] FOREIGN KEY ([CatalogFK]) REFERENCES [dbo].[Catalog] ([CatalogPK])
IF OBJECT_ID(N'FK_Catalog_CatalogTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Catalog] ADD CONSTRAINT [FK_Catalog_CatalogTypeFK] FOREIGN KEY ([CatalogTypeFK]) REFERENCES [dbo].[CatalogType] ([CatalogTypePK])
IF OBJECT_ID(N'FK_Catalog_OrganizationFK', N'F') IS NULL
ALTER TABLE [dbo].[Catalog] ADD CONSTRAINT [FK_Catalog_OrganizationFK] FOREIGN KEY ([OrganizationFK]) REFERENCES [dbo].[Organization] ([OrganizationPK])
IF OBJECT_ID(N'FK_CellMachine_CellFK', N'F') IS NULL
ALTER TABLE [dbo].[CellMachine] ADD CONSTRAINT [FK_CellMachine_CellFK] FOREIGN KEY ([CellFK]) REFERENCES [dbo].[Cell] ([CellPK])
IF OBJECT_ID(N'FK_CellMachine_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[CellMachine] ADD CONSTRAINT [FK_CellMachine_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_Cell_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Cell] ADD CONSTRAINT [FK_Cell_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Comment_CommentTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Comment] ADD CONSTRAINT [FK_Comment_CommentTypeFK] FOREIGN KEY ([CommentTypeFK]) REFERENCES [dbo].[CommentType] ([CommentTypePK])
IF OBJECT_ID(N'FK_CompanyBenefit_ContinuesTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[CompanyBenefit] ADD CONSTRAINT [FK_CompanyBenefit_ContinuesTypeFK] FOREIGN KEY ([ContinuesTypeFK]) REFERENCES [dbo].[CycleType] ([CycleTypePK])
IF OBJECT_ID(N'FK_CompanyBenefit_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[CompanyBenefit] ADD CONSTRAINT [FK_CompanyBenefit_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_CompanyBenefit_EligibilityTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[CompanyBenefit] ADD CONSTRAINT [FK_CompanyBenefit_EligibilityTypeFK] FOREIGN KEY ([EligibilityTypeFK]) REFERENCES [dbo].[CycleType] ([CycleTypePK])
IF OBJECT_ID(N'FK_CustomerAging_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerAging] ADD CONSTRAINT [FK_CustomerAging_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_CustomerAging_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerAging] ADD CONSTRAINT [FK_CustomerAging_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_CustomerAging_GeneralJournalEntryLineFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerAging] ADD CONSTRAINT [FK_CustomerAging_GeneralJournalEntryLineFK] FOREIGN KEY ([GeneralJournalEntryLineFK]) REFERENCES [dbo].[GeneralJournalEntryLine] ([GeneralJournalEntryLinePK])
IF OBJECT_ID(N'FK_CustomerAging_InvoiceFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerAging] ADD CONSTRAINT [FK_CustomerAging_InvoiceFK] FOREIGN KEY ([InvoiceFK]) REFERENCES [dbo].[Invoice] ([InvoicePK])
IF OBJECT_ID(N'FK_CustomerAging_TermFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerAging] ADD CONSTRAINT [FK_CustomerAging_TermFK] FOREIGN KEY ([TermFK]) REFERENCES [dbo].[Term] ([TermPK])
IF OBJECT_ID(N'FK_CustomerDepositLine_CustomerDepositFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerDepositLine] ADD CONSTRAINT [FK_CustomerDepositLine_CustomerDepositFK] FOREIGN KEY ([CustomerDepositFK]) REFERENCES [dbo].[CustomerDeposit] ([CustomerDepositPK])
IF OBJECT_ID(N'FK_CustomerDepositLine_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerDepositLine] ADD CONSTRAINT [FK_CustomerDepositLine_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_CustomerDepositLine_CustomerPaymentFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerDepositLine] ADD CONSTRAINT [FK_CustomerDepositLine_CustomerPaymentFK] FOREIGN KEY ([CustomerPaymentFK]) REFERENCES [dbo].[CustomerPayment] ([CustomerPaymentPK])
IF OBJECT_ID(N'FK_CustomerDepositLine_FromAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerDepositLine] ADD CONSTRAINT [FK_CustomerDepositLine_FromAccountFK] FOREIGN KEY ([FromAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_CustomerDepositLine_PaymentMethodFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerDepositLine] ADD CONSTRAINT [FK_CustomerDepositLine_PaymentMethodFK] FOREIGN KEY ([PaymentMethodFK]) REFERENCES [dbo].[PaymentMethod] ([PaymentMethodPK])
IF OBJECT_ID(N'FK_CustomerDeposit_CashBackAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerDeposit] ADD CONSTRAINT [FK_CustomerDeposit_CashBackAccountFK] FOREIGN KEY ([CashBackAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_CustomerDeposit_CustomerDepositStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerDeposit] ADD CONSTRAINT [FK_CustomerDeposit_CustomerDepositStatusFK] FOREIGN KEY ([CustomerDepositStatusFK]) REFERENCES [dbo].[CustomerDepositStatus] ([CustomerDepositStatusPK])
IF OBJECT_ID(N'FK_CustomerDeposit_DepositToAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerDeposit] ADD CONSTRAINT [FK_CustomerDeposit_DepositToAccountFK] FOREIGN KEY ([DepositToAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_CustomerPaymentApplyCredit_CreditCustomerPaymentFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPaymentApplyCredit] ADD CONSTRAINT [FK_CustomerPaymentApplyCredit_CreditCustomerPaymentFK] FOREIGN KEY ([CreditCustomerPaymentFK]) REFERENCES [dbo].[CustomerPayment] ([CustomerPaymentPK])
IF OBJECT_ID(N'FK_CustomerPaymentApplyCredit_CustomerPaymentApplyFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPaymentApplyCredit] ADD CONSTRAINT [FK_CustomerPaymentApplyCredit_CustomerPaymentApplyFK] FOREIGN KEY ([CustomerPaymentApplyFK]) REFERENCES [dbo].[CustomerPaymentApply] ([CustomerPaymentApplyPK])
IF OBJECT_ID(N'FK_CustomerPaymentApply_CustomerAgingFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPaymentApply] ADD CONSTRAINT [FK_CustomerPaymentApply_CustomerAgingFK] FOREIGN KEY ([CustomerAgingFK]) REFERENCES [dbo].[CustomerAging] ([CustomerAgingPK])
IF OBJECT_ID(N'FK_CustomerPaymentApply_CustomerPaymentFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPaymentApply] ADD CONSTRAINT [FK_CustomerPaymentApply_CustomerPaymentFK] FOREIGN KEY ([CustomerPaymentFK]) REFERENCES [dbo].[CustomerPayment] ([CustomerPaymentPK])
IF OBJECT_ID(N'FK_CustomerPaymentApply_DiscountAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPaymentApply] ADD CONSTRAINT [FK_CustomerPaymentApply_DiscountAccountFK] FOREIGN KEY ([DiscountAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_CustomerPayment_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPayment] ADD CONSTRAINT [FK_CustomerPayment_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_CustomerPayment_CustomerPaymentStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPayment] ADD CONSTRAINT [FK_CustomerPayment_CustomerPaymentStatusFK] FOREIGN KEY ([CustomerPaymentStatusFK]) REFERENCES [dbo].[CustomerPaymentStatus] ([CustomerPaymentStatusPK])
IF OBJECT_ID(N'FK_CustomerPayment_CustomerPaymentTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPayment] ADD CONSTRAINT [FK_CustomerPayment_CustomerPaymentTypeFK] FOREIGN KEY ([CustomerPaymentTypeFK]) REFERENCES [dbo].[CustomerPaymentType] ([CustomerPaymentTypePK])
IF OBJECT_ID(N'FK_CustomerPayment_DepositToAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPayment] ADD CONSTRAINT [FK_CustomerPayment_DepositToAccountFK] FOREIGN KEY ([DepositToAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_CustomerPayment_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPayment] ADD CONSTRAINT [FK_CustomerPayment_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_CustomerPayment_PaymentMethodFK', N'F') IS NULL
ALTER TABLE [dbo].[CustomerPayment] ADD CONSTRAINT [FK_CustomerPayment_PaymentMethodFK] FOREIGN KEY ([PaymentMethodFK]) REFERENCES [dbo].[PaymentMethod] ([PaymentMethodPK])
IF OBJECT_ID(N'FK_DaysOffDivision_DaysOffFK', N'F') IS NULL
ALTER TABLE [dbo].[DaysOffDivision] ADD CONSTRAINT [FK_DaysOffDivision_DaysOffFK] FOREIGN KEY ([DaysOffFK]) REFERENCES [dbo].[DaysOff] ([DaysOffPK])
IF OBJECT_ID(N'FK_DaysOffDivision_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[DaysOffDivision] ADD CONSTRAINT [FK_DaysOffDivision_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Department_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Department] ADD CONSTRAINT [FK_Department_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_DivisionParameter_AccountingMethodFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_AccountingMethodFK] FOREIGN KEY ([AccountingMethodFK]) REFERENCES [dbo].[AccountingMethod] ([AccountingMethodPK])
IF OBJECT_ID(N'FK_DivisionParameter_AccountsPayableAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_AccountsPayableAccountFK] FOREIGN KEY ([AccountsPayableAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_AccountsReceivableTradeAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_AccountsReceivableTradeAccountFK] FOREIGN KEY ([AccountsReceivableTradeAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_CalendarPeriodFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_CalendarPeriodFK] FOREIGN KEY ([CalendarPeriodFK]) REFERENCES [dbo].[CalendarPeriod] ([CalenderPeriodPK])
IF OBJECT_ID(N'FK_DivisionParameter_CashAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_CashAccountFK] FOREIGN KEY ([CashAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_CommissionAccruedAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_CommissionAccruedAccountFK] FOREIGN KEY ([CommissionAccruedAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_CommissionExpenseAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_CommissionExpenseAccountFK] FOREIGN KEY ([CommissionExpenseAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_CurrencyCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_CurrencyCodeFK] FOREIGN KEY ([CurrencyCodeFK]) REFERENCES [dbo].[CurrencyCode] ([CurrencyCodePK])
IF OBJECT_ID(N'FK_DivisionParameter_DepositToAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_DepositToAccountFK] FOREIGN KEY ([DepositToAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_FiscalCalendarFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_FiscalCalendarFK] FOREIGN KEY ([FiscalCalendarFK]) REFERENCES [dbo].[FiscalCalendar] ([FiscalCalendarPK])
IF OBJECT_ID(N'FK_DivisionParameter_FreightAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_FreightAccountFK] FOREIGN KEY ([FreightAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_HardwareAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_HardwareAccountFK] FOREIGN KEY ([HardwareAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_HardwareCalculationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_HardwareCalculationTypeFK] FOREIGN KEY ([HardwareCalculationTypeFK]) REFERENCES [dbo].[CalculationType] ([CalculationTypePK])
IF OBJECT_ID(N'FK_DivisionParameter_HardwareUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_HardwareUnitOfMeasureSetFK] FOREIGN KEY ([HardwareUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_DivisionParameter_InvoiceAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_InvoiceAddressFK] FOREIGN KEY ([InvoiceAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_DivisionParameter_InvoiceImportExportScriptFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_InvoiceImportExportScriptFK] FOREIGN KEY ([InvoiceImportExportScriptFK]) REFERENCES [dbo].[ImportExportScript] ([ImportExportScriptPK])
IF OBJECT_ID(N'FK_DivisionParameter_KitCalculationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_KitCalculationTypeFK] FOREIGN KEY ([KitCalculationTypeFK]) REFERENCES [dbo].[CalculationType] ([CalculationTypePK])
IF OBJECT_ID(N'FK_DivisionParameter_KitComponentsShowTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_KitComponentsShowTypeFK] FOREIGN KEY ([KitComponentsShowTypeFK]) REFERENCES [dbo].[KitComponentsShowType] ([KitComponentsShowTypePK])
IF OBJECT_ID(N'FK_DivisionParameter_KitUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_KitUnitOfMeasureSetFK] FOREIGN KEY ([KitUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_DivisionParameter_LocationFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_LocationFK] FOREIGN KEY ([LocationFK]) REFERENCES [dbo].[Location] ([LocationPK])
IF OBJECT_ID(N'FK_DivisionParameter_MaterialAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_MaterialAccountFK] FOREIGN KEY ([MaterialAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_MaterialCalculationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_MaterialCalculationTypeFK] FOREIGN KEY ([MaterialCalculationTypeFK]) REFERENCES [dbo].[CalculationType] ([CalculationTypePK])
IF OBJECT_ID(N'FK_DivisionParameter_MaterialUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_MaterialUnitOfMeasureSetFK] FOREIGN KEY ([MaterialUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_DivisionParameter_MiscellaneousCalculationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_MiscellaneousCalculationTypeFK] FOREIGN KEY ([MiscellaneousCalculationTypeFK]) REFERENCES [dbo].[CalculationType] ([CalculationTypePK])
IF OBJECT_ID(N'FK_DivisionParameter_MiscellaneousUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_MiscellaneousUnitOfMeasureSetFK] FOREIGN KEY ([MiscellaneousUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_DivisionParameter_OutsideProcessingAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_OutsideProcessingAccountFK] FOREIGN KEY ([OutsideProcessingAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_OutsideProcessingCalculationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_OutsideProcessingCalculationTypeFK] FOREIGN KEY ([OutsideProcessingCalculationTypeFK]) REFERENCES [dbo].[CalculationType] ([CalculationTypePK])
IF OBJECT_ID(N'FK_DivisionParameter_OutsideProcessingUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_OutsideProcessingUnitOfMeasureSetFK] FOREIGN KEY ([OutsideProcessingUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_DivisionParameter_POReceivingImportExportScriptFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_POReceivingImportExportScriptFK] FOREIGN KEY ([POReceivingImportExportScriptFK]) REFERENCES [dbo].[ImportExportScript] ([ImportExportScriptPK])
IF OBJECT_ID(N'FK_DivisionParameter_PriceTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_PriceTypeFK] FOREIGN KEY ([PriceTypeFK]) REFERENCES [dbo].[PriceType] ([PriceTypePK])
IF OBJECT_ID(N'FK_DivisionParameter_PurchaseGeneralLedgerAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_PurchaseGeneralLedgerAccountFK] FOREIGN KEY ([PurchaseGeneralLedgerAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_PurchaseOrderAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_PurchaseOrderAddressFK] FOREIGN KEY ([PurchaseOrderAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_DivisionParameter_QuoteDefaultApprovalByFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_QuoteDefaultApprovalByFK] FOREIGN KEY ([QuoteDefaultApprovalByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_DivisionParameter_RequestForQuoteAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_RequestForQuoteAddressFK] FOREIGN KEY ([RequestForQuoteAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_DivisionParameter_RetainedEarningsAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_RetainedEarningsAccountFK] FOREIGN KEY ([RetainedEarningsAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_RevenueGeneralLedgerAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_RevenueGeneralLedgerAccountFK] FOREIGN KEY ([RevenueGeneralLedgerAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_SalesOrderAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_SalesOrderAddressFK] FOREIGN KEY ([SalesOrderAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_DivisionParameter_SalesTax1AccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_SalesTax1AccountFK] FOREIGN KEY ([SalesTax1AccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_SalesTax2AccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_SalesTax2AccountFK] FOREIGN KEY ([SalesTax2AccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_SalesTax3AccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_SalesTax3AccountFK] FOREIGN KEY ([SalesTax3AccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_SalesTax4AccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_SalesTax4AccountFK] FOREIGN KEY ([SalesTax4AccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_SalesTaxRoundingTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_SalesTaxRoundingTypeFK] FOREIGN KEY ([SalesTaxRoundingTypeFK]) REFERENCES [dbo].[SalesTaxRoundingType] ([SalesTaxRoundingTypePK])
IF OBJECT_ID(N'FK_DivisionParameter_StandardAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_StandardAccountFK] FOREIGN KEY ([StandardAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_DivisionParameter_StandardCalculationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_StandardCalculationTypeFK] FOREIGN KEY ([StandardCalculationTypeFK]) REFERENCES [dbo].[CalculationType] ([CalculationTypePK])
IF OBJECT_ID(N'FK_DivisionParameter_StandardUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_StandardUnitOfMeasureSetFK] FOREIGN KEY ([StandardUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_DivisionParameter_UndepositedFundsAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[DivisionParameter] ADD CONSTRAINT [FK_DivisionParameter_UndepositedFundsAccountFK] FOREIGN KEY ([UndepositedFundsAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_Division_DivisionParameterFK', N'F') IS NULL
ALTER TABLE [dbo].[Division] ADD CONSTRAINT [FK_Division_DivisionParameterFK] FOREIGN KEY ([DivisionParameterFK]) REFERENCES [dbo].[DivisionParameter] ([DivisionParameterPK])
IF OBJECT_ID(N'FK_Division_OrganizationFK', N'F') IS NULL
ALTER TABLE [dbo].[Division] ADD CONSTRAINT [FK_Division_OrganizationFK] FOREIGN KEY ([OrganizationFK]) REFERENCES [dbo].[Organization] ([OrganizationPK])
IF OBJECT_ID(N'FK_Document_ApprovedByFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_ApprovedByFK] FOREIGN KEY ([ApprovedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Document_DocumentTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_DocumentTypeFK] FOREIGN KEY ([DocumentTypeFK]) REFERENCES [dbo].[DocumentType] ([DocumentTypePK])
IF OBJECT_ID(N'FK_Document_EmployeeFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_EmployeeFK] FOREIGN KEY ([EmployeeFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Document_InvoiceFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_InvoiceFK] FOREIGN KEY ([InvoiceFK]) REFERENCES [dbo].[Invoice] ([InvoicePK])
IF OBJECT_ID(N'FK_Document_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_Document_MachineMaintenanceScheduleFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_MachineMaintenanceScheduleFK] FOREIGN KEY ([MachineMaintenanceScheduleFK]) REFERENCES [dbo].[MachineMaintenanceSchedule] ([MachineMaintenanceSchedulePK])
IF OBJECT_ID(N'FK_Document_ProjectFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_ProjectFK] FOREIGN KEY ([ProjectFK]) REFERENCES [dbo].[Project] ([ProjectPK])
IF OBJECT_ID(N'FK_Document_PurchaseOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_PurchaseOrderFK] FOREIGN KEY ([PurchaseOrderFK]) REFERENCES [dbo].[PurchaseOrder] ([PurchaseOrderPK])
IF OBJECT_ID(N'FK_Document_PurchaseOrderReceivingFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_PurchaseOrderReceivingFK] FOREIGN KEY ([PurchaseOrderReceivingFK]) REFERENCES [dbo].[PurchaseOrderReceiving] ([PurchaseOrderReceivingPK])
IF OBJECT_ID(N'FK_Document_QualityControlFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_QualityControlFK] FOREIGN KEY ([QualityControlFK]) REFERENCES [dbo].[QualityControl] ([QualityControlPK])
IF OBJECT_ID(N'FK_Document_QuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_QuoteFK] FOREIGN KEY ([QuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_Document_RequestForQuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_RequestForQuoteFK] FOREIGN KEY ([RequestForQuoteFK]) REFERENCES [dbo].[RequestForQuote] ([RequestForQuotePK])
IF OBJECT_ID(N'FK_Document_RouterFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_RouterFK] FOREIGN KEY ([RouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_Document_RouterWorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_RouterWorkCenterFK] FOREIGN KEY ([RouterWorkCenterFK]) REFERENCES [dbo].[RouterWorkCenter] ([RouterWorkCenterPK])
IF OBJECT_ID(N'FK_Document_SalesOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_SalesOrderFK] FOREIGN KEY ([SalesOrderFK]) REFERENCES [dbo].[SalesOrder] ([SalesOrderPK])
IF OBJECT_ID(N'FK_Document_WorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_WorkOrderFK] FOREIGN KEY ([WorkOrderFK]) REFERENCES [dbo].[WorkOrder] ([WorkOrderPK])
IF OBJECT_ID(N'FK_Document_WorkOrderNestFK', N'F') IS NULL
ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_WorkOrderNestFK] FOREIGN KEY ([WorkOrderNestFK]) REFERENCES [dbo].[WorkOrderNest] ([WorkOrderNestPK])
IF OBJECT_ID(N'FK_EmploymentTypeAccrual_EmploymentTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[EmploymentTypeAccrual] ADD CONSTRAINT [FK_EmploymentTypeAccrual_EmploymentTypeFK] FOREIGN KEY ([EmploymentTypeFK]) REFERENCES [dbo].[EmploymentType] ([EmploymentTypePK])
IF OBJECT_ID(N'FK_EmploymentTypeAccrual_TimeClockAccrualFK', N'F') IS NULL
ALTER TABLE [dbo].[EmploymentTypeAccrual] ADD CONSTRAINT [FK_EmploymentTypeAccrual_TimeClockAccrualFK] FOREIGN KEY ([TimeClockAccrualFK]) REFERENCES [dbo].[TimeClockAccrual] ([TimeClockAccrualPK])
IF OBJECT_ID(N'FK_FixedAsset_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[FixedAsset] ADD CONSTRAINT [FK_FixedAsset_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_GeneralJournalEntryLine_AccountFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralJournalEntryLine] ADD CONSTRAINT [FK_GeneralJournalEntryLine_AccountFK] FOREIGN KEY ([AccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_GeneralJournalEntryLine_GeneralJournalEntryFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralJournalEntryLine] ADD CONSTRAINT [FK_GeneralJournalEntryLine_GeneralJournalEntryFK] FOREIGN KEY ([GeneralJournalEntryFK]) REFERENCES [dbo].[GeneralJournalEntry] ([GeneralJournalEntryPK])
IF OBJECT_ID(N'FK_GeneralJournalEntryLine_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralJournalEntryLine] ADD CONSTRAINT [FK_GeneralJournalEntryLine_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_GeneralJournalEntryLine_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralJournalEntryLine] ADD CONSTRAINT [FK_GeneralJournalEntryLine_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_GeneralJournalEntry_GeneralJournalEntryStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralJournalEntry] ADD CONSTRAINT [FK_GeneralJournalEntry_GeneralJournalEntryStatusFK] FOREIGN KEY ([GeneralJournalEntryStatusFK]) REFERENCES [dbo].[GeneralJournalEntryStatus] ([GeneralJournalEntryStatusPK])
IF OBJECT_ID(N'FK_GeneralLedgerAccount_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerAccount] ADD CONSTRAINT [FK_GeneralLedgerAccount_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_GeneralLedgerAccount_GeneralLedgerAccountTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerAccount] ADD CONSTRAINT [FK_GeneralLedgerAccount_GeneralLedgerAccountTypeFK] FOREIGN KEY ([GeneralLedgerAccountTypeFK]) REFERENCES [dbo].[GeneralLedgerAccountType] ([GeneralLedgerAccountTypePK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_BillPaymentApplyFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_BillPaymentApplyFK] FOREIGN KEY ([BillPaymentApplyFK]) REFERENCES [dbo].[BillPaymentApply] ([BillPaymentApplyPK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_BillPaymentCheckFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_BillPaymentCheckFK] FOREIGN KEY ([BillPaymentCheckFK]) REFERENCES [dbo].[BillPaymentCheck] ([BillPaymentCheckPK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_BillPaymentFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_BillPaymentFK] FOREIGN KEY ([BillPaymentFK]) REFERENCES [dbo].[BillPayment] ([BillPaymentPK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_CustomerDepositFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_CustomerDepositFK] FOREIGN KEY ([CustomerDepositFK]) REFERENCES [dbo].[CustomerDeposit] ([CustomerDepositPK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_CustomerDepositLineFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_CustomerDepositLineFK] FOREIGN KEY ([CustomerDepositLineFK]) REFERENCES [dbo].[CustomerDepositLine] ([CustomerDepositLinePK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_CustomerPaymentApplyFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_CustomerPaymentApplyFK] FOREIGN KEY ([CustomerPaymentApplyFK]) REFERENCES [dbo].[CustomerPaymentApply] ([CustomerPaymentApplyPK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_CustomerPaymentFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_CustomerPaymentFK] FOREIGN KEY ([CustomerPaymentFK]) REFERENCES [dbo].[CustomerPayment] ([CustomerPaymentPK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_CustomerPaymentTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_CustomerPaymentTypeFK] FOREIGN KEY ([CustomerPaymentTypeFK]) REFERENCES [dbo].[CustomerPaymentType] ([CustomerPaymentTypePK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_GeneralJournalEntryFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_GeneralJournalEntryFK] FOREIGN KEY ([GeneralJournalEntryFK]) REFERENCES [dbo].[GeneralJournalEntry] ([GeneralJournalEntryPK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_GeneralJournalEntryLineFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_GeneralJournalEntryLineFK] FOREIGN KEY ([GeneralJournalEntryLineFK]) REFERENCES [dbo].[GeneralJournalEntryLine] ([GeneralJournalEntryLinePK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_GeneralLedgerAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_GeneralLedgerAccountFK] FOREIGN KEY ([GeneralLedgerAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_InvoiceFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_InvoiceFK] FOREIGN KEY ([InvoiceFK]) REFERENCES [dbo].[Invoice] ([InvoicePK])
IF OBJECT_ID(N'FK_GeneralLedgerDetail_PurchaseOrderReceivingFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerDetail] ADD CONSTRAINT [FK_GeneralLedgerDetail_PurchaseOrderReceivingFK] FOREIGN KEY ([PurchaseOrderReceivingFK]) REFERENCES [dbo].[PurchaseOrderReceiving] ([PurchaseOrderReceivingPK])
IF OBJECT_ID(N'FK_GeneralLedgerSummaryTotal_GeneralLedgerAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[GeneralLedgerSummaryTotal] ADD CONSTRAINT [FK_GeneralLedgerSummaryTotal_GeneralLedgerAccountFK] FOREIGN KEY ([GeneralLedgerAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_HRAdditionalInfo_HRAddtionalInfoTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[HRAdditionalInfo] ADD CONSTRAINT [FK_HRAdditionalInfo_HRAddtionalInfoTypeFK] FOREIGN KEY ([HRAddtionalInfoTypeFK]) REFERENCES [dbo].[HRAdditionalInfoType] ([HRAdditionalInfoTypePK])
IF OBJECT_ID(N'FK_HRAdditionalInfo_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRAdditionalInfo] ADD CONSTRAINT [FK_HRAdditionalInfo_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HRAddress_CountryFK', N'F') IS NULL
ALTER TABLE [dbo].[HRAddress] ADD CONSTRAINT [FK_HRAddress_CountryFK] FOREIGN KEY ([CountryFK]) REFERENCES [dbo].[Country] ([CountryPK])
IF OBJECT_ID(N'FK_HRAddress_RegionFK', N'F') IS NULL
ALTER TABLE [dbo].[HRAddress] ADD CONSTRAINT [FK_HRAddress_RegionFK] FOREIGN KEY ([RegionFK]) REFERENCES [dbo].[Region] ([RegionPK])
IF OBJECT_ID(N'FK_HRAddress_StateFK', N'F') IS NULL
ALTER TABLE [dbo].[HRAddress] ADD CONSTRAINT [FK_HRAddress_StateFK] FOREIGN KEY ([StateFK]) REFERENCES [dbo].[State] ([StatePK])
IF OBJECT_ID(N'FK_HRAddress_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRAddress] ADD CONSTRAINT [FK_HRAddress_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HRAward_UserCodeItemFK', N'F') IS NULL
ALTER TABLE [dbo].[HRAward] ADD CONSTRAINT [FK_HRAward_UserCodeItemFK] FOREIGN KEY ([UserCodeItemFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HRAward_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRAward] ADD CONSTRAINT [FK_HRAward_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HRBenefit_CompanyBenefitFK', N'F') IS NULL
ALTER TABLE [dbo].[HRBenefit] ADD CONSTRAINT [FK_HRBenefit_CompanyBenefitFK] FOREIGN KEY ([CompanyBenefitFK]) REFERENCES [dbo].[CompanyBenefit] ([CompanyBenefitPK])
IF OBJECT_ID(N'FK_HRBenefit_UserCodeItemFK', N'F') IS NULL
ALTER TABLE [dbo].[HRBenefit] ADD CONSTRAINT [FK_HRBenefit_UserCodeItemFK] FOREIGN KEY ([UserCodeItemFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HRBenefit_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRBenefit] ADD CONSTRAINT [FK_HRBenefit_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HRCertificate_UserCodeItemFK', N'F') IS NULL
ALTER TABLE [dbo].[HRCertificate] ADD CONSTRAINT [FK_HRCertificate_UserCodeItemFK] FOREIGN KEY ([UserCodeItemFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HRCertificate_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRCertificate] ADD CONSTRAINT [FK_HRCertificate_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HRDependent_DependentTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[HRDependent] ADD CONSTRAINT [FK_HRDependent_DependentTypeFK] FOREIGN KEY ([DependentTypeFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HRDependent_RelationshipFK', N'F') IS NULL
ALTER TABLE [dbo].[HRDependent] ADD CONSTRAINT [FK_HRDependent_RelationshipFK] FOREIGN KEY ([RelationshipFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HRDependent_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRDependent] ADD CONSTRAINT [FK_HRDependent_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HREducation_DegreeFK', N'F') IS NULL
ALTER TABLE [dbo].[HREducation] ADD CONSTRAINT [FK_HREducation_DegreeFK] FOREIGN KEY ([DegreeFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HREducation_SchoolTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[HREducation] ADD CONSTRAINT [FK_HREducation_SchoolTypeFK] FOREIGN KEY ([SchoolTypeFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HREducation_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HREducation] ADD CONSTRAINT [FK_HREducation_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HREmergencyInfo_RelationshipFK', N'F') IS NULL
ALTER TABLE [dbo].[HREmergencyInfo] ADD CONSTRAINT [FK_HREmergencyInfo_RelationshipFK] FOREIGN KEY ([RelationshipFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HREmergencyInfo_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HREmergencyInfo] ADD CONSTRAINT [FK_HREmergencyInfo_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HREvaluationCategory_HREvaluationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[HREvaluationCategory] ADD CONSTRAINT [FK_HREvaluationCategory_HREvaluationTypeFK] FOREIGN KEY ([HREvaluationTypeFK]) REFERENCES [dbo].[HREvaluationType] ([HREvaluationTypePK])
IF OBJECT_ID(N'FK_HREvaluationScore_HREvaluationCategoryFK', N'F') IS NULL
ALTER TABLE [dbo].[HREvaluationScore] ADD CONSTRAINT [FK_HREvaluationScore_HREvaluationCategoryFK] FOREIGN KEY ([HREvaluationCategoryFK]) REFERENCES [dbo].[HREvaluationCategory] ([HREvaluationCategoryPK])
IF OBJECT_ID(N'FK_HREvaluationScore_HREvaluationFK', N'F') IS NULL
ALTER TABLE [dbo].[HREvaluationScore] ADD CONSTRAINT [FK_HREvaluationScore_HREvaluationFK] FOREIGN KEY ([HREvaluationFK]) REFERENCES [dbo].[HREvaluation] ([HREvaluationPK])
IF OBJECT_ID(N'FK_HREvaluation_EvaluatedByFK', N'F') IS NULL
ALTER TABLE [dbo].[HREvaluation] ADD CONSTRAINT [FK_HREvaluation_EvaluatedByFK] FOREIGN KEY ([EvaluatedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HREvaluation_EvaluationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[HREvaluation] ADD CONSTRAINT [FK_HREvaluation_EvaluationTypeFK] FOREIGN KEY ([EvaluationTypeFK]) REFERENCES [dbo].[HREvaluationType] ([HREvaluationTypePK])
IF OBJECT_ID(N'FK_HREvaluation_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HREvaluation] ADD CONSTRAINT [FK_HREvaluation_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HRTraining_GradeFK', N'F') IS NULL
ALTER TABLE [dbo].[HRTraining] ADD CONSTRAINT [FK_HRTraining_GradeFK] FOREIGN KEY ([GradeFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HRTraining_TraningClassFK', N'F') IS NULL
ALTER TABLE [dbo].[HRTraining] ADD CONSTRAINT [FK_HRTraining_TraningClassFK] FOREIGN KEY ([TraningClassFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HRTraining_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRTraining] ADD CONSTRAINT [FK_HRTraining_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HRWarning_IssuedByUserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRWarning] ADD CONSTRAINT [FK_HRWarning_IssuedByUserFK] FOREIGN KEY ([IssuedByUserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HRWarning_UserCodeItemFK', N'F') IS NULL
ALTER TABLE [dbo].[HRWarning] ADD CONSTRAINT [FK_HRWarning_UserCodeItemFK] FOREIGN KEY ([UserCodeItemFK]) REFERENCES [dbo].[UserCodeItem] ([UserCodeItemPK])
IF OBJECT_ID(N'FK_HRWarning_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRWarning] ADD CONSTRAINT [FK_HRWarning_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_HRWorkHistory_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[HRWorkHistory] ADD CONSTRAINT [FK_HRWorkHistory_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_ImportExportScript_ImportExportTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[ImportExportScript] ADD CONSTRAINT [FK_ImportExportScript_ImportExportTypeFK] FOREIGN KEY ([ImportExportTypeFK]) REFERENCES [dbo].[ImportExportType] ([ImportExportTypePK])
IF OBJECT_ID(N'FK_InvoiceLine_AlternativeUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_AlternativeUnitOfMeasureSetFK] FOREIGN KEY ([AlternativeUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_InvoiceLine_GeneralLedgerFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_GeneralLedgerFK] FOREIGN KEY ([GeneralLedgerFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_InvoiceLine_HardwareCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_HardwareCertificationFK] FOREIGN KEY ([HardwareCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_InvoiceLine_InvoiceFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_InvoiceFK] FOREIGN KEY ([InvoiceFK]) REFERENCES [dbo].[Invoice] ([InvoicePK])
IF OBJECT_ID(N'FK_InvoiceLine_InvoiceLineItemTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_InvoiceLineItemTypeFK] FOREIGN KEY ([InvoiceLineItemTypeFK]) REFERENCES [dbo].[InvoiceLineItemType] ([InvoiceLineItemTypePK])
IF OBJECT_ID(N'FK_InvoiceLine_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_InvoiceLine_MaterialCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_MaterialCertificationFK] FOREIGN KEY ([MaterialCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_InvoiceLine_OutsideProcessingCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_OutsideProcessingCertificationFK] FOREIGN KEY ([OutsideProcessingCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_InvoiceLine_QuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_QuoteFK] FOREIGN KEY ([QuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_InvoiceLine_SalesOrderLineLotFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_SalesOrderLineLotFK] FOREIGN KEY ([SalesOrderLineLotFK]) REFERENCES [dbo].[SalesOrderLineLot] ([SalesOrderLineLotPK])
IF OBJECT_ID(N'FK_InvoiceLine_ShippingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_ShippingAddressFK] FOREIGN KEY ([ShippingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_InvoiceLine_UnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceLine] ADD CONSTRAINT [FK_InvoiceLine_UnitOfMeasureSetFK] FOREIGN KEY ([UnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_InvoicePayment_InvoiceFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoicePayment] ADD CONSTRAINT [FK_InvoicePayment_InvoiceFK] FOREIGN KEY ([InvoiceFK]) REFERENCES [dbo].[Invoice] ([InvoicePK])
IF OBJECT_ID(N'FK_InvoiceSalesperson_InvoiceFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceSalesperson] ADD CONSTRAINT [FK_InvoiceSalesperson_InvoiceFK] FOREIGN KEY ([InvoiceFK]) REFERENCES [dbo].[Invoice] ([InvoicePK])
IF OBJECT_ID(N'FK_InvoiceSalesperson_SalespersonFK', N'F') IS NULL
ALTER TABLE [dbo].[InvoiceSalesperson] ADD CONSTRAINT [FK_InvoiceSalesperson_SalespersonFK] FOREIGN KEY ([SalespersonFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Invoice_BillingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_BillingAddressFK] FOREIGN KEY ([BillingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_Invoice_BuyerFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_BuyerFK] FOREIGN KEY ([BuyerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Invoice_CurrencyCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_CurrencyCodeFK] FOREIGN KEY ([CurrencyCodeFK]) REFERENCES [dbo].[CurrencyCode] ([CurrencyCodePK])
IF OBJECT_ID(N'FK_Invoice_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Invoice_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Invoice_FreightCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_FreightCodeFK] FOREIGN KEY ([FreightCodeFK]) REFERENCES [dbo].[FreightCode] ([FreightCodePK])
IF OBJECT_ID(N'FK_Invoice_InvoiceStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_InvoiceStatusFK] FOREIGN KEY ([InvoiceStatusFK]) REFERENCES [dbo].[InvoiceStatus] ([InvoiceStatusPK])
IF OBJECT_ID(N'FK_Invoice_ShipViaFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_ShipViaFK] FOREIGN KEY ([ShipViaFK]) REFERENCES [dbo].[ShipVia] ([ShipViaPK])
IF OBJECT_ID(N'FK_Invoice_ShippingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_ShippingAddressFK] FOREIGN KEY ([ShippingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_Invoice_TermFK', N'F') IS NULL
ALTER TABLE [dbo].[Invoice] ADD CONSTRAINT [FK_Invoice_TermFK] FOREIGN KEY ([TermFK]) REFERENCES [dbo].[Term] ([TermPK])
IF OBJECT_ID(N'FK_ItemCatalogCategory_CatalogCategoryFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemCatalogCategory] ADD CONSTRAINT [FK_ItemCatalogCategory_CatalogCategoryFK] FOREIGN KEY ([CatalogCategoryFK]) REFERENCES [dbo].[CatalogCategory] ([CatalogCategoryPK])
IF OBJECT_ID(N'FK_ItemCatalogCategory_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemCatalogCategory] ADD CONSTRAINT [FK_ItemCatalogCategory_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemDivision_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemDivision] ADD CONSTRAINT [FK_ItemDivision_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_ItemDivision_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemDivision] ADD CONSTRAINT [FK_ItemDivision_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemInventoryLocation_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryLocation] ADD CONSTRAINT [FK_ItemInventoryLocation_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemInventoryLocation_LocationFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryLocation] ADD CONSTRAINT [FK_ItemInventoryLocation_LocationFK] FOREIGN KEY ([LocationFK]) REFERENCES [dbo].[Location] ([LocationPK])
IF OBJECT_ID(N'FK_ItemInventoryTransaction_InvoiceFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryTransaction] ADD CONSTRAINT [FK_ItemInventoryTransaction_InvoiceFK] FOREIGN KEY ([InvoiceFK]) REFERENCES [dbo].[Invoice] ([InvoicePK])
IF OBJECT_ID(N'FK_ItemInventoryTransaction_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryTransaction] ADD CONSTRAINT [FK_ItemInventoryTransaction_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemInventoryTransaction_ItemInventoryTransactionTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryTransaction] ADD CONSTRAINT [FK_ItemInventoryTransaction_ItemInventoryTransactionTypeFK] FOREIGN KEY ([ItemInventoryTransactionTypeFK]) REFERENCES [dbo].[ItemInventoryTransactionType] ([ItemInventoryTransactionTypePK])
IF OBJECT_ID(N'FK_ItemInventoryTransaction_LocationFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryTransaction] ADD CONSTRAINT [FK_ItemInventoryTransaction_LocationFK] FOREIGN KEY ([LocationFK]) REFERENCES [dbo].[Location] ([LocationPK])
IF OBJECT_ID(N'FK_ItemInventoryTransaction_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryTransaction] ADD CONSTRAINT [FK_ItemInventoryTransaction_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_ItemInventoryWorkSheetItem_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryWorkSheetItem] ADD CONSTRAINT [FK_ItemInventoryWorkSheetItem_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemInventoryWorkSheetItem_ItemInventoryWorkSheetFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryWorkSheetItem] ADD CONSTRAINT [FK_ItemInventoryWorkSheetItem_ItemInventoryWorkSheetFK] FOREIGN KEY ([ItemInventoryWorkSheetFK]) REFERENCES [dbo].[ItemInventoryWorkSheet] ([ItemInventoryWorkSheetPK])
IF OBJECT_ID(N'FK_ItemInventoryWorkSheetItem_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemInventoryWorkSheetItem] ADD CONSTRAINT [FK_ItemInventoryWorkSheetItem_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_ItemKit_ComponentFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemKit] ADD CONSTRAINT [FK_ItemKit_ComponentFK] FOREIGN KEY ([ComponentFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemKit_KitFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemKit] ADD CONSTRAINT [FK_ItemKit_KitFK] FOREIGN KEY ([KitFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemMPSForecast_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemMPSForecast] ADD CONSTRAINT [FK_ItemMPSForecast_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemMPSForecast_ItemMPSTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemMPSForecast] ADD CONSTRAINT [FK_ItemMPSForecast_ItemMPSTypeFK] FOREIGN KEY ([ItemMPSTypeFK]) REFERENCES [dbo].[ItemMPSType] ([ItemMPSTypePK])
IF OBJECT_ID(N'FK_ItemMasterProductionSchedule_CalendarPeriodFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemMasterProductionSchedule] ADD CONSTRAINT [FK_ItemMasterProductionSchedule_CalendarPeriodFK] FOREIGN KEY ([CalendarPeriodFK]) REFERENCES [dbo].[CalendarPeriod] ([CalenderPeriodPK])
IF OBJECT_ID(N'FK_ItemMasterProductionSchedule_FiscalCalendarFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemMasterProductionSchedule] ADD CONSTRAINT [FK_ItemMasterProductionSchedule_FiscalCalendarFK] FOREIGN KEY ([FiscalCalendarFK]) REFERENCES [dbo].[FiscalCalendar] ([FiscalCalendarPK])
IF OBJECT_ID(N'FK_ItemMasterProductionSchedule_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemMasterProductionSchedule] ADD CONSTRAINT [FK_ItemMasterProductionSchedule_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemSerialNumber_CountryFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemSerialNumber] ADD CONSTRAINT [FK_ItemSerialNumber_CountryFK] FOREIGN KEY ([CountryFK]) REFERENCES [dbo].[Country] ([CountryPK])
IF OBJECT_ID(N'FK_ItemSerialNumber_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemSerialNumber] ADD CONSTRAINT [FK_ItemSerialNumber_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_ItemSerialNumber_InvoiceLineFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemSerialNumber] ADD CONSTRAINT [FK_ItemSerialNumber_InvoiceLineFK] FOREIGN KEY ([InvoiceLineFK]) REFERENCES [dbo].[InvoiceLine] ([InvoiceLinePK])
IF OBJECT_ID(N'FK_ItemSerialNumber_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemSerialNumber] ADD CONSTRAINT [FK_ItemSerialNumber_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemSerialNumber_StateFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemSerialNumber] ADD CONSTRAINT [FK_ItemSerialNumber_StateFK] FOREIGN KEY ([StateFK]) REFERENCES [dbo].[State] ([StatePK])
IF OBJECT_ID(N'FK_ItemSubstitution_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemSubstitution] ADD CONSTRAINT [FK_ItemSubstitution_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemSubstitution_SubstituteItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemSubstitution] ADD CONSTRAINT [FK_ItemSubstitution_SubstituteItemFK] FOREIGN KEY ([SubstituteItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemVendor_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemVendor] ADD CONSTRAINT [FK_ItemVendor_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ItemVendor_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[ItemVendor] ADD CONSTRAINT [FK_ItemVendor_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Item_CalculationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_CalculationTypeFK] FOREIGN KEY ([CalculationTypeFK]) REFERENCES [dbo].[CalculationType] ([CalculationTypePK])
IF OBJECT_ID(N'FK_Item_CommodityFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_CommodityFK] FOREIGN KEY ([CommodityFK]) REFERENCES [dbo].[Commodity] ([CommodityPK])
IF OBJECT_ID(N'FK_Item_GeneralLedgerAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_GeneralLedgerAccountFK] FOREIGN KEY ([GeneralLedgerAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_Item_ItemClassFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_ItemClassFK] FOREIGN KEY ([ItemClassFK]) REFERENCES [dbo].[ItemClass] ([ItemClassPK])
IF OBJECT_ID(N'FK_Item_ItemInventoryFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_ItemInventoryFK] FOREIGN KEY ([ItemInventoryFK]) REFERENCES [dbo].[ItemInventory] ([ItemInventoryPK])
IF OBJECT_ID(N'FK_Item_ItemNumberFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_ItemNumberFK] FOREIGN KEY ([ItemNumberFK]) REFERENCES [dbo].[ItemNumber] ([ItemNumberPK])
IF OBJECT_ID(N'FK_Item_ItemPackagingFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_ItemPackagingFK] FOREIGN KEY ([ItemPackagingFK]) REFERENCES [dbo].[ItemPackaging] ([ItemPackagingPK])
IF OBJECT_ID(N'FK_Item_ItemTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_ItemTypeFK] FOREIGN KEY ([ItemTypeFK]) REFERENCES [dbo].[ItemType] ([ItemTypePK])
IF OBJECT_ID(N'FK_Item_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Item_PlannerFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_PlannerFK] FOREIGN KEY ([PlannerFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Item_PriceTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_PriceTypeFK] FOREIGN KEY ([PriceTypeFK]) REFERENCES [dbo].[PriceType] ([PriceTypePK])
IF OBJECT_ID(N'FK_Item_PurchaseGeneralLedgerAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_PurchaseGeneralLedgerAccountFK] FOREIGN KEY ([PurchaseGeneralLedgerAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_Item_ReorderPolicyFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_ReorderPolicyFK] FOREIGN KEY ([ReorderPolicyFK]) REFERENCES [dbo].[ReorderPolicy] ([ReorderPolicyPK])
IF OBJECT_ID(N'FK_Item_UnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[Item] ADD CONSTRAINT [FK_Item_UnitOfMeasureSetFK] FOREIGN KEY ([UnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_Kit_ComponentFK', N'F') IS NULL
ALTER TABLE [dbo].[Kit] ADD CONSTRAINT [FK_Kit_ComponentFK] FOREIGN KEY ([ComponentFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_Kit_InvoiceLineFK', N'F') IS NULL
ALTER TABLE [dbo].[Kit] ADD CONSTRAINT [FK_Kit_InvoiceLineFK] FOREIGN KEY ([InvoiceLineFK]) REFERENCES [dbo].[InvoiceLine] ([InvoiceLinePK])
IF OBJECT_ID(N'FK_Kit_KitFK', N'F') IS NULL
ALTER TABLE [dbo].[Kit] ADD CONSTRAINT [FK_Kit_KitFK] FOREIGN KEY ([KitFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_Kit_KitTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Kit] ADD CONSTRAINT [FK_Kit_KitTypeFK] FOREIGN KEY ([KitTypeFK]) REFERENCES [dbo].[KitType] ([KitTypePK])
IF OBJECT_ID(N'FK_Kit_OriginalComponentFK', N'F') IS NULL
ALTER TABLE [dbo].[Kit] ADD CONSTRAINT [FK_Kit_OriginalComponentFK] FOREIGN KEY ([OriginalComponentFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_Kit_RequestForQuoteLineFK', N'F') IS NULL
ALTER TABLE [dbo].[Kit] ADD CONSTRAINT [FK_Kit_RequestForQuoteLineFK] FOREIGN KEY ([RequestForQuoteLineFK]) REFERENCES [dbo].[RequestForQuoteLine] ([RequestForQuoteLinePK])
IF OBJECT_ID(N'FK_Kit_SalesOrderLineFK', N'F') IS NULL
ALTER TABLE [dbo].[Kit] ADD CONSTRAINT [FK_Kit_SalesOrderLineFK] FOREIGN KEY ([SalesOrderLineFK]) REFERENCES [dbo].[SalesOrderLine] ([SalesOrderLinePK])
IF OBJECT_ID(N'FK_Location_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Location] ADD CONSTRAINT [FK_Location_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Location_LocationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Location] ADD CONSTRAINT [FK_Location_LocationTypeFK] FOREIGN KEY ([LocationTypeFK]) REFERENCES [dbo].[LocationType] ([LocationTypePK])
IF OBJECT_ID(N'FK_Location_SiteFK', N'F') IS NULL
ALTER TABLE [dbo].[Location] ADD CONSTRAINT [FK_Location_SiteFK] FOREIGN KEY ([SiteFK]) REFERENCES [dbo].[Site] ([SitePK])
IF OBJECT_ID(N'FK_LockedFile_FileTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[LockedFile] ADD CONSTRAINT [FK_LockedFile_FileTypeFK] FOREIGN KEY ([FileTypeFK]) REFERENCES [dbo].[LockedFileType] ([LockFileTypePK])
IF OBJECT_ID(N'FK_LockedFile_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[LockedFile] ADD CONSTRAINT [FK_LockedFile_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_LookupTableValue_LookupTableFK', N'F') IS NULL
ALTER TABLE [dbo].[LookupTableValue] ADD CONSTRAINT [FK_LookupTableValue_LookupTableFK] FOREIGN KEY ([LookupTableFK]) REFERENCES [dbo].[LookupTable] ([LookupTablePK])
IF OBJECT_ID(N'FK_LookupTable_CommodityFK', N'F') IS NULL
ALTER TABLE [dbo].[LookupTable] ADD CONSTRAINT [FK_LookupTable_CommodityFK] FOREIGN KEY ([CommodityFK]) REFERENCES [dbo].[Commodity] ([CommodityPK])
IF OBJECT_ID(N'FK_LookupTable_LookupTableTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[LookupTable] ADD CONSTRAINT [FK_LookupTable_LookupTableTypeFK] FOREIGN KEY ([LookupTableTypeFK]) REFERENCES [dbo].[LookupTableType] ([LookupTableTypePK])
IF OBJECT_ID(N'FK_MRPDetail_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[MRPDetail] ADD CONSTRAINT [FK_MRPDetail_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_MRPDetail_MRPFK', N'F') IS NULL
ALTER TABLE [dbo].[MRPDetail] ADD CONSTRAINT [FK_MRPDetail_MRPFK] FOREIGN KEY ([MRPFK]) REFERENCES [dbo].[MRP] ([MRPPK])
IF OBJECT_ID(N'FK_MRPDetail_ParentRouterFK', N'F') IS NULL
ALTER TABLE [dbo].[MRPDetail] ADD CONSTRAINT [FK_MRPDetail_ParentRouterFK] FOREIGN KEY ([ParentRouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_MRPDetail_RouterFK', N'F') IS NULL
ALTER TABLE [dbo].[MRPDetail] ADD CONSTRAINT [FK_MRPDetail_RouterFK] FOREIGN KEY ([RouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_MRPDetail_SalesOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[MRPDetail] ADD CONSTRAINT [FK_MRPDetail_SalesOrderFK] FOREIGN KEY ([SalesOrderFK]) REFERENCES [dbo].[SalesOrder] ([SalesOrderPK])
IF OBJECT_ID(N'FK_MRPDetail_SalesOrderLineFK', N'F') IS NULL
ALTER TABLE [dbo].[MRPDetail] ADD CONSTRAINT [FK_MRPDetail_SalesOrderLineFK] FOREIGN KEY ([SalesOrderLineFK]) REFERENCES [dbo].[SalesOrderLine] ([SalesOrderLinePK])
IF OBJECT_ID(N'FK_MRPDetail_SalesOrderLineLotFK', N'F') IS NULL
ALTER TABLE [dbo].[MRPDetail] ADD CONSTRAINT [FK_MRPDetail_SalesOrderLineLotFK] FOREIGN KEY ([SalesOrderLineLotFK]) REFERENCES [dbo].[SalesOrderLineLot] ([SalesOrderLineLotPK])
IF OBJECT_ID(N'FK_MRPDetail_WorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[MRPDetail] ADD CONSTRAINT [FK_MRPDetail_WorkOrderFK] FOREIGN KEY ([WorkOrderFK]) REFERENCES [dbo].[WorkOrder] ([WorkOrderPK])
IF OBJECT_ID(N'FK_MRPDetail_WorkOrderReleaseFK', N'F') IS NULL
ALTER TABLE [dbo].[MRPDetail] ADD CONSTRAINT [FK_MRPDetail_WorkOrderReleaseFK] FOREIGN KEY ([WorkOrderReleaseFK]) REFERENCES [dbo].[WorkOrderRelease] ([WorkOrderReleasePK])
IF OBJECT_ID(N'FK_MRP_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[MRP] ADD CONSTRAINT [FK_MRP_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_MachineMaintenanceReminder_BeforeTaskDueReminderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceReminder] ADD CONSTRAINT [FK_MachineMaintenanceReminder_BeforeTaskDueReminderFK] FOREIGN KEY ([BeforeTaskDueReminderFK]) REFERENCES [dbo].[ReminderType] ([ReminderTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceReminder_BeforeTaskReminderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceReminder] ADD CONSTRAINT [FK_MachineMaintenanceReminder_BeforeTaskReminderFK] FOREIGN KEY ([BeforeTaskReminderFK]) REFERENCES [dbo].[ReminderType] ([ReminderTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceReminder_TaskDuedReminderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceReminder] ADD CONSTRAINT [FK_MachineMaintenanceReminder_TaskDuedReminderFK] FOREIGN KEY ([TaskDuedReminderFK]) REFERENCES [dbo].[ReminderType] ([ReminderTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceReminder_TaskEndedReminderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceReminder] ADD CONSTRAINT [FK_MachineMaintenanceReminder_TaskEndedReminderFK] FOREIGN KEY ([TaskEndedReminderFK]) REFERENCES [dbo].[ReminderType] ([ReminderTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceReminder_TaskPassedDueReminderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceReminder] ADD CONSTRAINT [FK_MachineMaintenanceReminder_TaskPassedDueReminderFK] FOREIGN KEY ([TaskPassedDueReminderFK]) REFERENCES [dbo].[ReminderType] ([ReminderTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceReminder_TaskStartedReminderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceReminder] ADD CONSTRAINT [FK_MachineMaintenanceReminder_TaskStartedReminderFK] FOREIGN KEY ([TaskStartedReminderFK]) REFERENCES [dbo].[ReminderType] ([ReminderTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceRequiredItem_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceRequiredItem] ADD CONSTRAINT [FK_MachineMaintenanceRequiredItem_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_MachineMaintenanceRequiredItem_MachineMaintenanceScheduleFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceRequiredItem] ADD CONSTRAINT [FK_MachineMaintenanceRequiredItem_MachineMaintenanceScheduleFK] FOREIGN KEY ([MachineMaintenanceScheduleFK]) REFERENCES [dbo].[MachineMaintenanceSchedule] ([MachineMaintenanceSchedulePK])
IF OBJECT_ID(N'FK_MachineMaintenanceRequiredItem_MachineMaintenanceScheduleRequestFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceRequiredItem] ADD CONSTRAINT [FK_MachineMaintenanceRequiredItem_MachineMaintenanceScheduleRequestFK] FOREIGN KEY ([MachineMaintenanceScheduleRequestFK]) REFERENCES [dbo].[MachineMaintenanceScheduleRequest] ([MachineMaintenanceScheduleRequestPK])
IF OBJECT_ID(N'FK_MachineMaintenanceRequiredItem_MachineMaintenanceScheduleWorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceRequiredItem] ADD CONSTRAINT [FK_MachineMaintenanceRequiredItem_MachineMaintenanceScheduleWorkOrderFK] FOREIGN KEY ([MachineMaintenanceScheduleWorkOrderFK]) REFERENCES [dbo].[MachineMaintenanceScheduleWorkOrder] ([MachineMaintenanceScheduleWorkOrderPK])
IF OBJECT_ID(N'FK_MachineMaintenanceRequiredItem_SupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceRequiredItem] ADD CONSTRAINT [FK_MachineMaintenanceRequiredItem_SupplierFK] FOREIGN KEY ([SupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_ContractorFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_ContractorFK] FOREIGN KEY ([ContractorFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_CreatorFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_CreatorFK] FOREIGN KEY ([CreatorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_CycleDueByTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_CycleDueByTypeFK] FOREIGN KEY ([CycleDueByTypeFK]) REFERENCES [dbo].[MachineMaintenanceCycleType] ([MachineMaintenanceCycleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_CycleEstimateDownTimeTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_CycleEstimateDownTimeTypeFK] FOREIGN KEY ([CycleEstimateDownTimeTypeFK]) REFERENCES [dbo].[MachineMaintenanceCycleType] ([MachineMaintenanceCycleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_CycleRepeatTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_CycleRepeatTypeFK] FOREIGN KEY ([CycleRepeatTypeFK]) REFERENCES [dbo].[MachineMaintenanceCycleType] ([MachineMaintenanceCycleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_FailureTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_FailureTypeFK] FOREIGN KEY ([FailureTypeFK]) REFERENCES [dbo].[FailureType] ([FailureTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_InternalWorkerFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_InternalWorkerFK] FOREIGN KEY ([InternalWorkerFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_MachineAvailabilityFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_MachineAvailabilityFK] FOREIGN KEY ([MachineAvailabilityFK]) REFERENCES [dbo].[MachineAvailability] ([MachineAvailabilityPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_MachineMaintenancePriorityFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_MachineMaintenancePriorityFK] FOREIGN KEY ([MachineMaintenancePriorityFK]) REFERENCES [dbo].[MachineMaintenancePriority] ([MachineMaintenancePriorityPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_MachineMaintenanceScheduleRequestStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_MachineMaintenanceScheduleRequestStatusFK] FOREIGN KEY ([MachineMaintenanceScheduleRequestStatusFK]) REFERENCES [dbo].[MachineMaintenanceScheduleRequestStatus] ([MachineMaintenanceScheduleRequestStatusPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_MachineMaintenanceScheduleTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_MachineMaintenanceScheduleTypeFK] FOREIGN KEY ([MachineMaintenanceScheduleTypeFK]) REFERENCES [dbo].[MachineMaintenanceScheduleType] ([MachineMaintenanceScheduleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_MachineMaintenanceScheduleWorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_MachineMaintenanceScheduleWorkOrderFK] FOREIGN KEY ([MachineMaintenanceScheduleWorkOrderFK]) REFERENCES [dbo].[MachineMaintenanceScheduleWorkOrder] ([MachineMaintenanceScheduleWorkOrderPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_ReminderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_ReminderFK] FOREIGN KEY ([ReminderFK]) REFERENCES [dbo].[MachineMaintenanceReminder] ([MachineMaintenanceReminderPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleRequest_SupervisorFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleRequest] ADD CONSTRAINT [FK_MachineMaintenanceScheduleRequest_SupervisorFK] FOREIGN KEY ([SupervisorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleType_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleType] ADD CONSTRAINT [FK_MachineMaintenanceScheduleType_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrderActivity_EmployeeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrderActivity] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrderActivity_EmployeeFK] FOREIGN KEY ([EmployeeFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrderActivity_MachineMaintenanceScheduleWorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrderActivity] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrderActivity_MachineMaintenanceScheduleWorkOrderFK] FOREIGN KEY ([MachineMaintenanceScheduleWorkOrderFK]) REFERENCES [dbo].[MachineMaintenanceScheduleWorkOrder] ([MachineMaintenanceScheduleWorkOrderPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_ContractorFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_ContractorFK] FOREIGN KEY ([ContractorFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_CreatorFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_CreatorFK] FOREIGN KEY ([CreatorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_CycleDueByTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_CycleDueByTypeFK] FOREIGN KEY ([CycleDueByTypeFK]) REFERENCES [dbo].[MachineMaintenanceCycleType] ([MachineMaintenanceCycleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_CycleEstimateDownTimeTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_CycleEstimateDownTimeTypeFK] FOREIGN KEY ([CycleEstimateDownTimeTypeFK]) REFERENCES [dbo].[MachineMaintenanceCycleType] ([MachineMaintenanceCycleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_CycleRepeatTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_CycleRepeatTypeFK] FOREIGN KEY ([CycleRepeatTypeFK]) REFERENCES [dbo].[MachineMaintenanceCycleType] ([MachineMaintenanceCycleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_FailureTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_FailureTypeFK] FOREIGN KEY ([FailureTypeFK]) REFERENCES [dbo].[FailureType] ([FailureTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_InternalWorkerFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_InternalWorkerFK] FOREIGN KEY ([InternalWorkerFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_MachineMaintenancePriorityFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_MachineMaintenancePriorityFK] FOREIGN KEY ([MachineMaintenancePriorityFK]) REFERENCES [dbo].[MachineMaintenancePriority] ([MachineMaintenancePriorityPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleFK] FOREIGN KEY ([MachineMaintenanceScheduleFK]) REFERENCES [dbo].[MachineMaintenanceSchedule] ([MachineMaintenanceSchedulePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleTypeFK] FOREIGN KEY ([MachineMaintenanceScheduleTypeFK]) REFERENCES [dbo].[MachineMaintenanceScheduleType] ([MachineMaintenanceScheduleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleWorkOrderStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_MachineMaintenanceScheduleWorkOrderStatusFK] FOREIGN KEY ([MachineMaintenanceScheduleWorkOrderStatusFK]) REFERENCES [dbo].[MachineMaintenanceScheduleWorkOrderStatus] ([MachineMaintenanceScheduleWorkOrderStatusPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_ReminderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_ReminderFK] FOREIGN KEY ([ReminderFK]) REFERENCES [dbo].[MachineMaintenanceReminder] ([MachineMaintenanceReminderPK])
IF OBJECT_ID(N'FK_MachineMaintenanceScheduleWorkOrder_SupervisorFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceScheduleWorkOrder] ADD CONSTRAINT [FK_MachineMaintenanceScheduleWorkOrder_SupervisorFK] FOREIGN KEY ([SupervisorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_ContractorFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_ContractorFK] FOREIGN KEY ([ContractorFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_CreatorFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_CreatorFK] FOREIGN KEY ([CreatorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_CycleDueByTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_CycleDueByTypeFK] FOREIGN KEY ([CycleDueByTypeFK]) REFERENCES [dbo].[MachineMaintenanceCycleType] ([MachineMaintenanceCycleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_CycleEstimateDownTimeTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_CycleEstimateDownTimeTypeFK] FOREIGN KEY ([CycleEstimateDownTimeTypeFK]) REFERENCES [dbo].[MachineMaintenanceCycleType] ([MachineMaintenanceCycleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_CycleRepeatTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_CycleRepeatTypeFK] FOREIGN KEY ([CycleRepeatTypeFK]) REFERENCES [dbo].[MachineMaintenanceCycleType] ([MachineMaintenanceCycleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_InternalWorkerFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_InternalWorkerFK] FOREIGN KEY ([InternalWorkerFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_MachineMaintenancePriorityFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_MachineMaintenancePriorityFK] FOREIGN KEY ([MachineMaintenancePriorityFK]) REFERENCES [dbo].[MachineMaintenancePriority] ([MachineMaintenancePriorityPK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_MachineMaintenanceScheduleTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_MachineMaintenanceScheduleTypeFK] FOREIGN KEY ([MachineMaintenanceScheduleTypeFK]) REFERENCES [dbo].[MachineMaintenanceScheduleType] ([MachineMaintenanceScheduleTypePK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_ReminderFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_ReminderFK] FOREIGN KEY ([ReminderFK]) REFERENCES [dbo].[MachineMaintenanceReminder] ([MachineMaintenanceReminderPK])
IF OBJECT_ID(N'FK_MachineMaintenanceSchedule_SupervisorFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineMaintenanceSchedule] ADD CONSTRAINT [FK_MachineMaintenanceSchedule_SupervisorFK] FOREIGN KEY ([SupervisorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_MachineSetup_MachineSetupTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineSetup] ADD CONSTRAINT [FK_MachineSetup_MachineSetupTypeFK] FOREIGN KEY ([MachineSetupTypeFK]) REFERENCES [dbo].[MachineSetupType] ([MachineSetupTypePK])
IF OBJECT_ID(N'FK_MachineUsageReading_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineUsageReading] ADD CONSTRAINT [FK_MachineUsageReading_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_MachineUsageReading_MachineUsageReadingTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[MachineUsageReading] ADD CONSTRAINT [FK_MachineUsageReading_MachineUsageReadingTypeFK] FOREIGN KEY ([MachineUsageReadingTypeFK]) REFERENCES [dbo].[MachineUsageReadingType] ([MachineUsageReadingTypePK])
IF OBJECT_ID(N'FK_Machine_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Machine_EmployeeShift1FK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_EmployeeShift1FK] FOREIGN KEY ([EmployeeShift1FK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Machine_EmployeeShift2FK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_EmployeeShift2FK] FOREIGN KEY ([EmployeeShift2FK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Machine_EmployeeShift3FK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_EmployeeShift3FK] FOREIGN KEY ([EmployeeShift3FK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Machine_MachineCategoryFK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_MachineCategoryFK] FOREIGN KEY ([MachineCategoryFK]) REFERENCES [dbo].[MachineCategory] ([MachineCategoryPK])
IF OBJECT_ID(N'FK_Machine_MachineStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_MachineStatusFK] FOREIGN KEY ([MachineStatusFK]) REFERENCES [dbo].[MachineStatus] ([MachineStatusPK])
IF OBJECT_ID(N'FK_Machine_MachineTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_MachineTypeFK] FOREIGN KEY ([MachineTypeFK]) REFERENCES [dbo].[MachineType] ([MachineTypePK])
IF OBJECT_ID(N'FK_Machine_ManufacturerFK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_ManufacturerFK] FOREIGN KEY ([ManufacturerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Machine_SchedulingModeFK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_SchedulingModeFK] FOREIGN KEY ([SchedulingModeFK]) REFERENCES [dbo].[SchedulingMode] ([SchedulingModePK])
IF OBJECT_ID(N'FK_Machine_SiteFK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_SiteFK] FOREIGN KEY ([SiteFK]) REFERENCES [dbo].[Site] ([SitePK])
IF OBJECT_ID(N'FK_Machine_VendorFK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_VendorFK] FOREIGN KEY ([VendorFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Machine_WorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[Machine] ADD CONSTRAINT [FK_Machine_WorkCenterFK] FOREIGN KEY ([WorkCenterFK]) REFERENCES [dbo].[WorkCenter] ([WorkCenterPK])
IF OBJECT_ID(N'FK_ManifestDropLocation_AddressFK', N'F') IS NULL
ALTER TABLE [dbo].[ManifestDropLocation] ADD CONSTRAINT [FK_ManifestDropLocation_AddressFK] FOREIGN KEY ([AddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_ManifestDropLocation_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[ManifestDropLocation] ADD CONSTRAINT [FK_ManifestDropLocation_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_ManifestDropLocation_ManifestFK', N'F') IS NULL
ALTER TABLE [dbo].[ManifestDropLocation] ADD CONSTRAINT [FK_ManifestDropLocation_ManifestFK] FOREIGN KEY ([ManifestFK]) REFERENCES [dbo].[Manifest] ([ManifestPK])
IF OBJECT_ID(N'FK_ManifestLine_InvoiceLineFK', N'F') IS NULL
ALTER TABLE [dbo].[ManifestLine] ADD CONSTRAINT [FK_ManifestLine_InvoiceLineFK] FOREIGN KEY ([InvoiceLineFK]) REFERENCES [dbo].[InvoiceLine] ([InvoiceLinePK])
IF OBJECT_ID(N'FK_ManifestLine_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[ManifestLine] ADD CONSTRAINT [FK_ManifestLine_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_ManifestLine_ManifestFK', N'F') IS NULL
ALTER TABLE [dbo].[ManifestLine] ADD CONSTRAINT [FK_ManifestLine_ManifestFK] FOREIGN KEY ([ManifestFK]) REFERENCES [dbo].[Manifest] ([ManifestPK])
IF OBJECT_ID(N'FK_ManifestLine_UnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[ManifestLine] ADD CONSTRAINT [FK_ManifestLine_UnitOfMeasureSetFK] FOREIGN KEY ([UnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_Manifest_AcceptedByFK', N'F') IS NULL
ALTER TABLE [dbo].[Manifest] ADD CONSTRAINT [FK_Manifest_AcceptedByFK] FOREIGN KEY ([AcceptedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Manifest_BillingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[Manifest] ADD CONSTRAINT [FK_Manifest_BillingAddressFK] FOREIGN KEY ([BillingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_Manifest_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Manifest] ADD CONSTRAINT [FK_Manifest_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Manifest_FreightCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[Manifest] ADD CONSTRAINT [FK_Manifest_FreightCodeFK] FOREIGN KEY ([FreightCodeFK]) REFERENCES [dbo].[FreightCode] ([FreightCodePK])
IF OBJECT_ID(N'FK_Manifest_ManifestStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[Manifest] ADD CONSTRAINT [FK_Manifest_ManifestStatusFK] FOREIGN KEY ([ManifestStatusFK]) REFERENCES [dbo].[ManifestStatus] ([ManifestStatusPK])
IF OBJECT_ID(N'FK_Manifest_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[Manifest] ADD CONSTRAINT [FK_Manifest_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Manifest_ShipViaFK', N'F') IS NULL
ALTER TABLE [dbo].[Manifest] ADD CONSTRAINT [FK_Manifest_ShipViaFK] FOREIGN KEY ([ShipViaFK]) REFERENCES [dbo].[ShipVia] ([ShipViaPK])
IF OBJECT_ID(N'FK_Manifest_ShippingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[Manifest] ADD CONSTRAINT [FK_Manifest_ShippingAddressFK] FOREIGN KEY ([ShippingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_Manifest_VendorFK', N'F') IS NULL
ALTER TABLE [dbo].[Manifest] ADD CONSTRAINT [FK_Manifest_VendorFK] FOREIGN KEY ([VendorFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_ModulePermission_ModuleFK', N'F') IS NULL
ALTER TABLE [dbo].[ModulePermission] ADD CONSTRAINT [FK_ModulePermission_ModuleFK] FOREIGN KEY ([ModuleFK]) REFERENCES [dbo].[Module] ([ModulePK])
IF OBJECT_ID(N'FK_OperationFormulaVariable_DefaultLookupTableFK', N'F') IS NULL
ALTER TABLE [dbo].[OperationFormulaVariable] ADD CONSTRAINT [FK_OperationFormulaVariable_DefaultLookupTableFK] FOREIGN KEY ([DefaultLookupTableFK]) REFERENCES [dbo].[LookupTable] ([LookupTablePK])
IF OBJECT_ID(N'FK_OperationFormulaVariable_LookupTableTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[OperationFormulaVariable] ADD CONSTRAINT [FK_OperationFormulaVariable_LookupTableTypeFK] FOREIGN KEY ([LookupTableTypeFK]) REFERENCES [dbo].[LookupTableType] ([LookupTableTypePK])
IF OBJECT_ID(N'FK_OperationFormulaVariable_OperationFormulaFK', N'F') IS NULL
ALTER TABLE [dbo].[OperationFormulaVariable] ADD CONSTRAINT [FK_OperationFormulaVariable_OperationFormulaFK] FOREIGN KEY ([OperationFormulaFK]) REFERENCES [dbo].[OperationFormula] ([OperationFormulaPK])
IF OBJECT_ID(N'FK_OperationFormulaVariable_OperationFormulaVariableTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[OperationFormulaVariable] ADD CONSTRAINT [FK_OperationFormulaVariable_OperationFormulaVariableTypeFK] FOREIGN KEY ([OperationFormulaVariableTypeFK]) REFERENCES [dbo].[OperationFormulaVariableType] ([OperationFormulaVariableTypePK])
IF OBJECT_ID(N'FK_OperationFormula_OperationFormulaTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[OperationFormula] ADD CONSTRAINT [FK_OperationFormula_OperationFormulaTypeFK] FOREIGN KEY ([OperationFormulaTypeFK]) REFERENCES [dbo].[OperationFormulaType] ([OperationFormulaTypePK])
IF OBJECT_ID(N'FK_OperationOperationRelation_OperationFromFK', N'F') IS NULL
ALTER TABLE [dbo].[OperationOperationRelation] ADD CONSTRAINT [FK_OperationOperationRelation_OperationFromFK] FOREIGN KEY ([OperationFromFK]) REFERENCES [dbo].[Operation] ([OperationPK])
IF OBJECT_ID(N'FK_OperationOperationRelation_OperationToFK', N'F') IS NULL
ALTER TABLE [dbo].[OperationOperationRelation] ADD CONSTRAINT [FK_OperationOperationRelation_OperationToFK] FOREIGN KEY ([OperationToFK]) REFERENCES [dbo].[Operation] ([OperationPK])
IF OBJECT_ID(N'FK_Operation_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Operation] ADD CONSTRAINT [FK_Operation_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Operation_RunFormulaFK', N'F') IS NULL
ALTER TABLE [dbo].[Operation] ADD CONSTRAINT [FK_Operation_RunFormulaFK] FOREIGN KEY ([RunFormulaFK]) REFERENCES [dbo].[OperationFormula] ([OperationFormulaPK])
IF OBJECT_ID(N'FK_Operation_SetupFormulaFK', N'F') IS NULL
ALTER TABLE [dbo].[Operation] ADD CONSTRAINT [FK_Operation_SetupFormulaFK] FOREIGN KEY ([SetupFormulaFK]) REFERENCES [dbo].[OperationFormula] ([OperationFormulaPK])
IF OBJECT_ID(N'FK_Operation_WorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[Operation] ADD CONSTRAINT [FK_Operation_WorkCenterFK] FOREIGN KEY ([WorkCenterFK]) REFERENCES [dbo].[WorkCenter] ([WorkCenterPK])
IF OBJECT_ID(N'FK_Organization_HomeCurrencyCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[Organization] ADD CONSTRAINT [FK_Organization_HomeCurrencyCodeFK] FOREIGN KEY ([HomeCurrencyCodeFK]) REFERENCES [dbo].[CurrencyCode] ([CurrencyCodePK])
IF OBJECT_ID(N'FK_PartyBuyer_BuyerFK', N'F') IS NULL
ALTER TABLE [dbo].[PartyBuyer] ADD CONSTRAINT [FK_PartyBuyer_BuyerFK] FOREIGN KEY ([BuyerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PartyBuyer_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[PartyBuyer] ADD CONSTRAINT [FK_PartyBuyer_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PartyCustomerGroup_CustomerGroupFK', N'F') IS NULL
ALTER TABLE [dbo].[PartyCustomerGroup] ADD CONSTRAINT [FK_PartyCustomerGroup_CustomerGroupFK] FOREIGN KEY ([CustomerGroupFK]) REFERENCES [dbo].[CustomerGroup] ([CustomerGroupPK])
IF OBJECT_ID(N'FK_PartyCustomerGroup_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[PartyCustomerGroup] ADD CONSTRAINT [FK_PartyCustomerGroup_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PartyDivision_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[PartyDivision] ADD CONSTRAINT [FK_PartyDivision_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_PartyDivision_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[PartyDivision] ADD CONSTRAINT [FK_PartyDivision_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PartySalesperson_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[PartySalesperson] ADD CONSTRAINT [FK_PartySalesperson_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PartySalesperson_SalespersonFK', N'F') IS NULL
ALTER TABLE [dbo].[PartySalesperson] ADD CONSTRAINT [FK_PartySalesperson_SalespersonFK] FOREIGN KEY ([SalespersonFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PartySupplier_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[PartySupplier] ADD CONSTRAINT [FK_PartySupplier_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PartySupplier_QualityLevelFK', N'F') IS NULL
ALTER TABLE [dbo].[PartySupplier] ADD CONSTRAINT [FK_PartySupplier_QualityLevelFK] FOREIGN KEY ([QualityLevelFK]) REFERENCES [dbo].[QualityLevel] ([QualityLevelPK])
IF OBJECT_ID(N'FK_PartySupplier_SupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[PartySupplier] ADD CONSTRAINT [FK_PartySupplier_SupplierFK] FOREIGN KEY ([SupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Party_CurrencyCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_CurrencyCodeFK] FOREIGN KEY ([CurrencyCodeFK]) REFERENCES [dbo].[CurrencyCode] ([CurrencyCodePK])
IF OBJECT_ID(N'FK_Party_DiscountFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_DiscountFK] FOREIGN KEY ([DiscountFK]) REFERENCES [dbo].[Discount] ([DiscountPK])
IF OBJECT_ID(N'FK_Party_EstimatorFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_EstimatorFK] FOREIGN KEY ([EstimatorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Party_HardwareCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_HardwareCertificationFK] FOREIGN KEY ([HardwareCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_Party_MaterialCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_MaterialCertificationFK] FOREIGN KEY ([MaterialCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_Party_OrganizationFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_OrganizationFK] FOREIGN KEY ([OrganizationFK]) REFERENCES [dbo].[Organization] ([OrganizationPK])
IF OBJECT_ID(N'FK_Party_OutsideProcessingCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_OutsideProcessingCertificationFK] FOREIGN KEY ([OutsideProcessingCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_Party_PaymentMethodFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_PaymentMethodFK] FOREIGN KEY ([PaymentMethodFK]) REFERENCES [dbo].[PaymentMethod] ([PaymentMethodPK])
IF OBJECT_ID(N'FK_Party_QualityLevelFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_QualityLevelFK] FOREIGN KEY ([QualityLevelFK]) REFERENCES [dbo].[QualityLevel] ([QualityLevelPK])
IF OBJECT_ID(N'FK_Party_ShipViaFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_ShipViaFK] FOREIGN KEY ([ShipViaFK]) REFERENCES [dbo].[ShipVia] ([ShipViaPK])
IF OBJECT_ID(N'FK_Party_TermFK', N'F') IS NULL
ALTER TABLE [dbo].[Party] ADD CONSTRAINT [FK_Party_TermFK] FOREIGN KEY ([TermFK]) REFERENCES [dbo].[Term] ([TermPK])
IF OBJECT_ID(N'FK_PayPeriod_PayrollCycleFK', N'F') IS NULL
ALTER TABLE [dbo].[PayPeriod] ADD CONSTRAINT [FK_PayPeriod_PayrollCycleFK] FOREIGN KEY ([PayrollCycleFK]) REFERENCES [dbo].[PayrollCycle] ([PayrollCyclePK])
IF OBJECT_ID(N'FK_PaymentMethod_GeneralLedgerAccountTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[PaymentMethod] ADD CONSTRAINT [FK_PaymentMethod_GeneralLedgerAccountTypeFK] FOREIGN KEY ([GeneralLedgerAccountTypeFK]) REFERENCES [dbo].[GeneralLedgerAccountType] ([GeneralLedgerAccountTypePK])
IF OBJECT_ID(N'FK_PickListGroup_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[PickListGroup] ADD CONSTRAINT [FK_PickListGroup_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_PickListGroup_ProjectFK', N'F') IS NULL
ALTER TABLE [dbo].[PickListGroup] ADD CONSTRAINT [FK_PickListGroup_ProjectFK] FOREIGN KEY ([ProjectFK]) REFERENCES [dbo].[Project] ([ProjectPK])
IF OBJECT_ID(N'FK_PickListItem_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[PickListItem] ADD CONSTRAINT [FK_PickListItem_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_PickListItem_PickListFK', N'F') IS NULL
ALTER TABLE [dbo].[PickListItem] ADD CONSTRAINT [FK_PickListItem_PickListFK] FOREIGN KEY ([PickListFK]) REFERENCES [dbo].[PickList] ([PickListPK])
IF OBJECT_ID(N'FK_PickList_AddressFK', N'F') IS NULL
ALTER TABLE [dbo].[PickList] ADD CONSTRAINT [FK_PickList_AddressFK] FOREIGN KEY ([AddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_PickList_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[PickList] ADD CONSTRAINT [FK_PickList_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PickList_EmployeeFK', N'F') IS NULL
ALTER TABLE [dbo].[PickList] ADD CONSTRAINT [FK_PickList_EmployeeFK] FOREIGN KEY ([EmployeeFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_PickList_PickListGroupFK', N'F') IS NULL
ALTER TABLE [dbo].[PickList] ADD CONSTRAINT [FK_PickList_PickListGroupFK] FOREIGN KEY ([PickListGroupFK]) REFERENCES [dbo].[PickListGroup] ([PickListGroupPK])
IF OBJECT_ID(N'FK_PickList_SalesOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[PickList] ADD CONSTRAINT [FK_PickList_SalesOrderFK] FOREIGN KEY ([SalesOrderFK]) REFERENCES [dbo].[SalesOrder] ([SalesOrderPK])
IF OBJECT_ID(N'FK_PickList_WorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[PickList] ADD CONSTRAINT [FK_PickList_WorkOrderFK] FOREIGN KEY ([WorkOrderFK]) REFERENCES [dbo].[WorkOrder] ([WorkOrderPK])
IF OBJECT_ID(N'FK_Project_CreatedByFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_CreatedByFK] FOREIGN KEY ([CreatedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Project_DepartmentFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_DepartmentFK] FOREIGN KEY ([DepartmentFK]) REFERENCES [dbo].[Department] ([DepartmentPK])
IF OBJECT_ID(N'FK_Project_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Project_EstimatorFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_EstimatorFK] FOREIGN KEY ([EstimatorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Project_MaterialSourceFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_MaterialSourceFK] FOREIGN KEY ([MaterialSourceFK]) REFERENCES [dbo].[MaterialSource] ([MaterialSourcePK])
IF OBJECT_ID(N'FK_Project_MaterialsVerifiedByFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_MaterialsVerifiedByFK] FOREIGN KEY ([MaterialsVerifiedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Project_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Project_ProjectItemClassFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_ProjectItemClassFK] FOREIGN KEY ([ProjectItemClassFK]) REFERENCES [dbo].[ItemClass] ([ItemClassPK])
IF OBJECT_ID(N'FK_Project_ProjectStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_ProjectStatusFK] FOREIGN KEY ([ProjectStatusFK]) REFERENCES [dbo].[ProjectStatus] ([ProjectStatusPK])
IF OBJECT_ID(N'FK_Project_StateFK', N'F') IS NULL
ALTER TABLE [dbo].[Project] ADD CONSTRAINT [FK_Project_StateFK] FOREIGN KEY ([StateFK]) REFERENCES [dbo].[State] ([StatePK])
IF OBJECT_ID(N'FK_PurchaseOrderLineRequirement_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderLineRequirement] ADD CONSTRAINT [FK_PurchaseOrderLineRequirement_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_PurchaseOrderLineRequirement_PurchaseOrderLineFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderLineRequirement] ADD CONSTRAINT [FK_PurchaseOrderLineRequirement_PurchaseOrderLineFK] FOREIGN KEY ([PurchaseOrderLineFK]) REFERENCES [dbo].[PurchaseOrderLine] ([PurchaseOrderLinePK])
IF OBJECT_ID(N'FK_PurchaseOrderLineRequirement_WorkOrderAssemblyFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderLineRequirement] ADD CONSTRAINT [FK_PurchaseOrderLineRequirement_WorkOrderAssemblyFK] FOREIGN KEY ([WorkOrderAssemblyFK]) REFERENCES [dbo].[WorkOrderAssembly] ([WorkOrderAssemblyPK])
IF OBJECT_ID(N'FK_PurchaseOrderLine_GeneralLedgerAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderLine] ADD CONSTRAINT [FK_PurchaseOrderLine_GeneralLedgerAccountFK] FOREIGN KEY ([GeneralLedgerAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_PurchaseOrderLine_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderLine] ADD CONSTRAINT [FK_PurchaseOrderLine_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_PurchaseOrderLine_PurchaseOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderLine] ADD CONSTRAINT [FK_PurchaseOrderLine_PurchaseOrderFK] FOREIGN KEY ([PurchaseOrderFK]) REFERENCES [dbo].[PurchaseOrder] ([PurchaseOrderPK])
IF OBJECT_ID(N'FK_PurchaseOrderLine_PurchaseOrderLineStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderLine] ADD CONSTRAINT [FK_PurchaseOrderLine_PurchaseOrderLineStatusFK] FOREIGN KEY ([PurchaseOrderLineStatusFK]) REFERENCES [dbo].[PurchaseOrderLineStatus] ([PurchaseOrderLineStatusPK])
IF OBJECT_ID(N'FK_PurchaseOrderLine_UnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderLine] ADD CONSTRAINT [FK_PurchaseOrderLine_UnitOfMeasureSetFK] FOREIGN KEY ([UnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLineRequirement_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLineRequirement] ADD CONSTRAINT [FK_PurchaseOrderReceivingLineRequirement_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLineRequirement_PurchaseOrderLineRequirementFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLineRequirement] ADD CONSTRAINT [FK_PurchaseOrderReceivingLineRequirement_PurchaseOrderLineRequirementFK] FOREIGN KEY ([PurchaseOrderLineRequirementFK]) REFERENCES [dbo].[PurchaseOrderLineRequirement] ([PurchaseOrderLineRequirementPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLineRequirement_PurchaseOrderReceivingLineFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLineRequirement] ADD CONSTRAINT [FK_PurchaseOrderReceivingLineRequirement_PurchaseOrderReceivingLineFK] FOREIGN KEY ([PurchaseOrderReceivingLineFK]) REFERENCES [dbo].[PurchaseOrderReceivingLine] ([PurchaseOrderReceivingLinePK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLine_GeneralLedgerAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLine] ADD CONSTRAINT [FK_PurchaseOrderReceivingLine_GeneralLedgerAccountFK] FOREIGN KEY ([GeneralLedgerAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLine_InspectorFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLine] ADD CONSTRAINT [FK_PurchaseOrderReceivingLine_InspectorFK] FOREIGN KEY ([InspectorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLine_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLine] ADD CONSTRAINT [FK_PurchaseOrderReceivingLine_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLine_ItemInventoryLocationFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLine] ADD CONSTRAINT [FK_PurchaseOrderReceivingLine_ItemInventoryLocationFK] FOREIGN KEY ([ItemInventoryLocationFK]) REFERENCES [dbo].[ItemInventoryLocation] ([ItemInventoryLocationPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLine_PurchaseOrderLineFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLine] ADD CONSTRAINT [FK_PurchaseOrderReceivingLine_PurchaseOrderLineFK] FOREIGN KEY ([PurchaseOrderLineFK]) REFERENCES [dbo].[PurchaseOrderLine] ([PurchaseOrderLinePK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLine_PurchaseOrderReceivingFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLine] ADD CONSTRAINT [FK_PurchaseOrderReceivingLine_PurchaseOrderReceivingFK] FOREIGN KEY ([PurchaseOrderReceivingFK]) REFERENCES [dbo].[PurchaseOrderReceiving] ([PurchaseOrderReceivingPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLine_PurchaseOrderReceivingLineStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLine] ADD CONSTRAINT [FK_PurchaseOrderReceivingLine_PurchaseOrderReceivingLineStatusFK] FOREIGN KEY ([PurchaseOrderReceivingLineStatusFK]) REFERENCES [dbo].[PurchaseOrderReceivingLineStatus] ([PurchaseOrderReceivingLineStatusPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceivingLine_UnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceivingLine] ADD CONSTRAINT [FK_PurchaseOrderReceivingLine_UnitOfMeasureSetFK] FOREIGN KEY ([UnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceiving_BillingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceiving] ADD CONSTRAINT [FK_PurchaseOrderReceiving_BillingAddressFK] FOREIGN KEY ([BillingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceiving_CurrencyCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceiving] ADD CONSTRAINT [FK_PurchaseOrderReceiving_CurrencyCodeFK] FOREIGN KEY ([CurrencyCodeFK]) REFERENCES [dbo].[CurrencyCode] ([CurrencyCodePK])
IF OBJECT_ID(N'FK_PurchaseOrderReceiving_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceiving] ADD CONSTRAINT [FK_PurchaseOrderReceiving_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceiving_PurchaseOrderReceivingStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceiving] ADD CONSTRAINT [FK_PurchaseOrderReceiving_PurchaseOrderReceivingStatusFK] FOREIGN KEY ([PurchaseOrderReceivingStatusFK]) REFERENCES [dbo].[PurchaseOrderReceivingStatus] ([PurchaseOrderReceivingStatusPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceiving_SupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceiving] ADD CONSTRAINT [FK_PurchaseOrderReceiving_SupplierFK] FOREIGN KEY ([SupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PurchaseOrderReceiving_TermFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderReceiving] ADD CONSTRAINT [FK_PurchaseOrderReceiving_TermFK] FOREIGN KEY ([TermFK]) REFERENCES [dbo].[Term] ([TermPK])
IF OBJECT_ID(N'FK_PurchaseOrderRequest_ApprovedByFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderRequest] ADD CONSTRAINT [FK_PurchaseOrderRequest_ApprovedByFK] FOREIGN KEY ([ApprovedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_PurchaseOrderRequest_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderRequest] ADD CONSTRAINT [FK_PurchaseOrderRequest_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_PurchaseOrderRequest_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderRequest] ADD CONSTRAINT [FK_PurchaseOrderRequest_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_PurchaseOrderRequest_RequestedByFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderRequest] ADD CONSTRAINT [FK_PurchaseOrderRequest_RequestedByFK] FOREIGN KEY ([RequestedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_PurchaseOrderRequest_StatusFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderRequest] ADD CONSTRAINT [FK_PurchaseOrderRequest_StatusFK] FOREIGN KEY ([StatusFK]) REFERENCES [dbo].[PurchaseOrderRequestStatus] ([PurchaseOrderRequestStatusPK])
IF OBJECT_ID(N'FK_PurchaseOrderSupplier_ContactFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderSupplier] ADD CONSTRAINT [FK_PurchaseOrderSupplier_ContactFK] FOREIGN KEY ([ContactFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PurchaseOrderSupplier_PurchaseOrderBidStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderSupplier] ADD CONSTRAINT [FK_PurchaseOrderSupplier_PurchaseOrderBidStatusFK] FOREIGN KEY ([PurchaseOrderBidStatusFK]) REFERENCES [dbo].[PurchaseOrderBidStatus] ([PurchaseOrderBidStatusPK])
IF OBJECT_ID(N'FK_PurchaseOrderSupplier_PurchaseOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderSupplier] ADD CONSTRAINT [FK_PurchaseOrderSupplier_PurchaseOrderFK] FOREIGN KEY ([PurchaseOrderFK]) REFERENCES [dbo].[PurchaseOrder] ([PurchaseOrderPK])
IF OBJECT_ID(N'FK_PurchaseOrderSupplier_SupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrderSupplier] ADD CONSTRAINT [FK_PurchaseOrderSupplier_SupplierFK] FOREIGN KEY ([SupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PurchaseOrder_BillingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_BillingAddressFK] FOREIGN KEY ([BillingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_PurchaseOrder_ConfirmingStatementFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_ConfirmingStatementFK] FOREIGN KEY ([ConfirmingStatementFK]) REFERENCES [dbo].[ConfirmingStatement] ([ConfirmingStatementPK])
IF OBJECT_ID(N'FK_PurchaseOrder_CurrencyCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_CurrencyCodeFK] FOREIGN KEY ([CurrencyCodeFK]) REFERENCES [dbo].[CurrencyCode] ([CurrencyCodePK])
IF OBJECT_ID(N'FK_PurchaseOrder_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PurchaseOrder_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_PurchaseOrder_FreightCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_FreightCodeFK] FOREIGN KEY ([FreightCodeFK]) REFERENCES [dbo].[FreightCode] ([FreightCodePK])
IF OBJECT_ID(N'FK_PurchaseOrder_OrderByFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_OrderByFK] FOREIGN KEY ([OrderByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_PurchaseOrder_PurchaseOrderStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_PurchaseOrderStatusFK] FOREIGN KEY ([PurchaseOrderStatusFK]) REFERENCES [dbo].[PurchaseOrderStatus] ([PurchaseOrderStatusPK])
IF OBJECT_ID(N'FK_PurchaseOrder_RequisitionerFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_RequisitionerFK] FOREIGN KEY ([RequisitionerFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_PurchaseOrder_SalesPersonFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_SalesPersonFK] FOREIGN KEY ([SalesPersonFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PurchaseOrder_ShipViaFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_ShipViaFK] FOREIGN KEY ([ShipViaFK]) REFERENCES [dbo].[ShipVia] ([ShipViaPK])
IF OBJECT_ID(N'FK_PurchaseOrder_ShippingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_ShippingAddressFK] FOREIGN KEY ([ShippingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_PurchaseOrder_SupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_SupplierFK] FOREIGN KEY ([SupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PurchaseOrder_TermFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseOrder] ADD CONSTRAINT [FK_PurchaseOrder_TermFK] FOREIGN KEY ([TermFK]) REFERENCES [dbo].[Term] ([TermPK])
IF OBJECT_ID(N'FK_PurchaseRFQLine_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQLine] ADD CONSTRAINT [FK_PurchaseRFQLine_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_PurchaseRFQLine_PurchaseRFQFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQLine] ADD CONSTRAINT [FK_PurchaseRFQLine_PurchaseRFQFK] FOREIGN KEY ([PurchaseRFQFK]) REFERENCES [dbo].[PurchaseRFQ] ([PurchaseRFQPK])
IF OBJECT_ID(N'FK_PurchaseRFQSupplierLine_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQSupplierLine] ADD CONSTRAINT [FK_PurchaseRFQSupplierLine_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_PurchaseRFQSupplierLine_PurchaseRFQSupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQSupplierLine] ADD CONSTRAINT [FK_PurchaseRFQSupplierLine_PurchaseRFQSupplierFK] FOREIGN KEY ([PurchaseRFQSupplierFK]) REFERENCES [dbo].[PurchaseRFQSupplier] ([PurchaseRFQSupplierPK])
IF OBJECT_ID(N'FK_PurchaseRFQSupplier_ContactFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQSupplier] ADD CONSTRAINT [FK_PurchaseRFQSupplier_ContactFK] FOREIGN KEY ([ContactFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PurchaseRFQSupplier_PurchaseOrderBidStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQSupplier] ADD CONSTRAINT [FK_PurchaseRFQSupplier_PurchaseOrderBidStatusFK] FOREIGN KEY ([PurchaseOrderBidStatusFK]) REFERENCES [dbo].[PurchaseOrderBidStatus] ([PurchaseOrderBidStatusPK])
IF OBJECT_ID(N'FK_PurchaseRFQSupplier_SupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQSupplier] ADD CONSTRAINT [FK_PurchaseRFQSupplier_SupplierFK] FOREIGN KEY ([SupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PurchaseRFQ_AwardedToSupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQ] ADD CONSTRAINT [FK_PurchaseRFQ_AwardedToSupplierFK] FOREIGN KEY ([AwardedToSupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_PurchaseRFQ_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQ] ADD CONSTRAINT [FK_PurchaseRFQ_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_PurchaseRFQ_OrderBYFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQ] ADD CONSTRAINT [FK_PurchaseRFQ_OrderBYFK] FOREIGN KEY ([OrderBYFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_PurchaseRFQ_PurchaseRFQStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[PurchaseRFQ] ADD CONSTRAINT [FK_PurchaseRFQ_PurchaseRFQStatusFK] FOREIGN KEY ([PurchaseRFQStatusFK]) REFERENCES [dbo].[PurchaseRFQStatus] ([PurchaseRFQStatusPK])
IF OBJECT_ID(N'FK_QualityControl_ApprovedByFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_ApprovedByFK] FOREIGN KEY ([ApprovedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_QualityControl_AssignedEmployeeFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_AssignedEmployeeFK] FOREIGN KEY ([AssignedEmployeeFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_QualityControl_CorrectiveActionApprovedByFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_CorrectiveActionApprovedByFK] FOREIGN KEY ([CorrectiveActionApprovedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_QualityControl_CorrectiveActionTypeOneFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_CorrectiveActionTypeOneFK] FOREIGN KEY ([CorrectiveActionTypeOneFK]) REFERENCES [dbo].[CorrectiveActionType] ([CorrectiveActionTypePK])
IF OBJECT_ID(N'FK_QualityControl_CorrectiveActionTypeThreeFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_CorrectiveActionTypeThreeFK] FOREIGN KEY ([CorrectiveActionTypeThreeFK]) REFERENCES [dbo].[CorrectiveActionType] ([CorrectiveActionTypePK])
IF OBJECT_ID(N'FK_QualityControl_CorrectiveActionTypeTwoFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_CorrectiveActionTypeTwoFK] FOREIGN KEY ([CorrectiveActionTypeTwoFK]) REFERENCES [dbo].[CorrectiveActionType] ([CorrectiveActionTypePK])
IF OBJECT_ID(N'FK_QualityControl_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_QualityControl_CustomerInspectedByFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_CustomerInspectedByFK] FOREIGN KEY ([CustomerInspectedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_QualityControl_CustomerRejectionTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_CustomerRejectionTypeFK] FOREIGN KEY ([CustomerRejectionTypeFK]) REFERENCES [dbo].[RejectionType] ([RejectionTypePK])
IF OBJECT_ID(N'FK_QualityControl_CustomerResponsiblePartyFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_CustomerResponsiblePartyFK] FOREIGN KEY ([CustomerResponsiblePartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_QualityControl_CustomerWorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_CustomerWorkCenterFK] FOREIGN KEY ([CustomerWorkCenterFK]) REFERENCES [dbo].[WorkCenter] ([WorkCenterPK])
IF OBJECT_ID(N'FK_QualityControl_DispositionTypeOneFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_DispositionTypeOneFK] FOREIGN KEY ([DispositionTypeOneFK]) REFERENCES [dbo].[DispositionType] ([DispositionTypePK])
IF OBJECT_ID(N'FK_QualityControl_DispositionTypeThreeFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_DispositionTypeThreeFK] FOREIGN KEY ([DispositionTypeThreeFK]) REFERENCES [dbo].[DispositionType] ([DispositionTypePK])
IF OBJECT_ID(N'FK_QualityControl_DispositionTypeTwoFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_DispositionTypeTwoFK] FOREIGN KEY ([DispositionTypeTwoFK]) REFERENCES [dbo].[DispositionType] ([DispositionTypePK])
IF OBJECT_ID(N'FK_QualityControl_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_QualityControl_FailureTypeOneFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_FailureTypeOneFK] FOREIGN KEY ([FailureTypeOneFK]) REFERENCES [dbo].[FailureType] ([FailureTypePK])
IF OBJECT_ID(N'FK_QualityControl_FailureTypeThreeFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_FailureTypeThreeFK] FOREIGN KEY ([FailureTypeThreeFK]) REFERENCES [dbo].[FailureType] ([FailureTypePK])
IF OBJECT_ID(N'FK_QualityControl_FailureTypeTwoFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_FailureTypeTwoFK] FOREIGN KEY ([FailureTypeTwoFK]) REFERENCES [dbo].[FailureType] ([FailureTypePK])
IF OBJECT_ID(N'FK_QualityControl_InspectedByFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_InspectedByFK] FOREIGN KEY ([InspectedByFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_QualityControl_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_QualityControl_PurchaseOrderReceivingFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_PurchaseOrderReceivingFK] FOREIGN KEY ([PurchaseOrderReceivingFK]) REFERENCES [dbo].[PurchaseOrderReceiving] ([PurchaseOrderReceivingPK])
IF OBJECT_ID(N'FK_QualityControl_PurchaseOrderReceivingLineFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_PurchaseOrderReceivingLineFK] FOREIGN KEY ([PurchaseOrderReceivingLineFK]) REFERENCES [dbo].[PurchaseOrderReceivingLine] ([PurchaseOrderReceivingLinePK])
IF OBJECT_ID(N'FK_QualityControl_QualityControlStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_QualityControlStatusFK] FOREIGN KEY ([QualityControlStatusFK]) REFERENCES [dbo].[QualityControlStatus] ([QualityControlStatusPK])
IF OBJECT_ID(N'FK_QualityControl_RejectionTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_RejectionTypeFK] FOREIGN KEY ([RejectionTypeFK]) REFERENCES [dbo].[RejectionType] ([RejectionTypePK])
IF OBJECT_ID(N'FK_QualityControl_ResponsiblePartyFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_ResponsiblePartyFK] FOREIGN KEY ([ResponsiblePartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_QualityControl_RouterFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_RouterFK] FOREIGN KEY ([RouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_QualityControl_SalesOrderLineFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_SalesOrderLineFK] FOREIGN KEY ([SalesOrderLineFK]) REFERENCES [dbo].[SalesOrderLine] ([SalesOrderLinePK])
IF OBJECT_ID(N'FK_QualityControl_VendorFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_VendorFK] FOREIGN KEY ([VendorFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_QualityControl_WorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_WorkCenterFK] FOREIGN KEY ([WorkCenterFK]) REFERENCES [dbo].[WorkCenter] ([WorkCenterPK])
IF OBJECT_ID(N'FK_QualityControl_WorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[QualityControl] ADD CONSTRAINT [FK_QualityControl_WorkOrderFK] FOREIGN KEY ([WorkOrderFK]) REFERENCES [dbo].[WorkOrder] ([WorkOrderPK])
IF OBJECT_ID(N'FK_QuoteAssemblyFormulaVariable_OperationFormulaVariableFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssemblyFormulaVariable] ADD CONSTRAINT [FK_QuoteAssemblyFormulaVariable_OperationFormulaVariableFK] FOREIGN KEY ([OperationFormulaVariableFK]) REFERENCES [dbo].[OperationFormulaVariable] ([OperationFormulaVariablePK])
IF OBJECT_ID(N'FK_QuoteAssemblyFormulaVariable_QuoteAssemblyFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssemblyFormulaVariable] ADD CONSTRAINT [FK_QuoteAssemblyFormulaVariable_QuoteAssemblyFK] FOREIGN KEY ([QuoteAssemblyFK]) REFERENCES [dbo].[QuoteAssembly] ([QuoteAssemblyPK])
IF OBJECT_ID(N'FK_QuoteAssemblyFormulaVariable_VariableLookupTableFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssemblyFormulaVariable] ADD CONSTRAINT [FK_QuoteAssemblyFormulaVariable_VariableLookupTableFK] FOREIGN KEY ([VariableLookupTableFK]) REFERENCES [dbo].[LookupTable] ([LookupTablePK])
IF OBJECT_ID(N'FK_QuoteAssemblyMachine_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssemblyMachine] ADD CONSTRAINT [FK_QuoteAssemblyMachine_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_QuoteAssemblyMachine_QuoteAssemblyFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssemblyMachine] ADD CONSTRAINT [FK_QuoteAssemblyMachine_QuoteAssemblyFK] FOREIGN KEY ([QuoteAssemblyFK]) REFERENCES [dbo].[QuoteAssembly] ([QuoteAssemblyPK])
IF OBJECT_ID(N'FK_QuoteAssembly_CalculationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_CalculationTypeFK] FOREIGN KEY ([CalculationTypeFK]) REFERENCES [dbo].[CalculationType] ([CalculationTypePK])
IF OBJECT_ID(N'FK_QuoteAssembly_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_QuoteAssembly_ItemQuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_ItemQuoteFK] FOREIGN KEY ([ItemQuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_QuoteAssembly_OperationFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_OperationFK] FOREIGN KEY ([OperationFK]) REFERENCES [dbo].[Operation] ([OperationPK])
IF OBJECT_ID(N'FK_QuoteAssembly_ParentQuoteAssemblyFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_ParentQuoteAssemblyFK] FOREIGN KEY ([ParentQuoteAssemblyFK]) REFERENCES [dbo].[QuoteAssembly] ([QuoteAssemblyPK])
IF OBJECT_ID(N'FK_QuoteAssembly_ParentQuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_ParentQuoteFK] FOREIGN KEY ([ParentQuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_QuoteAssembly_PartyFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_PartyFK] FOREIGN KEY ([PartyFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_QuoteAssembly_QuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_QuoteFK] FOREIGN KEY ([QuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_QuoteAssembly_RequestForQuoteLineFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_RequestForQuoteLineFK] FOREIGN KEY ([RequestForQuoteLineFK]) REFERENCES [dbo].[RequestForQuoteLine] ([RequestForQuoteLinePK])
IF OBJECT_ID(N'FK_QuoteAssembly_RunFormulaFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_RunFormulaFK] FOREIGN KEY ([RunFormulaFK]) REFERENCES [dbo].[OperationFormula] ([OperationFormulaPK])
IF OBJECT_ID(N'FK_QuoteAssembly_SetupFormulaFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_SetupFormulaFK] FOREIGN KEY ([SetupFormulaFK]) REFERENCES [dbo].[OperationFormula] ([OperationFormulaPK])
IF OBJECT_ID(N'FK_QuoteAssembly_UnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteAssembly] ADD CONSTRAINT [FK_QuoteAssembly_UnitOfMeasureSetFK] FOREIGN KEY ([UnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_QuoteBuyer_BuyerFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteBuyer] ADD CONSTRAINT [FK_QuoteBuyer_BuyerFK] FOREIGN KEY ([BuyerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_QuoteBuyer_QuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteBuyer] ADD CONSTRAINT [FK_QuoteBuyer_QuoteFK] FOREIGN KEY ([QuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_QuoteQuantity_QuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteQuantity] ADD CONSTRAINT [FK_QuoteQuantity_QuoteFK] FOREIGN KEY ([QuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_QuoteSalesperson_QuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteSalesperson] ADD CONSTRAINT [FK_QuoteSalesperson_QuoteFK] FOREIGN KEY ([QuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_QuoteSalesperson_SalespersonFK', N'F') IS NULL
ALTER TABLE [dbo].[QuoteSalesperson] ADD CONSTRAINT [FK_QuoteSalesperson_SalespersonFK] FOREIGN KEY ([SalespersonFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Quote_CurrencyCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[Quote] ADD CONSTRAINT [FK_Quote_CurrencyCodeFK] FOREIGN KEY ([CurrencyCodeFK]) REFERENCES [dbo].[CurrencyCode] ([CurrencyCodePK])
IF OBJECT_ID(N'FK_Quote_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[Quote] ADD CONSTRAINT [FK_Quote_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Quote_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Quote] ADD CONSTRAINT [FK_Quote_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Quote_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[Quote] ADD CONSTRAINT [FK_Quote_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_Quote_OverheadRateTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Quote] ADD CONSTRAINT [FK_Quote_OverheadRateTypeFK] FOREIGN KEY ([OverheadRateTypeFK]) REFERENCES [dbo].[OverheadRateType] ([OverheadRateTypePK])
IF OBJECT_ID(N'FK_Quote_QuoteStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[Quote] ADD CONSTRAINT [FK_Quote_QuoteStatusFK] FOREIGN KEY ([QuoteStatusFK]) REFERENCES [dbo].[QuoteStatus] ([QuoteStatusPK])
IF OBJECT_ID(N'FK_Quote_SalespersonFK', N'F') IS NULL
ALTER TABLE [dbo].[Quote] ADD CONSTRAINT [FK_Quote_SalespersonFK] FOREIGN KEY ([SalespersonFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Quote_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[Quote] ADD CONSTRAINT [FK_Quote_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Region_CountryFK', N'F') IS NULL
ALTER TABLE [dbo].[Region] ADD CONSTRAINT [FK_Region_CountryFK] FOREIGN KEY ([CountryFK]) REFERENCES [dbo].[Country] ([CountryPK])
IF OBJECT_ID(N'FK_ReportDivisionUser_ReportDivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[ReportDivisionUser] ADD CONSTRAINT [FK_ReportDivisionUser_ReportDivisionFK] FOREIGN KEY ([ReportDivisionFK]) REFERENCES [dbo].[ReportDivision] ([ReportDivisionPK])
IF OBJECT_ID(N'FK_ReportDivisionUser_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[ReportDivisionUser] ADD CONSTRAINT [FK_ReportDivisionUser_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_ReportDivision_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[ReportDivision] ADD CONSTRAINT [FK_ReportDivision_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_ReportDivision_ReportFK', N'F') IS NULL
ALTER TABLE [dbo].[ReportDivision] ADD CONSTRAINT [FK_ReportDivision_ReportFK] FOREIGN KEY ([ReportFK]) REFERENCES [dbo].[Report] ([ReportPK])
IF OBJECT_ID(N'FK_ReportFilterCriteria_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[ReportFilterCriteria] ADD CONSTRAINT [FK_ReportFilterCriteria_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_ReportFilterCriteria_ReportTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[ReportFilterCriteria] ADD CONSTRAINT [FK_ReportFilterCriteria_ReportTypeFK] FOREIGN KEY ([ReportTypeFK]) REFERENCES [dbo].[ReportType] ([ReportTypePK])
IF OBJECT_ID(N'FK_ReportFilterCriteria_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[ReportFilterCriteria] ADD CONSTRAINT [FK_ReportFilterCriteria_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_ReportType_ReportGroupFK', N'F') IS NULL
ALTER TABLE [dbo].[ReportType] ADD CONSTRAINT [FK_ReportType_ReportGroupFK] FOREIGN KEY ([ReportGroupFK]) REFERENCES [dbo].[ReportGroup] ([ReportGroupPK])
IF OBJECT_ID(N'FK_Report_ReportTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Report] ADD CONSTRAINT [FK_Report_ReportTypeFK] FOREIGN KEY ([ReportTypeFK]) REFERENCES [dbo].[ReportType] ([ReportTypePK])
IF OBJECT_ID(N'FK_RequestForQuoteLineQuantity_AlternativeUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLineQuantity] ADD CONSTRAINT [FK_RequestForQuoteLineQuantity_AlternativeUnitOfMeasureSetFK] FOREIGN KEY ([AlternativeUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_RequestForQuoteLineQuantity_PriceTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLineQuantity] ADD CONSTRAINT [FK_RequestForQuoteLineQuantity_PriceTypeFK] FOREIGN KEY ([PriceTypeFK]) REFERENCES [dbo].[PriceType] ([PriceTypePK])
IF OBJECT_ID(N'FK_RequestForQuoteLineQuantity_RequestForQuoteLineFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLineQuantity] ADD CONSTRAINT [FK_RequestForQuoteLineQuantity_RequestForQuoteLineFK] FOREIGN KEY ([RequestForQuoteLineFK]) REFERENCES [dbo].[RequestForQuoteLine] ([RequestForQuoteLinePK])
IF OBJECT_ID(N'FK_RequestForQuoteLine_AlternativeUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLine] ADD CONSTRAINT [FK_RequestForQuoteLine_AlternativeUnitOfMeasureSetFK] FOREIGN KEY ([AlternativeUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_RequestForQuoteLine_AssignedEstimatorFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLine] ADD CONSTRAINT [FK_RequestForQuoteLine_AssignedEstimatorFK] FOREIGN KEY ([AssignedEstimatorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_RequestForQuoteLine_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLine] ADD CONSTRAINT [FK_RequestForQuoteLine_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_RequestForQuoteLine_KitComponentsShowTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLine] ADD CONSTRAINT [FK_RequestForQuoteLine_KitComponentsShowTypeFK] FOREIGN KEY ([KitComponentsShowTypeFK]) REFERENCES [dbo].[KitComponentsShowType] ([KitComponentsShowTypePK])
IF OBJECT_ID(N'FK_RequestForQuoteLine_PriceTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLine] ADD CONSTRAINT [FK_RequestForQuoteLine_PriceTypeFK] FOREIGN KEY ([PriceTypeFK]) REFERENCES [dbo].[PriceType] ([PriceTypePK])
IF OBJECT_ID(N'FK_RequestForQuoteLine_QuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLine] ADD CONSTRAINT [FK_RequestForQuoteLine_QuoteFK] FOREIGN KEY ([QuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_RequestForQuoteLine_RequestForQuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLine] ADD CONSTRAINT [FK_RequestForQuoteLine_RequestForQuoteFK] FOREIGN KEY ([RequestForQuoteFK]) REFERENCES [dbo].[RequestForQuote] ([RequestForQuotePK])
IF OBJECT_ID(N'FK_RequestForQuoteLine_UnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuoteLine] ADD CONSTRAINT [FK_RequestForQuoteLine_UnitOfMeasureSetFK] FOREIGN KEY ([UnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_RequestForQuote_ApproverFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_ApproverFK] FOREIGN KEY ([ApproverFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_RequestForQuote_AssignedEstimatorFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_AssignedEstimatorFK] FOREIGN KEY ([AssignedEstimatorFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_RequestForQuote_BillingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_BillingAddressFK] FOREIGN KEY ([BillingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_RequestForQuote_BuyerFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_BuyerFK] FOREIGN KEY ([BuyerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_RequestForQuote_CurrencyCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_CurrencyCodeFK] FOREIGN KEY ([CurrencyCodeFK]) REFERENCES [dbo].[CurrencyCode] ([CurrencyCodePK])
IF OBJECT_ID(N'FK_RequestForQuote_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_RequestForQuote_DiscountFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_DiscountFK] FOREIGN KEY ([DiscountFK]) REFERENCES [dbo].[Discount] ([DiscountPK])
IF OBJECT_ID(N'FK_RequestForQuote_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_RequestForQuote_ProjectFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_ProjectFK] FOREIGN KEY ([ProjectFK]) REFERENCES [dbo].[Project] ([ProjectPK])
IF OBJECT_ID(N'FK_RequestForQuote_RequestForQuoteStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_RequestForQuoteStatusFK] FOREIGN KEY ([RequestForQuoteStatusFK]) REFERENCES [dbo].[RequestForQuoteStatus] ([RequestForQuoteStatusPK])
IF OBJECT_ID(N'FK_RequestForQuote_SalespersonFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_SalespersonFK] FOREIGN KEY ([SalespersonFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_RequestForQuote_ShipViaFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_ShipViaFK] FOREIGN KEY ([ShipViaFK]) REFERENCES [dbo].[ShipVia] ([ShipViaPK])
IF OBJECT_ID(N'FK_RequestForQuote_ShippingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_ShippingAddressFK] FOREIGN KEY ([ShippingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_RequestForQuote_TermFK', N'F') IS NULL
ALTER TABLE [dbo].[RequestForQuote] ADD CONSTRAINT [FK_RequestForQuote_TermFK] FOREIGN KEY ([TermFK]) REFERENCES [dbo].[Term] ([TermPK])
IF OBJECT_ID(N'FK_RouterWorkCenterMachine_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[RouterWorkCenterMachine] ADD CONSTRAINT [FK_RouterWorkCenterMachine_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_RouterWorkCenterMachine_RouterWorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[RouterWorkCenterMachine] ADD CONSTRAINT [FK_RouterWorkCenterMachine_RouterWorkCenterFK] FOREIGN KEY ([RouterWorkCenterFK]) REFERENCES [dbo].[RouterWorkCenter] ([RouterWorkCenterPK])
IF OBJECT_ID(N'FK_RouterWorkCenter_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[RouterWorkCenter] ADD CONSTRAINT [FK_RouterWorkCenter_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_RouterWorkCenter_ItemRouterFK', N'F') IS NULL
ALTER TABLE [dbo].[RouterWorkCenter] ADD CONSTRAINT [FK_RouterWorkCenter_ItemRouterFK] FOREIGN KEY ([ItemRouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_RouterWorkCenter_OperationFK', N'F') IS NULL
ALTER TABLE [dbo].[RouterWorkCenter] ADD CONSTRAINT [FK_RouterWorkCenter_OperationFK] FOREIGN KEY ([OperationFK]) REFERENCES [dbo].[Operation] ([OperationPK])
IF OBJECT_ID(N'FK_RouterWorkCenter_RouterFK', N'F') IS NULL
ALTER TABLE [dbo].[RouterWorkCenter] ADD CONSTRAINT [FK_RouterWorkCenter_RouterFK] FOREIGN KEY ([RouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_RouterWorkCenter_SupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[RouterWorkCenter] ADD CONSTRAINT [FK_RouterWorkCenter_SupplierFK] FOREIGN KEY ([SupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_RouterWorkCenter_UnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[RouterWorkCenter] ADD CONSTRAINT [FK_RouterWorkCenter_UnitOfMeasureSetFK] FOREIGN KEY ([UnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_RouterWorkCenter_WorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[RouterWorkCenter] ADD CONSTRAINT [FK_RouterWorkCenter_WorkCenterFK] FOREIGN KEY ([WorkCenterFK]) REFERENCES [dbo].[WorkCenter] ([WorkCenterPK])
IF OBJECT_ID(N'FK_Router_CheckedByUserFK', N'F') IS NULL
ALTER TABLE [dbo].[Router] ADD CONSTRAINT [FK_Router_CheckedByUserFK] FOREIGN KEY ([CheckedByUserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_Router_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[Router] ADD CONSTRAINT [FK_Router_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_Router_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Router] ADD CONSTRAINT [FK_Router_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_Router_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[Router] ADD CONSTRAINT [FK_Router_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_Router_RouterStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[Router] ADD CONSTRAINT [FK_Router_RouterStatusFK] FOREIGN KEY ([RouterStatusFK]) REFERENCES [dbo].[RouterStatus] ([RouterStatusPK])
IF OBJECT_ID(N'FK_Router_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[Router] ADD CONSTRAINT [FK_Router_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_SalesOrderCorrespondance_SalesOrderCorrespondanceTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderCorrespondance] ADD CONSTRAINT [FK_SalesOrderCorrespondance_SalesOrderCorrespondanceTypeFK] FOREIGN KEY ([SalesOrderCorrespondanceTypeFK]) REFERENCES [dbo].[SalesOrderCorrespondanceType] ([SalesOrderCorrespondanceTypePK])
IF OBJECT_ID(N'FK_SalesOrderCorrespondance_SalesOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderCorrespondance] ADD CONSTRAINT [FK_SalesOrderCorrespondance_SalesOrderFK] FOREIGN KEY ([SalesOrderFK]) REFERENCES [dbo].[SalesOrder] ([SalesOrderPK])
IF OBJECT_ID(N'FK_SalesOrderCorrespondance_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderCorrespondance] ADD CONSTRAINT [FK_SalesOrderCorrespondance_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_SalesOrderLineItemInventoryLocation_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLineItemInventoryLocation] ADD CONSTRAINT [FK_SalesOrderLineItemInventoryLocation_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_SalesOrderLineItemInventoryLocation_ItemInventoryLocationFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLineItemInventoryLocation] ADD CONSTRAINT [FK_SalesOrderLineItemInventoryLocation_ItemInventoryLocationFK] FOREIGN KEY ([ItemInventoryLocationFK]) REFERENCES [dbo].[ItemInventoryLocation] ([ItemInventoryLocationPK])
IF OBJECT_ID(N'FK_SalesOrderLineItemInventoryLocation_SalesOrderLineFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLineItemInventoryLocation] ADD CONSTRAINT [FK_SalesOrderLineItemInventoryLocation_SalesOrderLineFK] FOREIGN KEY ([SalesOrderLineFK]) REFERENCES [dbo].[SalesOrderLine] ([SalesOrderLinePK])
IF OBJECT_ID(N'FK_SalesOrderLineItemInventoryLocation_SalesOrderStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLineItemInventoryLocation] ADD CONSTRAINT [FK_SalesOrderLineItemInventoryLocation_SalesOrderStatusFK] FOREIGN KEY ([SalesOrderStatusFK]) REFERENCES [dbo].[SalesOrderStatus] ([SalesOrderStatusPK])
IF OBJECT_ID(N'FK_SalesOrderLineLot_SalesOrderLineFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLineLot] ADD CONSTRAINT [FK_SalesOrderLineLot_SalesOrderLineFK] FOREIGN KEY ([SalesOrderLineFK]) REFERENCES [dbo].[SalesOrderLine] ([SalesOrderLinePK])
IF OBJECT_ID(N'FK_SalesOrderLineLot_SalesOrderLineLotStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLineLot] ADD CONSTRAINT [FK_SalesOrderLineLot_SalesOrderLineLotStatusFK] FOREIGN KEY ([SalesOrderLineLotStatusFK]) REFERENCES [dbo].[SalesOrderLineLotStatus] ([SalesOrderLineLotStatusPK])
IF OBJECT_ID(N'FK_SalesOrderLine_AlternativeUnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_AlternativeUnitOfMeasureSetFK] FOREIGN KEY ([AlternativeUnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_SalesOrderLine_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_SalesOrderLine_GeneralLedgerFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_GeneralLedgerFK] FOREIGN KEY ([GeneralLedgerFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_SalesOrderLine_HardwareCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_HardwareCertificationFK] FOREIGN KEY ([HardwareCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_SalesOrderLine_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_SalesOrderLine_KitComponentsShowTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_KitComponentsShowTypeFK] FOREIGN KEY ([KitComponentsShowTypeFK]) REFERENCES [dbo].[KitComponentsShowType] ([KitComponentsShowTypePK])
IF OBJECT_ID(N'FK_SalesOrderLine_MaterialCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_MaterialCertificationFK] FOREIGN KEY ([MaterialCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_SalesOrderLine_OutsideProcessingCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_OutsideProcessingCertificationFK] FOREIGN KEY ([OutsideProcessingCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_SalesOrderLine_ParentSalesOrderLineFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_ParentSalesOrderLineFK] FOREIGN KEY ([ParentSalesOrderLineFK]) REFERENCES [dbo].[SalesOrderLine] ([SalesOrderLinePK])
IF OBJECT_ID(N'FK_SalesOrderLine_QuoteFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_QuoteFK] FOREIGN KEY ([QuoteFK]) REFERENCES [dbo].[Quote] ([QuotePK])
IF OBJECT_ID(N'FK_SalesOrderLine_SalesOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_SalesOrderFK] FOREIGN KEY ([SalesOrderFK]) REFERENCES [dbo].[SalesOrder] ([SalesOrderPK])
IF OBJECT_ID(N'FK_SalesOrderLine_SalesOrderLineItemTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_SalesOrderLineItemTypeFK] FOREIGN KEY ([SalesOrderLineItemTypeFK]) REFERENCES [dbo].[SalesOrderLineItemType] ([SalesOrderLineItemTypePK])
IF OBJECT_ID(N'FK_SalesOrderLine_SalesOrderLineStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_SalesOrderLineStatusFK] FOREIGN KEY ([SalesOrderLineStatusFK]) REFERENCES [dbo].[SalesOrderStatus] ([SalesOrderStatusPK])
IF OBJECT_ID(N'FK_SalesOrderLine_ShippingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_ShippingAddressFK] FOREIGN KEY ([ShippingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_SalesOrderLine_UnitOfMessureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderLine] ADD CONSTRAINT [FK_SalesOrderLine_UnitOfMessureSetFK] FOREIGN KEY ([UnitOfMessureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_SalesOrderSalesperson_SalesOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderSalesperson] ADD CONSTRAINT [FK_SalesOrderSalesperson_SalesOrderFK] FOREIGN KEY ([SalesOrderFK]) REFERENCES [dbo].[SalesOrder] ([SalesOrderPK])
IF OBJECT_ID(N'FK_SalesOrderSalesperson_SalesPersonFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrderSalesperson] ADD CONSTRAINT [FK_SalesOrderSalesperson_SalesPersonFK] FOREIGN KEY ([SalesPersonFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_SalesOrder_BillingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_BillingAddressFK] FOREIGN KEY ([BillingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_SalesOrder_BuyerFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_BuyerFK] FOREIGN KEY ([BuyerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_SalesOrder_CurrencyCodeFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_CurrencyCodeFK] FOREIGN KEY ([CurrencyCodeFK]) REFERENCES [dbo].[CurrencyCode] ([CurrencyCodePK])
IF OBJECT_ID(N'FK_SalesOrder_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_SalesOrder_DiscountFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_DiscountFK] FOREIGN KEY ([DiscountFK]) REFERENCES [dbo].[Discount] ([DiscountPK])
IF OBJECT_ID(N'FK_SalesOrder_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_SalesOrder_ProjectFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_ProjectFK] FOREIGN KEY ([ProjectFK]) REFERENCES [dbo].[Project] ([ProjectPK])
IF OBJECT_ID(N'FK_SalesOrder_SalesOrderStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_SalesOrderStatusFK] FOREIGN KEY ([SalesOrderStatusFK]) REFERENCES [dbo].[SalesOrderStatus] ([SalesOrderStatusPK])
IF OBJECT_ID(N'FK_SalesOrder_ShipViaFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_ShipViaFK] FOREIGN KEY ([ShipViaFK]) REFERENCES [dbo].[ShipVia] ([ShipViaPK])
IF OBJECT_ID(N'FK_SalesOrder_ShippingAddressFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_ShippingAddressFK] FOREIGN KEY ([ShippingAddressFK]) REFERENCES [dbo].[Address] ([AddressPK])
IF OBJECT_ID(N'FK_SalesOrder_TermFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesOrder] ADD CONSTRAINT [FK_SalesOrder_TermFK] FOREIGN KEY ([TermFK]) REFERENCES [dbo].[Term] ([TermPK])
IF OBJECT_ID(N'FK_SalesTax_GeneralLedgerAccountFK', N'F') IS NULL
ALTER TABLE [dbo].[SalesTax] ADD CONSTRAINT [FK_SalesTax_GeneralLedgerAccountFK] FOREIGN KEY ([GeneralLedgerAccountFK]) REFERENCES [dbo].[GeneralLedgerAccount] ([GeneralLedgerAccountPK])
IF OBJECT_ID(N'FK_ScheduleDetailPredecessor_PredecessorFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleDetailPredecessor] ADD CONSTRAINT [FK_ScheduleDetailPredecessor_PredecessorFK] FOREIGN KEY ([PredecessorFK]) REFERENCES [dbo].[ScheduleDetail] ([ScheduleDetailPK])
IF OBJECT_ID(N'FK_ScheduleDetailPredecessor_SucessorFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleDetailPredecessor] ADD CONSTRAINT [FK_ScheduleDetailPredecessor_SucessorFK] FOREIGN KEY ([SucessorFK]) REFERENCES [dbo].[ScheduleDetail] ([ScheduleDetailPK])
IF OBJECT_ID(N'FK_ScheduleDetail_EmployeeFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleDetail] ADD CONSTRAINT [FK_ScheduleDetail_EmployeeFK] FOREIGN KEY ([EmployeeFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_ScheduleDetail_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleDetail] ADD CONSTRAINT [FK_ScheduleDetail_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_ScheduleDetail_ScheduleFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleDetail] ADD CONSTRAINT [FK_ScheduleDetail_ScheduleFK] FOREIGN KEY ([ScheduleFK]) REFERENCES [dbo].[Schedule] ([SchedulePK])
IF OBJECT_ID(N'FK_ScheduleDetail_WorkOrderAssemblyFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleDetail] ADD CONSTRAINT [FK_ScheduleDetail_WorkOrderAssemblyFK] FOREIGN KEY ([WorkOrderAssemblyFK]) REFERENCES [dbo].[WorkOrderAssembly] ([WorkOrderAssemblyPK])
IF OBJECT_ID(N'FK_ScheduleDetail_WorkOrderReleaseFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleDetail] ADD CONSTRAINT [FK_ScheduleDetail_WorkOrderReleaseFK] FOREIGN KEY ([WorkOrderReleaseFK]) REFERENCES [dbo].[WorkOrderRelease] ([WorkOrderReleasePK])
IF OBJECT_ID(N'FK_ScheduleResourceException_ScheduleResourceFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleResourceException] ADD CONSTRAINT [FK_ScheduleResourceException_ScheduleResourceFK] FOREIGN KEY ([ScheduleResourceFK]) REFERENCES [dbo].[ScheduleResource] ([ScheduleResourcePK])
IF OBJECT_ID(N'FK_ScheduleResource_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleResource] ADD CONSTRAINT [FK_ScheduleResource_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_ScheduleResource_ScheduleFK', N'F') IS NULL
ALTER TABLE [dbo].[ScheduleResource] ADD CONSTRAINT [FK_ScheduleResource_ScheduleFK] FOREIGN KEY ([ScheduleFK]) REFERENCES [dbo].[Schedule] ([SchedulePK])
IF OBJECT_ID(N'FK_Schedule_ScheduleTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Schedule] ADD CONSTRAINT [FK_Schedule_ScheduleTypeFK] FOREIGN KEY ([ScheduleTypeFK]) REFERENCES [dbo].[ScheduleType] ([ScheduleTypePK])
IF OBJECT_ID(N'FK_SecurityGroupModulePermission_ModulePermissionFK', N'F') IS NULL
ALTER TABLE [dbo].[SecurityGroupModulePermission] ADD CONSTRAINT [FK_SecurityGroupModulePermission_ModulePermissionFK] FOREIGN KEY ([ModulePermissionFK]) REFERENCES [dbo].[ModulePermission] ([ModulePermissionPK])
IF OBJECT_ID(N'FK_SecurityGroupModulePermission_SecurityGroupModuleFK', N'F') IS NULL
ALTER TABLE [dbo].[SecurityGroupModulePermission] ADD CONSTRAINT [FK_SecurityGroupModulePermission_SecurityGroupModuleFK] FOREIGN KEY ([SecurityGroupModuleFK]) REFERENCES [dbo].[SecurityGroupModule] ([SecurityGroupModulePK])
IF OBJECT_ID(N'FK_SecurityGroupModule_ModuleFK', N'F') IS NULL
ALTER TABLE [dbo].[SecurityGroupModule] ADD CONSTRAINT [FK_SecurityGroupModule_ModuleFK] FOREIGN KEY ([ModuleFK]) REFERENCES [dbo].[Module] ([ModulePK])
IF OBJECT_ID(N'FK_SecurityGroupModule_SecurityGroupFK', N'F') IS NULL
ALTER TABLE [dbo].[SecurityGroupModule] ADD CONSTRAINT [FK_SecurityGroupModule_SecurityGroupFK] FOREIGN KEY ([SecurityGroupFK]) REFERENCES [dbo].[SecurityGroup] ([SecurityGroupPK])
IF OBJECT_ID(N'FK_ShiftBreak_ShiftFK', N'F') IS NULL
ALTER TABLE [dbo].[ShiftBreak] ADD CONSTRAINT [FK_ShiftBreak_ShiftFK] FOREIGN KEY ([ShiftFK]) REFERENCES [dbo].[Shift] ([ShiftPK])
IF OBJECT_ID(N'FK_Shift_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Shift] ADD CONSTRAINT [FK_Shift_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_ShipVia_ShippingMethodTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[ShipVia] ADD CONSTRAINT [FK_ShipVia_ShippingMethodTypeFK] FOREIGN KEY ([ShippingMethodTypeFK]) REFERENCES [dbo].[ShippingMethodType] ([ShippingMethodTypePK])
IF OBJECT_ID(N'FK_Site_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[Site] ADD CONSTRAINT [FK_Site_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_SparePart_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[SparePart] ADD CONSTRAINT [FK_SparePart_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_SparePart_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[SparePart] ADD CONSTRAINT [FK_SparePart_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_State_CountryFK', N'F') IS NULL
ALTER TABLE [dbo].[State] ADD CONSTRAINT [FK_State_CountryFK] FOREIGN KEY ([CountryFK]) REFERENCES [dbo].[Country] ([CountryPK])
IF OBJECT_ID(N'FK_SupplierAging_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[SupplierAging] ADD CONSTRAINT [FK_SupplierAging_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_SupplierAging_PurchaseOrderReceivingFK', N'F') IS NULL
ALTER TABLE [dbo].[SupplierAging] ADD CONSTRAINT [FK_SupplierAging_PurchaseOrderReceivingFK] FOREIGN KEY ([PurchaseOrderReceivingFK]) REFERENCES [dbo].[PurchaseOrderReceiving] ([PurchaseOrderReceivingPK])
IF OBJECT_ID(N'FK_SupplierAging_SupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[SupplierAging] ADD CONSTRAINT [FK_SupplierAging_SupplierFK] FOREIGN KEY ([SupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_SupplierAging_TermFK', N'F') IS NULL
ALTER TABLE [dbo].[SupplierAging] ADD CONSTRAINT [FK_SupplierAging_TermFK] FOREIGN KEY ([TermFK]) REFERENCES [dbo].[Term] ([TermPK])
IF OBJECT_ID(N'FK_Term_DiscountTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Term] ADD CONSTRAINT [FK_Term_DiscountTypeFK] FOREIGN KEY ([DiscountTypeFK]) REFERENCES [dbo].[TermType] ([TermTypePK])
IF OBJECT_ID(N'FK_Term_DueTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[Term] ADD CONSTRAINT [FK_Term_DueTypeFK] FOREIGN KEY ([DueTypeFK]) REFERENCES [dbo].[TermType] ([TermTypePK])
IF OBJECT_ID(N'FK_TimeCardTotal_TimeCardFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeCardTotal] ADD CONSTRAINT [FK_TimeCardTotal_TimeCardFK] FOREIGN KEY ([TimeCardFK]) REFERENCES [dbo].[TimeCard] ([TimeCardPK])
IF OBJECT_ID(N'FK_TimeCardTotal_TimeClockEntryTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeCardTotal] ADD CONSTRAINT [FK_TimeCardTotal_TimeClockEntryTypeFK] FOREIGN KEY ([TimeClockEntryTypeFK]) REFERENCES [dbo].[TimeClockEntryType] ([TimeClockEntryTypePK])
IF OBJECT_ID(N'FK_TimeCard_DepartmentFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeCard] ADD CONSTRAINT [FK_TimeCard_DepartmentFK] FOREIGN KEY ([DepartmentFK]) REFERENCES [dbo].[Department] ([DepartmentPK])
IF OBJECT_ID(N'FK_TimeCard_PayPeriodFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeCard] ADD CONSTRAINT [FK_TimeCard_PayPeriodFK] FOREIGN KEY ([PayPeriodFK]) REFERENCES [dbo].[PayPeriod] ([PayPeriodPK])
IF OBJECT_ID(N'FK_TimeCard_PayrollCycleFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeCard] ADD CONSTRAINT [FK_TimeCard_PayrollCycleFK] FOREIGN KEY ([PayrollCycleFK]) REFERENCES [dbo].[PayrollCycle] ([PayrollCyclePK])
IF OBJECT_ID(N'FK_TimeCard_ShiftFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeCard] ADD CONSTRAINT [FK_TimeCard_ShiftFK] FOREIGN KEY ([ShiftFK]) REFERENCES [dbo].[Shift] ([ShiftPK])
IF OBJECT_ID(N'FK_TimeCard_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeCard] ADD CONSTRAINT [FK_TimeCard_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_TimeClockAccrual_TimClockEntryTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeClockAccrual] ADD CONSTRAINT [FK_TimeClockAccrual_TimClockEntryTypeFK] FOREIGN KEY ([TimClockEntryTypeFK]) REFERENCES [dbo].[TimeClockEntryType] ([TimeClockEntryTypePK])
IF OBJECT_ID(N'FK_TimeClockEntryType_TimeClockAccrualFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeClockEntryType] ADD CONSTRAINT [FK_TimeClockEntryType_TimeClockAccrualFK] FOREIGN KEY ([TimeClockAccrualFK]) REFERENCES [dbo].[TimeClockAccrual] ([TimeClockAccrualPK])
IF OBJECT_ID(N'FK_TimeClockEntryType_TimeClockEntryTypePK', N'F') IS NULL
ALTER TABLE [dbo].[TimeClockEntryType] ADD CONSTRAINT [FK_TimeClockEntryType_TimeClockEntryTypePK] FOREIGN KEY ([TimeClockEntryTypePK]) REFERENCES [dbo].[TimeClockEntryType] ([TimeClockEntryTypePK])
IF OBJECT_ID(N'FK_TimeClockEntry_ShiftFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeClockEntry] ADD CONSTRAINT [FK_TimeClockEntry_ShiftFK] FOREIGN KEY ([ShiftFK]) REFERENCES [dbo].[Shift] ([ShiftPK])
IF OBJECT_ID(N'FK_TimeClockEntry_TimeCardFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeClockEntry] ADD CONSTRAINT [FK_TimeClockEntry_TimeCardFK] FOREIGN KEY ([TimeCardFK]) REFERENCES [dbo].[TimeCard] ([TimeCardPK])
IF OBJECT_ID(N'FK_TimeClockEntry_TimeClockEntryTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeClockEntry] ADD CONSTRAINT [FK_TimeClockEntry_TimeClockEntryTypeFK] FOREIGN KEY ([TimeClockEntryTypeFK]) REFERENCES [dbo].[TimeClockEntryType] ([TimeClockEntryTypePK])
IF OBJECT_ID(N'FK_TimeClockEntry_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[TimeClockEntry] ADD CONSTRAINT [FK_TimeClockEntry_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_TrainingHelp_ApplicationTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[TrainingHelp] ADD CONSTRAINT [FK_TrainingHelp_ApplicationTypeFK] FOREIGN KEY ([ApplicationTypeFK]) REFERENCES [dbo].[ApplicationType] ([ApplicationTypePK])
IF OBJECT_ID(N'FK_TrainingHelp_ModuleFK', N'F') IS NULL
ALTER TABLE [dbo].[TrainingHelp] ADD CONSTRAINT [FK_TrainingHelp_ModuleFK] FOREIGN KEY ([ModuleFK]) REFERENCES [dbo].[Module] ([ModulePK])
IF OBJECT_ID(N'FK_TransactionLog_ModuleFK', N'F') IS NULL
ALTER TABLE [dbo].[TransactionLog] ADD CONSTRAINT [FK_TransactionLog_ModuleFK] FOREIGN KEY ([ModuleFK]) REFERENCES [dbo].[Module] ([ModulePK])
IF OBJECT_ID(N'FK_UnitOfMeasureSet_BaseUnitOfMeasureFK', N'F') IS NULL
ALTER TABLE [dbo].[UnitOfMeasureSet] ADD CONSTRAINT [FK_UnitOfMeasureSet_BaseUnitOfMeasureFK] FOREIGN KEY ([BaseUnitOfMeasureFK]) REFERENCES [dbo].[UnitOfMeasure] ([UnitOfMeasurePK])
IF OBJECT_ID(N'FK_UnitOfMeasureSet_InventoryUnitOfMeasureFK', N'F') IS NULL
ALTER TABLE [dbo].[UnitOfMeasureSet] ADD CONSTRAINT [FK_UnitOfMeasureSet_InventoryUnitOfMeasureFK] FOREIGN KEY ([InventoryUnitOfMeasureFK]) REFERENCES [dbo].[UnitOfMeasure] ([UnitOfMeasurePK])
IF OBJECT_ID(N'FK_UnitOfMeasureSet_PurchaseUnitOfMeasureFK', N'F') IS NULL
ALTER TABLE [dbo].[UnitOfMeasureSet] ADD CONSTRAINT [FK_UnitOfMeasureSet_PurchaseUnitOfMeasureFK] FOREIGN KEY ([PurchaseUnitOfMeasureFK]) REFERENCES [dbo].[UnitOfMeasure] ([UnitOfMeasurePK])
IF OBJECT_ID(N'FK_UnitOfMeasureSet_QuotingUnitOfMeasureFK', N'F') IS NULL
ALTER TABLE [dbo].[UnitOfMeasureSet] ADD CONSTRAINT [FK_UnitOfMeasureSet_QuotingUnitOfMeasureFK] FOREIGN KEY ([QuotingUnitOfMeasureFK]) REFERENCES [dbo].[UnitOfMeasure] ([UnitOfMeasurePK])
IF OBJECT_ID(N'FK_UnitOfMeasureSet_ShippingUnitOfMeasureFK', N'F') IS NULL
ALTER TABLE [dbo].[UnitOfMeasureSet] ADD CONSTRAINT [FK_UnitOfMeasureSet_ShippingUnitOfMeasureFK] FOREIGN KEY ([ShippingUnitOfMeasureFK]) REFERENCES [dbo].[UnitOfMeasure] ([UnitOfMeasurePK])
IF OBJECT_ID(N'FK_UserAccrualLog_TimeCardFK', N'F') IS NULL
ALTER TABLE [dbo].[UserAccrualLog] ADD CONSTRAINT [FK_UserAccrualLog_TimeCardFK] FOREIGN KEY ([TimeCardFK]) REFERENCES [dbo].[TimeCard] ([TimeCardPK])
IF OBJECT_ID(N'FK_UserAccrualLog_UserAccrualFK', N'F') IS NULL
ALTER TABLE [dbo].[UserAccrualLog] ADD CONSTRAINT [FK_UserAccrualLog_UserAccrualFK] FOREIGN KEY ([UserAccrualFK]) REFERENCES [dbo].[UserAccrual] ([UserAccrualPK])
IF OBJECT_ID(N'FK_UserAccrualLog_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[UserAccrualLog] ADD CONSTRAINT [FK_UserAccrualLog_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_UserAccrual_TimeClockAccrualFK', N'F') IS NULL
ALTER TABLE [dbo].[UserAccrual] ADD CONSTRAINT [FK_UserAccrual_TimeClockAccrualFK] FOREIGN KEY ([TimeClockAccrualFK]) REFERENCES [dbo].[TimeClockAccrual] ([TimeClockAccrualPK])
IF OBJECT_ID(N'FK_UserAccrual_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[UserAccrual] ADD CONSTRAINT [FK_UserAccrual_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_UserCodeItem_UserCodeCategoryFK', N'F') IS NULL
ALTER TABLE [dbo].[UserCodeItem] ADD CONSTRAINT [FK_UserCodeItem_UserCodeCategoryFK] FOREIGN KEY ([UserCodeCategoryFK]) REFERENCES [dbo].[UserCodeCategory] ([UserCodeCategoryPK])
IF OBJECT_ID(N'FK_UserDivision_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[UserDivision] ADD CONSTRAINT [FK_UserDivision_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_UserDivision_SecurityGroupFK', N'F') IS NULL
ALTER TABLE [dbo].[UserDivision] ADD CONSTRAINT [FK_UserDivision_SecurityGroupFK] FOREIGN KEY ([SecurityGroupFK]) REFERENCES [dbo].[SecurityGroup] ([SecurityGroupPK])
IF OBJECT_ID(N'FK_UserDivision_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[UserDivision] ADD CONSTRAINT [FK_UserDivision_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_UserStartupWidget_StartupWidgetFK', N'F') IS NULL
ALTER TABLE [dbo].[UserStartupWidget] ADD CONSTRAINT [FK_UserStartupWidget_StartupWidgetFK] FOREIGN KEY ([StartupWidgetFK]) REFERENCES [dbo].[StartupWidget] ([StartupWidgetPK])
IF OBJECT_ID(N'FK_UserStartupWidget_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[UserStartupWidget] ADD CONSTRAINT [FK_UserStartupWidget_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_User_CellFK', N'F') IS NULL
ALTER TABLE [dbo].[User] ADD CONSTRAINT [FK_User_CellFK] FOREIGN KEY ([CellFK]) REFERENCES [dbo].[Cell] ([CellPK])
IF OBJECT_ID(N'FK_User_DepartmentFK', N'F') IS NULL
ALTER TABLE [dbo].[User] ADD CONSTRAINT [FK_User_DepartmentFK] FOREIGN KEY ([DepartmentFK]) REFERENCES [dbo].[Department] ([DepartmentPK])
IF OBJECT_ID(N'FK_User_EmploymentTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[User] ADD CONSTRAINT [FK_User_EmploymentTypeFK] FOREIGN KEY ([EmploymentTypeFK]) REFERENCES [dbo].[EmploymentType] ([EmploymentTypePK])
IF OBJECT_ID(N'FK_User_OrganizationFK', N'F') IS NULL
ALTER TABLE [dbo].[User] ADD CONSTRAINT [FK_User_OrganizationFK] FOREIGN KEY ([OrganizationFK]) REFERENCES [dbo].[Organization] ([OrganizationPK])
IF OBJECT_ID(N'FK_User_PayrollCycleFK', N'F') IS NULL
ALTER TABLE [dbo].[User] ADD CONSTRAINT [FK_User_PayrollCycleFK] FOREIGN KEY ([PayrollCycleFK]) REFERENCES [dbo].[PayrollCycle] ([PayrollCyclePK])
IF OBJECT_ID(N'FK_User_ShiftFK', N'F') IS NULL
ALTER TABLE [dbo].[User] ADD CONSTRAINT [FK_User_ShiftFK] FOREIGN KEY ([ShiftFK]) REFERENCES [dbo].[Shift] ([ShiftPK])
IF OBJECT_ID(N'FK_ViewLog_ModuleFK', N'F') IS NULL
ALTER TABLE [dbo].[ViewLog] ADD CONSTRAINT [FK_ViewLog_ModuleFK] FOREIGN KEY ([ModuleFK]) REFERENCES [dbo].[Module] ([ModulePK])
IF OBJECT_ID(N'FK_ViewLog_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[ViewLog] ADD CONSTRAINT [FK_ViewLog_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_WorkCenterEmployee_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkCenterEmployee] ADD CONSTRAINT [FK_WorkCenterEmployee_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_WorkCenterEmployee_WorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkCenterEmployee] ADD CONSTRAINT [FK_WorkCenterEmployee_WorkCenterFK] FOREIGN KEY ([WorkCenterFK]) REFERENCES [dbo].[WorkCenter] ([WorkCenterPK])
IF OBJECT_ID(N'FK_WorkCenter_DefaultOperationFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkCenter] ADD CONSTRAINT [FK_WorkCenter_DefaultOperationFK] FOREIGN KEY ([DefaultOperationFK]) REFERENCES [dbo].[Operation] ([OperationPK])
IF OBJECT_ID(N'FK_WorkCenter_DepartmentFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkCenter] ADD CONSTRAINT [FK_WorkCenter_DepartmentFK] FOREIGN KEY ([DepartmentFK]) REFERENCES [dbo].[Department] ([DepartmentPK])
IF OBJECT_ID(N'FK_WorkCenter_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkCenter] ADD CONSTRAINT [FK_WorkCenter_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_WorkCenter_WorkCenterTypeFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkCenter] ADD CONSTRAINT [FK_WorkCenter_WorkCenterTypeFK] FOREIGN KEY ([WorkCenterTypeFK]) REFERENCES [dbo].[WorkCenterType] ([WorkCenterTypePK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_HardwareItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_HardwareItemFK] FOREIGN KEY ([HardwareItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_ItemRouterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_ItemRouterFK] FOREIGN KEY ([ItemRouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_MaterialItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_MaterialItemFK] FOREIGN KEY ([MaterialItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_OperationFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_OperationFK] FOREIGN KEY ([OperationFK]) REFERENCES [dbo].[Operation] ([OperationPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_OutsideProcessingItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_OutsideProcessingItemFK] FOREIGN KEY ([OutsideProcessingItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_ParentRouterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_ParentRouterFK] FOREIGN KEY ([ParentRouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_RouterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_RouterFK] FOREIGN KEY ([RouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_SupplierFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_SupplierFK] FOREIGN KEY ([SupplierFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_UnitOfMeasureSetFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_UnitOfMeasureSetFK] FOREIGN KEY ([UnitOfMeasureSetFK]) REFERENCES [dbo].[UnitOfMeasureSet] ([UnitOfMeasureSetPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_WorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_WorkCenterFK] FOREIGN KEY ([WorkCenterFK]) REFERENCES [dbo].[WorkCenter] ([WorkCenterPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_WorkOrderAssemblyBOMStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_WorkOrderAssemblyBOMStatusFK] FOREIGN KEY ([WorkOrderAssemblyBOMStatusFK]) REFERENCES [dbo].[WorkOrderAssemblyBOMStatus] ([WorkOrderAssemblyBOMStatusPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_WorkOrderAssemblyLaborStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_WorkOrderAssemblyLaborStatusFK] FOREIGN KEY ([WorkOrderAssemblyLaborStatusFK]) REFERENCES [dbo].[WorkOrderAssemblyLaborStatus] ([WorkOrderAssemblyLaborStatusPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_WorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_WorkOrderFK] FOREIGN KEY ([WorkOrderFK]) REFERENCES [dbo].[WorkOrder] ([WorkOrderPK])
IF OBJECT_ID(N'FK_WorkOrderAssembly_WorkOrderReleaseFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderAssembly] ADD CONSTRAINT [FK_WorkOrderAssembly_WorkOrderReleaseFK] FOREIGN KEY ([WorkOrderReleaseFK]) REFERENCES [dbo].[WorkOrderRelease] ([WorkOrderReleasePK])
IF OBJECT_ID(N'FK_WorkOrderCollection_EmployeeFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCollection] ADD CONSTRAINT [FK_WorkOrderCollection_EmployeeFK] FOREIGN KEY ([EmployeeFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_WorkOrderCollection_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCollection] ADD CONSTRAINT [FK_WorkOrderCollection_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderCollection_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCollection] ADD CONSTRAINT [FK_WorkOrderCollection_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_WorkOrderCollection_RouterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCollection] ADD CONSTRAINT [FK_WorkOrderCollection_RouterFK] FOREIGN KEY ([RouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_WorkOrderCollection_TrackingCommentFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCollection] ADD CONSTRAINT [FK_WorkOrderCollection_TrackingCommentFK] FOREIGN KEY ([TrackingCommentFK]) REFERENCES [dbo].[TrackingComment] ([TrackingCommentPK])
IF OBJECT_ID(N'FK_WorkOrderCollection_WorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCollection] ADD CONSTRAINT [FK_WorkOrderCollection_WorkCenterFK] FOREIGN KEY ([WorkCenterFK]) REFERENCES [dbo].[WorkCenter] ([WorkCenterPK])
IF OBJECT_ID(N'FK_WorkOrderCollection_WorkOrderTypeOfHourFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCollection] ADD CONSTRAINT [FK_WorkOrderCollection_WorkOrderTypeOfHourFK] FOREIGN KEY ([WorkOrderTypeOfHourFK]) REFERENCES [dbo].[WorkOrderTypeOfHour] ([WorkOrderTypeOfHourPK])
IF OBJECT_ID(N'FK_WorkOrderCompletion_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCompletion] ADD CONSTRAINT [FK_WorkOrderCompletion_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderCompletion_ItemInventoryLocationFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCompletion] ADD CONSTRAINT [FK_WorkOrderCompletion_ItemInventoryLocationFK] FOREIGN KEY ([ItemInventoryLocationFK]) REFERENCES [dbo].[ItemInventoryLocation] ([ItemInventoryLocationPK])
IF OBJECT_ID(N'FK_WorkOrderCompletion_UserFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCompletion] ADD CONSTRAINT [FK_WorkOrderCompletion_UserFK] FOREIGN KEY ([UserFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_WorkOrderCompletion_WorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCompletion] ADD CONSTRAINT [FK_WorkOrderCompletion_WorkOrderFK] FOREIGN KEY ([WorkOrderFK]) REFERENCES [dbo].[WorkOrder] ([WorkOrderPK])
IF OBJECT_ID(N'FK_WorkOrderCompletion_WorkOrderReleaseFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderCompletion] ADD CONSTRAINT [FK_WorkOrderCompletion_WorkOrderReleaseFK] FOREIGN KEY ([WorkOrderReleaseFK]) REFERENCES [dbo].[WorkOrderRelease] ([WorkOrderReleasePK])
IF OBJECT_ID(N'FK_WorkOrderIssuing_EmployeeFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderIssuing] ADD CONSTRAINT [FK_WorkOrderIssuing_EmployeeFK] FOREIGN KEY ([EmployeeFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_WorkOrderIssuing_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderIssuing] ADD CONSTRAINT [FK_WorkOrderIssuing_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderIssuing_ItemInventoryLocationFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderIssuing] ADD CONSTRAINT [FK_WorkOrderIssuing_ItemInventoryLocationFK] FOREIGN KEY ([ItemInventoryLocationFK]) REFERENCES [dbo].[ItemInventoryLocation] ([ItemInventoryLocationPK])
IF OBJECT_ID(N'FK_WorkOrderIssuing_PurchaseOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderIssuing] ADD CONSTRAINT [FK_WorkOrderIssuing_PurchaseOrderFK] FOREIGN KEY ([PurchaseOrderFK]) REFERENCES [dbo].[PurchaseOrder] ([PurchaseOrderPK])
IF OBJECT_ID(N'FK_WorkOrderIssuing_RouterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderIssuing] ADD CONSTRAINT [FK_WorkOrderIssuing_RouterFK] FOREIGN KEY ([RouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_WorkOrderIssuing_SubstituteItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderIssuing] ADD CONSTRAINT [FK_WorkOrderIssuing_SubstituteItemFK] FOREIGN KEY ([SubstituteItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderIssuing_VendorFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderIssuing] ADD CONSTRAINT [FK_WorkOrderIssuing_VendorFK] FOREIGN KEY ([VendorFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_WorkOrderJob_SalesOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderJob] ADD CONSTRAINT [FK_WorkOrderJob_SalesOrderFK] FOREIGN KEY ([SalesOrderFK]) REFERENCES [dbo].[SalesOrder] ([SalesOrderPK])
IF OBJECT_ID(N'FK_WorkOrderJob_SalesOrderLineFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderJob] ADD CONSTRAINT [FK_WorkOrderJob_SalesOrderLineFK] FOREIGN KEY ([SalesOrderLineFK]) REFERENCES [dbo].[SalesOrderLine] ([SalesOrderLinePK])
IF OBJECT_ID(N'FK_WorkOrderJob_SalesOrderLineLotFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderJob] ADD CONSTRAINT [FK_WorkOrderJob_SalesOrderLineLotFK] FOREIGN KEY ([SalesOrderLineLotFK]) REFERENCES [dbo].[SalesOrderLineLot] ([SalesOrderLineLotPK])
IF OBJECT_ID(N'FK_WorkOrderJob_WorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderJob] ADD CONSTRAINT [FK_WorkOrderJob_WorkOrderFK] FOREIGN KEY ([WorkOrderFK]) REFERENCES [dbo].[WorkOrder] ([WorkOrderPK])
IF OBJECT_ID(N'FK_WorkOrderNest_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderNest] ADD CONSTRAINT [FK_WorkOrderNest_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_WorkOrderNest_WorkOrderNestStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderNest] ADD CONSTRAINT [FK_WorkOrderNest_WorkOrderNestStatusFK] FOREIGN KEY ([WorkOrderNestStatusFK]) REFERENCES [dbo].[WorkOrderNestStatus] ([WorkOrderNestStatusPK])
IF OBJECT_ID(N'FK_WorkOrderProgramCollection_EmployeeFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderProgramCollection] ADD CONSTRAINT [FK_WorkOrderProgramCollection_EmployeeFK] FOREIGN KEY ([EmployeeFK]) REFERENCES [dbo].[User] ([UserPK])
IF OBJECT_ID(N'FK_WorkOrderProgramCollection_WorkOrderProgramFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderProgramCollection] ADD CONSTRAINT [FK_WorkOrderProgramCollection_WorkOrderProgramFK] FOREIGN KEY ([WorkOrderProgramFK]) REFERENCES [dbo].[WorkOrderProgram] ([WorkOrderProgramPK])
IF OBJECT_ID(N'FK_WorkOrderProgramCollection_WorkOrderTypeOfHourFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderProgramCollection] ADD CONSTRAINT [FK_WorkOrderProgramCollection_WorkOrderTypeOfHourFK] FOREIGN KEY ([WorkOrderTypeOfHourFK]) REFERENCES [dbo].[WorkOrderTypeOfHour] ([WorkOrderTypeOfHourPK])
IF OBJECT_ID(N'FK_WorkOrderProgramWorkOrder_WorkOrderProgramFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderProgramWorkOrder] ADD CONSTRAINT [FK_WorkOrderProgramWorkOrder_WorkOrderProgramFK] FOREIGN KEY ([WorkOrderProgramFK]) REFERENCES [dbo].[WorkOrderProgram] ([WorkOrderProgramPK])
IF OBJECT_ID(N'FK_WorkOrderProgram_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderProgram] ADD CONSTRAINT [FK_WorkOrderProgram_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderProgram_MachineFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderProgram] ADD CONSTRAINT [FK_WorkOrderProgram_MachineFK] FOREIGN KEY ([MachineFK]) REFERENCES [dbo].[Machine] ([MachinePK])
IF OBJECT_ID(N'FK_WorkOrderProgram_WorkOrderNestFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderProgram] ADD CONSTRAINT [FK_WorkOrderProgram_WorkOrderNestFK] FOREIGN KEY ([WorkOrderNestFK]) REFERENCES [dbo].[WorkOrderNest] ([WorkOrderNestPK])
IF OBJECT_ID(N'FK_WorkOrderProgram_WorkOrderNestStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderProgram] ADD CONSTRAINT [FK_WorkOrderProgram_WorkOrderNestStatusFK] FOREIGN KEY ([WorkOrderNestStatusFK]) REFERENCES [dbo].[WorkOrderNestStatus] ([WorkOrderNestStatusPK])
IF OBJECT_ID(N'FK_WorkOrderRelease_CellFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderRelease] ADD CONSTRAINT [FK_WorkOrderRelease_CellFK] FOREIGN KEY ([CellFK]) REFERENCES [dbo].[Cell] ([CellPK])
IF OBJECT_ID(N'FK_WorkOrderRelease_HardwareItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderRelease] ADD CONSTRAINT [FK_WorkOrderRelease_HardwareItemFK] FOREIGN KEY ([HardwareItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderRelease_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderRelease] ADD CONSTRAINT [FK_WorkOrderRelease_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderRelease_MaterialItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderRelease] ADD CONSTRAINT [FK_WorkOrderRelease_MaterialItemFK] FOREIGN KEY ([MaterialItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderRelease_OutsideProcessingItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderRelease] ADD CONSTRAINT [FK_WorkOrderRelease_OutsideProcessingItemFK] FOREIGN KEY ([OutsideProcessingItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrderRelease_ParentRouterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderRelease] ADD CONSTRAINT [FK_WorkOrderRelease_ParentRouterFK] FOREIGN KEY ([ParentRouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_WorkOrderRelease_RouterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderRelease] ADD CONSTRAINT [FK_WorkOrderRelease_RouterFK] FOREIGN KEY ([RouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_WorkOrderRelease_RouterWorkCenterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderRelease] ADD CONSTRAINT [FK_WorkOrderRelease_RouterWorkCenterFK] FOREIGN KEY ([RouterWorkCenterFK]) REFERENCES [dbo].[RouterWorkCenter] ([RouterWorkCenterPK])
IF OBJECT_ID(N'FK_WorkOrderRelease_WorkOrderFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrderRelease] ADD CONSTRAINT [FK_WorkOrderRelease_WorkOrderFK] FOREIGN KEY ([WorkOrderFK]) REFERENCES [dbo].[WorkOrder] ([WorkOrderPK])
IF OBJECT_ID(N'FK_WorkOrder_CellFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_CellFK] FOREIGN KEY ([CellFK]) REFERENCES [dbo].[Cell] ([CellPK])
IF OBJECT_ID(N'FK_WorkOrder_CustomerFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_CustomerFK] FOREIGN KEY ([CustomerFK]) REFERENCES [dbo].[Party] ([PartyPK])
IF OBJECT_ID(N'FK_WorkOrder_DivisionFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_DivisionFK] FOREIGN KEY ([DivisionFK]) REFERENCES [dbo].[Division] ([DivisionPK])
IF OBJECT_ID(N'FK_WorkOrder_HardwareCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_HardwareCertificationFK] FOREIGN KEY ([HardwareCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_WorkOrder_ItemFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_ItemFK] FOREIGN KEY ([ItemFK]) REFERENCES [dbo].[Item] ([ItemPK])
IF OBJECT_ID(N'FK_WorkOrder_MaterialCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_MaterialCertificationFK] FOREIGN KEY ([MaterialCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_WorkOrder_OutsideProcessingCertificationFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_OutsideProcessingCertificationFK] FOREIGN KEY ([OutsideProcessingCertificationFK]) REFERENCES [dbo].[CertificationType] ([CertificationTypePK])
IF OBJECT_ID(N'FK_WorkOrder_RouterFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_RouterFK] FOREIGN KEY ([RouterFK]) REFERENCES [dbo].[Router] ([RouterPK])
IF OBJECT_ID(N'FK_WorkOrder_WorkOrderStatusFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_WorkOrderStatusFK] FOREIGN KEY ([WorkOrderStatusFK]) REFERENCES [dbo].[WorkOrderStatus] ([WorkOrderStatusPK])
IF OBJECT_ID(N'FK_WorkOrder_WorkOrderTotalFK', N'F') IS NULL
ALTER TABLE [dbo].[WorkOrder] ADD CONSTRAINT [FK_WorkOrder_WorkOrderTotalFK] FOREIGN KEY ([WorkOrderTotalFK]) REFERENCES [dbo].[WorkOrderTotal] ([WorkOrderTotalPK])
