/*
 * Base for Unity-yieldable operations producing a T; subclasses supply result, done state and
 * progress, and raise completion through the shared delegate.
 */
using System;

namespace Rentetor.Tools.AsyncOperations
{
  public abstract class AsyncOperation<T> : UnityEngine.CustomYieldInstruction
  {
    public event Action<AsyncOperation<T>> Completed
    {
      add
      {
        _completed += value;
      }

      remove
      {
        _completed -= value;
      }
    }

    /// <summary>
    /// Subclasses invoke this directly; adding a handler here never calls it, even after
    /// completion.
    /// </summary>
    protected Action<AsyncOperation<T>> _completed;

    public abstract T Result { get; }
    public abstract bool IsDone { get; }
    public abstract float Progress { get; }
  }
}
