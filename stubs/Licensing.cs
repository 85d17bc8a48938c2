// Stand-ins for the licence library and the code-protection runtime (not served by any package
// registry). The licence validator refuses: the product is not registered, its info list is
// empty and its trial has expired; only a test's own call may set another state. The hidden
// types are plain stand-ins, and nothing here decodes the protected strings or metadata tokens:
// the encoded table and the tokens' meaning are hidden.
using System;
using System.Collections;

namespace LicenseService
{
    public class LicenseValidator
    {
        private static readonly LicenseValidator instance = new LicenseValidator();

        private LicenseStatus.TypeRegistered registered = LicenseStatus.TypeRegistered.NotRegistered;
        private SortedList infoList = new SortedList();
        private int expiredDate;
        private int totalDays = 1;

        public static LicenseValidator Instance()
        {
            return instance;
        }

        public LicenseStatus.TypeRegistered IsRegistered()
        {
            return registered;
        }

        public SortedList GetLicInfoList()
        {
            return infoList;
        }

        /// <summary>
        /// The trial length in days.
        /// </summary>
        public int GetExpiredDate()
        {
            return expiredDate;
        }

        /// <summary>
        /// The days used so far.
        /// </summary>
        public int TotalDays()
        {
            return totalDays;
        }

        /// <summary>
        /// For tests only: nothing in the program calls it.
        /// </summary>
        internal void SetState(LicenseStatus.TypeRegistered status, SortedList info, int expiredDate, int totalDays)
        {
            registered = status;
            infoList = info;
            this.expiredDate = expiredDate;
            this.totalDays = totalDays;
        }
    }

    public static class UserMode
    {
        public const string Academic_Education = "Academic_Education";
        public const string Non_Profit = "Non_Profit";
    }
}

public class LicenseStatus
{
    public enum TypeRegistered { NotRegistered, Registered }

    public class h
    {
    }
}

namespace KVs7SjMQx2mGRJZyYp
{
    public class eZxDORa6tMmj4nspMI
    {
    }
}

namespace Bf7RT8WFp7R3AtyO5O
{
    public class rtllX2sskHlglnFfda
    {
        public void jy(LicenseStatus.h status) { }
        public KVs7SjMQx2mGRJZyYp.eZxDORa6tMmj4nspMI jz() { return null; }
        public LicenseStatus.h fFGrBGYEE() { return null; }
        public string mn8rC55nCk() { return string.Empty; }
        public void XODrN4xL1e(bool value) { }
        public void ewA1ihO5J(bool value) { }
        public void iAgf2LQU3(int value) { }
        public void ka(int value) { }
        public void eiRklCo2N(bool value) { }
        public void YtIYV1lOR(DateTime value) { }
        public void rIhQbq1Tc(bool value) { }
        public void uB3wLgUTi(int value) { }
        public void SuUc2Qgjj(int value) { }
        public void BTYl0adaO(bool value) { }
        public void vKp33e5bB(int value) { }
        public void Ss6vNRVRW(int value) { }
        public void bRVryX3TUY(bool value) { }
        public void rhIISmrKH(int value) { }
        public void oWB8ZVxN2(bool value) { }
        public void LD9547ICm(int value) { }
        public void YfECffEJa(bool value) { }
        public void cTesaFQiX(string value) { }
        public void QwlrqY6mrB(string value) { }
        public void KPArXFbZuo(bool value) { }
        public void eByr7wM8bt(bool value) { }
        public void PYnrDHnsbP(bool value) { }
        public void N1lraDNCni(bool value) { }
        public void ltnrOhwPI6(bool value) { }
        public void aERrb5Ou89(bool value) { }
        public void ngIrpZRuvg(bool value) { }
        public void JFvrtpFSqh(int value) { }
        public void C6WrgevLB0(bool value) { }
    }
}

namespace AppBootstrap
{
    public static class StartupGuard
    {
        public static void Initialize()
        {
        }
    }
}

namespace DemoUtilities
{
    public static class ProcessMemoryHelper
    {
        /// <summary>
        /// The encoded string table is hidden, so nothing is decoded: always empty.
        /// </summary>
        public static string DecodeStringResource(int position)
        {
            return string.Empty;
        }
    }
}

namespace Metadata.Resolution
{
    public static class MetadataHandles
    {
        /// <summary>
        /// The tokens' meaning is hidden, so every token gives the default handle.
        /// </summary>
        public static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return default(RuntimeTypeHandle);
        }
    }
}
