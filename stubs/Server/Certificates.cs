using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Server
{
    /// <summary>
    /// The stand-in's certificates, made at each start: a certificate authority of its own, whose certificate is written
    /// to a PEM file that a run of the app trusts (README.md "Trusting the stand-in"), and for each listening socket a
    /// server certificate it issues for the loopback name and address the app connects to.
    /// </summary>
    public sealed class Certificates : IDisposable
    {
        private readonly RSA _authorityKey;
        private readonly X509Certificate2 _authority;

        public Certificates(string trustFile)
        {
            _authorityKey = RSA.Create(2048);
            var request = new CertificateRequest("CN=Server stand-in authority (local run)", _authorityKey,
                HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, true, 0, true));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(
                X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
            request.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(request.PublicKey, false));
            var now = DateTimeOffset.UtcNow;
            _authority = request.CreateSelfSigned(now.AddMinutes(-5), now.AddDays(30));

            TrustFile = Path.GetFullPath(trustFile);
            Directory.CreateDirectory(Path.GetDirectoryName(TrustFile)!);
            File.WriteAllText(TrustFile, _authority.ExportCertificatePem() + "\n");
        }

        /// <summary>The PEM file holding the authority's certificate.</summary>
        public string TrustFile { get; }

        /// <summary>A server certificate (with its key) for <paramref name="hostName"/> and <paramref name="address"/>.</summary>
        public X509Certificate2 Issue(string hostName, IPAddress address, string purpose)
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest($"CN={hostName}, OU={purpose}", key, HashAlgorithmName.SHA256,
                RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName(hostName);
            names.AddIpAddress(address);
            request.CertificateExtensions.Add(names.Build());
            request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, true));
            request.CertificateExtensions.Add(new X509KeyUsageExtension(
                X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
            request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(
                new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
            request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(_authority, true, false));

            var serial = RandomNumberGenerator.GetBytes(16);
            serial[0] &= 0x7f;
            using var issued = request.Create(_authority, _authority.NotBefore, _authority.NotAfter.AddMinutes(-1), serial);
            using var withKey = issued.CopyWithPrivateKey(key);
            // A certificate whose key lives only in memory cannot serve TLS on every platform; a PKCS#12 round trip
            // gives it a usable key.
            return X509CertificateLoader.LoadPkcs12(withKey.Export(X509ContentType.Pkcs12), null);
        }

        public void Dispose()
        {
            _authority.Dispose();
            _authorityKey.Dispose();
        }
    }
}
