-- Stand-in: sample Accounts Receivable history rows for the sample company (SAMLTD), in place of a real
-- company's data: a few rows on each side of every A/R clear's cut-off. Customers C100-C200 are the
-- range the tests clear, C300 lies outside it; dates before 2022-12-31 are old, later ones are new.
-- The options in company-data.sql put every through batch at 42 and every posting sequence at 57.

-- Customer comments by expiry date.
INSERT INTO arcmm (idcust, dateexpr) VALUES
  ('C100', 20211231), ('C200', 20221231), ('C100', 20231231), ('C300', 20200101);

-- Statement data: run 1 (old) goes with its print options and documents, run 2 (new) stays; the
-- print options of run 9, which no longer exists, go too.
INSERT INTO arstrun (stmtseq, stmtdate) VALUES (1, 20220131), (2, 20230131);
INSERT INTO arstcuso (stmtseq) VALUES (1), (2), (9);
INSERT INTO arstoblo (stmtseq) VALUES (1), (2);
INSERT INTO arstcus (stmtdate) VALUES (20220131), (20230131);
INSERT INTO arstobl (stmtdate) VALUES (20220131), (20230131);
INSERT INTO arstobp (stmtdate) VALUES (20220131), (20230131);
INSERT INTO arstnat (stmtdate) VALUES (20220131), (20230131);

-- Fully paid documents. IN-A (receipt R1 cleared long ago), IN-G (refund 5 cleared long ago) and the
-- unapplied cash UC-R4 (its receipt R4 cleared long ago) go. Kept: IN-B (receipt R2 outstanding),
-- IN-C (not paid) and IN-D (shares receipt R3 with IN-C), IN-E (new), IN-F (C300), IN-H (refund 6
-- outstanding), IN-J and credit note CN-J (CN-J is also applied to the unpaid IN-K).
INSERT INTO arobl (idcust, idinvc, idbank, idrmit, depseq, depline, dateinvc, swpaid, swrtgout, trxtypetxt) VALUES
  ('C100', 'IN-A',  '',   '',   0, 0, 20220301, 1, 0, 1),
  ('C100', 'IN-B',  '',   '',   0, 0, 20220401, 1, 0, 1),
  ('C100', 'IN-C',  '',   '',   0, 0, 20220501, 0, 0, 1),
  ('C100', 'IN-D',  '',   '',   0, 0, 20220501, 1, 0, 1),
  ('C100', 'IN-E',  '',   '',   0, 0, 20230115, 1, 0, 1),
  ('C300', 'IN-F',  '',   '',   0, 0, 20220301, 1, 0, 1),
  ('C100', 'IN-G',  '',   '',   0, 0, 20220601, 1, 0, 1),
  ('C100', 'IN-H',  '',   '',   0, 0, 20220601, 1, 0, 1),
  ('C100', 'UC-R4', 'B1', 'R4', 2, 1, 20220601, 1, 0, 5),
  ('C100', 'IN-J',  '',   '',   0, 0, 20220801, 1, 0, 1),
  ('C100', 'CN-J',  '',   '',   0, 0, 20220801, 1, 0, 3),
  ('C100', 'IN-K',  '',   '',   0, 0, 20220801, 0, 0, 1);
INSERT INTO arobp (idcust, idinvc, idmemoxref, idbank, idcustrmit, idrmit, depseq, depline, datermit, pymcuid, transtype) VALUES
  ('C100', 'IN-A', '',     'B1', 'C100', 'R1', 1, 1, 20220305, 0, 11),
  ('C100', 'IN-B', '',     'B1', 'C100', 'R2', 1, 2, 20220405, 0, 11),
  ('C100', 'IN-C', '',     'B1', 'C100', 'R3', 1, 3, 20220505, 0, 11),
  ('C100', 'IN-D', '',     'B1', 'C100', 'R3', 1, 3, 20220505, 0, 11),
  ('C100', 'IN-G', '',     '',   '',     '',   0, 0, 20220605, 5, 19),
  ('C100', 'IN-H', '',     '',   '',     '',   0, 0, 20220605, 6, 19),
  ('C100', 'IN-J', 'CN-J', '',   '',     '',   0, 0, 20220801, 0, 8),
  ('C100', 'IN-K', 'CN-J', '',   '',     '',   0, 0, 20220801, 0, 8);
-- Receipts (SWCHKCLRD 0 outstanding, 1 cleared, 2 returned); a blank customer is a miscellaneous
-- receipt: MISC1 (cleared long ago) goes with its detail, MISC2 (outstanding) stays.
INSERT INTO arrrh (idbank, cntbtch, cntitem, depseq, depline, idcust, idrmit, datermit, swchkclrd, dateclrd) VALUES
  ('B1', 8, 1, 1, 1, 'C100', 'R1',    20220305, 1, 20220310),
  ('B1', 8, 2, 1, 2, 'C100', 'R2',    20220405, 0, 0),
  ('B1', 8, 3, 1, 3, 'C100', 'R3',    20220505, 1, 20220510),
  ('B1', 8, 4, 2, 1, 'C100', 'R4',    20220601, 1, 20220610),
  ('B1', 9, 1, 3, 1, '',     'MISC1', 20220101, 1, 20220110),
  ('B1', 9, 2, 3, 2, '',     'MISC2', 20220101, 0, 0);
