-- TaldeVan master data: the schema of every table that Net48DbContextPt maps (table and column names
-- as the entities and the ToTable mappings) and a small sample of data. The product's full master
-- data is not part of the source. Make the database file from this script, e.g.
--   sqlite3 TaldeVanStammdaten.db < TaldeVanStammdaten.sql
-- Column types follow System.Data.SQLite's type names: INTEGER (long), INT (int), REAL (double),
-- TEXT (string), DATETIME (DateTime).

CREATE TABLE Einheiten (
    Id INTEGER PRIMARY KEY, Key TEXT, Kuerzel TEXT, TypeOfEinheit INT NOT NULL DEFAULT 0,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME);

CREATE TABLE Fertigungsverfahren (
    Id INTEGER PRIMARY KEY, Beschreibung TEXT, BeschreibungEn TEXT, Bezeichnung TEXT, BezeichnungEn TEXT,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME);

CREATE TABLE Normen (
    Id INTEGER PRIMARY KEY, Beschreibung TEXT, CreationContext INT NOT NULL DEFAULT 0, Kurzbezeichnung TEXT,
    TypeOfNorm INT NOT NULL DEFAULT 0,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME);

CREATE TABLE Metalle (
    Id INTEGER PRIMARY KEY, Bezeichnung TEXT,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME);

CREATE TABLE Polymere (
    Id INTEGER PRIMARY KEY, Beschreibung TEXT, CreationContext INT NOT NULL DEFAULT 0, Kuerzel TEXT,
    PolymerStruktur INT NOT NULL DEFAULT 0,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME,
    BeschreibungEn TEXT, KuerzelEn TEXT);

CREATE TABLE ZusatzStoffe (
    Id INTEGER PRIMARY KEY, Beschreibung TEXT, CreationContext INT NOT NULL DEFAULT 0, Gestalt INT NOT NULL DEFAULT 0,
    Kuerzel TEXT,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME, BeschreibungEn TEXT);

CREATE TABLE FormStoffe (
    Id INTEGER PRIMARY KEY, CreationContext INT NOT NULL DEFAULT 0,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME,
    NormenId INTEGER REFERENCES Normen (Id), PolymereId INTEGER REFERENCES Polymere (Id));

CREATE TABLE ZusatzStoffAnteile (
    Id INTEGER PRIMARY KEY, ProzentVon REAL NOT NULL DEFAULT 0, ProzentBis REAL,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME,
    ZusatzStoffeId INTEGER REFERENCES ZusatzStoffe (Id), FormStoffeId INTEGER REFERENCES FormStoffe (Id));

CREATE TABLE Stoffeigenschaften (
    Id INTEGER PRIMARY KEY, Beschreibung TEXT, BeschreibungEn TEXT, Key TEXT, Name TEXT, NameEn TEXT,
    TypeOfGroup INT NOT NULL DEFAULT 0, TypeOfValue INT NOT NULL DEFAULT 0,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME,
    EinheitenId INTEGER REFERENCES Einheiten (Id), NormenId INTEGER REFERENCES Normen (Id));

CREATE TABLE StoffEigenschaftsWerte (
    Id INTEGER PRIMARY KEY, WertBis TEXT, WertVon TEXT,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME,
    StoffeigenschaftenId INTEGER REFERENCES Stoffeigenschaften (Id), FormStoffeId INTEGER REFERENCES FormStoffe (Id),
    ZusatzStoffeId INTEGER REFERENCES ZusatzStoffe (Id), MetalleId INTEGER REFERENCES Metalle (Id));

CREATE TABLE VerarbeitungsEigenschaften (
    Id INTEGER PRIMARY KEY, Bezeichnung TEXT, BezeichnungEn TEXT, TypeOfValue INT NOT NULL DEFAULT 0,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME,
    EinheitenId INTEGER REFERENCES Einheiten (Id), FertigungsVerfahrenId INTEGER REFERENCES Fertigungsverfahren (Id),
    NormenId INTEGER REFERENCES Normen (Id));

