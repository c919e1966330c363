-- The Admin database in MariaDB's SQL, run with lower_case_table_names=1 and sql_mode=MSSQL.
CREATE DATABASE Admin;
USE Admin;

CREATE TABLE [Group] (GroupID INT AUTO_INCREMENT PRIMARY KEY, GroupName VARCHAR(100), Groupdesc VARCHAR(200), GroupEnum INT);
CREATE TABLE [user] (UserName VARCHAR(50), Password VARCHAR(50), GroupID INT);
CREATE TABLE servicedp1 (serviceid INT AUTO_INCREMENT PRIMARY KEY, serviceownerid INT, servicename VARCHAR(50), servicedesc VARCHAR(50), servicetype INT);
CREATE TABLE serviceitemdp1 (ServiceItemID INT AUTO_INCREMENT PRIMARY KEY, ServiceID INT, ServiceItemName VARCHAR(50));
CREATE TABLE tender (TenderID INT AUTO_INCREMENT PRIMARY KEY, TenderName VARCHAR(50), TenderDesc VARCHAR(50), TenderStartDate DATETIME, TenderEndDate DATETIME, TenderStart DATETIME, TenderMoney DECIMAL(19,4), TenderOwnerID INT);
CREATE TABLE biddp1 (BidID INT AUTO_INCREMENT PRIMARY KEY, TenderID INT);
CREATE TABLE tenderresult (TenderProcessID INT AUTO_INCREMENT PRIMARY KEY, TenderID INT, TenderName VARCHAR(50), BidID INT, Overall INT);
CREATE TABLE tenderresultdetails (TenderProcessID INT, Criterion VARCHAR(50), Score INT);
CREATE TABLE voteprocess (ProcessID INT AUTO_INCREMENT PRIMARY KEY, VoteProcessName VARCHAR(50), VoteProcessDesc VARCHAR(50), VoteProcessOwnerID INT, VoteStartDate VARCHAR(20), VoteEnddate VARCHAR(20));
CREATE TABLE Party (PartyID INT AUTO_INCREMENT PRIMARY KEY, PartyName VARCHAR(50), PartyDesc VARCHAR(50), VoteProcessID INT);
CREATE TABLE serviceconsume (ID INT AUTO_INCREMENT PRIMARY KEY, ConsumerID INT, Payed INT, Date VARCHAR(10));
CREATE TABLE ServiceConsumeProcessDetailsDP1 (ServiceItemID INT, ServiceConsumeID INT, ServiceItemValue VARCHAR(20));
CREATE TABLE egovobject (EGOwnerID INT, serverid INT);
CREATE TABLE groupserver (serverid INT AUTO_INCREMENT PRIMARY KEY, servername VARCHAR(50), GroupID INT, DataSource VARCHAR(100));
CREATE TABLE ministryserver (serverid INT, servername VARCHAR(50), EGOwnerID INT);
CREATE TABLE serveruser (serverid INT, username VARCHAR(50), password VARCHAR(50));
CREATE TABLE pageregistry (PageValue VARCHAR(50), DateTime VARCHAR(10), IPAddress VARCHAR(50), UserName VARCHAR(50), [Group] INT);

DELIMITER //
CREATE PROCEDURE insertgroup(GroupName VARCHAR(100), Groupdesc VARCHAR(200), GroupEnum INT)
  INSERT INTO [Group](GroupName, Groupdesc, GroupEnum) VALUES (GroupName, Groupdesc, GroupEnum)//
CREATE PROCEDURE insertuser(UserName VARCHAR(50), Password VARCHAR(50), GroupID INT)
  INSERT INTO [user](UserName, Password, GroupID) VALUES (UserName, Password, GroupID)//
CREATE PROCEDURE GetServiceName(Username VARCHAR(50), Password VARCHAR(50), OUT groupid INT)
  SET groupid = (SELECT u.GroupID FROM [user] u WHERE u.UserName = Username AND u.Password = Password LIMIT 1)//
CREATE PROCEDURE GetGroupID(USername VARCHAR(50), Password VARCHAR(50), OUT Groupid INT)
  CALL GetServiceName(USername, Password, Groupid)//
CREATE PROCEDURE insertservicedp1(serviceownerid INT, servicename VARCHAR(50), servicedesc VARCHAR(50), Servicetype INT, OUT serviceid INT)
BEGIN
  INSERT INTO servicedp1(serviceownerid, servicename, servicedesc, servicetype) VALUES (serviceownerid, servicename, servicedesc, Servicetype);
  SET serviceid = LAST_INSERT_ID();
END//
CREATE PROCEDURE InsertTenderGetTenderID(TenderName VARCHAR(50), TenderDesc VARCHAR(50), TenderStartDate DATETIME, TenderEndDate DATETIME, OUT TenderID INT, TenderStart DATETIME, TenderMoney DECIMAL(19,4), TenderOwnerID INT)
BEGIN
  INSERT INTO tender(TenderName, TenderDesc, TenderStartDate, TenderEndDate, TenderStart, TenderMoney, TenderOwnerID) VALUES (TenderName, TenderDesc, TenderStartDate, TenderEndDate, TenderStart, TenderMoney, TenderOwnerID);
  SET TenderID = LAST_INSERT_ID();
END//
CREATE PROCEDURE AddVoteProcess(VoteProcessName VARCHAR(50), VoteProcessDesc VARCHAR(50), VoteProcessOwnerID INT, OUT ProcessID INT, VoteStartDate VARCHAR(20), VoteEnddate VARCHAR(20))
BEGIN
  INSERT INTO voteprocess(VoteProcessName, VoteProcessDesc, VoteProcessOwnerID, VoteStartDate, VoteEnddate) VALUES (VoteProcessName, VoteProcessDesc, VoteProcessOwnerID, VoteStartDate, VoteEnddate);
  SET ProcessID = LAST_INSERT_ID();
END//
CREATE PROCEDURE insertServiceConsume(ConsumerID INT, Payed INT, Date VARCHAR(10), OUT ID INT)
BEGIN
  INSERT INTO serviceconsume(ConsumerID, Payed, Date) VALUES (ConsumerID, Payed, Date);
  SET ID = LAST_INSERT_ID();
END//
DELIMITER ;
