/*
 * A delegate that turns a server time in milliseconds into a client DateTime.
 */
using System;

namespace Shared.DataClass
{
    public delegate DateTime GetOffsetAppliedClientTimeFunc(long serverTimeMs);
}
