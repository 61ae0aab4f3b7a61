-- Stand-in for SQL Server written for this project: PostgreSQL objects that make rewritten
-- T-SQL work (bit as 0/1, sysobjects, sys.*, OBJECT_ID). Idempotent; load into each database.
CREATE EXTENSION IF NOT EXISTS citext;

-- bit columns are boolean; T-SQL compares and assigns them with 0/1.
CREATE OR REPLACE FUNCTION public.tds_bool_eq_int(boolean, integer) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OR REPLACE FUNCTION public.tds_bool_ne_int(boolean, integer) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
CREATE OR REPLACE FUNCTION public.tds_int_eq_bool(integer, boolean) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) = $2';
CREATE OR REPLACE FUNCTION public.tds_int_ne_bool(integer, boolean) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) <> $2';

DO $$
BEGIN
    CREATE OPERATOR public.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.tds_bool_eq_int);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL;
END $$;
DO $$
BEGIN
    CREATE OPERATOR public.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = public.tds_bool_ne_int);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL;
END $$;
DO $$
BEGIN
    CREATE OPERATOR public.= (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = public.tds_int_eq_bool);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL;
END $$;
DO $$
BEGIN
    CREATE OPERATOR public.<> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = public.tds_int_ne_bool);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL;
END $$;

-- let an integer be assigned to a boolean column (INSERT/UPDATE/DEFAULT), as T-SQL does for bit
UPDATE pg_cast SET castcontext = 'a'
 WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype AND castcontext = 'e';

-- catalog views with case-insensitive names (citext); ids are the relation/function oids
CREATE OR REPLACE VIEW public.sysobjects AS
    SELECT c.relname::citext AS name, c.oid::int AS id,
           (CASE WHEN c.relkind IN ('v', 'm') THEN 'V' ELSE 'U' END)::citext AS xtype,
           (CASE WHEN c.relkind IN ('v', 'm') THEN 'V' ELSE 'U' END)::citext AS type
      FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
     WHERE n.nspname = 'public' AND c.relkind IN ('r', 'p', 'v', 'm')
    UNION ALL
    SELECT p.proname::citext, p.oid::int, 'P'::citext, 'P'::citext
      FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
     WHERE n.nspname = 'public';

CREATE SCHEMA IF NOT EXISTS sys;

CREATE OR REPLACE VIEW sys.objects AS
    SELECT name, id AS object_id, xtype AS type FROM public.sysobjects;

CREATE OR REPLACE VIEW sys.tables AS
    SELECT name, id AS object_id FROM public.sysobjects WHERE xtype = 'U';

CREATE OR REPLACE VIEW sys.columns AS
    SELECT a.attrelid::int AS object_id, a.attname::citext AS name, a.attnum::int AS column_id,
           NOT a.attnotnull AS is_nullable
      FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
     WHERE n.nspname = 'public' AND a.attnum > 0 AND NOT a.attisdropped;

-- OBJECT_ID('[dbo].[Name]' | 'dbo.Name' | 'Name'): brackets and schema prefix ignored, case-insensitive
CREATE OR REPLACE FUNCTION public.object_id(p_name text, p_type text DEFAULT NULL) RETURNS int
    LANGUAGE sql STABLE AS $$
    SELECT o.id FROM public.sysobjects o
     WHERE o.name = regexp_replace(translate(p_name, '[]"', ''), '^.*\.', '')::citext
       AND (p_type IS NULL OR o.xtype = p_type::citext)
     LIMIT 1
$$;

-- T-SQL compares a string with a number as numbers (nvarchar = int converts the string)
CREATE OR REPLACE FUNCTION public.tds_text_eq_num(text, numeric) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS 'SELECT $1::numeric = $2';
CREATE OR REPLACE FUNCTION public.tds_num_eq_text(numeric, text) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS 'SELECT $1 = $2::numeric';
DO $$
BEGIN
    CREATE OPERATOR public.= (LEFTARG = text, RIGHTARG = numeric, FUNCTION = public.tds_text_eq_num);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL;
END $$;
DO $$
BEGIN
    CREATE OPERATOR public.= (LEFTARG = numeric, RIGHTARG = text, FUNCTION = public.tds_num_eq_text);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL;
END $$;

-- T-SQL compares a string with a uniqueidentifier as uniqueidentifiers (nvarchar = uniqueidentifier converts the string)
CREATE OR REPLACE FUNCTION public.tds_text_eq_uuid(text, uuid) RETURNS boolean
    LANGUAGE sql IMMUTABLE AS 'SELECT $1::uuid = $2';
DO $$
BEGIN
    CREATE OPERATOR public.= (LEFTARG = text, RIGHTARG = uuid, FUNCTION = public.tds_text_eq_uuid);
EXCEPTION WHEN duplicate_function OR duplicate_object THEN NULL;
END $$;
