-- The program's own database. The start command and the tests create it from this file.
CREATE TABLE REPORT (
    report_id INTEGER PRIMARY KEY AUTOINCREMENT,
    report_name TEXT,
    report_description TEXT,
    report_source_file TEXT,
    report_allow_export INTEGER,
    report_cron_format TEXT,
    report_last_run TEXT
);
CREATE TABLE PARAMETER (
    parameter_id INTEGER PRIMARY KEY AUTOINCREMENT,
    report_id INTEGER,
    parameter_type TEXT,
    parameter_value_type TEXT,
    parameter_name TEXT,
    parameter_value1 TEXT,
    parameter_value2 TEXT
);
CREATE TABLE PARAMETER_DEFAULT (
    parameter_default_id INTEGER PRIMARY KEY AUTOINCREMENT,
    parameter_id INTEGER,
    report_id INTEGER,
    parameter_default_value TEXT
);
CREATE TABLE CONNECTION (
    connection_id INTEGER PRIMARY KEY AUTOINCREMENT,
    report_id INTEGER,
    connection_db TEXT,
    connection_server TEXT,
    connection_username TEXT,
    connection_password TEXT
);
CREATE TABLE EXPORT_DIRECTORY (
    export_directory_id INTEGER PRIMARY KEY AUTOINCREMENT,
    report_id INTEGER,
    export_directory_path TEXT,
    export_allow_email INTEGER
);
CREATE TABLE EMAIL (
    email_id INTEGER PRIMARY KEY AUTOINCREMENT,
    report_id INTEGER,
    email_name TEXT,
    email_from TEXT,
    email_to TEXT,
    email_cc TEXT,
    email_bcc TEXT,
    email_subject TEXT,
    email_message TEXT
);
CREATE TABLE CONFIG (
    config_item TEXT PRIMARY KEY,
    config_value TEXT
);
INSERT INTO CONFIG (config_item, config_value) VALUES ('TrayOnStart', 'False');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMTP_Server', 'smtp.gmail.com');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMTP_Port', '587');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMTP_SSL', '1');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMTP_HTML', '1');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMTP_Username', '');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMTP_Password', '');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMS_Enabled', '0');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMS_Frequency', '');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMS_Shortcode', '');
INSERT INTO CONFIG (config_item, config_value) VALUES ('SMS_Query', '');
