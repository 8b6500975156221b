-- Stand-in: sample CRM rows (XQ tables) of the sample company (SAMLTD), for this project's tests and
-- tries, in place of the accounting system's data. Dates lie on either side of 2024-03-31: per table
-- one row that a clear through that date selects, one kept by its status and one kept by its date.
-- Every note is linked, every comment, e-mail and detail row has its parent, so only what a clear
-- takes away leaves orphans behind.

-- Companies: 1 in use, 9 flagged deleted long ago, 8 flagged deleted after the cut-off.
INSERT INTO xqcomp (id, deleted, modifiedon) VALUES (1, 0, 20240101), (8, 1, 20240501), (9, 1, 20240101);
INSERT INTO xqcompo (id) VALUES (1), (9);
INSERT INTO xqcompc (idcomp, idctac) VALUES (1, 1), (9, 1);
INSERT INTO xqcompcf (idcomp, idctac) VALUES (1, 1), (9, 1);

-- Change logs.
INSERT INTO xqlog (id, logdate) VALUES (1, 20240101), (2, 20240501);
INSERT INTO xqlogf (id) VALUES (1), (1), (2);

-- Opportunities: STATUS 2 won, 3 lost, 1 open; order 2 has no opportunity.
INSERT INTO xqoppo (id, idcomp, closedon, deleted, modifiedon, status) VALUES
  (1, 1, 20240101, 0, 20240101, 2), (2, 1, 20240201, 0, 20240201, 3),
  (3, 1, 20240101, 0, 20240101, 1), (4, 1, 20240501, 0, 20240501, 2);
INSERT INTO xqoppoo (id) VALUES (1), (3);
INSERT INTO xqoeord (id, idoppo, deleted, modifiedon) VALUES (1, 1, 0, 20240101), (2, 0, 0, 20240101), (3, 3, 0, 20240101);

-- Cases (STATUS 3 closed); case 4 belongs to company 9. Tasks (3 closed).
INSERT INTO xqcase (id, idcomp, closedon, deleted, modifiedon, status) VALUES
  (1, 1, 20240101, 0, 20240101, 3), (2, 1, 20240101, 0, 20240101, 1),
  (3, 1, 20240501, 0, 20240501, 3), (4, 9, 0, 0, 20240101, 1);
INSERT INTO xqcaseo (id) VALUES (1), (2);
INSERT INTO xqtask (id, idcomp, closedon, deleted, modifiedon, status) VALUES
  (1, 1, 20240101, 0, 20240101, 3), (2, 1, 20240101, 0, 20240101, 1), (3, 1, 20240501, 0, 20240501, 3);

-- Invoices: disputed closed 1, overdue closed 2, tracked closed 1. Promised payments closed 1.
INSERT INTO xqdspinv (id, idcomp, createdon, deleted, modifiedon, status) VALUES
  (1, 1, 20240101, 0, 20240101, 1), (2, 1, 20240101, 0, 20240101, 0), (3, 1, 20240501, 0, 20240501, 1);
INSERT INTO xqovrinv (id, idcomp, createdon, deleted, modifiedon, status) VALUES
  (1, 1, 20240101, 0, 20240101, 2), (2, 1, 20240101, 0, 20240101, 1), (3, 1, 20240501, 0, 20240501, 2);
INSERT INTO xqarinv (id, idcomp, createdon, deleted, modifiedon, status) VALUES
  (1, 1, 20240101, 0, 20240101, 1), (2, 1, 20240101, 0, 20240101, 0), (3, 1, 20240501, 0, 20240501, 1);
INSERT INTO xqprom (id, idcomp, deleted, modifiedon, status) VALUES
  (1, 1, 0, 20240101, 1), (2, 1, 0, 20240101, 0), (3, 1, 0, 20240501, 1);

-- Overdue payment reminder, national account and payment due alert audits.
INSERT INTO xqoprah (id, dateproc) VALUES (1, 20240101), (2, 20240501);
INSERT INTO xqoprad (id) VALUES (1), (2);
INSERT INTO xqnaopah (id, dateproc) VALUES (1, 20240101), (2, 20240501);
INSERT INTO xqnaopac (id) VALUES (1), (2);
INSERT INTO xqnaopad (id) VALUES (1), (2);
INSERT INTO xqpdaah (id, dateproc) VALUES (1, 20240101), (2, 20240501);
INSERT INTO xqpdaad (id) VALUES (1), (2);

-- Communications: 1 flagged deleted long ago, with its e-mail and optional field.
INSERT INTO xqcomm (id, deleted, modifiedon) VALUES (1, 1, 20240101), (2, 0, 20240101);
INSERT INTO xqcommo (id) VALUES (1), (2);
INSERT INTO xqemail (parent, idparent) VALUES ('COMM', 1), ('COMM', 2);

-- Users: OLDUSER flagged deleted long ago, with its calendar, key/value and optional field rows.
INSERT INTO xquser (userid, id, deleted, modifiedon) VALUES ('OLDUSER', 1, 1, 20240101), ('ADMIN', 2, 0, 20240101);
INSERT INTO xqical (userid) VALUES ('OLDUSER'), ('ADMIN');
INSERT INTO xqukvp (userid) VALUES ('OLDUSER'), ('ADMIN');
INSERT INTO xqusero (id) VALUES (1), (2);

-- Comments on opportunities and cases; notes linked to opportunities 1 and 3.
INSERT INTO xqcmnt (parent, idparent) VALUES ('OPPO', 1), ('OPPO', 3), ('CASE', 1), ('CASE', 2);
INSERT INTO xqnote (id, deleted, modifiedon) VALUES (1, 0, 20240101), (2, 0, 20240101);
INSERT INTO xqlink (child, parent, id, idchild, idparent) VALUES ('NOTE', 'OPPO', 1, 1, 1), ('NOTE', 'OPPO', 2, 2, 3);
