#!/usr/bin/env python3
"""Stand-in for the two outside servers the client talks to; not the real services.

One process answers for both, reached as an HTTP proxy and told apart by the host of the request URL:
- the account server (sign-in, registration, news, balance): users from users.txt
  (name:password:work login:work password:share), news from news.txt;
- the work server (/panel and the /api/... JSON posts): work accounts from work_accounts.txt
  (login:password), captchas from captchas/ as PNG files named by their answer.
Start: python3 stubs/server.py PORT   (listens on 127.0.0.1)
"""
import base64
import hashlib
import json
import os
import random
import sys
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
WORK_HOST = "kolotibablo.com"
SALT = "YOUR_SIGN_SALT"
REFCODE = "R4F7K2"
BID = 0.0005
FREE_WAIT = 1.0


def read_rows(name):
    with open(os.path.join(HERE, name)) as f:
        return [line.strip().split(":") for line in f if line.strip()]


def md5(text):
    return hashlib.md5(text.encode()).hexdigest()


users = {row[0]: row[1:] for row in read_rows("users.txt")}
work_accounts = dict(read_rows("work_accounts.txt"))
captchas = {os.path.splitext(n)[0]: os.path.join(HERE, "captchas", n)
            for n in os.listdir(os.path.join(HERE, "captchas")) if n.endswith(".png")}
balances = {}   # work login -> balance
sessions = {}   # session key -> {"login", "solved", "right", "earned", "skips"}
held = {}       # captcha answer -> session key holding it
tasks = {}      # task id -> captcha answer
lock = threading.Lock()


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_GET(self):
        self.route()

    def do_POST(self):
        self.route()

    def route(self):
        url = urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "").split(":")[0]
        length = int(self.headers.get("Content-Length") or 0)
        body = self.rfile.read(length).decode() if length else ""
        if host == WORK_HOST:
            self.work(url.path, body)
        else:
            self.account(url.path, {k: v[0] for k, v in parse_qs(url.query or body).items()})

    def answer(self, text, status=200, cookie=None):
        data = text.encode()
        self.send_response(status)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        if cookie:
            self.send_header("Set-Cookie", cookie)
        self.end_headers()
        self.wfile.write(data)

    # The account server.
    def account(self, path, form):
        name, password = form.get("WName", ""), form.get("WPass", "")
        user = users.get(name)
        signed_in = user is not None and user[0] == password
        if path == "/authorized.php":
            self.answer(":".join(user[1:]) if signed_in else "")
        elif path == "/MegaTypersRegist1.php":
            work_login = form.get("id", "")
            if form.get("authkey") != md5(work_login + name + password + REFCODE):
                self.answer("Registration refused: wrong key")
            elif work_login not in work_accounts:
                self.answer("Registration refused: no such work account")
            elif name in users:
                self.answer("Registration refused: the name is taken")
            else:
                users[name] = [password, work_login, work_accounts[work_login], "50"]
                self.answer("Registered " + name)
        elif path == "/KBNEW/SoftwareNews1.php":
            with open(os.path.join(HERE, "news.txt")) as f:
                self.answer(f.read())
        elif path == "/Bal.php" and signed_in:
            print("balance of %s: %s (work account: %s)" % (name, form.get("Bal"), form.get("ActBal")), flush=True)
            self.answer("ok")
        else:
            self.answer("not found", 404)

    # The work server.
    def work(self, path, body):
        if path == "/panel":
            self.answer("panel", cookie="visitor=%032x; Path=/" % random.getrandbits(128))
            return
        try:
            post = json.loads(body)
            auth, data = post["auth"], post.get("data", {})
        except (ValueError, KeyError, TypeError):
            self.answer('{"status":"error","response":{"message":"bad request"}}')
            return
        key = auth.get("key", "")
        if auth.get("sign") != md5("%s%s%s" % (auth.get("id", 0), SALT, key)):
            self.answer('{"status":"error","response":{"message":"bad sign"}}')
        elif path == "/api/account":
            self.login(data)
        elif key not in sessions:
            self.answer('{"status":"error","response":{"message":"no session"}}')
        elif path == "/api/captchas/get":
            self.get_captcha(key)
        else:
            with lock:
                self.work_post(path, data, key, sessions[key])

    def login(self, data):
        login = data.get("login")
        if data.get("action") != "login" or login not in work_accounts or work_accounts[login] != data.get("password"):
            self.answer('{"status":"error","response":{"message":"wrong login or password"}}')
            return
        key = "%032x" % random.getrandbits(128)
        with lock:
            sessions[key] = {"login": login, "solved": 0, "right": 0, "earned": 0.0, "skips": 0}
            balances.setdefault(login, 0.0)
        self.answer(json.dumps({"status": "ok_auth", "response": {"session": key, "login": login}}))

    def get_captcha(self, key):
        with lock:
            release(key)
            free = [a for a in captchas if a not in held]
            if free:
                text = random.choice(free)
                held[text] = key
                task = str(len(tasks) + 1)
                tasks[task] = text
        if not free:
            time.sleep(FREE_WAIT)
            self.answer(json.dumps({"status": "wait", "response": {"count": sessions[key]["skips"]}}))
            return
        with open(captchas[text], "rb") as f:
            image = base64.b64encode(f.read()).decode()
        flag = lambda b: "1" if b else "0"
        # is_calc is left out, as a server may leave out a flag that isn't set: no captcha here is a sum.
        self.answer(json.dumps({"status": "ready", "response": {
            "id": task, "body": "data:image/png;base64," + image, "bid": BID,
            "is_phrase": flag(" " in text), "is_numeric": flag(text.isdigit()),
            "is_reg": flag(text != text.lower()), "min_len": str(len(text)), "max_len": str(len(text))}}))

    def work_post(self, path, data, key, s):
        text = tasks.get(data.get("id", ""))
        if path == "/api/captchas/busy" and text in captchas and held.get(text, key) == key:
            held[text] = key
            self.answer('{"status":"busy"}')
        elif path == "/api/captchas/save" and text is not None and held.get(text) == key:
            del held[text]
            guess = data.get("guesstext", "")
            right = guess == text if text != text.lower() else guess.lower() == text
            s["solved"] += 1
            if right:
                s["right"] += 1
                s["earned"] += BID
                balances[s["login"]] += BID
            self.answer(json.dumps({"status": "right" if right else "wrong", "response": stats(s)}))
        elif path == "/api/captchas/skip" and text is not None and held.get(text) == key:
            del held[text]
            s["skips"] += 1
            self.answer(json.dumps({"status": "skipped", "response": {"count": s["skips"]}}))
        elif path == "/api/captchas/stop":
            release(key)
            self.answer('{"status":"stopped"}')
        elif path == "/api/stats/realtime":
            self.answer(json.dumps({"status": "ok", "response": stats(s)}))
        else:
            self.answer('{"status":"error","response":{"message":"unknown captcha or path"}}')


def release(key):
    for text in [t for t, k in held.items() if k == key]:
        del held[text]


def stats(s):
    return {"solved": str(s["solved"]), "balance": "%.4f" % balances[s["login"]], "earned": round(s["earned"], 6),
            "accuracy": s["right"] * 100 // s["solved"] if s["solved"] else 0}


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
