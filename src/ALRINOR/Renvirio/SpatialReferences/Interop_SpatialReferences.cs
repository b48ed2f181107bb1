/*
 * Declares the numeric codes that the spatial reference layer exchanges with its native library,
 * and three classes that each get their native object from an exported CreateInstance function of
 * the "SpatialReferences" library. The codes cover coordinate system kinds, definition formats,
 * datums, ellipsoids, geoid models, grid-based transformation models, height kinds, hemispheres,
 * Lambert variants and point types. Many enums carry extra names that reuse the value of a primary
 * member, so one value can be reached by several names and these names add no new values. Each
 * class constructor hands its own private extern entry point to the generic CreateInstance
 * extension, and that call is the only place the extern is used.
 */
using System;

using System.Runtime.InteropServices;

using System.Security;



using ALRINOR.Renvirio.Geometry;

using ALRINOR.Renvirio.SpatialReferences;



namespace ALRINOR.Renvirio.SpatialReferences
{

    #region Enums

    /// <summary>
    /// The Guid fixes the identity the enum carries for COM-style interop; like the Guids on the
    /// other enums here, keep it unchanged when editing the members.
    /// </summary>
    [GuidAttribute("5C6C34D1-F5C2-4608-8E24-AACC5F83DD04")]

    public enum alrinorCoordinateSystemType

    {

        /// <summary>
        /// Zero is the default of any unset field of this type, so an uninitialised value reads as
        /// unknown rather than as a real system kind.
        /// </summary>
        alrinorCoordinateSystemUnknown = 0,

        alrinorCoordinateSystemCartesian = 1,

        alrinorCoordinateSystemGeographic = 2,

        alrinorCoordinateSystemProjected = 3,

    }



    /// <summary>
    /// Only one definition format is named; the value 0, which is also the default, has no name and
    /// prints as "0" through ToString.
    /// </summary>
    [GuidAttribute("E41E2D34-220C-4125-BBAB-22AABF2329CF")]

    public enum alrinorCrdSysDefType

    {

        alrinorCrdSysTypeProj4 = 1,

    }



    /// <summary>
    /// Datum codes are not a dense index: most lie in the 6000 range, but the list has gaps and a
    /// few members sit far outside it. Never iterate or range-check by incrementing from the first
    /// member; use Enum.GetValues or an explicit lookup instead.
    /// </summary>
    [GuidAttribute("DDD0A934-1C19-4AB4-8B9C-A5636E08980A")]

    public enum alrinorDatumType

    {

        /// <summary>
        /// Custom is 0 and also the default, so a datum field that was never assigned reads as
        /// custom rather than as an error.
        /// </summary>
        alrinorDatumCustom = 0,

        alrinorDatumAiry1830 = 6001,

        alrinorDatumAiryModified = 6002,

        alrinorDatumAustralian = 6003,

        alrinorDatumBessel1841 = 6004,

        alrinorDatumBesselModified = 6005,

        alrinorDatumBesselNamibia = 6006,

        alrinorDatumClarke1858 = 6007,

        alrinorDatumClarke1866 = 6008,

        alrinorDatumClarke1866Michigan = 6009,

        alrinorDatumClarke1880Benoit = 6010,

        alrinorDatumClarke1880IGN = 6011,

        alrinorDatumClarke1880RGS = 6012,

        alrinorDatumClarke1880Arc = 6013,

        alrinorDatumClarke1880SGA = 6014,

        alrinorDatumEverestAdj1937 = 6015,

        alrinorDatumEverestDef1967 = 6016,

        alrinorDatumEverestModified = 6018,

        alrinorDatumGRS1980 = 6019,

        alrinorDatumHelmert1906 = 6020,

        alrinorDatumIndonesian = 6021,

        alrinorDatumInternational1924 = 6022,

        alrinorDatumInternational1967 = 6023,

        alrinorDatumKrasovsky1940 = 6024,

        alrinorDatumNWL9D = 6025,

        alrinorDatumPlessis1817 = 6027,

        alrinorDatumStruve1860 = 6028,

        alrinorDatumWarOffice = 6029,

        alrinorDatumGEM10C = 6031,

        alrinorDatumOSU86F = 6032,

        alrinorDatumOSU91A = 6033,

        alrinorDatumClarke1880 = 6034,

        alrinorDatumSphere = 6035,

        alrinorDatumGRS1967 = 6036,

        alrinorDatumEverest1830 = 6042,

        alrinorDatumEverestDef1962 = 6044,

        alrinorDatumEverestDef1975 = 6045,

        alrinorDatumSphereGRS1980Authalic = 6047,

        alrinorDatumSphereClarke1866Authalic = 6052,

        alrinorDatumSphereInternational1924Authalic = 6053,

        alrinorDatumHughes1980 = 6054,

        alrinorDatumGreek = 6120,

        alrinorDatumGGRS1987 = 6121,

        alrinorDatumATS1977 = 6122,

        alrinorDatumKKJ = 6123,

        alrinorDatumRT1990 = 6124,

        alrinorDatumSamboja = 6125,

        alrinorDatumLithuania1994 = 6126,

        alrinorDatumTete = 6127,

        alrinorDatumMadzansua = 6128,

        alrinorDatumObservatario = 6129,

        alrinorDatumMoznet = 6130,

        alrinorDatumIndian1960 = 6131,

        alrinorDatumF1958 = 6132,

        alrinorDatumEstonia1992 = 6133,

        alrinorDatumPDO1993 = 6134,

        alrinorDatumOldHawaiian = 6135,

