using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.IO;

namespace Alrinor.Common.SmartRover
{
    /// <summary>
    /// Helper methods for SmartRover handshake implementation
    /// </summary>
    public static class HandshakeHelper
    {
        /// <summary>
        /// RTCM 3 message standard header.
        /// </summary>
        private const byte Rtcm3Magic = 0xD3;

        /// <summary>
        /// Max length of RTCM 3 message.
        /// </summary>
        private const short Rtcm3MaxLength = 1600;

        /// <summary>
        /// RTCM 3 reject reason data is sent in RTCM 3 message 4092.
        /// </summary>
        private const ushort Alrinor4GMessageNumber = 0xFFC;

        /// <summary>
        /// RTCM 3 reject reason data contained in data provider information block.
        /// </summary>
        private const ushort Alrinor4GDataProviderInformationId = 0x02;

        /// <summary>
        /// RTCM 3 reject reason data contained in notification block.
        /// </summary>
        private const ushort Alrinor4GNotificationBlockId = 0x01;

        /// <summary>
        /// RTCM 3 reject notification message version.
        /// </summary>
        private const ushort Alrinor4GNotificationVersion = 0x00;

        /// <summary>
        /// Size in bytes of an RTCM 3 message header.
        /// </summary>
        private const byte Rtcm3HeaderLength = 0x03;

        /// <summary>
        /// Size of PleiGen header for SmartRover messages.
        /// </summary>
        private const int PleiGenSmartRoverMessageHeaderSize = 0x01;

        /// <summary>
        /// PleiGen header version.
        /// </summary>
        private const byte PleiGenVersion = 0x01;

        /// <summary>
        /// PleiGen SmartRover message version.
        /// </summary>
        private const byte PleiGenSmartRoverVersion = 0x01;

        /// <summary>
        /// PleiGen SmartRover message code.
        /// </summary>
        private const byte PleiGenSmartRoverMessageCode = 0x01;

        /// <summary>
        /// PleiGen SmartRover sub-message code for signed server nonce sub message.
        /// </summary>
        private const byte PleiGenSignedServerNonceSubMessageCode = 0x01;

        /// <summary>
        /// Size in bytes of the random nonce before base-64 encoding.
        /// </summary>
        private const int NonceSize = 32;

        /// <summary>
        /// Used to generate random nonce.
        /// </summary>
        private static readonly RandomNumberGenerator CryptoRandom = RandomNumberGenerator.Create();

        /// <summary>
        /// Used to generate hash of nonce.
        /// </summary>
        private static readonly SHA256 Sha256 = SHA256.Create();

        /// <summary>
        /// Generate a cryptographically secure base64 encoded random 32-byte nonce.
        /// </summary>
        /// <returns>Base64 encoded nonce.</returns>
        public static string GenerateNonce()
        {
            var randomNumberBytes = new byte[Alrinor.Common.SmartRover.HandshakeHelper.NonceSize];
            Alrinor.Common.SmartRover.HandshakeHelper.CryptoRandom.GetBytes(randomNumberBytes);
            return Convert.ToBase64String(randomNumberBytes);
        }

        /// <summary>
        /// Compute SHA256 hash of data. Used to compute hash of nonce before signing.
        /// </summary>
        /// <param name="data">Data to hash.</param>
        /// <returns>SHA256 hash of data.</returns>
        public static byte[] ComputeSha256(byte[] data)
        {
            lock (Alrinor.Common.SmartRover.HandshakeHelper.Sha256)
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.Sha256.ComputeHash(data);
            }
        }

        /// <summary>
        /// Encode certificate as binary DER.
        /// </summary>
        /// <param name="certificate">Certificate to encode as binary der.</param>
        /// <returns>Certificate as binart DER.</returns>
        public static byte[] EncodeCertificateAsBinaryDER(X509Certificate2 certificate)
        {
            return certificate.Export(X509ContentType.Cert);
        }

