#!/usr/bin/env python3
# Stand-in for the publisher's account/licence web service (the .php form posts of ProtectServer)
# and its information pages. Mail codes go to the log instead of being mailed; every licence and DLC key is
# refused, so an account owns only the DLC that its record in the accounts file lists.
import argparse, json, os, random, re, signal, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

HERE = os.path.dirname(os.path.abspath(__file__))
INFO_DIR, INFO_PATH = os.path.join(HERE, 'information'), '/data/customer/information/'
PROFILE = ['last_name', 'first_name', 'last_name_kana', 'first_name_kana', 'birth', 'zip_code', 'address', 'gender', 'mail_magazine']
DEFAULTS = {'gender': '2', 'mail_magazine': '0'}
NO_ACCOUNT = '2 アカウントが登録されていません。'
REGISTERED = '6 このメールアドレスは既に登録されています。'
BAD_CODE = '5 認証コードが正しくありません。'
NO_PRODUCT = '4 製品が見つかりません。'
CODE_SENT = '0 認証コードを送信しました。メールをご確認ください。'
REFUSED = '3 ライセンスキーが無効です。'
BAD_MAIL = '8 メールアドレスが正しくありません。'
NO_PASSWORD = '10 パスワードが入力されていません。'
MAIL = re.compile(r'[^@\s]+@[^@\s]+\.[^@\s]+')

args = products = log = None
accounts, codes, lock = {}, {}, threading.Lock()


def write_log(line):
    log.write(line + '\n')
    log.flush()


def save():
    if args.accounts:
        with open(args.accounts, 'w', encoding='utf-8') as f:
            json.dump(accounts, f, ensure_ascii=False, indent=1)


def set_profile(acc, f):
    for k in PROFILE:
        acc[k] = f.get('input_' + k) or DEFAULTS.get(k, '')


def send_code(mail):
    codes[mail] = '%04d' % random.randrange(10000)
    write_log('MAILCODE %s %s' % (mail, codes[mail]))
    return CODE_SENT


def check_code(mail, f):
    return bool(codes.get(mail)) and codes[mail] == f.get('input_mail_code')


def handle(php, f):
    mail, pid = f.get('input_mail', ''), f.get('input_product_id', '')
    acc, prod = accounts.get(mail), products.get(pid)
    if php in ('license_verify', 'license_activate', 'license_return'):
        return REFUSED
    if php == 'dlc_registration':
        return '-3'
    if php in ('confirmation_mail', 'password_reset_mail') and not MAIL.fullmatch(mail):
        return BAD_MAIL
    if php in ('account_registration', 'password_change', 'password_reset') and \
            not f.get('input_password' if php == 'account_registration' else 'input_new_password'):
        return NO_PASSWORD
    if php == 'confirmation_mail':
        return REGISTERED if acc else send_code(mail)
    if php == 'account_registration':
        if not check_code(mail, f):
            return BAD_CODE
        if acc:
            return REGISTERED
        accounts[mail] = acc = {'password': f.get('input_password', ''), 'keys': {}}
        set_profile(acc, f)
        del codes[mail]
        save()
        return '0 アカウントを登録しました。'
    if php in ('free_product_account', 'dlc_info') and acc is None:
        return NO_ACCOUNT
    if php in ('product_free', 'free_product_account', 'dlc_info', 'dlc_purchase_url', 'product_url', 'questionnaire_url'):
        if prod is None:
            return NO_PRODUCT
        if php == 'product_free':
            return '0 無料製品です。' if prod.get('free') else '1 有料製品です。'
        if php == 'free_product_account':
            if not prod.get('free'):
                return '1 有料製品です。'
            if pid not in acc.setdefault('products', []):
                acc['products'].append(pid)
                save()
            write_log('FREEPRODUCT %s %s' % (mail, pid))
            return '0 登録しました。'
        if php == 'dlc_info':
            owned = acc.get('dlc', [])
            return ('0 ' + ','.join(n + ',' + ('購入済み' if n in owned else '未購入') for n in prod.get('dlc', []))).rstrip()
        url = prod.get(php)
        return '0 ' + url.replace('{port}', str(args.port)) if url else '7 ページが見つかりません。'
    if php not in ('login', 'account_info_get', 'account_update', 'password_change', 'password_reset_mail', 'password_reset'):
        return '9 不正なリクエストです。'
    if acc is None:
        return NO_ACCOUNT
    if php == 'login':
        if acc['password'] != f.get('input_password'):
            return '1 パスワードが正しくありません。'
        keys = acc.get('keys') or {}
        return '-2 ' + ','.join(p + ',' + k for p, k in keys.items()) if keys else '0 ログインしました。'
    if php == 'account_info_get':
        return '0 ' + ','.join(k + ',' + str(acc.get(k) or DEFAULTS.get(k, '')) for k in PROFILE)
    if php == 'password_reset_mail':
        return send_code(mail)
    if php == 'account_update':
        set_profile(acc, f)
        msg = '0 アカウント情報を更新しました。'
    elif php == 'password_change':
        if acc['password'] != f.get('input_password'):
            return '1 現在のパスワードが正しくありません。'
        acc['password'] = f.get('input_new_password', '')
        msg = '0 パスワードを変更しました。'
    else:
        if not check_code(mail, f):
            return BAD_CODE
        acc['password'] = f.get('input_new_password', '')
        del codes[mail]
        msg = '0 パスワードを再設定しました。'
    save()
    return msg


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body, ctype='text/plain; charset=utf-8'):
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get('Content-Length') or 0)).decode('utf-8')
        f = {k: v[0] for k, v in parse_qs(data, keep_blank_values=True).items()}
        name = urlparse(self.path).path.rsplit('/', 1)[-1]
        with lock:
            text = handle(name[:-4], f) if name.endswith('.php') else '9 不正なリクエストです。'
        write_log('POST %s %s -> %s' % (name, f.get('input_mail', f.get('input_product_id', '')), text))
        self.reply(200, text.encode('utf-8'))

    def do_GET(self):
        path = urlparse(self.path).path
        parts, name = path.strip('/').split('/'), path[len(INFO_PATH):]
        if path.startswith(INFO_PATH) and '/' not in name and os.path.isfile(os.path.join(INFO_DIR, name)):
            with open(os.path.join(INFO_DIR, name), 'rb') as fh:
                body = fh.read()
            return self.reply(200, body, 'text/html; charset=utf-8' if name.endswith('.html') else 'text/plain; charset=utf-8')
        if len(parts) == 3 and parts[0] == 'pages' and parts[1] in products:
            html = '<html><head><meta charset="utf-8"></head><body><h1>%s</h1><p>%s</p></body></html>' % (products[parts[1]]['name'], parts[2])
            return self.reply(200, html.encode('utf-8'), 'text/html; charset=utf-8')
        self.reply(404, b'not found')

    def log_message(self, fmt, *a):
        write_log('HTTP ' + fmt % a)


def main():
    global args, products, log, accounts
    p = argparse.ArgumentParser()
    p.add_argument('--port', type=int, required=True)
    p.add_argument('--log', default='webservice.log')
    p.add_argument('--accounts')
    args = p.parse_args()
    with open(os.path.join(HERE, 'products.json'), encoding='utf-8') as fh:
        products = json.load(fh)
    if args.accounts and os.path.exists(args.accounts):
        with open(args.accounts, encoding='utf-8') as fh:
            accounts = json.load(fh)
    log = open(args.log, 'a', encoding='utf-8')
    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    write_log('START port %d' % args.port)
    try:
        server.serve_forever()
    finally:
        server.server_close()
        write_log('STOP')


if __name__ == '__main__':
    main()
