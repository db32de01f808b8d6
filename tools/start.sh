#!/bin/bash
# Starts Wellebex with the given command line, e.g. tools/start.sh 0001B "1|R0000001|GOT|30,00|x|x"
cd "$(dirname "$0")/.."
tools/setup.sh || exit 1
. work/display.env
cd work && LANG=hr_HR.UTF-8 exec mono ../src/bin/Release/net48/Wellebex.exe "$@"