        /// <summary>
        /// Encode certificate as base64 encoded binary DER.
        /// </summary>
        /// <param name="certificate">Certificate to encode.</param>
        /// <returns>Certificate as base64 encoded binary der.</returns>
        public static string EncodeCertificateAsBinaryDERBase64(X509Certificate2 certificate)
        {
            return Convert.ToBase64String(Alrinor.Common.SmartRover.HandshakeHelper.EncodeCertificateAsBinaryDER(certificate));
        }

        /// <summary>
        /// Decode certificate from binary DER.
        /// </summary>
        /// <param name="binaryDer">Binary DER-encoded X509 certificate.</param>
        /// <returns>X509 certificate constructed from binary DER.</returns>
        public static X509Certificate2 DecodeCertifiateFromBinaryDER(byte[] binaryDer)
        {
            return new X509Certificate2(binaryDer);
        }

        /// <inheritdoc cref="DecodeCertifiateFromBinaryDER(byte[])" />
        public static X509Certificate2 DecodeCertifiateFromBinaryDER(string binaryDerBase64)
        {
            return Alrinor.Common.SmartRover.HandshakeHelper.DecodeCertifiateFromBinaryDER(
                Convert.FromBase64String(binaryDerBase64));
        }

        /// <summary>
        /// Sign nonce using private key in certificate with SHA256 hashing and PKCS#1v1.5 padding.
        /// Key in certificate must be RSA. Certificate must also have private key.
        /// </summary>
        /// <param name="nonce">Base64 encoded nonce to sign.</param>
        /// <param name="certificate">Certificate containing private key.</param>
        /// <returns>Signature of nonce as bytes.</returns>
        public static byte[] SignNonce(string nonce, X509Certificate2 certificate)
        {
            return Alrinor.Common.SmartRover.HandshakeHelper.SignNonce(Convert.FromBase64String(nonce), certificate);
        }

