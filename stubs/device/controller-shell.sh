#!/usr/bin/env bash
# Stand-in for the controller's command shell (not the vendor's firmware): the login shell of the
# controller stand-in's SSH user (controller.sh starts it). It shows the prompt "controller> ",
# reads one command a line and answers the commands that Midarel/SFC/data/Command.xml sends,
# working on the controller's folder BASE/root (the folder its FTP service serves):
#   version                 prints version.txt ("KEY:version:release" lines, as ServerEntity.SetRomInformation reads)
#   backup                  packs every data folder into controller_backup/backup.tar
#   initialize MASK         empties the folders of the TruncateGroup flags in MASK
#   restore MASK            puts back the folders of MASK from incoming/backup.tar
#   upgrade                 installs the package in incoming/upgrade (version.txt, upgrade.txt or
#                           os_upgrade.txt, backup.txt) and sends the firmware-update progress
#                           frames to 127.0.0.1:30000 (what FirmwareUpdateProgressReceiver reads)
#   reboot                  logs the reboot in controller_log/system.log and ends the session
#   controller-shell.sh init   (run by controller.sh) makes the folders and a first version.txt
ROOT=$(cd "$(dirname "$0")/root" && pwd)
PROMPT='controller> '

# The data folders, one a TruncateGroup flag; each is named after the flag's value ("truncate_x").
GROUPS_TABLE="1:setting 2:schedule 4:alarm 8:report 16:update 32:trend 64:history 128:icon
256:restore 1024:other 2048:layout 4096:position 8192:controller_backup 16384:upload_setting
32768:upload_other 65536:update_pattern2 131072:controller_log 262144:data_restore"

# Prints the folders of the flags set in $1.
folders_of() {
    local entry
    for entry in $GROUPS_TABLE; do
        (( $1 & ${entry%%:*} )) && echo "${entry#*:}"
    done
}

# Sends one progress frame (step, result) as FirmwareUpdateProgressData.ValidateData checks it.
progress() {
    local sum=$(( 0xe0 + 0xe0 + 0x00 + 0x0a + 0x01 + $1 + $2 ))
    local frame file
    frame=$(printf '\\x%02x' 0xe0 0xe0 0x00 0x0a 0x01 "$1" "$2" $(( (sum >> 8) & 0xff )) $(( sum & 0xff )) 0xa0)
    # printf writes a byte at a time; cat sends the frame in one write, so in one datagram.
    file=$(mktemp)
    printf "$frame" > "$file"
    cat "$file" > /dev/udp/127.0.0.1/30000 2>/dev/null
    rm -f "$file"
    sleep 0.1
}

upgrade() {
    local package="$ROOT/incoming/upgrade" list name
    list=$(ls "$package/upgrade.txt" "$package/os_upgrade.txt" 2>/dev/null | head -n 1)
    if [ -z "$list" ] || [ ! -f "$package/version.txt" ]; then
        echo "upgrade error: no package"; return
    fi
    progress 1 0
    if [ -f "$package/backup.txt" ]; then
        (cd "$ROOT" && tar -cf controller_backup/upgrade_backup.tar $(tr -d '\r' < "$package/backup.txt") 2>/dev/null)
    fi
    progress 2 0
    for name in $(tr -d '\r' < "$list"); do
        if [ ! -f "$package/$name" ]; then
            progress 5 10; echo "upgrade error: $name is not in the package"; return
        fi
        mkdir -p "$ROOT/firmware" && cp "$package/$name" "$ROOT/firmware/$name"
    done
    progress 3 0
    cp "$package/version.txt" "$ROOT/version.txt"
    progress 4 0
    rm -rf "$package"
    progress 5 0
    echo "upgrade ok"
}

if [ "$1" = init ]; then
    for entry in $GROUPS_TABLE; do mkdir -p "$ROOT/${entry#*:}"; done
    mkdir -p "$ROOT/incoming" "$ROOT/firmware"
    [ -f "$ROOT/version.txt" ] || printf 'ROM:2.10:2020/04/01\r\nWEB:1.05:2020/04/01\r\n' > "$ROOT/version.txt"
    exit 0
fi

printf '%s' "$PROMPT"
while IFS= read -r line; do
    set -- ${line%$'\r'}
    case "$1" in
        version)
            awk '{ sub(/\r$/, ""); print }' "$ROOT/version.txt" ;;
        backup)
            all=$(folders_of $(( ~8192 )))
            (cd "$ROOT" && tar -cf controller_backup/backup.tar $all) && echo "backup ok" ;;
        initialize)
            for folder in $(folders_of "${2:-0}"); do rm -rf "${ROOT:?}/$folder"/*; done
            echo "initialize ok" ;;
        restore)
            if [ ! -f "$ROOT/incoming/backup.tar" ]; then
                echo "restore error: no backup"
            else
                for folder in $(folders_of "${2:-0}"); do
                    rm -rf "${ROOT:?}/$folder" && tar -xf "$ROOT/incoming/backup.tar" -C "$ROOT" "$folder" 2>/dev/null
                    mkdir -p "$ROOT/$folder"
                done
                rm -f "$ROOT/incoming/backup.tar"
                echo "restore ok"
            fi ;;
        upgrade)
            upgrade ;;
        reboot)
            echo "$(date '+%Y/%m/%d %H:%M:%S') reboot" >> "$ROOT/controller_log/system.log"
            echo "rebooting"; exit 0 ;;
        "")
            ;;
        *)
            echo "unknown command: $1" ;;
    esac
    printf '%s' "$PROMPT"
done
