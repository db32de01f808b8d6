#!/bin/bash
# Installs what is missing, builds, loads the databases, writes the registry settings, prepares
# the working folder work/ and starts the stand-ins. Safe to run twice. Usage: tools/setup.sh [--fresh]
set -e
cd "$(dirname "$0")/.."
ROOT=$PWD
PKGS="mono-devel xvfb postgresql cups printer-driver-cups-pdf poppler-utils fonts-dejavu-core fonts-dejavu-extra"
if ! dpkg -s $PKGS >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PKGS >/dev/null
fi

for p in stubs/*/ tests; do
    if ls $p/*.csproj >/dev/null 2>&1; then dotnet build "$p" -c Release -nologo -v q -clp:ErrorsOnly\;NoSummary; fi
done

if [ -x db/load.sh ]; then db/load.sh "$@"; fi

# Registry (Mono keeps HKCU under ~/.mono/registry/CurrentUser, key names in lower case);
# values already there are kept
reg() {
    local d="$HOME/.mono/registry/CurrentUser/$1"; shift
    [ -f "$d/values.xml" ] && return
    mkdir -p "$d"
    { echo "<values>"; while [ $# -gt 0 ]; do
        echo "<value name=\"$1\" type=\"$2\">$3</value>"; shift 3; done; echo "</values>"; } > "$d/values.xml"
}
reg "software/ri.pos_mat/xprog/params" user string mat password string mat database string mat \
    host string localhost szZatvNaruk string DA
reg "software/pc-shift_dg/xprog/params" user string blg password string blg database string blg \
    host string localhost Blagajna string 1 DefStol string DS DefCjenik string 1 MatServer string MAT \
    SocketIp string 127.0.0.1 SocketPort string 7777
reg "software/pc-shift_dg/xprog/reader klijenti" iBegin int 0 iByteEnd int 0 iByteStart int 0 \
    iLength int 0 iPort int 0 bPort int 0

# Working folder: the program's Windows paths are literal file and folder names here
# ('C:\1XSERVIS' is a link to work/ itself, so that listing it finds the files named 'C:\1XSERVIS\...')
mkdir -p work/'C:\1XSERVIS\FAKTURIRANJE'
[ -L work/'C:\1XSERVIS' ] || { rm -rf work/'C:\1XSERVIS'; ln -s . work/'C:\1XSERVIS'; }
cp tools/logo_net.jpg work/'C:\1XSERVIS\FAKTURIRANJE\logo\logo_net.jpg'
for k in OnScrKbd BOnScrKbd; do
    mcs -nologo -target:winexe -r:System.Windows.Forms.dll -out:work/$k.exe stubs/OnScrKbd/OnScrKbd.cs
done

# Stand-ins
listening() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
if [ -d stubs/SqlServer ] && ! listening 1433; then
    nohup dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll >work/sqlserver.log 2>&1 &
    for i in $(seq 50); do listening 1433 && break; sleep 0.2; done
fi
if [ -d stubs/GwServer ] && ! listening 7777; then
    [ -f work/cards.txt ] || cp stubs/GwServer/cards.txt work/cards.txt
    touch work/reader.txt
    nohup dotnet stubs/GwServer/bin/Release/net10.0/GwServer.dll 7777 work/cards.txt work/reader.txt >work/gwserver.log 2>&1 &
    for i in $(seq 50); do listening 7777 && break; sleep 0.2; done
fi
if ! lpstat -d 2>/dev/null | grep -q PDF; then
    pgrep cupsd >/dev/null || cupsd
    sleep 1
    lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF
fi
if [ -z "$DISPLAY" ]; then
    pgrep -f "Xvfb :77" >/dev/null || { nohup Xvfb :77 -screen 0 1280x1024x24 >/dev/null 2>&1 & sleep 1; }
    echo "export DISPLAY=:77" > work/display.env
else
    echo "export DISPLAY=$DISPLAY" > work/display.env
fi
