-- Starter rows of a new CollectER III database (run after schema.sql). The first block holds
-- rows the program itself requires; the rest is a SMALL starter set of reference data, enough for
-- each job to run. There is no inventory data: no years, sources, technologies, activity rates or
-- emission factors. XML_variable_and_unit* and Country_profile stay empty here.

-- Rows the program requires.
INSERT INTO Strings (name, texts) VALUES
	('VR', 'DATABASE-V-III_3.0'),			-- database version checked at start
	('CC', ''),					-- country code, chosen by the user
	('CP', ''),					-- name of the loaded country profile
	('DP', 'Country_profile_variables.txt');	-- name of the default country profile

-- The only user; 'NP' is Globals.fHash's value for an empty password.
INSERT INTO Users (User_Name, Password) VALUES ('admin', 'NP');

-- Starter set of reference data.

-- Emission units are masses, or masses per unit of activity for emission factors; the reports
-- multiply a factor by the activity in the technology's activity unit, so an emission factor
-- unit converts to a mass unit by its mass part. Unit 28 (GJ) is the activity unit of COPERT
-- imports.
INSERT INTO Units (Unit_ID, Unit_Symbol, Unit_Name, Emission_Unit) VALUES
	(1, 'g', 'gram', 1),
	(2, 'kg', 'kilogram', 1),
	(3, 'Mg', 'megagram (tonne)', 1),
	(4, 'Gg', 'gigagram (kilotonne)', 1),
	(10, 'g/GJ', 'gram per gigajoule', 1),
	(11, 'kg/GJ', 'kilogram per gigajoule', 1),
	(12, 'kg/t', 'kilogram per tonne', 1),
	(13, 't/t', 'tonne per tonne', 1),
	(28, 'GJ', 'gigajoule', 0),
	(29, 'TJ', 'terajoule', 0),
	(30, 't', 'tonne', 0);

-- A value in Unit_In times Factor is the value in Unit_Out (the reports use
-- tconv[256 * Unit_In + Unit_Out]).
INSERT INTO UnitConversion (Unit_In, Unit_Out, Factor) VALUES
	(1, 1, 1), (1, 2, 1e-3), (1, 3, 1e-6), (1, 4, 1e-9),
	(2, 1, 1e3), (2, 2, 1), (2, 3, 1e-3), (2, 4, 1e-6),
	(3, 1, 1e6), (3, 2, 1e3), (3, 3, 1), (3, 4, 1e-3),
	(4, 1, 1e9), (4, 2, 1e6), (4, 3, 1e3), (4, 4, 1),
	(10, 1, 1), (10, 2, 1e-3), (10, 3, 1e-6), (10, 4, 1e-9),
	(11, 1, 1e3), (11, 2, 1), (11, 3, 1e-3), (11, 4, 1e-6),
	(12, 1, 1e3), (12, 2, 1), (12, 3, 1e-3), (12, 4, 1e-6),
	(13, 1, 1e6), (13, 2, 1e3), (13, 3, 1), (13, 4, 1e-3),
	(10, 10, 1), (10, 11, 1e-3), (11, 10, 1e3), (11, 11, 1),
	(12, 12, 1), (12, 13, 1e-3), (13, 12, 1e3), (13, 13, 1),
	(28, 28, 1), (28, 29, 1e-3), (29, 28, 1e3), (29, 29, 1),
	(30, 30, 1);

-- CRF_GWP: 100-year global warming potentials of the IPCC Fourth Assessment Report.
INSERT INTO Pollutants (Pollutant_ID, Pollutant_Abbreviation, Pollutant_Name, Reporting_Unit, NFR_Unit, CRF_Unit, CRF_Bckg_Unit, CRF_GWP) VALUES
	('01_001', 'SO2', 'Sulphur oxides (as SO2)', 3, 4, NULL, NULL, NULL),
	('01_002', 'NOx', 'Nitrogen oxides (as NO2)', 3, 4, NULL, NULL, NULL),
	('05_004', 'CH4', 'Methane', 3, NULL, 4, 4, 25),
	('05_006', 'CO2', 'Carbon dioxide', 3, NULL, 4, 4, 1),
	('05_007', 'N2O', 'Nitrous oxide', 3, NULL, 4, 4, 298),
	('06_020', 'HFC-134a', 'HFC-134a', 3, NULL, 3, NULL, 1430),
	('06_021', 'PFC-14', 'PFC-14 (CF4)', 3, NULL, 3, NULL, 7390),
	('06_022', 'SF6', 'Sulphur hexafluoride', 3, NULL, 3, NULL, 22800),
	('07_009', 'TSP', 'Total suspended particulates', 3, 4, NULL, NULL, NULL),
	('07_013', 'PM2.5', 'Particulate matter < 2.5 um', 3, 4, NULL, NULL, NULL),
	('07_014', 'PM10', 'Particulate matter < 10 um', 3, 4, NULL, NULL, NULL);

-- 'none' is the default choice for an emission factor.
INSERT INTO NotationKeys (Notation_Key, Explanation, EF_flag) VALUES
	('none', 'no notation key', 1),
	('NE', 'not estimated', 1),
	('NA', 'not applicable', 1),
	('NO', 'not occurring', 1),
	('C', 'confidential', 1),
	('IE', 'included elsewhere', 0);

-- Codes the checks write: 5 and 11 (EmissionFactors).
INSERT INTO err_table (err_code, err_text) VALUES
	(5, 'incorrect emission unit'),
	(11, 'unknown pollutant');

