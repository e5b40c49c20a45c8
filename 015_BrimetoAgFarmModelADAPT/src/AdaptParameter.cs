/*
 * Holds one fixed application identifier string as a shared read-only static value.
 */
using System;

namespace Brimeto.Ag.FarmModel.ADAPT
{
    class AdaptParameter
    {
        public static readonly string ApplicationId = 
            "{0d60fc36-1a08-4c32-b525-7279a34c85ec}";
    }
}
