-- 003 DatabaseUpdater, first script: the master database that holds the schema the user's database is brought to.
IF DB_ID(N'DRAMETEC_Master') IS NULL
	CREATE DATABASE [DRAMETEC_Master]
