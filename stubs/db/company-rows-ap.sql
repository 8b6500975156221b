-- Stand-in: sample Accounts Payable history rows for the sample company (SAMLTD), in place of a real
-- company's data: a few rows on each side of every A/P clear's cut-off. Vendors V100-V200 are the
-- range the tests clear, V300 lies outside it; dates before 2022-12-31 are old, later ones are new.
-- The options in company-data.sql put every through batch at 42 and every posting sequence at 57.

-- 1099/CPRS amounts: through 2022-06 clears V100's 2021-12 and 2022-06.
INSERT INTO apccs (vendorid, cntyear, cntmonth) VALUES
  ('V100', '2021', '12'), ('V100', '2022', '06'), ('V100', '2022', '07'), ('V100', '2023', '01'), ('V300', '2020', '01');

-- Vendor comments by expiry date.
INSERT INTO apvcm (vendorid, dateexpr) VALUES
  ('V100', 20211231), ('V200', 20221231), ('V100', 20231231), ('V300', 20200101);

-- Fully paid documents. INV-A (with its payment document PY-CHK1, paid by check CHK1 cleared long ago)
-- and INV-H (check CHK4 reversed) go. Kept: INV-B (check CHK2 outstanding), INV-C (not paid) and
-- INV-D (shares check CHK3 with INV-C), INV-E (new), INV-F (V300), INV-G (its retainage RTG-G is not
-- paid), INV-J and credit note CN-J (CN-J is also applied to the unpaid INV-K).
INSERT INTO apobl (idvend, idinvc, idbank, idrmit, rtgapplyto, cntbtch, cntitem, longserial, dateinvc, swpaid, swrtg, swrtgout, txttrxtype) VALUES
  ('V100', 'INV-A',   '',      '',     '',      0, 0, 0, 20220301, 1, 0, 0, 1),
  ('V100', 'PY-CHK1', 'BANK1', 'CHK1', '',      5, 1, 1, 20220310, 1, 0, 0, 11),
  ('V100', 'INV-B',   '',      '',     '',      0, 0, 0, 20220401, 1, 0, 0, 1),
  ('V100', 'INV-C',   '',      '',     '',      0, 0, 0, 20220501, 0, 0, 0, 1),
  ('V100', 'INV-D',   '',      '',     '',      0, 0, 0, 20220501, 1, 0, 0, 1),
  ('V100', 'INV-E',   '',      '',     '',      0, 0, 0, 20230115, 1, 0, 0, 1),
  ('V300', 'INV-F',   '',      '',     '',      0, 0, 0, 20220301, 1, 0, 0, 1),
  ('V100', 'INV-G',   '',      '',     '',      0, 0, 0, 20220601, 1, 0, 0, 1),
  ('V100', 'RTG-G',   '',      '',     'INV-G', 0, 0, 0, 20220601, 0, 0, 0, 1),
  ('V100', 'INV-H',   '',      '',     '',      0, 0, 0, 20220701, 1, 0, 0, 1),
  ('V100', 'INV-J',   '',      '',     '',      0, 0, 0, 20220801, 1, 0, 0, 1),
  ('V100', 'CN-J',    '',      '',     '',      0, 0, 0, 20220801, 1, 0, 0, 3),
  ('V100', 'INV-K',   '',      '',     '',      0, 0, 0, 20220801, 0, 0, 0, 1);
INSERT INTO apobp (idvend, idinvc, idmemoxref, idbank, idrmit, cntbtch, cntitem, longserial, datermit, transtype) VALUES
  ('V100', 'INV-A', '',     'BANK1', 'CHK1', 5, 1, 1, 20220310, 11),
  ('V100', 'INV-B', '',     'BANK1', 'CHK2', 5, 2, 2, 20220410, 11),
  ('V100', 'INV-C', '',     'BANK1', 'CHK3', 5, 3, 3, 20220510, 11),
  ('V100', 'INV-D', '',     'BANK1', 'CHK3', 5, 3, 3, 20220510, 11),
  ('V100', 'INV-H', '',     'BANK1', 'CHK4', 5, 4, 4, 20220710, 11),
  ('V100', 'INV-J', 'CN-J', '',      '',     0, 0, 0, 20220801, 8),
  ('V100', 'INV-K', 'CN-J', '',      '',     0, 0, 0, 20220801, 8);
