CREATE TABLE tblUser (strUserCode TEXT PRIMARY KEY, strExchangesAllowed TEXT NOT NULL);
CREATE TABLE tblIndexScripMaster (nMarketSegmentId INTEGER NOT NULL, nToken INTEGER NOT NULL, strSymbol TEXT NOT NULL, strDescription TEXT NOT NULL);
CREATE TABLE tblUserIndices (strUserCode TEXT PRIMARY KEY, strIndices TEXT NOT NULL);
