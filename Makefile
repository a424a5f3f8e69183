MCS = mcs -r:System.Drawing 001_part/src/gif_encoder.cs 002_part/src/momiji_settings_base.cs src/program.cs

all: bin/libgif.dll
	$(MCS) -out:bin/program.exe

bin/libgif.dll: stubs/libgif.c
	mkdir -p bin
	gcc -shared -fPIC -o $@ $< -lgif

test: bin/libgif.dll
	$(MCS) tests/tests.cs -main:tests -out:bin/tests.exe
	mono bin/tests.exe
