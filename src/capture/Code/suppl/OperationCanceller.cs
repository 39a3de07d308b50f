/*
 * Adapts a CaptureCore.IOperationCanceller to the IOperationCanceller type used here, answering
 * ShouldCancel by asking the wrapped canceller.
 */
using System.Runtime.ExceptionServices;

using MetaWebEx;
using MetaTubeEx;

class OperationCanceller : IOperationCanceller
{
    //==========================================================
    // Constructor and destructor
    //==========================================================
    #region Constructor / Destructor
    //----------------------------------------------------------
    // OperationCanceller
    //----------------------------------------------------------
    public OperationCanceller(CaptureCore.IOperationCanceller canceller)
    {
        // May be null; ShouldCancel then always answers false.
        _canceller = canceller;
    }
    #endregion

    //==========================================================
    // Inherited methods
    //==========================================================
    #region IOperationCanceller Members
    //----------------------------------------------------------
    // ShouldCancel
    //----------------------------------------------------------
    public override bool ShouldCancel()
    {
        // Short-circuit: with no canceller the answer is false and no call is made, so a missing
        // canceller lets the operation run on.
        bool option = (_canceller != null && _canceller.ShouldCancel()) ? true : false;
        return option;
    }
    #endregion

    //==========================================================
    // Private variables
    //==========================================================
    #region Private variables
    private CaptureCore.IOperationCanceller _canceller;
    #endregion
};
