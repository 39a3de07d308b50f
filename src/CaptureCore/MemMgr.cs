/*
 * Declares a 16-byte sequential native struct whose Destroy passes the instance pointer to
 * Module1.DeleteNativeObject.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
 namespace std
{
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct NativeObject
    {
        [SpecialName]
        public static unsafe void Destroy(NativeObject* instance)
        {
            Module1.DeleteNativeObject(instance);
        }
    }
}
