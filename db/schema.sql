-- Tables and stored procedures that the data classes name, for MariaDB.
CREATE TABLE tblCustomerCategories (Category_ID INT PRIMARY KEY, Category_Name VARCHAR(100));
CREATE TABLE tblRecurringNumber (Next_Number INT NOT NULL);
INSERT INTO tblRecurringNumber VALUES (1);
CREATE TABLE tblRecurringInvoices (RecInvoice_ID INT PRIMARY KEY, RecInvoice_Number VARCHAR(50));

CREATE PROCEDURE sp_CustomerCategories_Select(Category_ID INT)
    SELECT * FROM tblCustomerCategories c WHERE c.Category_ID = Category_ID;
CREATE PROCEDURE sp_CustomerCategories_Select_All()
    SELECT * FROM tblCustomerCategories;
CREATE PROCEDURE sp_CustomerCategories_Insert(Category_ID INT, Category_Name VARCHAR(100))
    INSERT INTO tblCustomerCategories VALUES (Category_ID, Category_Name);
CREATE PROCEDURE sp_CustomerCategories_Update(Category_ID INT, Category_Name VARCHAR(100))
    UPDATE tblCustomerCategories c SET c.Category_Name = Category_Name WHERE c.Category_ID = Category_ID;
CREATE PROCEDURE sp_CustomerCategories_Delete(Category_ID INT)
    DELETE c FROM tblCustomerCategories c WHERE c.Category_ID = Category_ID;

CREATE PROCEDURE sp_RecurringInvoice_Number_Increment()
    UPDATE tblRecurringNumber SET Next_Number = Next_Number + 1;
CREATE PROCEDURE sp_RecurringInvoice_Check_Number(RecInvoice_ID INT, RecInvoice_Number VARCHAR(50))
    SELECT COUNT(*) AS Column_1 FROM tblRecurringInvoices r
    WHERE r.RecInvoice_Number = RecInvoice_Number AND r.RecInvoice_ID <> RecInvoice_ID;
