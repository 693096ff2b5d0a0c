/*
 * Permission bits, each a distinct power of two, combinable with bitwise OR.
 */
using System;

namespace Bindings
{
    [Flags]
    public enum Permissions
    {
        Read = 1,
        Write = 2,
        Execute = 4,
        Delete = 8,
        Share = 16,
        Admin = 32,
        Invite = 64,
        Export = 128,
    }
}
