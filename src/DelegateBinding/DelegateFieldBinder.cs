/*
 * Fills the public static fields of a delegate type with delegates bound to methods that are
 * looked up by metadata tokens in this assembly's manifest module.
 */
using System;

namespace DelegateBinding
{
    internal class DelegateFieldBinder
    {
        internal delegate void ObjectCallback(object o);
        internal static System.Reflection.Module module;

        internal static void BindFields(int typeToken)
        {
            // Adds 0x02000000, the TypeDef table prefix, so typeToken 5 resolves TypeDef row 5.
            Type type = module.ResolveType(33554432 + typeToken);
            System.Reflection.FieldInfo[] fields = type.GetFields();

            for (int i = 0; i < fields.Length; i++)
            {
                System.Reflection.FieldInfo fieldinfo = fields[i];
                // A field token already carries 0x04000000, so field token 0x04000005 becomes
                // 0x0A000005, a MemberRef with the same row number.
                System.Reflection.MethodInfo methodinfo = (System.Reflection.MethodInfo)module.ResolveMethod(fieldinfo.MetadataToken + 100663296);
                // Null target requires static fields of the delegate type itself.
                fieldinfo.SetValue(null, Delegate.CreateDelegate(type, methodinfo));
            }
        }

        static DelegateFieldBinder()
        {
            module = typeof(DelegateFieldBinder).Assembly.ManifestModule;
        }
    }
}
