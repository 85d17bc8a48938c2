/*
 * Untyped call adapters for a LicenseProvider subclass: each helper takes object arguments, casts
 * them to one concrete framework or target type, and makes a single call, so a wrong runtime type
 * fails at the cast with InvalidCastException. Every helper except the four constant-returning
 * ones is marked NoInlining, so each call stays a separate stack frame; this matters most for the
 * calling-assembly lookup. The string, list, stream, process and crypto helpers can be chained by
 * callers, for example encode text, encrypt it through a CryptoStream over a MemoryStream, then
 * Base64 the bytes. Two nested types hold state: LicenseKeys fills 34 static strings once, and
 * LicenseData carries per-license dates, counters and text.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace App.Licensing
{
    partial class DecryptingLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Forwards the status value to a method on the target after casting it to
        /// Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda; a null target passes the cast and then throws
        /// NullReferenceException at the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyHandler(object target, LicenseStatus.h status) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).jy(status);
        /// <summary>
        /// Uses the SortedList indexer, so an existing key has its value replaced instead of
        /// throwing; contrast AddSortedItem, which throws ArgumentException on a duplicate key. A
        /// null key throws ArgumentNullException in both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSortedItem(object list, object key, object value) => ((SortedList)list)[key] = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringOf(object text, int start, int length) => ((string)text).Substring(start, length);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringNotEquals(object left, object right)
        {
            // Uses the string operator, so this compares by value and ordinally, not by reference:
            // two null arguments give false, and null against any string gives true.
            return (string)left != (string)right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseUsageMode GetUsageMode(object context) => ((LicenseContext)context).UsageMode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentDomain()
        {
            return AppDomain.CurrentDomain;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomainAssemblies(object domain) => ((AppDomain)domain).GetAssemblies();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTableEnumerator(object table) => ((Hashtable)table).GetEnumerator();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryKey(object enumerator) => ((IDictionaryEnumerator)enumerator).Key;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryValue(object enumerator) => ((IDictionaryEnumerator)enumerator).Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextEntry(object enumerator) => ((IEnumerator)enumerator).MoveNext();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FillRandomBytes(object random, object bytes) => ((Random)random).NextBytes((byte[])bytes);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyArray(object source, int sourceIndex, object destination, int destinationIndex, int length)
        {
            // Array.Copy handles overlapping ranges in the same array as if through a temporary
            // buffer; out-of-range indexes or length throw ArgumentException or
            // ArgumentOutOfRangeException.
            Array.Copy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeBase64Range(object bytes, int offset, int length)
        {
            // Each 3 input bytes become 4 characters, padded with '=': for example 5 bytes at
            // offset 0 encode to 8 characters ending in one '='. A zero length gives an empty
            // string.
            return Convert.ToBase64String((byte[])bytes, offset, length);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCallingAssembly()
        {
            // Because this helper is not inlined, the result is the assembly of the method that
            // called this helper, not of this class; if the JIT were allowed to inline it, the
            // frame being inspected would shift and the answer could change.
            return Assembly.GetCallingAssembly();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AssemblyNotEquals(object left, object right)
        {
            return (Assembly)left != (Assembly)right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToList(object list, object item) => ((ArrayList)list).Add(item);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEntryAssembly()
        {
            // Can return null, for example when the process was started from unmanaged code and no
            // managed entry assembly exists.
            return Assembly.GetEntryAssembly();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExecutingAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListItem(object list, int index) => ((ArrayList)list)[index];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceNames(object assembly) => ((Assembly)assembly).GetManifestResourceNames();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object text) => ((string)text).ToUpper();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStream(object stream, object buffer, int offset, int count) => ((Stream)stream).Read((byte[])buffer, offset, count);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListCount(object list) => ((ArrayList)list).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveLookupValue()
        {
            // Passes through whatever GetEntryPath returns, boxed as object.
            return GetEntryPath();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetBaseDirectory(object domain) => ((AppDomain)domain).BaseDirectory;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DirectoryExists(object path)
        {
            // Returns false instead of throwing for a null, malformed or inaccessible path, so it
            // can guard GetFilesInDirectory, which throws DirectoryNotFoundException for a missing
            // folder.
            return Directory.Exists((string)path);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfListItem(object list, object item) => ((ArrayList)list).IndexOf(item);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSetupInformation(object domain) => ((AppDomain)domain).SetupInformation;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPrivateBinPath(object setup) => ((AppDomainSetup)setup).PrivateBinPath;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomainData(object domain, object name) => ((AppDomain)domain).GetData((string)name);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFilesInDirectory(object path, object pattern)
        {
            // The pattern supports '*' and '?' wildcards and searches only the given folder, not
            // its subfolders; full file paths are returned.
            return Directory.GetFiles((string)path, (string)pattern);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentProcess()
        {
            return Process.GetCurrentProcess();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr GetMainWindowHandle(object process) => ((Process)process).MainWindowHandle;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowMessageText(object message)
        {
            ShowMessage((string)message);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            return DateTime.Now;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static KVs7SjMQx2mGRJZyYp.eZxDORa6tMmj4nspMI GetPayload(object target) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).jz();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseStatus.h GetSettings(object target) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).fFGrBGYEE();
        /// <summary>
        /// Each helper from here through SetCheckedState casts the target to
        /// Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda and passes a single bool, int, DateTime or string
        /// to one of its methods; the helper name is the only link to what that method does, so
        /// check the target method before relying on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEnabledFlag(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).XODrN4xL1e(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetVisibleState(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).ewA1ihO5J(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLevelCount(object target, int value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).iAgf2LQU3(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRetryLimit(object target, int value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).ka(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCompactMode(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).eiRklCo2N(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLastRunTime(object target, DateTime value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).YtIYV1lOR(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLoggingEnabled(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).rIhQbq1Tc(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBufferSize(object target, int value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).uB3wLgUTi(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimeoutSeconds(object target, int value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).SuUc2Qgjj(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStrictMode(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).BTYl0adaO(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPortNumber(object target, int value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).vKp33e5bB(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaxItems(object target, int value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).Ss6vNRVRW(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHiddenState(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).bRVryX3TUY(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPriorityLevel(object target, int value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).rhIISmrKH(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReadOnlyFlag(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).oWB8ZVxN2(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIntervalValue(object target, int value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).LD9547ICm(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStatusText(object target) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).mn8rC55nCk();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearSortedList(object list) => ((SortedList)list).Clear();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddSortedItem(object list, object key, object value) => ((SortedList)list).Add(key, value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDirtyFlag(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).YfECffEJa(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDisplayText(object target, object value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).cTesaFQiX((string)value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFilePath(object target, object value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).QwlrqY6mrB((string)value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSilentMode(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).KPArXFbZuo(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTopMost(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).eByr7wM8bt(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoStart(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).PYnrDHnsbP(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDebugMode(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).N1lraDNCni(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowBorder(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).ltnrOhwPI6(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWrapText(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).aERrb5Ou89(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEnabledState(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).ngIrpZRuvg(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOpacityLevel(object target, int value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).JFvrtpFSqh(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCheckedState(object target, bool value) => ((Bf7RT8WFp7R3AtyO5O.rtllX2sskHlglnFfda)target).C6WrgevLB0(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessName(object process) => ((Process)process).ProcessName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProcessesNamed(object name)
        {
            // Matches names without extension and returns an empty array when no process matches;
            // the array includes the current process when its name matches.
            return Process.GetProcessesByName((string)name);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AbsoluteValue(int value)
        {
            // Math.Abs(int.MinValue) throws OverflowException, because 2147483648 does not fit in
            // an int.
            return Math.Abs(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareDates(DateTime first, DateTime second)
        {
            // Returns a negative number, zero or a positive number by comparing Ticks only;
            // DateTimeKind is ignored, so a local and a UTC value with equal ticks compare as
            // equal.
            return DateTime.Compare(first, second);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDateNotBefore(DateTime first, DateTime second)
        {
            // True when first equals second or is later, again by Ticks alone.
            return first >= second;
        }
        /// <summary>
        /// Constant results with no NoInlining attribute, so the JIT may inline them.
        /// </summary>
        internal static bool ReturnTrue() => true;
        internal static bool ReturnFalse() => false;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCipherMode(object algorithm, CipherMode mode) => ((SymmetricAlgorithm)algorithm).Mode = mode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateEncryptorFor(object algorithm, object key, object iv) => ((SymmetricAlgorithm)algorithm).CreateEncryptor((byte[])key, (byte[])iv);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            // UTF-16 little-endian: for example "AB" encodes to 4 bytes, 2 per character for
            // characters in the Basic Multilingual Plane.
            return Encoding.Unicode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEncodedBytes(object encoding, object text) => ((Encoding)encoding).GetBytes((string)text);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStream(object stream, object buffer, int offset, int count) => ((Stream)stream).Write((byte[])buffer, offset, count);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushCryptoBlock(object stream) => ((CryptoStream)stream).FlushFinalBlock();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToByteArray(object stream) => ((MemoryStream)stream).ToArray();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream) => ((Stream)stream).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64Text(object bytes)
        {
            // Encodes the whole array; see EncodeBase64Range for the length rule.
            return Convert.ToBase64String((byte[])bytes);
        }
        internal static bool ReturnTrueAlt() => true;
        internal static bool ReturnFalseAlt() => false;

        /// <summary>
        /// Holds 34 strings that are decoded once and then shared as static state.
        /// </summary>
        internal class LicenseKeys
        {
            /// <summary>
            /// Filled by the static constructor only; each field is read as it stands and none is
            /// reassigned in the code shown.
            /// </summary>
            internal static string Literal01;
            internal static string Literal02;
            internal static string Literal03;
            internal static string Literal04;
            internal static string Literal05;
            internal static string Literal06;
            internal static string Literal07;
            internal static string Literal08;
            internal static string Literal09;
            internal static string Literal10;
            internal static string Literal11;
            internal static string Literal12;
            internal static string Literal13;
            internal static string Literal14;
            internal static string Literal15;
            internal static string Literal16;
            internal static string Literal17;
            internal static string Literal18;
            internal static string Literal19;
            internal static string Literal20;
            internal static string Literal21;
            internal static string Literal22;
            internal static string Literal23;
            internal static string Literal24;
            internal static string Literal25;
            internal static string Literal26;
            internal static string Literal27;
            internal static string Literal28;
            internal static string Literal29;
            internal static string Literal30;
            internal static string Literal31;
            internal static string Literal32;
            internal static string Literal33;
            internal static string Literal34;
            /// <summary>
            /// The runtime runs this once, before the first access to any field, so callers read
            /// fully set values. StartupGuard.Initialize runs before the first decode call, and
            /// each field is filled from DecodeStringResource with its own fixed numeric argument,
            /// in field order.
            /// </summary>
            static LicenseKeys()
            {
                AppBootstrap.StartupGuard.Initialize();
                Literal01 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22660);
                Literal02 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22710);
                Literal03 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22726);
                Literal04 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22764);
                Literal05 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22796);
                Literal06 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22834);
                Literal07 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22876);
                Literal08 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22918);
                Literal09 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22956);
                Literal10 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(22994);
                Literal11 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23040);
                Literal12 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23074);
                Literal13 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23136);
                Literal14 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23168);
                Literal15 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23194);
                Literal16 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23224);
                Literal17 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23248);
                Literal18 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23286);
                Literal19 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23318);
                Literal20 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23360);
                Literal21 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23396);
                Literal22 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23434);
                Literal23 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23468);
                Literal24 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23504);
                Literal25 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23532);
                Literal26 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23538);
                Literal27 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23544);
                Literal28 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23550);
                Literal29 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23556);
                Literal30 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23562);
                Literal31 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23568);
                Literal32 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23574);
                Literal33 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23580);
                Literal34 = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(23588);
            }
            /// <summary>
            /// Instances hold no fields; construction only calls StartupGuard.Initialize again.
            /// </summary>
            public LicenseKeys(){AppBootstrap.StartupGuard.Initialize();}
        }

        internal partial class LicenseData
        {
            /// <summary>
            /// Both dates start as today at midnight, Unspecified kind, because only year, month
            /// and day are passed to the constructor.
            /// </summary>
            internal DateTime FirstUseDate, EndDate;
            /// <summary>
            /// TrialDays starts at 1; MaxUsers and Attempts keep the default 0.
            /// </summary>
            internal int MaxUsers, Attempts, TrialDays;
            /// <summary>
            /// Default 0 until assigned elsewhere.
            /// </summary>
            internal ulong Checksum;
            internal int Level;
            internal string Note;
            string buffer;
            public LicenseData()
            {
                AppBootstrap.StartupGuard.Initialize();
                FirstUseDate=new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
                EndDate=new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
                // The other numeric fields (MaxUsers, Attempts, Checksum, Level) are left at 0;
                // only TrialDays is given a non-zero start.
                TrialDays=1;
                // Note and buffer start as empty strings rather than null, so string calls on them
                // do not throw before they are first set.
                Note="";
                buffer="";
            }
        }
    }
}
