-- Schema of a CollectER III database: a SQLite file that keeps the .mdb name of the Jet database
-- it replaces, read through the System.Data.OleDb stand-in in stubs/OleDb.
--
-- Declared types are chosen for what Mono.Data.Sqlite hands back and the program casts to:
-- INT -> Int32 (Jet Long), DOUBLE -> Double, BIT -> Boolean (Jet Yes/No), TEXT -> String.
-- REAL (-> Single) is never used, and INTEGER (-> Int64) only for the two AutoNumber keys.
-- Text columns are COLLATE NOCASE, because Jet compared, grouped and sorted text ignoring case.

CREATE TABLE Strings (
	name  TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	texts TEXT COLLATE NOCASE
);

CREATE TABLE Years (
	Coll_Year INT NOT NULL PRIMARY KEY
);

-- Unit_ID indexes the conversion table tconv[256 * Unit_In + Unit_Out], so it stays below 256.
CREATE TABLE Units (
	Unit_ID       INT NOT NULL PRIMARY KEY,
	Unit_Symbol   TEXT COLLATE NOCASE,
	Unit_Name     TEXT COLLATE NOCASE,
	Emission_Unit BIT NOT NULL DEFAULT 0	-- 1: unit of an emission or emission factor, 0: unit of an activity
);

-- A value in Unit_In times Factor is the value in Unit_Out.
CREATE TABLE UnitConversion (
	Unit_In  INT NOT NULL,
	Unit_Out INT NOT NULL,
	Factor   DOUBLE NOT NULL,
	PRIMARY KEY (Unit_In, Unit_Out)
);

-- Pollutant_ID is 'GG_NNN': a group and a number that is unique over all groups.
CREATE TABLE Pollutants (
	Pollutant_ID           TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	Pollutant_Abbreviation TEXT COLLATE NOCASE,
	Pollutant_Name         TEXT COLLATE NOCASE,
	Pol_Level              INT,
	Reporting_Unit         INT,
	NFR_Unit               INT,		-- NULL: not in the NFR tables
	CRF_Unit               INT,		-- NULL: not in the CRF tables
	CRF_Bckg_Unit          INT,		-- NULL: not in the CRF background tables
	CRF_GWP                DOUBLE,
	Estimated_CRF_GWP      DOUBLE
);

CREATE TABLE Locations (
	Location_ID      TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	Location_Name    TEXT COLLATE NOCASE,
	Location_Level   INT NOT NULL,		-- 0 is the root; a row hangs under the last row one level up
	PointSource_flag BIT NOT NULL DEFAULT 0
);

CREATE TABLE SourceCategories (
	Category_ID     TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	NFR_Name        TEXT COLLATE NOCASE,
	CRF_Name        TEXT COLLATE NOCASE,
	NFR_Category_ID TEXT COLLATE NOCASE,
	Category_Level  INT NOT NULL,
	Combustion_flag BIT NOT NULL DEFAULT 0,
	Src_def_flag    BIT NOT NULL DEFAULT 0,	-- a source may be defined on this category
	CRF_flag        BIT NOT NULL DEFAULT 0,
	NFR_flag        BIT NOT NULL DEFAULT 0
);

CREATE TABLE SourceDetails (
	Detail_ID    TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	Detail_Name  TEXT COLLATE NOCASE,
	Detail_Level INT NOT NULL
);

CREATE TABLE Fuels (
	Fuel_ID    TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	Fuel_Name  TEXT COLLATE NOCASE,
	Fuel_Abbr  TEXT COLLATE NOCASE,
	Fuel_Level INT NOT NULL,
	Fuel_LHV   DOUBLE			-- GJ per tonne; NULL when unknown
);

CREATE TABLE Sources (
	Source_ID   INTEGER PRIMARY KEY AUTOINCREMENT,
	Location_ID TEXT COLLATE NOCASE,
	Category_ID TEXT COLLATE NOCASE,
	Detail_ID   TEXT COLLATE NOCASE,
	Fuel_ID     TEXT COLLATE NOCASE,
	Unit_ID     INT,
	Comment     TEXT COLLATE NOCASE,
	err_code    INT NOT NULL DEFAULT 0
);
CREATE INDEX Sources_Key ON Sources (Location_ID, Category_ID, Detail_ID, Fuel_ID);

CREATE TABLE Technologies (
	Technology_ID   INTEGER PRIMARY KEY AUTOINCREMENT,
	Technology_Code TEXT COLLATE NOCASE,
	Technology_Name TEXT COLLATE NOCASE,
	Activity_Unit   INT,
	Comment         TEXT COLLATE NOCASE,
	err_code        INT NOT NULL DEFAULT 0
);
CREATE INDEX Technologies_Code ON Technologies (Technology_Code);

