/*
 * Decides whether a server should be reached over IPv6. GetIPType starts from the given IP with
 * IPv4, asks MyStoreKit.GetIPv6 for a result, and switches to the returned address and
 * InterNetworkV6 only when that result says ipv6.
 */
using System;

using System.Security.Cryptography;




public class BundleIPv6 : PureSingleton<BundleIPv6>
{
    public void GetIPType(string serverIp, string serverPorts, out string newServerIp, out System.Net.Sockets.AddressFamily mIPType)
    {
        mIPType = System.Net.Sockets.AddressFamily.InterNetwork;
        newServerIp = serverIp;
        try
        {
            string result = MyStoreKit.GetIPv6(serverIp, serverPorts);

            if (!string.IsNullOrEmpty(result))
            {
                // The result is read as "address&&type", so a reply A&&ipv6 makes A the new IP. An
                // empty result, fewer than two parts, another type or an exception all keep the
                // original IP and IPv4.
                string[] content = System.Text.RegularExpressions.Regex.Split(result, "&&");
                if (content != null && content.Length >= 2)
                {
                    string ipsType = content[1];
                    if (ipsType == "ipv6")
                    {
                        newServerIp = content[0];
                        mIPType = System.Net.Sockets.AddressFamily.InterNetworkV6;
                    }
                }

            }

        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("GetIPv6 error:" + ex);
        }
    }
}
