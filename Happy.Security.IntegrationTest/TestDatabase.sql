-- Entity Framework creates the security tests' database (happy_security_test) from SecurityUnitOfWork's model;
-- the query side reads the same database.
DROP DATABASE IF EXISTS happy_security_test;
