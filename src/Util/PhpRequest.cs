using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Net;

namespace zalvador.Util {
    /// <summary>
    /// Usage:
    /// using (var ret = new PhpRequest("test.php?test=1234")) {    // construction and configuration
    ///    ret.AddMailAddress(mailAddress);
    ///    ret.AddLicenseKey(licenseKey);
    ///    await ret.Post(ct);                 // execute 
    ///    if (ret.Result.IsValid) { ..
    /// }
    /// </summary>
    public class PhpRequest : IDisposable {
        const string MAC_ADDR_PARM = "input_mac_address";

        HttpClient      _hc;
        readonly string _phpPathFileName;
        readonly Dictionary<string, string> _dic;

        /// <summary>
        /// Return post response text or error message.
        /// </summary>
        public override string ToString() =>
            Result?.ToString() ?? "";

        /// <summary>
        /// Base url
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// If null, the local physical address is used, or failing that the address of the interface that reaches Url.
        /// </summary>
        public string MacAddress { get; set; }

        public Func<string, bool> Validator { get; set; }

        /// <summary>
        /// Return result will be stored here after the Post() is completed. IsValid=true if response is good.
        /// </summary>
        public PhpResult Result { get; private set; }


        /// <param name="phpPathFileName">special php file/path. Base Url is not included.</param>
        /// <param name="validator">validate response text Func[string,bool] is valid</param>
        public PhpRequest(string phpPathFileName, Func<string, bool> validator = null) {
            _phpPathFileName = phpPathFileName;
            _hc = new HttpClient();
            Url = GlobalValues.ZalvadorConnectUrl;
            _dic = new Dictionary<string, string>();
            Validator = validator;
            Clear();
        }

        public void Add(string key, string value) =>
            _dic.Add(key, value);

        public void AddMacAddress() =>
            Add(MAC_ADDR_PARM, "");

        public void AddId(string value) =>
            Add("input_mail", value);

        public void AddPassword(string value) =>
            Add("input_password", value);

        public void AddProductId(string value) =>
            Add("input_product_id", value);

        public void AddLicenseKey(string value) =>
            Add("input_license_key", value);

        public void AddMailAddress(string value) =>
            Add("input_mail", value);

        public void AddMailCode(string value) =>
            Add("input_mail_code", value);

        public void Clear() {
            Result = new PhpResult();
            _dic.Clear();
        }

        public async Task<PhpResult> Post(CancellationToken ct) {
            Result = new PhpResult();
            // When Url is null the request goes to a fixed fallback base.
            var newUrl = m.NetCombine(Url ?? "_jid-!~Q_^y_^uKM[GqGROn ", _phpPathFileName);
            try {
                // The MAC value is only filled in if AddMacAddress() put the key in; the order is
                // explicit MacAddress, then any up adapter, then the adapter that routes to Url,
                // then empty.
                if (_dic.ContainsKey(MAC_ADDR_PARM))
                    _dic[MAC_ADDR_PARM] = MacAddress ?? GetLocalPhysicalAddress() ?? GetCurrentMac(Url) ?? "";
                var content = new FormUrlEncodedContent(_dic);
                var resp = await _hc.PostAsync(newUrl, content, ct);
                var s = await resp.Content.ReadAsStringAsync();
                // Non-success HTTP statuses are not checked; the body is parsed whatever the
                // status, so the code in the text decides validity.
                Result.Parse(s);
            } catch (Exception e) {
                // Any failure, including cancellation, is stored rather than thrown; Result keeps
                // IsValid false and Response then shows the exception message.
                Result.Exception = e;
            }
            return Result;
        }

        #region Etc

        public void Dispose() {
            _hc?.Dispose();
            _hc = null;
        }

