#!/bin/bash
# Start command of the README (run from the repo root): builds MultiChAnemo1.exe and runs it under Mono
# with the stand-ins of stubs/ on this machine (not part of the product):
#   stubs/device.py  the PIC board and its hub / analog units, on a pty linked as COM5 in the run directory
#   socat            a pty pair for the PC USB link: the program opens COM1, a PC-side program opens PC_COM1
#   stubs/ptyshim.c  LD_PRELOAD shim so Mono's SerialPort can open those ptys
#   stubs/os.sh      (if present) the handheld's OS stand-ins, sourced here
#   openbox          the window manager (the handheld's shell activates the program's dialogs)
# Folders: /Storage_Card/DATA1 (the storage card) and "/Hard Disk" (the USB stick; --no-usb: not created).
# Device log: $DEVICE_LOG (default RUN/device.log); device options: $DEVICE_ARGS (see stubs/device.py -h).
set -e
cd "$(dirname "$0")/.."
ROOT=$PWD
RUN=$ROOT/src/bin/Release/net48

dotnet build src/MultiChAnemo1.csproj -c Release -nologo -v q -clp:ErrorsOnly
gcc -shared -fPIC -o "$RUN/ptyshim.so" stubs/ptyshim.c -ldl
mkdir -p /Storage_Card/DATA1
if [ "$1" != "--no-usb" ]; then mkdir -p "/Hard Disk"; elif [ -e "/Hard Disk" ]; then echo "note: /Hard Disk exists (USB stick present)"; fi

export DEVICE_LOG=${DEVICE_LOG:-$RUN/device.log}
rm -f "$RUN/COM5" "$RUN/COM1" "$RUN/PC_COM1"
python3 stubs/device.py --link "$RUN/COM5" $DEVICE_ARGS &
DEV=$!
socat pty,link="$RUN/COM1",rawer pty,link="$RUN/PC_COM1",rawer &
PCL=$!
trap 'kill $DEV $PCL 2>/dev/null' EXIT
while [ ! -e "$RUN/COM5" ] || [ ! -e "$RUN/COM1" ]; do sleep 0.1; done
echo "device log: $DEVICE_LOG   PC USB link: open $RUN/PC_COM1 (115200 8N1) from the PC side"

[ -f stubs/os.sh ] && . stubs/os.sh
cd "$RUN"
export MONO_IOMAP=all
PRE="$RUN/ptyshim.so${LD_PRELOAD:+ $LD_PRELOAD}"
# openbox: the window manager the handheld's shell is (it activates dialogs); it exits at once if the display has one
if [ -n "$DISPLAY" ]; then
    openbox >/dev/null 2>&1 &
    trap "kill $DEV $PCL $! 2>/dev/null" EXIT
    env LD_PRELOAD="$PRE" mono MultiChAnemo1.exe
else
    xvfb-run -a sh -c '{ openbox >/dev/null 2>&1 & } ; exec env LD_PRELOAD="$0" mono MultiChAnemo1.exe' "$PRE"
fi