-- Checks (SWCHKCLRD 0 outstanding, 1 cleared, 2 reversed); a blank vendor is a miscellaneous payment:
-- MISC1 (cleared long ago) goes, MISC2 (outstanding) and MISC3 (dated after the cut-off) stay.
INSERT INTO appym (idbank, idvend, idrmit, cntbtch, cntitem, longserial, datermit, swchkclrd, dateclrd) VALUES
  ('BANK1', 'V100', 'CHK1',  5, 1, 1, 20220310, 1, 20220320),
  ('BANK1', 'V100', 'CHK2',  5, 2, 2, 20220410, 0, 0),
  ('BANK1', 'V100', 'CHK3',  5, 3, 3, 20220510, 1, 20220520),
  ('BANK1', 'V100', 'CHK4',  5, 4, 4, 20220710, 2, 0),
  ('BANK1', '',     'MISC1', 6, 1, 5, 20220101, 1, 20220115),
  ('BANK1', '',     'MISC2', 6, 2, 6, 20220101, 0, 0),
  ('BANK1', '',     'MISC3', 6, 3, 7, 20230601, 2, 0);
INSERT INTO aptrk (idbank, idvend, idrmit, cntbtch, cntentry, longserial) VALUES
  ('BANK1', 'V100', 'CHK1',  5, 1, 1),
  ('BANK1', 'V100', 'CHK2',  5, 2, 2),
  ('BANK1', '',     'MISC1', 6, 1, 5);
INSERT INTO apoblo (idvend, idinvc) VALUES ('V100', 'INV-A');
INSERT INTO apobs (idvend, idinvc) VALUES ('V100', 'INV-A'), ('V100', 'INV-B');
INSERT INTO apoblj (idvend, idinvc) VALUES ('V100', 'INV-A');
INSERT INTO apobljo (idvend, idinvc) VALUES ('V100', 'INV-A');
INSERT INTO apobljp (idvend, idinvc) VALUES ('V100', 'INV-A');

-- Posting journals: sequence 10 printed and posted to G/L, 11 posted but not printed, 12 printed but
-- not posted, 60 past the through sequence; the other batch types have 20 (goes) and 60 (stays).
INSERT INTO appjs (typebtch, postseqnce, swprinted, swpostgl) VALUES
  ('IN', 10, 1, 1), ('IN', 11, 0, 1), ('IN', 12, 1, 0), ('IN', 60, 1, 1),
  ('PY', 20, 1, 1), ('PY', 60, 1, 1), ('AD', 20, 1, 1), ('AD', 60, 1, 1), ('RV', 20, 1, 1), ('RV', 60, 1, 1);
INSERT INTO appjh (typebtch, postseqnce) VALUES
  ('IN', 10), ('IN', 11), ('IN', 12), ('IN', 60), ('PY', 20), ('PY', 60), ('AD', 20), ('AD', 60), ('RV', 20), ('RV', 60);
INSERT INTO appjd (typebtch, postseqnce) VALUES ('IN', 10), ('IN', 11), ('IN', 60);
INSERT INTO appjho (typebtch, postseqnce) VALUES ('IN', 10);
INSERT INTO appjdo (typebtch, postseqnce) VALUES ('IN', 10);
INSERT INTO apjtr (typebtch, postseqnce) VALUES ('IN', 10), ('PY', 60);

-- Posting errors.
INSERT INTO appter (codebatch, postingseq) VALUES
  ('IN', 10), ('IN', 60), ('PY', 10), ('PY', 60), ('AD', 10), ('AD', 60);

-- Invoice batches (status 1 open, 3 posted, 4 deleted): 1 and 2 go, 3 (open) and 50 (past 42) stay.
INSERT INTO apibc (cntbtch, btchstts) VALUES (1, 3), (2, 4), (3, 1), (50, 3);
INSERT INTO apibh (cntbtch) VALUES (1), (2), (3), (50);
INSERT INTO apibho (cntbtch) VALUES (1);
INSERT INTO apibd (cntbtch) VALUES (1), (3);
INSERT INTO apibdo (cntbtch) VALUES (1);
INSERT INTO apibs (cntbtch) VALUES (1);
INSERT INTO apibt (cntbtch) VALUES (2);

-- Payment and adjustment batches share numbers: PY 1 and 2 (posted) and AD 1 (posted) and 3 (deleted)
-- go; AD 2 (open) and PY 50 (past 42) stay, with their details.
INSERT INTO apbta (paymtype, cntbtch, batchstat) VALUES
  ('PY', 1, 3), ('PY', 2, 3), ('PY', 50, 3), ('AD', 1, 3), ('AD', 2, 1), ('AD', 3, 4);
INSERT INTO aptcr (btchtype, cntbtch) VALUES ('PY', 1), ('PY', 2), ('PY', 50), ('AD', 1), ('AD', 2);
INSERT INTO aptcro (btchtype, cntbtch) VALUES ('PY', 1);
INSERT INTO aptcc (btchtype, cntbtch) VALUES ('PY', 2);
INSERT INTO aptcn (batchtype, cntbtch) VALUES ('PY', 1), ('AD', 2);
INSERT INTO aptcp (batchtype, cntbtch) VALUES ('AD', 1);
INSERT INTO aptcu (batchtype, cntbtch) VALUES ('AD', 3);
INSERT INTO aptct (batchtype, cntbtch) VALUES ('PY', 1), ('PY', 50);
