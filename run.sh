#!/usr/bin/env bash
# Starts CalbeZo: builds it when needed and runs it with mono from run/, the working folder that
# holds the files the code reads by their literal names ("\Program Files\CalbeZo\...": one file
# name each under Mono). On the current display, or under Xvfb (a 240x320 screen) when there is none.
# Mono and Xvfb are installed first when missing.
set -euo pipefail
cd "$(dirname "$0")"
bash install.sh
exe=bin/Debug/net48/CalbeZo.exe
if [ ! -f $exe ] || [ -n "$(find src CalbeZo.csproj -newer $exe -print -quit)" ]; then
  dotnet build -nologo -v q CalbeZo.csproj
fi
mkdir -p run
for bmp in Top1.bmp Horiznew2.bmp; do cp src/images/$bmp "run/\\Program Files\\CalbeZo\\$bmp"; done
cd run
if [ -n "${DISPLAY:-}" ]; then
  exec mono ../$exe
else
  exec xvfb-run -a -s "-screen 0 240x320x24" mono ../$exe
fi
