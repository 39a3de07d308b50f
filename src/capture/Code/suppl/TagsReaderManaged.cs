/*
 * Presents a native tag reader as the managed MetaWebEx.ITagsReader, keeping the raw pointer
 * passed to the constructor. Explicit disposal and finalization both go through Dispose(bool) into
 * SafeDispose.
 */
using System;
using System.Runtime.ExceptionServices;

using MetaWebEx;

using RSTagLib;

partial class TagsReaderManaged : MetaWebEx.ITagsReader
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // TagsReaderManaged
    //----------------------------------------------------------
    public unsafe TagsReaderManaged(RSTagLib.ITagsReader* pTagReader)
    {
        // Stored as given, with no null check; the caller must keep it valid while this wrapper
        // uses it.
        m_pTagReader = pTagReader;
    }

    //----------------------------------------------------------
    // ~TagsReaderManaged
    //----------------------------------------------------------
    ~TagsReaderManaged()
    {
        // Runs only when Dispose was not called, since Dispose suppresses finalization.
        Dispose(false);
    }
    #endregion

    //==========================================================
    // Inherited methods
    //==========================================================
    #region IDisposable Members
    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    [HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
        // The disposing flag is not used, so cleanup is the same on both paths.
        SafeDispose();
    }

    //----------------------------------------------------------
    // Dispose
    //----------------------------------------------------------
    public sealed override void Dispose()
    {
        Dispose(true);
        // Stops the finalizer from repeating SafeDispose after an explicit Dispose.
        GC.SuppressFinalize(this);
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private unsafe RSTagLib.ITagsReader* m_pTagReader;
    #endregion
};
