#!/usr/bin/env bash
# Stand-in for the controller's answer to the address search (not the vendor's firmware): socat
# (controller.sh) runs it once a datagram, with the request on stdin; what it prints goes back to
# the searcher. The controller answers with its interfaces as DeviceInterface reads them: the wired
# one is 127.0.0.1/255.0.0.0 (the loopback, MAC 00:00:00:00:00:00, where its FTP and SSH services
# listen), the wireless one is unset (zeros).
#   FF 10 48 01 00 (MulticastSearcher)       -> FF 10 48 11 01 + interfaces (33 bytes)
#   FF 10 48 02 00 (MulticastMultiSearcher)  -> FF 10 48 12 01 + interfaces + model name (16 bytes,
#                                               ASCII, padded with spaces; $MODEL, default BMS-IWF0320)
MODEL=${MODEL:-BMS-IWF0320}
interfaces='\x00\x00\x00\x00\x00\x00\x7f\x00\x00\x01\xff\x00\x00\x00'
interfaces+='\x00\x00\x00\x00\x00\x00\x00\x00\x00\x00\x00\x00\x00\x00'
# The reply is written to a file first, so that cat sends it in one write, so in one datagram.
reply=$(mktemp)
case "$(head -c 5 | od -An -tx1 | tr -d ' \n')" in
    ff10480100) printf '\xff\x10\x48\x11\x01'"$interfaces" > "$reply" ;;
    ff10480200) printf '\xff\x10\x48\x12\x01'"$interfaces"'%-16.16s' "$MODEL" > "$reply" ;;
esac
cat "$reply"
rm -f "$reply"
