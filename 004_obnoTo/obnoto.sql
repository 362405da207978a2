-- Schema of obnoto.sqlite, created by Program when the database is missing: the tables and
-- columns the SQL in src/ uses. Text columns are NOT NULL DEFAULT '' (the code reads them with
-- GetString); columns read with GetInt32 or set to numbers are INTEGER. partner starts with
-- name because mdnfunc.readField reads column 0 of "SELECT * FROM partner" as text.
CREATE TABLE IF NOT EXISTS partner (
  name TEXT NOT NULL DEFAULT '',
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  betreff TEXT NOT NULL DEFAULT '',
  as2id TEXT NOT NULL DEFAULT '',
  url TEXT NOT NULL DEFAULT '',
  localurl TEXT NOT NULL DEFAULT '',
  partzert TEXT NOT NULL DEFAULT '',
  signv INTEGER NOT NULL DEFAULT 0,
  encv INTEGER NOT NULL DEFAULT 0,
  signe INTEGER NOT NULL DEFAULT 0,
  ence INTEGER NOT NULL DEFAULT 0,
  signmdn INTEGER NOT NULL DEFAULT 0,
  komprim INTEGER NOT NULL DEFAULT 0,
  aktiv INTEGER NOT NULL DEFAULT 0,
  zusatztext TEXT NOT NULL DEFAULT '',
  sslzert TEXT NOT NULL DEFAULT '',
  httpuser TEXT NOT NULL DEFAULT '',
  httppassw TEXT NOT NULL DEFAULT '',
  contenttype TEXT NOT NULL DEFAULT '',
  gln TEXT NOT NULL DEFAULT '',
  altablage TEXT NOT NULL DEFAULT '',
  zusablage TEXT NOT NULL DEFAULT '',
  partpassw TEXT NOT NULL DEFAULT '',
  ausedi INTEGER NOT NULL DEFAULT 0,
  swpricat INTEGER NOT NULL DEFAULT 0,
  coll INTEGER NOT NULL DEFAULT 0,
  editest INTEGER NOT NULL DEFAULT 0,
  split INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS messages (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  type TEXT NOT NULL DEFAULT '',
  cust TEXT NOT NULL DEFAULT '',
  status TEXT NOT NULL DEFAULT '',
  dataname TEXT NOT NULL DEFAULT '',
  as2file TEXT NOT NULL DEFAULT '',
  date TEXT NOT NULL DEFAULT '',
  mdnfile TEXT NOT NULL DEFAULT '',
  betreff TEXT NOT NULL DEFAULT '',
  nachricht TEXT NOT NULL DEFAULT '',
  gelesen INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS connlog (
  messageid TEXT NOT NULL DEFAULT '',
  empfaenger TEXT NOT NULL DEFAULT '',
  betreff TEXT NOT NULL DEFAULT '',
  datum TEXT NOT NULL DEFAULT '',
  rueckmeldung TEXT NOT NULL DEFAULT '',
  status TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS time (
  time TEXT NOT NULL DEFAULT '',
  date TEXT NOT NULL DEFAULT '',
  receiver TEXT NOT NULL DEFAULT '',
  message TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS data (
  empfaenger TEXT NOT NULL DEFAULT '',
  datei TEXT NOT NULL DEFAULT '',
  belegnr TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS whitelist (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  pid INTEGER NOT NULL DEFAULT 0,
  bezeichnung TEXT NOT NULL DEFAULT '',
  bedingung TEXT NOT NULL DEFAULT '',
  received TEXT NOT NULL DEFAULT '',
  von TEXT NOT NULL DEFAULT '',
  arc TEXT NOT NULL DEFAULT '',
  dkim TEXT NOT NULL DEFAULT '',
  spf TEXT NOT NULL DEFAULT '',
  spam TEXT NOT NULL DEFAULT '',
  dmark TEXT NOT NULL DEFAULT '',
  ddimail TEXT NOT NULL DEFAULT '',
  zippassw TEXT NOT NULL DEFAULT '',
  first TEXT NOT NULL DEFAULT '',
  mail INTEGER NOT NULL DEFAULT 0,
  status INTEGER NOT NULL DEFAULT 0,
  mdn INTEGER NOT NULL DEFAULT 0,
  ndr INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS acwhitelist (
  whitelist_id INTEGER NOT NULL DEFAULT 0,
  aktion INTEGER NOT NULL DEFAULT 0,
  savepath TEXT NOT NULL DEFAULT '',
  printer TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS ddiwhitelist (
  whitelist_id INTEGER NOT NULL DEFAULT 0,
  ddimail TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS softwarewhitelist (
  whitelist_id INTEGER NOT NULL DEFAULT 0,
  software TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS savewhitelist (
  description TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS extwhitelist (
  software TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS mail (
  ddimail TEXT NOT NULL DEFAULT ''
);
CREATE TABLE IF NOT EXISTS mailtext (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  bezeichnung TEXT NOT NULL DEFAULT ''
);
-- obnoToServer, the vendor server's own partner entry (never deleted): its URL is [as2] oem of the
-- shipped obnoto.ini; messages go signed, not encrypted; aktiv 9 as the code gives a new partner.
INSERT INTO partner (name, as2id, url, signv, signe, aktiv) SELECT 'obnoToServer', 'obnoToServer', 'http://127.0.0.1:80', 1, 1, 9
  WHERE NOT EXISTS (SELECT 1 FROM partner WHERE name = 'obnoToServer');
