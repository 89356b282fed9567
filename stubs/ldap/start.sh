#!/bin/sh
# Directory-server stand-in for 001_HDGuardPortal: installs Debian's slapd if it is missing and
# starts it on localhost:389 with the schema, root DSE and seed of this folder. Anonymous binds
# may write, as the program binds without credentials. "start.sh stop" ends it.
# Needs root (apt-get, port 389). Data and pid live in $HDG_LDAP_RUN (default /tmp/hdg-ldap).
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
RUN=${HDG_LDAP_RUN:-/tmp/hdg-ldap}
if [ -f "$RUN/slapd.pid" ]; then
  kill "$(cat "$RUN/slapd.pid")" 2>/dev/null || true
  sleep 1
fi
[ "$1" = "stop" ] && exit 0
if ! command -v slapd >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq slapd ldap-utils >/dev/null
fi
# The package's own server (if its install started one) would hold port 389.
service slapd stop >/dev/null 2>&1 || true
SLAPD=$(command -v slapd || echo /usr/sbin/slapd)
rm -rf "$RUN"
mkdir -p "$RUN/data"
cat > "$RUN/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $HERE/ad-lite.schema
pidfile $RUN/slapd.pid
modulepath /usr/lib/ldap
moduleload back_mdb
allow bind_v2 update_anon
rootDSE $HERE/rootdse.ldif
database mdb
suffix "DC=schule,DC=local"
rootdn "CN=admin,DC=schule,DC=local"
directory $RUN/data
access to * by * write
CONF
/usr/sbin/slapadd -f "$RUN/slapd.conf" -l "$HERE/seed.ldif" -q
"$SLAPD" -f "$RUN/slapd.conf" -h "ldap:///"
for i in 1 2 3 4 5 6 7 8 9 10; do
  ldapsearch -x -H ldap://localhost -s base -b "" defaultNamingContext 2>/dev/null | grep -q "DC=schule" && exit 0
  sleep 1
done
echo "slapd did not start" >&2
exit 1
