/*
 * Header names for the handshake: nonce and certificate for client and server, signature for
 * client only.
 */
namespace Alrinor.Common.SmartRover.Shared
{
    public static class NtripHeaders
    {
        public const string ClientNonce = "Spider-RtSec-CNonce";
        public const string ClientCert = "Spider-RtSec-CCert";
        public const string ClientSignature = "Spider-RtSec-CSignature";
        public const string ServerNonce = "Spider-RtSec-SNonce";
        public const string ServerCertificate = "Spider-RtSec-SCert";
    }
}
