#!/usr/bin/env bash
# Builds every project of the solution (dotnet test alone builds only the test projects and what
# they reference), then runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Prisarix.slnx
dotnet test Prisarix.slnx --no-build
