-- Stand-in: sample I/C history rows of the sample company (SAMLTD), for this project's tests and tries,
-- in place of the accounting system's data. A few rows on each side of every I/C clear's cut-off:
-- year-period 2023-06 for history and statistics, day end 120 for posting journals and
-- 2023-12-31 for the dated clears.

-- Transaction history (ICHIST, also the P/O item transaction history) and its valuation (ICIVAL).
INSERT INTO ichist (fiscyear, fiscperiod) VALUES ('2022', 12), ('2023', 6), ('2023', 7), ('2024', 1);
INSERT INTO icival VALUES
  ('SET1', 'LOC1', 'ITEM1', '2022', '11', 20221115, 90, 1, 1, 20221115, 0, 'ADMIN', 'SAMLTD', 'OLD', 'RC1', 1, 'EA',
   5, 1, 50, 5, 0, '', 'EA', 'STD', 50, 10, 0, 0, 10, 10, 'EA', 1, 5, 'STD', 2, 20, 'EA', 1, 0, 0, 0),
  ('SET1', 'LOC1', 'ITEM1', '2023', '06', 20230615, 100, 1, 1, 20230615, 0, 'ADMIN', 'SAMLTD', 'NEW', 'RC2', 1, 'EA',
   2, 1, 30, 2, 0, '', 'EA', 'STD', 80, 15, 0, 0, 15, 10, 'EA', 1, 7, 'STD', 2, 25, 'EA', 1, 0, 0, 0),
  ('SET1', 'LOC1', 'ITEM1', '2023', '07', 20230715, 105, 1, 1, 20230715, 0, 'ADMIN', 'SAMLTD', 'NEW', 'RC3', 1, 'EA',
   1, 1, 15, 1, 0, '', 'EA', 'STD', 95, 15, 0, 0, 15, 10, 'EA', 1, 8, 'STD', 2, 25, 'EA', 1, 0, 0, 0),
  ('SET1', 'LOC2', 'ITEM1', '2023', '02', 20230215, 95, 1, 1, 20230215, 0, 'ADMIN', 'SAMLTD', 'CAT2', 'RC4', 1, 'EA',
   4, 1, 40, 4, 0, '', 'EA', 'STD', 40, 10, 0, 0, 10, 10, 'EA', 1, 4, 'STD', 2, 20, 'EA', 1, 0, 0, 0);

-- Transaction and sales statistics.
INSERT INTO icstat (year, period) VALUES ('2022', '12'), ('2023', '06'), ('2023', '07'), ('2024', '01');
INSERT INTO icstati (year, period) VALUES ('2022', '12'), ('2023', '06'), ('2023', '07'), ('2024', '01');

-- Posting journals: day ends 100 (printed), 110 (unprinted) and 130 (printed); receipts with all
-- three and their detail rows, the other journals with one cleared and one kept header.
INSERT INTO icrecph (dayendseq, transseq, printed) VALUES (100, 1, 1), (110, 2, 0), (130, 3, 1);
INSERT INTO icrechp (dayendseq, transseq) VALUES (100, 1), (110, 2), (130, 3);
INSERT INTO icrecpd (dayendseq, transseq) VALUES (100, 1), (100, 1), (110, 2), (130, 3), (130, 1);
INSERT INTO icrecdp (dayendseq, transseq) VALUES (100, 1), (130, 3);
INSERT INTO icshiph (dayendseq, transseq, printed) VALUES (100, 1, 1), (130, 3, 1);
INSERT INTO icshipd (dayendseq, transseq) VALUES (100, 1), (130, 3);
INSERT INTO icadjh (dayendseq, transseq, printed) VALUES (100, 1, 1), (130, 3, 1);
INSERT INTO icadjd (dayendseq, transseq) VALUES (100, 1), (130, 3);
INSERT INTO ictranh (dayendseq, transseq, printed) VALUES (100, 1, 1), (130, 3, 1);
INSERT INTO ictrand (dayendseq, transseq) VALUES (100, 1), (130, 3);
INSERT INTO icassmh (dayendseq, transseq, printed) VALUES (100, 1, 1), (130, 3, 1);
INSERT INTO icassmd (dayendseq, transseq) VALUES (100, 1), (130, 3);
INSERT INTO icincah (dayendseq, transseq, printed) VALUES (100, 1, 1), (130, 3, 1);
INSERT INTO icincad (dayendseq, transseq) VALUES (100, 1), (130, 3);

