-- The queries tests' database: four users whose names start with 张, one of them 张三, one with a
-- null Age, the others aged 28, 29 and 30; and the stored procedure that ProFindUserByNameQuerySpecification names.
DROP DATABASE IF EXISTS happy_query_test;
CREATE DATABASE happy_query_test CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
CREATE USER IF NOT EXISTS 'happy'@'127.0.0.1' IDENTIFIED BY 'happy';
CREATE USER IF NOT EXISTS 'happy'@'localhost' IDENTIFIED BY 'happy';
GRANT ALL ON *.* TO 'happy'@'127.0.0.1';
GRANT ALL ON *.* TO 'happy'@'localhost';
USE happy_query_test;
CREATE TABLE Users (Id CHAR(36) NOT NULL PRIMARY KEY, Name VARCHAR(50) NOT NULL, Age INT NULL);
INSERT INTO Users VALUES
  ('7c1e2a9e-0000-4000-8000-000000000001', '张三', 28),
  ('7c1e2a9e-0000-4000-8000-000000000002', '张四', 29),
  ('7c1e2a9e-0000-4000-8000-000000000003', '张五', 30),
  ('7c1e2a9e-0000-4000-8000-000000000004', '张六', NULL);
DELIMITER //
CREATE PROCEDURE ProFindUserByNameQuerySpecification(IN Name VARCHAR(50), OUT AverageAge INT)
BEGIN
  SELECT * FROM Users WHERE Users.Name LIKE Name;
  SELECT AVG(Age) INTO AverageAge FROM Users WHERE Users.Name LIKE Name;
END //
DELIMITER ;
