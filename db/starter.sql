-- Starter rows of a new CollectER III database (run after schema.sql). The first block holds
-- rows the program itself requires; the rest is a SMALL starter set of reference data, enough for
-- each job to run. There is no inventory data: no years, sources, technologies, activity rates or
-- emission factors. The last block holds the variables of the CRF Reporter export and a small
-- country profile.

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

-- CRF Reporter export (EmCRF, EmCRFB): the variables the XML carries and a small country profile.
-- A variable is found by its category_id and gas: a gas that is a pollutant abbreviation takes
-- that pollutant's emission, any other gas ('' here) the activity rate divided by 1000. Fuel
-- background variables (gr_id '1Aa') also need the fuel_type of a CRF_fuels row; animal rows
-- (gr_id 's') match the category's CRF_Name to the last '\' part of category, industrial rows
-- (gr_id '1s') to category without its first word. Emissions take the CRF sector as gr_id.
-- The UIDs are placeholders for the CRF Reporter's own.
INSERT INTO XML_variable_and_unit (gr_id, category_id, variable_uid, measure, unit_uid, category, gas, classification, crf_sec, uni_abbr, fuel_type) VALUES
	('1', '1.A.1.a', 'EM-1A1a-CO2', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'CO2', '', '1.A.1.a', 'kt', ''),
	('1', '1.A.1.a', 'EM-1A1a-CH4', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'CH4', '', '1.A.1.a', 'kt', ''),
	('1', '1.A.1.a', 'EM-1A1a-N2O', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'N2O', '', '1.A.1.a', 'kt', ''),
	('1', '1.A.3.b', 'EM-1A3b-CO2', 'Emissions', 'kt', '1.A.3.b Road Transportation', 'CO2', '', '1.A.3.b', 'kt', ''),
	('1', '1.A.3.b', 'EM-1A3b-CH4', 'Emissions', 'kt', '1.A.3.b Road Transportation', 'CH4', '', '1.A.3.b', 'kt', ''),
	('1', '1.A.3.b', 'EM-1A3b-N2O', 'Emissions', 'kt', '1.A.3.b Road Transportation', 'N2O', '', '1.A.3.b', 'kt', ''),
	('2', '2.A.1', 'EM-2A1-CO2', 'Emissions', 'kt', '2.A.1 Cement Production', 'CO2', '', '2.A.1', 'kt', ''),
	('4', '4.A.01', 'EM-4A1-CH4', 'Emissions', 'kt', '4.A.1 Cattle', 'CH4', '', '4.A.1', 'kt', ''),
	('4', '4.B.01', 'EM-4B1-CH4', 'Emissions', 'kt', '4.B.1 Cattle', 'CH4', '', '4.B.1', 'kt', ''),
	('4', '4.B.01', 'EM-4B1-N2O', 'Emissions', 'kt', '4.B.1 Cattle', 'N2O', '', '4.B.1', 'kt', ''),
	('5', '5.A', 'EM-5A-CO2', 'Emissions', 'kt', '5.A Forest Land', 'CO2', '', '5.A', 'kt', ''),
	('1Aa', '1.A.1.a', 'FB-1A1a-SOL-AD', 'Fuel consumption', 'TJ', '1.A.1.a Public Electricity and Heat Production', '', 'Solid Fuels', '1.A.1.a', 'TJ', 'Solid Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-SOL-CO2', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'CO2', 'Solid Fuels', '1.A.1.a', 'kt', 'Solid Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-SOL-CH4', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'CH4', 'Solid Fuels', '1.A.1.a', 'kt', 'Solid Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-SOL-N2O', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'N2O', 'Solid Fuels', '1.A.1.a', 'kt', 'Solid Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-LIQ-AD', 'Fuel consumption', 'TJ', '1.A.1.a Public Electricity and Heat Production', '', 'Liquid Fuels', '1.A.1.a', 'TJ', 'Liquid Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-LIQ-CO2', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'CO2', 'Liquid Fuels', '1.A.1.a', 'kt', 'Liquid Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-LIQ-CH4', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'CH4', 'Liquid Fuels', '1.A.1.a', 'kt', 'Liquid Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-LIQ-N2O', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'N2O', 'Liquid Fuels', '1.A.1.a', 'kt', 'Liquid Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-GAS-AD', 'Fuel consumption', 'TJ', '1.A.1.a Public Electricity and Heat Production', '', 'Gaseous Fuels', '1.A.1.a', 'TJ', 'Gaseous Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-GAS-CO2', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'CO2', 'Gaseous Fuels', '1.A.1.a', 'kt', 'Gaseous Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-GAS-CH4', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'CH4', 'Gaseous Fuels', '1.A.1.a', 'kt', 'Gaseous Fuels'),
	('1Aa', '1.A.1.a', 'FB-1A1a-GAS-N2O', 'Emissions', 'kt', '1.A.1.a Public Electricity and Heat Production', 'N2O', 'Gaseous Fuels', '1.A.1.a', 'kt', 'Gaseous Fuels'),
	('1Aa', '1.A.3.b', 'FB-1A3b-DIE-AD', 'Fuel consumption', 'TJ', '1.A.3.b Road Transportation', '', 'Diesel Oil', '1.A.3.b', 'TJ', 'Diesel Oil'),
	('1Aa', '1.A.3.b', 'FB-1A3b-DIE-CO2', 'Emissions', 'kt', '1.A.3.b Road Transportation', 'CO2', 'Diesel Oil', '1.A.3.b', 'kt', 'Diesel Oil'),
	('1Aa', '1.A.3.b', 'FB-1A3b-DIE-CH4', 'Emissions', 'kt', '1.A.3.b Road Transportation', 'CH4', 'Diesel Oil', '1.A.3.b', 'kt', 'Diesel Oil'),
	('1Aa', '1.A.3.b', 'FB-1A3b-DIE-N2O', 'Emissions', 'kt', '1.A.3.b Road Transportation', 'N2O', 'Diesel Oil', '1.A.3.b', 'kt', 'Diesel Oil'),
	('1Aa', '1.A.3.b', 'FB-1A3b-GSL-AD', 'Fuel consumption', 'TJ', '1.A.3.b Road Transportation', '', 'Gasoline', '1.A.3.b', 'TJ', 'Gasoline'),
	('1Aa', '1.A.3.b', 'FB-1A3b-GSL-CO2', 'Emissions', 'kt', '1.A.3.b Road Transportation', 'CO2', 'Gasoline', '1.A.3.b', 'kt', 'Gasoline'),
	('1Aa', '1.A.3.b', 'FB-1A3b-GSL-CH4', 'Emissions', 'kt', '1.A.3.b Road Transportation', 'CH4', 'Gasoline', '1.A.3.b', 'kt', 'Gasoline'),
	('1Aa', '1.A.3.b', 'FB-1A3b-GSL-N2O', 'Emissions', 'kt', '1.A.3.b Road Transportation', 'N2O', 'Gasoline', '1.A.3.b', 'kt', 'Gasoline');
