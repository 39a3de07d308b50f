/*
 * Resolves the path of MetaWebEx.dll by combining the file name with the directory from
 * GetAssemblyBasePath. It also finds the first concrete class in an assembly that implements a
 * given interface type. Disposal sends both the disposing and non-disposing paths to OnFinalize,
 * which has an empty body, and Dispose() then suppresses finalization.
 */
using ManagedConfig;
using MetaWebEx;
using MediaManager;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Runtime.ExceptionServices;
using System.Reflection;
using System.IO;

using TormeraComponents;

partial class MetaWebExInterfaceLoader : IDisposable
{    
    public MetaWebExInterfaceLoader()
    {
    }

    #region internal helpers

    private string GetAssemblyFileName()
    {
        return "MetaWebEx.dll";
    }

    private string GetAssemblyFilePath()
    {
        string fileName = GetAssemblyFileName();
        return System.IO.Path.Combine(GetAssemblyBasePath(), fileName);
    }

    /// <summary>
    /// Returns the first concrete, non-abstract class in GetTypes order that is assignable to the
    /// interface, or null if there is none. GetTypes throws ReflectionTypeLoadException when some
    /// types cannot be loaded.
    /// </summary>
    private Type GetClassImplementingInterfaceFromAssembly(Assembly assembly, Type interfaceType)
    {
        Type implementingType = null;
        List<Type> allTypes = null;

        implementingType = null;
        allTypes = new List<Type>(assembly.GetTypes());

        foreach (Type type in allTypes)
        {
            if (type.IsClass && !type.IsAbstract && interfaceType.IsAssignableFrom(type))
            {
                implementingType = type;
                break;
            }
        }

        return implementingType;
    }
    #endregion internal helpers

    #region IDisposable
    private void OnDispose()
    {
        OnFinalize();
    }

    private void OnFinalize()
    {
    }

    /// <summary>
    /// Both branches end in OnFinalize: disposing reaches it through OnDispose and finalization
    /// calls it directly.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            OnDispose();
        }
        else
        {
            OnFinalize();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable
 
} //of class MetaWebExInterfaceLoader
