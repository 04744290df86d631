#!/usr/bin/python3
# The stand-in file server: Debian's pyftpdlib, anonymous and read-only, serving ROOT on 127.0.0.1.
# Like common FTP servers it answers SIZE in ASCII mode too (Mono's FtpWebRequest asks it so).
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        self._current_type = 'i'
        return super().ftp_SIZE(path)


port, root = int(sys.argv[1]), sys.argv[2]
Handler.authorizer = DummyAuthorizer()
Handler.authorizer.add_anonymous(root)
FTPServer(('127.0.0.1', port), Handler).serve_forever()
