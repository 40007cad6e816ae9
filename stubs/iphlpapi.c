/* Stand-in for iphlpapi.dll's SendARP on this machine; not part of the product.
 * Mono loads it as libiphlpapi.so for [DllImport("iphlpapi.dll")] (stubs/os.sh builds it and puts its folder on
 * LD_LIBRARY_PATH). Tcp_Class asks it for the MAC address of the handheld's own IP address (tab 4).
 * It sends nothing on the network: the MAC of a local interface that has DestIP (as Windows answers for its
 * own address), else a complete entry of the kernel's ARP cache (/proc/net/arp), else ERROR_BAD_NET_NAME,
 * as when no ARP reply comes. */
#include <arpa/inet.h>
#include <ifaddrs.h>
#include <netpacket/packet.h>
#include <stdio.h>
#include <string.h>

#define NO_ERROR           0
#define ERROR_BAD_NET_NAME 67

static int LocalMac(unsigned int dest, unsigned char *mac)
{
    struct ifaddrs *list, *a, *b;
    int found = 0;

    if (getifaddrs(&list) != 0)
        return 0;
    for (a = list; a && !found; a = a->ifa_next) {
        if (!a->ifa_addr || a->ifa_addr->sa_family != AF_INET
            || ((struct sockaddr_in *)a->ifa_addr)->sin_addr.s_addr != dest)
            continue;
        for (b = list; b && !found; b = b->ifa_next) {
            if (b->ifa_addr && b->ifa_addr->sa_family == AF_PACKET && strcmp(a->ifa_name, b->ifa_name) == 0) {
                memcpy(mac, ((struct sockaddr_ll *)b->ifa_addr)->sll_addr, 6);
                found = 1;
            }
        }
    }
    freeifaddrs(list);
    return found;
}

static int ArpCacheMac(unsigned int dest, unsigned char *mac)
{
    FILE *f = fopen("/proc/net/arp", "r");
    char line[256], ip[64];
    unsigned int type, flags, m[6];
    int i, found = 0;

    if (!f)
        return 0;
    fgets(line, sizeof line, f);    /* header line */
    while (!found && fgets(line, sizeof line, f)) {
        if (sscanf(line, "%63s 0x%x 0x%x %x:%x:%x:%x:%x:%x", ip, &type, &flags,
                   &m[0], &m[1], &m[2], &m[3], &m[4], &m[5]) == 9
            && (flags & 0x2) && inet_addr(ip) == dest) {
            for (i = 0; i < 6; i++)
                mac[i] = (unsigned char)m[i];
            found = 1;
        }
    }
    fclose(f);
    return found;
}

/* DestIP, SrcIP: IPv4 addresses in network byte order, as IPAddress.Address gives them */
unsigned int SendARP(unsigned int DestIP, unsigned int SrcIP, unsigned char *pMacAddr, unsigned int *PhyAddrLen)
{
    unsigned char mac[6];

    if (!LocalMac(DestIP, mac) && !ArpCacheMac(DestIP, mac))
        return ERROR_BAD_NET_NAME;
    memcpy(pMacAddr, mac, 6);    /* the callers pass a 6-byte buffer */
    *PhyAddrLen = 6;
    return NO_ERROR;
}
