#!/usr/bin/env bash
# Starts dbAlign with the stand-ins of stubs/ running (stop them with stubs/services.sh stop);
# on a machine without a display, under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
stubs/services.sh install
stubs/services.sh start
dotnet build -nologo -v q src/dbAlign.csproj
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then
  mono src/bin/Debug/net48/dbAlign.exe
else
  xvfb-run -a -s "-screen 0 1400x900x24" mono src/bin/Debug/net48/dbAlign.exe
fi
