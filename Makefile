# make        builds the user32 stand-in, the program and the tests
# make test   builds, then runs the tests under Xvfb
NUGET := $(shell dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
XUNIT := $(NUGET)xunit.runner.console/2.9.3/tools/net48/xunit.console.exe

all: stubs/user32/libuser32.so
	dotnet build tests/Quickey.Tests.csproj

stubs/user32/libuser32.so: stubs/user32/user32.c
	gcc -shared -fPIC -O2 -Wall -o $@ $< -lX11 -lpthread

test: all
	MONO_IOMAP=all timeout 1200 xvfb-run -a mono $(XUNIT) tests/bin/Debug/net48/Quickey.Tests.dll -noshadow -parallel none

.PHONY: all test
