-- Stand-in: the sample company database (SAMLTD) for this project's tests and tries, in place of the
-- accounting system's SQL Server company database. Every table and column the program reads, clears or
-- fills, and nothing else. Types follow what the code implies: char(n) for codes and ids (trailing blanks
-- compare as on SQL Server), numeric(9,0) for yyyymmdd dates, numeric(19,0) for sequence numbers,
-- numeric(9,0) for batch and entry numbers, smallint for flags, states and types and where the code reads
-- Int16, int where it reads Int32 or where the program's own work tables declare int. Years are char(4);
-- a period is smallint where the code compares it with an int/short parameter, char(2) where only with
-- text like '03'. A few primary keys, where the code relies on unique rows.
-- Identifiers are unquoted, so PostgreSQL keeps them in lower case.

-- Common services (company, calendar, apps) and DATADICT
CREATE TABLE csapp (selector char(2), sequence char(2), pgmid char(2), pgmver char(3), datalevel smallint);
CREATE TABLE csccd (curid char(3), decimals smallint);
CREATE TABLE cscom (orgid char(6), homecur char(3), multicursw smallint);
CREATE TABLE csfsc (
  fscyear char(4),
  periods smallint,
  qtr4perd smallint,
  bgndate1 numeric(9,0),
  bgndate2 numeric(9,0),
  bgndate3 numeric(9,0),
  bgndate4 numeric(9,0),
  bgndate5 numeric(9,0),
  bgndate6 numeric(9,0),
  bgndate7 numeric(9,0),
  bgndate8 numeric(9,0),
  bgndate9 numeric(9,0),
  bgndate10 numeric(9,0),
  bgndate11 numeric(9,0),
  bgndate12 numeric(9,0),
  bgndate13 numeric(9,0),
  enddate1 numeric(9,0),
  enddate2 numeric(9,0),
  enddate3 numeric(9,0),
  enddate4 numeric(9,0),
  enddate5 numeric(9,0),
  enddate6 numeric(9,0),
  enddate7 numeric(9,0),
  enddate8 numeric(9,0),
  enddate9 numeric(9,0),
  enddate10 numeric(9,0),
  enddate11 numeric(9,0),
  enddate12 numeric(9,0),
  enddate13 numeric(9,0),
  PRIMARY KEY (fscyear)
);
CREATE TABLE datadict (tablename char(8), PRIMARY KEY (tablename));

-- General Ledger
CREATE TABLE gl01 (nextbtchno numeric(9,0), pstsq numeric(19,0));
CREATE TABLE glbctl (batchid char(6), batchstat smallint);
CREATE TABLE gljec (batchnbr char(6));
CREATE TABLE gljed (batchnbr char(6));
CREATE TABLE gljedo (batchnbr char(6));
CREATE TABLE gljeh (batchid char(6));
CREATE TABLE glperr (postingseq numeric(19,0));
CREATE TABLE glpjc (postingseq numeric(19,0));
CREATE TABLE glpjd (postingseq numeric(19,0), codestatus smallint);
CREATE TABLE glpjdo (postingseq numeric(19,0));

