#!/usr/bin/env bash
# Installs what is missing (Mono with Windows Forms, Xvfb), builds, and runs the tests on two
# Xvfb screens: 240x320 gives the portrait layout, 320x240 the landscape one.
set -euo pipefail
cd "$(dirname "$0")"

bash install.sh

dotnet build -nologo tests/CalbeZo.Tests.csproj

pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT
screen() {  # starts Xvfb with screen $1 on a free display and prints that display
  local n=90
  while [ -e /tmp/.X$n-lock ] || [ -e /tmp/.X11-unix/X$n ]; do n=$((n + 1)); done
  Xvfb :$n -screen 0 "$1" -nolisten tcp >/dev/null 2>&1 &
  pids+=($!)
  for _ in $(seq 50); do [ -e /tmp/.X11-unix/X$n ] && break; sleep 0.1; done
  display=:$n
}

# The program's start writes the current user's registry, which Mono keeps under HOME: the tests
# get a new one. The date texts are those of the invariant culture.
export NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}" DOTNET_CLI_HOME="${DOTNET_CLI_HOME:-$HOME}"
export HOME=$(mktemp -d) LC_ALL=C
screen 240x320x24
DISPLAY=$display dotnet test --no-build -nologo tests/CalbeZo.Tests.csproj --filter "Layout!=Landscape"
screen 320x240x24
DISPLAY=$display dotnet test --no-build -nologo tests/CalbeZo.Tests.csproj --filter "Layout=Landscape"
