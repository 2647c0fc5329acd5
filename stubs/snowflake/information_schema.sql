-- Stand-in for Snowflake: PostgreSQL, reached through Debian's psqlODBC driver, with a schema
-- shaped like Snowflake's INFORMATION_SCHEMA (TABLES, COLUMNS, VIEWS, PROCEDURES, FUNCTIONS with
-- the columns dbAlign's Snowflake queries read), computed from PostgreSQL's own catalog. System
-- schemas are left out. A connection line names it with its suffix, e.g.
--   Snowflake|left|Driver={PostgreSQL Unicode};Server=localhost;Port=5432;Database=DB;Uid=dbalign;Pwd=dbalign|SF_INFO
-- Run it once in each database: psql -d DATABASE -f information_schema.sql
create schema if not exists sf_info;

create or replace view sf_info.tables as
select t.table_catalog::text as table_catalog, t.table_schema::text as table_schema,
       t.table_name::text as table_name, t.table_type::text as table_type
from information_schema.tables t
where t.table_schema not in ('pg_catalog', 'information_schema', 'sf_info');

create or replace view sf_info.columns as
select c.table_catalog::text as table_catalog, c.table_schema::text as table_schema,
       c.table_name::text as table_name, c.column_name::text as column_name,
       c.ordinal_position::int as ordinal_position, c.column_default::text as column_default,
       c.is_nullable::text as is_nullable, c.data_type::text as data_type,
       c.character_maximum_length::int as character_maximum_length,
       c.datetime_precision::int as datetime_precision,
       c.numeric_precision::int as numeric_precision, c.numeric_scale::int as numeric_scale
from information_schema.columns c
where c.table_schema not in ('pg_catalog', 'information_schema', 'sf_info');

create or replace view sf_info.views as
select v.table_schema::text as table_schema, v.table_name::text as table_name,
       v.view_definition::text as view_definition
from information_schema.views v
where v.table_schema not in ('pg_catalog', 'information_schema', 'sf_info');

-- a procedure's arguments are listed without PostgreSQL's IN, as Snowflake lists them
create or replace view sf_info.procedures as
select n.nspname::text as procedure_schema, p.proname::text as procedure_name,
       '(' || regexp_replace(pg_get_function_arguments(p.oid), '(^|, )IN ', '\1', 'g') || ')' as argument_signature,
       format_type(p.prorettype, null) as data_type,
       null::int as character_maximum_length, null::int as character_octet_length,
       null::int as numeric_precision, null::int as numeric_precision_radix, null::int as numeric_scale,
       l.lanname::text as procedure_language, p.prosrc as procedure_definition
from pg_proc p
  join pg_namespace n on n.oid = p.pronamespace
  join pg_language l on l.oid = p.prolang
where p.prokind = 'p'
  and n.nspname not in ('pg_catalog', 'information_schema', 'sf_info') and n.nspname not like 'pg\_%';

create or replace view sf_info.functions as
select n.nspname::text as function_schema, p.proname::text as function_name,
       '(' || pg_get_function_arguments(p.oid) || ')' as argument_signature,
       format_type(p.prorettype, null) as data_type,
       l.lanname::text as function_language, p.prosrc as function_definition
from pg_proc p
  join pg_namespace n on n.oid = p.pronamespace
  join pg_language l on l.oid = p.prolang
where p.prokind = 'f'
  and n.nspname not in ('pg_catalog', 'information_schema', 'sf_info') and n.nspname not like 'pg\_%';
