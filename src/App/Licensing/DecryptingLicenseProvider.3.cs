/*
 * Part of a licence provider: static locks, a cached path, random-generator state, a kernel32
 * file-name import, six readers of machine and user values, and an RSA signature check.
 * GetVerificationKey returns null, so passing its result to VerifyData gives false. GetLicenseCore
 * grants no licence whatever its flags say: it throws LicenseException when exceptions are allowed
 * and otherwise returns null.
 */
namespace App.Licensing
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;

    internal partial class DecryptingLicenseProvider : LicenseProvider
    {
        internal delegate void ActivationCompletedHandler(object sender, AsyncCompletedEventArgs e);

        /// <summary>
        /// Both locks are static, so every instance of the provider shares them.
        /// </summary>
        private static readonly object LicenseLock = new object();
        private static readonly object HashLock = new object();
        private static string cachedEntryPath;

        // Generator state: SeedState sets the four words, the Next* methods step them.
        private const uint InitialStateX = 842502087u;
        private const uint InitialStateY = 3579807591u;
        private const uint InitialStateZ = 273326509u;
        /// <summary>
        /// Equals 1/2^31; int.MaxValue + 1.0 is computed as a double, so it does not overflow. A
        /// non-negative int times this lands in [0, 1): int.MaxValue gives just under 1.
        /// </summary>
        private const double ReciprocalInt31 = 1.0 / (int.MaxValue + 1.0);
        /// <summary>
        /// Equals 1/2^32, the same scaling for a full uint, so uint.MaxValue maps to just under 1.
        /// </summary>
        private const double HalfUnitScale = 1.0 / (uint.MaxValue + 1.0);
        private const uint HighBitMask = 0x80000000u;
        private uint seedA, seedB, seedC, seedD;
        private uint bitsRemaining = 1u;
        private uint lastOutput;

        internal struct ModuleHandle
        {
            private readonly IntPtr handle;

            /// <summary>
            /// The wrapper argument is discarded; only the handle is kept, so the struct marshals
            /// as one IntPtr.
            /// </summary>
            public ModuleHandle(object wrapper, IntPtr handle)
            {
                this.handle = handle;
            }
        }

        /// <summary>
        /// With CharSet.Auto the Unicode GetModuleFileNameW entry point is used on current Windows.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetModuleFileName(ModuleHandle module, System.Text.StringBuilder fileName, int size);

        internal static string GetMachineValue1() { return Environment.MachineName; }
        internal static string GetMachineValue2() { return Environment.UserName; }
        internal static string GetMachineValue3() { return Environment.OSVersion.VersionString; }
        internal static string GetMachineValue4() { return Environment.ProcessorCount.ToString(); }
        internal static string GetMachineValue5() { return Environment.SystemDirectory; }
        internal static string GetMachineValue6() { return Environment.UserDomainName; }

        /// <summary>
        /// Checks an RSA (SHA-1) signature of data against the given public key; no key, no match.
        /// </summary>
        internal static bool VerifyData(RSAParameters? key, byte[] data, byte[] signature)
        {
            // A null key returns false before any RSA object exists, so a missing key reads as a
            // failed check rather than an exception.
            if (key == null) return false;
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(key.Value);
                return rsa.VerifyData(data, new SHA1CryptoServiceProvider(), signature);
            }
        }

        /// <summary>
        /// The verification key is hidden, so there is none to give.
        /// </summary>
        internal static RSAParameters? GetVerificationKey(string keyName)
        {
            return null;
        }

        /// <summary>
        /// The licence this would check is hidden and no key is made, so it always refuses.
        /// </summary>
        private License GetLicenseCore(LicenseContext context, Type type, object instance, bool allowExceptions,
            bool checkHardware, bool checkNetwork, bool showWarning, string licenseFile, string licenseKey,
            object settings, bool silent, bool trial, bool activated)
        {
            if (allowExceptions) throw new LicenseException(type, instance, "No valid licence can be granted for " + type.FullName + ".");
            return null;
        }
    }
}