        public static string GetLocalPhysicalAddress() {
            string macAddress = null;

            // Every qualifying adapter overwrites the previous one, so the last up, non-loopback
            // adapter in enumeration order wins; null when none qualify.
            foreach (var adapter in NetworkInterface.GetAllNetworkInterfaces()) {
                if (adapter.OperationalStatus != OperationalStatus.Up
                    || adapter.NetworkInterfaceType == NetworkInterfaceType.Unknown
                    || adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                macAddress = adapter.GetPhysicalAddress().ToString(); //get your ethernet MAC ID
            }
            return macAddress;
        }

        static string GetCurrentMac(string allowedUrl) {
            using (var conn = new TcpClient()) {
                var url = new Uri(allowedUrl);
                // Takes the first resolved address only, so the local endpoint reflects the route
                // to that one address.
                var ip = Dns.GetHostAddresses(url.Host)[0];
                conn.Client.Connect(ip, url.Port);
                while (!conn.Connected) {
                    System.Threading.Thread.Sleep(500);
                }

                var localAddress = ((System.Net.IPEndPoint)conn.Client.LocalEndPoint).Address;
                // Normalised to IPv4 so it can equal the adapter addresses, which are normalised
                // the same way below.
                if (localAddress.IsIPv4MappedToIPv6) localAddress = localAddress.MapToIPv4();

                conn.Client.Disconnect(false); conn.Close();

                var netIfaces = NetworkInterface.GetAllNetworkInterfaces();
                if (netIfaces == null || netIfaces.Length == 0) return null;

                foreach (var netIface in netIfaces) {
                    var ipProps = netIface.GetIPProperties();
                    if (ipProps == null) continue;
                    var unicastAddresses = ipProps.UnicastAddresses;
                    if (unicastAddresses == null || unicastAddresses.Count < 1) continue;
                    for (var ifaceAddressIndex = 0; ifaceAddressIndex < unicastAddresses.Count; ifaceAddressIndex++) {
                        var unicastAddress = unicastAddresses[ifaceAddressIndex];
                        if (unicastAddress?.Address == null) continue;

                        var ifaceAddress = unicastAddress.Address;
                        if (ifaceAddress.IsIPv4MappedToIPv6) ifaceAddress = ifaceAddress.MapToIPv4();
                        // Matching the socket's local address picks the adapter the OS actually
                        // used to reach the host.
                        if (!ifaceAddress.Equals(localAddress)) continue;

                        return netIface.GetPhysicalAddress().ToString();
                    }
                }
            }
            return null;
        }
        #endregion Etc
    }

    public class PhpResult {
        public override string ToString() =>
            $"{(IsValid ? "Ok" : "Fail")} [{ResponseCode}] {RawHtml}";

        /// <summary>
        /// For presentation in a message box. if valid display collected response text.
        /// If invalid display the response code and the response.
        /// If html is empty, the user will see the error code will blank html. no reason to suspect that won't be caught upstream.
        /// </summary>
        public string ToMessageBox() =>
            IsValid ? Response : $"[{ResponseCode}] {Response}";

        /// <summary>
        /// The first number in the response; int.MaxValue when there is none
        /// </summary>
        public int ResponseCode { get; set; }

        /// <summary>
        /// Not IsValid means that either post failed or validation failed
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Return exception or null. Exception overrides html response.
        /// </summary>
        public Exception Exception { get; set; }


        /// <summary>
        /// Return exception message or html response.
        /// </summary>
        public string Response => Exception?.Message ?? Html;

        /// <summary>
        /// Response html as received
        /// </summary>
        public string RawHtml { get; set; } = "";

        /// <summary>
        /// Response html. might be trimmed
        /// </summary>
        public string Html { get; set; } = "";

        /// <summary>
        /// Set html, <see cref="ResponseCode"/> will be parsed from it and Html will be trimmed down.
        /// Set optional validator to help how we determine if the remote request is accepted.
        /// </summary>
        public void Parse(string html, PhpResultValidatorHandler validator = null) {
            // A null body is treated as empty, which parses to no code and so is invalid.
            RawHtml = html ?? "";
            Html = RawHtml;
            // int.MaxValue marks "no code found"; it is positive, so it fails the ResponseCode <=
            // 0 check.
            ResponseCode = int.MaxValue;
            if (int.TryParse(Html, out var response)) {
                ResponseCode = response;
                Html = "";
            } else {
                // Splits on the first space only, e.g. "3 bad key" gives code 3 and Html "bad
                // key".
                var parts = Html.Split(new[] { ' ' }, 2);
                if (parts.Length == 1) {
                    if (int.TryParse(Html, out response)) {
                        ResponseCode = response;
                        Html = "";
                    }
                } else if (int.TryParse(parts[0], out response)) {
                    ResponseCode = response;
                    Html = parts[1];
                }
            }
            // Zero or negative codes are accepted; a positive code passes only if the validator
            // returns true. The Validator property is not passed here, only this method's
            // argument.
            IsValid = ResponseCode <= 0 || validator?.Invoke(this) == true;
        }
    }
}
