using System;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Holds no registrations, so Initialize leaves the domain as it was; later calls to it add
    /// nothing.
    /// </summary>
    class CLRBindings
    {


        /// <summary>
        /// Initialize the CLR binding, please invoke this AFTER CLR Redirection registration
        /// </summary>
        public static void Initialize(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
        }
    }
}
