-- HealthcareDB for MariaDB: the tables and the stored procedures that the web parts and Workflow1 call.
-- Load into an existing database: mysql HealthcareDB < HealthcareDB.sql

CREATE TABLE IF NOT EXISTS Activity (
    ActivityId INT AUTO_INCREMENT PRIMARY KEY,
    AccountName VARCHAR(255) NOT NULL,
    ActivityType VARCHAR(255) NOT NULL
);

CREATE TABLE IF NOT EXISTS LogActivity (
    LogActivityId INT AUTO_INCREMENT PRIMARY KEY,
    AccountName VARCHAR(255) NOT NULL,
    ActivityType VARCHAR(255),
    ActivityUnits VARCHAR(255),
    LoggedOn DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS Prescription (
    PrescriptionId INT AUTO_INCREMENT PRIMARY KEY,
    AccountName VARCHAR(255) NOT NULL,
    Medicine VARCHAR(255),
    Dosage VARCHAR(255),
    PrescribedOn VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS Vital (
    VitalId INT AUTO_INCREMENT PRIMARY KEY,
    AccountName VARCHAR(255) NOT NULL,
    VitalName VARCHAR(255),
    Reading VARCHAR(255),
    TakenOn VARCHAR(255)
);

CREATE TABLE IF NOT EXISTS Enrollment (
    EnrollmentId INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(255), Address VARCHAR(1000), Email VARCHAR(255), Phone VARCHAR(255), DOB VARCHAR(255),
    Gender VARCHAR(255), AccountName VARCHAR(255), MaritalStatus VARCHAR(255), isPregnant VARCHAR(255),
    Height VARCHAR(255), Weight VARCHAR(255), SystolicBP VARCHAR(255), DiastolicBP VARCHAR(255),
    TotalChol VARCHAR(255), HDLChol VARCHAR(255), Motivation VARCHAR(4000), `Group` VARCHAR(255),
    Priority VARCHAR(255), DateModified VARCHAR(255)
);

DELIMITER //

CREATE OR REPLACE PROCEDURE usp_GetActivity(IN UserID VARCHAR(255))
BEGIN
    SELECT ActivityId, ActivityType FROM Activity WHERE AccountName = UserID ORDER BY ActivityId;
END //

CREATE OR REPLACE PROCEDURE usp_LogActivity(IN ActivityType VARCHAR(255), IN ActivityUnits VARCHAR(255), IN UserID VARCHAR(255))
BEGIN
    INSERT INTO LogActivity (AccountName, ActivityType, ActivityUnits) VALUES (UserID, ActivityType, ActivityUnits);
END //

CREATE OR REPLACE PROCEDURE usp_GetPrescription(IN UserID VARCHAR(255))
BEGIN
    SELECT Medicine, Dosage, PrescribedOn FROM Prescription WHERE AccountName = UserID ORDER BY PrescriptionId;
END //

CREATE OR REPLACE PROCEDURE usp_GetVital(IN UserID VARCHAR(255))
BEGIN
    SELECT VitalName, Reading, TakenOn FROM Vital WHERE AccountName = UserID ORDER BY VitalId;
END //

CREATE OR REPLACE PROCEDURE usp_SummaryReport(IN UserID VARCHAR(255))
BEGIN
    SELECT Name, Address, Email, Phone, DOB FROM Enrollment WHERE AccountName = UserID
        ORDER BY EnrollmentId DESC LIMIT 1;
    SELECT ActivityType, ActivityUnits, LoggedOn FROM LogActivity WHERE AccountName = UserID ORDER BY LogActivityId;
    SELECT VitalName, Reading, TakenOn FROM Vital WHERE AccountName = UserID ORDER BY VitalId;
END //

CREATE OR REPLACE PROCEDURE usp_LogEnrollmentData(
    IN Name VARCHAR(255), IN Address VARCHAR(1000), IN Email VARCHAR(255), IN Phone VARCHAR(255), IN DOB VARCHAR(255),
    IN Gender VARCHAR(255), IN AccountName VARCHAR(255), IN MaritalStatus VARCHAR(255), IN isPregnant VARCHAR(255),
    IN Height VARCHAR(255), IN Weight VARCHAR(255), IN SystolicBP VARCHAR(255), IN DiastolicBP VARCHAR(255),
    IN TotalChol VARCHAR(255), IN HDLChol VARCHAR(255), IN Motivation VARCHAR(4000), IN `Group` VARCHAR(255),
    IN Priority VARCHAR(255), IN DateModified VARCHAR(255))
BEGIN
    INSERT INTO Enrollment (Name, Address, Email, Phone, DOB, Gender, AccountName, MaritalStatus, isPregnant,
        Height, Weight, SystolicBP, DiastolicBP, TotalChol, HDLChol, Motivation, `Group`, Priority, DateModified)
    VALUES (Name, Address, Email, Phone, DOB, Gender, AccountName, MaritalStatus, isPregnant,
        Height, Weight, SystolicBP, DiastolicBP, TotalChol, HDLChol, Motivation, `Group`, Priority, DateModified);
END //

DELIMITER ;
