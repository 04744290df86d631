#!/usr/bin/env python3
# Stand-in for the publisher's FTP content: writes OUTDIR/game (catalogue, versions) and OUTDIR/launcher.
import argparse, datetime, hashlib, json, os, shutil

HERE = os.path.dirname(os.path.abspath(__file__))
GAMES = [  # code, ProductId, Name, Released, [(VersionKey, SortId, Released)]
    ('sample1', 'P0001', 'サンプルゲーム1', '2024/05/01', [('1.0.0', 1, '2024-05-01'), ('1.1.0', 2, '2024-06-15')]),
    ('sample2', 'P0002', 'サンプルゲーム2', '2024/03/10', [('1.0.0', 1, '2024-03-10')]),
    ('sample3', 'P0003', 'サンプルゲーム3', '2024/08/20', [('1.0.0', 1, '2024-08-20')]),
]
SKIP_NAMES = {'Logs', 'error', 'active_information.txt', 'played.txt', 'rl.ini', 'rg.ini', 'rz.ini'}


def csum(data):
    return int.from_bytes(hashlib.sha1(data).digest()[:4], 'big')


def write(path, data):
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'wb') as f:
        f.write(data)
    return data


def write_json(path, obj):
    return csum(write(path, json.dumps(obj, ensure_ascii=False, separators=(',', ':')).encode('utf-8')))


def skipped(name):
    return name in SKIP_NAMES or name.endswith(('.imanifest', '.crc', '.manifest')) or name.startswith('sample') and '_' in name


def exe_manifest(name, root):
    """ExeManifest of every file under root."""
    count = 0

    def folder(path, fname):
        nonlocal count
        node = {'Name': fname, 'Files': [], 'Folders': []}
        for e in sorted(os.listdir(path)):
            p = os.path.join(path, e)
            if os.path.isdir(p):
                node['Folders'].append(folder(p, e))
            else:
                with open(p, 'rb') as f:
                    node['Files'].append({'Name': e, 'Size': os.path.getsize(p), 'Crc': csum(f.read())})
                count += 1
        return node

    contents = folder(root, '')
    return {'Name': name, 'FileCount': count, 'Contents': contents}


def make_game(out, game_exe, older_only):
    locations = []
    for code, pid, name, released, versions in GAMES:
        gm = {'Code': code, 'Name': name, 'ProductId': pid, 'RegKey': code, 'Released': released,
              'ManualFile': 'manual.txt', 'Folder': code, 'Versions': {}}
        for key, sort_id, vreleased in versions[:1] if older_only else versions:
            base = f'vers/{code}/{key}'
            files = os.path.join(out, base, 'files')
            os.makedirs(os.path.join(files, 'data'))
            shutil.copyfile(game_exe, os.path.join(files, code + '.exe'))
            shutil.copyfile(os.path.join(HERE, 'games', code + '_manual.txt'), os.path.join(files, 'manual.txt'))
            write(os.path.join(files, 'data', code + '.dat'), f'{name} Ver.{key} データ\n'.encode('utf-8'))
            crc = write_json(os.path.join(out, base, code + '.exemanifest'), exe_manifest(code + '.exe', files))
            gm['Versions'][key] = {'GameCode': code, 'VersionKey': key, 'BuildId': f'{code}-{sort_id}', 'SortId': sort_id,
                                   'DisplayVersion': key, 'Released': vreleased + 'T00:00:00',
                                   'Manifest': {'Uri': f'{base}/{code}.exemanifest', 'Crc': crc}, 'Download': base + '/files'}
        uri = f'manifest/{code}.manifest'
        locations.append({'Uri': uri, 'Crc': write_json(os.path.join(out, uri), gm)})
    crc = write_json(os.path.join(out, 'manifest/settings.manifest'), {'GameManifest': locations})
    write(os.path.join(out, 'manifest/settings.crc'), str(crc).encode())


def make_launcher(out, launcher_dir, newer):
    files = os.path.join(out, 'files')
    shutil.copytree(launcher_dir, files, ignore=lambda d, names: [n for n in names if skipped(n)])
    if newer:
        write(os.path.join(files, 'update_note.txt'), f'ランチャー更新テスト {datetime.datetime.now():%Y-%m-%d %H:%M:%S}\n'.encode('utf-8'))
    write_json(os.path.join(out, 'launcher.manifest'), exe_manifest('zalvador.exe', files))
    write(os.path.join(out, 'manifest_active.txt'), b'launcher.manifest')


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument('outdir')
    ap.add_argument('--launcher-dir', required=True)
    ap.add_argument('--game-exe', required=True)
    ap.add_argument('--publish-newer', action='store_true')
    ap.add_argument('--older-only', action='store_true', help='publish only the first version of each game')
    a = ap.parse_args()
    for sub in ('game', 'launcher'):
        shutil.rmtree(os.path.join(a.outdir, sub), ignore_errors=True)
    make_game(os.path.join(a.outdir, 'game'), a.game_exe, a.older_only)
    make_launcher(os.path.join(a.outdir, 'launcher'), a.launcher_dir, a.publish_newer)


if __name__ == '__main__':
    main()
