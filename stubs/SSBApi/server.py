#!/usr/bin/env python3
# Stand-in for the SSB (Social Security Board) API server that Controller_SSBAPICall calls: employees by SSN number
# (with their contribution status), state regions, townships, township offices, and the monthly enrolled claim list.
# It answers from the registration data it keeps (data.json) and what the request carries; claim lists posted to it
# are kept for the run. Usage: python3 server.py <port> [data.json]
import json, sys, uuid
from datetime import date
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DATA = json.load(open(sys.argv[2] if len(sys.argv) > 2 else __file__.rsplit("/", 1)[0] + "/data.json", encoding="utf-8"))
CLAIM_LISTS = []


def reply(code, message, data):
    return {"code": code, "message": message, "data": data}


def months_between(start, end):
    return (end.year - start.year) * 12 + end.month - start.month + 1


def status_info(emp):
    # Contribution months paid since registration; entitled ("Valid") after 4 months of contributions.
    reg = date.fromisoformat(emp["registerDate"])
    total = min(months_between(reg, date.today()), emp["ctbMonthsPaid"])
    return {"totalCtbMonths": str(total), "regPeriod": reg.strftime("%Y-%m") + " - " + date.today().strftime("%Y-%m"),
            "status": "Valid" if total >= 4 else "InValid", "reason": "" if total >= 4 else "Less than 4 months of contributions"}


def employee(body):
    ssn = (body.get("employeeSSN") or "").strip()
    emp = next((e for e in DATA["employees"] if e["employeeSSN"] == ssn), None)
    if emp is None:
        return reply("404", "Employee with SSN " + ssn + " not found.", None)
    out = {k: v for k, v in emp.items() if k not in ("registerDate", "ctbMonthsPaid", "employerSSN", "occupation")}
    out["statusInfo"] = status_info(emp)
    out["employerContactInfo"] = [dict(er, occupation=emp["occupation"]) for er in DATA["employers"] if er["employerSSN"] == emp["employerSSN"]]
    return reply("201", "Success", out)


def offices(body):
    # Offices of the township (and state / office code) asked for; an empty field matches all.
    keys = [("stateCode", "stateCode"), ("townshipCode", "townshipCode"), ("officeCode", "officeCode"), ("districtCode", "districtCode")]
    rows = [o for o in DATA["offices"] if all(not body.get(k) or o[f] == body[k] for k, f in keys)]
    if not rows:
        return reply("404", "No office found.", [])
    return reply("201", "Success", [{k: v for k, v in o.items() if k not in ("stateCode", "districtCode")} for o in rows])


def claim_list(body):
    hdr, dtl = body.get("hdrInfo") or {}, body.get("dtlInfo") or []
    if not dtl:
        return reply("400", "The claim list has no employee.", None)
    saved = {"id": str(uuid.uuid4()), "monthName": hdr.get("monthName"), "townshipCode": hdr.get("townshipCode"),
             "officeCode": hdr.get("officeCode"), "count": len(dtl)}
    CLAIM_LISTS.append(saved)
    return reply("201", "Saved", saved)


ROUTES = {
    ("POST", "/api/EmployeeRegistration/V3/GetEmployeeBySSN"): employee,
    ("POST", "/api/Setup/GetSysOffices"): offices,
    ("POST", "/api/MonthlyEnrolledList/Save"): claim_list,
    ("GET", "/api/Setting/GetStateRegions"): lambda body: reply("201", "Success", DATA["stateRegions"]),
    ("GET", "/api/Setting/GetTownships"): lambda body: reply("201", "Success", DATA["townships"]),
}


class Handler(BaseHTTPRequestHandler):
    def answer(self, method):
        route = ROUTES.get((method, self.path.split("?")[0].rstrip("/")))
        length = int(self.headers.get("Content-Length") or 0)
        try:
            body = json.loads(self.rfile.read(length) or b"{}") if length else {}
        except ValueError:
            body = None
        if route is None or not isinstance(body, dict):
            status, result = (404, reply("404", "No such route.", None)) if route is None else (400, reply("400", "Bad JSON body.", None))
        else:
            status, result = 200, route(body)
        data = json.dumps(result, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.answer("GET")

    def do_POST(self):
        self.answer("POST")

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
