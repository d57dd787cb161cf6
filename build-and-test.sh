#!/bin/bash
# Builds the solution and runs the xunit tests under Mono (in Xvfb, for Windows Forms).
# The last line printed is "N passed, N failed"; the exit code is non-zero when the build or a test fails.
cd "$(dirname "$0")"
dotnet build BatteryTester.sln -nologo -clp:ErrorsOnly || exit 1
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export MONO_IOMAP=all
# ALSA gets a null device (a home of its own): on a machine with no sound card each beep of the
# simulator would leave a Mono thread spinning.
home=$(mktemp -d); printf 'pcm.!default { type null }\n' > "$home/.asoundrc"
# A program left running by a failed start test would hold the runner: the run ends after 20 minutes.
HOME="$home" timeout 1200 xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow 2>&1 | tee /tmp/xunit-$$.log
rc=${PIPESTATUS[0]}
rm -rf "$home"
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/xunit-$$.log | tail -1)
rm -f /tmp/xunit-$$.log
read total errors failed skipped <<< "$(echo "$summary" | tr -cs '0-9' ' ')"
echo "$((${total:-0} - ${errors:-0} - ${failed:-0} - ${skipped:-0})) passed, $((${errors:-0} + ${failed:-0})) failed"
[ "$rc" -eq 0 ] && [ -n "$summary" ]
