CREATE TABLE IF NOT EXISTS "ScheduleEvents" (
    "Id" serial PRIMARY KEY,
    "StartTime" timestamp NOT NULL,
    "EndTime" timestamp NOT NULL,
    "AllDay" boolean,
    "Recurrence" boolean,
    "RecurrenceRule" text,
    "StartTimeZone" text,
    "EndTimeZone" text
);
