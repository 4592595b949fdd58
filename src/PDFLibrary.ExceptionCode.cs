/*
 * Declares the error codes nested in PDFLibrary.Exception, together with a static table that pairs
 * each native integer code with its Code member. The codes fall into blocks by thousands: 1 to 9,
 * 1001 to 1015, 2001 to 2011, 3001 to 3045, and a lone 4001 for Unmapped. The integer in every
 * tuple equals the explicit value of the enum member it names. Because of that, the table and the
 * enum have to be edited together, or the two will disagree about what a native number means.
 */
using System;

public abstract partial class PDFLibrary
{
    public partial class Exception : System.Exception
    {
        /// <summary>
        /// Pairs each native integer with its Code member, one tuple per member, in the same order
        /// as the enum below. For example, the tuple for 3026 names PDLPDFWrongPassword, whose enum
        /// value is also 3026. A new code needs both a tuple here and a member below carrying the
        /// same number. The table is static, so it is built once for the Exception type and shared
        /// by every instance.
        /// </summary>
        private static EnumMap<Code> mapCode = new EnumMap<Exception.Code> (
            Tuple.Create (1, Code.Unknown),
            Tuple.Create (2, Code.WrongParam),
            Tuple.Create (3, Code.WrongFormat),
            Tuple.Create (4, Code.NoLicense),
            Tuple.Create (5, Code.ItemtNotFound),
            Tuple.Create (6, Code.NotInitialized),
            Tuple.Create (7, Code.Inconsistency),
            Tuple.Create (8, Code.OperationNotAvailable),
            Tuple.Create (9, Code.NotImplemented),

            Tuple.Create (1001, Code.CELWrongParam),
            Tuple.Create (1002, Code.CELSystem),
            Tuple.Create (1003, Code.CELNotEnoughResources),
            Tuple.Create (1004, Code.CELFileSystem),
            Tuple.Create (1005, Code.CELNotEnoughMemory),
            Tuple.Create (1006, Code.CELWrongFormat),
            Tuple.Create (1007, Code.CELItemNotFound),
            Tuple.Create (1008, Code.CELItemAlreadyExists),
            Tuple.Create (1009, Code.CELExternalResourceNotFound),
            Tuple.Create (1010, Code.CELInconsistency),
            Tuple.Create (1011, Code.CELUnknown),
            Tuple.Create (1012, Code.CELNotInitialized),
            Tuple.Create (1013, Code.CELOperationNotAvailable),
            Tuple.Create (1014, Code.CELAborted),
            Tuple.Create (1015, Code.CELJavaScriptEngineFailure),

            Tuple.Create (2001, Code.LMLWrongParam),
            Tuple.Create (2002, Code.LMLWrongFormat),
            Tuple.Create (2003, Code.LMLItemNotFound),
            Tuple.Create (2004, Code.LMLInconsistency),
            Tuple.Create (2005, Code.LMLUnknown),
            Tuple.Create (2006, Code.LMLOperationNotAvailable),
            Tuple.Create (2007, Code.LMLInvalidPIN),
            Tuple.Create (2008, Code.LMLMissingUpgradePINBro),
            Tuple.Create (2009, Code.LMLClockTampering),
            Tuple.Create (2010, Code.LMLDataTampering),
            Tuple.Create (2011, Code.LMLBadLicense),

            Tuple.Create (3001, Code.PDLUnknown),
            Tuple.Create (3002, Code.PDLNotImplemented),
            Tuple.Create (3003, Code.PDLNotEnoughMemory),
            Tuple.Create (3004, Code.PDLOutOfRange),
            Tuple.Create (3005, Code.PDLInconsistency),
            Tuple.Create (3006, Code.PDLObjectNotFound),
            Tuple.Create (3007, Code.PDLObjectAlreadyExists),
            Tuple.Create (3008, Code.PDLWrongParam),
            Tuple.Create (3009, Code.PDLSmallBuffer),
            Tuple.Create (3010, Code.PDLObjNotSupportedOperation),
            Tuple.Create (3011, Code.PDLCannotMapCharacter),
            Tuple.Create (3012, Code.PDLNotInitialized),
            Tuple.Create (3013, Code.PDLNotEnoughResources),
            Tuple.Create (3014, Code.PDLObjectBusy),
            Tuple.Create (3015, Code.PDLWrongFormat),
            Tuple.Create (3016, Code.PDLMissingResource),
            Tuple.Create (3017, Code.PDLResourceDamaged),
            Tuple.Create (3018, Code.PDLPDFStructure),
            Tuple.Create (3019, Code.PDLPDFSyntax),
            Tuple.Create (3020, Code.PDLPDFObjectDamaged),
            Tuple.Create (3021, Code.PDLPDFResourceDamaged),
            Tuple.Create (3022, Code.PDLPDFStreamCorrupted),
            Tuple.Create (3023, Code.PDLPDFUnsupportedFeature),
            Tuple.Create (3024, Code.PDLPDFCRTTableFull),
            Tuple.Create (3025, Code.PDLPDFIncompatibleVersion),
            Tuple.Create (3026, Code.PDLPDFWrongPassword),
            Tuple.Create (3027, Code.PDLPDFNoSecHandler),
            Tuple.Create (3028, Code.PDLPDFIncompatibleSecHandler),
            Tuple.Create (3029, Code.PDLPSStructure),
            Tuple.Create (3030, Code.PDLPSSyntax),
            Tuple.Create (3031, Code.PDLPSStackUnderflow),
            Tuple.Create (3032, Code.PDLPSStackOverflow),
            Tuple.Create (3033, Code.PDLPSTypeCheck),
            Tuple.Create (3034, Code.PDLPSRangeCheck),
            Tuple.Create (3035, Code.PDLPSUndefinedResult),
            Tuple.Create (3036, Code.PDLIMGUnrecognizedFormat),
            Tuple.Create (3037, Code.PDLFileOpen),
            Tuple.Create (3038, Code.PDLFileSave),
            Tuple.Create (3039, Code.PDLFileCreate),
            Tuple.Create (3040, Code.PDLFileIO),
            Tuple.Create (3041, Code.PDLFileReadOnly),
            Tuple.Create (3042, Code.PDLFileNotOpen),
            Tuple.Create (3043, Code.PDLMMGeneralFailure),
            Tuple.Create (3044, Code.PDLMMInconsistency),
            Tuple.Create (3045, Code.PDLFormNoData),

            Tuple.Create (4001, Code.Unmapped)
        );

