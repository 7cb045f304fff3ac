# Stand-in for the FA-9600 unit, for trying the shell: listens on TCP port 9600 and sends each
# line read on standard input (such as UnitName=FA-9600 or Thermal=Status_Warning) to the shell.
import socket
import sys

server = socket.create_server(("", 9600))
connection, _ = server.accept()
for line in sys.stdin:
    connection.sendall(line.encode())
connection.close()
