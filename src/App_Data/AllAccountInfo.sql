CREATE TABLE User_Login (User_Name NVARCHAR(50) NOT NULL PRIMARY KEY, User_Password NVARCHAR(50) NOT NULL);
CREATE TABLE Account_Name (ID INTEGER IDENTITY(1,1) PRIMARY KEY, AN_Account_Name NVARCHAR(100) NOT NULL, AN_Type NVARCHAR(50) NOT NULL);
INSERT INTO User_Login (User_Name, User_Password) VALUES ('admin', 'admin123');
INSERT INTO Account_Name (AN_Account_Name, AN_Type) VALUES ('Cash', 'Asset'), ('Bank', 'Asset'), ('Sales', 'Income');
