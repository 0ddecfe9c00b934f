#!/bin/sh
# Builds and starts Quickey with the stand-ins it needs: the weather and quote services on
# 127.0.0.1 (stubs/services) and explorer.exe (stubs/bin) on PATH. On $DISPLAY when it is set,
# else on a new Xvfb display.
cd "$(dirname "$0")" || exit 1
make stubs/user32/libuser32.so && dotnet build src/Quickey.csproj >/dev/null || exit 1
python3 stubs/services/services.py &
services=$!
trap 'kill $services' EXIT
export PATH="$PWD/stubs/bin:$PATH" MONO_IOMAP=all
if [ -n "$DISPLAY" ]; then
    mono src/bin/Debug/net48/Quickey.exe
else
    xvfb-run -a mono src/bin/Debug/net48/Quickey.exe
fi
