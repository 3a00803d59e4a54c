CREATE TABLE Companies (CompanyID INTEGER PRIMARY KEY, CompanyName TEXT NOT NULL);
CREATE TABLE Users (UserID TEXT PRIMARY KEY, Username TEXT NOT NULL UNIQUE, PasswordHash TEXT NOT NULL,
    FullName TEXT NOT NULL, CompanyID INTEGER NOT NULL REFERENCES Companies);
CREATE TABLE LoginLogoutEvents (EventID INTEGER PRIMARY KEY, UserID TEXT, IPAddress TEXT, EventType TEXT NOT NULL,
    EventDate DATETIME NOT NULL);
CREATE TABLE DocumentTypes (DocumentTypeID INTEGER PRIMARY KEY, DocumentTypeName TEXT NOT NULL);
CREATE TABLE Currencies (CurrencyCode TEXT PRIMARY KEY, CurrencyName TEXT NOT NULL);
CREATE TABLE Customers (CustomerID INTEGER PRIMARY KEY AUTOINCREMENT, FirstName TEXT NOT NULL, MiddleName TEXT,
    LastName TEXT NOT NULL, CustomerPhone TEXT, DateOfBirth DATETIME, CreatedBy TEXT, CreatedDate DATETIME);
CREATE TABLE CustomerDocuments (CustomerID INTEGER PRIMARY KEY REFERENCES Customers ON DELETE CASCADE,
    DocumentTypeID INTEGER REFERENCES DocumentTypes, DocumentNumber TEXT, IssuedBy TEXT, IssuedDate DATETIME, ExpireDate DATETIME);
CREATE TABLE Deposits (DepositID INTEGER PRIMARY KEY, CustomerID INTEGER NOT NULL REFERENCES Customers,
    CurrencyCode TEXT NOT NULL REFERENCES Currencies, Amount NUMERIC NOT NULL, DepositDate DATETIME NOT NULL,
    ActionType TEXT, CreatedBy TEXT, CreatedDate DATETIME);
CREATE TABLE Withdrawals (WithdrawalID INTEGER PRIMARY KEY, CustomerID INTEGER NOT NULL REFERENCES Customers,
    CurrencyCode TEXT NOT NULL REFERENCES Currencies, Amount NUMERIC NOT NULL, WithDrawalDate DATETIME NOT NULL,
    ActionType TEXT, CreatedBy TEXT, CreatedDate DATETIME);
CREATE TABLE Transfers (TransferID INTEGER PRIMARY KEY, FromAccount INTEGER NOT NULL REFERENCES Customers,
    ToAccount INTEGER NOT NULL REFERENCES Customers, CurrencyCode TEXT NOT NULL REFERENCES Currencies,
    Amount NUMERIC NOT NULL, TransferDate DATETIME NOT NULL, CreatedBy TEXT, CreatedDate DATETIME);
CREATE TABLE Journals (JournalID INTEGER PRIMARY KEY, JournalDate TEXT NOT NULL UNIQUE, IsClosed INTEGER NOT NULL DEFAULT 0,
    PostedBy TEXT, PostedDate DATETIME);
-- Every movement of money in or out of an account: the balance is their sum per account and currency.
CREATE VIEW AccountMovements AS
    SELECT CustomerID AS AccountNo, CurrencyCode, Amount FROM Deposits
    UNION ALL SELECT CustomerID, CurrencyCode, -Amount FROM Withdrawals
    UNION ALL SELECT ToAccount, CurrencyCode, Amount FROM Transfers
    UNION ALL SELECT FromAccount, CurrencyCode, -Amount FROM Transfers;

INSERT INTO Companies VALUES (1, 'MeldeVel Exchange Ltd');
-- Password admin123, kept as its SHA-256 hex.
INSERT INTO Users VALUES ('U001', 'admin', '240be518fabd2724ddb6f04eeb1da5967448d7e831c08c8fa822809f74c720a9',
    'System Administrator', 1);
INSERT INTO DocumentTypes VALUES (1, 'Passport'), (2, 'National ID'), (3, 'Driving Licence');
INSERT INTO Currencies VALUES ('USD', 'US Dollar'), ('ZAR', 'South African Rand');
