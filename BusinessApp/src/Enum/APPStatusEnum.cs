/*
 * Lifecycle states, numbered from 1, passed to the push OpenUrl callback.
 */
using System;
namespace BusinessApp.Enum
{
    public enum APPStatusEnum
    {
        Active = 1,
        InActive = 2,
        Background = 3,
        Closed = 4,
    }
}
