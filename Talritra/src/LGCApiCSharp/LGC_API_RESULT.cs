/*
 * Defines the result codes as a uint enum. Zero alone means success, and every other member has
 * its top bit set, so failure shows either as any value other than LST_S_OK or as that bit being
 * set. The values fall into three ranges by their second-lowest byte: 0x80EE00xx, 0x80EE10xx and
 * 0x80EE20xx.
 */
namespace LGCApiCSharp
{
    /// <summary>
    /// The uint base type is needed because each failure value lies above int.MaxValue and would
    /// not fit a default int enum. For example, 0x80EE0001 is 2163081217.
    /// </summary>
    public enum LGC_API_RESULT : uint {
        // IPC errors
        LST_S_OK        = 0u,
        LST_E_VERSION_IS_INCOMPATIBLE           = 0x80EE0001,

        /// <summary>
        /// In this range the members come in adjacent groups by area, such as launch, import or
        /// login, with one value each for not met, cannot and requested.
        /// </summary>
        LST_E_LGC_IS_NOT_FOUND                  = 0x80EE0002,
        LST_E_LGC_IS_NOT_LAUNCHED               = 0x80EE0003,
        LST_E_CANT_LAUNCH_LGC                   = 0x80EE0004,
        LST_E_LGC_LAUNCH_REQUESTED              = 0x80EE0005,

        LST_E_GAME_IS_NOT_IMPORTED              = 0x80EE0006,
        LST_E_CANT_IMPORT_GAME                  = 0x80EE0007,
        LST_E_GAME_IMPORT_REQUESTED             = 0x80EE0008,

        LST_E_USER_IS_NOT_LOGGED                = 0x80EE0009,
        LST_E_CANT_LOGIN                        = 0x80EE000A,
        LST_E_LOGIN_REQUESTED                   = 0x80EE000B,

        LST_E_API_VERSION_NOT_SUPPORTED         = 0x80EE000C,

        LST_E_LEGAL_DOCS_ARE_NOT_ACCEPTED       = 0x80EE000D,
        LST_E_LEGAL_DOCS_ACCEPTANCE_REQUESTED   = 0x80EE000E,

        LST_E_LGC_IS_RUNNING_IN_ANOTHER_OS_SESSION        = 0x80EE000F,
        LST_E_CANT_ASK_TO_CLOSE_LGC_IN_ANOTHER_OS_SESSION = 0x80EE0010,
        LST_E_ASKED_TO_CLOSE_LGC_IN_ANOTHER_OS_SESSION    = 0x80EE0011,

        LST_E_ANOTHER_GAME_IS_RUNNING                     = 0x80EE0012,

        LST_E_HIGHLIGHTED_ANOTHER_RUNNING_GAME            = 0x80EE0013,
        LST_E_CANT_HIGHLIGHT_ANOTHER_RUNNING_GAME         = 0x80EE0014,

        LST_E_UPDATE_IS_NOT_COMPLETE                      = 0x80EE0015,
        LST_E_UPDATE_REQUESTED                            = 0x80EE0016,

        // Public errors
        LST_E_FAIL          = 0x80EE1001,
        LST_E_ABORT         = 0x80EE1002,
        LST_E_NOT_INITIALIZED             = 0x80EE1003,
        LST_E_CANCELLED_BY_USER           = 0x80EE1004,
        LST_E_NETWORK_ERROR               = 0x80EE1005,
        LST_E_NO_DATA_FOUND               = 0x80EE1006,
        LST_E_INVALID_ARGUMENT            = 0x80EE1007,
        LST_E_ASYNC_ALREADY_RUNNING       = 0x80EE1008,
        LST_E_NOT_SUPPORTED               = 0x80EE1009,

        /// <summary>
        /// From here on, the codes use the 0x80EE20xx range, which is kept apart from the
        /// 0x80EE10xx public errors above.
        /// </summary>
        LST_E_INTERNAL                    = 0x80EE2000,
        LST_E_SYNC_FAIL                   = 0x80EE2001,
        LST_E_IPC_SERIALIZATION_ERR       = 0x80EE2002,
        LST_E_OUTOFMEMORY                 = 0x80EE2003,
        LST_E_INSUFFICIENT_BUFFER         = 0x80EE2005,
        LST_E_UNEXPECTED                  = 0x80EE2006
    }
}
