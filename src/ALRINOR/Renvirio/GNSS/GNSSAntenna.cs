/*
 * Models a GNSS antenna: its names, frequency bands, usage, per-band phase-center offsets and
 * optional variation tables. An instance is built in one of three ways: from a name alone; from a
 * built-in antenna code plus a model string, which SetupAntenna uses to pick bands and fixed
 * calibration values; or from a loaded AlrinorMdbAntennaTypeRecord, whose flags decide bands,
 * offsets and variations. Offsets live in a dictionary keyed by a single band flag. SetOffsets
 * fills it, and GetOffsets reads it, falling back to an empty offsets object and adjusting the
 * height for FLX100 by Usage. Properties read and replace the names, code, bands, usage,
 * horizontal and vertical offsets and variations.
 */
namespace ALRINOR.Renvirio.GNSS
{
    #region Using directives
    // System
    using System;
    using System.Collections.Generic;

    // Renvirio
    #endregion

    #region GNSSAntenna
    internal class GNSSAntenna : IGNSSAntenna, IGNSSAntenna2
    {
        #region Data members
        private string m_strAntennaName;
        private string m_strIGSAntennaName;
        private string m_strAntennaSerialID;
        private string m_strAntennaDescription;
        /// <summary>
        /// m_dOffsetHz and m_dOffsetV are set only by the record constructor or the setters, so
        /// SetupAntenna leaves them at 0.
        /// </summary>
        private double m_dOffsetHz;
        private double m_dOffsetV;
        private IGNSSPhaseCenterVariations m_PhaseCenterOffsets;
        private GNSSAntennaCode m_eAntennaCode;
        private GNSSAntennaType m_eAntennaType;
        private GNSSAntennaUsage m_eAntennaUsage;
        /// <summary>
        /// Each key is exactly one of L1, L2 or L5. The dictionary is created lazily by SetOffsets,
        /// so it stays null for an antenna built from a name alone.
        /// </summary>
        private Dictionary<GNSSAntennaType, IGNSSAntennaOffsets> m_dicAntennaOffsets;
        #endregion

        #region Constructor + Destructor
        /// <summary>
        /// Only the name is set here: Code and Type keep their default enum values, and GetOffsets
        /// returns empty offsets for every band because no dictionary exists.
        /// </summary>
        public GNSSAntenna(string strName)
        {
            this.m_strAntennaName = strName;
        }
        /// <summary>
        /// The empty model string makes the model-dependent branches choose L1 only for the GG03
        /// group, Helix and Renvirio 20.
        /// </summary>
        public GNSSAntenna(GNSSAntennaCode eAntennaCode)
        {
            this.SetupAntenna(eAntennaCode, "");
        }
        /// <summary>
        /// strModel is indexed after a Length check, so a null model throws for AS10, the GG03
        /// group and Renvirio 20; Helix is the one case that tests for null.
        /// </summary>
        public GNSSAntenna(GNSSAntennaCode eAntennaCode, string strModel)
        {
            this.SetupAntenna(eAntennaCode, strModel);
        }
        /// <summary>
        /// The code byte is cast straight to GNSSAntennaCode without calling SetupAntenna, so no
        /// built-in calibration is applied, and byte values outside the enum are accepted. Usage
        /// and description are left at their defaults, and the float offsets are widened to double.
        /// </summary>
        public GNSSAntenna(AlrinorMdbAntennaTypeRecord mdbRecord)
        {
            this.m_strAntennaName = mdbRecord.strAntennaName;
            this.m_strIGSAntennaName = mdbRecord.strIGSAntennaName;
            this.m_strAntennaSerialID = mdbRecord.strAntennaSerialID;
            this.m_dOffsetV = mdbRecord.fOffsetV;
            this.m_dOffsetHz = mdbRecord.fOffsetHz;
            this.m_eAntennaCode = (GNSSAntennaCode)mdbRecord.byAntennaType;
            // Bit 0x01 set gives L1 only; when it is clear, the record also carries L2
            // corrections, which matches this L1|L2 type.
            this.m_eAntennaType = (mdbRecord.byAntennaContentFlag & 1) == 1 ? GNSSAntennaType.L1 : GNSSAntennaType.L1 | GNSSAntennaType.L2;	// GFOT bit is used for mdb record antenna type


            // When bit 0x02 of the phase-center flag is set, L1 and L2 offsets are registered from
            // the record's six offset fields. When it is clear, the dictionary stays null and
            // GetOffsets returns empty offsets.
            if ((mdbRecord.byPhaseCenterAntennaContentFlag & 0x02) == 0x02)
            {
                this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(mdbRecord.fL1OffsetE, mdbRecord.fL1OffsetN, mdbRecord.fL1OffsetH));
                this.SetOffsets(GNSSAntennaType.L2, new GNSSAntennaOffsets(mdbRecord.fL2OffsetE, mdbRecord.fL2OffsetN, mdbRecord.fL2OffsetH));
            }

