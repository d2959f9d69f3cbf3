# Stand-in tool: makes the content portal stand-in's self-signed certificate for 127.0.0.1 in folder $1
# (cert.pem, key.pem) and trust.pem, the current trusted roots plus it, for SSL_CERT_FILE.
set -euo pipefail
mkdir -p "$1"
openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=127.0.0.1 \
	-addext "subjectAltName=IP:127.0.0.1,DNS:localhost" \
	-keyout "$1/key.pem" -out "$1/cert.pem" 2>/dev/null
cat "${SSL_CERT_FILE:-/etc/ssl/certs/ca-certificates.crt}" "$1/cert.pem" > "$1/trust.pem"
