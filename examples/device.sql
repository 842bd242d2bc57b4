-- A device's call log and address book for the example; dates are milliseconds since 1970 UTC.
INSERT INTO calls (number, normalized_number, name, duration, type, date) VALUES
	('555-0101', '+15550101', 'Alice', 60, 1, 1700000000000),
	('555-0102', '+15550102', NULL, 120, 2, 1700000600000),
	('555-0103', '+15550103', 'Carol', 0, 3, 1700001200000),
	('555-0104', '+15550104', 'Dave', 30, 1, 1700009000000);
INSERT INTO phone_lookup (_id, display_name, number) VALUES (7, 'Bob', '555-0102');
