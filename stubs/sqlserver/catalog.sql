-- Stand-in for SQL Server's catalog: gives a PostgreSQL database the sys views and functions
-- that dbAlign's SQL Server queries read (through the TDS listener beside this file), computed
-- from PostgreSQL's own catalog, so that the DDL run on the database is what the comparison
-- sees. System schemas are left out. Run it once in each database: psql -d DATABASE -f catalog.sql
create schema if not exists sys;

-- sysobjects, syscomments and the functions are named without a schema in the queries
do $$ begin
  execute format('alter database %I set search_path = "$user", public, sys', current_database());
end $$;
set search_path = "$user", public, sys;

create or replace view sys.schemas as
select n.oid::int as schema_id, n.nspname::text as name
from pg_namespace n
where n.nspname not in ('pg_catalog', 'information_schema', 'sys') and n.nspname not like 'pg\_%';

create or replace view sys.objects as
select c.oid::int as object_id, c.relname::text as name, c.relnamespace::int as schema_id,
       (case c.relkind when 'v' then 'V' else 'U' end)::char(2) as type
from pg_class c
  join sys.schemas s on s.schema_id = c.relnamespace::int
where c.relkind in ('r', 'p', 'v');

create or replace view sys.types as
select t.oid::int as user_type_id, t.oid::int as system_type_id,
       (case t.typname when 'bpchar' then 'char' else t.typname::text end) as name
from pg_type t;

-- lengths, precision and scale come from the type modifier, as PostgreSQL stores them
create or replace view sys.columns as
select a.attrelid::int as object_id, a.attnum::int as column_id, a.attname::text as name,
       a.atttypid::int as system_type_id,
       (case when a.atttypid in ('bpchar'::regtype, 'varchar'::regtype) and a.atttypmod > 0
             then a.atttypmod - 4 else a.attlen end)::int as max_length,
       (case when a.atttypid = 'numeric'::regtype and a.atttypmod > 0
             then ((a.atttypmod - 4) >> 16) & 65535 else 0 end)::int as precision,
       (case when a.atttypid = 'numeric'::regtype and a.atttypmod > 0
             then (a.atttypmod - 4) & 65535 else 0 end)::int as scale,
       (case when a.attnotnull then 0 else 1 end) as is_nullable
from pg_attribute a
  join sys.objects o on o.object_id = a.attrelid::int
where a.attnum > 0 and not a.attisdropped;

create or replace view sys.default_constraints as
select d.adrelid::int as parent_object_id, d.adnum::int as parent_column_id,
       pg_get_expr(d.adbin, d.adrelid) as definition
from pg_attrdef d;

create or replace view sys.indexes as
select i.indrelid::int as object_id, i.indexrelid::int as index_id, c.relname::text as name,
       (case when i.indisclustered then 'CLUSTERED' else 'NONCLUSTERED' end) as type_desc,
       i.indisunique as is_unique, i.indisprimary as is_primary_key
from pg_index i
  join pg_class c on c.oid = i.indexrelid
  join sys.objects o on o.object_id = i.indrelid::int;

-- key columns first, then the included ones; an expression column has no column_id of its own
create or replace view sys.index_columns as
select i.indrelid::int as object_id, i.indexrelid::int as index_id, k.n::int as index_column_id,
       (case when k.n <= i.indnkeyatts then k.n else 0 end)::int as key_ordinal,
       k.attnum::int as column_id,
       coalesce(k.n <= i.indnkeyatts and (i.indoption[k.n - 1] & 1) = 1, false) as is_descending_key,
       (k.n > i.indnkeyatts) as is_included_column
from pg_index i
  cross join lateral unnest(i.indkey::int2[]) with ordinality as k(attnum, n);

create or replace view sys.foreign_keys as
select c.oid::int as object_id, c.conname::text as name,
       c.conrelid::int as parent_object_id, c.confrelid::int as referenced_object_id
from pg_constraint c
where c.contype = 'f';

create or replace view sys.foreign_key_columns as
select c.oid::int as constraint_object_id,
       c.conrelid::int as parent_object_id, k.parent_column_id::int as parent_column_id,
       c.confrelid::int as referenced_object_id, k.referenced_column_id::int as referenced_column_id
from pg_constraint c
  cross join lateral unnest(c.conkey, c.confkey) as k(parent_column_id, referenced_column_id)
where c.contype = 'f';

create or replace view sys.sysobjects as
select o.object_id as id, o.name, o.type as xtype
from sys.objects o
where o.type = 'V'
union all
select p.oid::int, p.proname::text, 'P'::char(2)
from pg_proc p
  join sys.schemas s on s.schema_id = p.pronamespace::int
where p.prokind = 'p';

-- definitions in pieces of 4000 characters numbered by colid, as SQL Server keeps them
create or replace view sys.syscomments as
select d.id, k.colid::int as colid, substr(d.text, (k.colid - 1) * 4000 + 1, 4000) as text
from (select c.oid::int as id, pg_get_viewdef(c.oid) as text
      from pg_class c
        join sys.objects o on o.object_id = c.oid::int
      where c.relkind = 'v'
      union all
      select p.oid::int, pg_get_functiondef(p.oid)
      from pg_proc p
        join sys.schemas s on s.schema_id = p.pronamespace::int
      where p.prokind = 'p') d
  cross join lateral generate_series(1, greatest(1, (length(d.text) + 3999) / 4000)) as k(colid);

create or replace function sys.object_schema_name(id int) returns text language sql stable as $$
  select coalesce(
    (select n.nspname::text from pg_class c join pg_namespace n on n.oid = c.relnamespace where c.oid = id::oid),
    (select n.nspname::text from pg_proc p join pg_namespace n on n.oid = p.pronamespace where p.oid = id::oid))
$$;

create or replace function sys.object_name(id int) returns text language sql stable as $$
  select coalesce(
    (select c.relname::text from pg_class c where c.oid = id::oid),
    (select p.proname::text from pg_proc p where p.oid = id::oid))
$$;

create or replace function sys.col_name(id int, column_id int) returns text language sql stable as $$
  select a.attname::text from pg_attribute a where a.attrelid = id::oid and a.attnum = column_id
$$;
