#!/usr/bin/env bash
# The README's test command: installs what is missing, starts MariaDB, builds the whole solution and runs the tests.
set -euo pipefail
cd "$(dirname "$0")/.."
bash .ci/setup.sh
dotnet build Enterprise.sln -nologo
MONO_IOMAP=all xvfb-run -a dotnet test tests/Tests.csproj --no-build -nologo
