# FTP server for the fetch tests: serves the current folder to the user "lorrero" (password
# "secret") on 127.0.0.1 at the port given, with explicit TLS when a certificate file is given.
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler, TLS_FTPHandler
from pyftpdlib.servers import FTPServer

handler = TLS_FTPHandler if len(sys.argv) > 2 else FTPHandler
if len(sys.argv) > 2:
    handler.certfile = sys.argv[2]
handler.authorizer = DummyAuthorizer()
handler.authorizer.add_user("lorrero", "secret", ".", perm="elr")
FTPServer(("127.0.0.1", int(sys.argv[1])), handler).serve_forever()
