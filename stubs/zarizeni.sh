#!/bin/bash
# Zastupuje seriovou desku EKG a akcelerometru: vytvori pseudoterminal s odkazem PORT (vychozi /dev/ttyUSB0),
# aby ho "Scan COMx" nasel, a jakmile ho program otevre, posila do nej 1000 paketu "n;x;y;z;pila" za sekundu,
# kazdy ukonceny mezerou. Bez SOUBORU pocita vzorky (vlna, 12bitove zrychleni x, y, z, pila),
# se SOUBOREM posle jeho radky jako pakety a dal jen drzi port otevreny.
# Pouziti: stubs/zarizeni.sh [PORT] [SOUBOR]
if [ "$1" = "--pakety" ]; then
    exec awk -v soubor="$ZARIZENI_SOUBOR" '
        function davka() { if (++k % 50 == 0) { fflush(); system("sleep 0.05") } }
        function bity12(v) { return v < 0 ? v + 4096 : v }
        BEGIN {
            if (soubor != "") {
                while ((getline radek < soubor) > 0) { printf "%s ", radek; davka() }
                fflush()
                while (1) system("sleep 1")
            }
            for (n = 0; ; n++) {
                t = 2 * 3.14159265 * n / 1000
                printf "%d;%d;%d;%d;%d ", 512 + 400 * sin(t), bity12(int(300 * sin(2 * t))),
                    bity12(int(300 * cos(2 * t))), bity12(int(1000 + 50 * sin(5 * t))), n % 1024
                davka()
            }
        }'
fi
ZARIZENI_SOUBOR="$2" exec socat -U pty,raw,echo=0,wait-slave,link="${1:-/dev/ttyUSB0}" EXEC:"bash $0 --pakety"
