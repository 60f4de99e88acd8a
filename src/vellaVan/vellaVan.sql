-- vellaVan: the databases BAZA and BONOVI, their tables and the least data a fresh start needs.
CREATE DATABASE BAZA
GO
USE BAZA
GO
CREATE TABLE Operateri (Ime nvarchar(10), Email nvarchar(30))
CREATE TABLE KOMITENT (SifKomit int, ImeKomit1 nvarchar(50))
INSERT INTO Operateri VALUES ('Admin', NULL)
INSERT INTO KOMITENT VALUES (1, 'Trgovina Centar')
INSERT INTO KOMITENT VALUES (2, 'Trgovina Jug')
GO
CREATE DATABASE BONOVI
GO
USE BONOVI
GO
CREATE TABLE ZADUZENJES (BrojSklad int, SifraMat nvarchar(20), Količina money, Cijena money, Iznos money, Foperater nvarchar(10), Fdatum smalldatetime, FoperaterI nvarchar(10), FdatumI smalldatetime, Broj int, RedniBroj int, Knjizeno bit)
CREATE TABLE ZADUZENJE (BrojSklad int, Broj int, Iznos money, Foperater nvarchar(10), Fdatum smalldatetime, FoperaterI nvarchar(10), FdatumI smalldatetime, Knjizeno bit)
CREATE TABLE RACUNI (BR int, BrojSklad int, SifraMat nvarchar(20), Količina money, Cijena money, Iznos money, Roperater nvarchar(10), Rdatum smalldatetime, Broj int, Stornirano bit, Napomena nvarchar(50))
CREATE TABLE STANJE (BrojSklad int, SifraMat nvarchar(20), Količina money, Cijena money, Foperater nvarchar(10), Fdatum smalldatetime, Roperater nvarchar(10), Rdatum smalldatetime)
GO