-- Transactions. Receipts: 1 posted and old (cleared); 2 still entered (STATUS 1); 3 newer; 4 with
-- a receipt history row (ICRCPH).
INSERT INTO icreeh (sequenceno, docuniq, deleted, status, recpdate) VALUES
  (1, 11, 0, 2, 20230301), (2, 12, 0, 1, 20230301), (3, 13, 0, 2, 20240301), (4, 14, 0, 2, 20230301);
INSERT INTO icrcph (docuniq) VALUES (14);
INSERT INTO icreed (sequenceno) VALUES (1), (1), (3);
INSERT INTO icreedl (sequenceno) VALUES (1), (3);
INSERT INTO icreeds (sequenceno) VALUES (1), (3);
-- Shipments: 1 old; 2 newer; 3 deleted with STATUS 20 (cleared whatever its date); 4 undated.
INSERT INTO icsheh (sequenceno, deleted, status, transdate) VALUES
  (1, 0, 20, 20230301), (2, 0, 20, 20240301), (3, 1, 20, 20240301), (4, 0, 1, 0);
INSERT INTO icshed (sequenceno) VALUES (1), (2), (3), (4);
-- Transfers, with their documents (ICTRIH/ICTRID by DOCNUM).
INSERT INTO ictreh (tranfenseq, docnum, deleted, status, transdate) VALUES
  (1, 'TR1', 0, 20, 20230301), (2, 'TR2', 0, 20, 20240301);
INSERT INTO ictred (tranfenseq) VALUES (1), (2);
INSERT INTO ictrih (docnum) VALUES ('TR1'), ('TR2');
INSERT INTO ictrid (docnum) VALUES ('TR1'), ('TR2');
-- Adjustments and internal usage.
INSERT INTO icadeh (adjenseq, deleted, status, transdate) VALUES (1, 0, 20, 20230301), (2, 0, 20, 20240301);
INSERT INTO icaded (adjenseq) VALUES (1), (2);
INSERT INTO iciceh (sequenceno, deleted, status, transdate) VALUES (1, 0, 20, 20230301), (2, 0, 20, 20240301);
INSERT INTO iciced (sequenceno) VALUES (1), (2);
-- Assemblies (TRANSTYPE 1) and a disassembly (2): AS1 is old but has an unposted disassembly of it,
-- so only AS2 goes.
INSERT INTO icasen (assmenseq, docnum, fromassnum, deleted, status, transdate, transtype) VALUES
  (1, 'AS1', '', 0, 20, 20230301, 1), (2, 'AS2', '', 0, 20, 20230301, 1), (3, 'DA1', 'AS1', 0, 1, 20240301, 2);
INSERT INTO icasenl (assmenseq) VALUES (1), (2), (3);
INSERT INTO icascst (docnum) VALUES ('AS1'), ('AS2'), ('DA1');
-- Recall/release, split/combine and reconciliation: old, newer, undated.
INSERT INTO icxrch (sequenceno, transdate) VALUES (1, 20230301), (2, 20240301), (3, 0);
INSERT INTO icxrcd (sequenceno) VALUES (1), (2), (3);
INSERT INTO icxsch (sequenceno, transdate) VALUES (1, 20230301), (2, 20240301), (3, 0);
INSERT INTO icxscd (sequenceno) VALUES (1), (2), (3);
INSERT INTO icxrecn (sequenceno, transdate) VALUES (1, 20230301), (2, 20240301), (3, 0);
INSERT INTO icxrecnl (sequenceno) VALUES (1), (2), (3);

-- Contract prices: expired, expiring later, never expiring.
INSERT INTO iccupr (expire) VALUES (20230301), (20240301), (0);

