/*
 * Sends one form post per service call. Each public method names a PHP endpoint and fills the
 * request fields through a callback, and PostAsync posts the request and returns the PhpResult
 * from Post. Licence calls add AddMacAddress next to the product, key and account Id. Registration
 * and profile update share AddProfile, so both send the same profile fields.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace zalvador.Util
{
    /// <summary>
    /// The publisher's account and licence web service, one form post per question. Replies are
    /// "code text", and a code of 0 or below is a success.
    /// </summary>
    public static class ProtectServer
    {
        /// <summary>
        /// Cast to int for the input_gender field, so these numbers are what the service receives.
        /// </summary>
        public enum Gender
        {
            Male = 0,
            Female = 1,
            Other = 2,
        }

        private static async Task<PhpResult> PostAsync(string php, CancellationToken ct, Action<PhpRequest> fill)
        {
            using (var req = new PhpRequest(php))
            {
                // The callback adds fields before posting, and the await stays inside the using
                // block so the request is disposed only after the reply arrives.
                fill(req);
                return await req.Post(ct);
            }
        }

        private static void AddProfile(PhpRequest req, string firstName, string lastName, string firstNameKana, string lastNameKana, string dob, Gender gender, string postalCode, string address, bool mailMagazine)
        {
            // Missing profile strings are sent as empty fields rather than left out, so every
            // profile field is always posted.
            req.Add("input_first_name", firstName ?? "");
            req.Add("input_last_name", lastName ?? "");
            req.Add("input_first_name_kana", firstNameKana ?? "");
            req.Add("input_last_name_kana", lastNameKana ?? "");
            req.Add("input_birth", dob ?? "");
            req.Add("input_gender", ((int)gender).ToString());
            req.Add("input_zip_code", postalCode ?? "");
            req.Add("input_address", address ?? "");
            // The flag is sent as "1" or "0".
            req.Add("input_mail_magazine", mailMagazine ? "1" : "0");
        }

        /// <summary>
        /// Code -2 carries the account's licence keys as "productId,key,…".
        /// </summary>
        public static Task<PhpResult> VerifyLogin(string id, string password, CancellationToken ct) =>
            PostAsync("login.php", ct, r => { r.AddId(id); r.AddPassword(password); });

        /// <summary>
        /// Checks a product key for this account, sending the same four fields as activation and
        /// return.
        /// </summary>
        public static Task<PhpResult> VerifyLicense(string productId, string licenseKey, string id, CancellationToken ct) =>
            PostAsync("license_verify.php", ct, r => { r.AddProductId(productId); r.AddLicenseKey(licenseKey); r.AddId(id); r.AddMacAddress(); });

        public static Task<PhpResult> ActivateLicense(string productId, string licenseKey, string id, CancellationToken ct) =>
            PostAsync("license_activate.php", ct, r => { r.AddProductId(productId); r.AddLicenseKey(licenseKey); r.AddId(id); r.AddMacAddress(); });

        /// <summary>
        /// Gives a licence back, sending the same fields as activation.
        /// </summary>
        public static Task<PhpResult> ReturnLicense(string productId, string licenseKey, string id, CancellationToken ct) =>
            PostAsync("license_return.php", ct, r => { r.AddProductId(productId); r.AddLicenseKey(licenseKey); r.AddId(id); r.AddMacAddress(); });

        /// <summary>
        /// Valid when the product is free.
        /// </summary>
        public static Task<PhpResult> VerifyProductFree(string productId, CancellationToken ct) =>
            PostAsync("product_free.php", ct, r => r.AddProductId(productId));

        public static Task<PhpResult> RequestFreeProductAccountRegistration(string id, string productId, CancellationToken ct) =>
            PostAsync("free_product_account.php", ct, r => { r.AddId(id); r.AddProductId(productId); });

        /// <summary>
        /// These three lookups send only the product Id.
        /// </summary>
        public static Task<PhpResult> GetQuestionnairePageUrl(string productId, CancellationToken ct) =>
            PostAsync("questionnaire_url.php", ct, r => r.AddProductId(productId));

        public static Task<PhpResult> GetDlcPurchasePageUrl(string productId, CancellationToken ct) =>
            PostAsync("dlc_purchase_url.php", ct, r => r.AddProductId(productId));

        public static Task<PhpResult> GetProductPageUrl(string productId, CancellationToken ct) =>
            PostAsync("product_url.php", ct, r => r.AddProductId(productId));

        /// <summary>
        /// Valid replies carry "name,state,name,state,…".
        /// </summary>
        public static Task<PhpResult> GetDlcInfo(string productId, string id, CancellationToken ct) =>
            PostAsync("dlc_info.php", ct, r => { r.AddProductId(productId); r.AddId(id); });

        /// <summary>
        /// Registers a DLC key for the account; no product Id is sent.
        /// </summary>
        public static Task<PhpResult> RegistrationDLC(string licenseKey, string id, CancellationToken ct) =>
            PostAsync("dlc_registration.php", ct, r => { r.AddLicenseKey(licenseKey); r.AddId(id); r.AddMacAddress(); });

        /// <summary>
        /// The current password goes in the ordinary password field and the new one in
        /// input_new_password.
        /// </summary>
        public static Task<PhpResult> RequestPasswordChange(string id, string oldPassword, string newPassword, CancellationToken ct) =>
            PostAsync("password_change.php", ct, r => { r.AddId(id); r.AddPassword(oldPassword); r.Add("input_new_password", newPassword); });

        /// <summary>
        /// Mails a code to the address, and RequestPasswordReset must send that code back as
        /// mailCode.
        /// </summary>
        public static Task<PhpResult> RequestSendPasswordResetEmail(string mailAddress, CancellationToken ct) =>
            PostAsync("password_reset_mail.php", ct, r => r.AddMailAddress(mailAddress));

        public static Task<PhpResult> RequestPasswordReset(string mailAddress, string newPassword, string mailCode, CancellationToken ct) =>
            PostAsync("password_reset.php", ct, r => { r.AddMailAddress(mailAddress); r.Add("input_new_password", newPassword); r.AddMailCode(mailCode); });

        /// <summary>
        /// Mails a code to the address, and RequestAccountRegistration must send that code back as
        /// mailCode.
        /// </summary>
        public static Task<PhpResult> SendConfirmationMail(string mailAddress, CancellationToken ct) =>
            PostAsync("confirmation_mail.php", ct, r => r.AddMailAddress(mailAddress));

        public static Task<PhpResult> RequestAccountRegistration(string mailAddress, string mailCode, string password, string firstName, string lastName, string firstNameKana, string lastNameKana, string dob, Gender gender, string postalCode, string address, bool mailMagazine, CancellationToken ct) =>
            PostAsync("account_registration.php", ct, r =>
            {
                // The mail address and code go first, then the password, then the shared profile
                // fields.
                r.AddMailAddress(mailAddress);
                r.AddMailCode(mailCode);
                r.AddPassword(password);
                AddProfile(r, firstName, lastName, firstNameKana, lastNameKana, dob, gender, postalCode, address, mailMagazine);
            });

        /// <summary>
        /// Valid replies carry "last_name,…,first_name,…,…,gender,N,mail_magazine,N".
        /// </summary>
        public static Task<PhpResult> RequestAccountInfoGet(string id, CancellationToken ct) =>
            PostAsync("account_info_get.php", ct, r => r.AddId(id));

        public static Task<PhpResult> RequestAccountUpdate(string id, string firstName, string lastName, string firstNameKana, string lastNameKana, string dob, Gender gender, string postalCode, string address, bool mailMagazine, CancellationToken ct) =>
            PostAsync("account_update.php", ct, r =>
            {
                // An update identifies the account by Id and sends no password.
                r.AddId(id);
                AddProfile(r, firstName, lastName, firstNameKana, lastNameKana, dob, gender, postalCode, address, mailMagazine);
            });
    }
}
