using System;
using System.IO;
using System.Reflection;

partial class MetaWebExInterfaceLoader
{
    //----------------------------------------------------------
    // LoadInterface: an instance of the engine plug-in's class that implements T, null where it has none
    //----------------------------------------------------------
    public T LoadInterface<T>() where T : class
    {
        Assembly assembly = Assembly.LoadFrom(GetAssemblyFilePath());
        Type implementingType = GetClassImplementingInterfaceFromAssembly(assembly, typeof(T));
        if (implementingType == null)
        {
            return null;
        }
        return (T)Activator.CreateInstance(implementingType);
    }

    //----------------------------------------------------------
    // GetAssemblyBasePath: the folder of the capture core itself
    //----------------------------------------------------------
    private string GetAssemblyBasePath()
    {
        return Path.GetDirectoryName(typeof(MetaWebExInterfaceLoader).Assembly.Location);
    }
}