-- Serials and lots. ITEM1 is costed by method 1; ITEM7 by method 7 (cleared only with no asset cost).
INSERT INTO icacct (cntlacct, costmethod) VALUES ('A1', 1), ('A7', 7);
INSERT INTO icitem (itemno, cntlacct) VALUES ('ITEM1', 'A1'), ('ITEM7', 'A7');
-- S1 old and free (cleared); S2 newer; S3 not available (STATUS 1); S4 with asset cost; S5 under a
-- contract that ran out (cleared only with the expired-contracts choice); S6 under a running contract.
INSERT INTO icxser (serialnum, itemnum, location, status, assetstock, assetcost, stockdate, contcode,
                    inuse1, inuse2, inuse3, inuse4, lifecont1, lifecont2, lifecont3, lifecont4,
                    effdate1, effdate2, effdate3, effdate4) VALUES
  ('S1', 'ITEM1', 'LOC1', 0, 0, 0, 20230301, '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('S2', 'ITEM1', 'LOC1', 0, 0, 0, 20240301, '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('S3', 'ITEM1', 'LOC1', 1, 0, 0, 20230301, '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('S4', 'ITEM7', 'LOC1', 0, 0, 5, 20230301, '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('S5', 'ITEM1', 'LOC1', 0, 0, 0, 20230301, 'WAR', 1, 0, 0, 0, 0, 0, 0, 0, 20230601, 0, 0, 0),
  ('S6', 'ITEM1', 'LOC1', 0, 0, 0, 20230301, 'WAR', 1, 0, 0, 0, 0, 0, 0, 0, 20240601, 0, 0, 0);
-- Optional fields of S1, S2 and S5, and one left without its serial (cleared with the serials).
INSERT INTO icxsero (serialnum, itemnum) VALUES ('S1', 'ITEM1'), ('S2', 'ITEM1'), ('S5', 'ITEM1'), ('S0', 'ITEM1');
INSERT INTO icxlot (lotnum, itemnum, location, qtyavail, assetqty, assetcost, stockdate, contcode,
                    inuse1, inuse2, inuse3, inuse4, lifecont1, lifecont2, lifecont3, lifecont4,
                    effdate1, effdate2, effdate3, effdate4) VALUES
  ('L1', 'ITEM1', 'LOC1', 0, 0, 0, 20230301, '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('L2', 'ITEM1', 'LOC1', 0, 0, 0, 20240301, '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('L3', 'ITEM1', 'LOC1', 3, 0, 0, 20230301, '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('L4', 'ITEM7', 'LOC1', 0, 0, 5, 20230301, '', 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('L5', 'ITEM1', 'LOC1', 0, 0, 0, 20230301, 'WAR', 1, 0, 0, 0, 0, 0, 0, 0, 20230601, 0, 0, 0),
  ('L6', 'ITEM1', 'LOC1', 0, 0, 0, 20230301, 'WAR', 1, 0, 0, 0, 0, 0, 0, 0, 20240601, 0, 0, 0);
INSERT INTO icxloto (lotnum, itemnum, location) VALUES
  ('L1', 'ITEM1', 'LOC1'), ('L2', 'ITEM1', 'LOC1'), ('L5', 'ITEM1', 'LOC1'), ('L1', 'ITEM1', 'LOC2');
-- Serial and lot history: H1 old, H2 newer, H3 under an expired warranty, H4 under a running one
-- (WARRCODE names each row).
INSERT INTO icxshis (warrcode, transdate, inuse1, inuse2, inuse3, inuse4, lifewarr1, lifewarr2, lifewarr3, lifewarr4,
                     effdate1, effdate2, effdate3, effdate4) VALUES
  ('', 20230301, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('', 20240301, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('W3', 20230301, 1, 0, 0, 0, 0, 0, 0, 0, 20230601, 0, 0, 0),
  ('W4', 20230301, 1, 0, 0, 0, 0, 0, 0, 0, 20240601, 0, 0, 0);
INSERT INTO icxlhis (warrcode, transdate, inuse1, inuse2, inuse3, inuse4, lifewarr1, lifewarr2, lifewarr3, lifewarr4,
                     effdate1, effdate2, effdate3, effdate4) VALUES
  ('', 20230301, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('', 20240301, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0),
  ('W3', 20230301, 1, 0, 0, 0, 0, 0, 0, 0, 20230601, 0, 0, 0),
  ('W4', 20230301, 1, 0, 0, 0, 0, 0, 0, 0, 20240601, 0, 0, 0);
