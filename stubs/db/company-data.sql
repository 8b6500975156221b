-- Stand-in: the sample company rows (SAMLTD) for this project's tests and tries, in place of the
-- accounting system's SQL Server company database: what the program reads when the company is chosen,
-- so the company loads and every tab fills its defaults. History rows around each clear's cut-off are
-- in company-rows-<module>.sql.

-- Active applications: SEQUENCE '00' and SELECTOR = PGMID; CS must be active for any tab to show.
INSERT INTO csapp (selector, sequence, pgmid, pgmver, datalevel) VALUES
  ('CS', '00', 'CS', '10A', 1),
  ('AP', '00', 'AP', '10A', 1),
  ('AR', '00', 'AR', '10A', 1),
  ('BK', '00', 'BK', '10A', 1),
  ('GL', '00', 'GL', '10A', 1),
  ('IC', '00', 'IC', '10A', 1),
  ('OE', '00', 'OE', '10A', 1),
  ('PO', '00', 'PO', '10A', 1),
  ('TX', '00', 'TX', '10A', 1),
  ('XQ', '00', 'XQ', '10A', 1);

-- Multicurrency company (the revaluation options show) with its home currency.
INSERT INTO cscom (orgid, homecur, multicursw) VALUES ('SAMLTD', 'USD', 1);
INSERT INTO csccd (curid, decimals) VALUES ('USD', 2), ('EUR', 2);

-- Fiscal years 2020-2030, calendar months; the unused 13th period repeats the year's last day.
INSERT INTO csfsc VALUES
  ('2020', 12, 4,
   20200101, 20200201, 20200301, 20200401, 20200501, 20200601, 20200701, 20200801, 20200901, 20201001, 20201101, 20201201, 20201231,
   20200131, 20200229, 20200331, 20200430, 20200531, 20200630, 20200731, 20200831, 20200930, 20201031, 20201130, 20201231, 20201231),
  ('2021', 12, 4,
   20210101, 20210201, 20210301, 20210401, 20210501, 20210601, 20210701, 20210801, 20210901, 20211001, 20211101, 20211201, 20211231,
   20210131, 20210228, 20210331, 20210430, 20210531, 20210630, 20210731, 20210831, 20210930, 20211031, 20211130, 20211231, 20211231),
  ('2022', 12, 4,
   20220101, 20220201, 20220301, 20220401, 20220501, 20220601, 20220701, 20220801, 20220901, 20221001, 20221101, 20221201, 20221231,
   20220131, 20220228, 20220331, 20220430, 20220531, 20220630, 20220731, 20220831, 20220930, 20221031, 20221130, 20221231, 20221231),
  ('2023', 12, 4,
   20230101, 20230201, 20230301, 20230401, 20230501, 20230601, 20230701, 20230801, 20230901, 20231001, 20231101, 20231201, 20231231,
   20230131, 20230228, 20230331, 20230430, 20230531, 20230630, 20230731, 20230831, 20230930, 20231031, 20231130, 20231231, 20231231),
  ('2024', 12, 4,
   20240101, 20240201, 20240301, 20240401, 20240501, 20240601, 20240701, 20240801, 20240901, 20241001, 20241101, 20241201, 20241231,
   20240131, 20240229, 20240331, 20240430, 20240531, 20240630, 20240731, 20240831, 20240930, 20241031, 20241130, 20241231, 20241231),
  ('2025', 12, 4,
   20250101, 20250201, 20250301, 20250401, 20250501, 20250601, 20250701, 20250801, 20250901, 20251001, 20251101, 20251201, 20251231,
   20250131, 20250228, 20250331, 20250430, 20250531, 20250630, 20250731, 20250831, 20250930, 20251031, 20251130, 20251231, 20251231),
  ('2026', 12, 4,
   20260101, 20260201, 20260301, 20260401, 20260501, 20260601, 20260701, 20260801, 20260901, 20261001, 20261101, 20261201, 20261231,
   20260131, 20260228, 20260331, 20260430, 20260531, 20260630, 20260731, 20260831, 20260930, 20261031, 20261130, 20261231, 20261231),
  ('2027', 12, 4,
   20270101, 20270201, 20270301, 20270401, 20270501, 20270601, 20270701, 20270801, 20270901, 20271001, 20271101, 20271201, 20271231,
   20270131, 20270228, 20270331, 20270430, 20270531, 20270630, 20270731, 20270831, 20270930, 20271031, 20271130, 20271231, 20271231),
  ('2028', 12, 4,
   20280101, 20280201, 20280301, 20280401, 20280501, 20280601, 20280701, 20280801, 20280901, 20281001, 20281101, 20281201, 20281231,
   20280131, 20280229, 20280331, 20280430, 20280531, 20280630, 20280731, 20280831, 20280930, 20281031, 20281130, 20281231, 20281231),
  ('2029', 12, 4,
   20290101, 20290201, 20290301, 20290401, 20290501, 20290601, 20290701, 20290801, 20290901, 20291001, 20291101, 20291201, 20291231,
   20290131, 20290228, 20290331, 20290430, 20290531, 20290630, 20290731, 20290831, 20290930, 20291031, 20291130, 20291231, 20291231),
  ('2030', 12, 4,
   20300101, 20300201, 20300301, 20300401, 20300501, 20300601, 20300701, 20300801, 20300901, 20301001, 20301101, 20301201, 20301231,
   20300131, 20300228, 20300331, 20300430, 20300531, 20300630, 20300731, 20300831, 20300930, 20301031, 20301130, 20301231, 20301231);

