using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Alrinor.Common.SmartRover;
using Xunit;

namespace RenvirioConnect.Tests
{
    public class SmartRoverTests
    {
        static X509Certificate2 SelfSigned(string cn)
        {
            using var rsa = RSA.Create(2048);
            var req = new CertificateRequest("CN=" + cn, rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            req.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
            return req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(30));
        }

        [Fact]
        public void SignedNonceVerifiesAndTamperedDoesNot()
        {
            using var cert = SelfSigned("rover");
            var nonce = HandshakeHelper.GenerateNonce();
            var sig = HandshakeHelper.SignNonce(nonce, cert);
            using var pub = HandshakeHelper.DecodeCertifiateFromBinaryDER(HandshakeHelper.EncodeCertificateAsBinaryDERBase64(cert));
            Assert.True(HandshakeHelper.VerifyNonce(nonce, sig, pub));
            sig[0] ^= 0xFF;
            Assert.False(HandshakeHelper.VerifyNonce(nonce, sig, pub));
        }

        [Fact]
        public void CertificateFromAnotherRootIsRejected()
        {
            using var root = SelfSigned("root");
            using var stranger = SelfSigned("stranger");
            Assert.NotEqual(CertificateValidationResult.Valid, HandshakeHelper.ValidateCertificate(stranger, root, null));
        }

        [Fact]
        public void Rtcm4092RejectIsDecoded()
        {
            // 12 msg 4092, 4 provider 2, 8 block 1, 4 version 0, 16 device, 12 reason, 30 time, 3 reserved,
            // 17 reject reason, 1 flag, 11 text length, 16 bits per char.
            var bits = new System.Text.StringBuilder();
            void Put(long v, int n) { for (int i = n - 1; i >= 0; i--) bits.Append(((v >> i) & 1) == 1 ? '1' : '0'); }
            Put(4092, 12); Put(2, 4); Put(1, 8); Put(0, 4); Put(7, 16); Put(0, 12); Put(12345, 30); Put(0, 3);
            Put((long)RoverRejectReason.NoSubscriptionForSmartRover, 17); Put(0, 1); Put(2, 11); Put('O', 16); Put('K', 16);
            while (bits.Length % 8 != 0) bits.Append('0');
            var payload = new byte[bits.Length / 8];
            for (int i = 0; i < payload.Length; i++) payload[i] = Convert.ToByte(bits.ToString(i * 8, 8), 2);
            var frame = new byte[3 + payload.Length + 3];
            frame[0] = 0xD3; frame[1] = (byte)(payload.Length >> 8); frame[2] = (byte)payload.Length;
            payload.CopyTo(frame, 3);

            var info = HandshakeHelper.DecodeRoverRejectInfo(frame);
            Assert.Equal(RoverRejectReason.NoSubscriptionForSmartRover, info.Reason);
            Assert.Equal("OK", info.Description);
            Assert.Null(HandshakeHelper.DecodeRoverRejectInfo(new byte[] { 1, 2, 3 }));
        }
    }
}
