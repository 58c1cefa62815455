-- Entity Framework creates the repository tests' database (happy_ef_test) from the model.
DROP DATABASE IF EXISTS happy_ef_test;