CREATE TABLE SelectTechnologies (
	Source_ID     INT NOT NULL,
	Coll_Year     INT NOT NULL,
	Technology_ID INT NOT NULL,
	Fraction      DOUBLE DEFAULT 0,
	Comment       TEXT COLLATE NOCASE,
	PRIMARY KEY (Source_ID, Coll_Year, Technology_ID)
);

CREATE TABLE ActivityRates (
	Source_ID    INT NOT NULL,
	Coll_Year    INT NOT NULL,
	Act_Rate     DOUBLE DEFAULT 0,
	Notation_Key TEXT COLLATE NOCASE,
	Comment      TEXT COLLATE NOCASE,
	err_code     INT NOT NULL DEFAULT 0
);
CREATE INDEX ActivityRates_Key ON ActivityRates (Source_ID, Coll_Year);

CREATE TABLE EmissionFactors (
	Technology_ID INT NOT NULL,
	Pollutant_ID  TEXT NOT NULL COLLATE NOCASE,
	Em_Fact       DOUBLE,			-- NULL when only a notation key is given
	Emission_Unit INT,
	Activity_Unit INT DEFAULT 0,
	Notation_Key  TEXT COLLATE NOCASE,
	Comment       TEXT COLLATE NOCASE,
	err_code      INT NOT NULL DEFAULT 0,
	PRIMARY KEY (Technology_ID, Pollutant_ID)
);

-- err_code < 100 is an error, >= 100 a warning.
CREATE TABLE err_table (
	err_code INT NOT NULL,
	err_text TEXT COLLATE NOCASE
);
CREATE INDEX err_table_Code ON err_table (err_code);

CREATE TABLE NotationKeys (
	Notation_Key TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	Explanation  TEXT COLLATE NOCASE,
	EF_flag      BIT NOT NULL DEFAULT 0		-- offered for emission factors
);

-- The columns keep this order: the program inserts without a column list.
CREATE TABLE Country_profile (
	Variable_UID    TEXT COLLATE NOCASE,
	Category        TEXT COLLATE NOCASE,
	Measure         TEXT COLLATE NOCASE,
	Parameter       TEXT COLLATE NOCASE,
	Gas             TEXT COLLATE NOCASE,
	AWMS            TEXT COLLATE NOCASE,
	Classification  TEXT COLLATE NOCASE,
	Climate         TEXT COLLATE NOCASE,
	Unit_UID        TEXT COLLATE NOCASE,
	FormulaDisabled TEXT COLLATE NOCASE,
	Value_type      TEXT COLLATE NOCASE
);

CREATE TABLE ISO_countries (
	country_code TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	country_name TEXT COLLATE NOCASE
);

CREATE TABLE NFR_Na (
	category_id  TEXT NOT NULL COLLATE NOCASE,
	pollutant_id TEXT NOT NULL COLLATE NOCASE,
	na           TEXT COLLATE NOCASE,
	PRIMARY KEY (category_id, pollutant_id)
);

CREATE TABLE NFR2SNAP_link (
	detail_id   TEXT NOT NULL COLLATE NOCASE,
	category_id TEXT COLLATE NOCASE
);
CREATE INDEX NFR2SNAP_link_Detail ON NFR2SNAP_link (detail_id);

CREATE TABLE CRF_fuels (
	category_id TEXT COLLATE NOCASE,
	fuel_id     TEXT COLLATE NOCASE,
	fuel_type   TEXT COLLATE NOCASE,
	contrib     DOUBLE NOT NULL
);

-- Scratch tables of the COPERT import, emptied and filled on each run.
CREATE TABLE CopAct (
	snap_id  TEXT COLLATE NOCASE,
	fuel_id  TEXT COLLATE NOCASE,
	spl_id   TEXT COLLATE NOCASE,
	act_rate DOUBLE
);

CREATE TABLE CopEF (
	snap_id      TEXT COLLATE NOCASE,
	fuel_id      TEXT COLLATE NOCASE,
	spl_id       TEXT COLLATE NOCASE,
	pollutant_id TEXT COLLATE NOCASE,
	em_fact      DOUBLE,
	unit_symbol  TEXT COLLATE NOCASE
);

