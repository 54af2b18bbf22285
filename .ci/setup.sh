#!/usr/bin/env bash
# Installs what is missing (Mono, Xvfb, MariaDB, a font, CUPS and its PDF printer, an FTP server), starts MariaDB and CUPS and creates the project's account.
set -euo pipefail
SUDO=""; [ "$(id -u)" = 0 ] || SUDO=sudo
need=()
command -v mono >/dev/null || need+=(mono-complete)
command -v mono-service >/dev/null || need+=(mono-complete)
command -v xvfb-run >/dev/null || need+=(xvfb xauth)
[ -x /usr/sbin/mariadbd ] || need+=(mariadb-server)
[ -f /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf ] || need+=(fonts-dejavu-core)
command -v cupsd >/dev/null || need+=(cups)
[ -f /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd ] || need+=(printer-driver-cups-pdf)
/usr/bin/python3 -c 'import pyftpdlib' 2>/dev/null || need+=(python3-pyftpdlib)
if [ ${#need[@]} -gt 0 ]; then
  $SUDO apt-get update -q
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -q "${need[@]}"
fi
# 001 names its tables in mixed case, as MySQL on Windows takes them: table names are compared without case.
# Its saves take a value longer than its column to be cut to it (the account card retries an insert for ever):
# MariaDB's default modes without STRICT_TRANS_TABLES, also on a machine set up before.
CNF=/etc/mysql/mariadb.conf.d/60-selvelor.cnf
if ! grep -qs '^sql_mode' "$CNF"; then
  printf '[mysqld]\nlower_case_table_names=1\nsql_mode=ERROR_FOR_DIVISION_BY_ZERO,NO_AUTO_CREATE_USER,NO_ENGINE_SUBSTITUTION\n' | $SUDO tee "$CNF" >/dev/null
  if $SUDO mysqladmin ping >/dev/null 2>&1; then $SUDO service mariadb restart; fi
fi
$SUDO mysqladmin ping >/dev/null 2>&1 || $SUDO service mariadb start
for i in $(seq 30); do $SUDO mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
# The account that the programs' settings files and the tests use (MariaDB on 127.0.0.1).
$SUDO mysql -uroot -e "CREATE USER IF NOT EXISTS 'selvelor'@'localhost' IDENTIFIED BY 'selvelor';
  CREATE USER IF NOT EXISTS 'selvelor'@'%' IDENTIFIED BY 'selvelor';
  GRANT ALL ON *.* TO 'selvelor'@'localhost' WITH GRANT OPTION; GRANT ALL ON *.* TO 'selvelor'@'%' WITH GRANT OPTION;"
# The admin panel's restore creates the database as root with the database's password (selvelor) on 127.0.0.1: root,
# while it has no password of its own (Debian's 'invalid'), gets that one beside its login by socket.
if [ "$($SUDO mysql -uroot -N -e "SELECT authentication_string FROM mysql.user WHERE User = 'root' AND Host = 'localhost'")" = invalid ]; then
  $SUDO mysql -uroot -e "ALTER USER 'root'@'localhost' IDENTIFIED VIA mysql_native_password USING PASSWORD('selvelor') OR unix_socket;"
fi
# A printer for the programs that print: CUPS and its PDF printer as the default (cups-pdf writes the pages to ~/PDF).
lpstat -r 2>/dev/null | grep -q "is running" || $SUDO service cups start
for i in $(seq 30); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 1; done
# The shops' receipt and kitchen printers are named Printer1 and Printer2: here PDF printers too.
for p in PDF Printer1 Printer2; do
  lpstat -v $p >/dev/null 2>&1 || $SUDO lpadmin -p $p -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
done
$SUDO lpadmin -d PDF
