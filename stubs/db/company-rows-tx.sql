-- Stand-in: sample tax tracking rows of the sample company (SAMLTD), for this project's tests and tries,
-- in place of the accounting system's data. A few rows around 2024 period 03 / 2024-03-31, for
-- authorities AUTH1 and AUTH2; TYPE 1 sales, 2 purchases.
INSERT INTO txaudh (authority, fiscyear, sequence, docdate, fiscperiod, type) VALUES
  ('AUTH1', '2023', 1, 20231215, 12, 1),
  ('AUTH1', '2024', 2, 20240220, 2, 1),
  ('AUTH1', '2024', 3, 20240320, 3, 2),
  ('AUTH1', '2024', 4, 20240410, 4, 1),
  ('AUTH2', '2023', 5, 20230610, 6, 1);
INSERT INTO txaudd (sequence) VALUES (1), (1), (2), (3), (4), (5);