        alrinorDatumStLawrenceIsland = 6136,

        alrinorDatumStPaulIsland = 6137,

        alrinorDatumStGeorgeIsland = 6138,

        alrinorDatumPuertoRico = 6139,

        alrinorDatumNorthAmerican1983CSRS = 6140,

        alrinorDatumIsrael = 6141,

        alrinorDatumLocodjo1965 = 6142,

        alrinorDatumAbidjan1987 = 6143,

        alrinorDatumKalianpur1937 = 6144,

        alrinorDatumKalianpur1962 = 6145,

        alrinorDatumKalianpur1975 = 6146,

        alrinorDatumHanoi1972 = 6147,

        alrinorDatumHartebeesthoek1994 = 6148,

        alrinorDatumCH1903 = 6149,

        alrinorDatumCH1903Plus = 6150,

        alrinorDatumSwissTRF1995 = 6151,

        alrinorDatumNorthAmerican1983HARN = 6152,

        alrinorDatumRassadiran = 6153,

        alrinorDatumEuropean1950ED77 = 6154,

        alrinorDatumDabola1981 = 6155,

        alrinorDatumSJTSK = 6156,

        alrinorDatumMountDillon = 6157,

        alrinorDatumNaparima1955 = 6158,

        alrinorDatumEuropeanLibyan1979 = 6159,

        alrinorDatumChosMalal1914 = 6160,

        alrinorDatumPampadelCastillo = 6161,

        alrinorDatumKoreanDatum1985 = 6162,

        alrinorDatumYemenNGN1996 = 6163,

        alrinorDatumSouthYemen = 6164,

        alrinorDatumBissau = 6165,

        alrinorDatumKoreanDatum1995 = 6166,

        alrinorDatumNZG2000 = 6167,

        alrinorDatumAccra = 6168,

        alrinorDatumAmericanSamoa1962 = 6169,

        alrinorDatumSIRGAS = 6170,

        alrinorDatumRGF1993 = 6171,

        alrinorDatumPOSGAR = 6172,

        alrinorDatumIRENET95 = 6173,

        alrinorDatumSierraLeone1924 = 6174,

        alrinorDatumSierraLeone1968 = 6175,

        alrinorDatumAustralianAntarctic1998 = 6176,

        alrinorDatumPulkovo1942Adj1983 = 6178,

        alrinorDatumPulkovo1942Adj1958 = 6179,

        alrinorDatumEstonia1997 = 6180,

        alrinorDatumLuxembourg1930 = 6181,

        alrinorDatumAzoresOccidentalIslands1939 = 6182,

        alrinorDatumAzoresCentralIslands1948 = 6183,

        alrinorDatumAzoresOrientalIslands1940 = 6184,

        alrinorDatumMadeira1936 = 6185,

        alrinorDatumOSNI1952 = 6188,

        alrinorDatumREGVEN = 6189,

        alrinorDatumPOSGAR1998 = 6190,

        alrinorDatumAlbanian1987 = 6191,

        alrinorDatumDouala1948 = 6192,

        alrinorDatumManoca1962 = 6193,

        alrinorDatumQornoq1927 = 6194,

        alrinorDatumScoresbysund1952 = 6195,

        alrinorDatumAmmassalik1958 = 6196,

        alrinorDatumKousseri = 6198,

        alrinorDatumEgypt1930 = 6199,

        alrinorDatumPulkovo1995 = 6200,

        alrinorDatumAdindan = 6201,

        alrinorDatumAustralian1966 = 6202,

        alrinorDatumAustralian1984 = 6203,

        alrinorDatumAinelAbd1970 = 6204,

        alrinorDatumAfgooye = 6205,

        alrinorDatumAgadez = 6206,

        alrinorDatumLisbon = 6207,

        alrinorDatumAratu = 6208,

        alrinorDatumArc1950 = 6209,

        alrinorDatumArc1960 = 6210,

        alrinorDatumBatavia = 6211,

        alrinorDatumBarbados1938 = 6212,

        alrinorDatumBeduaram = 6213,

        alrinorDatumBeijing1954 = 6214,

        alrinorDatumBelge1950 = 6215,

        alrinorDatumBermuda1957 = 6216,

        alrinorDatumBern1898 = 6217,

        alrinorDatumBogota = 6218,

        alrinorDatumBukitRimpah = 6219,

        alrinorDatumCamacupa = 6220,

        alrinorDatumCampoInchauspe = 6221,

        alrinorDatumCape = 6222,

        alrinorDatumCarthage = 6223,

        alrinorDatumChua = 6224,

        alrinorDatumCorregoAlegre = 6225,

        alrinorDatumCotedIvoire = 6226,

        alrinorDatumDeirezZor = 6227,

        alrinorDatumDouala = 6228,

        alrinorDatumEgypt1907 = 6229,

        alrinorDatumEuropean1950 = 6230,

        alrinorDatumEuropean1987 = 6231,

        alrinorDatumFahud = 6232,

        alrinorDatumGandajika1970 = 6233,

        alrinorDatumGaroua = 6234,

        alrinorDatumGuyaneFrancaise = 6235,

        alrinorDatumHuTzuShan = 6236,

        alrinorDatumHungarian1972 = 6237,

        alrinorDatumIndonesian1974 = 6238,

        alrinorDatumIndian1954 = 6239,

        alrinorDatumIndian1975 = 6240,

        alrinorDatumJamaica1875 = 6241,

        alrinorDatumJamaica1969 = 6242,