-- I/C: day end done (DAYEND 0); next day-end 121, so the posting journals default through 120.
-- Year type 1 calendar / 2 fiscal; period type 5 monthly, 7 quarterly, 10 fiscal period.
INSERT INTO icopt (dummy, dayend, dayendseq, statcalndr, statprd) VALUES (0, 0, 121, 2, 10);
INSERT INTO oeopt (dummy, statclndr, statprd, tranclndr, tranprd) VALUES (0, 1, 5, 2, 10);
INSERT INTO poopt (dummy, statyear, statperiod, ordyear, ordperiod) VALUES (0, 2, 7, 1, 5);

-- Next batch numbers 43 and posting sequences 58: the A/P and A/R tabs default through 42 and 57.
INSERT INTO app01 (cntrvalseq) VALUES (58);
INSERT INTO app02 (invcbtch, cntnextinv) VALUES (43, 58);
INSERT INTO app03 (drctbtch, cntnxtpaym, adjbtch, cntnxtadjm) VALUES (43, 58, 43, 58);
INSERT INTO arr01 (atrrvalseq) VALUES (58);
INSERT INTO arr02 (invcbtch, atrinvcseq) VALUES (43, 58);
INSERT INTO arr03 (paymbtch, atrpaymseq, adjbtch, atradjseq, rfbtch, atrrfseq) VALUES (43, 58, 43, 58, 43, 58);

-- G/L: batches through 000042 (taken as is), posting sequences through 57.
INSERT INTO gl01 (nextbtchno, pstsq) VALUES (42, 58);

-- Bank posting journals (type 1 reconciliation, 2 transfer, 3 entries; status 2 pending print,
-- 3 printed): one of each status per type, so every B/K journal option is enabled.
INSERT INTO bkjctl (pstseq, posttype, poststat) VALUES
  (1, 1, 3), (2, 1, 2),
  (3, 2, 3), (4, 2, 2),
  (5, 3, 3), (6, 3, 2);

-- Salespersons listed on the O/E tab.
INSERT INTO arsap (codeslsp, nameempl, salescomm, salescost, dateclrd) VALUES
  ('ANNA', 'Anna Smith', 0, 0, 0),
  ('BOB', 'Bob Jones', 0, 0, 0);

-- The data dictionary lists every company table.
INSERT INTO datadict SELECT upper(table_name) FROM information_schema.tables
  WHERE table_schema = 'public' AND table_type = 'BASE TABLE';

-- A trigger on a table the G/L clear empties, so the confirmation warns about triggers.
CREATE FUNCTION glpjd_keep() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
  RETURN OLD;
END
$$;
CREATE TRIGGER glpjd_delete BEFORE DELETE ON glpjd FOR EACH ROW EXECUTE FUNCTION glpjd_keep();