-- Variables and units of the CRF Reporter export.
CREATE TABLE XML_variable_and_unit (
	gr_id          TEXT COLLATE NOCASE,
	category_id    TEXT COLLATE NOCASE,
	variable_uid   TEXT COLLATE NOCASE,
	measure        TEXT COLLATE NOCASE,
	unit_uid       TEXT COLLATE NOCASE,
	category       TEXT COLLATE NOCASE,
	gas            TEXT COLLATE NOCASE,
	classification TEXT COLLATE NOCASE,
	crf_sec        TEXT COLLATE NOCASE,
	uni_abbr       TEXT COLLATE NOCASE,
	fuel_type      TEXT COLLATE NOCASE
);
CREATE TABLE XML_variable_and_unit_Animals (
	gr_id          TEXT COLLATE NOCASE,
	category_id    TEXT COLLATE NOCASE,
	variable_uid   TEXT COLLATE NOCASE,
	measure        TEXT COLLATE NOCASE,
	unit_uid       TEXT COLLATE NOCASE,
	category       TEXT COLLATE NOCASE,
	gas            TEXT COLLATE NOCASE,
	classification TEXT COLLATE NOCASE,
	crf_sec        TEXT COLLATE NOCASE,
	uni_abbr       TEXT COLLATE NOCASE,
	fuel_type      TEXT COLLATE NOCASE
);
CREATE TABLE XML_variable_and_unit_MAnimals (
	gr_id          TEXT COLLATE NOCASE,
	category_id    TEXT COLLATE NOCASE,
	variable_uid   TEXT COLLATE NOCASE,
	measure        TEXT COLLATE NOCASE,
	unit_uid       TEXT COLLATE NOCASE,
	category       TEXT COLLATE NOCASE,
	gas            TEXT COLLATE NOCASE,
	classification TEXT COLLATE NOCASE,
	crf_sec        TEXT COLLATE NOCASE,
	uni_abbr       TEXT COLLATE NOCASE,
	fuel_type      TEXT COLLATE NOCASE
);
CREATE TABLE XML_variable_and_unit_Industrial (
	gr_id          TEXT COLLATE NOCASE,
	category_id    TEXT COLLATE NOCASE,
	variable_uid   TEXT COLLATE NOCASE,
	measure        TEXT COLLATE NOCASE,
	unit_uid       TEXT COLLATE NOCASE,
	category       TEXT COLLATE NOCASE,
	gas            TEXT COLLATE NOCASE,
	classification TEXT COLLATE NOCASE,
	crf_sec        TEXT COLLATE NOCASE,
	uni_abbr       TEXT COLLATE NOCASE,
	fuel_type      TEXT COLLATE NOCASE
);

-- Password holds Globals.fHash(User_Name, password).
CREATE TABLE Users (
	User_Name TEXT NOT NULL COLLATE NOCASE PRIMARY KEY,
	Password  TEXT
);

-- One part of an emission: a source's activity rate in a year, one technology selected for the
-- source in that year with its fraction, and one of that technology's emission factors, with the
-- units the reports convert between. The reports compute
--   act_rate * fraction * em_fact * tconv[unit_id -> activity_unit] * tconv[emission_unit -> report unit]
-- and add the parts up. They cast act_rate, fraction and em_fact to double without a NULL test,
-- so a part with any of them NULL (a notation key in place of a value) is left out.
-- activity_unit is the technology's: the emission factors entered by hand carry none.
-- Every column is a plain column of a table, so it keeps its declared type through the view.
CREATE VIEW CalcEmPart AS
SELECT
	ar.Coll_Year      AS coll_year,
	ar.Source_ID      AS source_id,
	s.Location_ID     AS location_id,
	s.Category_ID     AS category_id,
	s.Detail_ID       AS detail_id,
	s.Fuel_ID         AS fuel_id,
	s.Unit_ID         AS unit_id,
	ar.Act_Rate       AS act_rate,
	st.Fraction       AS fraction,
	ef.Pollutant_ID   AS pollutant_id,
	ef.Em_Fact        AS em_fact,
	ef.Emission_Unit  AS emission_unit,
	t.Activity_Unit   AS activity_unit,
	p.Reporting_Unit  AS reporting_unit,
	p.NFR_Unit        AS nfr_unit,
	p.CRF_Unit        AS crf_unit,
	p.CRF_Bckg_Unit   AS crf_bckg_unit
FROM ActivityRates ar
	JOIN Sources s ON s.Source_ID = ar.Source_ID
	JOIN SelectTechnologies st ON st.Source_ID = ar.Source_ID AND st.Coll_Year = ar.Coll_Year
	JOIN Technologies t ON t.Technology_ID = st.Technology_ID
	JOIN EmissionFactors ef ON ef.Technology_ID = st.Technology_ID
	JOIN Pollutants p ON p.Pollutant_ID = ef.Pollutant_ID
WHERE ar.Act_Rate IS NOT NULL AND st.Fraction IS NOT NULL AND ef.Em_Fact IS NOT NULL;