        alrinorDatumKalianpur1880 = 6243,

        alrinorDatumKandawala = 6244,

        alrinorDatumKertau = 6245,

        alrinorDatumKuwaitOilCompany = 6246,

        alrinorDatumLaCanoa = 6247,

        alrinorDatumProvisionalSAmerican1956 = 6248,

        alrinorDatumLake = 6249,

        alrinorDatumLeigon = 6250,

        alrinorDatumLiberia1964 = 6251,

        alrinorDatumLome = 6252,

        alrinorDatumLuzon1911 = 6253,

        alrinorDatumHitoXVIII1963 = 6254,

        alrinorDatumHeratNorth = 6255,

        alrinorDatumMahe1971 = 6256,

        alrinorDatumMakassar = 6257,

        alrinorDatumETRS1989 = 6258,

        alrinorDatumMalongo1987 = 6259,

        alrinorDatumManoca = 6260,

        alrinorDatumMerchich = 6261,

        alrinorDatumMassawa = 6262,

        alrinorDatumMinna = 6263,

        alrinorDatumMhast = 6264,

        alrinorDatumMonteMario = 6265,

        alrinorDatumMporaloko = 6266,

        alrinorDatumNorthAmerican1927 = 6267,

        alrinorDatumNorthAmericanMichigan = 6268,

        alrinorDatumNorthAmerican1983 = 6269,

        alrinorDatumNahrwan1967 = 6270,

        alrinorDatumNaparima1972 = 6271,

        alrinorDatumNewZealand1949 = 6272,

        alrinorDatumNGO1948 = 6273,

        alrinorDatumDatum73 = 6274,

        alrinorDatumNTF = 6275,

        alrinorDatumNSWC9Z2 = 6276,

        alrinorDatumOSGB1936 = 6277,

        alrinorDatumOSGB1970SN = 6278,

        alrinorDatumOSSN1980 = 6279,

        alrinorDatumPadang1884 = 6280,

        alrinorDatumPalestine1923 = 6281,

        alrinorDatumPointeNoire = 6282,

        alrinorDatumGDA1994 = 6283,

        /// <summary>
        /// GDA2020 uses 1168, below the 6000-range members declared around it, so sorting by value
        /// does not keep the declaration order; GDA1994 at 6283 and GDA2020 at 1168 are far apart
        /// numerically.
        /// </summary>
        alrinorDatumGDA2020 = 1168,

        alrinorDatumPulkovo1942 = 6284,

        alrinorDatumQatar = 6285,

        alrinorDatumQatar1948 = 6286,

        alrinorDatumQornoq = 6287,

        alrinorDatumLomaQuintana = 6288,

        alrinorDatumAmersfoort = 6289,

        alrinorDatumSouthAmerican1969 = 6291,

        alrinorDatumSapperHill1943 = 6292,

        alrinorDatumSchwarzeck = 6293,

        alrinorDatumSegora = 6294,

        alrinorDatumSerindung = 6295,

        alrinorDatumSudan = 6296,

        alrinorDatumTananarive1925 = 6297,

        alrinorDatumTimbalai1948 = 6298,

        alrinorDatumTM65 = 6299,

        alrinorDatumTM75 = 6300,

        alrinorDatumTokyo = 6301,

        alrinorDatumTrinidad1903 = 6302,

        alrinorDatumTrucialCoast1948 = 6303,

        alrinorDatumVoirol1875 = 6304,

        alrinorDatumVoirolUnifie1960 = 6305,

        alrinorDatumBern1938 = 6306,

        alrinorDatumNordSahara1959 = 6307,

        alrinorDatumStockholm1938 = 6308,

        alrinorDatumYacare = 6309,

        alrinorDatumYoff = 6310,

        alrinorDatumZanderij = 6311,

        alrinorDatumMGI = 6312,

        alrinorDatumBelge1972 = 6313,

        alrinorDatumDeutschesHauptdreiecksnetz = 6314,

        alrinorDatumConakry1905 = 6315,

        alrinorDatumDealulPiscului1933 = 6316,

        alrinorDatumDealulPiscului1970 = 6317,

        alrinorDatumNGN = 6318,

        alrinorDatumKuwaitUtility = 6319,

        alrinorDatumWGS1972 = 6322,

        alrinorDatumWGS1972BE = 6324,

        /// <summary>
        /// WGS 1984 is 6326 while alrinorEllipsoidWGS1984 is 7030, so a datum code cannot be turned
        /// into its ellipsoid code by adding 1000, even though pairs such as Airy1830 (6001 and
        /// 7001) differ by exactly that.
        /// </summary>
        alrinorDatumWGS1984 = 6326,

        alrinorDatumAnguilla1957 = 6600,

        alrinorDatumAntigua1943 = 6601,

        alrinorDatumDominica1945 = 6602,

        alrinorDatumGrenada1953 = 6603,

        alrinorDatumMontserrat1958 = 6604,

        alrinorDatumStKitts1955 = 6605,

        alrinorDatumStLucia1955 = 6606,

        alrinorDatumStVincent1945 = 6607,

        alrinorDatumNA1927Definition1976 = 6608,

        alrinorDatumNA1927CGQ77 = 6609,

        alrinorDatumXian1980 = 6610,

        alrinorDatumHongKong1980 = 6611,

        alrinorDatumJG2000 = 6612,

        alrinorDatumGunungSegara = 6613,

        alrinorDatumQN1995 = 6614,

        alrinorDatumPortoSanto1936 = 6615,

        alrinorDatumSelvagemGrande1938 = 6616,

