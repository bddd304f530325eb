/*
 * Declares one event whose handlers receive a TimeSpan argument.
 */
using System;

namespace GenericUtilsNet
{
    public interface ITimeShiftNotifier
    {
        event EventHandler<TimeSpan> OnTimeShift;
    }
}