        /// <summary>
        /// Sign nonce using private key in certificate with SHA256 hashing and PKCS#1v1.5 padding.
        /// Key in certificate must be RSA. Certificate must also have private key.
        /// </summary>
        /// <param name="nonce">Nonce to sign.</param>
        /// <param name="certificate">Certificate containing private key.</param>
        /// <returns>Signature of nonce as bytes.</returns>
        public static byte[] SignNonce(byte[] nonce, X509Certificate2 certificate)
        {
            if (!certificate.HasPrivateKey)
            {
                throw new ArgumentException("The certificate does not contain a private key for signing", nameof(certificate));
            }

            byte[] hash = Alrinor.Common.SmartRover.HandshakeHelper.ComputeSha256(nonce);
            RSA rsa = certificate.GetRSAPrivateKey();

            return rsa.SignHash(hash, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }

        /// <summary>
        /// Verify signed nonce with SHA256 hashing and PKCS#1v1.5 padding.
        /// Key in certificate must be RSA.
        /// </summary>
        /// <param name="nonce">Base64 encoded nonce to verify</param>
        /// <param name="signedNonceHash">Signed nonce.</param>
        /// <param name="certificate">Certificate containing public key.</param>
        /// <returns>Flag indicating whether the signature is valid.</returns>
        public static bool VerifyNonce(string nonce, string signedNonceHash, X509Certificate2 certificate)
        {
            return Alrinor.Common.SmartRover.HandshakeHelper.VerifyNonce(
                Convert.FromBase64String(nonce),
                Convert.FromBase64String(signedNonceHash),
                certificate);
        }

        /// <summary>
        /// Verify signed nonce with SHA256 hashing and PKCS#1v1.5 padding.
        /// Key in certificate must be RSA.
        /// </summary>
        /// <param name="nonce">Base64 encoded nonce to verify</param>
        /// <param name="signedNonceHash">Signed nonce.</param>
        /// <param name="certificate">Certificate containing public key.</param>
        /// <returns>Flag indicating whether the signature is valid.</returns>
        public static bool VerifyNonce(string nonce, byte[] signedNonceHash, X509Certificate2 certificate)
        {
            return Alrinor.Common.SmartRover.HandshakeHelper.VerifyNonce(
                Convert.FromBase64String(nonce),
                signedNonceHash,
                certificate);
        }

        /// <summary>
        /// Verify signed nonce with SHA256 hashing and PKCS#1v1.5 padding. Key in certificate must be RSA.
        /// </summary>
        /// <param name="nonce">Nonce to verify.</param>
        /// <param name="signedNonceHash">Signed nonce.</param>
        /// <param name="certificate">Certificate containing public key.</param>
        /// <returns>Flag indicating whether the signature is valid.</returns>
        public static bool VerifyNonce(byte[] nonce, byte[] signedNonceHash, X509Certificate2 certificate)
        {
            byte[] hash = Alrinor.Common.SmartRover.HandshakeHelper.ComputeSha256(nonce);
            var rsa = certificate.GetRSAPublicKey();

            return rsa.VerifyHash(hash, signedNonceHash, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }

        /// <summary>
        /// Validate certificate is valid and has valid root and intermediate certificates.
        /// </summary>
        /// <param name="certificateToValidate">Client certificate to validate.</param>
        /// <param name="rootCertificate">Root certificate to validate against.</param>
        /// <param name="thumbprintWhiteList">Provide white list for certificate thumbprints. Use null to not test thumbprint white list.</param>
        /// <returns>Certificate validation result.</returns>
        public static CertificateValidationResult ValidateCertificate(X509Certificate2 certificateToValidate, X509Certificate2 rootCertificate, ISet<string> thumbprintWhiteList)
        {
            X509Chain ch = new X509Chain
            {
                ChainPolicy =
                {
                    RevocationMode = X509RevocationMode.NoCheck,
                    RevocationFlag = X509RevocationFlag.ExcludeRoot,
                    VerificationFlags = X509VerificationFlags.AllowUnknownCertificateAuthority |
                        X509VerificationFlags.IgnoreWrongUsage,
                    VerificationTime = DateTime.Now,
                    UrlRetrievalTimeout = new TimeSpan(0, 0, 0)
                }
            };

            ch.ChainPolicy.ExtraStore.Add(rootCertificate);

            bool valid = ch.Build(certificateToValidate);
            if (!valid)
            {
                return CertificateValidationResult.ChainInvalid;
            }

            // Make sure that the chain contains the root certificate
            if (ch.ChainElements.Cast<X509ChainElement>().All(x => x.Certificate.Thumbprint != rootCertificate.Thumbprint))
            {
                return CertificateValidationResult.RootOrParentInvalid;
            }

            if (thumbprintWhiteList != null && !thumbprintWhiteList.Contains(certificateToValidate.Thumbprint))
            {
                return CertificateValidationResult.NotWhiteListed;
            }

            return CertificateValidationResult.Valid;
        }

        /// <inheritdoc cref="ParseClientCertificateInfo(string, string)" />
        public static ClientCertificateInfo ParseClientCertificateInfo(X509Certificate2 clientCertificate)
        {
            return Alrinor.Common.SmartRover.HandshakeHelper.ParseClientCertificateInfo(clientCertificate.Subject, clientCertificate.Thumbprint);
        }

        /// <summary>
        /// Parse details from client certificate.
        /// </summary>
        /// <param name="subject">Certificate subject string.</param>
        /// <param name="thumbprint">Certificate thumbprint.</param>
        /// <returns>Details parsed from the client certificate.</returns>
        public static ClientCertificateInfo ParseClientCertificateInfo(string subject, string thumbprint)
        {
            return new ClientCertificateInfo
            {
                ClientName = Alrinor.Common.SmartRover.HandshakeHelper.ParseSubject(subject, "CN").FirstOrDefault(),
                CompanyName = Alrinor.Common.SmartRover.HandshakeHelper.ParseSubject(subject, "O").FirstOrDefault(),
                ContactPersonName = Alrinor.Common.SmartRover.HandshakeHelper.ParseSubject(subject, "OU").FirstOrDefault(),
                ContactPersonEmailAddress = Alrinor.Common.SmartRover.HandshakeHelper.ParseSubject(subject, "E").FirstOrDefault(),
                Thumbprint = thumbprint
            };
        }

        /// <summary>
        /// Recursively parse the subject of a certificate for the values of a data item.
        /// </summary>
        /// <param name="data">String for parsing.</param>
        /// <param name="delimiter">Data item to look for when parsing.</param>
        /// <returns>A result set of parsed data. Empty if data is null.</returns>
        private static List<string> ParseSubject(string data, string delimiter)
        {
            var dataValues = new List<string>();

            if (data == null)
            {
                return dataValues;
            }

            if (!delimiter.EndsWith("="))
            {
                delimiter += "=";
            }

            int startIndex = data.IndexOf(delimiter, StringComparison.InvariantCulture);
            if (startIndex == -1)
            {
                return dataValues;
            }

            startIndex += delimiter.Length;

            int valueLength = data.IndexOf(',', startIndex) - startIndex;
            if (valueLength == 0)
            {
                return dataValues;
            }

            if (valueLength > 0)
            {
                dataValues.Add(data.Substring(startIndex, valueLength).Trim(CertificateSubjectTrimCharacters));
                List<string> parsedData = Alrinor.Common.SmartRover.HandshakeHelper.ParseSubject(data.Substring(startIndex + valueLength), delimiter);
                if (parsedData != null)
                {
                    dataValues.AddRange(parsedData);
                }
            }
            else
            {
                dataValues.Add(data.Substring(startIndex).Trim(CertificateSubjectTrimCharacters));
            }

            return dataValues;
        }

        /// <summary>
        /// Characters to trim when parsing certificate subject string.
        /// </summary>
        private static readonly char[] CertificateSubjectTrimCharacters = { ' ', '\"', '\'' };

        /// <summary>
        /// Encode signed nonce as proprietary PLEIGEN NMEA sentences.
        /// </summary>
        /// <param name="signedNonceHash">Signed nonce data to encode.</param>
        /// <returns>Proprietary NMEA sentences containing encoded data.</returns>
        public static string[] EncodeSignatureAsNmeaGen(byte[] signedNonceHash)
        {
            uint pleiSize = (uint)signedNonceHash.Length + Alrinor.Common.SmartRover.HandshakeHelper.PleiGenSmartRoverMessageHeaderSize;
            using (var mem = new MemoryStream())
            {
                mem.WritePleiGenHeader(Alrinor.Common.SmartRover.HandshakeHelper.PleiGenVersion, Alrinor.Common.SmartRover.HandshakeHelper.PleiGenSmartRoverMessageCode, pleiSize);
                mem.WritePleiGenSmartRoverHeader(Alrinor.Common.SmartRover.HandshakeHelper.PleiGenSmartRoverVersion, Alrinor.Common.SmartRover.HandshakeHelper.PleiGenSignedServerNonceSubMessageCode);
                mem.Write(signedNonceHash, 0, signedNonceHash.Length);
                mem.Seek(0, SeekOrigin.Begin);
                return Alrinor.Common.SmartRover.HandshakeHelper.EncodeBinaryAsPleiGen(mem);
            }
        }

        /// <summary>
        /// Encode binary data as proprietary PLEIGEN NMEA sentences.
        /// </summary>
        /// <param name="rawData">Data to encode.</param>
        /// <returns>Proprietary NMEA sentences containing encoded data.</returns>
        private static string[] EncodeBinaryAsPleiGen(Stream rawData)
        {
            var result = new List<string>();
            int tokenIndex = 0;
            StringBuilder currentToken = null;
            var buffer = new byte[2];
            int bytesRead;

            while ((bytesRead = rawData.Read(buffer, 0, buffer.Length)) > 0)
            {
                if (tokenIndex % 7 == 0)
                {
                    // Write previous message if required
                    if (currentToken != null)
                    {
                        result.Add(Alrinor.Common.SmartRover.HandshakeHelper.NmeaWithChecksum(currentToken.ToString()));
                    }

                    // Create a new message
                    currentToken = new StringBuilder();
                    currentToken.Append(string.Format("$PLEIGEN,{0:X4},", tokenIndex));
                }

                // If we have a single byte left over only use the LSB, and discard the rest
                if (bytesRead == 1)
                {
                    buffer[1] = 0;
                }

                ushort value = BitConverter.ToUInt16(buffer, 0);
                currentToken.Append(string.Format(",{0:X4}", value));

                tokenIndex++;
            }

            // If a token is pending and has not been written
            if (currentToken != null)
            {
                result.Add(Alrinor.Common.SmartRover.HandshakeHelper.NmeaWithChecksum(currentToken.ToString()));
            }

            return result.ToArray();
        }

        /// <summary>
        /// Create the NMEA message and calculate the checksum.
        /// </summary>
        /// <param name="nmea">NMEA sentence.</param>
        /// <returns>Complete NMEA sentence with checksum appended.</returns>
        private static string NmeaWithChecksum(string nmea)
        {
            int checksum = 0;

            // First character is the message indicator
            for (int i = 1; i < nmea.Length; i++)
            {
                checksum ^= nmea[i];
            }

            return nmea + "*" + checksum.ToString("X2");
        }

        /// <summary>
        /// Write a PleiGen message SmartRover header.
        /// </summary>
        /// <param name="stream">Stream to write header to.</param>
        /// <param name="version">Sub-message version.</param>
        /// <param name="messageCode">Sub-message code.</param>
        private static void WritePleiGenSmartRoverHeader(this Stream stream, byte version, byte messageCode)
        {
            // Ensure value doesn't overflow into upper half of byte. Limits values to 0-15
            stream.WriteByte((byte)(((version << 4) & 0xF0) | (messageCode & 0x0F)));
        }

        /// <summary>
        /// Write a PleiGen header.
        /// </summary>
        /// <param name="stream">Stream to write header to.</param>
        /// <param name="version">PleiGen message version.</param>
        /// <param name="messageCode">PleiGen message code.</param>
        /// <param name="dataLength">Message data length.</param>
        private static void WritePleiGenHeader(this Stream stream, byte version, byte messageCode, uint dataLength)
        {
            // Ensure value doesn't overflow into upper half of byte. Limits values to 0-15
            stream.WriteByte((byte)(((version << 4) & 0xF0) | (messageCode & 0x0F)));

            if (dataLength < 0xFE)
            {
                stream.WriteByte((byte)dataLength);
            }
            else if (dataLength <= ushort.MaxValue)
            {
                // length v1
                stream.WriteByte(0xFE);

                byte[] bytes = BitConverter.GetBytes((ushort)dataLength);
                stream.Write(bytes, 0, bytes.Length);
            }
            else
            {
                // length v2
                stream.WriteByte(0xFF);

                byte[] bytes = BitConverter.GetBytes(dataLength);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        public static RoverRejectInfo DecodeRoverRejectInfo(byte[] rtcmData)
        {
            // Use the first RTCM header in the data
            int startIndex = Array.IndexOf(rtcmData, Alrinor.Common.SmartRover.HandshakeHelper.Rtcm3Magic);
            if (startIndex == -1 || rtcmData.Length <= startIndex + Alrinor.Common.SmartRover.HandshakeHelper.Rtcm3HeaderLength)
            {
                return null;
            }

            var bitReader = new BitReader(rtcmData, startIndex + 1);

            byte _;
            if (!bitReader.Read(out _, 6))
            {
                return null;
            }

            ushort payloadLength;
            if (!bitReader.Read(out payloadLength, 10) || payloadLength > Alrinor.Common.SmartRover.HandshakeHelper.Rtcm3MaxLength)
            {
                return null;
            }

            if (payloadLength > rtcmData.Length - Alrinor.Common.SmartRover.HandshakeHelper.Rtcm3HeaderLength)
            {
                return null;
            }

            return Alrinor.Common.SmartRover.HandshakeHelper.DecodeRoverRejectInfo(bitReader);
        }

        private static readonly RoverRejectInfo NoRtcm4092NotificationMessageReceived = new RoverRejectInfo(RoverRejectReason.Unknown, "No RTCM 4092 notification message received");

        private static RoverRejectInfo DecodeRoverRejectInfo(BitReader bitReader)
        {
            ushort messageIdentifier;
            if (!bitReader.Read(out messageIdentifier, 12) || messageIdentifier != Alrinor.Common.SmartRover.HandshakeHelper.Alrinor4GMessageNumber)
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.NoRtcm4092NotificationMessageReceived;
            }

            byte dataProviderInformationIdentifier;
            if (!bitReader.Read(out dataProviderInformationIdentifier, 4) || dataProviderInformationIdentifier != Alrinor.Common.SmartRover.HandshakeHelper.Alrinor4GDataProviderInformationId)
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.NoRtcm4092NotificationMessageReceived;
            }

            byte notificationMessageIdentifier;
            if (!bitReader.Read(out notificationMessageIdentifier, 8) || notificationMessageIdentifier != Alrinor.Common.SmartRover.HandshakeHelper.Alrinor4GNotificationBlockId)
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.NoRtcm4092NotificationMessageReceived;
            }

            byte notificationMessageVersion;
            if (!bitReader.Read(out notificationMessageVersion, 4) || notificationMessageVersion != Alrinor.Common.SmartRover.HandshakeHelper.Alrinor4GNotificationVersion)
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.NoRtcm4092NotificationMessageReceived;
            }

            ushort deviceIdentification;
            if (!bitReader.Read(out deviceIdentification, 16))
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.NoRtcm4092NotificationMessageReceived;
            }