INSERT INTO XML_variable_and_unit_Animals (gr_id, category_id, variable_uid, measure, unit_uid, category, gas, classification, crf_sec, uni_abbr, fuel_type) VALUES
	('s', '4.A.01', 'EF-4A1-POP', 'Population size', '1000s', '4.A Enteric Fermentation\Cattle', '', '', '4.A.1', '1000s', ''),
	('s', '4.A.01', 'EF-4A1-CH4', 'Emissions', 'kt', '4.A Enteric Fermentation\Cattle', 'CH4', '', '4.A.1', 'kt', '');
INSERT INTO XML_variable_and_unit_MAnimals (gr_id, category_id, variable_uid, measure, unit_uid, category, gas, classification, crf_sec, uni_abbr, fuel_type) VALUES
	('s', '4.B.01', 'MM-4B1-POP', 'Population size', '1000s', '4.B Manure Management\Cattle', '', '', '4.B.1', '1000s', ''),
	('s', '4.B.01', 'MM-4B1-CH4', 'Emissions', 'kt', '4.B Manure Management\Cattle', 'CH4', '', '4.B.1', 'kt', ''),
	('s', '4.B.01', 'MM-4B1-N2O', 'Emissions', 'kt', '4.B Manure Management\Cattle', 'N2O', '', '4.B.1', 'kt', '');
INSERT INTO XML_variable_and_unit_Industrial (gr_id, category_id, variable_uid, measure, unit_uid, category, gas, classification, crf_sec, uni_abbr, fuel_type) VALUES
	('1s', '2.A.1', 'IP-2A1-PROD', 'Production', 'kt', '2.A.1 Cement Production', '', '', '2.A.1', 'kt', ''),
	('1s', '2.A.1', 'IP-2A1-CO2', 'Emissions', 'kt', '2.A.1 Cement Production', 'CO2', '', '2.A.1', 'kt', '');

-- The default country profile (Strings 'DP'); EmCRF's "Default" copies it from the template
-- database, which is this database new. It is in the columns of a profile file's lines.
INSERT INTO Country_profile (Variable_UID, Category, Measure, Parameter, Gas, AWMS, Classification, Climate, Unit_UID, FormulaDisabled, Value_type) VALUES
	('FB-1A1a-SOL-AD', '1.A.1.a Public Electricity and Heat Production', 'Fuel consumption', '', '', '', 'Solid Fuels', '', 'TJ', 'false', 'double'),
	('FB-1A3b-GSL-AD', '1.A.3.b Road Transportation', 'Fuel consumption', '', '', '', 'Gasoline', '', 'TJ', 'false', 'double'),
	('EF-4A1-POP', '4.A Enteric Fermentation\Cattle', 'Population size', '', '', '', '', '', '1000s', 'false', 'double'),
	('MM-4B1-POP', '4.B Manure Management\Cattle', 'Population size', '', '', '', '', '', '1000s', 'false', 'double'),
	('IP-2A1-PROD', '2.A.1 Cement Production', 'Production', '', '', '', '', '', 'kt', 'false', 'double');
UPDATE Strings SET texts = 'Country_profile_variables.txt' WHERE name = 'CP';

-- CRF time series: its sector grid puts sector N in row N, so the sectors run from 1 without a gap.
INSERT INTO SourceCategories (Category_ID, NFR_Name, CRF_Name, NFR_Category_ID, Category_Level, Combustion_flag, Src_def_flag, CRF_flag, NFR_flag) VALUES
	('3', 'Solvent and other product use', 'Solvent and other product use', '3', 0, 0, 0, 1, 1);
