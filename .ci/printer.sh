#!/bin/bash
# Starts CUPS (without systemd) with a PDF printer as the default queue, so that Mono has a printer for
# the grid print previews and printing; what is printed lands as PDF files (cups-pdf's output folder).
# Safe to run again. Needs the Debian packages cups-daemon, cups-client and printer-driver-cups-pdf.
set -euo pipefail
# `lpstat -r` exits 0 also when the scheduler is not running: judge by what it prints.
[ "$(lpstat -r 2>/dev/null)" = "scheduler is running" ] || { /usr/sbin/cupsd; sleep 2; }
if ! lpstat -p PDF >/dev/null 2>&1; then
	lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
fi
lpadmin -d PDF
