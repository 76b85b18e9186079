/*
 * Declares a marker attribute that takes a type argument. The constructor ignores that type and
 * stores nothing, so only the attribute's presence on a static method has any effect.
 */
using System;
using System.Linq;

/// <summary>
/// Annotation that indicates to the IL2CPP AOT compiler that a function will be
/// invoked from native code. When the callback is invoked, the runtime will call
/// the function with its interpreter without needing to create the wrapper code
/// at runtime, which goes against iOS restrictions. The function must have been
/// declared 'static' to work.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type) { }
}
