#!/usr/bin/env bash
# Stand-in for the update servers (cdn.game-updates.example, cdn.launcher-updates.example) and the
# master servers, which cannot be had here. Debian's nginx serves one folder over HTTPS on
# 127.0.0.1:443, in the URL layout the launcher and the updater use, with a certificate from a CA
# made and trusted here; both names are mapped to 127.0.0.1 in /etc/hosts. The same nginx listens on
# 127.0.0.1 ports 30000, 18270 and 2525 as the master servers. The served games are the stand-in in
# stubs/game. Run as root; safe to run again.
#
#   start.sh [LAUNCHER_FOLDER]
#
# Given the launcher's folder, it also does what the game's installer and a local run would: it
# installs the stand-in game, executable, into the folder's game folders (the launcher's clientpath
# is the folder's PhoenixGames subfolder) and points the master-server settings in its
# PhoenixSimpleLauncher.exe.config at 127.0.0.1.
set -euo pipefail
here=$(cd "$(dirname "$0")/.." && pwd)
state=/tmp/phoenix-cdn
www=$state/www
launcher_version=1.0.0
mkdir -p "$state"

gcc -O2 -o "$state/game" "$here/game/game.c"

# Served text has no trailing newline: the code compares it and builds URLs from it as it is.
rm -rf "$www"
mkdir -p "$www/updater/launcher/Release" "$www/updater/versions/client"
printf '{"version":"%s","files":["version.txt","../outside.txt"]}' "$launcher_version" > "$www/updater/launcher/version.json"
printf '%s' "$launcher_version" > "$www/updater/launcher/Release/version.txt"
for entry in Bfp4f:PhoenixP4F:1.0.1542:BFP4f.exe Heroes:TorviVik:1.2.0:BFHeroes.exe Ttl:25TL:1.0.5:TTL.exe; do
    IFS=: read -r game folder version exe <<< "$entry"
    printf '%s' "$version" > "$www/updater/versions/client/$game.txt"
    files="$www/updater/versions/client/$folder/$version"
    mkdir -p "$files/Data"
    cp "$state/game" "$files/$exe"
    printf '%s %s' "$game" "$version" > "$files/Data/version.txt"
    (cd "$files" && find . -type f | sort | while read -r f; do
        printf '["%s","%s"]\n' "${f#.}" "$(md5sum < "$f" | cut -d' ' -f1)"; done) \
        | paste -sd, | sed 's/^/[/; s/$/]/' | tr -d '\n' > "$www/updater/client-files-$game.json"
done

if [ ! -f "$state/cdn.crt" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Phoenix CDN stand-in CA" \
        -keyout "$state/ca.key" -out "$state/ca.crt" 2>/dev/null
    openssl req -newkey rsa:2048 -nodes -subj "/CN=cdn.game-updates.example" \
        -keyout "$state/cdn.key" -out "$state/cdn.csr" 2>/dev/null
    printf 'subjectAltName=DNS:cdn.game-updates.example,DNS:cdn.launcher-updates.example\n' > "$state/san.ext"
    openssl x509 -req -in "$state/cdn.csr" -CA "$state/ca.crt" -CAkey "$state/ca.key" -CAcreateserial \
        -days 3650 -extfile "$state/san.ext" -out "$state/cdn.crt" 2>/dev/null
    cp "$state/ca.crt" /usr/local/share/ca-certificates/phoenix-cdn-stand-in.crt
    update-ca-certificates > /dev/null 2>&1
fi
grep -q "cdn.game-updates.example" /etc/hosts ||
    echo "127.0.0.1 cdn.game-updates.example cdn.launcher-updates.example" >> /etc/hosts

cat > "$state/nginx.conf" <<CONF
user root;
pid $state/nginx.pid;
error_log $state/error.log;
events {}
http {
    access_log $state/access.log;
    server {
        listen 127.0.0.1:443 ssl;
        ssl_certificate $state/cdn.crt;
        ssl_certificate_key $state/cdn.key;
        root $www;
        default_type application/octet-stream;
    }
    server {
        listen 127.0.0.1:30000;
        listen 127.0.0.1:18270;
        listen 127.0.0.1:2525;
        return 204;
    }
}
CONF
if [ -f "$state/nginx.pid" ] && kill -0 "$(cat "$state/nginx.pid")" 2>/dev/null; then
    nginx -c "$state/nginx.conf" -s reload
else
    nginx -c "$state/nginx.conf"
fi

if [ $# -ge 1 ]; then
    launcher=${1%/}
    for entry in Bfp4f:BFP4f.exe Heroes:BFHeroes.exe Ttl:TTL.exe; do
        install -D -m 755 "$state/game" "$launcher/PhoenixGames/${entry%%:*}/${entry#*:}"
    done
    sed -i 's|<value>203\.0\.113\.[0-9]*</value>|<value>127.0.0.1</value>|' "$launcher/PhoenixSimpleLauncher.exe.config"
fi