            if ((mdbRecord.byPhaseCenterAntennaContentFlag & 0x02) == 0x02)
            {
                // The variation object is built from the whole record; without the flag bit,
                // PhaseCenterVariations stays null.
                this.m_PhaseCenterOffsets = new GNSSAzimuthElevationDependentPCV(mdbRecord);
            }
        }

        /// <summary>
        /// Returns the short name rather than the IGS name, which is null when no name was ever
        /// set.
        /// </summary>
        public override string ToString()
        {
            return this.m_strAntennaName;
        }
        #endregion

        /// <summary>
        /// Fills names, bands, usage, offsets and variation tables from fixed values for each code.
        /// The code is stored only after the switch, so an unlisted code throws before
        /// m_eAntennaCode changes. A second call for a code that sets offsets would throw from
        /// Dictionary.Add in SetOffsets, because the band keys already exist.
        /// </summary>
        private void SetupAntenna(GNSSAntennaCode eAntennaCode, string strModel)
        {
            // The tables are cleared first; below, only AS10, GG02 plus and the multi-band branch
            // of the GG03 group assign a variation table.
            this.m_PhaseCenterOffsets = null;

            switch (eAntennaCode)
            {
                #region Unknown
                // Unknown sets only the name, with no IGS name, bands, usage or offsets, so
                // GetOffsets returns empty offsets for every band.
                case GNSSAntennaCode.Unknown:
                    this.m_strAntennaName = "Unknown";
                    break;
                #endregion
                #region AS05

                case GNSSAntennaCode.AS05:
                    this.m_strAntennaName = "AS05";
                    this.m_strIGSAntennaName = "LEIAS05";

                    this.m_eAntennaType = GNSSAntennaType.L1;
                    this.m_eAntennaUsage = GNSSAntennaUsage.Pole;

                    this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0648));
                    break;
                #endregion
                #region AS10

                case GNSSAntennaCode.AS10:
                    this.m_strAntennaName = "AS10";
                    this.m_strIGSAntennaName = "LEIAS10";

                    this.m_eAntennaUsage = GNSSAntennaUsage.Pole;

                    this.m_eAntennaType = strModel.Length < 2 || strModel[1] == '1' ? GNSSAntennaType.L1 : GNSSAntennaType.L1 | GNSSAntennaType.L2;
                    // AS10 always ends as L1|L2 with both L1 and L2 offsets, whatever the model
                    // string holds.
                    this.m_eAntennaType = GNSSAntennaType.L1 | GNSSAntennaType.L2;

