#!/usr/bin/env bash
# Printer stand-in: there is no label printer here, so this starts CUPS (when it is not running)
# and adds, once, the cups-pdf virtual printer "PDF" as the default. Every job sent to it lands as a
# PDF file in ~/PDF. Run it as root.
set -e
if ! pgrep -x cupsd >/dev/null; then
  cupsd
  for _ in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
  lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
  lpadmin -d PDF
fi
