-- Stand-in for the OpenLine data source: its tables, in their plainest form, for MariaDB.
CREATE TABLE Customer (Id INT PRIMARY KEY, Name VARCHAR(100) NOT NULL);
CREATE TABLE Item (Id INT PRIMARY KEY, Caption VARCHAR(100) NOT NULL);
CREATE TABLE Prospect (Id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(100) NOT NULL, Email VARCHAR(100));
CREATE TABLE SaleOrder (
  Id INT AUTO_INCREMENT PRIMARY KEY,
  CustomerId INT REFERENCES Customer (Id),
  ItemId INT REFERENCES Item (Id),
  Quantity INT NOT NULL
);
INSERT INTO Customer VALUES (1, 'Dupont SARL'), (2, 'Martin et Fils'), (3, 'Boulangerie Leroy');
INSERT INTO Item VALUES (1, 'Stylo bleu'), (2, 'Cahier A4'), (3, 'Classeur vert');
