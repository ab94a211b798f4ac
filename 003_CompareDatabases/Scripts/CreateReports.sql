-- 003 DatabaseUpdater, step 6: the report groups the screens open their reports by (ReportGroupCode)
-- and the report types they look up by code.
USE [%UsersDB%]

IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'001')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'001', N'Activity Log Report Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'002')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'002', N'Department Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'003')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'003', N'Division Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'004')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'004', N'Inventory Quantity Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'005')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'005', N'Inventory Transaction Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'006')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'006', N'Inventory Worksheet')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'007')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'007', N'Invoice Main')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'008')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'008', N'Item Class Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'009')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'009', N'Item Number Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'010')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'010', N'Location Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'011')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'011', N'Machine Setup Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'012')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'012', N'Machine Maintenance Schedule Request List Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'013')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'013', N'Machine Maintenance Schedule Work Order Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'014')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'014', N'Machine Maintenance Schedule Work Order List Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'015')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'015', N'Quote')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'016')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'016', N'Request For Quote Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'017')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'017', N'Request For Quote Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'018')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'018', N'Router Main')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'019')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'019', N'Sales Order Main')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'020')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'020', N'Purchase Order Main')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'022')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'022', N'Work Order Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'023')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'023', N'Work Center Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'024')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'024', N'Machine Category Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'025')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'025', N'Machine Type Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'026')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'026', N'User Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'027')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'027', N'Labor Collection Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'028')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'028', N'Labor Efficiency Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'029')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'029', N'Time Card Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'030')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'030', N'User Accrual Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'031')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'031', N'Absentee Report Screen')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'032')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'032', N'Invoice Report User Control')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'033')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'033', N'Warning Window')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'034')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'034', N'Evaluation Window')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'035')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'035', N'Employee HRMaintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'036')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'036', N'Work Order Bom Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'037')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'037', N'Work Order Work Center Loading Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'038')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'038', N'Labor Efficiency Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'039')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'039', N'Labor Efficiency Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'040')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'040', N'Labor Efficiency Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'041')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'041', N'Labor Efficiency Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'042')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'042', N'Labor Efficiency Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'043')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'043', N'Purchase Order Receiving Main')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'044')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'044', N'Purchase Order Query Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'045')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'045', N'Quality Control Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'046')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'046', N'Sales Orders Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'047')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'047', N'Item Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'048')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'048', N'Inventory Adjustment')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'049')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'049', N'Work Order Main')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'050')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'050', N'Manifest Main')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'051')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'051', N'Item MPSMain')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'052')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'052', N'Fixed Asset Report Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'053')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'053', N'Global Scheduling')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'054')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'054', N'Pick List Group Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'056')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'056', N'Purchase Order Request Main')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'057')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'057', N'MRPMain')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'058')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'058', N'Purchase Order Receiving Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'059')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'059', N'Customer Aging Summary Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'060')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'060', N'Customer Aging Detail Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'061')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'061', N'Company Balance Sheet Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'062')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'062', N'Account Transaction Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'063')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'063', N'Profit And Loss Report')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'064')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'064', N'Purchase RFQMain')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'065')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'065', N'Bill Payment View Check')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'067')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'067', N'Customer Center Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'068')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'068', N'Project Detail Control')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'069')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'069', N'Quality Control Window')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportGroup] WHERE [Code] = N'070')
	INSERT INTO [dbo].[ReportGroup] ([Code], [Description]) VALUES (N'070', N'Supplier Center Maintenance')
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'001001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'001001', N'Activity Log' FROM [dbo].[ReportGroup] WHERE [Code] = N'001'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'002001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'002001', N'Department' FROM [dbo].[ReportGroup] WHERE [Code] = N'002'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'004001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'004001', N'Inventory Quantity' FROM [dbo].[ReportGroup] WHERE [Code] = N'004'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'004002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'004002', N'Inventory Quantity Barcode' FROM [dbo].[ReportGroup] WHERE [Code] = N'004'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'005001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'005001', N'Inventory Transaction' FROM [dbo].[ReportGroup] WHERE [Code] = N'005'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'006001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'006001', N'Worksheet' FROM [dbo].[ReportGroup] WHERE [Code] = N'006'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'006002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'006002', N'Reconciliation' FROM [dbo].[ReportGroup] WHERE [Code] = N'006'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'006003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'006003', N'Export Worksheet' FROM [dbo].[ReportGroup] WHERE [Code] = N'006'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'007001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'007001', N'Invoice' FROM [dbo].[ReportGroup] WHERE [Code] = N'007'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'007002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'007002', N'Invoice With Kit' FROM [dbo].[ReportGroup] WHERE [Code] = N'007'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'007003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'007003', N'Packing Slip' FROM [dbo].[ReportGroup] WHERE [Code] = N'007'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'007004')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'007004', N'Packing Slip With Kit' FROM [dbo].[ReportGroup] WHERE [Code] = N'007'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'008001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'008001', N'Item Class' FROM [dbo].[ReportGroup] WHERE [Code] = N'008'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'009001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'009001', N'Item Number' FROM [dbo].[ReportGroup] WHERE [Code] = N'009'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'010001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'010001', N'Location' FROM [dbo].[ReportGroup] WHERE [Code] = N'010'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'011001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'011001', N'Machine Setup' FROM [dbo].[ReportGroup] WHERE [Code] = N'011'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'012001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'012001', N'Machine Maintenance Single Request' FROM [dbo].[ReportGroup] WHERE [Code] = N'012'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'012002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'012002', N'Machine Maintenance Request' FROM [dbo].[ReportGroup] WHERE [Code] = N'012'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'013001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'013001', N'Machine Maintenance Single Work Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'013'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'014001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'014001', N'Machine Maintenance Work Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'014'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'014002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'014002', N'Maintenance Work Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'014'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'015001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'015001', N'Quote' FROM [dbo].[ReportGroup] WHERE [Code] = N'015'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'015002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'015002', N'Quote Assembly' FROM [dbo].[ReportGroup] WHERE [Code] = N'015'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'015003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'015003', N'Quote Assembly Tree' FROM [dbo].[ReportGroup] WHERE [Code] = N'015'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'016001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'016001', N'Request For Quote' FROM [dbo].[ReportGroup] WHERE [Code] = N'016'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'016002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'016002', N'Request For Quote With Kit' FROM [dbo].[ReportGroup] WHERE [Code] = N'016'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'016003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'016003', N'Request For Quote Analysis' FROM [dbo].[ReportGroup] WHERE [Code] = N'016'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'017001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'017001', N'Request For Quote List' FROM [dbo].[ReportGroup] WHERE [Code] = N'017'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'018001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'018001', N'Router Assembly' FROM [dbo].[ReportGroup] WHERE [Code] = N'018'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'019001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'019001', N'Sales Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'019'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'019002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'019002', N'Sales Order With Kit' FROM [dbo].[ReportGroup] WHERE [Code] = N'019'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'020001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'020001', N'Home Currency Purchase Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'020'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'020002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'020002', N'Foreign Currency Purchase Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'020'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'020003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'020003', N'Home Currency Blanket Purchase Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'020'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'020004')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'020004', N'Foreign Currency Blanket Purchase Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'020'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'020005')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'020005', N'Purchase Order Label' FROM [dbo].[ReportGroup] WHERE [Code] = N'020'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'020006')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'020006', N'Email RFQ' FROM [dbo].[ReportGroup] WHERE [Code] = N'020'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'022001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'022001', N'Work Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'022'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'022002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'022002', N'Work Order Tracking' FROM [dbo].[ReportGroup] WHERE [Code] = N'022'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'023001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'023001', N'Machine' FROM [dbo].[ReportGroup] WHERE [Code] = N'023'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'024001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'024001', N'Machine Category' FROM [dbo].[ReportGroup] WHERE [Code] = N'024'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'025001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'025001', N'Machine Type' FROM [dbo].[ReportGroup] WHERE [Code] = N'025'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'026001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'026001', N'Users' FROM [dbo].[ReportGroup] WHERE [Code] = N'026'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'027001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'027001', N'Labor Collection' FROM [dbo].[ReportGroup] WHERE [Code] = N'027'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'028001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'028001', N'Labor Efficiency Single Department' FROM [dbo].[ReportGroup] WHERE [Code] = N'028'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'029001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'029001', N'Pay Period' FROM [dbo].[ReportGroup] WHERE [Code] = N'029'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'029002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'029002', N'Pay Period Summary' FROM [dbo].[ReportGroup] WHERE [Code] = N'029'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'029003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'029003', N'Time Card' FROM [dbo].[ReportGroup] WHERE [Code] = N'029'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'030001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'030001', N'Employee Accrual Summary' FROM [dbo].[ReportGroup] WHERE [Code] = N'030'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'031001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'031001', N'Attendance Detail' FROM [dbo].[ReportGroup] WHERE [Code] = N'031'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'031002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'031002', N'Attendance Summary' FROM [dbo].[ReportGroup] WHERE [Code] = N'031'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'032001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'032001', N'Invoice Report' FROM [dbo].[ReportGroup] WHERE [Code] = N'032'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'033001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'033001', N'Warning Sign Off' FROM [dbo].[ReportGroup] WHERE [Code] = N'033'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'034001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'034001', N'HR Evaluation Sign Off' FROM [dbo].[ReportGroup] WHERE [Code] = N'034'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'035001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'035001', N'Employee Summary' FROM [dbo].[ReportGroup] WHERE [Code] = N'035'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'036001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'036001', N'Work Order BOM' FROM [dbo].[ReportGroup] WHERE [Code] = N'036'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'037001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'037001', N'Work Order Work Center' FROM [dbo].[ReportGroup] WHERE [Code] = N'037'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'038001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'038001', N'Labor Efficiency Single Employee' FROM [dbo].[ReportGroup] WHERE [Code] = N'038'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'039001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'039001', N'Labor Efficiency Single Work Center' FROM [dbo].[ReportGroup] WHERE [Code] = N'039'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'040001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'040001', N'Labor Efficiency Multiple Department' FROM [dbo].[ReportGroup] WHERE [Code] = N'040'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'041001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'041001', N'Labor Efficiency Multiple Employee' FROM [dbo].[ReportGroup] WHERE [Code] = N'041'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'042001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'042001', N'Labor Efficiency Multiple Work Center' FROM [dbo].[ReportGroup] WHERE [Code] = N'042'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'043001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'043001', N'Home Currency Purchase Order Receiving' FROM [dbo].[ReportGroup] WHERE [Code] = N'043'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'043002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'043002', N'Foreign Currency Purchase Order Receiving' FROM [dbo].[ReportGroup] WHERE [Code] = N'043'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'043003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'043003', N'Purchase Order Receiving Label' FROM [dbo].[ReportGroup] WHERE [Code] = N'043'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'044001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'044001', N'Purchase Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'044'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'045001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'045001', N'Quality Control Master' FROM [dbo].[ReportGroup] WHERE [Code] = N'045'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'046001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'046001', N'Sales Order List' FROM [dbo].[ReportGroup] WHERE [Code] = N'046'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'046002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'046002', N'Sales Order List Amount' FROM [dbo].[ReportGroup] WHERE [Code] = N'046'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'046003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'046003', N'Sales Order Query By Customer' FROM [dbo].[ReportGroup] WHERE [Code] = N'046'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'046004')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'046004', N'Sales Order Query By Item' FROM [dbo].[ReportGroup] WHERE [Code] = N'046'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'047001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'047001', N'Item Listing' FROM [dbo].[ReportGroup] WHERE [Code] = N'047'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'048001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'048001', [Description] FROM [dbo].[ReportGroup] WHERE [Code] = N'048'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049001', N'Work Order Selected Release' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049002', N'Work Order BOM' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049003', N'Work Order Move Ticket' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049004')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049004', N'Work Order Shear List' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049005')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049005', N'Work Order All Releases' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049006')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049006', N'Work Order Costing Summary' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049007')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049007', N'Work Order Assembly Costing Summary' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049008')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049008', N'Work Order Assembly Costing Detail All Releases' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049009')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049009', N'Work Order Assembly Costing Detail Selected Release' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049010')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049010', N'Work Order Assembly Labor All Releases' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'049011')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'049011', N'Work Order Assembly Labor Selected Release' FROM [dbo].[ReportGroup] WHERE [Code] = N'049'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'050001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'050001', N'Manifest Packing List' FROM [dbo].[ReportGroup] WHERE [Code] = N'050'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'050002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'050002', N'Manifest Bill Of Lading' FROM [dbo].[ReportGroup] WHERE [Code] = N'050'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'051001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'051001', N'Item MPS' FROM [dbo].[ReportGroup] WHERE [Code] = N'051'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'051002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'051002', N'MPS Multiple' FROM [dbo].[ReportGroup] WHERE [Code] = N'051'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'052001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'052001', N'Fixed Asset' FROM [dbo].[ReportGroup] WHERE [Code] = N'052'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'053001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'053001', [Description] FROM [dbo].[ReportGroup] WHERE [Code] = N'053'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'054001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'054001', N'Pick List Group' FROM [dbo].[ReportGroup] WHERE [Code] = N'054'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'054002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'054002', N'Pick List Group Detail' FROM [dbo].[ReportGroup] WHERE [Code] = N'054'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'056001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'056001', N'Purchase Order Request' FROM [dbo].[ReportGroup] WHERE [Code] = N'056'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'057001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'057001', N'MRP' FROM [dbo].[ReportGroup] WHERE [Code] = N'057'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'058001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'058001', N'Purchase Order Receiving By Receiver' FROM [dbo].[ReportGroup] WHERE [Code] = N'058'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'058002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'058002', N'Purchase Order Receiving By PO Number' FROM [dbo].[ReportGroup] WHERE [Code] = N'058'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'058003')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'058003', N'Purchase Order Receiving By Item' FROM [dbo].[ReportGroup] WHERE [Code] = N'058'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'058004')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'058004', N'Purchase Order Receiving By Vendor Receiving' FROM [dbo].[ReportGroup] WHERE [Code] = N'058'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'058005')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'058005', N'Purchase Order Receiving By Vendor Item Delivery' FROM [dbo].[ReportGroup] WHERE [Code] = N'058'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'058006')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'058006', N'Purchase Order Receiving By Vendor Item' FROM [dbo].[ReportGroup] WHERE [Code] = N'058'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'064001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'064001', N'Purchase Order' FROM [dbo].[ReportGroup] WHERE [Code] = N'064'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'064002')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'064002', N'RFQ Email' FROM [dbo].[ReportGroup] WHERE [Code] = N'064'
IF NOT EXISTS (SELECT 1 FROM [dbo].[ReportType] WHERE [Code] = N'065001')
	INSERT INTO [dbo].[ReportType] ([ReportGroupFK], [Code], [Description]) SELECT [ReportGroupPK], N'065001', N'Bill Payment Voucher Check' FROM [dbo].[ReportGroup] WHERE [Code] = N'065'