                    this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0585));
                    this.SetOffsets(GNSSAntennaType.L2, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0555));

                    // AS10, GG02 plus and the GG03 group all use intervals of 360 and 5 and 19
                    // correction values per band, and the intervals are set before SetCorrections
                    // is called.
                    GNSSAzimuthElevationDependentPCV antAS10 = new GNSSAzimuthElevationDependentPCV();
                    antAS10.AzimuthInterval = 360;
                    antAS10.ElevationInterval = 5;

                    antAS10.SetCorrections(GNSSAntennaType.L1, new List<double>(new double[] { 0.0,    0.3,   1.2,   2.6,   4.3,   6.2,   8.2,  10.1, 
                                                                                              11.8,  13.3,  14.3,  15.1,  15.4,  15.3,  14.8,  13.6, 
                                                                                              11.8,   9.3,   6.1}));
                    antAS10.SetCorrections(GNSSAntennaType.L2, new List<double>(new double[] { 0.0,    0.1,   0.5,   1.1,   1.9,   2.9,   3.9,   5.0, 
                                                                                               6.0,   6.9,   7.6,   7.9,   8.0,   7.6,   6.7,   5.3, 
                                                                                               3.5,   1.2,  -1.3}));
                    this.PhaseCenterVariations = antAS10;
                    break;
                #endregion
                #region GS0506

                case GNSSAntennaCode.GS0506:
                    this.m_strAntennaName = "GS05/06";
                    this.m_strIGSAntennaName = "LEIGS05_06";

                    this.m_eAntennaType = GNSSAntennaType.L1;
                    this.m_eAntennaUsage = GNSSAntennaUsage.Handheld;

                    this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0000));
                    break;
                #endregion
                #region GS08

                case GNSSAntennaCode.GS08:
                    this.m_strAntennaName = "GS08";
                    this.m_strIGSAntennaName = "LEIGS08";

                    this.m_eAntennaUsage = GNSSAntennaUsage.Pole;

                    this.m_eAntennaType = GNSSAntennaType.L1 | GNSSAntennaType.L2;

                    this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0878));
                    this.SetOffsets(GNSSAntennaType.L2, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0850));
                    break;
                #endregion
                #region GS18

                case GNSSAntennaCode.GS18:
                    this.m_strAntennaName = "GS18";
                    this.m_strIGSAntennaName = "LEIGS18";

                    this.m_eAntennaUsage = GNSSAntennaUsage.Pole;

                    // GS18 declares L5 but registers only L1 and L2 offsets, so GetOffsets(L5)
                    // returns an empty offsets object.
                    this.m_eAntennaType = GNSSAntennaType.L1 | GNSSAntennaType.L2 | GNSSAntennaType.L5;

                    this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(-0.0001, -0.0003, 0.0999));
                    this.SetOffsets(GNSSAntennaType.L2, new GNSSAntennaOffsets(-0.0005, 0.0024, 0.1074));
                    break;
                #endregion
                #region GG02 plus

                case GNSSAntennaCode.GG02plus:
                    this.m_strAntennaName = "GG02 plus";
                    this.m_strIGSAntennaName = "LEIGG02plus";

                    this.m_eAntennaUsage = GNSSAntennaUsage.Pole;

                    this.m_eAntennaType = GNSSAntennaType.L1 | GNSSAntennaType.L2;

                    this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0878));
                    this.SetOffsets(GNSSAntennaType.L2, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0850));

                    GNSSAzimuthElevationDependentPCV antGG02PLUS = new GNSSAzimuthElevationDependentPCV();
                    antGG02PLUS.AzimuthInterval = 360;
                    antGG02PLUS.ElevationInterval = 5;

                    antGG02PLUS.SetCorrections(GNSSAntennaType.L1, new List<double>(new double[] { 0.0,    0.4,   1.4,   2.8,   4.5,   6.3,   8.2,  10.0, 
                                                                                                   11.6,  13.0,  14.1,  14.9,  15.3,  15.3,  14.7,  13.6, 
                                                                                                   11.9,   9.6,   6.8}));
                    antGG02PLUS.SetCorrections(GNSSAntennaType.L2, new List<double>(new double[] { 0.0,    0.1,   0.5,   1.1,   2.0,   2.9,   3.8,   4.7, 
                                                                                                    5.5,   6.2,   6.7,   7.2,   7.5,   7.5,   7.1,   5.9, 
                                                                                                    4.0,   1.3,  -1.7}));
                    this.PhaseCenterVariations = antGG02PLUS;
                    break;
                #endregion
                #region GG03, GG04, GS07, iCG30

                case GNSSAntennaCode.GG03:
                case GNSSAntennaCode.GG04:
                case GNSSAntennaCode.GS07:
                case GNSSAntennaCode.ICG30:
                    // The names are cleared and then set by the inner switch. The IGS name stays
                    // empty for all four codes, so GetHashCode falls back to object identity for
                    // them.
                    this.m_strAntennaName = "";
                    this.m_strIGSAntennaName = "";

                    this.m_eAntennaUsage = GNSSAntennaUsage.Pole;

                    switch(eAntennaCode)
                    {
                        case GNSSAntennaCode.GG03 : this.m_strAntennaName = "GG03"; break;
                        case GNSSAntennaCode.GG04 : this.m_strAntennaName = "GG04"; break;
                        case GNSSAntennaCode.GS07 : this.m_strAntennaName = "GS07"; break;
                        case GNSSAntennaCode.ICG30: this.m_strAntennaName = "iCG30"; break;
                    }

                    // Single-band cases: a model shorter than two characters, a GG03 whose second
                    // character is '1', or any of the other three whose second character is 'S'.
                    // So GG04 with "xS" gives L1, while GG03 with "xS" goes to the else branch.
                    if (strModel.Length < 2 || (eAntennaCode == GNSSAntennaCode.GG03 && strModel[1] == '1') || (eAntennaCode != GNSSAntennaCode.GG03 && strModel[1] == 'S'))
                    {
                        this.m_eAntennaType = GNSSAntennaType.L1;
                        this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0014, 0.0010, 0.0624));
                    }
                    else
                    {
                        // A second character of '2' or 'D' gives L1|L2, and anything else gives
                        // L1|L2|L5. For example, GG04 with "xD" gives L1|L2 and GG03 with "x3"
                        // gives all three, while the offsets and tables are the same in both cases
                        // and none are set for L5.
                        this.m_eAntennaType = strModel[1] == '2' || strModel[1] == 'D' ? GNSSAntennaType.L1 | GNSSAntennaType.L2 : GNSSAntennaType.L1 | GNSSAntennaType.L2 | GNSSAntennaType.L5;
                        
                        this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0014, 0.0010, 0.0624));
                        this.SetOffsets(GNSSAntennaType.L2, new GNSSAntennaOffsets(0.0006, -0.0005, 0.0627));

                        GNSSAzimuthElevationDependentPCV antGGXXXPLUS = new GNSSAzimuthElevationDependentPCV();
                        antGGXXXPLUS.AzimuthInterval = 360;
                        antGGXXXPLUS.ElevationInterval = 5;

                        antGGXXXPLUS.SetCorrections(GNSSAntennaType.L1, new List<double>(new double[] { 0.0,    0.3,   1.0,   2.1,   3.5,   5.3,   7.5,   9.7, 
                                                                                                       11.9,  13.7,  14.9,  15.4,  15.3,  14.7,  14.1,  13.4, 
                                                                                                       12.4,  10.3,   6.5}));
                        antGGXXXPLUS.SetCorrections(GNSSAntennaType.L2, new List<double>(new double[] { 0.0,    0.1,   0.5,   1.0,   1.7,   2.4,   3.1,   3.8, 
                                                                                                        4.6,   5.5,   6.6,   7.6,   8.4,   8.6,   7.7,   5.9, 
                                                                                                        3.4,   1.1,  -0.1}));
                        this.PhaseCenterVariations = antGGXXXPLUS;
                    }
                    break;
                #endregion
                #region Helix

                case GNSSAntennaCode.Helix:
                    this.m_strAntennaName = "Helix";
                    this.m_strIGSAntennaName = "";

                    this.m_eAntennaUsage = GNSSAntennaUsage.Handheld;

                    // Two bands are chosen only when the model contains "D2S" or "G2S", so
                    // "AB-G2S" gives L1|L2, and null or empty gives L1. All offsets are zero
                    // either way.
                    if (string.IsNullOrEmpty(strModel) || (strModel.IndexOf("D2S") < 0 && strModel.IndexOf("G2S") < 0))
                    {
                        this.m_eAntennaType = GNSSAntennaType.L1;
                        this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0000));
                    }
                    else
                    {
                        this.m_eAntennaType = GNSSAntennaType.L1 | GNSSAntennaType.L2;

                        this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0000));
                        this.SetOffsets(GNSSAntennaType.L2, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0000));
                    }
                    break;
                #endregion
                #region SiRFstar IV

                case GNSSAntennaCode.SirfStarIV:
                    this.m_strAntennaName = "SiRFstar IV";
                    this.m_strIGSAntennaName = "";

                    this.m_eAntennaType = GNSSAntennaType.L1;
                    this.m_eAntennaUsage = GNSSAntennaUsage.Handheld;

                    this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0000));
                    break;
                #endregion
                #region Renvirio 20

                case GNSSAntennaCode.Renvirio20:
                    this.m_strAntennaName = "Renvirio 20";
                    this.m_strIGSAntennaName = "";

                    this.m_eAntennaUsage = GNSSAntennaUsage.Handheld;

                    // A second character of '1', or a model shorter than two characters, gives L1
                    // only. For example, "R2" gives L1|L2 with the same 0.045 height on both
                    // bands.
                    if (strModel.Length < 2 || strModel[1] == '1')
                    {
                        this.m_eAntennaType = GNSSAntennaType.L1;
                        this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0450));
                    }
                    else
                    {
                        this.m_eAntennaType = GNSSAntennaType.L1 | GNSSAntennaType.L2;

                        this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0450));
                        this.SetOffsets(GNSSAntennaType.L2, new GNSSAntennaOffsets(0.0000, 0.0000, 0.0450));
                    }
                    break;
                #endregion
                #region FLX100

                case GNSSAntennaCode.FLX100:
                    this.m_strAntennaName = "FLX100";
                    this.m_strIGSAntennaName = "";

                    this.m_eAntennaUsage = GNSSAntennaUsage.Pole;

                    // Usage is Pole here, so GetOffsets(L1) reports a height of 0.150 rather than
                    // the stored 0.1288 unless Usage is changed. No L5 offsets are registered.
                    this.m_eAntennaType = GNSSAntennaType.L1 | GNSSAntennaType.L2 | GNSSAntennaType.L5;
                   

                    this.SetOffsets(GNSSAntennaType.L1, new GNSSAntennaOffsets(0.0033, 0.0008, 0.1288));
                    this.SetOffsets(GNSSAntennaType.L2, new GNSSAntennaOffsets(0.0030, 0.0038, 0.1216));
                    break;
                #endregion
                #region Invalid antenna

                // Any code without a case lands here, including a value cast from an unlisted
                // byte.
                default:
                    throw new Exception("Unknown antenna");
                #endregion
            }
            m_eAntennaCode = eAntennaCode;
        }

        #region Equals()
        /// <summary>
        /// Antennas with the same non-empty IGS name share a hash code; an antenna whose IGS name
        /// is null or empty hashes by object identity.
        /// </summary>
        public override int GetHashCode()
        {
            if (!string.IsNullOrEmpty(this.m_strIGSAntennaName))
                return this.m_strIGSAntennaName.GetHashCode();
            return base.GetHashCode();
        }
        #endregion

        #region IGNSSAntenna members

        public string Name
        {
            get { return this.m_strAntennaName; }
            set { this.m_strAntennaName = value; }
        }
        public string IGSName
        {
            get { return this.m_strIGSAntennaName; }
            set { this.m_strIGSAntennaName = value; }
        }
        public string Description
        {
            get { return this.m_strAntennaDescription; }
            set { this.m_strAntennaDescription = value; }
        }
        public GNSSAntennaCode Code
        { 
            get { return this.m_eAntennaCode; }
            set { this.m_eAntennaCode = value; }
        }
        public GNSSAntennaType Type
        { 
            get { return this.m_eAntennaType; }
            set { this.m_eAntennaType = value; }
        }
        public GNSSAntennaUsage Usage
        { 
            get { return this.m_eAntennaUsage; }
            set { this.m_eAntennaUsage = value; }
        }
        public double OffsetHz
        {
            get { return this.m_dOffsetHz; }
            set { this.m_dOffsetHz = value; }        
        }
        public double OffsetV
        {
            get { return this.m_dOffsetV; }
            set { this.m_dOffsetV = value; }        
        }

        /// <summary>
        /// A single key is stored even for a combined flag. Bits are tested in the order L1, L2,
        /// L5, so SetOffsets(L1|L2, x) stores x under L1 only. Dictionary.Add throws when the band
        /// already has offsets, so existing offsets cannot be replaced through this method, and a
        /// value with none of the three bits throws.
        /// </summary>
        public void SetOffsets(GNSSAntennaType Type, IGNSSAntennaOffsets Offsets)
        {
            if (null == this.m_dicAntennaOffsets)
                this.m_dicAntennaOffsets = new Dictionary<GNSSAntennaType, IGNSSAntennaOffsets>();
            if ((Type & GNSSAntennaType.L1) == GNSSAntennaType.L1)
                this.m_dicAntennaOffsets.Add(GNSSAntennaType.L1, Offsets);
            else if ((Type & GNSSAntennaType.L2) == GNSSAntennaType.L2)
                this.m_dicAntennaOffsets.Add(GNSSAntennaType.L2, Offsets);
            else if ((Type & GNSSAntennaType.L5) == GNSSAntennaType.L5)
                this.m_dicAntennaOffsets.Add(GNSSAntennaType.L5, Offsets);
            else
                throw new Exception("Invalid antenna type");
        }
        /// <summary>
        /// The lookup uses Type exactly as given, so a combined flag such as L1|L2 never matches a
        /// key and yields a new empty offsets object.
        /// </summary>
        public void GetOffsets(GNSSAntennaType Type, out IGNSSAntennaOffsets Offsets)
        {
            if (null == this.m_dicAntennaOffsets || !this.m_dicAntennaOffsets.ContainsKey(Type))
            {
                Offsets = new GNSSAntennaOffsets();
                return;
            }

            Offsets = this.m_dicAntennaOffsets[Type];

            // For FLX100, OffsetH is assigned on the object held in the dictionary, so the new
            // height stays in that entry for later calls. Usages other than the three listed keep
            // the stored height.
            if (this.m_eAntennaCode == GNSSAntennaCode.FLX100)
            {
                switch (this.m_eAntennaUsage)
                {
                    case GNSSAntennaUsage.Handheld : Offsets.OffsetH = 0.013; break;
                    case GNSSAntennaUsage.Pole     : Offsets.OffsetH = 0.150; break;
                    case GNSSAntennaUsage.Upright  : Offsets.OffsetH = 0.126; break;
                }
            }
        }

        /// <summary>
        /// This is null unless a variation table was assigned by SetupAntenna, by the record
        /// constructor, or through this setter.
        /// </summary>
        public IGNSSPhaseCenterVariations PhaseCenterVariations
        {
            get { return this.m_PhaseCenterOffsets; }
            set { this.m_PhaseCenterOffsets = value; }
        }
        #endregion
    }
    #endregion
}