        alrinorDatumSWEREF99 = 6619,

        alrinorDatumPoint58 = 6620,

        alrinorDatumFortMarigot = 6621,

        alrinorDatumSainteAnne = 6622,

        alrinorDatumCSG1967 = 6623,

        alrinorDatumRGFG1995 = 6624,

        alrinorDatumFortDesaix = 6625,

        alrinorDatumReunion1947 = 6626,

        alrinorDatumRGR1992 = 6627,

        alrinorDatumTahiti1952 = 6628,

        alrinorDatumTahaa1954 = 6629,

        alrinorDatumIGN72NukuHiva = 6630,

        alrinorDatumKerguelenIsland1949 = 6631,

        alrinorDatumCombani1950 = 6632,

        alrinorDatumIGN56Lifou = 6633,

        alrinorDatumIGN72GrandeTerre = 6634,

        alrinorDatumST87Ouveaincorrectspheroid = 6635,

        alrinorDatumPetrels1972 = 6636,

        alrinorDatumPointeGeologiePerroud1950 = 6637,

        alrinorDatumSaintPierreetMiquelon1950 = 6638,

        alrinorDatumMOP78 = 6639,

        alrinorDatumRRAF1991 = 6640,

        alrinorDatumIGN53Mare = 6641,

        alrinorDatumST84IledesPins = 6642,

        alrinorDatumST71Belep = 6643,

        alrinorDatumNEA74Noumea = 6644,

        alrinorDatumRGNC1991 = 6645,

        alrinorDatumGrandComoros = 6646,

        alrinorDatumITRF1988 = 6647,

        alrinorDatumITRF1989 = 6648,

        alrinorDatumITRF1990 = 6649,

        alrinorDatumITRF1991 = 6650,

        alrinorDatumITRF1992 = 6651,

        alrinorDatumITRF1993 = 6652,

        alrinorDatumITRF1994 = 6653,

        alrinorDatumITRF1996 = 6654,

        alrinorDatumITRF1997 = 6655,

        alrinorDatumITRF2000 = 6656,

        alrinorDatumReykjavik1900 = 6657,

        alrinorDatumHjorsey1955 = 6658,

        alrinorDatumIslandsNetwork1993 = 6659,

        alrinorDatumHelle1954 = 6660,

        alrinorDatumLatvia1992 = 6661,

        alrinorDatumPortoSanto1995 = 6663,

        alrinorDatumAzoresOrientalIslands1995 = 6664,

        alrinorDatumAzoresCentralIslands1995 = 6665,

        alrinorDatumLisbon1890 = 6666,

        alrinorDatumIraqKuwaitBoundary1992 = 6667,

        alrinorDatumEuropean1979 = 6668,

        alrinorDatumIGM1995 = 6670,

        alrinorDatumVoirol1879 = 6671,

        alrinorDatumChathamIsland1971 = 6672,

        alrinorDatumChathamIslands1979 = 6673,

        alrinorDatumSIRGAS2000 = 6674,

        alrinorDatumGuam1963 = 6675,

        alrinorDatumVientiane1982 = 6676,

        alrinorDatumLao1993 = 6677,

        alrinorDatumLaoNationalDatum1997 = 6678,

        alrinorDatumJouik1961 = 6679,

        alrinorDatumNouakchott1965 = 6680,

        alrinorDatumGulshan303 = 6682,

        alrinorDatumPhilippineReferenceSystem1992 = 6683,

        alrinorDatumGan1970 = 6684,

        alrinorDatumMAGNA = 6686,

        alrinorDatumReseauGeodesiquedelaPolynesieFrancaise = 6687,

        alrinorDatumFatuIva1972 = 6688,

        alrinorDatumIGN63HivaOa = 6689,

        alrinorDatumTahiti1979 = 6690,

        alrinorDatumMoorea1987 = 6691,

        alrinorDatumMaupiti1983 = 6692,

        alrinorDatumNakhleGhanem = 6693,

        alrinorDatumPOSGAR1994 = 6694,

        alrinorDatumKatanga1955 = 6695,

        alrinorDatumKasai1955 = 6696,

        alrinorDatumIGC1962Arcofthe6thParallelSouth = 6697,

        alrinorDatumLePouce1934 = 6699,

        alrinorDatumIGNAstro1960 = 6700,

        alrinorDatumInstitutGeographiqueduCongoBelge1955 = 6701,

        alrinorDatumMauritania1999 = 6702,

        alrinorDatumMhast1951 = 6703,

        alrinorDatumMhastOnshore = 6704,

        alrinorDatumMhastOffshore = 6705,

        alrinorDatumEgyptGulfofSuezS650TL = 6706,

        alrinorDatumTernIsland1961 = 6707,

        alrinorDatumAnna11965 = 6708,

        alrinorDatumBeaconE1945 = 6709,

        alrinorDatumDOS714 = 6710,

        alrinorDatumAstro1952 = 6711,

        alrinorDatumAscensionIsland1958 = 6712,

        alrinorDatumAyabelle = 6713,

        alrinorDatumBellevueIGN = 6714,

        alrinorDatumCampArea = 6715,

        alrinorDatumCanton1966 = 6716,

        alrinorDatumCapeCanaveral = 6717,

        alrinorDatumSolomon1968 = 6718,

        alrinorDatumEasterIsland1967 = 6719,

        alrinorDatumFiji1986 = 6720,

        alrinorDatumFiji1956 = 6721,

        alrinorDatumISTS0611968 = 6722,

