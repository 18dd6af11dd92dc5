// Stand-in timestamp authority: answers RFC 3161 queries with BouncyCastle's response generator, over a key and certificate that it makes at start-up.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cmp;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.X509;

namespace DConvert.Services
{
    public class TimestampAuthority
    {
        readonly TimeStampTokenGenerator tokens;
        long serial = DateTime.UtcNow.Ticks;

        /// <summary>
        /// The token's policy is the one the query asks for, else the setting TsaPolicyId.
        /// </summary>
        public TimestampAuthority()
        {
            // The key and certificate are new on every start and the certificate signs itself, so
            // a token checks out only against this run's certificate, which a client has to trust
            // on its own.
            X509Certificate certificate = ProtocolSigner.SelfSigned("CN=DConvert stand-in timestamp authority, O=DConvert stand-ins", out AsymmetricCipherKeyPair keys,
                (X509Extensions.KeyUsage, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation)),
                (X509Extensions.ExtendedKeyUsage, new ExtendedKeyUsage(KeyPurposeID.id_kp_timeStamping)));

            tokens = new TimeStampTokenGenerator(keys.Private, certificate, TspAlgorithms.Sha256, StandInServices.Setting("TsaPolicyId"));
            tokens.SetCertificates(CollectionUtilities.CreateStore(new[] { certificate }));
        }

        /// <summary>
        /// A POST of application/timestamp-query gets application/timestamp-reply. A request with a Basic login must
        /// carry the login of the settings TsaLogin and TsaPassword; one without a login is served too.
        /// </summary>
        public void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            if (request.HttpMethod != "POST" || !string.Equals(request.ContentType, "application/timestamp-query", StringComparison.OrdinalIgnoreCase))
            {
                Text(context.Response, 400, "POST an application/timestamp-query.");
                return;
            }
            string authorization = request.Headers["Authorization"];
            // A request with no Authorization header is served. Any other header must equal the
            // Basic value built from the settings character for character, so one that differs
            // only in case or spacing gets 401.
            if (authorization != null && authorization != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(StandInServices.Setting("TsaLogin") + ":" + StandInServices.Setting("TsaPassword"))))
            {
                Text(context.Response, 401, "Wrong login.");
                return;
            }
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);

            var responses = new TimeStampResponseGenerator(tokens, TspAlgorithms.Allowed);
            TimeStampResponse response;
            try
            {
                response = responses.Generate(new TimeStampRequest(body.ToArray()), BigInteger.ValueOf(Interlocked.Increment(ref serial)), DateTime.UtcNow);
            }
            catch (IOException e)
            {
                response = responses.GenerateFailResponse(PkiStatus.Rejection, PkiFailureInfo.BadDataFormat, "The query cannot be read: " + e.Message);
            }
            byte[] reply = response.GetEncoded();
            context.Response.ContentType = "application/timestamp-reply";
            context.Response.OutputStream.Write(reply, 0, reply.Length);
        }

        /// <summary>
        /// CAdES-T: the CMS signature with a token of this authority over each signer's signature value in the signer's
        /// unsigned attribute id-aa-signatureTimeStampToken.
        /// </summary>
        public byte[] TimeStampSignatures(byte[] cms)
        {
            var signed = new CmsSignedData(cms);
            var signers = signed.GetSignerInfos().GetSigners().Select(signer =>
            {
                var query = new TimeStampRequestGenerator();
                query.SetCertReq(true);
                TimeStampToken token = tokens.Generate(query.Generate(TspAlgorithms.Sha256, DigestUtilities.CalculateDigest("SHA-256", signer.GetSignature())),
                    BigInteger.ValueOf(Interlocked.Increment(ref serial)), DateTime.UtcNow);
                var unsigned = signer.UnsignedAttributes ?? new Org.BouncyCastle.Asn1.Cms.AttributeTable(new Asn1EncodableVector());
                return SignerInformation.ReplaceUnsignedAttributes(signer, unsigned.Add(PkcsObjectIdentifiers.IdAASignatureTimeStampToken, token.ToCmsSignedData().ContentInfo));
            });
            return CmsSignedData.ReplaceSigners(signed, new SignerInformationStore(signers.ToList())).GetEncoded();
        }

        public static void Text(HttpListenerResponse response, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            response.StatusCode = status;
            response.ContentType = "text/plain; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
