-- Stand-in: sample G/L history rows of the sample company (SAMLTD), for this project's tests and tries,
-- in place of the accounting system's data. The tab defaults through posting sequence 57 and batch
-- 000042 (company-data.sql); a few rows fall on each side.

-- Posting journals: CODESTATUS 1 printed, 0 unprinted; 60 lies past the default.
INSERT INTO glpjd (postingseq, codestatus) VALUES (10, 1), (11, 0), (57, 1), (60, 1);
INSERT INTO glpjdo (postingseq) VALUES (10), (11), (57), (60);
INSERT INTO glpjc (postingseq) VALUES (10), (60);
INSERT INTO glperr (postingseq) VALUES (11), (57);

-- Batches: BATCHSTAT 4 posted, 3 deleted, 1 open; 000050 lies past the default.
INSERT INTO glbctl (batchid, batchstat) VALUES ('000010', 4), ('000011', 3), ('000012', 1), ('000050', 4);
INSERT INTO gljeh (batchid) VALUES ('000010'), ('000011'), ('000012'), ('000050');
INSERT INTO gljed (batchnbr) VALUES ('000010'), ('000010'), ('000012'), ('000050');
INSERT INTO gljedo (batchnbr) VALUES ('000011'), ('000050');
INSERT INTO gljec (batchnbr) VALUES ('000010'), ('000012');
