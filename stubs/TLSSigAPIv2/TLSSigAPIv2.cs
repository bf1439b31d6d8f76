// Stand-in for Tencent's UserSig package tencentyun.TLSSigAPIv2 (NuGet tls-sig-api-v2), which is not
// served here. It writes a real version 2 UserSig: an HMAC-SHA256 over the signed fields, packed with the
// fields into JSON, compressed with zlib and written in the URL-safe base64 that Tencent's IM service reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace tencentyun
{
    public class TLSSigAPIv2
    {
        private readonly int sdkappid;
        private readonly string key;

        public TLSSigAPIv2(int sdkappid, string key)
        {
            this.sdkappid = sdkappid;
            this.key = key;
        }

        public string GenSig(string identifier, int expire)
        {
            long time = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            string content = $"TLS.identifier:{identifier}\nTLS.sdkappid:{sdkappid}\nTLS.time:{time}\nTLS.expire:{expire}\n";
            using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(key));
            var sig = new Dictionary<string, object>
            {
                ["TLS.ver"] = "2.0",
                ["TLS.identifier"] = identifier,
                ["TLS.sdkappid"] = sdkappid,
                ["TLS.expire"] = expire,
                ["TLS.time"] = time,
                ["TLS.sig"] = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(content))),
            };

            var compressed = new MemoryStream();
            using (var zlib = new ZLibStream(compressed, CompressionLevel.Optimal))
                JsonSerializer.Serialize(zlib, sig);
            return Convert.ToBase64String(compressed.ToArray()).Replace('+', '*').Replace('/', '-').Replace('=', '_');
        }
    }
}