CREATE TABLE VerarbeitungsEigenschaftsWerte (
    Id INTEGER PRIMARY KEY, WertVon TEXT, WertBis TEXT,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME,
    VerarbeitungsEigenschaftenId INTEGER REFERENCES VerarbeitungsEigenschaften (Id),
    FormStoffeId INTEGER REFERENCES FormStoffe (Id));

CREATE TABLE Klimadaten (
    Id INTEGER PRIMARY KEY, TypeOfKlima INT NOT NULL, Beschreibung TEXT, BeschreibungEn TEXT,
    Bezeichnung NVARCHAR(200) NOT NULL, BezeichnungEn NVARCHAR(200) NOT NULL,
    UmrechnungsfaktorWasserSaettigungsKonzentration REAL,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME, KoeppenKlassifikationen TEXT);

CREATE TABLE SystemConfigurations (
    Id INTEGER PRIMARY KEY, Section TEXT, Key TEXT, Value TEXT, Created DATETIME,
    EntityState INT NOT NULL DEFAULT 0, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME);

CREATE TABLE ToleranzGruppen (
    Id INTEGER PRIMARY KEY, Designation TEXT,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME);

CREATE TABLE MaszBereiche (
    Id INTEGER PRIMARY KEY, Designation TEXT,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME);

-- MaszKontext: 1 tool-bound, 2 not tool-bound (ETypeOfMaszKontext); NULL for profile and form.
-- ToleranceContext: 1 limit deviations, 2 cylindrical tolerance zones, 3 profile and form.
-- Norm: 0 DIN 16742, 1 ISO 20457; the profile and form rows (Norm 0) serve both.
CREATE TABLE Toleranzen (
    Id INTEGER PRIMARY KEY, MaszKontext INT, Norm INT NOT NULL DEFAULT 0, ToleranceContext INT NOT NULL DEFAULT 0,
    Wert REAL NOT NULL DEFAULT 0,
    Created DATETIME, Kommentar TEXT, State INT NOT NULL DEFAULT 0, Updated DATETIME,
    ToleranzGruppenId INTEGER REFERENCES ToleranzGruppen (Id), MaszBereicheId INTEGER REFERENCES MaszBereiche (Id));

-- Sample data

INSERT INTO ToleranzGruppen (Id, Designation) VALUES
    (1, 'TG1'), (2, 'TG2'), (3, 'TG3'), (4, 'TG4'), (5, 'TG5'), (6, 'TG6'), (7, 'TG7'), (8, 'TG8'), (9, 'TG9');

INSERT INTO MaszBereiche (Id, Designation) VALUES
    (1, '<=1'), (2, '>1...3'), (3, '>3...6'), (4, '>6...10'), (5, '>10...15'), (6, '>15...22'), (7, '>22...30'),
    (8, '>30...40'), (9, '>40...53'), (10, '>53...70'), (11, '>70...90'), (12, '>90...120'), (13, '>120...160'),
    (14, '>160...200'), (15, '>200...250'), (16, '>250...315'), (17, '>315...400'), (18, '>400...500'),
    (19, '>500...630'), (20, '>630...800'), (21, '>800...1000');

-- One value per group and size range in each context; it grows with the size range and with the
-- group number. Rows go in by norm, context, group, MaszKontext and size range, the order in which
-- the tolerance screens read them.
WITH Kontexte (Norm, ToleranceContext, MaszKontext, Faktor) AS (VALUES
    (0, 1, 1, 1.0), (0, 1, 2, 1.2), (0, 2, 1, 1.5), (0, 2, 2, 1.8), (0, 3, NULL, 2.0),
    (1, 1, 1, 1.1), (1, 1, 2, 1.3), (1, 2, 1, 1.6), (1, 2, 2, 1.9))
INSERT INTO Toleranzen (MaszKontext, Norm, ToleranceContext, Wert, ToleranzGruppenId, MaszBereicheId)
SELECT k.MaszKontext, k.Norm, k.ToleranceContext, ROUND((m.Id + 1) * (g.Id * g.Id + 4) * k.Faktor / 500.0, 3), g.Id, m.Id
FROM Kontexte k, ToleranzGruppen g, MaszBereiche m
ORDER BY k.Norm, k.ToleranceContext, g.Id, k.MaszKontext, m.Id;