        alrinorDatumGrandCayman1959 = 6723,

        alrinorDatumISTS0731969 = 6724,

        alrinorDatumJohnstonIsland1961 = 6725,

        alrinorDatumLittleCayman1961 = 6726,

        alrinorDatumMidway1961 = 6727,

        alrinorDatumPicodeLasNieves = 6728,

        alrinorDatumPitcairn1967 = 6729,

        alrinorDatumSantoDOS1965 = 6730,

        alrinorDatumVitiLevu1916 = 6731,

        alrinorDatumWakeEniwetok1960 = 6732,

        alrinorDatumWakeIsland1952 = 6733,

        alrinorDatumTristan1968 = 6734,

        alrinorDatumKusaie1951 = 6735,

        alrinorDatumDeceptionIsland = 6736,

        alrinorDatumKorea2000 = 6737,

        alrinorDatumHongKong1963 = 6738,

        alrinorDatumHongKong196367 = 6739,

        alrinorDatumParametropZemp1990 = 6740,

        alrinorDatumFaroeDatum1954 = 6741,

        alrinorDatumGDM2000 = 6742,

        alrinorDatumKarbala1979Polservice = 6743,

        alrinorDatumNahrwan1934 = 6744,

        alrinorDatumRauenberg1983 = 6745,

        alrinorDatumPotsdam1983 = 6746,

        alrinorDatumGreenland1996 = 6747,

        alrinorDatumVanuaLevu1915 = 6748,

        alrinorDatumReseauGeodesiquedeNouvelleCaledonie1991To93 = 6749,

        alrinorDatumST87Ouvea = 6750,

        alrinorDatumKertauRSO = 6751,

        alrinorDatumVitiLevu1912 = 6752,

        alrinorDatumfk89 = 6753,

        alrinorDatumLibyanGeodeticDatum2006 = 6754,

        alrinorDatumDatumGeodesiNasional1995 = 6755,

        alrinorDatumVietnam2000 = 6756,

        alrinorDatumSVY21 = 6757,

        alrinorDatumJamaica2001 = 6758,

        /// <summary>
        /// CORS96 at 1133 and NSRS2011 at 1116 lie outside the 6000 range, while NSRS2007 between
        /// them is 6759, so these three related members are not adjacent in value.
        /// </summary>
        alrinorDatumNA1983CORS96 = 1133,

        alrinorDatumNA1983NSRS2007 = 6759,

        alrinorDatumNA1983NSRS2011 = 1116,

        alrinorDatumWGS1966 = 6760,

        alrinorDatumCroatianTerrestrialReferenceSystem = 6761,

        alrinorDatumBermuda2000 = 6762,

        alrinorDatumPitcairn2006 = 6763,

        alrinorDatumRossSeaRegionGeodeticDatum2000 = 6764,

        alrinorDatumSloveniaGeodeticDatum1996 = 6765,

        alrinorDatumITRF2005 = 6896,

        alrinorDatumATF = 6901,

        alrinorDatumNorddeGuerre = 6902,

        alrinorDatumMadrid1870 = 6903,

        /// <summary>
        /// The two Hungarian members take 100000 and 100001, beyond every other datum code here; a
        /// value stored in a 16-bit field, whose maximum is 32767, would not hold them.
        /// </summary>
        alrinorDatumHungaryOrszagos = 100000,

        alrinorDatumHungary2009S = 100001,

    }



    /// <summary>
    /// Ellipsoid codes are numbered separately from datum codes and have gaps too; for example 7016
    /// is followed by 7018, and 7036 by 7041, so no member can be derived from another by
    /// arithmetic.
    /// </summary>
    [GuidAttribute("F16DB8A7-04E6-453F-BCE5-B778939486EB")]

    public enum alrinorEllipsoidType

    {

        /// <summary>
        /// Custom is 0 and is the default of an unassigned field, in the same way as
        /// alrinorDatumCustom.
        /// </summary>
        alrinorEllipsoidCustom = 0,

        alrinorEllipsoidAiry1830 = 7001,

        alrinorEllipsoidAiryModified = 7002,

        alrinorEllipsoidAustralian = 7003,

        alrinorEllipsoidBessel1841 = 7004,

        alrinorEllipsoidBesselModified = 7005,

        alrinorEllipsoidBesselNamibia = 7006,

        alrinorEllipsoidClarke1858 = 7007,

        alrinorEllipsoidClarke1866 = 7008,

        alrinorEllipsoidClarke1866Michigan = 7009,

        alrinorEllipsoidClarke1880Benoit = 7010,

        alrinorEllipsoidClarke1880IGN = 7011,

        alrinorEllipsoidClarke1880RGS = 7012,

        alrinorEllipsoidClarke1880Arc = 7013,

        alrinorEllipsoidClarke1880SGA = 7014,

        alrinorEllipsoidEverest1937 = 7015,

        alrinorEllipsoidEverest1967 = 7016,

        alrinorEllipsoidEverest1830Modified = 7018,

        alrinorEllipsoidGRS1980 = 7019,

        alrinorEllipsoidHelmert1906 = 7020,

        alrinorEllipsoidIndonesian = 7021,

        alrinorEllipsoidInternational1924 = 7022,

        alrinorEllipsoidInternational1967 = 7023,

        alrinorEllipsoidKrasovsky1940 = 7024,

        alrinorEllipsoidNWL9D = 7025,

        alrinorEllipsoidNWL10D = 7026,

        alrinorEllipsoidPlessis1817 = 7027,

