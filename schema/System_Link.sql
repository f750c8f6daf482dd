-- The link table in TableDB: each row names, for a section such as uCustomsFF, the history
-- database on the server of the SystemDB connection string.
CREATE TABLE System_Link ( [Section] [nchar] (20) NOT NULL, [History_DB] [nchar] (100) NULL )