-- Trees are listed by id and a row hangs under the last row one level up, so a parent's id sorts
-- before its children's. '0' is the national total and 'xxx' a hidden placeholder; categories
-- starting with '5' are LULUCF.
INSERT INTO SourceCategories (Category_ID, NFR_Name, CRF_Name, NFR_Category_ID, Category_Level, Combustion_flag, Src_def_flag, CRF_flag, NFR_flag) VALUES
	('0', 'National total', 'National total', 'NT', 0, 0, 0, 1, 0),
	('1', 'Energy', 'Energy', '1', 0, 0, 0, 1, 1),
	('1.A', 'Fuel combustion', 'Fuel combustion activities', '1A', 1, 1, 0, 1, 1),
	('1.A.1', 'Energy industries', 'Energy industries', '1A1', 2, 1, 0, 1, 1),
	('1.A.1.a', 'Public electricity and heat production', 'Public electricity and heat production', '1A1a', 3, 1, 1, 1, 1),
	('1.A.3', 'Transport', 'Transport', '1A3', 2, 1, 0, 1, 1),
	('1.A.3.b', 'Road transport', 'Road transportation', '1A3b', 3, 1, 1, 1, 1),
	('2', 'Industrial processes', 'Industrial processes', '2', 0, 0, 0, 1, 1),
	('2.A', 'Mineral products', 'Mineral products', '2A', 1, 0, 0, 1, 1),
	('2.A.1', 'Cement production', 'Cement production', '2A1', 2, 0, 1, 1, 1),
	('4', 'Agriculture', 'Agriculture', '4', 0, 0, 0, 1, 1),
	('4.A', 'Enteric fermentation', 'Enteric fermentation', '4A', 1, 0, 0, 1, 1),
	('4.A.01', 'Cattle', 'Cattle', '4A1', 2, 0, 1, 1, 1),
	('4.B', 'Manure management', 'Manure management', '4B', 1, 0, 0, 1, 1),
	('4.B.01', 'Cattle', 'Cattle', '4B1', 2, 0, 1, 1, 1),
	('5', 'Land use, land-use change and forestry', 'Land use, land-use change and forestry', '5', 0, 0, 0, 1, 0),
	('5.A', 'Forest land', 'Forest land', '5A', 1, 0, 1, 1, 0),
	('xxx', 'not assigned', 'not assigned', 'xxx', 0, 0, 0, 0, 0);

-- '---' is the fuel of every non-combustion source.
INSERT INTO Fuels (Fuel_ID, Fuel_Name, Fuel_Abbr, Fuel_Level, Fuel_LHV) VALUES
	('---', 'no fuel', '---', 0, NULL),
	('1', 'Solid fuels', 'SOL', 0, NULL),
	('101', 'Hard coal', 'HC', 1, 25.8),
	('2', 'Liquid fuels', 'LIQ', 0, NULL),
	('203', 'Residual fuel oil', 'RFO', 1, 40.4),
	('204', 'Gas oil', 'GO', 1, 43.0),
	('208', 'Motor gasoline', 'GAS', 1, 44.3),
	('3', 'Gaseous fuels', 'GSF', 0, NULL),
	('301', 'Natural gas', 'NG', 1, 48.0);

-- Details follow the SNAP nomenclature; '---' is no detail.
INSERT INTO SourceDetails (Detail_ID, Detail_Name, Detail_Level) VALUES
	('---', 'no detail', 0),
	('01', 'Combustion in energy and transformation industries', 0),
	('0101', 'Public power', 1),
	('010101', 'Combustion plants >= 300 MW', 2),
	('07', 'Road transport', 0),
	('0701', 'Passenger cars', 1),
	('070101', 'Highway driving', 2),
	('070102', 'Rural driving', 2);

-- Category of the sources a COPERT import creates for a SNAP detail.
INSERT INTO NFR2SNAP_link (detail_id, category_id) VALUES
	('070101', '1.A.3.b'),
	('070102', '1.A.3.b');

INSERT INTO CRF_fuels (category_id, fuel_id, fuel_type, contrib) VALUES
	('1.A.1.a', '101', 'Solid Fuels', 1),
	('1.A.1.a', '203', 'Liquid Fuels', 1),
	('1.A.1.a', '301', 'Gaseous Fuels', 1),
	('1.A.3.b', '204', 'Diesel Oil', 1),
	('1.A.3.b', '208', 'Gasoline', 1);

INSERT INTO ISO_countries (country_code, country_name) VALUES
	('AT', 'Austria'),
	('BE', 'Belgium'),
	('CZ', 'Czech Republic'),
	('DE', 'Germany'),
	('NL', 'Netherlands'),
	('SK', 'Slovakia');

-- The country is the root of the location tree.
INSERT INTO Locations (Location_ID, Location_Name, Location_Level, PointSource_flag) VALUES
	('NL', 'Netherlands', 0, 0),
	('NL-P001', 'Point source 1', 1, 1);

-- CRF time series: its sector grid puts sector N in row N, so the sectors run from 1 without a gap.
INSERT INTO SourceCategories (Category_ID, NFR_Name, CRF_Name, NFR_Category_ID, Category_Level, Combustion_flag, Src_def_flag, CRF_flag, NFR_flag) VALUES
	('3', 'Solvent and other product use', 'Solvent and other product use', '3', 0, 0, 0, 1, 1);