INSERT INTO arrrd (idbank, cntbtch, cntitem, depseq, depline, idcust, idrmit) VALUES
  ('B1', 8, 1, 1, 1, 'C100', 'R1'),
  ('B1', 8, 2, 1, 2, 'C100', 'R2'),
  ('B1', 9, 1, 3, 1, '',     'MISC1'),
  ('B1', 9, 2, 3, 2, '',     'MISC2');
-- Refunds (SWSTATUS 0 outstanding, 1 cleared, 2 returned).
INSERT INTO arpym (idcust, cuid, swstatus, dateclrd) VALUES ('C100', 5, 1, 20220610), ('C100', 6, 0, 0);
INSERT INTO aroblo (idcust, idinvc) VALUES ('C100', 'IN-A');
INSERT INTO arobs (idcust, idinvc) VALUES ('C100', 'IN-A'), ('C100', 'IN-B');
INSERT INTO aroblj (idcust, idinvc) VALUES ('C100', 'IN-A');
INSERT INTO arobljo (idcust, idinvc) VALUES ('C100', 'IN-A');
INSERT INTO arobljp (idcust, idinvc) VALUES ('C100', 'IN-A');

-- Posting journals: sequence 10 printed and posted to G/L, 11 posted but not printed, 12 printed but
-- not posted, 60 past the through sequence; the other batch types have 20 (goes) and 60 (stays).
INSERT INTO arpjs (typebtch, postseqnce, swprinted, swpostgl) VALUES
  ('IN', 10, 1, 1), ('IN', 11, 0, 1), ('IN', 12, 1, 0), ('IN', 60, 1, 1),
  ('CA', 20, 1, 1), ('CA', 60, 1, 1), ('AD', 20, 1, 1), ('AD', 60, 1, 1),
  ('RF', 20, 1, 1), ('RF', 60, 1, 1), ('RV', 20, 1, 1), ('RV', 60, 1, 1);
INSERT INTO arpjh (typebtch, postseqnce) VALUES
  ('IN', 10), ('IN', 11), ('IN', 12), ('IN', 60), ('CA', 20), ('CA', 60), ('AD', 20), ('AD', 60),
  ('RF', 20), ('RF', 60), ('RV', 20), ('RV', 60);
INSERT INTO arpjd (typebtch, postseqnce) VALUES ('IN', 10), ('IN', 11), ('IN', 60);
INSERT INTO arpjho (typebtch, postseqnce) VALUES ('IN', 10);
INSERT INTO arpjdo (typebtch, postseqnce) VALUES ('IN', 10);
INSERT INTO arjtr (typebtch, postseqnce) VALUES ('IN', 10), ('CA', 60);

-- Posting errors.
INSERT INTO arpter (codepaym, postingseq) VALUES
  ('IN', 10), ('IN', 60), ('CA', 10), ('CA', 60), ('AD', 10), ('AD', 60), ('RF', 10), ('RF', 60);

-- Invoice and refund batches (status 1 open, 3 posted, 4 deleted): 1 and 2 go, 3 (open) and 50
-- (past 42) stay.
INSERT INTO aribc (cntbtch, btchstts) VALUES (1, 3), (2, 4), (3, 1), (50, 3);
INSERT INTO aribh (cntbtch) VALUES (1), (2), (3), (50);
INSERT INTO aribho (cntbtch) VALUES (1);
INSERT INTO aribd (cntbtch) VALUES (1), (3);
INSERT INTO aribdo (cntbtch) VALUES (1);
INSERT INTO aribs (cntbtch) VALUES (1);
INSERT INTO aribt (cntbtch) VALUES (2);
INSERT INTO arrfb (cntbtch, btchstts) VALUES (1, 3), (2, 4), (3, 1), (50, 3);
INSERT INTO arrfh (cntbtch) VALUES (1), (2), (3), (50);
INSERT INTO arrfho (cntbtch) VALUES (1);
INSERT INTO arrfd (cntbtch) VALUES (1), (3);
INSERT INTO arrfdj (cntbtch) VALUES (2);

-- Receipt and adjustment batches share numbers: CA 1 and 2 (posted) and AD 1 (posted) and 3 (deleted)
-- go; AD 2 (open) and CA 50 (past 42) stay, with their details.
INSERT INTO arbta (codepymtyp, cntbtch, batchstat) VALUES
  ('CA', 1, 3), ('CA', 2, 3), ('CA', 50, 3), ('AD', 1, 3), ('AD', 2, 1), ('AD', 3, 4);
INSERT INTO artcr (codepymtyp, cntbtch) VALUES ('CA', 1), ('CA', 2), ('CA', 50), ('AD', 1), ('AD', 2);
INSERT INTO artcro (codepymtyp, cntbtch) VALUES ('CA', 1);
INSERT INTO artcc (codepaym, cntbtch) VALUES ('CA', 2);
INSERT INTO artcn (codepaym, cntbtch) VALUES ('CA', 1), ('AD', 2);
INSERT INTO artcp (codepaym, cntbtch) VALUES ('AD', 1);
INSERT INTO artcu (codepaym, cntbtch) VALUES ('AD', 3);
INSERT INTO artct (batchtype, cntbtch) VALUES ('CA', 1), ('CA', 50);