        alrinorEllipsoidStruve1860 = 7028,

        alrinorEllipsoidWarOffice = 7029,

        /// <summary>
        /// WGS 1984 is 7030, not 7326, which is one more sign that ellipsoid and datum codes are
        /// separate lists.
        /// </summary>
        alrinorEllipsoidWGS1984 = 7030,

        alrinorEllipsoidGEM10C = 7031,

        alrinorEllipsoidOSU86F = 7032,

        alrinorEllipsoidOSU91A = 7033,

        alrinorEllipsoidClarke1880 = 7034,

        alrinorEllipsoidSphere = 7035,

        alrinorEllipsoidGRS1967 = 7036,

        alrinorEllipsoidATS1977 = 7041,

        alrinorEllipsoidEverest1830 = 7042,

        alrinorEllipsoidWGS1972 = 7043,

        alrinorEllipsoidEverest1962 = 7044,

        alrinorEllipsoidEverest1975 = 7045,

        alrinorEllipsoidXian1980 = 7049,

        alrinorEllipsoidGRS1967Truncated = 7050,

        alrinorEllipsoidDanish1876 = 7051,

        alrinorEllipsoidSphereClarke1866Authalic = 7052,

        alrinorEllipsoidHough1960 = 7053,

        alrinorEllipsoidPZ1990 = 7054,

        alrinorEllipsoidClarke1880IntlFt = 7055,

        alrinorEllipsoidEverestModified1969 = 7056,

        alrinorEllipsoidSphereInternational1924Authalic = 7057,

        alrinorEllipsoidHughes1980 = 7058,

    }



    /// <summary>
    /// Only two distinct values exist: 1 for a constant offset and 2 for a model. Every further
    /// name below is an alias of one of them, and no member is 0, so a default-initialised field
    /// holds an unnamed value.
    /// </summary>
    [GuidAttribute("3F7389F6-10A7-4D04-95DE-A9E2B6395D7C")]

    public enum alrinorGeoidModelType

    {

        alrinorGeoidModelTypeOffset = 1,

        alrinorGeoidModelTypeModel = 2,

        // name of another version: a constant separation (written to and read from WKT as Vertical_Shift)
        alrinorGeoidModelType_SeparationGrid = alrinorGeoidModelTypeOffset,

        // names of another version
        alrinorAverageGeoidSeparation = alrinorGeoidModelTypeOffset,
        /// <summary>
        /// The average-separation names and the custom names further down all equal the offset
        /// value 1, while the raster, model, file and hgt names all equal 2. A switch can therefore
        /// list only one name per value, since two case labels with the same constant do not
        /// compile.
        /// </summary>
        alrinorGeoidModelTypeAverage = alrinorGeoidModelTypeOffset,
        alrinorGeoidModelTypeAverageGeoidSeparation = alrinorGeoidModelTypeOffset,
        alrinorGeoidModelTypeRaster = alrinorGeoidModelTypeModel,
        alrinorGeoidModelTypeGeoidModel = alrinorGeoidModelTypeModel,
        // a geoid model file, and a user's own (constant separation) geoid
        alrinorGeoidModelFile = alrinorGeoidModelTypeModel,
        /// <summary>
        /// alrinorHgtFile and alrinorGeoidModelFile both equal alrinorGeoidModelTypeModel, so this
        /// enum alone cannot tell a height file from another model file.
        /// </summary>
        alrinorHgtFile = alrinorGeoidModelTypeModel,
        alrinorGeoidModelCustom = alrinorGeoidModelTypeOffset,
        alrinorCustomGeoidModel = alrinorGeoidModelTypeOffset,
    }



    /// <summary>
    /// Zero is unknown and the default; the model kinds run from 1 to 4, with CSCS at 1, which
    /// alrinorCCSModelType also names.
    /// </summary>
    [GuidAttribute("5C5AE96C-5F0D-4762-820A-F694AD9E92A0")]

    public enum alrinorGridBasedTransformationModelType

    {

        alrinorGridBasedTrfTypeUnknown = 0,

        alrinorGridBasedTrfTypeCSCS = 1,

        alrinorGridBasedTrfTypeNADCON = 2,

        alrinorGridBasedTrfTypeHARN = 3,

        /// <summary>
        /// NTv2 at 4 is the highest code; no named member exists above it, so a larger value read
        /// from a file falls outside the enum.
        /// </summary>
        alrinorGridBasedTrfTypeNTv2 = 4,

        // names of another version
        alrinorCCSModelType = alrinorGridBasedTrfTypeCSCS,
    }



    /// <summary>
    /// Height kind has two values, ellipsoidal 1 and orthometric 2, and no zero member, so a
    /// default field holds neither kind.
    /// </summary>
    [GuidAttribute("F51F5B11-C365-44C5-A7F8-4EC10589BBEB")]

    public enum alrinorHeightKind

    {

        alrinorHeightKindEllipsoidal = 1,

        alrinorHeightKindOrthometric = 2,

        // names of another version
        alrinorElipsoidalHeight = alrinorHeightKindEllipsoidal,
        /// <summary>
        /// From here the next five names equal 1 and the last four equal 2. Enum.GetName or
        /// ToString on such a value may return any one of its names rather than the one the caller
        /// used, so compare by value, never by name string.
        /// </summary>
        alrinorHeightKindEllipsoidalHeight = alrinorHeightKindEllipsoidal,
        alrinorHeightKindEllipsoidFixHeight = alrinorHeightKindEllipsoidal,
        alrinorEllipsoidal = alrinorHeightKindEllipsoidal,
        alrinorEllipsoidalHeight = alrinorHeightKindEllipsoidal,
        HeightKindBaseEllipsoidal = alrinorHeightKindEllipsoidal,
        alrinorMsl = alrinorHeightKindOrthometric,
        alrinorOrthometricHeight = alrinorHeightKindOrthometric,
        alrinorOrthometricHeightKind = alrinorHeightKindOrthometric,
        Orthometric = alrinorHeightKindOrthometric,
    }



