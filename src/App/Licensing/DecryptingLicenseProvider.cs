/*
 * A LicenseProvider whose GetLicense holds LicenseLock while it forwards to GetLicenseCore with a
 * fixed set of extra arguments. The same class carries a xorshift generator over four 32-bit words
 * (seedA to seedD): every Next method advances that one shared state, so the order of calls fixes
 * every value drawn after SeedState. Reflection helpers read or match assembly attributes, find
 * the entry path and show a message. ComputeMachineKey builds a key string, under HashLock, from
 * MD5 hashes of up to six machine values, hashing the key built so far wherever a value is left
 * out.
 */
namespace App.Licensing
{
    internal partial class DecryptingLicenseProvider : System.ComponentModel.LicenseProvider
    {
        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions)
        {
            bool lockTaken = false;
            object lockObject = default;
            try
            {
                // Taking the lock through Monitor.Enter with lockTaken means the finally block
                // only calls Exit when the lock was really acquired, so concurrent GetLicense
                // calls run GetLicenseCore one at a time.
                System.Threading.Monitor.Enter(lockObject = LicenseLock, ref lockTaken);
                return GetLicenseCore(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(lockObject);
            }
        }

        /// <summary>
        /// Resets the generator: the seed's bits become the first word (a negative seed such as -1
        /// becomes 0xFFFFFFFF) and the other three come from fixed constants, so equal seeds give
        /// equal sequences. lastOutput and bitsRemaining are not touched, so NextBool may still
        /// serve bits left over from before the reset.
        /// </summary>
        internal void SeedState(int seed)
        {
            seedA = (uint) seed;
            seedB = InitialStateX;
            seedC = InitialStateY;
            seedD = InitialStateZ;
        }

        internal int NextInt()
        {
            // In C# the shift binds tighter than ^, so this is seedA ^ (seedA << 11). Every Next
            // method repeats this step: rotate the four words down and build the new fourth word
            // from the old first and fourth words.
            uint t = seedA ^ seedA << 11;
            seedA = seedB;
            seedB = seedC;
            seedC = seedD;
            seedD = (seedD ^ seedD >> 19) ^ (t ^ t >> 8);
            // Masking keeps the low 31 bits. The all-ones value 2147483647 is drawn again by
            // recursion, so NextInt returns 0 through int.MaxValue - 1.
            uint result = seedD & 2147483647u;
            if (result == 2147483647u) return NextInt();
            return (int) result;
        }

        internal int NextIntBelow(int maxValue)
        {
            // Only a negative bound is rejected. The exception text is built from two decoded
            // resources around the bad value.
            if (maxValue < 0) throw new System.Exception(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(20822) + maxValue.ToString() + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(20848));
            uint t = seedA ^ seedA << 11;
            seedA = seedB;
            seedB = seedC;
            seedC = seedD;
            // Does one generator step inline, then scales the 31-bit output by ReciprocalInt31 and
            // by maxValue. The cast to int truncates the product toward zero.
            return (int) ((ReciprocalInt31 * (int.MaxValue & (int) (seedD = (seedD ^ seedD >> 19) ^ (t ^ t >> 8)))) * maxValue);
        }

        internal int NextIntBetween(int minValue, int maxValue)
        {
            // NextIntRange can come back outside the bounds after floating-point scaling. Any such
            // result is replaced by maxValue, so callers always get a value in [minValue,
            // maxValue].
            int result = NextIntRange(minValue, maxValue);
            if (result < minValue || result > maxValue) return maxValue;
            return result;
        }

        private int NextIntRange(int minValue, int maxValue)
        {
            // Equal bounds are allowed: range is then 0 and the method returns minValue.
            if (minValue > maxValue) throw new System.Exception(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(20900));
            uint t = seedA ^ seedA << 11;
            seedA = seedB;
            seedB = seedC;
            seedC = seedD;
            int range = maxValue - minValue;
            // A negative range means maxValue - minValue overflowed int. Example: minValue
            // -2,000,000,000 and maxValue 2,000,000,000 wrap to -294,967,296. This branch then
            // scales the full 32-bit output by HalfUnitScale over the true span of 4,000,000,000,
            // worked out in long.
            if (range < 0)
                return minValue + (int) (HalfUnitScale * (seedD = (seedD ^ seedD >> 19) ^ (t ^ t >> 8)) * (maxValue - (long) minValue));
            // Normal case: the 31-bit output scaled by ReciprocalInt31 is multiplied by the
            // non-negative range and added to minValue.
            return minValue + (int) (ReciprocalInt31 * (int.MaxValue & (int) (seedD = (seedD ^ seedD >> 19) ^ (t ^ t >> 8))) * range);
        }

        internal double NextDouble()
        {
            uint t = seedA ^ seedA << 11;
            seedA = seedB;
            seedB = seedC;
            seedC = seedD;
            // Returns the masked 31-bit output times ReciprocalInt31, using the same step as the
            // integer methods.
            return ReciprocalInt31 * (int.MaxValue & (int) (seedD = (seedD ^ seedD >> 19) ^ (t ^ t >> 8)));
        }

        internal void NextBytes2(byte[] buffer)
        {
            // The state is copied into locals so the loop can run without touching the fields. The
            // locals are written back at the end, leaving the generator exactly as far along as
            // the number of steps used.
            uint x = seedA;
            uint y = seedB;
            uint z = seedC;
            uint w = seedD;
            int index = 0;
            uint t;
            // Each pass makes one new word w and stores its four bytes, low byte first. The limit
            // of Length - 3 stops the loop while fewer than four bytes are left. Example: for 10
            // bytes the limit is 7, passes write indices 0-3 and 4-7, and index ends at 8.
            for (int limit = buffer.Length - 3;index < limit;x = y, y = z, z = w, w = (w ^ w >> 19) ^ (t ^ t >> 8), buffer[index++] = (byte) w, buffer[index++] = (byte) (w >> 8), buffer[index++] = (byte) (w >> 16), buffer[index++] = (byte) (w >> 24))
                t = x ^ x << 11;
            // One or two or three bytes left need one more step, with only its low bytes used. In
            // the 10-byte example this writes bytes 8 and 9 from w and w >> 8. An empty buffer
            // skips both the loop and this block, so the state does not move.
            if (index < buffer.Length)
            {
                t = x ^ x << 11;
                x = y;
                y = z;
                z = w;
                w = (w ^ w >> 19) ^ (t ^ t >> 8);
                buffer[index++] = (byte) w;
                if (index < buffer.Length)
                {
                    buffer[index++] = (byte) (w >> 8);
                    if (index < buffer.Length)
                    {
                        buffer[index++] = (byte) (w >> 16);
                        if (index < buffer.Length) buffer[index] = (byte) (w >> 24);
                    }
                }
            }

            // Storing the locals back keeps NextBytes2 in the same sequence as the other Next
            // methods that read the fields.
            seedA = x;
            seedB = y;
            seedC = z;
            seedD = w;
        }

        internal uint NextRawUInt()
        {
            uint t = seedA ^ seedA << 11;
            seedA = seedB;
            seedB = seedC;
            seedC = seedD;
            // Returns the full 32-bit word with no masking, so every uint value can come out.
            return seedD = (seedD ^ seedD >> 19) ^ (t ^ t >> 8);
        }

        internal int NextNonNegative()
        {
            uint t = seedA ^ seedA << 11;
            seedA = seedB;
            seedB = seedC;
            seedC = seedD;
            // Unlike NextInt, this keeps int.MaxValue as a possible result and never draws again.
            return int.MaxValue & (int) (seedD = (seedD ^ seedD >> 19) ^ (t ^ t >> 8));
        }

        internal bool NextBool()
        {
            // bitsRemaining is a one-bit mask into lastOutput. When it has reached 1, bit 0 has
            // been used, so a new word is drawn and the mask restarts at HighBitMask.
            if (bitsRemaining == 1u)
            {
                uint t = seedA ^ seedA << 11;
                seedA = seedB;
                seedB = seedC;
                seedC = seedD;
                lastOutput = seedD = (seedD ^ seedD >> 19) ^ (t ^ t >> 8);
                bitsRemaining = HighBitMask;
                // The result is true when the selected bit is zero.
                return (lastOutput & bitsRemaining) == 0u;
            }

            // Otherwise the mask moves one bit lower and tests that bit of the same word. One word
            // therefore serves the bits from the HighBitMask position down to bit 0.
            return (lastOutput & (bitsRemaining = bitsRemaining >> 1)) == 0u;
        }

        private void EmptyHook()
        {
        }

        /// <summary>
        /// Each branch compares attributeType with a type resolved from a metadata handle and then
        /// casts the first matching custom attribute to the framework attribute type it reads. Only
        /// the first attribute found is used.
        /// </summary>
        private string GetAssemblyAttributeValue(System.Reflection.Assembly assembly, System.Type attributeType)
        {
            try
            {
                if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777744)))
                {
                    System.Reflection.AssemblyCompanyAttribute company = (System.Reflection.AssemblyCompanyAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                    return company.Company.ToString();
                }

                if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777742)))
                {
                    System.Reflection.AssemblyCopyrightAttribute copyright = (System.Reflection.AssemblyCopyrightAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                    return copyright.Copyright.ToString();
                }

                if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777746)))
                {
                    System.Reflection.AssemblyDescriptionAttribute description = (System.Reflection.AssemblyDescriptionAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                    return description.Description.ToString();
                }

                if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777745)))
                {
                    System.Reflection.AssemblyProductAttribute product = (System.Reflection.AssemblyProductAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                    return product.Product.ToString();
                }

                if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777747)))
                {
                    System.Reflection.AssemblyTitleAttribute title = (System.Reflection.AssemblyTitleAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                    return title.Title.ToString();
                }

                if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777743)))
                {
                    System.Reflection.AssemblyTrademarkAttribute trademark = (System.Reflection.AssemblyTrademarkAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                    return trademark.Trademark.ToString();
                }

                if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777741)))
                {
                    // For the version case the assembly version string is read instead of an
                    // attribute. Two decoded substrings are removed from it before it is returned.
                    System.Version version = assembly.GetName().Version;
                    return version.ToString().Replace(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21210), "").Replace(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21218), "");
                }

                // The last handle selects the assembly's simple name.
                if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777724))) return assembly.GetName().Name;
            }
            catch
            {
                // A missing attribute (index 0 of an empty array), a failed cast or a null value
                // all end here, so a failure gives "" rather than an exception.
                return "";
            }

            // An attributeType that matches no handle also gives "".
            return "";
        }

        /// <summary>
        /// Returns true as soon as any assembly loaded in the current AppDomain has a value of the
        /// chosen kind equal to expected. The comparison is ordinal and case-sensitive.
        /// </summary>
        private bool IsAssemblyAttributeMatch(System.Type attributeType, string expected)
        {
            foreach (System.Reflection.Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                // Failures are caught per assembly, so an assembly without the attribute is
                // skipped and the scan goes on.
                try
                {
                    if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777744)))
                    {
                        System.Reflection.AssemblyCompanyAttribute company = (System.Reflection.AssemblyCompanyAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                        if (company.Company.ToString() == expected) return true;
                    }

                    if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777742)))
                    {
                        System.Reflection.AssemblyCopyrightAttribute copyright = (System.Reflection.AssemblyCopyrightAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                        if (copyright.Copyright.ToString() == expected) return true;
                    }

                    if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777746)))
                    {
                        System.Reflection.AssemblyDescriptionAttribute description = (System.Reflection.AssemblyDescriptionAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                        if (description.Description.ToString() == expected) return true;
                    }

                    if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777745)))
                    {
                        System.Reflection.AssemblyProductAttribute product = (System.Reflection.AssemblyProductAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                        if (product.Product.ToString() == expected) return true;
                    }

                    if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777747)))
                    {
                        System.Reflection.AssemblyTitleAttribute title = (System.Reflection.AssemblyTitleAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                        if (title.Title.ToString() == expected) return true;
                    }

                    if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777743)))
                    {
                        System.Reflection.AssemblyTrademarkAttribute trademark = (System.Reflection.AssemblyTrademarkAttribute) assembly.GetCustomAttributes(attributeType, false)[0];
                        if (trademark.Trademark.ToString() == expected) return true;
                    }

                    if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777741)))
                    {
                        System.Version version = assembly.GetName().Version;
                        // Decoded substrings are stripped from both the assembly version and
                        // expected before the two are compared.
                        if (version.ToString().Replace(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21224), "").Replace(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21232), "") == expected.Replace(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21238), "").Replace(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21246), "")) return true;
                    }

                    if (attributeType == System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(16777724)) && assembly.GetName().Name.ToString() == expected) return true;
                }
                catch
                {
                }
            }

            return false;
        }

        /// <summary>
        /// True for the Win32Windows platform, and for NT only at version 5.1. NT 4, 5.0, 5.2,
        /// later majors and any other platform give false.
        /// </summary>
        internal static bool IsLegacyWindows()
        {
            System.OperatingSystem os = System.Environment.OSVersion;
            if (os.Platform == System.PlatformID.Win32Windows) return true;
            if (os.Platform == System.PlatformID.Win32NT)
            {
                if (os.Version.Major == 4) return false;
                if (os.Version.Major == 5)
                {
                    if (os.Version.Minor != 1) return false;
                    return true;
                }
            }

            return false;
        }

        internal static void ShowMessage(string message)
        {
            try
            {
                try
                {
                    // Lists every type in the assembly that holds the type resolved from this
                    // handle. It then looks for the first type carrying an attribute with the
                    // fixed full name.
                    System.Type[] types = System.Type.GetTypeFromHandle(Metadata.Resolution.MetadataHandles.GetTypeHandle(33554490)).Assembly.GetTypes();
                    for (int i = 0; i < types.Length; i++)
                    {
                        foreach (object attribute in types[i].GetCustomAttributes(false))
                            if (attribute.GetType().FullName == "XXwXC4Rt5W6vEV8boB.DF8qpWSHbrn7wIyM7W")
                            {
                                System.Type targetType = types[i];
                                string methodName = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21252);
                                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.InvokeMethod;
                                object[] arguments = new object[1];
                                arguments[0] = message;
                                // Calls the member named by a decoded resource on that type, with
                                // no target object and message as the only argument. A successful
                                // call returns without showing a message box.
                                targetType.InvokeMember(methodName, flags, null, null, arguments);
                                return;
                            }
                    }
                }
                catch
                {
                }

                // Reached when no marked type is found or anything above throws, including the
                // invoked member. In that last case the message is shown here as well.
                System.Windows.Forms.MessageBox.Show(message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The path is cached in the static cachedEntryPath, so only the first successful call does
        /// the work. If that work throws, the field stays null, "" is returned, and the next call
        /// tries again.
        /// </summary>
        private static string GetEntryPath()
        {
            try
            {
                if (cachedEntryPath == null)
                {
                    System.Reflection.Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                    if (entryAssembly == null)
                    {
                        // Without a managed entry assembly, the module file name is read through
                        // GetModuleFileName into a buffer of 260 characters, passing a handle made
                        // from IntPtr.Zero.
                        System.Text.StringBuilder pathBuilder = new System.Text.StringBuilder(260);
                        GetModuleFileName(new ModuleHandle(null, System.IntPtr.Zero), pathBuilder, pathBuilder.Capacity);
                        cachedEntryPath = System.IO.Path.GetFullPath(pathBuilder.ToString());
                    }
                    else
                    {
                        string codeBase = entryAssembly.EscapedCodeBase;
                        System.Uri uri = new System.Uri(codeBase);
                        // A code base whose scheme equals the decoded string is turned into a
                        // local path. Any other scheme is kept as the URI text.
                        if (uri.Scheme == DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21278)) cachedEntryPath = ToLocalFilePath(codeBase); else cachedEntryPath = uri.ToString();
                    }
                }

                return cachedEntryPath;
            }
            catch
            {
                return "";
            }
        }

        internal static string ToLocalFilePath(string codeBase)
        {
            System.Uri uri = new System.Uri(codeBase);
            // Fragment is appended because Uri splits off anything after '#' from LocalPath.
            // Without it, such a part of the path would be lost.
            return uri.LocalPath + uri.Fragment;
        }

        internal static string ComputeMachineKey(bool includeValue1, bool includeValue2, bool includeValue3, bool includeValue4, bool includeValue5, bool includeValue6)
        {
            string key;
            bool lockTaken = false;
            object lockObject = default;
            try
            {
                // HashLock makes sure only one thread builds a key at a time.
                System.Threading.Monitor.Enter(lockObject = HashLock, ref lockTaken);
                key = "";
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                if (includeValue5)
                {
                    // Each included value is hashed as UTF-16 text, and bytes 3 and 11 of the
                    // 16-byte MD5 hash are formatted with decoded format strings. A decoded
                    // separator follows every segment except the last.
                    byte[] hash5 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMachineValue5()));
                    key = hash5[3].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21290));
                    key = key + hash5[11].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21298)) + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21306);
                }
                else key = DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21312);
                if (includeValue1)
                {
                    byte[] hash1 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMachineValue1()));
                    key += hash1[3].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21326));
                    key = key + hash1[11].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21334)) + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21342);
                }
                else
                {
                    // A value left out is replaced by a hash of the key built so far, using byte
                    // positions that differ from slot to slot (6/7, 15/7, 2/14, 1/9, 6/8). The
                    // result stays fixed for a given set of flags, so the segments must keep this
                    // order or every later fallback changes.
                    byte[] fallback1 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(key));
                    key += fallback1[6].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21348));
                    key = key + fallback1[7].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21356)) + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21364);
                }

                if (includeValue2)
                {
                    byte[] hash2 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMachineValue2()));
                    key += hash2[3].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21370));
                    key = key + hash2[11].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21378)) + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21386);
                }
                else
                {
                    byte[] fallback2 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(key));
                    key += fallback2[15].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21392));
                    key = key + fallback2[7].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21400)) + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21408);
                }

                if (includeValue3)
                {
                    byte[] hash3 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMachineValue3()));
                    key += hash3[3].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21414));
                    key = key + hash3[11].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21422)) + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21430);
                }
                else
                {
                    byte[] fallback3 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(key));
                    key += fallback3[2].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21436));
                    key = key + fallback3[14].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21444)) + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21452);
                }

                if (includeValue4)
                {
                    byte[] hash4 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMachineValue4()));
                    key += hash4[3].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21458));
                    key = key + hash4[11].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21466)) + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21474);
                }
                else
                {
                    byte[] fallback4 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(key));
                    key += fallback4[1].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21480));
                    key = key + fallback4[9].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21488)) + DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21496);
                }

                if (includeValue6)
                {
                    byte[] hash6 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(GetMachineValue6()));
                    key += hash6[3].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21502));
                    key += hash6[11].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21510));
                }
                else
                {
                    // The last slot adds two bytes with no separator, so the key ends without one.
                    byte[] fallback6 = md5.ComputeHash(System.Text.Encoding.Unicode.GetBytes(key));
                    key += fallback6[6].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21518));
                    key += fallback6[8].ToString(DemoUtilities.ProcessMemoryHelper.DecodeStringResource(21526));
                }

                return key;
            }
            finally
            {
                if (lockTaken) System.Threading.Monitor.Exit(lockObject);
            }
        }
    }
}
