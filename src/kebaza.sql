-- Schemat bazy kebaza.sdf (dialekt SQLite)
CREATE TABLE elementy (id INTEGER PRIMARY KEY, nazwa nvarchar (100), jednostka nvarchar (20), ilosc int, typ_id int, typ_nazwa nvarchar (100), kategoria_id int, kategoria_nazwa nvarchar (100), lokalizacja_id int, lokalizacja_nazwa nvarchar (100), dokumentacja_link nvarchar (255), dokumentacja_plik nvarchar (255), rezerwacja int, status int, obudowa nvarchar (50), wartosc nvarchar (50), cena float, komentarz ntext, wstatus nvarchar (100), zamiennik bigint, zamiennik_nazwa nvarchar (100));
CREATE TABLE projekt (id INTEGER PRIMARY KEY, nazwa nvarchar (100), opis ntext, aktywny bit, braki int, zakonczony bit, wartosc float);
CREATE TABLE projekt_element (id INTEGER PRIMARY KEY, ide int, nazwa nvarchar (100), wartosc nvarchar (50), kategoria nvarchar (100), typ nvarchar (100), ilosc int, obudowa nvarchar (50), idp int, cena float, cena_jednostkowa float, rozliczono bit, ile_rozliczono int);
CREATE TABLE eagle (ide bigint not null, part nvarchar (100), value nvarchar (50), device nvarchar (50), package nvarchar (50), library nvarchar (50));
CREATE TABLE projekt_pliki (idp bigint not null, plik nvarchar (200), typ_pliku nvarchar (50));