        /// <summary>
        /// Explicit values pin every member to its native number. Members can therefore be
        /// reordered or inserted without shifting the values the table above depends on. The
        /// thousands digit groups the codes into blocks.
        /// </summary>
        public enum Code
        {
            /// <summary>
            /// The general block runs from 1 to 9 with no gaps, and it is the only block below one
            /// thousand.
            /// </summary>
            Unknown = 1,
            WrongParam = 2,
            WrongFormat = 3,
            NoLicense = 4,
            ItemtNotFound = 5,
            NotInitialized = 6,
            Inconsistency = 7,
            OperationNotAvailable = 8,
            NotImplemented = 9,

            /// <summary>
            /// Each block restarts at one above its thousand, so the last digits alone do not
            /// identify a code. For example, 1002 is CELSystem while 2002 is LMLWrongFormat.
            /// </summary>
            CELWrongParam = 1001,
            CELSystem = 1002,
            CELNotEnoughResources = 1003,
            CELFileSystem = 1004,
            CELNotEnoughMemory = 1005,
            CELWrongFormat = 1006,
            CELItemNotFound = 1007,
            CELItemAlreadyExists = 1008,
            CELExternalResourceNotFound = 1009,
            CELInconsistency = 1010,
            CELUnknown = 1011,
            CELNotInitialized = 1012,
            CELOperationNotAvailable = 1013,
            CELAborted = 1014,
            CELJavaScriptEngineFailure = 1015,

            /// <summary>
            /// The 2000 block runs from 2001 to 2011. Member names here must match the names used
            /// in the table exactly, so renaming one means editing both places.
            /// </summary>
            LMLWrongParam = 2001,
            LMLWrongFormat = 2002,
            LMLItemNotFound = 2003,
            LMLInconsistency = 2004,
            LMLUnknown = 2005,
            LMLOperationNotAvailable = 2006,
            LMLInvalidPIN = 2007,
            LMLMissingUpgradePINBro = 2008,
            LMLClockTampering = 2009,
            LMLDataTampering = 2010,
            LMLBadLicense = 2011,

            /// <summary>
            /// The 3000 block is the largest, running consecutively from 3001 to 3045.
            /// </summary>
            PDLUnknown = 3001,
            PDLNotImplemented = 3002,
            PDLNotEnoughMemory = 3003,
            PDLOutOfRange = 3004,
            PDLInconsistency = 3005,
            PDLObjectNotFound = 3006,
            PDLObjectAlreadyExists = 3007,
            PDLWrongParam = 3008,
            PDLSmallBuffer = 3009,
            PDLObjNotSupportedOperation = 3010,
            PDLCannotMapCharacter = 3011,
            PDLNotInitialized = 3012,
            PDLNotEnoughResources = 3013,
            PDLObjectBusy = 3014,
            PDLWrongFormat = 3015,
            PDLMissingResource = 3016,
            PDLResourceDamaged = 3017,
            PDLPDFStructure = 3018,
            PDLPDFSyntax = 3019,
            PDLPDFObjectDamaged = 3020,
            PDLPDFResourceDamaged = 3021,
            PDLPDFStreamCorrupted = 3022,
            PDLPDFUnsupportedFeature = 3023,
            PDLPDFCRTTableFull = 3024,
            PDLPDFIncompatibleVersion = 3025,
            PDLPDFWrongPassword = 3026,
            PDLPDFNoSecHandler = 3027,
            PDLPDFIncompatibleSecHandler = 3028,
            PDLPSStructure = 3029,
            PDLPSSyntax = 3030,
            PDLPSStackUnderflow = 3031,
            PDLPSStackOverflow = 3032,
            PDLPSTypeCheck = 3033,
            PDLPSRangeCheck = 3034,
            PDLPSUndefinedResult = 3035,
            PDLIMGUnrecognizedFormat = 3036,
            PDLFileOpen = 3037,
            PDLFileSave = 3038,
            PDLFileCreate = 3039,
            PDLFileIO = 3040,
            PDLFileReadOnly = 3041,
            PDLFileNotOpen = 3042,
            PDLMMGeneralFailure = 3043,
            PDLMMInconsistency = 3044,
            PDLFormNoData = 3045,

            /// <summary>
            /// Unmapped sits alone in its own thousand, apart from the four numbered blocks above
            /// it.
            /// </summary>
            Unmapped = 4001
        }
    }
}
