#!/bin/sh
# Stand-in screensaver, for trying ScreensaverHandler on Linux: it runs until it is ended, as a
# screensaver does. Linux names a script's process after its interpreter, so it runs a copy of
# sleep under the script's own name, the name that TurnOffScreensaverByProcess looks for, and
# removes the copy's folder when that process ends.
name=$(basename "$0" .sh)
dir=$(mktemp -d /tmp/screensaverXXXXXX)
cp /bin/sleep "$dir/$name"
echo "screensaver started $*" >&2
"$dir/$name" infinity
rm -rf "$dir"
