INSERT INTO tblUser VALUES ('U1', 'NSE:EQ,FUT|BSE:EQ|NCDEX:FUT'), ('U2', 'NSE:EQ,FUT|BSE:EQ');
-- Rows of different segments interleaved, as the master does not come sorted.
INSERT INTO tblIndexScripMaster VALUES
 (1, 26000, 'NIFTY', 'NIFTY 50'),
 (3, 19000, 'SENSEX', 'SENSEX'),
 (256, 30001, 'AGRIDEX', 'NCDEX AGRIDEX'),
 (1, 26009, 'BANKNIFTY', 'NIFTY BANK'),
 (256, 30002, 'DHAANYA', 'NCDEX DHAANYA'),
 (3, 19001, 'BSE100', 'BSE 100');
INSERT INTO tblUserIndices VALUES ('U1', 'NSE@@26000@@1|NSE@@26027@@2|');
