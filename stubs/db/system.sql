-- Stand-in: the sample system database (SAMSYS) for this project's tests and tries, in place of the
-- accounting system's SQL Server system database. It holds the data dictionary DATADICT and no company
-- tables (no CSCOM), so it is an accounting database but not a company.
CREATE TABLE datadict (tablename char(8), PRIMARY KEY (tablename));
INSERT INTO datadict VALUES ('DATADICT');
