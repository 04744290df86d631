/*
 * Holds the signed-in account and the per-product licence keys from its sign-in reply. The account
 * can be saved to, loaded from or removed from the launcher's user registry key, with the password
 * stored in encoded form.
 */
using System;
using System.Collections.Generic;

namespace zalvador.Util
{
    /// <summary>
    /// The signed-in account (mail address and password), kept under the launcher's HKCU key, and
    /// the licence keys that its sign-in reply carried.
    /// </summary>
    public class UserIdentity
    {
        private const string ID_VALUE = "Id";
        private const string PASSWORD_VALUE = "Password";
        private const byte PASSWORD_SEED = 17;

        private readonly Dictionary<string, string> _keys = new Dictionary<string, string>();

        /// <summary>
        /// Each read builds a new, invalid identity with an empty Id and password.
        /// </summary>
        public static UserIdentity Empty => new UserIdentity("", "");

        public string Id { get; }
        public string Password { get; }

        public bool IsValid => Id.IsValidEmail() && !string.IsNullOrEmpty(Password);

        /// <summary>
        /// True once a sign-in reply has handed over the account's licence keys.
        /// </summary>
        public bool IsUsingLoginLicenseKeys { get; private set; }

        public override string ToString() => Id;

        public UserIdentity(string id, string password)
        {
            // Null inputs become empty strings, so Id and Password are never null.
            Id = id ?? "";
            Password = password ?? "";
        }

        /// <summary>
        /// Reads "productId,key,productId,key,…"; a trailing odd item is ignored.
        /// </summary>
        public void ImportKeys(string keys)
        {
            // For example, "P1, K1 ,P2" stores P1→K1 and drops P2, and a repeated product keeps
            // its last key.
            string[] sp = (keys ?? "").Split(',');
            for (int i = 0; i + 1 < sp.Length; i += 2)
            {
                _keys[sp[i].Trim()] = sp[i + 1].Trim();
            }
            // Set even when the text held no pairs.
            IsUsingLoginLicenseKeys = true;
        }

        /// <summary>
        /// An unknown or null product Id gives an empty key.
        /// </summary>
        public string GetLicenseKey(string productId) =>
            productId != null && _keys.TryGetValue(productId, out var key) ? key : "";

        public static UserIdentity LoadFromRegistry()
        {
            using (var key = GlobalValues.OpenUserRegistryKey(GlobalValues.LAUNCHER_REGKEY))
            {
                // A missing key or value reads as null and becomes an empty field, so with nothing
                // stored the loaded identity is invalid.
                var id = key?.GetValue(ID_VALUE) as string;
                var password = key?.GetValue(PASSWORD_VALUE) as string;
                return new UserIdentity(id, string.IsNullOrEmpty(password) ? "" : password.FromStoredString());
            }
        }

        public void SaveToRegistry()
        {
            using (var key = GlobalValues.OpenUserRegistryKey(GlobalValues.LAUNCHER_REGKEY))
            {
                key.SetValue(ID_VALUE, Id);
                // ToStoredString with PASSWORD_SEED pairs with FromStoredString on load.
                key.SetValue(PASSWORD_VALUE, Password.ToStoredString(PASSWORD_SEED));
            }
        }

        public static void CleanRegistry()
        {
            using (var key = GlobalValues.OpenUserRegistryKey(GlobalValues.LAUNCHER_REGKEY))
            {
                // Passing false means a value that is already missing is not an error.
                key.DeleteValue(ID_VALUE, false);
                key.DeleteValue(PASSWORD_VALUE, false);
            }
        }
    }
}
