-- Stand-in: sample B/K history rows of the sample company (SAMLTD), for this project's tests and tries,
-- in place of the accounting system's data. Transactions sit around 2024-03-31 for bank BANK1, entries
-- and posting journals around the defaults that the BKJCTL rows of company-data.sql give (entries
-- through 6, reconciliation through 2, transfer through 4).

-- Bank BANK1 purges transactions posted at least 30 days before the cut-off.
INSERT INTO bkacct (bank, agepurge) VALUES ('BANK1', 30), ('BANK2', 0);
-- BANK1/1 every line completed and old; BANK1/2 one line not completed; BANK1/3 posted 10 days before
-- 2024-03-31; BANK1/4 a void line; BANK2/1 another bank.
INSERT INTO bktranh (bank, serial, lines) VALUES
  ('BANK1', 1, 2), ('BANK1', 2, 2), ('BANK1', 3, 1), ('BANK1', 4, 1), ('BANK2', 1, 1);
INSERT INTO bktrand (bank, serial, line, completed, dateremit, entrytype, postdate, recstatus) VALUES
  ('BANK1', 1, 1, 10, 20240110, 1, 20240115, 1),
  ('BANK1', 1, 2, 10, 20240110, 1, 20240115, 1),
  ('BANK1', 2, 1, 10, 20240110, 1, 20240115, 1),
  ('BANK1', 2, 2, 0, 20240110, 1, 20240115, 1),
  ('BANK1', 3, 1, 10, 20240310, 1, 20240321, 1),
  ('BANK1', 4, 1, 10, 20240110, 1, 0, 2),
  ('BANK2', 1, 1, 10, 20240110, 1, 20240115, 1);

-- Entries: COMPLETED 10; entry 2 is not completed, entry 8 lies past the default.
INSERT INTO bkenth (sequenceno, completed) VALUES (1, 10), (2, 0), (3, 10), (8, 10);
INSERT INTO bkentd (sequenceno) VALUES (1), (2), (3), (3), (8);

-- Journal rows of BKJCTL 1-2 (reconciliation), 3-4 (transfer), 5-6 (entries); odd ones printed.
INSERT INTO bkjrnl (pstseq) VALUES (1), (2);
INSERT INTO bkjtranh (pstseq) VALUES (1), (2);
INSERT INTO bkjtrand (pstseq) VALUES (1), (2);
INSERT INTO bkjtfr (pstseq) VALUES (3), (4);
INSERT INTO bkjtfrd (pstseq) VALUES (3), (4);
INSERT INTO bkjenth (pstseq) VALUES (5), (6);
INSERT INTO bkjentd (pstseq) VALUES (5), (5), (6);
INSERT INTO bkjerr (pstseq) VALUES (1), (3), (5), (6);
