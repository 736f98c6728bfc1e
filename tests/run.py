#!/usr/bin/env python3
# Tests the application as a client calls it: starts ./start, checks each job over HTTP
# (Permissions through Mono's csharp), prints "N passed, N failed" and exits non-zero on a failure.
import json, os, signal, subprocess, sys, time, urllib.request, uuid

ROOT = os.path.dirname(os.path.dirname(os.path.abspath(__file__)))
URL = "http://127.0.0.1:8080/"


def call(path, body=None):
    request = urllib.request.Request(URL + path)
    if body is not None:
        request.data = json.dumps(body).encode()
        request.add_header("Content-Type", "application/json")
    with urllib.request.urlopen(request, timeout=60) as response:
        text = response.read().decode()
        return json.loads(text) if response.headers.get_content_type() == "application/json" else text


def by_id(events):
    return {event["Id"]: event for event in events}


def crud(**param):
    return by_id(call("api/Schedule/Crud", param))


def event(day, **values):
    return dict(StartTime=f"2026-12-{day}T09:00:00", EndTime=f"2026-12-{day}T10:00:00", **values)


def insert(**values):
    """Inserts an event through Crud; returns its Id and the answer."""
    tag = uuid.uuid4().hex
    events = crud(action="insert", value=event(14, RecurrenceRule=tag, **values))
    [id] = [id for id, stored in events.items() if stored["RecurrenceRule"] == tag]
    return id, events


def test_insert_is_stored_and_listed_by_get_data():
    id, events = insert(AllDay=True, Recurrence=False, StartTimeZone="UTC", EndTimeZone="Europe/Berlin")
    stored = by_id(call("api/Schedule/GetData", {}))[id]
    assert stored == events[id], stored
    assert (stored["StartTime"], stored["EndTime"], stored["AllDay"], stored["Recurrence"], stored["EndTimeZone"]) == \
        ("2026-12-14T09:00:00", "2026-12-14T10:00:00", True, False, "Europe/Berlin"), stored


def test_update_changes_the_event_with_its_id():
    id, _ = insert()
    stored = crud(action="update", value=event(20, Id=id, AllDay=True, RecurrenceRule="changed"))[id]
    assert (stored["StartTime"], stored["AllDay"], stored["RecurrenceRule"]) == ("2026-12-20T09:00:00", True, "changed"), stored


def test_update_of_an_unknown_id_changes_nothing():
    before = by_id(call("api/Schedule/GetData", {}))
    assert crud(action="update", value=event(20, Id=max(before, default=0) + 1000)) == before


def test_remove_deletes_the_event_with_the_key():
    id, _ = insert()
    assert id not in crud(action="remove", key=str(id))


def test_batch_adds_changes_and_deletes():
    changed, _ = insert()
    changed_too, _ = insert()
    deleted, _ = insert()
    tag = uuid.uuid4().hex
    events = crud(action="batch", added=[event(21, RecurrenceRule=tag), event(21, RecurrenceRule=tag)],
                  changed=[event(22, Id=changed), event(23, Id=changed_too)], deleted=[{"Id": deleted}])
    assert len([stored for stored in events.values() if stored["RecurrenceRule"] == tag]) == 2, events
    assert (events[changed]["StartTime"], events[changed_too]["StartTime"]) == ("2026-12-22T09:00:00", "2026-12-23T09:00:00"), events
    assert deleted not in events, events


def test_get_answers_as_written():
    assert call("api/Schedule/Get") == ["value1", "value2"]
    assert call("api/Schedule/Get/5") == "value"


def test_default_page():
    assert "<title>schedule</title>" in call("")


def test_data_service_serves_the_stored_events():
    id, events = insert()
    assert by_id(call("scheduleLSData.svc/ScheduleEvents"))[id] == events[id]


def test_permissions():
    script = 'print(string.Join(",", LightSwitchApplication.Permissions.AllPermissions));'
    out = subprocess.run(["csharp", "-r:" + ROOT + "/src/bin/Server.dll", "-e", script], capture_output=True, text=True)
    assert out.stdout.strip() == "Microsoft.LightSwitch.Security:SecurityAdministration", out


server = subprocess.Popen([ROOT + "/start"], start_new_session=True)
try:
    for attempt in range(120):
        try:
            call("api/Schedule/Get")
            break
        except OSError:
            time.sleep(1)
    results = []
    for name, test in list(globals().items()):
        if name.startswith("test_"):
            try:
                test()
                results.append(True)
                print("ok", name)
            except Exception as error:
                results.append(False)
                print("FAIL", name, repr(error))
finally:
    os.killpg(server.pid, signal.SIGTERM)
print(f"{results.count(True)} passed, {results.count(False)} failed")
sys.exit(0 if all(results) else 1)
