/*
 * Holds one constant string that identifies the RPC contract version callers share.
 */
using System;

namespace Solleren.TSS.RPC
{
    public static class ContractVersion
    {
        public const string Version = "5e132e3aa1d3f7ecb2206599d1bd3079b7f80599";
    }
}
