#!/usr/bin/env bash
# Stand-in for the accounting system's installer: writes the registry values its Configuration key
# would hold, naming this folder's Programs and SharedData as the program folder and the shared
# data folder. Mono keeps HKLM under its registry folder, one values.xml a key, key names in lower case.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
key="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/accpac/configuration"
mkdir -p "$key"
cat > "$key/values.xml" <<XML
<values>
<value name="Programs" type="string">$here/Programs</value>
<value name="SharedData" type="string">$here/SharedData</value>
</values>
XML
