#!/usr/bin/env bash
# Builds dbAlign and runs its tests, with the stand-ins of stubs/ started and then stopped again.
set -euo pipefail
cd "$(dirname "$0")/.."
stubs/services.sh install
stubs/services.sh start
trap 'stubs/services.sh stop' EXIT
MONO_IOMAP=all xvfb-run -a dotnet test tests/dbAlign.Tests
