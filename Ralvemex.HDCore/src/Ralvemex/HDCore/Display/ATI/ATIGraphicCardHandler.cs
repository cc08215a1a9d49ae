/*
 * Reads graphics card sensor values through the native entry points exposed by a
 * NativeModuleLoader and caches them per adapter. Construction runs Initialize, which creates the
 * lists and the loader, and then ScanAdapters. ScanAdapters asks the driver for its adapter list,
 * keeps the active adapters (or all of them, if asked), and records each kept adapter's driver
 * index, name and fan capabilities in two parallel lists. Refresh then reads temperature, fan and
 * activity data for every kept adapter into a third list in the same order. The public getters
 * only read that cached list by position, so values stay zero until Refresh runs and change only
 * when it runs again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ralvemex.HDCore.Display.ATI {
    public class ATIGraphicCardHandler : IDisposable {
        internal bool isInitialized;
        internal NativeModuleLoader driverApi;
        /// <summary>
        /// Incremented once per adapter kept by ScanAdapters, so it always equals
        /// adapterIndices.Count.
        /// </summary>
        internal int cardCount;
        /// <summary>
        /// Driver-side adapter indexes used to address every native call in RefreshReadings;
        /// position i here pairs with position i in cardDetails and cardReadings.
        /// </summary>
        internal List<int> adapterIndices;
        internal List<CardDetails> cardDetails;
        internal List<CardReadings> cardReadings;
        internal Random random;
        /// <summary>
        /// Filled once in Initialize and never refreshed afterwards.
        /// </summary>
        internal GraphicCardHandler.GraphicCardInfo cardInfo;

        /// <summary>
        /// Keeps active adapters only.
        /// </summary>
        public ATIGraphicCardHandler() {
            this.Initialize();
            this.ScanAdapters(true);
        }

        /// <summary>
        /// With Active false, inactive adapters are kept too and get IsActive false.
        /// </summary>
        public ATIGraphicCardHandler(bool Active) {
            this.Initialize();
            this.ScanAdapters(Active);
        }

        /// <summary>
        /// The index is a position in the scanned list, not a driver index: with activeOnly,
        /// position 0 may be any driver adapter. A position past the cached readings returns 0, as
        /// does any position before the first Refresh, because Initialize leaves the list empty.
        /// </summary>
        public int GetCurrentFanSpeedPercent(int activeAdapterIndex) {
            if (activeAdapterIndex >= this.cardReadings.Count) {
                return 0;
            }

            return this.cardReadings[activeAdapterIndex].FanSpeedPercent;
        }

        public int GetCurrentFanSpeed(int activeAdapterIndex) {
            if (activeAdapterIndex >= this.cardReadings.Count) {
                return 0;
            }

            return this.cardReadings[activeAdapterIndex].FanSpeed;
        }

        public int GetCurrentActivity(int activeAdapterIndex) {
            if (activeAdapterIndex >= this.cardReadings.Count) {
                return 0;
            }

            return this.cardReadings[activeAdapterIndex].Activity;
        }

        public float GetCurrentEngineClockSpeed(int activeAdapterIndex) {
            if (activeAdapterIndex >= this.cardReadings.Count) {
                return 0.0f;
            }

            return this.cardReadings[activeAdapterIndex].EngineClockSpeed;
        }

        public float GetCurrentMemoryClockSpeed(int activeAdapterIndex) {
            if (activeAdapterIndex >= this.cardReadings.Count) {
                return 0.0f;
            }

            return this.cardReadings[activeAdapterIndex].MemoryClockSpeed;
        }

        public int GetCurrentDownstreamWidthPCI(int activeAdapterIndex) {
            if (activeAdapterIndex >= this.cardReadings.Count) {
                return 0;
            }

            return this.cardReadings[activeAdapterIndex].DownstreamWidthPCI;
        }

        public float GetCurrentTemperature(int activeAdapterIndex) {
            if (activeAdapterIndex >= this.cardReadings.Count) {
                return 0.0f;
            }

            return this.cardReadings[activeAdapterIndex].Temperature;
        }

        public float GetCurrentVoltage(int activeAdapterIndex) {
            if (activeAdapterIndex >= this.cardReadings.Count) {
                return 0.0f;
            }

            return this.cardReadings[activeAdapterIndex].Voltage;
        }

        /// <summary>
        /// Checks cardDetails rather than cardReadings, so names are available right after
        /// construction, before any Refresh.
        /// </summary>
        public string GetCardName(int activeAdapterIndex) {
            if (activeAdapterIndex >= this.cardDetails.Count) {
                return StringResolver.ResolveString(-71950688);
            }

            return this.cardDetails[activeAdapterIndex].Name;
        }

        public GraphicCardHandler.GraphicCardInfo GetCardInfo() {
            return this.cardInfo;
        }

        public int GetCardCount() {
            return this.cardCount;
        }

        /// <summary>
        /// True once ScanAdapters has kept at least one adapter; false when the loader or the
        /// driver calls failed.
        /// </summary>
        public bool CardInstalled() {
            return this.cardCount > 0;
        }

        /// <summary>
        /// Replaces every cached reading, so call it before the getters and again whenever fresh
        /// values are needed.
        /// </summary>
        public void Refresh() {
            this.RefreshReadings();
        }

        /// <summary>
        /// Shuts down the loader only when Initialize got far enough to create it.
        /// </summary>
        public void Dispose() {
            if (this.driverApi != null) {
                this.driverApi.Shutdown();
            }
        }

        /// <summary>
        /// Any exception is swallowed. The handler is then left with isInitialized false and
        /// whatever fields were set before the failure; the lists come first, so they are always
        /// there, and without the loader no adapter is scanned.
        /// </summary>
        internal void Initialize() {
            try {
                this.adapterIndices = new List<int>();
                this.cardDetails = new List<CardDetails>();
                this.cardReadings = new List<CardReadings>();
                this.random = new Random();
                this.driverApi = new NativeModuleLoader();
                this.cardInfo = GraphicCardHandler.GetGraphicCardInfo();
                this.isInitialized = true;
            } catch {
                this.isInitialized = false;
            }
        }

        internal void ScanAdapters(bool activeOnly) {
            // Start with empty lists
            this.adapterIndices = new List<int>();
            this.cardDetails = new List<CardDetails>();
            // cardReadings is not touched here; RefreshReadings rebuilds it from the new
            // adapterIndices.
            this.cardCount = 0;

            // This starts non-zero, so if the loader or an entry point is missing, every later
            // step that checks it is skipped.
            int currentErrorCode = -1;
            int numAdapters = 0;

            if (this.driverApi != null && this.driverApi.GetCreateFunction() != null) {
                // The driver is set up with the loader's Allocator before any query; a result of 0
                // means success and unlocks the remaining steps.
                currentErrorCode = this.driverApi.GetCreateFunction()(this.driverApi.Allocator, 0);
            }

            if (currentErrorCode == 0) {
                if (this.driverApi.GetAdapterCountFunction() != null) {
                    this.driverApi.GetAdapterCountFunction()(ref numAdapters);
                }

                if (numAdapters > 0) {
                    // The adapter array is filled through unmanaged memory: an empty struct is
                    // copied into a buffer of its native size and the driver writes into that
                    // buffer.
                    AdapterList AdapterStruct = new AdapterList();

                    if (this.driverApi.GetAdapterInfoFunction() != null) {
                        int adapterInfoSize = Marshal.SizeOf(AdapterStruct);
                        IntPtr adapterInfoPtr = Marshal.AllocCoTaskMem(adapterInfoSize);
                        Marshal.StructureToPtr(AdapterStruct, adapterInfoPtr, false);

                        if (this.driverApi.GetAdapterInfoFunction() != null) {
                            currentErrorCode = this.driverApi.GetAdapterInfoFunction()(adapterInfoPtr, adapterInfoSize);
                        }

                        // PtrToStructure must run before FreeCoTaskMem because it reads the
                        // buffer; the else branch frees it too, so the buffer is released on both
                        // outcomes.
                        if (currentErrorCode == 0) {
                            AdapterStruct = (AdapterList)Marshal.PtrToStructure(adapterInfoPtr, AdapterStruct.GetType());
                            Marshal.FreeCoTaskMem(adapterInfoPtr);

                            int status = 0;

                            for (int i2 = 0; i2 < numAdapters; i2++) {
                                if (this.driverApi.GetAdapterActiveFunction() != null) {
                                    currentErrorCode = this.driverApi.GetAdapterActiveFunction()(AdapterStruct.Adapters[i2].AdapterIndex, ref status);
                                }

                                if (currentErrorCode == 0) {
                                    // Example: with activeOnly true and status 0, the adapter is
                                    // skipped and cardCount stays the same; with activeOnly false,
                                    // it is kept with IsActive false.
                                    if (status != 0 || !activeOnly) {
                                        CardDetails adapter = new CardDetails();
                                        adapter.IsActive = status != 0;
                                        this.adapterIndices.Add(AdapterStruct.Adapters[i2].AdapterIndex);
                                        // Trim strips surrounding whitespace from the name
                                        // marshaled out of the fixed-size field.
                                        adapter.Name = AdapterStruct.Adapters[i2].AdapterName.Trim();
                                        this.cardCount++;

                                        // Starts at default, so if the capability call is not
                                        // made, the flags read as zero and both fan reads stay
                                        // disabled.
                                        CardCapabilities adapterCapabilities = default(CardCapabilities);

                                        if (this.driverApi.GetFanSpeedInfoFunction() != null) {
                                            currentErrorCode = this.driverApi.GetFanSpeedInfoFunction()(
                                                AdapterStruct.Adapters[i2].AdapterIndex,
                                                0,
                                                out adapterCapabilities);
                                        }

                                        if (currentErrorCode == 0) {
                                            // Bit 1 and bit 4 of Flags decide which fan reads
                                            // RefreshReadings attempts.
                                            adapter.HasFanSpeedPercent = (adapterCapabilities.Flags & 1) == 1;
                                            // Example: Flags 5 sets both properties, Flags 4 sets
                                            // only HasFanSpeed; when the capability call fails,
                                            // none of these fields are assigned.
                                            adapter.HasFanSpeed = (adapterCapabilities.Flags & 4) == 4;
                                            adapter.lk = adapterCapabilities.kf;
                                            adapter.lm = adapterCapabilities.ke;
                                            adapter.ll = adapterCapabilities.kh;
                                            adapter.ln = adapterCapabilities.kg;
                                        }

                                        // Added even when the capability query failed, which keeps
                                        // cardDetails aligned one-to-one with adapterIndices;
                                        // RefreshReadings relies on that pairing.
                                        this.cardDetails.Add(adapter);
                                    }
                                }
                            }
                        } else {
                            Marshal.FreeCoTaskMem(adapterInfoPtr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each read whose result is not 0 leaves its fields at their defaults, which the getters
        /// then report as zero.
        /// </summary>
        internal void RefreshReadings() {
            // Start with an empty list
            this.cardReadings = new List<CardReadings>();

            int cIndex = 0;
            int result;
            CardReadings adapterStat;
            TemperatureReading adapterTemperature;
            FanSpeedReading adapterFanSpeed;
            FanSpeedReading adapterFanRpm;
            PerformanceReading adapterCurrentAll;

            // cIndex walks cardDetails in step with adapterIndices, so each adapter is checked
            // against its own fan flags.
            foreach (int lIndex in this.adapterIndices) {
                adapterStat = new CardReadings();
                adapterTemperature = new TemperatureReading();

                // Reset before each read so that an earlier success is not taken as this call's
                // result.
                result = -1;
                if (this.driverApi.GetTemperatureFunction() != null) {
                    result = this.driverApi.GetTemperatureFunction()(lIndex, 0, out adapterTemperature);
                }

                if (result == 0) {
                    // Example: a raw temperature of 45000 becomes 45.0.
                    adapterStat.Temperature = (float)(adapterTemperature.Temperature / 1000.0f);
                }

                if (this.cardDetails[cIndex].HasFanSpeedPercent) {
                    // Fan speed attempt
                    result = -1;
                    adapterFanSpeed = new FanSpeedReading();
                    // SpeedType is set before the call because the struct is passed by ref and
                    // carries the request to the driver.
                    adapterFanSpeed.SpeedType = 1;
                    if (this.driverApi.GetFanSpeedFunction() != null) {
                        result = this.driverApi.GetFanSpeedFunction()(lIndex, 0, ref adapterFanSpeed);
                    }

                    if (result == 0) {
                        adapterStat.FanSpeedPercent = adapterFanSpeed.Speed;
                    }
                }

                if (this.cardDetails[cIndex].HasFanSpeed) {
                    // Fan RPM attempt
                    result = -1;
                    adapterFanRpm = new FanSpeedReading();
                    // Same struct and entry point as the percent read, but SpeedType 2 requests
                    // the value stored in FanSpeed.
                    adapterFanRpm.SpeedType = 2;
                    if (this.driverApi.GetFanSpeedFunction() != null) {
                        result = this.driverApi.GetFanSpeedFunction()(lIndex, 0, ref adapterFanRpm);
                    }

                    if (result == 0) {
                        adapterStat.FanSpeed = adapterFanRpm.Speed;
                    }
                }

                // Performance stats check
                result = -1;
                adapterCurrentAll = new PerformanceReading();
                if (this.driverApi.GetActivityFunction() != null) {
                    result = this.driverApi.GetActivityFunction()(lIndex, out adapterCurrentAll);
                }

                if (result == 0) {
                    // Example: a raw voltage of 1100 becomes 1.1.
                    adapterStat.Voltage = (float)(adapterCurrentAll.Voltage / 1000.0f);
                    adapterStat.Activity = adapterCurrentAll.Activity;
                    adapterStat.DownstreamWidthPCI = adapterCurrentAll.DownstreamWidth;
                    adapterStat.le = adapterCurrentAll.kn;
                    // Clocks are divided by 100: a raw engine clock of 85000 becomes 850.0.
                    adapterStat.EngineClockSpeed = (float)(adapterCurrentAll.EngineClock / 100.0f);
                    adapterStat.MemoryClockSpeed = (float)(adapterCurrentAll.MemoryClock / 100.0f);
                }

                // Add status to list
                this.cardReadings.Add(adapterStat);
                cIndex++;
            }
        }

        /// <summary>
        /// Each string marshals as an inline buffer of 256 characters, so the struct has a fixed
        /// native size.
        /// </summary>
        internal struct AdapterNameRecord {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public String Name;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public String DriverPath;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public String Identifier;
        }
    }
}
