# make: builds the ecp.dll stand-in and the C# projects into build/
# make test: also builds and runs the NUnit tests (under xvfb-run, for the windows)
BUILD = build
XBUILD = xbuild /nologo /verbosity:minimal

all: $(BUILD)/ecp.dll
	$(XBUILD) src/MupdaterGui/MupdaterGui.csproj

$(BUILD)/ecp.dll: stubs/ecp/ecp.c
	mkdir -p $(BUILD)
	gcc -shared -fPIC -O2 -o $@ $<
	# the program embeds it: xbuild rebuilds resources only when the .resx is newer
	touch src/MupdaterGui/Properties/Resources.resx

test: all
	$(XBUILD) tests/Tests.csproj
	cd $(BUILD) && xvfb-run -a nunit-console -noshadow -nologo Tests.dll

clean:
	rm -rf $(BUILD) src/ECP/obj src/MupdaterGui/obj tests/obj

.PHONY: all test clean
