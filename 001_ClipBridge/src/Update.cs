/*
 * Checks a downloaded update manifest and decides whether a release is newer. Verify caps the
 * input size and checks an ECDSA P-256 SHA-256 signature over the decoded payload. Only then does
 * it deserialize that payload, require schema 1 and validate every platform entry, so a single bad
 * entry rejects the whole manifest. IsNewer compares the three-part version first and uses the
 * build number only to break a tie.
 */
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace ClipBridge;

internal sealed record AppRelease(string Version, int Build, string Url, long Size, string Sha256)
{
    internal void Validate()
    {
        ParseVersion(Version);
        // Accepts builds from 1 upward and sizes from 1 byte to 512 MiB. The SHA-256 must be 64
        // lowercase hex characters, and the URL must be a .zip file name under one fixed HTTPS
        // download path.
        if (Build < 1 || Size is < 1 or > 536870912
            || !Regex.IsMatch(Sha256, "\\A[a-f0-9]{64}\\z")
            || !Regex.IsMatch(Url, "\\Ahttps://clipbridge\\.example/downloads/[A-Za-z0-9._-]+\\.zip\\z"))
            throw new InvalidOperationException("Invalid update metadata.");
    }

    internal bool IsNewer(string version, int build)
    {
        int order = ParseVersion(Version).CompareTo(ParseVersion(version));
        // Release 1.10.0 build 1 beats installed 1.9.0 build 7 because Version compares each part
        // as a number. Release 1.2.0 build 5 beats 1.2.0 build 4 on the build alone.
        return order > 0 || (order == 0 && Build > build);
    }

    private static Version ParseVersion(string text) => Regex.IsMatch(text, "\\A(0|[1-9][0-9]*)\\.(0|[1-9][0-9]*)\\.(0|[1-9][0-9]*)\\z")
        ? System.Version.Parse(text) : throw new InvalidOperationException("Invalid update version.");
}

internal sealed record UpdateManifest(int Schema, Dictionary<string, AppRelease> Platforms)
{
    // ECDSA P-256 key in SubjectPublicKeyInfo DER.
    internal const string PublicKeyDER = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAE3PncSB7/laOP9SQndkp/qf1Tx5byZkOnoP7KcmxB1nF2zqcVef3InLSwkjBXc2HLgaACUBT0NXgG7Q70S84H2Q==";
    private static readonly JsonSerializerOptions Json = new() { PropertyNameCaseInsensitive = true };
    private sealed record Envelope(string Payload, string Signature);

    internal static UpdateManifest Verify(byte[] data, string key = PublicKeyDER)
    {
        // The 64 KiB limit is enforced before any JSON parsing or base64 decoding.
        if (data.Length > 65536) throw new InvalidOperationException("Release metadata too large.");
        Envelope envelope = JsonSerializer.Deserialize<Envelope>(data, Json) ?? throw new InvalidOperationException("Missing metadata.");
        byte[] payload = Convert.FromBase64String(envelope.Payload);
        using ECDsa ec = ECDsa.Create();
        ec.ImportSubjectPublicKeyInfo(Convert.FromBase64String(key), out _);
        if (!ec.VerifyData(payload, Convert.FromBase64String(envelope.Signature), HashAlgorithmName.SHA256, DSASignatureFormat.Rfc3279DerSequence))
            throw new InvalidOperationException("Invalid release signature.");
        UpdateManifest manifest = JsonSerializer.Deserialize<UpdateManifest>(payload, Json) ?? throw new InvalidOperationException("Missing release.");
        if (manifest.Schema != 1 || manifest.Platforms == null)
            throw new InvalidOperationException("Unsupported release schema.");
        foreach (AppRelease release in manifest.Platforms.Values) release.Validate();
        return manifest;
    }
}
