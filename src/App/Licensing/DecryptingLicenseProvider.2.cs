namespace App.Licensing {
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    internal partial class DecryptingLicenseProvider : LicenseProvider {
        internal partial class LicenseData {
            internal bool TryLoad(string text, byte[] key, byte[] iv) {
                byte[] cipher = Convert.FromBase64String(text);
                System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
                rijndael.Mode = System.Security.Cryptography.CipherMode.CBC;
                System.Security.Cryptography.ICryptoTransform decryptor = rijndael.CreateDecryptor(key, iv);
                System.IO.MemoryStream output = new System.IO.MemoryStream();
                System.Security.Cryptography.CryptoStream crypto = new System.Security.Cryptography.CryptoStream(output, decryptor, System.Security.Cryptography.CryptoStreamMode.Write);
                crypto.Write(cipher, 0, cipher.Length);
                crypto.FlushFinalBlock();
                byte[] plain = output.ToArray();
                output.Close();
                crypto.Close();
                text = System.Text.Encoding.Unicode.GetString(plain, 0, plain.Length);
                try {
                    string[] parts = text.Split('|');
                    for (int index = 0; index < parts.Length / 2; index++)
                        if (parts[index * 2] == LicenseKeys.Literal25)
                            MaxUsers = ParseInt(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseKeys.Literal26)
                            Attempts = ParseInt(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseKeys.Literal27)
                            TrialDays = ParseInt(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseKeys.Literal28)
                            Level = ParseInt(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseKeys.Literal29)
                            Checksum = ParseULong(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseKeys.Literal30)
                            FirstUseDate = ParseDate(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseKeys.Literal31)
                            EndDate = ParseDate(parts[index * 2 + 1]);
                        else if (parts[index * 2] == LicenseKeys.Literal32)
                            Note = parts[index * 2 + 1];
                } catch {
                    return false;
                }
                return true;
            }

            internal bool IsPlaceholder(string value) {
                if (value == "YnfJO85j6") return true;
                return false;
            }

            internal int ParseInt(string value) {
                return Convert.ToInt32(value);
            }

            internal ulong ParseULong(string value) {
                return Convert.ToUInt64(value);
            }

            internal DateTime ParseDate(string value) {
                string year = value.Substring(0, 4);
                string month = value.Substring(4, 2);
                string day = value.Substring(6, 2);
                return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            }

            internal string Encrypt(byte[] key, byte[] iv) {
                buffer = "";
                AppendField(LicenseKeys.Literal25);
                AppendValue(MaxUsers);
                AppendField(LicenseKeys.Literal26);
                AppendValue(Attempts);
                AppendField(LicenseKeys.Literal27);
                AppendValue(TrialDays);
                AppendField(LicenseKeys.Literal28);
                AppendValue(Level);
                AppendField(LicenseKeys.Literal29);
                AppendValue(Checksum);
                AppendField(LicenseKeys.Literal30);
                AppendValue(FirstUseDate);
                AppendField(LicenseKeys.Literal31);
                AppendValue(EndDate);
                AppendField(LicenseKeys.Literal32);
                AppendValue(Note);
                byte[] plain = System.Text.Encoding.Unicode.GetBytes(buffer);
                System.Security.Cryptography.RijndaelManaged rijndael = new System.Security.Cryptography.RijndaelManaged();
                rijndael.Mode = System.Security.Cryptography.CipherMode.CBC;
                System.Security.Cryptography.ICryptoTransform encryptor = rijndael.CreateEncryptor(key, iv);
                System.IO.MemoryStream output = new System.IO.MemoryStream();
                System.Security.Cryptography.CryptoStream crypto = new System.Security.Cryptography.CryptoStream(output, encryptor, System.Security.Cryptography.CryptoStreamMode.Write);
                crypto.Write(plain, 0, plain.Length);
                crypto.FlushFinalBlock();
                byte[] cipher = output.ToArray();
                output.Close();
                crypto.Close();
                buffer = Convert.ToBase64String(cipher);
                return buffer;
            }

            internal void AppendField(string name) {
                if (buffer.Length > 0) buffer += "|";
                buffer += name;
            }

            internal void AppendValue(object value) {
                buffer += "|";
                if (value is int) {
                    buffer += ((int)value).ToString();
                    return;
                }
                if (value is DateTime) {
                    buffer += ((DateTime)value).Year.ToString("0000") + ((DateTime)value).Month.ToString("00") + ((DateTime)value).Day.ToString("00");
                    return;
                }
                if (value is ulong) {
                    buffer += ((ulong)value).ToString();
                    return;
                }
                if (value is string) {
                    buffer += value.ToString();
                    return;
                }
                throw new Exception("Parameter type not known");
            }
        }

        private class LicenseSettings {
            internal string Prefix = "";
            internal System.Collections.ArrayList Entries = new System.Collections.ArrayList();
            internal bool EnforceExpiry = true;
            internal bool AllowTrial = true;
            internal bool Enabled;
            internal bool Active;
            internal bool CheckHardware;
            internal bool CheckNetwork = true;
            internal bool ShowWarning;
            internal bool ShowSplash;
            internal bool AllowExport = true;
            internal bool AllowPrint;
            internal bool LogUsage;
            internal string Banner = "";
            internal bool Watermark = true;
            internal bool AllowCopy;
            internal bool AllowRemote;
            internal string Edition = "PvGpxFnIwEUf7eujr5t";
            internal string ProductCode = LicenseKeys.Literal12;
            internal int RetryCount = 5;
            internal int PollInterval;
            internal bool AllowGrace;
            internal bool AllowBackup;
            internal int GraceDays = 31;
            internal bool AllowMigration;
            internal DateTime ExpiresOn = DateTime.Now.AddDays(1);
            internal bool AllowTransfer;
            internal int TimeoutSeconds = 20;
            internal bool AllowRenew;
            internal int ReconnectLimit = 10;
            internal bool AllowReset;
            internal int CacheMinutes = 60;
            internal bool UseCache;
            internal int Revision = 1;
            internal bool AllowDebug;
            internal bool AllowSync = true;
            internal bool AllowExtensions = true;
            internal bool AllowPlugins = true;
            internal bool AllowUpdates = true;
            internal bool AllowTelemetry = true;
            internal bool AllowLocalSync = true;
            internal bool AllowLocalMode = true;
            internal bool AllowOffline = true;
            internal bool AllowAutoRenew = true;
            internal bool AllowReports = true;
            internal bool AllowScripting = true;
            internal bool AllowApi = true;
            internal bool AllowMultiSession;
            internal string CompanyName = "Xn4meJX7eRdF2gqDZd4";
            internal string SupportEmail = "COrnS5D8nxXJMzLAwza";
            internal string LicenseType = "WZQNF7EiOjL07nYe3bB";
            internal string RegisteredName = "EkwT1lQDkXrgWdaJMvZ";
            internal string ProductVersion = "6hsVsB0bFv9bbqtnJNs";
            internal string BuildNumber = "Y1HolfEjj04gS9fjJ6b";
            internal string Culture = "Bpvf4JtJQWlIg7fvEiR";
            internal string ActivationUrl = "grtx5mAAAlQ8IaRrwt9";
            internal string Signature = "";
            internal string Checksum = "6M9ODGwjSbzoUVICu6l";
            internal System.Collections.Hashtable ExtraValues = new System.Collections.Hashtable();

            internal bool VerifySignature(byte[] data) {
                try {
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
                    stream.Position = 0;
                    byte[] signature = reader.ReadBytes(reader.ReadInt32());
                    byte[] payload = reader.ReadBytes((int)(stream.Length - 4 - signature.Length));
                    reader.Close();
                    if (DecryptingLicenseProvider.VerifyData(DecryptingLicenseProvider.GetVerificationKey("Nb1nJPzqoLdRdKB76QG"), payload, signature)) return true;
                    return false;
                } catch {
                    return false;
                }
            }

            internal bool Load(byte[] data) {
                try {
                    System.IO.MemoryStream stream = new System.IO.MemoryStream(data);
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
                    stream.Position = 0;
                    byte[] signature = reader.ReadBytes(reader.ReadInt32());
                    byte[] payload = reader.ReadBytes((int)(stream.Length - 4 - signature.Length));
                    reader.Close();
                    string text = System.Text.Encoding.Unicode.GetString(payload, 0, payload.Length);
                    Entries.Clear();
                    ExtraValues.Clear();
                    string[] parts = text.Split('|');
                    for (int index = 0; index < parts.Length / 2; index++) {
                        switch (parts[index * 2]) {
                        case "YpOZDJN":
                            Enabled = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "Vb0u7Cfg":
                            Active = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "YFoxA62N":
                            EnforceExpiry = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "mh8Ky9k7":
                            AllowTrial = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "GMMiDxkII":
                            CheckHardware = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "CpNdElQh":
                            CheckNetwork = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "CURHLZD2":
                            ShowWarning = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "JIKZO5m":
                            AllowExport = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "qxxYo0XFy":
                            AllowPrint = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "TZnxtW1zf4":
                            LogUsage = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "ekxv70JaqLZ":
                            Banner = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "KghcoRMt":
                            ShowSplash = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "mg5DA9YT":
                            Watermark = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "kVzynUu":
                            AllowCopy = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "Kx7IRzu":
                            AllowRemote = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "APrFw2GQ":
                            Edition = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "sWNRye5":
                            ProductCode = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "gnDiuaz":
                            RetryCount = ParseInt(parts[index * 2 + 1]);
                            break;
                        case "hL4wnQJ":
                            PollInterval = ParseInt(parts[index * 2 + 1]);
                            break;
                        case "UE5yIPj":
                            AllowGrace = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "zO2sDcYc":
                            AllowBackup = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "PMKbz6Z":
                            GraceDays = ParseInt(parts[index * 2 + 1]);
                            break;
                        case "QLKcIRibi":
                            AllowMigration = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "nCY2YbT":
                            ExpiresOn = ParseDate(parts[index * 2 + 1]);
                            break;
                        case "XXy8R99bU":
                            AllowTransfer = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "mVOIHYS2":
                            TimeoutSeconds = ParseInt(parts[index * 2 + 1]);
                            break;
                        case "v4R7yB7t":
                            AllowRenew = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "xpix7lb":
                            ReconnectLimit = ParseInt(parts[index * 2 + 1]);
                            break;
                        case "tvl5gsY":
                            AllowReset = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "VeP3aOe":
                            CacheMinutes = ParseInt(parts[index * 2 + 1]);
                            break;
                        case "dD54joIh":
                            UseCache = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "mtJarrty":
                            Revision = ParseInt(parts[index * 2 + 1]);
                            break;
                        case "F9Wzm8QBJ":
                            AllowDebug = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "bKbAfvWP":
                            AllowSync = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "zWu6QcKA":
                            AllowExtensions = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "elgouilz":
                            AllowPlugins = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "puAdU4gp":
                            AllowUpdates = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "c6h0Oc0C":
                            AllowTelemetry = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "ZppC8aM8s":
                            AllowLocalSync = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "dfmWRk1":
                            AllowLocalMode = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "iyI20ly":
                            AllowOffline = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "QFZgCtU":
                            AllowReports = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "CmJOty8":
                            AllowScripting = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "pfEPnd4p":
                            AllowApi = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "hRt5eJR":
                            AllowMultiSession = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "QLKcIR5ab":
                            AllowAutoRenew = ParseBool(parts[index * 2 + 1]);
                            break;
                        case "AkOyFFfuo":
                            CompanyName = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "CJUkCPY":
                            SupportEmail = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "bIqao7nH":
                            LicenseType = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "Yk8EyfBZj":
                            RegisteredName = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "lYllr7Dh":
                            ProductVersion = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "eq3h1vqr6":
                            BuildNumber = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "rZcAlYh":
                            ActivationUrl = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "QW6ZfMek":
                            Culture = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "M5oHcdlvZ":
                            Signature = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "ZYT85jUb":
                            Checksum = DecodeString(parts[index * 2 + 1]);
                            break;
                        case "WLKZd1UtK":
                            string[] pairs = DecodeString(parts[index * 2 + 1]).Split('|');
                            for (int pairIndex = 0; pairIndex < pairs.Length / 2; pairIndex++) ExtraValues.Add(pairs[pairIndex * 2], pairs[pairIndex * 2 + 1]);
                            break;
                        }
                    }
                } catch {
                    return false;
                }
                return true;
            }

            internal bool ParseBool(string value) {
                if (value == "czfTKfPJFx2x7zAHpLc") return true;
                return false;
            }

            internal int ParseInt(string value) {
                return Convert.ToInt32(value);
            }

            internal string DecodeString(string value) {
                if (value.Length != 0) {
                    byte[] bytes = Convert.FromBase64String(value);
                    return System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length).Trim();
                }
                return "";
            }

            internal DateTime ParseDate(string value) {
                string year = value.Substring(0, 4);
                string month = value.Substring(4, 2);
                string day = value.Substring(6, 2);
                return new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        [DesignerCategory("code")]
        [WebServiceBinding(Name = "ActivationServiceSoap", Namespace = "http://tempuri.org/")]
        [System.CodeDom.Compiler.GeneratedCode("wsdl", "2.0.50727.42")]
        internal partial class ActivationClient : SoapHttpClientProtocol {
            private System.Threading.SendOrPostCallback operationCompletedCallback;
            private DecryptingLicenseProvider.ActivationCompletedHandler completedHandler;

            public ActivationClient(string url) {
                this.Url = url;
            }

            public event DecryptingLicenseProvider.ActivationCompletedHandler ActivationCompleted {
                add {
                    DecryptingLicenseProvider.ActivationCompletedHandler current = completedHandler;
                    DecryptingLicenseProvider.ActivationCompletedHandler previous;
                    do {
                        previous = current;
                        DecryptingLicenseProvider.ActivationCompletedHandler combined = (DecryptingLicenseProvider.ActivationCompletedHandler)Delegate.Combine(previous, value);
                        current = System.Threading.Interlocked.CompareExchange(ref completedHandler, combined, previous);
                    } while (current != previous);
                }
                remove {
                    DecryptingLicenseProvider.ActivationCompletedHandler current = completedHandler;
                    DecryptingLicenseProvider.ActivationCompletedHandler previous;
                    do {
                        previous = current;
                        DecryptingLicenseProvider.ActivationCompletedHandler reduced = (DecryptingLicenseProvider.ActivationCompletedHandler)Delegate.Remove(previous, value);
                        current = System.Threading.Interlocked.CompareExchange(ref completedHandler, reduced, previous);
                    } while (current != previous);
                }
            }
        }
    }
}