INSERT INTO Einheiten (Id, Key, Kuerzel) VALUES (1, 'Prozent', '%'), (2, 'ShoreA', 'Shore A');

INSERT INTO Fertigungsverfahren (Id, Bezeichnung, BezeichnungEn) VALUES
    (1, 'Spritzgießen', 'Injection moulding'), (2, 'Formpressen', 'Compression moulding'),
    (3, 'Spritzpressen', 'Transfer moulding');

INSERT INTO VerarbeitungsEigenschaften (Id, Bezeichnung, BezeichnungEn, EinheitenId, FertigungsVerfahrenId) VALUES
    (1, 'Verarbeitungsschwindung', 'Processing shrinkage', 1, 1),
    (2, 'Verarbeitungsschwindung', 'Processing shrinkage', 1, 2),
    (3, 'Verarbeitungsschwindung', 'Processing shrinkage', 1, 3),
    (4, 'Nachschwindung', 'Post-shrinkage', 1, 1);

-- PolymerStruktur 60: duroplast
INSERT INTO Polymere (Id, Kuerzel, KuerzelEn, Beschreibung, BeschreibungEn, PolymerStruktur) VALUES
    (1, 'PA66', 'PA66', 'Polyamid 66', 'Polyamide 66', 20),
    (2, 'PP', 'PP', 'Polypropylen', 'Polypropylene', 20),
    (3, 'TPU', 'TPU', 'Thermoplastisches Polyurethan', 'Thermoplastic polyurethane', 40),
    (4, 'PF', 'PF', 'Phenol-Formaldehyd', 'Phenol formaldehyde', 60);

INSERT INTO ZusatzStoffe (Id, Kuerzel, Beschreibung, BeschreibungEn) VALUES
    (1, 'GF', 'Glasfaser', 'Glass fibre'), (2, 'MD', 'Mineralmehl', 'Mineral powder');

INSERT INTO FormStoffe (Id, PolymereId) VALUES (1, 1), (2, 1), (3, 2), (4, 3), (5, 4);

INSERT INTO ZusatzStoffAnteile (ZusatzStoffeId, FormStoffeId, ProzentVon, ProzentBis) VALUES
    (1, 2, 30, NULL), (1, 3, 10, NULL), (2, 3, 20, NULL), (2, 5, 40, 50);

INSERT INTO Stoffeigenschaften (Id, Key, Name, NameEn, EinheitenId) VALUES (1, 'ShoreHaerte', 'Shore-Härte', 'Shore hardness', 2);

INSERT INTO StoffEigenschaftsWerte (StoffeigenschaftenId, FormStoffeId, WertVon, WertBis) VALUES (1, 4, '85', '95');

INSERT INTO VerarbeitungsEigenschaftsWerte (VerarbeitungsEigenschaftenId, FormStoffeId, WertVon, WertBis) VALUES
    (1, 1, '1.0', '2.0'), (4, 1, '0.5', '1.0'), (1, 2, '0.3', '1.0'), (1, 3, '0.8', '1.5'), (1, 4, '0.8', '1.5'),
    (1, 5, '0.4', '0.9'), (2, 5, '0.4', '0.8'), (3, 5, '0.3', '0.7');

INSERT INTO Klimadaten (TypeOfKlima, Bezeichnung, BezeichnungEn, UmrechnungsfaktorWasserSaettigungsKonzentration, KoeppenKlassifikationen) VALUES
    (1, 'Normalklima 23/50', 'Standard atmosphere 23/50', 1.0, NULL),
    (2, 'Feuchtwarm', 'Warm and humid', 1.6, 'Af, Am'),
    (3, 'Trocken', 'Arid', 0.4, 'BWh, BWk');

INSERT INTO SystemConfigurations (Section, Key, Value) VALUES ('Stammdaten', 'Version', '1');
