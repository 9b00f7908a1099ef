#!/usr/bin/env bash
# The test command: builds (restore needs the network), then runs the tests inside a network
# namespace of their own with three adapters: eth1 192.0.2.10/24, eth2 198.51.100.10/24 and eth3
# without an address, so the network and finish pages see the same adapters on every machine.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build -nologo -v q stubs/ApplianceService/ApplianceService.csproj
dotnet build -nologo -v q tests/ApplianceTool.Tests.csproj

ns=appliance-test-$$
# The pipe is a socket in the temp folder: the tests use a folder of their own.
export TMPDIR=$(mktemp -d)
# Mono keeps its emulated registry (the date-time setting) where this says: a folder of the run's own.
export MONO_REGISTRY_PATH=$TMPDIR/registry
cleanup() {
    rm -rf "$TMPDIR"
    for i in 1 2 3; do ip link del "at$$-$i" 2>/dev/null || true; done
    ip netns del "$ns" 2>/dev/null || true
}
trap cleanup EXIT
ip netns add "$ns"
ip netns exec "$ns" ip link set lo up
addresses=(192.0.2.10/24 198.51.100.10/24 "")
for i in 1 2 3; do
    ip link add "at$$-$i" type veth peer name "eth$i" netns "$ns"
    ip link set "at$$-$i" up
    ip netns exec "$ns" ip link set "eth$i" up
    [ -z "${addresses[$i-1]}" ] || ip netns exec "$ns" ip addr add "${addresses[$i-1]}" dev "eth$i"
done
ip netns exec "$ns" dotnet test --no-build tests/ApplianceTool.Tests.csproj "$@"
