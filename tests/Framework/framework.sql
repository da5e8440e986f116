-- Tables and functions of the framework tests' own database (tests/Framework): the framework's
-- Param and ParamCategory entities are mapped to these by FrameworkFixture.cs.
CREATE TABLE IF NOT EXISTS fw_param_category (
    id bigserial PRIMARY KEY,
    activo boolean NOT NULL,
    name varchar(10),
    descripcion varchar(250)
);

CREATE TABLE IF NOT EXISTS fw_param (
    id bigserial PRIMARY KEY,
    activo boolean NOT NULL,
    name varchar(10),
    description varchar(250),
    value varchar(250),
    use_mobile boolean NOT NULL,
    id_category bigint REFERENCES fw_param_category (id)
);

CREATE OR REPLACE FUNCTION fw_param_count(pvalue text) RETURNS bigint AS $$
    SELECT count(*) FROM fw_param WHERE value = pvalue AND activo;
$$ LANGUAGE sql;

CREATE OR REPLACE FUNCTION fw_param_by_value(pvalue text) RETURNS SETOF fw_param AS $$
    SELECT * FROM fw_param WHERE value = pvalue ORDER BY id;
$$ LANGUAGE sql;