    /// <summary>
    /// Southern is 1 and northern is 2; the zero value that a default field holds names neither
    /// hemisphere.
    /// </summary>
    [GuidAttribute("F594EE57-EDCC-4AD4-BC03-00BD041A0B7B")]

    public enum alrinorHemisphere

    {

        alrinorSouthernHemisphere = 1,

        alrinorNorthernHemisphere = 2,

        // names of another version
        alrinorHemisphereNorth = alrinorNorthernHemisphere,
    }



    /// <summary>
    /// The two Lambert variants are 1 and 2, and the tangent and secant aliases below map to them
    /// in that order.
    /// </summary>
    [GuidAttribute("EB8CD0FA-525C-4EC1-A522-0DFEBDAB5CFF")]

    public enum alrinorLambertProjectionType

    {

        alrinorLambertProjectionType1 = 1,

        alrinorLambertProjectionType2 = 2,

        // names of another version: one standard parallel (1SP) and two (2SP)
        alrinorLambertProjectionType_Tangent = alrinorLambertProjectionType1,
        alrinorLambertProjectionType_Secant = alrinorLambertProjectionType2,

    }



    /// <summary>
    /// Point types are flags, with one bit each for orthometric height (1), ellipsoidal height (2),
    /// geographic (4), cartesian (8) and projected (16). Each combined member adds one coordinate
    /// bit to one height bit; for example, projected with ellipsoidal height is 16 | 2 = 18, and
    /// cartesian with orthometric height is 8 | 1 = 9.
    /// </summary>
    [GuidAttribute("DFFEEB37-2A5D-45B2-B7A1-3AEDAA3EA1A1")]

    [Flags]

    public enum alrinorPointType

    {

        /// <summary>
        /// Unknown and its alias Base are 0. A zero flag is contained in every value, so
        /// HasFlag(alrinorPointTypeUnknown) returns true for any point type; test for it with
        /// equality instead.
        /// </summary>
        alrinorPointTypeUnknown = 0,
        // the base kind of the target system (geographic or projected), no kind bits of its own
        alrinorPointTypeBase = alrinorPointTypeUnknown,
        // names of other versions: projected coordinates (east, north), orthometric height, and both
        alrinorPointTypeEN = alrinorPointTypeProjected,
        /// <summary>
        /// These aliases refer to members declared further down, which C# allows within an enum; EN
        /// is 16, H is 1 and PBH is 17.
        /// </summary>
        alrinorPointTypeH = alrinorPointTypeOrthometricHeight,
        alrinorPointTypePBH = alrinorPointTypeProjectedOrthometric,

        alrinorPointTypeOrthometricHeight = 1,

        alrinorPointTypeEllipsoidalHeight = 2,

        alrinorPointTypeGeographic = 4,

        alrinorPointTypeCartesian = 8,

        alrinorPointTypeProjected = 16,

        /// <summary>
        /// Cartesian with ellipsoidal height is 8 | 2 = 10. Because combined members are plain bit
        /// sums, (type &amp; alrinorPointTypeProjected) != 0 picks out every projected kind, 16, 17
        /// and 18, whatever its height bit.
        /// </summary>
        alrinorPointTypeCartesianEllipsoidal = 10,

        alrinorPointTypeCartesianOrthometric = 9,

        /// <summary>
        /// Geographic with ellipsoidal height is 4 | 2 = 6, and with orthometric height it is 4 | 1
        /// = 5.
        /// </summary>
        alrinorPointTypeGeographicEllipsoidal = 6,

        alrinorPointTypeGeographicOrthometric = 5,

        alrinorPointTypeProjectedEllipsoidal = 18,

        alrinorPointTypeProjectedOrthometric = 17,

        /// <summary>
        /// The geocentric, grid and geodetic names from here reuse single coordinate bits, and the
        /// two height names reuse single height bits, so none of them sets a second bit.
        /// </summary>
        alrinorGeocentric = alrinorPointTypeCartesian,

        alrinorGridCoords = alrinorPointTypeProjected,

        alrinorGeodetic = alrinorPointTypeGeographic,

        alrinorEllipsoidHeight = alrinorPointTypeEllipsoidalHeight,

        alrinorOrthometricHeight = alrinorPointTypeOrthometricHeight,

