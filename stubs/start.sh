#!/bin/sh
# Start script: runs the program built by `dotnet build src/ISBoxer_Toolkit` under Mono from a run
# folder (the first argument, default run/ at the repo root), so that all it writes stays there:
#   program/     copy of src/ISBoxer_Toolkit/bin/Debug/net48; the program keeps its profile, global
#                settings, samples and Language/ files beside itself (first profile: stubs/SampleProfile.XML)
#   InnerSpace/  copy of the stand-in Inner Space folder stubs/InnerSpace (the export writes here),
#                found through the registry value under registry/ (MONO_REGISTRY_PATH)
#   home/, tmp/  the program's HOME (with Desktop/, where desktop shortcuts go) and TMPDIR
# The update check and the status bar feeds go to the stand-in server stubs/server/server.py on 127.0.0.1,
# which points program/ISBoxer Toolkit.exe.config at itself and stops when the program ends.
# Later starts keep what earlier ones wrote. With no display: xvfb-run -a sh stubs/start.sh
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
mkdir -p "${1:-$root/run}"
run=$(cd "${1:-$root/run}" && pwd)
key="$run/registry/LocalMachine/software/microsoft/windows/currentversion/app paths/innerspace.exe"
mkdir -p "$run/program/Language" "$run/home/Desktop" "$run/tmp" "$key"
cp -R "$root/src/ISBoxer_Toolkit/bin/Debug/net48/." "$run/program/"
[ -d "$run/InnerSpace" ] || cp -R "$root/stubs/InnerSpace" "$run/InnerSpace"
[ -f "$run/program/ISBoxerToolkitProfile.XML" ] || cp "$root/stubs/SampleProfile.XML" "$run/program/ISBoxerToolkitProfile.XML"
[ -f "$key/values.xml" ] || printf '<values><value name="Path" type="string">%s</value></values>\n' "$run/InnerSpace" >"$key/values.xml"
python3 "$root/stubs/server/server.py" --config "$run/program/ISBoxer Toolkit.exe.config" >"$run/tmp/server.log" 2>&1 &
server=$!
trap 'kill $server' EXIT
trap 'exit 1' INT TERM
until grep -q listening "$run/tmp/server.log" 2>/dev/null; do kill -0 $server; sleep 0.1; done
export XAUTHORITY="${XAUTHORITY:-$HOME/.Xauthority}" HOME="$run/home" TMPDIR="$run/tmp"
export MONO_IOMAP=all MONO_REGISTRY_PATH="$run/registry"
mono "$run/program/ISBoxer Toolkit.exe"
