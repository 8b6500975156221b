-- Stand-in: sample O/E history rows of the sample company (SAMLTD), for this project's tests and tries,
-- in place of the accounting system's data. A few rows on each side of every O/E clear's cut-off:
-- 2023-12-31 for transaction history, year-period 2023-06 for sales history, statistics and
-- commissions, day end 120 for posting journals.

-- Orders (TYPE 1) and quotes (TYPE 4). ORD1 complete and old (cleared); ORD2 completed later but
-- ordered before the cut-off (cleared only by transaction date); ORD3 open; ORD4 complete but with
-- an incomplete shipment line. QUO1 complete, QUO2 open.
INSERT INTO oeordh (orduniq, ordnumber, type, complete, orddate, compdate, printstat) VALUES
  (1, 'ORD1', 1, 5, 20230101, 20230301, 1),
  (2, 'ORD2', 1, 5, 20230101, 20240301, 1),
  (3, 'ORD3', 1, 1, 20230101, 0, 1),
  (4, 'ORD4', 1, 5, 20230101, 20230301, 1),
  (5, 'QUO1', 4, 3, 20230101, 20230301, 1),
  (6, 'QUO2', 4, 1, 20230101, 0, 1);
INSERT INTO oeordd (orduniq) VALUES (1), (1), (2), (3), (4), (5), (6);
INSERT INTO oeordh1 (orduniq) VALUES (1), (2), (3), (4), (5), (6);
-- Prepayments: APPLYTO 4 order, 9 shipment, 2 invoice.
INSERT INTO oeppre (docnumber, applyto) VALUES ('ORD1', 4), ('ORD3', 4), ('SH1', 9), ('SH3', 9), ('IN1', 2), ('IN2', 2);
INSERT INTO oeppred (docnumber, applyto) VALUES ('ORD1', 4), ('ORD3', 4), ('SH1', 9), ('IN1', 2);

-- Shipments: SH1 complete and old; SH2 completed later, shipped before; SH3 not complete (its
-- line keeps ORD4).
INSERT INTO oeshih (shiuniq, shinumber, complete, shidate, compdate, printstat) VALUES
  (1, 'SH1', 5, 20230201, 20230301, 1),
  (2, 'SH2', 5, 20230201, 20240301, 1),
  (3, 'SH3', 1, 20230201, 0, 1);
INSERT INTO oeshid (shiuniq, ordnumber, complete) VALUES (1, 'ORD1', 5), (2, 'ORD2', 5), (3, 'ORD4', 0);
INSERT INTO oeshiho (shiuniq) VALUES (1), (2), (3);

-- Invoices and credit notes: 1 printed and old; 2 unprinted; 3 completed later, dated before.
INSERT INTO oeinvh (invuniq, invnumber, invprinted, invdate, compdate) VALUES
  (1, 'IN1', 1, 20230201, 20230301), (2, 'IN2', 0, 20230201, 20230301), (3, 'IN3', 1, 20230201, 20240301);
INSERT INTO oeinvd (invuniq) VALUES (1), (2), (3);
INSERT INTO oecrdh (crduniq, crdnumber, crdprinted, crddate, compdate) VALUES
  (1, 'CN1', 1, 20230201, 20230301), (2, 'CN2', 0, 20230201, 20230301), (3, 'CN3', 1, 20230201, 20240301);
INSERT INTO oecrdd (crduniq) VALUES (1), (2), (3);

-- Sales history and statistics.
INSERT INTO oeshhd (yr, period) VALUES ('2022', '12'), ('2023', '06'), ('2023', '07'), ('2024', '01');
INSERT INTO oeshdt (yr, period) VALUES ('2022', '12'), ('2023', '06'), ('2023', '07'), ('2023', '07'), ('2024', '01');
INSERT INTO oestats (yr, period) VALUES ('2022', '12'), ('2023', '06'), ('2023', '07'), ('2024', '01');

-- Salesperson commissions (salespersons ANNA and BOB are in company-data.sql).
INSERT INTO oecomm (salesper, fiscyr, fiscper, date, noncatsale, noncatcost) VALUES
  ('ANNA', '2023', 3, 20230315, 100, 60),
  ('ANNA', '2023', 9, 20230915, 200, 120),
  ('BOB', '2023', 3, 20230315, 50, 30);

-- Posting journals (TRANSTYPE 1-4 are cleared): day ends 100 printed, 110 unprinted, 130 printed,
-- and one of TRANSTYPE 5.
INSERT INTO oeaudh (transtype, dayendnum, entrynum, printed) VALUES (1, 100, 1, 1), (2, 110, 1, 0), (3, 130, 1, 1), (5, 100, 1, 1);
INSERT INTO oeaudd (transtype, dayendnum, entrynum) VALUES (1, 100, 1), (1, 100, 1), (1, 100, 2), (2, 110, 1), (3, 130, 1), (5, 100, 1);
INSERT INTO oeaudhp (transtype, dayendnum, entrynum) VALUES (1, 100, 1), (2, 110, 1);
