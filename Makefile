MCS = mcs -r:System.Drawing src/gif_encoder.cs src/momiji_settings_base.cs src/program.cs

all: bin/libgif.dll
	$(MCS) -out:bin/program.exe

bin/libgif.dll: stubs/libgif.c
	mkdir -p bin
	gcc -shared -fPIC -o $@ $< -lgif

test: bin/libgif.dll
	$(MCS) tests/tests.cs -main:tests -out:bin/tests.exe
	mono bin/tests.exe