            ushort interactionReason;
            if (!bitReader.Read(out interactionReason, 12))
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.NoRtcm4092NotificationMessageReceived;
            }

            uint time;
            if (!bitReader.Read(out time, 30))
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.NoRtcm4092NotificationMessageReceived;
            }

            byte _; // reserved
            if (!bitReader.Read(out _, 3))
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.NoRtcm4092NotificationMessageReceived;
            }

            uint rejectReasonId;
            if (!bitReader.Read(out rejectReasonId, 17))
            {
                return Alrinor.Common.SmartRover.HandshakeHelper.NoRtcm4092NotificationMessageReceived;
            }

            RoverRejectReason rejectReason;
            if (Enum.IsDefined(typeof(RoverRejectReason), rejectReasonId))
            {
                rejectReason = (RoverRejectReason)rejectReasonId;
            }
            else
            {
                rejectReason = RoverRejectReason.Unknown;
            }

            // Option flag
            bool flag;
            if (!bitReader.Read(out flag, 1))
            {
                return new RoverRejectInfo(rejectReason, string.Empty);
            }

            ushort textLength;
            if (!bitReader.Read(out textLength, 11))
            {
                return new RoverRejectInfo(rejectReason, string.Empty);
            }

            char[] textChars = new char[textLength];
            for (int i = 0; i < textChars.Length; i++)
            {
                ushort textChar;
                if (!bitReader.Read(out textChar, 16))
                {
                    break;
                }

                textChars[i] = (char)textChar;
            }

            return new RoverRejectInfo(rejectReason, new string(textChars));
        }
    }
}
