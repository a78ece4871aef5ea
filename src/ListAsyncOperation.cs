using System;
using System.Collections.Generic;

namespace Rentetor.Tools.AsyncOperations
{
  public class ListAsyncOperation<T> : AsyncOperation<List<T>>
  {
    /// <summary>
    /// A null or empty list is done at once, leaves Result null and never raises Completed, even if
    /// a callback is passed.
    /// </summary>
    public ListAsyncOperation(List<AsyncOperation<T>> asyncOperations, Action<AsyncOperation<List<T>>> onCompletionCallback = null)
    {
      if (asyncOperations == null || asyncOperations.Count == 0)
      {
        _isDone = true;
        return;
      }
      _asyncOperations = asyncOperations;           // Save the list
      _result = new List<T>();                      // Create a list for the results
      // Attached before the children are hooked up, so it is in place if a child completes.
      Completed += onCompletionCallback;            // Add the passed in callback to the complete event

      foreach (AsyncOperation<T> asyncOperation in _asyncOperations)
      {
        // Register a completion delegate for all the async operations
        asyncOperation.Completed += OnAsyncOpCompletion;
        if (asyncOperation.IsDone)
        {
          _result.Add(asyncOperation.Result);       // Already done, so it will not raise Completed: take its result now
        }
      }
      if (_result.Count == _asyncOperations.Count)
      {
        // Every child was done before this list, so complete now
        _isDone = true;
        _completed?.Invoke(this);
      }
    }

    /// <summary>
    /// Results are added in completion order, not list order; a child completing more than once
    /// adds its result again.
    /// </summary>
    private void OnAsyncOpCompletion(AsyncOperation<T> asyncOperation)
    {
      _result.Add(asyncOperation.Result);           // Add result to the total
      // Completion is raised only when every child reports IsDone after this one finishes.
      _isDone = true;                               // Assume the operation is done

      foreach (AsyncOperation<T> operation in _asyncOperations)
      {
        // Check if any of the operations are incomplete
        if (!operation.IsDone)
        {
          _isDone = false;                          // Mark as incomplete and stop checking
          break;
        }
      }
      if (_isDone)
      {
        // If all operations are complete, invoke the callback
        _completed?.Invoke(this);
      }
    }

    public override List<T> Result
    {
      get
      {
        return _result;                             // Return the list of results
      }
    }

    public override bool IsDone
    {
      get
      {
        return _isDone;                             // Return if this has completed
      }
    }

    /// <summary>
    /// Mean of child progress, e.g. children at 0.5 and 1 give 0.75.
    /// </summary>
    public override float Progress
    {
      get
      {
        if (_asyncOperations == null)
        {
          return 1f;                                // Nothing to wait for
        }
        float p = 0;
        foreach (var operation in _asyncOperations)
        {
          p += operation.Progress;                  // Gather progress from child operations
        }
        return p / _asyncOperations.Count;          // Divide by number of operations
      }
    }

    public override bool keepWaiting
    {
      get
      {
        return !IsDone;                             // Inverse of is done, unity built in interface member
      }
    }

    private List<AsyncOperation<T>> _asyncOperations;
    private List<T> _result;
    private bool _isDone;
  }
}
