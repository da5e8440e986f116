-- Log store that DBLogger writes to on the LogConnection database: the log table and
-- public.sp_log_insert, taking the parameters DBLogger.InsertLog passes (by name).
CREATE TABLE IF NOT EXISTS public.log (
    id serial PRIMARY KEY,
    id_terminal bigint NOT NULL,
    machine_name varchar(250),
    date timestamp NOT NULL,
    threadid integer,
    level integer NOT NULL,
    callerclass varchar(500),
    callermethod varchar(250),
    username varchar(250),
    message varchar(9000),
    idqueue bigint,
    requesttype integer,
    isrequest boolean
);

CREATE OR REPLACE FUNCTION public.sp_log_insert(
    pid_terminal bigint, pmachine_name text, pdate timestamp, pthreadid integer, plevel integer,
    pcallerclass text, pcallermethod text, pusername text, pmessage text,
    pidqueue bigint, prequesttype integer, pisrequest boolean)
RETURNS integer AS $$
    INSERT INTO public.log (id_terminal, machine_name, date, threadid, level, callerclass,
        callermethod, username, message, idqueue, requesttype, isrequest)
    VALUES (pid_terminal, pmachine_name, pdate, pthreadid, plevel, pcallerclass,
        pcallermethod, pusername, pmessage, pidqueue, prequesttype, pisrequest)
    RETURNING id;
$$ LANGUAGE sql;
