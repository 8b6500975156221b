-- Stand-in: sample P/O history rows of the sample company (SAMLTD), for this project's tests and tries,
-- in place of the accounting system's data. A few rows on each side of every P/O clear's cut-off:
-- 2023-12-31 for transaction history, year-period 2023-06 for purchase history and the payables
-- clearing audit (quarter 2023-2 for the statistics), day end 120 for posting journals. The item
-- transaction history rows (ICHIST) are in company-rows-ic.sql.

-- Transaction history. Chain 1, completed in 2023, goes whole: requisition 1 -> order 1 -> receipt 1
-- -> invoice 1 -> credit note 1, and return 1 of receipt 1. Chain 2 stays: invoice 2 is not complete,
-- so receipt 2, order 2 and requisition 2 are still referenced. Credit note 3 was dated in 2023 but
-- completed in 2024 (cleared only by transaction date).
INSERT INTO porqnh1 (rqnhseq, date, dtcomplete) VALUES (1, 20230101, 20230201), (2, 20230101, 20230201);
INSERT INTO porqnl (rqnhseq) VALUES (1), (2);
INSERT INTO poporh1 (porhseq, date, dtcomplete) VALUES (1, 20230115, 20230301), (2, 20230115, 20230301);
INSERT INTO poporr (porhseq, rqnhseq) VALUES (1, 1), (2, 2);
INSERT INTO poporl (porhseq) VALUES (1), (1), (2);
INSERT INTO porcph1 (rcphseq, porhseq, date, dtcomplete) VALUES (1, 1, 20230201, 20230301), (2, 2, 20230201, 20230301);
INSERT INTO porcpr (rcphseq, porhseq) VALUES (1, 1), (2, 2);
INSERT INTO porcpl (rcphseq) VALUES (1), (2);
INSERT INTO porcpj (rcphseq, prorateseq) VALUES (1, 1), (2, 2);
INSERT INTO poinvh1 (invhseq, rcphseq, date, dtcomplete) VALUES (1, 1, 20230301, 20230401), (2, 2, 20230301, 0);
INSERT INTO poinvr (invhseq, rcphseq) VALUES (1, 1), (2, 2);
INSERT INTO poinvl (invhseq) VALUES (1), (2);
INSERT INTO poinvj (invhseq, prorateseq) VALUES (1, 1), (2, 2);
INSERT INTO pocrnh1 (crnhseq, invhseq, date, dtcomplete) VALUES (1, 1, 20230401, 20230501), (3, 0, 20230401, 20240301);
INSERT INTO pocrnl (crnhseq) VALUES (1), (3);
INSERT INTO pocrnj (crnhseq, prorateseq) VALUES (1, 1), (3, 2);
INSERT INTO poreth1 (rethseq, rcphseq, date, dtcomplete) VALUES (1, 1, 20230401, 20230501);
INSERT INTO poretl (rethseq) VALUES (1);
INSERT INTO poretj (rethseq, prorateseq) VALUES (1, 1);
-- Proration: sequence 1 is used by chain 1 only, sequence 2 by chain 2.
INSERT INTO poprxh (prorseq) VALUES (1), (2);
INSERT INTO poprxl (prorseq) VALUES (1), (1), (2);

-- Purchase history, statistics (quarters) and payables clearing audit.
INSERT INTO pohsth (fiscyear, fiscperiod) VALUES ('2022', 12), ('2023', 6), ('2023', 7), ('2024', 1);
INSERT INTO pohstl (fiscyear, fiscperiod) VALUES ('2022', 12), ('2023', 6), ('2023', 6), ('2023', 7), ('2024', 1);
INSERT INTO posttl (fiscyear, period) VALUES ('2022', 4), ('2023', 2), ('2023', 3), ('2024', 1);
INSERT INTO poaapc (fiscyear, fiscperiod) VALUES ('2022', 12), ('2023', 6), ('2023', 7), ('2024', 1);

-- Posting journals: purchase order audits at day ends 100 (printed), 110 (unprinted) and 130
-- (printed), with detail rows (a detail of a key at another day end stays); the other audits with one
-- cleared and one kept header.
INSERT INTO poporah (dayendseq, porahseq, isprinted) VALUES (100, 1, 1), (110, 2, 0), (130, 3, 1);
INSERT INTO popoaho (dayendseq, porahseq) VALUES (100, 1), (110, 2);
INSERT INTO poporal (dayendseq, porahseq) VALUES (100, 1), (100, 1), (110, 2), (130, 3), (130, 1);
INSERT INTO porcpah (dayendseq, rcpahseq, isprinted) VALUES (100, 1, 1), (130, 3, 1);
INSERT INTO porcpal (dayendseq, rcpahseq) VALUES (100, 1), (130, 3);
INSERT INTO poinvah (dayendseq, invahseq, isprinted) VALUES (100, 1, 1), (130, 3, 1);
INSERT INTO poinval (dayendseq, invahseq) VALUES (100, 1), (130, 3);
INSERT INTO pocrnah (dayendseq, crnahseq, isprinted) VALUES (100, 1, 1), (130, 3, 1);
INSERT INTO pocrnal (dayendseq, crnahseq) VALUES (100, 1), (130, 3);
INSERT INTO poretah (dayendseq, retahseq, isprinted) VALUES (100, 1, 1), (130, 3, 1);
INSERT INTO poretal (dayendseq, retahseq) VALUES (100, 1), (130, 3);
