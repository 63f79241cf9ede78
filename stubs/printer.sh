#!/usr/bin/env bash
# Printer stand-in: this machine has no printer, so CUPS with the cups-pdf virtual printer
# (Debian's cups and printer-driver-cups-pdf) stands in for one. Starts cupsd when none runs and
# makes a queue PDF the default printer; printed pages land as PDF files in $HOME/PDF.
set -e
pgrep -x cupsd >/dev/null || cupsd
lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
