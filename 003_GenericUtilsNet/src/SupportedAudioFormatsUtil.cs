/*
 * Two enums: ParameterType, implicitly 0 to 2, and SupportedAudioCheckReason, explicitly 1 and 2.
 */
using System;

namespace GenericUtilsNet
{
    public enum ParameterType
    {
        Bool,
        Int,
        String
    }

    public enum SupportedAudioCheckReason
    {
        Playback = 0x1,
        Upload = 0x2
    }
}
