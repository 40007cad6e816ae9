# Stand-ins for the handheld's OS (Windows CE) on this machine; not part of the product.
# Sourced by stubs/start.sh before it starts mono (". stubs/os.sh", bash). It only builds and sets up, and exports:
#   LD_LIBRARY_PATH  libcoredll.so (coredll.c: KernelIoControl reboot / power-off, FileSystemPowerFunction,
#                    PowerOffSystem) and libiphlpapi.so (iphlpapi.c: SendARP), which Mono loads for
#                    DllImport("coredll.dll") / DllImport("iphlpapi.dll")
#   MONO_PATH        Microsoft.VisualBasic.dll (Microsoft.VisualBasic/DateAndTime.cs: DateAndTime.Today / TimeOfDay)
#   PATH             Language.exe (sets HKCU\MUI\CurLang), which ChangeLanguage runs by name
# and gives Mono's registry HKCU\MUI\CurLang = 1041 (Japanese) when it is missing, as the handheld always has it.
# The OS's MUI language is the UI culture of every program: as the handheld does at boot, LANG is set from CurLang
#   (1041 ja_JP, 1033 en_US, 2052 zh_CN; LC_ALL, which Mono would take first, is unset), so that Mono's
#   CurrentUICulture is ja-JP, en-US or zh-CN and the ResourceManager takes the texts of that culture.
# Built into $OS_STUB_DIR (default stubs/bin).
OS_SRC=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
OS_STUB_DIR=${OS_STUB_DIR:-$OS_SRC/bin}
mkdir -p "$OS_STUB_DIR"
gcc -shared -fPIC -o "$OS_STUB_DIR/libcoredll.so" "$OS_SRC/coredll.c"
gcc -shared -fPIC -o "$OS_STUB_DIR/libiphlpapi.so" "$OS_SRC/iphlpapi.c"
mcs -nologo -target:library -out:"$OS_STUB_DIR/Microsoft.VisualBasic.dll" "$OS_SRC/Microsoft.VisualBasic/DateAndTime.cs"
ln -sf "$OS_SRC/Language.exe" "$OS_STUB_DIR/Language.exe"
export LD_LIBRARY_PATH="$OS_STUB_DIR${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_PATH="$OS_STUB_DIR${MONO_PATH:+:$MONO_PATH}"
export PATH="$OS_STUB_DIR:$PATH"
grep -qs '"CurLang"' "$HOME/.mono/registry/CurrentUser/mui/values.xml" || Language.exe 1041
unset LC_ALL
case $(sed -n 's/.*>\([0-9]*\)<\/value>.*/\1/p' "$HOME/.mono/registry/CurrentUser/mui/values.xml") in
    1033) export LANG=en_US.UTF-8 ;;
    2052) export LANG=zh_CN.UTF-8 ;;
    *) export LANG=ja_JP.UTF-8 ;;
esac
