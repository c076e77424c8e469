// Stand-in for the SmartluxSimpleLc licence library, which no registry serves. Written from the
// calls in Form1 only. No key can be verified here: every key is refused, so the licence check
// stays in force. The licence server is not reached: the revocation list fetch answers null and
// sends nothing.
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;

namespace SmartluxSimpleLc;

public class License
{
    private License(string key, string type)
    {
        Key = key;
        Type = type;
    }

    /// <summary>
    /// The public key that would check a key's signature.
    /// </summary>
    public static string SigningPublicKeyPem { get; set; } = string.Empty;

    public string Key { get; }
    public string Type { get; }

    public override string ToString() => Key;

    /// <summary>
    /// The date part of a key, written yyyyMMdd.
    /// </summary>
    public static DateTime ParseDate(string date) =>
        DateTime.ParseExact(date, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

    /// <summary>
    /// Holds the providers of the key material. They are kept as they are and never called here.
    /// </summary>
    public class PkLongArray(params Func<List<long>, long[]>[] providers)
    {
        public IReadOnlyList<Func<List<long>, long[]>> Providers { get; } = providers;

        public static PkLongArray operator +(PkLongArray a, PkLongArray b) => new([.. a.Providers, .. b.Providers]);
    }
}

/// <summary>
/// The licences of the program, bound to the License tab's list box.
/// </summary>
public class LicenseList(DateTime releaseDate, License.PkLongArray keys, Func<string, string[], (bool Valid, string Message)> validator)
    : BindingList<License>
{
    /// <summary>
    /// No key can be verified by this stand-in, so every key is refused.
    /// </summary>
    public void AddFromKey(string key) =>
        throw new InvalidOperationException(string.IsNullOrWhiteSpace(key)
            ? "Please enter a license key."
            : "The license key could not be verified.");

    /// <summary>
    /// Adds the stored keys; the first that fails stops with its exception.
    /// </summary>
    public void FromKeyArray(string[]? keyArray)
    {
        foreach (string key in keyArray ?? [])
            AddFromKey(key);
    }

    public string[] ToKeyArray() => this.Select(license => license.Key).ToArray();

    public bool IsLicensed(string type) => this.Any(license => license.Type == type);
}

public enum LicenseOperation
{
    Add,
    Remove
}

public class LicenseKeyOperation(LicenseOperation operation, string licenseKey, License? selectedLicense) : EventArgs
{
    public LicenseOperation Operation { get; } = operation;
    public string LicenseKey { get; } = licenseKey;
    public License? SelectedLicense { get; } = selectedLicense;
}

/// <summary>
/// A key box with Add and Remove buttons above the list of licences.
/// </summary>
public class LicenseUserControl : UserControl
{
    private readonly TextBox keyTextBox = new() { Dock = DockStyle.Top };
    public ListBox LicenseListBox { get; } = new() { Dock = DockStyle.Fill };

    public event EventHandler<LicenseKeyOperation>? OnLicenseOperation;

    public LicenseUserControl()
    {
        Button addButton = new() { Text = "Add", Dock = DockStyle.Left };
        Button removeButton = new() { Text = "Remove", Dock = DockStyle.Left };
        addButton.Click += (s, e) => Raise(LicenseOperation.Add);
        removeButton.Click += (s, e) => Raise(LicenseOperation.Remove);
        Panel buttons = new() { Dock = DockStyle.Top, Height = 30 };
        buttons.Controls.AddRange([removeButton, addButton]);
        Controls.AddRange([LicenseListBox, buttons, keyTextBox]);
    }

    private void Raise(LicenseOperation operation) =>
        OnLicenseOperation?.Invoke(this, new LicenseKeyOperation(operation, keyTextBox.Text, LicenseListBox.SelectedItem as License));
}

/// <summary>
/// A list of revoked keys, kept in the KEYS2 setting.
/// </summary>
public class RevokedLicenses
{
    public RevokedLicense[]? licenseArray;
}

public class RevokedLicense
{
    public string key = string.Empty;
    /// <summary>
    /// SHA-256 of a revoked key, as hexadecimal.
    /// </summary>
    public string hash = string.Empty;
    public RevokedReason reason;
}

public enum RevokedReason
{
    Unknown,
    Refunded,
    Leaked,
    Replaced
}

public static class Utils
{
    /// <summary>
    /// Stands in for the licence server: it sends nothing and has no list to give.
    /// </summary>
    public static Task<RevokedLicenses?> GetRevokedLicensesSignedAsync(string url, string publicKeyPem, int timeout, int delay, long id) =>
        Task.FromResult<RevokedLicenses?>(null);

    /// <summary>
    /// A key is revoked when it equals the revoked key or its SHA-256 equals the hash.
    /// </summary>
    public static bool IsRevoked(string key, string revokedKey, string hash)
    {
        if (revokedKey.Length > 0 && key == revokedKey) return true;
        using SHA256 sha = SHA256.Create();
        string keyHash = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(key))).Replace("-", string.Empty);
        return hash.Length > 0 && keyHash.Equals(hash, StringComparison.OrdinalIgnoreCase);
    }

    public static string RevokedReasonAsString(RevokedReason reason) => reason switch
    {
        RevokedReason.Refunded => "This license key was revoked after a refund.",
        RevokedReason.Leaked => "This license key was revoked because it was published.",
        RevokedReason.Replaced => "This license key was replaced by a new one.",
        _ => "This license key was revoked."
    };
}