        // names of other versions: the kind of coordinates (geographic, projected) and of height
        // (with height: orthometric, above the geoid; without: ellipsoidal)
        alrinorGeographicPointType = alrinorPointTypeGeographic,
        alrinorProjectedPointType = alrinorPointTypeProjected,
        /// <summary>
        /// The with-height name is the orthometric bit 1 and the without-height name is the
        /// ellipsoidal bit 2, so "without height" still means a set bit, not the value 0.
        /// </summary>
        alrinorWithHeightPointType = alrinorPointTypeOrthometricHeight,
        alrinorWithoutHeightPointType = alrinorPointTypeEllipsoidalHeight,
        AlrinorPointTypeGeographic = alrinorPointTypeGeographic,
        AlrinorPointType2DCart = alrinorPointTypeProjected,
        AlrinorPointType3DSimple = alrinorPointTypeEllipsoidalHeight,
        AlrinorPointType3DOrtho = alrinorPointTypeOrthometricHeight,
        /// <summary>
        /// vAlrinorPoint3D and ALRINOR_POINTTYPE_GEOGRAPHIC_WITH_HEIGHT both equal 6, geographic
        /// plus ellipsoidal height, while ALRINOR_POINTTYPE_GEOGRAPHIC_2D is the bare geographic
        /// bit 4.
        /// </summary>
        vAlrinorPoint3D = alrinorPointTypeGeographicEllipsoidal,
        POINT_LatLon = alrinorPointTypeGeographic,
        POINT_XY = alrinorPointTypeProjected,
        /// <summary>
        /// POINT_Z is only the ellipsoidal height bit 2; a point with latitude, longitude and
        /// height is POINT_LatLon | POINT_Z, which is 6.
        /// </summary>
        POINT_Z = alrinorPointTypeEllipsoidalHeight,
        ALRINOR_POINTTYPE_GEOGRAPHIC_WITH_HEIGHT = alrinorPointTypeGeographicEllipsoidal,
        ALRINOR_POINTTYPE_GEOGRAPHIC_2D = alrinorPointTypeGeographic,
        // the map point of a view (projected map coordinates), name of another version
        CoordinateSurveyPoint = alrinorPointTypeProjected,

    }



    #endregion



    public static class DllImportConstants

    {

        /// <summary>
        /// The DllImport attributes below write the literal "SpatialReferences" rather than this
        /// constant, so renaming the library means changing each of them as well as this value.
        /// </summary>
        public const string dllFileName = "SpatialReferences";

    }



}

#region ScalarReferenceFactory

namespace ALRINOR.Renvirio.SpatialReferences {



    /// <summary>
    /// Each of the three classes below builds its instance through a native CreateInstance export
    /// and carries a Guid as its interop identity.
    /// </summary>
    [Guid("4BE216AD-19DA-45C2-BC57-BDF95211BBB4")]

    public class ScalarReferenceFactoryClass :  ALRINOR.Renvirio.SpatialReferences.IScalarReferenceFactory {



        /// <summary>
        /// The extern returns an int result and writes the native interface pointer to ipInterface.
        /// P/Invoke resolves the library and entry point on the first call, so a missing library or
        /// export shows up as DllNotFoundException or EntryPointNotFoundException from the
        /// constructor, not when the class is loaded.
        /// </summary>
        [DllImport("SpatialReferences", EntryPoint="ScalarReferenceFactoryClass_CreateInstance")]

        private static extern int ScalarReferenceFactoryClass_CreateInstance(out IntPtr ipInterface);



        public ScalarReferenceFactoryClass() {

            // The extern is passed as a method group, which converts to the delegate type that
            // CreateInstance takes. The type argument is this same class, as in the other two
            // wrappers, so each class keeps its own entry point paired with its own type.
            this.CreateInstance<ALRINOR.Renvirio.SpatialReferences.ScalarReferenceFactoryClass>(ScalarReferenceFactoryClass_CreateInstance);



        }



    }



}



#endregion

#region SpatialReferenceFactory

namespace ALRINOR.Renvirio.SpatialReferences {



    /// <summary>
    /// The spatial reference factory follows the same pattern as the scalar reference factory, with
    /// its own export and Guid.
    /// </summary>
    [Guid("D0B29E5F-03CA-4189-A9B6-75D17213ACB8")]

    public class SpatialReferenceFactoryClass :  ALRINOR.Renvirio.SpatialReferences.ISpatialReferenceFactory {



        /// <summary>
        /// The entry point name must match the native export exactly; a mismatch fails only when
        /// the constructor first runs.
        /// </summary>
        [DllImport("SpatialReferences", EntryPoint="SpatialReferenceFactoryClass_CreateInstance")]

        private static extern int SpatialReferenceFactoryClass_CreateInstance(out IntPtr ipInterface);



        public SpatialReferenceFactoryClass() {

            // This constructor differs from the other two only in the type argument and the entry
            // point, and both must change together when the pattern is copied.
            this.CreateInstance<ALRINOR.Renvirio.SpatialReferences.SpatialReferenceFactoryClass>(SpatialReferenceFactoryClass_CreateInstance);



        }



    }



}



#endregion

#region AlrinorCrdSysDataset

namespace ALRINOR.Renvirio.SpatialReferences {



    /// <summary>
    /// The dataset wrapper follows the same construction pattern as the two factories.
    /// </summary>
    [Guid("423615A2-20F8-4BCB-84DE-D45D53953D28")]

    public class AlrinorCrdSysDatasetClass :  ALRINOR.Renvirio.SpatialReferences.IAlrinorCrdSysDataset {



        /// <summary>
        /// Like the other externs, this one is private, so the constructor below is its only
        /// caller.
        /// </summary>
        [DllImport("SpatialReferences", EntryPoint="AlrinorCrdSysDatasetClass_CreateInstance")]

        private static extern int AlrinorCrdSysDatasetClass_CreateInstance(out IntPtr ipInterface);



        public AlrinorCrdSysDatasetClass() {

            // The entry point and type argument here belong to the dataset class and must stay
            // paired as in the factories.
            this.CreateInstance<ALRINOR.Renvirio.SpatialReferences.AlrinorCrdSysDatasetClass>(AlrinorCrdSysDatasetClass_CreateInstance);



        }



    }



}



#endregion
