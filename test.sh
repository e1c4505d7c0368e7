#!/usr/bin/env bash
# Installs what is missing, builds everything, runs the WinForms tests in Mono under Xvfb and the core
# tests in a 32-bit Mono, and ends with one line summing both runs.
set -uo pipefail
cd "$(dirname "$0")"
case "$(dpkg --print-architecture)" in
	arm64) arch32=armhf ;;
	amd64) arch32=i386 ;;
	*) echo "This machine ($(dpkg --print-architecture)) has no 32-bit Debian architecture to run the core tests in."; exit 1 ;;
esac
packages="mono-devel libmono-system-windows-forms4.0-cil xvfb xauth libc6:$arch32 libgcc-s1:$arch32 zlib1g:$arch32 libgssapi-krb5-2:$arch32"
dpkg --print-foreign-architectures | grep -qx "$arch32" || dpkg --add-architecture "$arch32"
if ! dpkg -s $packages > /dev/null 2>&1; then
	apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $packages || exit 1
fi
# The 32-bit Mono runs the assemblies in /usr/lib/mono, but loads its own native libraries.
mono32=$PWD/build/mono32
if [ ! -x "$mono32/usr/bin/mono-sgen" ]; then
	mkdir -p "$mono32" && (cd "$mono32" && apt-get download mono-runtime-sgen:$arch32 mono-runtime-common:$arch32 && for deb in *.deb; do dpkg -x "$deb" .; done) || exit 1
fi
sed "s#\$mono_libdir#$mono32/usr/lib#g" "$mono32/etc/mono/config" > "$mono32/config"
if ! "$mono32/usr/bin/mono-sgen" --version > /dev/null 2>&1; then
	echo "This machine cannot run 32-bit ($arch32) code, so the core tests cannot run here."
	exit 1
fi
for project in selbeLia.Core/tests/selbeLia.Core.Tests.csproj selbeLia.WinForms/tests/selbeLia.WinForms.Tests.csproj example/Example.csproj; do
	dotnet build -nologo -v q "$project" || exit 1
done
runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
xvfb-run -a mono "$runner" selbeLia.WinForms/tests/bin/Debug/net48/selbeLia.WinForms.Tests.dll | tee build/winforms.log
"$mono32/usr/bin/mono-sgen" --config "$mono32/config" "$runner" selbeLia.Core/tests/bin/Debug/net48/selbeLia.Core.Tests.dll | tee build/core.log
passed=0
failed=0
for log in build/winforms.log build/core.log; do
	read -r total errors failures skipped <<< "$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$log" | tr -dc '0-9 ' | tr -s ' ')"
	if [ -z "${total:-}" ]; then
		echo "$log: the run ended without a summary."
		failed=$((failed + 1))
		continue
	fi
	passed=$((passed + total - failures - skipped))
	failed=$((failed + errors + failures))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
