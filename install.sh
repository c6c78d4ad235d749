#!/usr/bin/env bash
# Installs what run.sh and test.sh need and is missing: Mono with Windows Forms, and Xvfb.
set -euo pipefail
missing=""
command -v mono >/dev/null || missing="mono-devel"
command -v Xvfb >/dev/null || missing="$missing xvfb"
if [ -n "$missing" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