-- Accounts Receivable
CREATE TABLE arbta (codepymtyp char(2), cntbtch numeric(9,0), batchstat smallint);
CREATE TABLE arcmm (idcust char(12), dateexpr numeric(9,0));
CREATE TABLE aribc (cntbtch numeric(9,0), btchstts smallint);
CREATE TABLE aribd (cntbtch numeric(9,0));
CREATE TABLE aribdo (cntbtch numeric(9,0));
CREATE TABLE aribh (cntbtch numeric(9,0));
CREATE TABLE aribho (cntbtch numeric(9,0));
CREATE TABLE aribs (cntbtch numeric(9,0));
CREATE TABLE aribt (cntbtch numeric(9,0));
CREATE TABLE arjtr (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE arobl (
  idbank char(8),
  idcust char(12),
  idinvc char(22),
  idrmit char(24),
  depline int,
  depseq int,
  dateinvc numeric(9,0),
  swpaid smallint,
  swrtgout smallint,
  trxtypetxt smallint,
  PRIMARY KEY (idcust, idinvc)
);
CREATE TABLE aroblj (idcust char(12), idinvc char(22));
CREATE TABLE arobljo (idcust char(12), idinvc char(22));
CREATE TABLE arobljp (idcust char(12), idinvc char(22));
CREATE TABLE aroblo (idcust char(12), idinvc char(22));
CREATE TABLE arobp (
  idbank char(8),
  idcust char(12),
  idcustrmit char(12),
  idinvc char(22),
  idmemoxref char(22),
  idrmit char(24),
  depline int,
  depseq int,
  pymcuid int,
  datermit numeric(9,0),
  transtype smallint
);
CREATE TABLE arobs (idcust char(12), idinvc char(22));
CREATE TABLE arpjd (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE arpjdo (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE arpjh (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE arpjho (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE arpjs (typebtch char(2), postseqnce numeric(19,0), swpostgl smallint, swprinted smallint);
CREATE TABLE arpter (codepaym char(2), postingseq numeric(19,0));
CREATE TABLE arpym (idcust char(12), cuid int, dateclrd numeric(9,0), swstatus smallint);
CREATE TABLE arr01 (atrrvalseq numeric(19,0));
CREATE TABLE arr02 (invcbtch numeric(9,0), atrinvcseq numeric(19,0));
CREATE TABLE arr03 (
  paymbtch numeric(9,0),
  atrpaymseq numeric(19,0),
  adjbtch numeric(9,0),
  atradjseq numeric(19,0),
  rfbtch numeric(9,0),
  atrrfseq numeric(19,0)
);
CREATE TABLE arrfb (cntbtch numeric(9,0), btchstts smallint);
CREATE TABLE arrfd (cntbtch numeric(9,0));
CREATE TABLE arrfdj (cntbtch numeric(9,0));
CREATE TABLE arrfh (cntbtch numeric(9,0));
CREATE TABLE arrfho (cntbtch numeric(9,0));
CREATE TABLE arrrd (
  idbank char(8),
  cntbtch numeric(9,0),
  cntitem numeric(9,0),
  depseq int,
  depline int,
  idcust char(12),
  idrmit char(24)
);
CREATE TABLE arrrh (
  idbank char(8),
  cntbtch numeric(9,0),
  cntitem numeric(9,0),
  depseq int,
  depline int,
  idcust char(12),
  idrmit char(24),
  datermit numeric(9,0),
  swchkclrd smallint,
  dateclrd numeric(9,0)
);
CREATE TABLE arsap (
  codeslsp char(8),
  nameempl char(60),
  salescomm numeric(19,3),
  salescost numeric(19,3),
  dateclrd numeric(9,0)
);
CREATE TABLE arstcus (stmtdate numeric(9,0));
CREATE TABLE arstcuso (stmtseq numeric(19,0));
CREATE TABLE arstnat (stmtdate numeric(9,0));
CREATE TABLE arstobl (stmtdate numeric(9,0));
CREATE TABLE arstoblo (stmtseq numeric(19,0));
CREATE TABLE arstobp (stmtdate numeric(9,0));
CREATE TABLE arstrun (stmtseq numeric(19,0), stmtdate numeric(9,0));
CREATE TABLE artcc (codepaym char(2), cntbtch numeric(9,0));
CREATE TABLE artcn (codepaym char(2), cntbtch numeric(9,0));
CREATE TABLE artcp (codepaym char(2), cntbtch numeric(9,0));
CREATE TABLE artcr (codepymtyp char(2), cntbtch numeric(9,0));
CREATE TABLE artcro (codepymtyp char(2), cntbtch numeric(9,0));
CREATE TABLE artct (batchtype char(2), cntbtch numeric(9,0));
CREATE TABLE artcu (codepaym char(2), cntbtch numeric(9,0));

-- Accounts Payable
CREATE TABLE apbta (paymtype char(2), cntbtch numeric(9,0), batchstat smallint);
CREATE TABLE apccs (cntmonth char(2), cntyear char(4), vendorid char(12));
CREATE TABLE apibc (cntbtch numeric(9,0), btchstts smallint);
CREATE TABLE apibd (cntbtch numeric(9,0));
CREATE TABLE apibdo (cntbtch numeric(9,0));
CREATE TABLE apibh (cntbtch numeric(9,0));
CREATE TABLE apibho (cntbtch numeric(9,0));
CREATE TABLE apibs (cntbtch numeric(9,0));
CREATE TABLE apibt (cntbtch numeric(9,0));
CREATE TABLE apjtr (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE apobl (
  idbank char(8),
  idinvc char(22),
  idrmit char(18),
  idvend char(12),
  rtgapplyto char(22),
  cntbtch numeric(9,0),
  cntitem numeric(9,0),
  longserial bigint,
  dateinvc numeric(9,0),
  swpaid smallint,
  swrtg smallint,
  swrtgout smallint,
  txttrxtype smallint,
  PRIMARY KEY (idvend, idinvc)
);
CREATE TABLE apoblj (idinvc char(22), idvend char(12));
CREATE TABLE apobljo (idinvc char(22), idvend char(12));
CREATE TABLE apobljp (idinvc char(22), idvend char(12));
CREATE TABLE apoblo (idinvc char(22), idvend char(12));
CREATE TABLE apobp (
  idbank char(8),
  idinvc char(22),
  idmemoxref char(22),
  idrmit char(18),
  idvend char(12),
  cntbtch numeric(9,0),
  cntitem numeric(9,0),
  longserial bigint,
  datermit numeric(9,0),
  transtype smallint
);
CREATE TABLE apobs (idinvc char(22), idvend char(12));
CREATE TABLE app01 (cntrvalseq numeric(19,0));
CREATE TABLE app02 (invcbtch numeric(9,0), cntnextinv numeric(19,0));
CREATE TABLE app03 (
  drctbtch numeric(9,0),
  cntnxtpaym numeric(19,0),
  adjbtch numeric(9,0),
  cntnxtadjm numeric(19,0)
);
CREATE TABLE appjd (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE appjdo (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE appjh (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE appjho (typebtch char(2), postseqnce numeric(19,0));
CREATE TABLE appjs (typebtch char(2), postseqnce numeric(19,0), swpostgl smallint, swprinted smallint);
CREATE TABLE appter (codebatch char(2), postingseq numeric(19,0));
CREATE TABLE appym (
  idbank char(8),
  idrmit char(18),
  idvend char(12),
  cntbtch numeric(9,0),
  cntitem numeric(9,0),
  longserial bigint,
  dateclrd numeric(9,0),
  datermit numeric(9,0),
  swchkclrd smallint
);
CREATE TABLE aptcc (btchtype char(2), cntbtch numeric(9,0));
CREATE TABLE aptcn (batchtype char(2), cntbtch numeric(9,0));
CREATE TABLE aptcp (batchtype char(2), cntbtch numeric(9,0));
CREATE TABLE aptcr (btchtype char(2), cntbtch numeric(9,0));
CREATE TABLE aptcro (btchtype char(2), cntbtch numeric(9,0));
CREATE TABLE aptct (batchtype char(2), cntbtch numeric(9,0));
CREATE TABLE aptcu (batchtype char(2), cntbtch numeric(9,0));
CREATE TABLE aptrk (
  idbank char(8),
  idrmit char(18),
  idvend char(12),
  cntbtch numeric(9,0),
  cntentry numeric(9,0),
  longserial bigint
);
CREATE TABLE apvcm (vendorid char(12), dateexpr numeric(9,0));

-- Bank
CREATE TABLE bkacct (bank char(8), agepurge smallint, PRIMARY KEY (bank));
CREATE TABLE bkentd (sequenceno int);
CREATE TABLE bkenth (sequenceno int, completed smallint);
CREATE TABLE bkjctl (pstseq numeric(19,0), posttype smallint, poststat smallint);
CREATE TABLE bkjentd (pstseq numeric(19,0));
CREATE TABLE bkjenth (pstseq numeric(19,0));
CREATE TABLE bkjerr (pstseq numeric(19,0));
CREATE TABLE bkjrnl (pstseq numeric(19,0));
CREATE TABLE bkjtfr (pstseq numeric(19,0));
CREATE TABLE bkjtfrd (pstseq numeric(19,0));
CREATE TABLE bkjtrand (pstseq numeric(19,0));
CREATE TABLE bkjtranh (pstseq numeric(19,0));
CREATE TABLE bktrand (
  bank char(8),
  serial int,
  line int,
  completed smallint,
  dateremit numeric(9,0),
  entrytype smallint,
  postdate numeric(9,0),
  recstatus smallint,
  PRIMARY KEY (bank, serial, line)
);
CREATE TABLE bktranh (bank char(8), serial int, lines int, PRIMARY KEY (bank, serial));

-- Tax
CREATE TABLE txaudd (sequence numeric(19,0));
CREATE TABLE txaudh (
  authority char(12),
  fiscyear char(4),
  sequence numeric(19,0),
  docdate numeric(9,0),
  fiscperiod smallint,
  type smallint
);

-- Order Entry
CREATE TABLE oeaudd (dayendnum int, entrynum int, transtype smallint);
CREATE TABLE oeauddd (dayendnum int, entrynum int, transtype smallint);
CREATE TABLE oeauddp (dayendnum int, entrynum int, transtype smallint);
CREATE TABLE oeaudh (dayendnum int, entrynum int, printed smallint, transtype smallint);
CREATE TABLE oeaudhp (dayendnum int, entrynum int, transtype smallint);
CREATE TABLE oecoinc (crduniq numeric(19,0));
CREATE TABLE oecoini (invuniq numeric(19,0));
CREATE TABLE oecoino (orduniq numeric(19,0));
CREATE TABLE oecoins (shiuniq numeric(19,0));
CREATE TABLE oecomm (
  fiscyr char(4),
  salesper char(8),
  date numeric(9,0),
  fiscper smallint,
  noncatcost numeric(19,3),
  noncatsale numeric(19,3)
);
CREATE TABLE oecrdd (crduniq numeric(19,0));
CREATE TABLE oecrddb (crduniq numeric(19,0));
CREATE TABLE oecrddd (crduniq numeric(19,0));
CREATE TABLE oecrdddl (crduniq numeric(19,0));
CREATE TABLE oecrddds (crduniq numeric(19,0));
CREATE TABLE oecrddl (crduniq numeric(19,0));
CREATE TABLE oecrddo (crduniq numeric(19,0));
CREATE TABLE oecrdds (crduniq numeric(19,0));
CREATE TABLE oecrdh (
  crdnumber char(22),
  crduniq numeric(19,0),
  compdate numeric(9,0),
  crddate numeric(9,0),
  crdprinted smallint
);
CREATE TABLE oecrdho (crduniq numeric(19,0));
CREATE TABLE oeinpp (invuniq numeric(19,0));
CREATE TABLE oeinvd (invuniq numeric(19,0));
CREATE TABLE oeinvdb (invuniq numeric(19,0));
CREATE TABLE oeinvdd (invuniq numeric(19,0));
CREATE TABLE oeinvddl (invuniq numeric(19,0));
CREATE TABLE oeinvdds (invuniq numeric(19,0));
CREATE TABLE oeinvdl (invuniq numeric(19,0));
CREATE TABLE oeinvdo (invuniq numeric(19,0));
CREATE TABLE oeinvds (invuniq numeric(19,0));
CREATE TABLE oeinvh (
  invnumber char(22),
  invuniq numeric(19,0),
  compdate numeric(9,0),
  invdate numeric(9,0),
  invprinted smallint
);
CREATE TABLE oeinvho (invuniq numeric(19,0));
CREATE TABLE oeinvr (invuniq numeric(19,0));
CREATE TABLE oeopt (
  dummy smallint,
  statclndr smallint,
  statprd smallint,
  tranclndr smallint,
  tranprd smallint
);
CREATE TABLE oeordd (orduniq numeric(19,0));
CREATE TABLE oeorddb (orduniq numeric(19,0));
CREATE TABLE oeorddd (orduniq numeric(19,0));
CREATE TABLE oeordddl (orduniq numeric(19,0));
CREATE TABLE oeorddds (orduniq numeric(19,0));
CREATE TABLE oeorddl (orduniq numeric(19,0));
CREATE TABLE oeorddo (orduniq numeric(19,0));
CREATE TABLE oeordds (orduniq numeric(19,0));
CREATE TABLE oeordh (
  ordnumber char(22),
  orduniq numeric(19,0),
  compdate numeric(9,0),
  complete smallint,
  orddate numeric(9,0),
  printstat smallint,
  type smallint
);
CREATE TABLE oeordh1 (orduniq numeric(19,0));
CREATE TABLE oeordho (orduniq numeric(19,0));
CREATE TABLE oeorpp (orduniq numeric(19,0));
CREATE TABLE oepauth (orduniq numeric(19,0));
CREATE TABLE oeppre (docnumber char(22), applyto smallint);
CREATE TABLE oeppred (docnumber char(22), applyto smallint);
-- OEPSPT: the code names no column of it; one column so it can hold a row.
CREATE TABLE oepspt (dummy smallint);
CREATE TABLE oeshcd (shiuniq numeric(19,0));
CREATE TABLE oeshcdd (shiuniq numeric(19,0));
CREATE TABLE oeshcddl (shiuniq numeric(19,0));
CREATE TABLE oeshcdds (shiuniq numeric(19,0));
CREATE TABLE oeshcdl (shiuniq numeric(19,0));
CREATE TABLE oeshcds (shiuniq numeric(19,0));
CREATE TABLE oeshch (shiuniq numeric(19,0));
CREATE TABLE oeshdt (period char(2), yr char(4));
CREATE TABLE oeshhd (period char(2), yr char(4));
CREATE TABLE oeshid (ordnumber char(22), shiuniq numeric(19,0), complete smallint);
CREATE TABLE oeshidb (shiuniq numeric(19,0));
CREATE TABLE oeshidd (shiuniq numeric(19,0));
CREATE TABLE oeshiddl (shiuniq numeric(19,0));
CREATE TABLE oeshidds (shiuniq numeric(19,0));
CREATE TABLE oeshidl (shiuniq numeric(19,0));
CREATE TABLE oeshido (shiuniq numeric(19,0));
CREATE TABLE oeshids (shiuniq numeric(19,0));
CREATE TABLE oeshih (
  shinumber char(22),
  shiuniq numeric(19,0),
  compdate numeric(9,0),
  complete smallint,
  printstat smallint,
  shidate numeric(9,0)
);
CREATE TABLE oeshiho (shiuniq numeric(19,0));
CREATE TABLE oeshir (shiuniq numeric(19,0));
CREATE TABLE oeshpp (shiuniq numeric(19,0));
CREATE TABLE oestats (period char(2), yr char(4));
CREATE TABLE oetermi (invuniq numeric(19,0));
CREATE TABLE oetermo (orduniq numeric(19,0));
CREATE TABLE oeterms (shiuniq numeric(19,0));

-- Purchase Orders
CREATE TABLE poaapc (fiscyear char(4), fiscperiod smallint);
CREATE TABLE pocostz (prorseq numeric(19,0));
CREATE TABLE pocraho (crnahseq numeric(19,0), dayendseq int);
CREATE TABLE pocralo (crnahseq numeric(19,0), dayendseq int);
CREATE TABLE pocraso (crnahseq numeric(19,0), dayendseq int);
CREATE TABLE pocrnah (crnahseq numeric(19,0), dayendseq int, isprinted smallint);
CREATE TABLE pocrnal (crnahseq numeric(19,0), dayendseq int);
CREATE TABLE pocrnaq (crnahseq numeric(19,0), dayendseq int);
CREATE TABLE pocrnas (crnahseq numeric(19,0), dayendseq int);
CREATE TABLE pocrnc (crnhseq numeric(19,0));
CREATE TABLE pocrnd (crnhseq numeric(19,0));
CREATE TABLE pocrnf (crnhseq numeric(19,0));
CREATE TABLE pocrnh1 (
  crnhseq numeric(19,0),
  invhseq numeric(19,0),
  date numeric(9,0),
  dtcomplete numeric(9,0)
);
CREATE TABLE pocrnh2 (crnhseq numeric(19,0));
CREATE TABLE pocrnho (crnhseq numeric(19,0));
CREATE TABLE pocrnj (crnhseq numeric(19,0), prorateseq numeric(19,0));
CREATE TABLE pocrnl (crnhseq numeric(19,0));
CREATE TABLE pocrnll (crnhseq numeric(19,0));
CREATE TABLE pocrnlo (crnhseq numeric(19,0));
CREATE TABLE pocrnls (crnhseq numeric(19,0));
CREATE TABLE pocrnn (crnhseq numeric(19,0));
CREATE TABLE pocrns (crnhseq numeric(19,0));
CREATE TABLE pocrnso (crnhseq numeric(19,0));
CREATE TABLE pocrnu (crnhseq numeric(19,0));
CREATE TABLE podistz (prorseq numeric(19,0));
CREATE TABLE pohsth (fiscyear char(4), fiscperiod smallint);
CREATE TABLE pohstl (fiscyear char(4), fiscperiod smallint);
CREATE TABLE poinaho (dayendseq int, invahseq numeric(19,0));
CREATE TABLE poinalo (dayendseq int, invahseq numeric(19,0));
CREATE TABLE poinaso (dayendseq int, invahseq numeric(19,0));
CREATE TABLE poinvah (dayendseq int, invahseq numeric(19,0), isprinted smallint);
CREATE TABLE poinval (dayendseq int, invahseq numeric(19,0));
CREATE TABLE poinvaq (dayendseq int, invahseq numeric(19,0));
CREATE TABLE poinvas (dayendseq int, invahseq numeric(19,0));
CREATE TABLE poinvc (invhseq numeric(19,0));
CREATE TABLE poinvd (invhseq numeric(19,0));
CREATE TABLE poinvf (invhseq numeric(19,0));
CREATE TABLE poinvh1 (
  invhseq numeric(19,0),
  rcphseq numeric(19,0),
  date numeric(9,0),
  dtcomplete numeric(9,0)
);
CREATE TABLE poinvh2 (invhseq numeric(19,0));
CREATE TABLE poinvho (invhseq numeric(19,0));
CREATE TABLE poinvj (invhseq numeric(19,0), prorateseq numeric(19,0));
CREATE TABLE poinvl (invhseq numeric(19,0));
CREATE TABLE poinvll (invhseq numeric(19,0));
CREATE TABLE poinvlo (invhseq numeric(19,0));
CREATE TABLE poinvls (invhseq numeric(19,0));
CREATE TABLE poinvn (invhseq numeric(19,0));
CREATE TABLE poinvp (invhseq numeric(19,0));
CREATE TABLE poinvr (invhseq numeric(19,0), rcphseq numeric(19,0));
CREATE TABLE poinvs (invhseq numeric(19,0));
CREATE TABLE poinvso (invhseq numeric(19,0));
CREATE TABLE poinvu (invhseq numeric(19,0));
CREATE TABLE polinez (prorseq numeric(19,0));
CREATE TABLE polotz (prorseq numeric(19,0));
CREATE TABLE poopt (
  dummy smallint,
  statyear smallint,
  statperiod smallint,
  ordyear smallint,
  ordperiod smallint
);
CREATE TABLE popoaho (dayendseq int, porahseq numeric(19,0));
CREATE TABLE popoalo (dayendseq int, porahseq numeric(19,0));
CREATE TABLE poporah (dayendseq int, porahseq numeric(19,0), isprinted smallint);
CREATE TABLE poporal (dayendseq int, porahseq numeric(19,0));
CREATE TABLE poporc (porhseq numeric(19,0));
CREATE TABLE poporh1 (porhseq numeric(19,0), date numeric(9,0), dtcomplete numeric(9,0));
CREATE TABLE poporh2 (porhseq numeric(19,0));
CREATE TABLE poporho (porhseq numeric(19,0));
CREATE TABLE poporj (porhseq numeric(19,0));
CREATE TABLE poporl (porhseq numeric(19,0));
CREATE TABLE poporlo (porhseq numeric(19,0));
CREATE TABLE poporn (porhseq numeric(19,0));
CREATE TABLE poporr (porhseq numeric(19,0), rqnhseq numeric(19,0));
CREATE TABLE poprxc (prorseq numeric(19,0));
CREATE TABLE poprxh (prorseq numeric(19,0));
CREATE TABLE poprxl (prorseq numeric(19,0));
CREATE TABLE poprxp (prorseq numeric(19,0));
CREATE TABLE porcaho (dayendseq int, rcpahseq numeric(19,0));
CREATE TABLE porcalo (dayendseq int, rcpahseq numeric(19,0));
CREATE TABLE porcaso (dayendseq int, rcpahseq numeric(19,0));
CREATE TABLE porcpah (dayendseq int, rcpahseq numeric(19,0), isprinted smallint);
CREATE TABLE porcpal (dayendseq int, rcpahseq numeric(19,0));
CREATE TABLE porcpaq (dayendseq int, rcpahseq numeric(19,0));
CREATE TABLE porcpas (dayendseq int, rcpahseq numeric(19,0));
CREATE TABLE porcpc (rcphseq numeric(19,0));
CREATE TABLE porcpd (rcphseq numeric(19,0));
CREATE TABLE porcpf (rcphseq numeric(19,0));
CREATE TABLE porcph1 (
  porhseq numeric(19,0),
  rcphseq numeric(19,0),
  date numeric(9,0),
  dtcomplete numeric(9,0)
);
CREATE TABLE porcph2 (rcphseq numeric(19,0));
CREATE TABLE porcpho (rcphseq numeric(19,0));
CREATE TABLE porcpj (prorateseq numeric(19,0), rcphseq numeric(19,0));
CREATE TABLE porcpl (rcphseq numeric(19,0));
CREATE TABLE porcplf (rcphseq numeric(19,0));
CREATE TABLE porcpll (rcphseq numeric(19,0));
CREATE TABLE porcplo (rcphseq numeric(19,0));
CREATE TABLE porcpls (rcphseq numeric(19,0));
CREATE TABLE porcpn (rcphseq numeric(19,0));
CREATE TABLE porcpr (porhseq numeric(19,0), rcphseq numeric(19,0));
CREATE TABLE porcps (rcphseq numeric(19,0));
CREATE TABLE porcpso (rcphseq numeric(19,0));
CREATE TABLE porcpu (rcphseq numeric(19,0));
CREATE TABLE porcpv (rcphseq numeric(19,0));
CREATE TABLE porcpvo (rcphseq numeric(19,0));
CREATE TABLE poreaho (dayendseq int, retahseq numeric(19,0));
CREATE TABLE porealo (dayendseq int, retahseq numeric(19,0));
CREATE TABLE poretah (dayendseq int, retahseq numeric(19,0), isprinted smallint);
CREATE TABLE poretal (dayendseq int, retahseq numeric(19,0));
CREATE TABLE poretaq (dayendseq int, retahseq numeric(19,0));
CREATE TABLE poretas (dayendseq int, retahseq numeric(19,0));
CREATE TABLE poretc (rethseq numeric(19,0));
CREATE TABLE poreth1 (
  rcphseq numeric(19,0),
  rethseq numeric(19,0),
  date numeric(9,0),
  dtcomplete numeric(9,0)
);
CREATE TABLE poreth2 (rethseq numeric(19,0));
CREATE TABLE poretho (rethseq numeric(19,0));
CREATE TABLE poretj (prorateseq numeric(19,0), rethseq numeric(19,0));
CREATE TABLE poretl (rethseq numeric(19,0));
CREATE TABLE poretll (rethseq numeric(19,0));
CREATE TABLE poretlo (rethseq numeric(19,0));
CREATE TABLE poretls (rethseq numeric(19,0));
CREATE TABLE poretn (rethseq numeric(19,0));
CREATE TABLE porqnc (rqnhseq numeric(19,0));
CREATE TABLE porqnh1 (rqnhseq numeric(19,0), date numeric(9,0), dtcomplete numeric(9,0));
CREATE TABLE porqnh2 (rqnhseq numeric(19,0));
CREATE TABLE porqnho (rqnhseq numeric(19,0));
CREATE TABLE porqnl (rqnhseq numeric(19,0));
CREATE TABLE porqnlo (rqnhseq numeric(19,0));
CREATE TABLE porqnlv (rqnhseq numeric(19,0));
CREATE TABLE poserz (prorseq numeric(19,0));
CREATE TABLE posttl (fiscyear char(4), period smallint);

-- Inventory Control
CREATE TABLE icacct (cntlacct char(6), costmethod smallint);
CREATE TABLE icaded (adjenseq numeric(19,0));
CREATE TABLE icadedl (adjenseq numeric(19,0));
CREATE TABLE icadedo (adjenseq numeric(19,0));
CREATE TABLE icadeds (adjenseq numeric(19,0));
CREATE TABLE icadeh (adjenseq numeric(19,0), deleted smallint, status smallint, transdate numeric(9,0));
CREATE TABLE icadeho (adjenseq numeric(19,0));
CREATE TABLE icadjd (dayendseq int, transseq numeric(19,0));
CREATE TABLE icadjdp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icadjh (dayendseq int, transseq numeric(19,0), printed smallint);
CREATE TABLE icadjhp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icascst (docnum char(22));
CREATE TABLE icasen (
  docnum char(22),
  fromassnum char(22),
  assmenseq numeric(19,0),
  deleted smallint,
  status smallint,
  transdate numeric(9,0),
  transtype smallint
);
CREATE TABLE icasenl (assmenseq numeric(19,0));
CREATE TABLE icaseno (assmenseq numeric(19,0));
CREATE TABLE icasens (assmenseq numeric(19,0));
CREATE TABLE icasmdp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icasmhp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icassmd (dayendseq int, transseq numeric(19,0));
CREATE TABLE icassmh (dayendseq int, transseq numeric(19,0), printed smallint);
CREATE TABLE iccupr (expire numeric(9,0));
CREATE TABLE ichist (fiscyear char(4), fiscperiod smallint);
CREATE TABLE iciced (sequenceno numeric(19,0));
CREATE TABLE iciceda (sequenceno numeric(19,0));
CREATE TABLE icicedl (sequenceno numeric(19,0));
CREATE TABLE icicedo (sequenceno numeric(19,0));
CREATE TABLE iciceds (sequenceno numeric(19,0));
CREATE TABLE iciceh (sequenceno numeric(19,0), deleted smallint, status smallint, transdate numeric(9,0));
CREATE TABLE iciceho (sequenceno numeric(19,0));
CREATE TABLE icincad (dayendseq int, transseq numeric(19,0));
CREATE TABLE icincah (dayendseq int, transseq numeric(19,0), printed smallint);
CREATE TABLE icincdp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icinchp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icitem (cntlacct char(6), itemno char(24));
-- ICIVAL: the consolidation INSERT names no columns, so these 42 keep this order; positions 10-13
-- are audit date, time, user and org, and the names the code never uses are this file's own.
CREATE TABLE icival (
  acctset char(6),
  location char(6),
  itemno char(24),
  fiscyear char(4),
  fiscperiod char(2),
  transdate numeric(9,0),
  dayendseq int,
  entryseq int,
  lineno smallint,
  audtdate numeric(9,0),
  audttime numeric(9,0),
  audtuser char(8),
  audtorg char(6),
  category char(6),
  docnum char(22),
  transtype smallint,
  unit char(10),
  quantity numeric(19,4),
  conversion numeric(19,6),
  transcost numeric(19,3),
  stkqty numeric(19,4),
  othercost numeric(19,3),
  othercode char(6),
  stockunit char(10),
  defpriclst char(6),
  totalcost numeric(19,3),
  recentcost numeric(19,6),
  cost1 numeric(19,6),
  cost2 numeric(19,6),
  lastcost numeric(19,6),
  stdcost numeric(19,6),
  costunit char(10),
  costconv numeric(19,6),
  totalqty numeric(19,4),
  pricelist char(6),
  pricedecs int,
  baseprice numeric(19,6),
  baseunit char(10),
  baseconv numeric(19,6),
  flag1 smallint,
  flag2 smallint,
  flag3 smallint
);
CREATE TABLE icopt (dummy smallint, dayend smallint, dayendseq int, statcalndr smallint, statprd smallint);
CREATE TABLE icrcph (docuniq numeric(19,0));
CREATE TABLE icrecdp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icrechp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icrecpd (dayendseq int, transseq numeric(19,0));
CREATE TABLE icrecph (dayendseq int, transseq numeric(19,0), printed smallint);
CREATE TABLE icreed (sequenceno numeric(19,0));
CREATE TABLE icreedl (sequenceno numeric(19,0));
CREATE TABLE icreeds (sequenceno numeric(19,0));
CREATE TABLE icreedo (sequenceno numeric(19,0));
CREATE TABLE icreeh (
  docuniq numeric(19,0),
  sequenceno numeric(19,0),
  deleted smallint,
  recpdate numeric(9,0),
  status smallint
);
CREATE TABLE icreeho (sequenceno numeric(19,0));
CREATE TABLE icshed (sequenceno numeric(19,0));
CREATE TABLE icshedl (sequenceno numeric(19,0));
CREATE TABLE icshedo (sequenceno numeric(19,0));
CREATE TABLE icsheds (sequenceno numeric(19,0));
CREATE TABLE icsheh (sequenceno numeric(19,0), deleted smallint, status smallint, transdate numeric(9,0));
CREATE TABLE icsheho (sequenceno numeric(19,0));
CREATE TABLE icshipd (dayendseq int, transseq numeric(19,0));
CREATE TABLE icshiph (dayendseq int, transseq numeric(19,0), printed smallint);
CREATE TABLE icshpdp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icshphp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icstat (period char(2), year char(4));
CREATE TABLE icstati (period char(2), year char(4));
CREATE TABLE ictrand (dayendseq int, transseq numeric(19,0));
CREATE TABLE ictranh (dayendseq int, transseq numeric(19,0), printed smallint);
CREATE TABLE ictred (tranfenseq numeric(19,0));
CREATE TABLE ictredl (tranfenseq numeric(19,0));
CREATE TABLE ictredo (tranfenseq numeric(19,0));
CREATE TABLE ictreds (tranfenseq numeric(19,0));
CREATE TABLE ictreh (
  docnum char(22),
  tranfenseq numeric(19,0),
  deleted smallint,
  status smallint,
  transdate numeric(9,0)
);
CREATE TABLE ictreho (tranfenseq numeric(19,0));
CREATE TABLE ictrid (docnum char(22));
CREATE TABLE ictridl (docnum char(22));
CREATE TABLE ictrids (docnum char(22));
CREATE TABLE ictrih (docnum char(22));
CREATE TABLE ictrir (docnum char(22));
CREATE TABLE ictrndp (dayendseq int, transseq numeric(19,0));
CREATE TABLE ictrnhp (dayendseq int, transseq numeric(19,0));
CREATE TABLE icxlhis (
  warrcode char(6),
  effdate1 numeric(9,0),
  effdate2 numeric(9,0),
  effdate3 numeric(9,0),
  effdate4 numeric(9,0),
  inuse1 smallint,
  inuse2 smallint,
  inuse3 smallint,
  inuse4 smallint,
  lifewarr1 smallint,
  lifewarr2 smallint,
  lifewarr3 smallint,
  lifewarr4 smallint,
  transdate numeric(9,0)
);
CREATE TABLE icxlot (
  contcode char(6),
  itemnum char(24),
  location char(6),
  lotnum char(40),
  assetcost numeric(19,3),
  assetqty numeric(19,4),
  effdate1 numeric(9,0),
  effdate2 numeric(9,0),
  effdate3 numeric(9,0),
  effdate4 numeric(9,0),
  inuse1 smallint,
  inuse2 smallint,
  inuse3 smallint,
  inuse4 smallint,
  lifecont1 smallint,
  lifecont2 smallint,
  lifecont3 smallint,
  lifecont4 smallint,
  qtyavail numeric(19,4),
  stockdate numeric(9,0)
);
CREATE TABLE icxloto (itemnum char(24), location char(6), lotnum char(40));
CREATE TABLE icxrcd (sequenceno numeric(19,0));
CREATE TABLE icxrch (sequenceno numeric(19,0), transdate numeric(9,0));
CREATE TABLE icxrecn (sequenceno numeric(19,0), transdate numeric(9,0));
CREATE TABLE icxrecnl (sequenceno numeric(19,0));
CREATE TABLE icxrecns (sequenceno numeric(19,0));
CREATE TABLE icxscd (sequenceno numeric(19,0));
CREATE TABLE icxsch (sequenceno numeric(19,0), transdate numeric(9,0));
CREATE TABLE icxser (
  contcode char(6),
  itemnum char(24),
  location char(6),
  serialnum char(40),
  assetcost numeric(19,3),
  assetstock smallint,
  effdate1 numeric(9,0),
  effdate2 numeric(9,0),
  effdate3 numeric(9,0),
  effdate4 numeric(9,0),
  inuse1 smallint,
  inuse2 smallint,
  inuse3 smallint,
  inuse4 smallint,
  lifecont1 smallint,
  lifecont2 smallint,
  lifecont3 smallint,
  lifecont4 smallint,
  status smallint,
  stockdate numeric(9,0)
);
CREATE TABLE icxsero (itemnum char(24), serialnum char(40));
CREATE TABLE icxshis (
  warrcode char(6),
  effdate1 numeric(9,0),
  effdate2 numeric(9,0),
  effdate3 numeric(9,0),
  effdate4 numeric(9,0),
  inuse1 smallint,
  inuse2 smallint,
  inuse3 smallint,
  inuse4 smallint,
  lifewarr1 smallint,
  lifewarr2 smallint,
  lifewarr3 smallint,
  lifewarr4 smallint,
  transdate numeric(9,0)
);

-- Sales/CRM (XQ)
CREATE TABLE xqarinv (
  id numeric(19,0),
  idcomp numeric(19,0),
  createdon numeric(9,0),
  deleted smallint,
  modifiedon numeric(9,0),
  status smallint
);
CREATE TABLE xqcase (
  id numeric(19,0),
  idcomp numeric(19,0),
  closedon numeric(9,0),
  deleted smallint,
  modifiedon numeric(9,0),
  status smallint
);
CREATE TABLE xqcaseo (id numeric(19,0));
CREATE TABLE xqcmnt (parent char(4), idparent numeric(19,0));
CREATE TABLE xqcomm (id numeric(19,0), deleted smallint, modifiedon numeric(9,0));
CREATE TABLE xqcommo (id numeric(19,0));
CREATE TABLE xqcomp (id numeric(19,0), deleted smallint, modifiedon numeric(9,0));
CREATE TABLE xqcompc (idcomp numeric(19,0), idctac numeric(19,0));
CREATE TABLE xqcompcf (idcomp numeric(19,0), idctac numeric(19,0));
CREATE TABLE xqcompo (id numeric(19,0));
CREATE TABLE xqctac (id numeric(19,0));
CREATE TABLE xqctacgr (id numeric(19,0), deleted smallint, modifiedon numeric(9,0));
CREATE TABLE xqctaco (id numeric(19,0));
CREATE TABLE xqdoc (id numeric(19,0), deleted smallint, modifiedon numeric(9,0));
CREATE TABLE xqdoco (id numeric(19,0));
CREATE TABLE xqdspinv (
  id numeric(19,0),
  idcomp numeric(19,0),
  createdon numeric(9,0),
  deleted smallint,
  modifiedon numeric(9,0),
  status smallint
);
CREATE TABLE xqemail (parent char(4), idparent numeric(19,0));
CREATE TABLE xqical (userid char(8));
CREATE TABLE xqlink (
  child char(4),
  parent char(4),
  id numeric(19,0),
  idchild numeric(19,0),
  idparent numeric(19,0)
);
CREATE TABLE xqlog (id numeric(19,0), logdate numeric(9,0));
CREATE TABLE xqlogf (id numeric(19,0));
CREATE TABLE xqnaopac (id numeric(19,0));
CREATE TABLE xqnaopad (id numeric(19,0));
CREATE TABLE xqnaopah (id numeric(19,0), dateproc numeric(9,0));
CREATE TABLE xqnote (id numeric(19,0), deleted smallint, modifiedon numeric(9,0));
CREATE TABLE xqoeord (id numeric(19,0), idoppo numeric(19,0), deleted smallint, modifiedon numeric(9,0));
CREATE TABLE xqoppo (
  id numeric(19,0),
  idcomp numeric(19,0),
  closedon numeric(9,0),
  deleted smallint,
  modifiedon numeric(9,0),
  status smallint
);
CREATE TABLE xqoppoo (id numeric(19,0));
CREATE TABLE xqoprad (id numeric(19,0));
CREATE TABLE xqoprah (id numeric(19,0), dateproc numeric(9,0));
CREATE TABLE xqovrinv (
  id numeric(19,0),
  idcomp numeric(19,0),
  createdon numeric(9,0),
  deleted smallint,
  modifiedon numeric(9,0),
  status smallint
);
CREATE TABLE xqpdaad (id numeric(19,0));
CREATE TABLE xqpdaah (id numeric(19,0), dateproc numeric(9,0));
CREATE TABLE xqprom (
  id numeric(19,0),
  idcomp numeric(19,0),
  deleted smallint,
  modifiedon numeric(9,0),
  status smallint
);
CREATE TABLE xqsocm (id numeric(19,0), deleted smallint, modifiedon numeric(9,0));
CREATE TABLE xqtask (
  id numeric(19,0),
  idcomp numeric(19,0),
  closedon numeric(9,0),
  deleted smallint,
  modifiedon numeric(9,0),
  status smallint
);
CREATE TABLE xqterr (id numeric(19,0), deleted smallint, modifiedon numeric(9,0));
CREATE TABLE xqukvp (userid char(8));
CREATE TABLE xquser (userid char(8), id numeric(19,0), deleted smallint, modifiedon numeric(9,0));
CREATE TABLE xqusero (id numeric(19,0));
