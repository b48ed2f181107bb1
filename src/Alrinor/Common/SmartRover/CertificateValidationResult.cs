/*
 * Results of HandshakeHelper.ValidateCertificate; its checks run in the order listed.
 */
namespace Alrinor.Common.SmartRover
{
    public enum CertificateValidationResult
    {
        Valid,
        ChainInvalid,
        RootOrParentInvalid,
        NotWhiteListed
    }
}
