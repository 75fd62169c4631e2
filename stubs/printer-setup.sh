#!/bin/sh
# Stand-in printer for BinGuide: Debian's CUPS with the cups-pdf queue "PDF", made the
# default printer, so that Print Preview and Print work; every printed job lands as a PDF in ~/PDF.
# Also installs what the program and its tests need to run (Mono, libgdiplus, Xvfb).
# Safe to run again. Run as root.
set -e
need=""
for p in mono-devel libgdiplus xvfb xauth cups printer-driver-cups-pdf; do   # printer-driver-cups-pdf is cups-pdf
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends $need
fi
for i in 1 2 3 4 5 6 7 8 9 10; do   # lpstat -r exits 0 either way; a cupsd still stopping is started again
    LC_ALL=C lpstat -r 2>/dev/null | grep -qx 'scheduler is running' && break
    pgrep -x cupsd >/dev/null || cupsd
    sleep 1
done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF
