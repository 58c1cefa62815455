-- The schema reader's and generator's tests' database: a table with a nullable int, a BIT and a
-- foreign key, the table it refers to, and a view.
DROP DATABASE IF EXISTS happy_schema_test;
CREATE DATABASE happy_schema_test CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
USE happy_schema_test;
CREATE TABLE Customers (Id CHAR(36) NOT NULL PRIMARY KEY, Name VARCHAR(50) NOT NULL);
CREATE TABLE Orders (
  Id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CustomerId CHAR(36) NOT NULL,
  Quantity INT NULL,
  Note VARCHAR(100) NULL,
  Paid BIT NOT NULL,
  CONSTRAINT FK_Orders_Customers FOREIGN KEY (CustomerId) REFERENCES Customers (Id)
);
CREATE VIEW CustomerOrders AS
  SELECT o.Id, c.Name, o.Quantity FROM Orders o JOIN Customers c ON c.Id = o.CustomerId;
